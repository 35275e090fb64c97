/*
 * Snaps this object to x = 0 on start, keeping its y and z, so it always sits at the horizontal
 * centre.
 */
using UnityEngine;

[System.Serializable]
public class RoadBlock_Center : MonoBehaviour
{
    #region Vars
    #endregion

    #region Monobehaviours
    public virtual void Start ()
    {
        Vector3 position = transform.position;
        position.x = 0;
        transform.position = position;
    }
    #endregion

    #region Main
    public virtual void  Main (){}
    #endregion
}
