using UnityEngine;

[System.Serializable]
public class Timer_Controller : MonoBehaviour
{
    #region Vars
    /// <summary>
    /// Seconds left to reach the checkpoint.
    /// </summary>
    [System.NonSerialized]
    public static float time;
    #endregion
}
