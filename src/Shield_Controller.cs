/*
 * Drains a shield bar by shrinking the y scale of its RectTransform by 0.07 per second during
 * play, clamping it at zero, and destroys the parent object 12 seconds after start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Shield_Controller : MonoBehaviour
{


    IEnumerator Start()
    {
        yield return new WaitForSeconds(12);
        Destroy(transform.parent.gameObject);
    }




    void Update()
    {
        if (Controller.can_play == true)
        {
            Vector3 size = GetComponent<RectTransform>().localScale;
            size.y = GetComponent<RectTransform>().localScale.y - 0.07f * Time.deltaTime;
            GetComponent<RectTransform>().localScale = size;
        }

        // Clamping stops a negative scale from flipping the bar. Starting from 1, the bar would
        // empty after about 14.3 s of play, so the 12 s destroy comes first, with 0.16 left.
        if (!(GetComponent<RectTransform>().localScale.y > 0))
        {


            Vector3 size = GetComponent<RectTransform>().localScale;
            size.y = 0;
            GetComponent<RectTransform>().localScale = size;





        }




    }
}
