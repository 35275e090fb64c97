/*
 * Keeps the score in one static int shared by all scripts, not serialized.
 */
using UnityEngine;

[System.Serializable]
public class Score_Controller : MonoBehaviour
{
    #region Vars
    [System.NonSerialized]
    public static int score;
    #endregion
}
