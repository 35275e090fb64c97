/*
 * Acts as a slowing zone. While the object named Player is inside the trigger, a coroutine started
 * in Start takes 8 off Player.speed every 0.1 seconds until the speed is at or below 80.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RoadBlock_03 : MonoBehaviour
{
    #region Vars
    public bool slow_player;
    #endregion

    #region Monobehaviours
    public virtual void Start ()
    {
        slow_player = false;
        StartCoroutine(Slow_Player());
    }

    public virtual void OnTriggerEnter (Collider other)
    {
        if(other.transform.name == "Player")
        {
            slow_player = true;
        }

    }

    public virtual void OnTriggerExit (Collider other)
    {
        if(other.transform.name == "Player")
        {
            slow_player = false;
        }

    }
    #endregion

    #region Methods
    public virtual IEnumerator  Slow_Player ()
    {
        while(true)
        {
            // Starting at 120, five ticks bring the speed to 80 in half a second. From 85, one
            // tick gives 77, so the speed can end below 80.
            if(slow_player)
            if(!(Player.speed <= 80))
            Player.speed -= 8;
            yield return new WaitForSeconds(0.1f);
        }
    }
    #endregion

    #region Main
    public virtual void  Main (){}
    #endregion
}
