/*
 * Moves an obstacle's parent along its local z each frame and removes it once it is 120 units
 * behind the player. On contact with the player it crashes the player, or, if a shield is active,
 * explodes, adds 100 score and tumbles upward. Touching an object tagged vehicle stops its
 * movement.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RoadBlock : MonoBehaviour
{
    #region Vars
    public GameObject player;
    public bool move;
    public bool center;
    public float speed;
    public GameObject effect_explosion;
    public GameObject effect_score;
    public bool exploded;
    #endregion

    #region Monobehaviours
    public RoadBlock()
    {
        move = true;
        speed = 20;
    }

    public IEnumerator  Start ()
    {
        if(center)
        {
            Vector3 position = transform.position;
            position.x = 0;
            transform.position = position;
        }

        // The player is found before the yield, so Update, which reads player every frame, has it
        // from the first frame.
        player = GameObject.Find("Player");
        yield return new WaitForSeconds(1);
        // After one second, a moving block whose parent sits left of x = -0.09 has its parent
        // rotation's y component set to 180.
        if(move)
        if(!(transform.parent.transform.position.x >= -0.090f))
        {
            Quaternion rotation = transform.parent.transform.rotation;
            rotation.y = 180;
            transform.parent.transform.rotation = rotation;
        }
    }

    public virtual void OnTriggerEnter (Collider other)
    {
        // The else below belongs to the inner shield check, so it runs only when play is on, the
        // collider is tagged Player and a shield is active.
        if(Controller.can_play && other.transform.tag == "Player")
        if(!Player.shield)
        {
            other.SendMessage("Crash", SendMessageOptions.DontRequireReceiver);
            speed = 0;
        }
        else 
        {
            exploded = true;
            GameObject explosion;
            explosion = Object.Instantiate(effect_explosion);
            explosion.transform.position = transform.position;
            explosion.transform.parent = transform;
            Score_Controller.score += 100;
            Object.Instantiate(effect_score);
        }

        if(other.transform.tag == "vehicle")
        {
            speed = 0;
        }
    }

    public virtual void  Update (){
        if(move)
        transform.parent.transform.Translate(0, 0, speed * Time.deltaTime);
        // Blocks are culled only while can_play is set, so after a crash the ones behind the
        // player stay in the scene.
        if(!(transform.parent.transform.position.z >= player.transform.position.z - 120) && Controller.can_play)
        Destroy(transform.parent.gameObject);
        if(exploded)
        {
            // After exploding, the parent rises 10 units per second and 10 per second is added to
            // each of the x, y and z components of its local rotation.
            Quaternion rotation = transform.parent.transform.localRotation;
            rotation.x = transform.parent.transform.localRotation.x + 10 * Time.deltaTime;
            transform.parent.transform.localRotation = rotation;
            rotation = transform.parent.transform.localRotation;
            rotation.y = transform.parent.transform.localRotation.y + 10 * Time.deltaTime;
            transform.parent.transform.localRotation = rotation;
            rotation = transform.parent.transform.localRotation;
            rotation.z = transform.parent.transform.localRotation.z + 10 * Time.deltaTime;
            transform.parent.transform.localRotation = rotation;
            Vector3 position = transform.parent.transform.position;
            position.y = transform.parent.transform.position.y + 10 * Time.deltaTime;
            transform.parent.transform.position = position;
        }
    }
    #endregion

    #region Main
    public virtual void  Main (){}
    #endregion
}
