/*
 * A rocket that follows the player, creeps forward while it trails, and launches once it falls
 * more than 6 units behind. After launch it flies forward on z, spins, and eases its x toward the
 * player. Touching the player sends "Crash" and explodes it; passing the final checkpoint's z
 * during play also explodes and removes it. The static flags are reset in Start because static
 * fields keep their values across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Rocket : MonoBehaviour
{
    public GameObject rocket_object;
    public GameObject player;
    public static bool launched = false;
    public GameObject laucher;
    /// <summary>
    /// This holds SmoothDamp's velocity between frames, so it must keep its value across Update
    /// calls.
    /// </summary>
    private float yVelocity = 0.1F;
    private float smoothTime = 0.1F;

    public GameObject smoke;

    public GameObject effect_explosion;
    public static bool game_started = false;

    public GameObject checkpoint_final;

    IEnumerator Start()
    {
        game_started = false;
        launched = false;
        player = GameObject.Find("Player");
        checkpoint_final = GameObject.Find("CheckPoint_Final");
        speed = 110;
        // WaitForSeconds uses scaled time, so the smoke delay stretches while Time.timeScale is
        // low.
        yield return new WaitForSeconds(1.4f);
        smoke.SetActive(true);
    }

    public static float speed = 120;


    public void OnTriggerEnter(Collider other)
    {
        // The player is matched by object name here, not by tag.
        if (other.transform.name == "Player" && Controller.can_play == true)
        {
            other.SendMessage("Crash", SendMessageOptions.DontRequireReceiver);
            GameObject explosion = Instantiate(effect_explosion);
            explosion.transform.position = transform.position;
            Destroy(this.gameObject);
        }
    }

    void Update()
    {
        float newPosition;

        if (launched == true)
        {
            if (launched == true)
            {
                Vector3 position = transform.position;
                position.z = this.transform.position.z + 120.2f * Time.deltaTime;
                transform.position = position;
            }

            Vector3 euler = rocket_object.transform.eulerAngles;
            // The visual model spins at 1600 degrees per second around its z axis.
            euler.z = rocket_object.transform.eulerAngles.z - 1600 * Time.deltaTime;
            rocket_object.transform.eulerAngles = euler;

            // SmoothDamp eases x toward the player's x over about smoothTime, using the velocity
            // in yVelocity.
            newPosition = Mathf.SmoothDamp(this.transform.position.x, player.transform.position.x, ref yVelocity, smoothTime);
            this.transform.position = new Vector3(newPosition, this.transform.position.y, this.transform.position.z);
        }

        //player
        if (Controller.can_play == true)
        {
            // While more than 5 units behind the player, the rocket creeps forward at 5 units per
            // second.
            if (!(transform.position.z >= player.transform.position.z - 5))
            {
                Vector3 position = transform.position;
                position.z = this.transform.position.z + 5 * Time.deltaTime;
                transform.position = position;
            }

        }

        if (!(transform.position.z >= player.transform.position.z - 6) && !launched)
        {
            launched = true;
            laucher.GetComponent<Animation>().Play();
            GetComponent<AudioSource>().Play();
            // This sets the global timeScale, so every deltaTime-based motion runs at 2%; the
            // launched rocket's 120.2 units per second becomes about 2.4 per real second.
            Time.timeScale = 0.02F;


        }



        if (!(transform.position.z <= checkpoint_final.transform.position.z) && Controller.can_play == true)
        {
            GameObject explosion = Instantiate(effect_explosion);
            explosion.transform.position = transform.position;
            Destroy(this.gameObject);

        }

    }

}
