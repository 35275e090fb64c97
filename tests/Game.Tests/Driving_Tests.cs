/*
 * Drives the scene through whole frames and checks the car's rules by their numbers: coasting,
 * accelerating and braking with their limits, the engine sound, steering by tilt or mouse, buttons
 * and arrow keys, turbo, the shield and its bar, road-block crashes and the camera after a crash.
 * Each test builds only the level objects it needs, sets shared static state such as Player.speed
 * or the Player flags directly, runs a span of seconds and then asserts on speeds, positions,
 * sounds or how many effect copies exist.
 */
using UnityEngine;
using Xunit;

public class Driving_Tests : Scene_Test
{
    [Fact]
    public void Once_started_play_is_allowed_and_the_coasting_car_loses_2_a_second()
    {
        Start_Play();
        Assert.True(Controller.can_play);
        Run(1);
        // The car starts at 120, so one second of coasting at 2 a second leaves 118.
        Assert.Equal(118, Player.speed, 0.01);
    }

    [Fact]
    public void Accelerating_climbs_10_then_6_a_second_and_holds_120()
    {
        Start_Play();
        Player.speed = 70;
        Player.accelerating = true;
        Run(2);
        // From 70, one second at 10 and one at 6 give 70 + 10 + 6 = 86.
        Assert.Equal(86, Player.speed, 0.5);
        Run(10);
        // Ten more seconds at 6 would pass 140, so 120 here is the cap holding.
        Assert.Equal(120, Player.speed, 0.3);
    }

    [Fact]
    public void Braking_sheds_20_a_second_on_top_of_coasting_down_to_40_and_coasting_stops_at_60()
    {
        Start_Play();
        Player.braking = true;
        Run(1);
        // Braking 20 plus coasting 2 take 22 off 120 in one second, giving 98.
        Assert.Equal(98, Player.speed, 0.01);
        Run(4);
        // Four more seconds at 22 would reach 10, so the speed stops near the 40 floor.
        Assert.InRange(Player.speed, 39.3, 40);
        Player.braking = false;
        Player.speed = 61;
        Run(1);
        // Without braking, 61 loses at most 1 in the second and stops at the 60 floor.
        Assert.InRange(Player.speed, 59.9, 60);
    }

    [Fact]
    public void Before_play_the_car_holds_120_and_the_engine_sound_follows_speed_and_pause()
    {
        Player player = Level.Make_Player();
        Player.braking = true;
        Run(1);
        Assert.Equal(120, Player.speed);
        // The car holds 120 despite braking and covers 120 in z in one second, so speed is in
        // units per second.
        Assert.Equal(120, player.transform.position.z, 0.01);
        AudioSource engine = player.GetComponent<AudioSource>();
        Assert.Equal(1.2f, engine.pitch, 0.001);
        Assert.Equal(1, engine.volume);
        Controller.can_play = true;
        Player.speed = 150;
        // Update is called directly so the pitch follows the new speed of 150 without running a
        // frame.
        player.Update();
        Assert.Equal(1.39f, engine.pitch);
        Controller.paused = true;
        Run(0.1f);
        Assert.Equal(0, engine.volume);
    }

    [Fact]
    public void Tilt_steers_and_leans_the_car_across_the_whole_road_between_the_limits()
    {
        Player player = Start_Play();
        Input.acceleration = new Vector3(0.01f, 0, 0);
        Run(1);
        Assert.Equal(1.4f, player.transform.position.x, 0.01);
        Assert.True(player.zRot < 0);
        Input.acceleration = new Vector3(-1, 0, 0);
        Run(1);
        // Full tilt either way pins the car at the road's edges, -4 and 4.
        Assert.Equal(-4, player.transform.position.x);
        Input.acceleration = new Vector3(1, 0, 0);
        Run(1);
        Assert.Equal(4, player.transform.position.x);
    }

    [Fact]
    public void With_editor_on_the_mouse_steers_instead_of_the_tilt()
    {
        Player player = Start_Play();
        player.editor = true;
        Input.acceleration = new Vector3(-1, 0, 0);
        Input.SetAxis("Mouse X", 0.05f);
        Run(1);
        // With editor on, the -1 tilt that would pin the car at -4 is ignored and the mouse axis
        // moves it to 2.
        Assert.Equal(2, player.transform.position.x, 0.01);
    }

    [Fact]
    public void Touch_buttons_and_the_arrow_keys_of_an_enabled_object_set_and_clear_the_flags()
    {
        Buttons buttons = Level.Make_Buttons();
        buttons.Button_Accelerate();
        buttons.Button_Brake();
        buttons.Button_Turn_Right();
        buttons.Button_Turn_Left();
        Assert.True(Player.accelerating && Player.braking && Player.turn_right && Player.turn_left);
        buttons.Button_Accelerate_Not();
        buttons.Button_Brake_Not();
        buttons.Button_Not_Turn_Right();
        buttons.Button_Not_Turn_Left();
        Assert.False(Player.accelerating || Player.braking || Player.turn_right || Player.turn_left);

        Input.PressKey(KeyCode.UpArrow);
        Input.PressKey(KeyCode.DownArrow);
        Run(0.1f);
        Assert.True(Player.accelerating && Player.braking);
        Input.ReleaseKey(KeyCode.UpArrow);
        Input.ReleaseKey(KeyCode.DownArrow);
        // A release counts for one frame only, so a single frame is run to see it clear the flags.
        Engine.Frame(1 / 30f);
        Assert.False(Player.accelerating || Player.braking);

        buttons.accelerate = false;
        buttons.brake = false;
        Input.PressKey(KeyCode.UpArrow);
        Input.PressKey(KeyCode.DownArrow);
        Engine.Frame(1 / 30f);
        // With accelerate and brake turned off on the Buttons object, the same key presses leave
        // both flags clear.
        Assert.False(Player.accelerating || Player.braking);
    }

    [Fact]
    public void The_turbo_button_gives_one_4_second_turbo_a_run_and_only_while_playing()
    {
        Player player = Level.Make_Player();
        Buttons buttons = Level.Make_Buttons();
        // A zero-second frame runs the new scripts' Start without moving time; with no Controller
        // yet, the turbo button does nothing.
        Engine.Frame(0);
        buttons.Button_Turbo();
        Assert.False(Player.turbo || buttons.GetComponent<AudioSource>().isPlaying);

        Level.Add<Controller>("Controller");
        // Controller.Start now sets can_play, so the same button starts the turbo sound and the
        // car body's Turbo animation.
        Engine.Frame(0);
        buttons.Button_Turbo();
        Assert.True(buttons.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("Turbo", player.player_object.GetComponent<Animation>().last_played);
        Run(3);
        Assert.True(Player.turbo);
        // After 3 s the turbo holds the car near 130, above the 120 cap of plain accelerating.
        Assert.InRange(Player.speed, 130, 130.2);
        Run(1.1f);
        Assert.False(Player.turbo || Player.accelerating);
        buttons.Button_Turbo();
        // By 4.1 s the turbo has ended and cleared accelerating, and a second press gives no new
        // turbo.
        Assert.False(Player.turbo);
    }

    [Fact]
    public void A_shielded_car_explodes_a_road_block_for_100_points_and_the_shield_lasts_12_seconds()
    {
        Player player = Start_Play();
        Player.shield_qty = 1;
        // SendMessage calls Shield on each script of the car, turning one stored shield into an
        // active one.
        player.SendMessage("Shield", SendMessageOptions.DontRequireReceiver);
        Assert.True(Player.shield);
        Assert.Equal(0, Player.shield_qty);
        GameObject block = Place(Object.Instantiate(Level.Make_Road_Block()), 0, 2);
        Run(0.5f);
        Assert.False(Player.crashed);
        // The shielded hit scores 100 instead of crashing and makes one explosion and one score
        // effect.
        Assert.Equal(100, Score_Controller.score);
        Assert.Equal(1, Copies("Explosion"));
        Assert.Equal(1, Copies("Score +100"));
        Assert.True(block.transform.position.y > 4);
        Assert.NotEqual(0, block.transform.localRotation.x);
        Run(11.4f);
        Assert.True(Player.shield);
        Run(0.2f);
        // At 0.5 + 11.4 = 11.9 s the shield is still on; at 12.1 s it is off.
        Assert.False(Player.shield);
    }

    [Fact]
    public void The_shield_bar_shrinks_while_playing_never_below_0_and_goes_after_12_seconds()
    {
        Level.Add<Controller>("Controller");
        GameObject shield = new GameObject("Shield");
        GameObject bar = new GameObject("Shield Bar", typeof(RectTransform));
        bar.AddComponent<Shield_Controller>();
        bar.transform.parent = shield.transform;
        RectTransform scale = bar.GetComponent<RectTransform>();
        Run(1);
        // From a scale of 1, one second leaves 0.93, so the bar shrinks by 0.07 a second.
        Assert.Equal(0.93f, scale.localScale.y, 0.001);
        scale.localScale = new Vector3(1, 0.01f, 1);
        Run(1);
        // From 0.01, a second at that rate would give -0.06, which is held at 0.
        Assert.Equal(0, scale.localScale.y);
        Run(9.9f);
        Assert.NotNull(GameObject.Find("Shield"));
        Run(0.2f);
        // At 2 + 9.9 = 11.9 s the Shield object is still found; at 12.1 s it is gone.
        Assert.Null(GameObject.Find("Shield"));
    }

    [Fact]
    public void A_road_block_crashes_the_unshielded_car_once()
    {
        Player player = Start_Play();
        AudioSource engine = player.GetComponent<AudioSource>();
        engine.Play();
        Place(Object.Instantiate(Level.Make_Road_Block()), 0, 2);
        Engine.Frame(1 / 30f);
        // One frame of overlap is enough to end play, stop the engine sound and halt both the car
        // and the block.
        Assert.False(Controller.can_play);
        Assert.True(Player.crashed);
        Assert.False(engine.isPlaying);
        Assert.Equal(0, Player.speed);
        Assert.Equal(0, GameObject.Find("Block").GetComponent<RoadBlock>().speed);
        Assert.Equal(1, Copies("Crash"));
        // A second Crash message must not add a crash effect; the count stays 1 below.
        player.SendMessage("Crash", SendMessageOptions.DontRequireReceiver);
        Run(0.9f);
        Assert.Equal(0, Copies("Scoretable Restart"));
        Run(0.2f);
        // The restart scoretable appears between 0.9 and 1.1 s after the crash.
        Assert.Equal(1, Copies("Scoretable Restart"));
        Assert.Equal(1, Copies("Crash"));
        Assert.Equal(0, Player.speed);
    }

    [Fact]
    public void After_a_crash_the_camera_point_drifts_about_80_forward_and_stops()
    {
        Camera_Point camera = Level.Add<Camera_Point>("Camera Point");
        Run(1);
        Assert.Equal(0, camera.transform.position.z);
        Player.crashed = true;
        Run(6);
        // Once crashed is set, the camera point drifts about 80 forward within 6 s and its speed
        // reaches 0.
        Assert.InRange(camera.transform.position.z, 79, 81);
        Assert.Equal(0, camera.speed);
    }
}
