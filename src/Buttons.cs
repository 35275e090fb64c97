/*
 * Turns UI button press and release events and the up and down arrow keys into the static Player
 * flags accelerating, braking, turn_right and turn_left, with each press handler setting one flag
 * true and its release partner setting it false. Turbo is sent as a message to the object named
 * "Player", found once in Start, and only while Controller.can_play is true.
 */
using UnityEngine;

[System.Serializable]
public class Buttons : MonoBehaviour
{
    public GameObject player;
    public bool accelerate = false;
    public bool brake = false;
    public bool right = false;
    public bool left = false;
    public bool up = false;
    public bool down = false;

    public void Start()
    {
        // Button_Turbo depends on this lookup; if no object is named "Player", player stays null.
        player = GameObject.Find("Player");
    }


    public void Button_Accelerate()
    {
        Player.accelerating = true;


    }

    public void Button_Accelerate_Not()
    {
        Player.accelerating = false;



    }




    public void Button_Brake()
    {
        Player.braking = true;
    }

    public void Button_Brake_Not()
    {
        Player.braking = false;
    }

  

    public void Button_Turn_Right()
    {
        Player.turn_right = true;
    }

    public void Button_Not_Turn_Right()
    {
        Player.turn_right = false;
    }

    public void Button_Turn_Left()
    {
        Player.turn_left = true;
    }

    public void Button_Not_Turn_Left()
    {
        Player.turn_left = false;
    }


    public void Button_Turbo()
    {
        if (Controller.can_play == true)
        {
            // DontRequireReceiver avoids an error when nothing on the player handles "Turbo"; the
            // AudioSource on this object plays only when the request is sent.
            player.SendMessage("Turbo", SendMessageOptions.DontRequireReceiver);
            GetComponent<AudioSource>().Play();
        }

    }




















    //TECLAS

    void Update()
    {


        // Key down and key up pairs match the button press and release handlers, so holding the
        // arrow keeps the flag set; the accelerate and brake fields decide whether this instance
        // reacts to keys at all.
        if (Input.GetKeyDown(KeyCode.UpArrow) && accelerate == true)
            Player.accelerating = true;

        if (Input.GetKeyUp(KeyCode.UpArrow) && accelerate == true)
            Player.accelerating = false;


        if (Input.GetKeyDown(KeyCode.DownArrow) && brake == true)
            Player.braking = true;

        if (Input.GetKeyUp(KeyCode.DownArrow) && brake == true )
            Player.braking = false;




    }



}
