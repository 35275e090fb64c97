using UnityEngine;

[System.Serializable]
public class Controller : MonoBehaviour
{
    #region Vars
    [System.NonSerialized]
    public static bool can_play;
    [System.NonSerialized]
    public static bool paused;
    [System.NonSerialized]
    public static int level = 1;
    #endregion

    #region Monobehaviours
    /// <summary>
    /// Every job waits on can_play. Each run starts with play allowed and not paused.
    /// </summary>
    public virtual void Start ()
    {
        can_play = true;
        paused = false;
    }
    #endregion
}
