using UnityEngine;

[System.Serializable]
public class Controller_Times : MonoBehaviour
{
    #region Vars
    /// <summary>
    /// The drift multiplier. At 0 no drift would ever score.
    /// </summary>
    [System.NonSerialized]
    public static int times = 1;
    #endregion
}
