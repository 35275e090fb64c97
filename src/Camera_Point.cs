/*
 * Once Player.crashed is set, this object keeps sliding forward along z. Its speed drops by 10
 * units per second until it stops, so from the starting 40 it stops after about four seconds.
 */
using UnityEngine; 

[System.Serializable]
public class Camera_Point : MonoBehaviour
{
    #region Vars
    public float speed;
    #endregion

    #region Monobehaviours
    public Camera_Point()
    {
        speed = 40.0f;
    }

    public virtual void Update ()
    {
        if(Player.crashed)
        {
            Vector3 position = transform.position;
            position.z = transform.position.z + speed * Time.deltaTime;
            transform.position = position;
            if(speed <= 0)
            {
            }
            else 
            {
                speed = speed - 10 * Time.deltaTime;
            }

            // Within one frame the subtraction can push speed a little below zero, and this check
            // clamps it back to zero.
            if(speed >= 0)
            {
            }
            else 
            {
                speed = 0;
            }
        }

    }
    #endregion

    #region Main
    public virtual void  Main (){}
    #endregion
}
