/*
 * An obstacle that moves itself, not a parent, 20 units per second along local z. It is destroyed
 * once it is 40 units behind the player. Any trigger contact plays the roadblock animation and
 * this object's sound, then destroys it 0.6 seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RoadBlock_01 : MonoBehaviour
{
    #region Vars
    public GameObject player;
    public bool move;
    public bool center;
    public GameObject roadblock;
    #endregion

    #region Monobehaviours
    public RoadBlock_01()
    {
        move = true;
    }

    public IEnumerator  Start ()
    {
        if(center)
        {
            Vector3 position = transform.position;
            position.x = 0;
            transform.position = position;
        }

        player = GameObject.Find("Player");
        yield return new WaitForSeconds(1);
        if(move)
        if(!(transform.position.x >= -1))
        {
            Quaternion rotation = transform.rotation;
            rotation.y = 180;
            transform.rotation = rotation;
        }
    }

    /// <summary>
    /// Fires for any collider, not only the player, and neither checks can_play nor crashes the
    /// player.
    /// </summary>
    public virtual IEnumerator  OnTriggerEnter (Collider other)
    {
        roadblock.GetComponent<Animation>().Play();
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.6f);
        Destroy(gameObject);
    }

    public virtual void  Update (){
        if(move)
        transform.Translate(0, 0, 20 * Time.deltaTime);
        // This 40-unit cutoff ignores can_play, so these blocks are removed after a crash too.
        if(!(transform.position.z >= player.transform.position.z - 40))
        Destroy(gameObject);
    }
    #endregion

    #region Main
    public virtual void  Main (){}
    #endregion
}
