/*
 * Awards 100 points once when the player passes through this trigger, then spawns an effect and
 * removes the detector.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Vehicle_Surpass_Detector : MonoBehaviour
{
    public GameObject effect;
    bool surpassed;
    public void OnTriggerEnter(Collider other)
    {
        // Scores an overtake once, only while playing and above speed 80.
        if (Controller.can_play == true && other.transform.tag == "Player" && !( Player.speed <= 80 ) && !surpassed)
        {
            // The flag is set before the coroutine starts, so further trigger entries during the
            // delay cannot score again.
            surpassed = true;
            Instantiate(effect);
            StartCoroutine(Score_Add());

        }
    }

    IEnumerator Score_Add()
    {
        // The score lands 0.5 s after the pass and the object is destroyed 0.1 s later, both in
        // scaled time.
        yield return new WaitForSeconds(0.5f);
        Score_Controller.score += 100;
        yield return new WaitForSeconds(0.1f);
        Destroy(this.gameObject);
    }
}
