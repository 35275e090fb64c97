/*
 * On start, finds the player, sets a checkpoint distance of 600 per Controller.level (never below
 * 800), and derives the shared countdown from that distance. It then points Arrow at this object.
 * A tenth of a second later it spawns the checkpoint_final prefab and destroys itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CheckPoint_Start : MonoBehaviour
{
    #region Vars
    public GameObject player;
	public GameObject checkpoint_final;
    public bool trigged;
    public float distance;
    public int direction;
    public float player_is_parked_count;
    #endregion

    #region Monobehaviours
    public CheckPoint_Start()
    {
        distance = 200.0f;
        direction = 1;
    }

    public IEnumerator  Start ()
    {
        player = GameObject.Find("Player");

        transform.name = "CheckPoint";
        trigged = false;
        distance = Controller.level * 600;
        if(distance >= 800)
        {
        }
        else 
        {
            distance = 800;
        }

        // The timer allows 24 units per second of distance. Level 1 is raised to 800, giving about
        // 33.3 seconds, and level 2 gives 1200, so 50 seconds.
        Timer_Controller.time = distance / 24;

        direction = Random.Range(1, 5);
        player_is_parked_count = 0;

        Arrow.target = this.transform;
        yield return new WaitForSeconds(0.1f);
        Create_CheckPoint_Final();
    }
    #endregion

    #region Methods
    public virtual void  Create_CheckPoint_Final ()
    {
        Object.Instantiate(checkpoint_final);
        Destroy(gameObject);
    }
    #endregion

    #region Main
    public virtual void  Main (){}
    #endregion
}
