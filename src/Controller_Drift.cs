/*
 * Builds a drift score while the skid sound is audible, shows the running value in the Text on
 * this object, and adds it to drift_total when the skid stops. The state is static so other
 * scripts can read it, and Start resets it on each load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Controller_Drift : MonoBehaviour
{
    public static float drift;
    public static bool is_drifting = false;
    public GameObject drifting;

    public static int drift_total = 0;

    IEnumerator Start()
    {

        drift = 0;
        is_drifting = false;
        drift_total = 0;
        // The skid sound object is looked up four times, 0.4 s apart, and the latest result is
        // kept.
        yield return new WaitForSeconds(0.4f);
        drifting = GameObject.Find("Skid Sound AudioSource");
        yield return new WaitForSeconds(0.4f);
        drifting = GameObject.Find("Skid Sound AudioSource");
        yield return new WaitForSeconds(0.4f);
        drifting = GameObject.Find("Skid Sound AudioSource");
        yield return new WaitForSeconds(0.4f);
        drifting = GameObject.Find("Skid Sound AudioSource");
    }



    void Update()
    {
        // A skid volume above 0.1 counts as drifting; at 40 points per second times
        // Controller_Times.times, two seconds at times 1 gives 80.
        if ((Controller.can_play == true && !(drifting.GetComponent<AudioSource>().volume <= 0.1f)) && !Player.crashed)
        {
            drift += 40 * Controller_Times.times * Time.deltaTime;
            is_drifting = true;

        }
        else
        {
            is_drifting = false;
            // This runs on every frame without drifting, but drift is zeroed, so later frames add
            // 0; the int cast drops fractions, e.g. 50 + 12.7 gives 62.
            drift_total = (int)(drift_total + drift);
            drift = 0;
        }
        GetComponent<Text>().text = drift.ToString("f0");




    }
}
