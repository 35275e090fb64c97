/*
 * Keeps one static target Transform shared by all instances and not serialized.
 */
using UnityEngine;

[System.Serializable]
public class Arrow : MonoBehaviour
{
    #region Vars
    [System.NonSerialized]
    public static Transform target;
    #endregion
}
