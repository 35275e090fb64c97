/*
 * Moves the player forward along z every frame at a static speed that other scripts also read and
 * change. While Controller.can_play is set, the speed follows the static accelerating, braking and
 * turbo flags, and steering comes from device tilt or, with editor set, mouse movement. Sideways
 * position is then clamped between limit_left and limit_right, and engine pitch tracks speed. The
 * static state outlives a scene, so Start resets it for each run. Crash, Turbo and Shield are
 * coroutines that change this shared state for a set time or end play.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Player : MonoBehaviour
{
    #region Vars
    public float yVelocity = 0.3f;
    public float smoothTime = 0.3f;
    [System.NonSerialized]
    public static float speed = 30.0f;
    [System.NonSerialized]
    public static float speed_max = 80.0f;
    [System.NonSerialized]
    public static bool accelerating;
    [System.NonSerialized]
    public static bool braking;
    public float speed_show;
    [System.NonSerialized]
    public static int turbo_qty = 1;
    [System.NonSerialized]
    public static float turbo_speed = 1.0f;
    [System.NonSerialized]
    public static bool turbo;
    [System.NonSerialized]
    public static bool shield;
    [System.NonSerialized]
    public static int shield_qty;
    [System.NonSerialized]
    public static bool crashed;
    [System.NonSerialized]
    public static bool finished;
    [System.NonSerialized]
    public static bool turn_right;
    [System.NonSerialized]
    public static bool turn_left;
    public GameObject scoretable_next;
    public GameObject scoretable_restart;
    public AudioClip audio_crash;
    public GameObject[] effect_crash;
    public GameObject take_screenshot;
    public Transform player_position;
    public GameObject camera_point;
    public float camera_point_speed = 40.0f;
    public float turn;
    public Animator anim;
    public GameObject player_object;
    public float zRot;
    public float zRot2;
    public float zRot3;
    public float limit_right = 4.0f;
    public float limit_left = -4.0f;
    public float player_object_rotation;
    public bool editor;
    #endregion

    #region Monobehaviours
    /// <summary>
    /// Statics keep their values across scene loads, so each run-critical flag is reset here. The
    /// player starts at 120, twice the 60 coasting ceiling used in Update.
    /// </summary>
    public virtual void Start ()
    {
        camera_point_speed = 40.0f;
        crashed = false;
        speed = 120.0f;
        turbo = false;
        turbo_qty = 1;
        turbo_speed = 1.0f;
        shield = false;
        turn_right = false;
        turn_left = false;
        finished = false;
        editor = false;
    }

    public virtual void Update ()
    {
        if(Controller.paused)
        {
            // Pausing mutes the engine sound but does not stop it; the volume goes back to 1 on
            // the first unpaused frame.
            GetComponent<AudioSource>().volume = 0;
        }

        if(!Controller.paused)
        {
            GetComponent<AudioSource>().volume = 1;
        }

        Vector3 position = transform.position;
        position.z = transform.position.z + speed * Time.deltaTime;
        transform.position = position;
        speed_show = speed;
        if(Controller.can_play)
        {
            // Acceleration follows bands: 10 per second below 80, 6 per second from 80 to 120, and
            // easing back at 6 per second above speed_max. Turbo accelerates whether or not the input
            // is held.
            if(accelerating || turbo)
            {
                if(!turbo)
                {
                    speed_max = 120;
                    if(speed >= 60)
                    {
                    }
                    else 
                    {
                        speed = speed + 10 * Time.deltaTime;
                    }

                    if(!(speed < 60) && !(speed >= 80))
                    {
                        speed = speed + 10 * Time.deltaTime;
                    }

                    if(!(speed < 80) && !(speed >= 120))
                    {
                        speed = speed + 6 * Time.deltaTime;
                    }

                    if(speed <= speed_max)
                    {
                    }
                    else 
                    {
                        // Above 120, for example just after turbo ends near 130, speed eases back
                        // by 6 per second instead of snapping down.
                        speed = speed - 6 * Time.deltaTime;
                    }
                }



                if(turbo)
                {
                    // Turbo adds 6 per second up to about 130. It can overshoot 130 by one frame's
                    // increment before the check stops it.
                    if(speed > 130)
                    {
                    }
                    else 
                    {
                        speed = speed + 6 * Time.deltaTime;
                    }
                }
            }

            // With no input and no turbo, the ceiling falls to 60 and speed decays 2 per second.
            // From 120 it takes 30 seconds to coast down to 60.
            if(!accelerating && !turbo)
            {
                speed_max = 60;
                if(speed <= speed_max)
                {
                }
                else 
                {
                    speed = speed - 2 * Time.deltaTime;
                }
            }

            // This runs after the blocks above, so braking overrides speed_max with 40. When not
            // accelerating, its 20 per second adds to the 2 per second coast decay, giving 22 per
            // second.
            if(braking)
            {
                speed_max = 40;
                if(speed <= speed_max)
                {
                }
                else 
                {
                    speed = speed - 20 * Time.deltaTime;
                }
            }
        }
        else
        {
            // Outside play the speed is pinned: 120 before the run starts, and 0 once crashed.
            if(!crashed)
            {
                speed = 120.0f;
            }

            if(crashed)
            {
                speed = 0;
            }
        }

        // Pitch is speed divided by 100, so 120 gives 1.2. If a frame would push it past 1.4
        // (speed above 140), the next check drops it to 1.39.
        if(GetComponent<AudioSource>().pitch > 1.4f)
        {
        }
        else 
        {
            GetComponent<AudioSource>().pitch = speed * 0.010f;
        }

        if(GetComponent<AudioSource>().pitch <= 1.4f)
        {
        }
        else 
        {
            GetComponent<AudioSource>().pitch = 1.39f;
        }

        if(Controller.can_play)
        {
            float h;

            if(!editor)
            {
                position = transform.position;
                // Tilt moves the player 140 units per second for each unit of acceleration.x. The
                // body leans the opposite way by up to 60 degrees per unit, smoothed by Lerp at
                // rate 5.
                position.x = transform.position.x + Input.acceleration.x * 140 * Time.deltaTime;
                transform.position = position;
                h = -Input.acceleration.x * 60;
                zRot = Mathf.Lerp(zRot, h, Time.deltaTime * 5);
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, zRot));
            }

            if(editor)
            {
                // The mouse variant moves 40 units per second per axis unit and leans by a quarter
                // of the smoothed mouse value.
                position = transform.position;
                position.x = transform.position.x + Input.GetAxis("Mouse X") * Time.deltaTime * 40.0f;
                transform.position = position;
                float v;
                v = Input.GetAxis("Mouse X") * 160;
                zRot3 = Mathf.Lerp(zRot3, v, Time.deltaTime * 5);
                transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -zRot3 / 4));
            }
        }

        // The clamp runs after steering and outside the can_play check, so the player stays within
        // the limits in every frame.
        if(transform.position.x <= limit_right)
        {
        }
        else 
        {
            position = transform.position;
            position.x = limit_right;
            transform.position = position;
        }

        if(transform.position.x >= limit_left)
        {
        }
        else 
        {
            position = transform.position;
            position.x = limit_left;
            transform.position = position;
        }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Acts only while can_play is set, so hits after the first do nothing. The effect index is 0
    /// to 3, so effect_crash needs at least four entries. The restart score table appears one
    /// second later.
    /// </summary>
    public virtual IEnumerator  Crash ()
    {
        if(Controller.can_play)
        {
            Controller.can_play = false;
            crashed = true;
            GetComponent<AudioSource>().Stop();
            speed = 0;
            Object.Instantiate(effect_crash[Random.Range(0, 4)]);
            yield return new WaitForSeconds(1);
            Object.Instantiate(scoretable_restart);
        }
    }

    /// <summary>
    /// Start resets turbo_qty to 1, so turbo fires once per run and forces acceleration for four
    /// seconds.
    /// </summary>
    public virtual IEnumerator  Turbo ()
    {
        if(turbo_qty == 1)
        {
            turbo_qty = 0;
            turbo = true;
            player_object.GetComponent<Animation>().Play("Turbo");
            yield return new WaitForSeconds(4);
            turbo = false;
        }
    }

    /// <summary>
    /// Runs only when shield_qty is exactly 1 and uses that charge up. For 12 seconds, RoadBlock
    /// contact explodes the block instead of crashing the player.
    /// </summary>
    public virtual IEnumerator  Shield ()
    {
        if(shield_qty == 1)
        {
            shield_qty = 0;
            shield = true;
            yield return new WaitForSeconds(12);
            shield = false;
        }
    }
    #endregion

    #region Main
    public virtual void  Main (){}
    #endregion
}
