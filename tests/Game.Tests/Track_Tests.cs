/*
 * Tests of the track scripts: checkpoints, the spawner, road blocks, rockets, pass scoring and
 * drift. Each test builds objects with Level helpers or bare GameObjects, steps time with
 * Engine.Frame or Run, then checks positions, live copy counts and statics. Behaviour is switched
 * by setting statics such as Controller.can_play and Player.speed directly. Start_Play allows
 * play, and tests that skip it check what happens while play is not allowed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Track_Tests : Scene_Test
{
    [Theory]
    [InlineData(1, 33.33f)]
    [InlineData(2, 50)]
    public void The_checkpoint_sets_the_timer_points_the_arrow_and_turns_into_the_final(int level, float seconds)
    {
        Controller.level = level;
        CheckPoint_Start start = Level.Make_CheckPoint(500);
        // A zero-length frame runs Start without moving anything, so the timer and arrow are read
        // as Start left them.
        Engine.Frame(0);
        Assert.Equal("CheckPoint", start.transform.name);
        Assert.Equal(seconds, Timer_Controller.time, 0.01);
        Assert.InRange(start.direction, 1, 4);
        Assert.Same(start.transform, Arrow.target);
        // 0.1 s is three frames; by then the start checkpoint has been replaced by a final one at
        // the same z of 500.
        Run(0.1f);
        Assert.Equal(500, GameObject.Find("CheckPoint_Final").transform.position.z);
        Assert.Null(GameObject.Find("CheckPoint"));
    }

    [Fact]
    public void The_spawner_keeps_200_ahead_and_drops_a_running_copy_every_10_units_while_playing()
    {
        Level.Add<Controller>("Controller");
        GameObject player = new GameObject("Player");
        Objects_Creator spawner = Level.Make_Spawner(Level.Make_Road_Block());
        Engine.Frame(0);
        Assert.Equal(200, spawner.transform.position.z);
        GameObject block = GameObject.Find("RoadBlock");
        Assert.Equal(180, block.transform.position.z);
        Assert.Equal(0, block.transform.position.x);
        // The spawner's x must be one of these six values.
        Assert.Contains(spawner.transform.position.x, new[] { -3, -1.8f, -0.6f, 0.6f, 1.8f, 3 });

        // Twenty-five steps of 4 units move the player 100 units, with one frame per step.
        void Drive_100()
        {
            for (int step = 0; step < 25; step++)
            {
                Place(player, 0, player.transform.position.z + 4);
                Engine.Frame(1 / 30f);
            }
        }
        Drive_100();
        Assert.Equal(9, Copies("RoadBlock"));
        Assert.NotNull(GameObject.Find("Block").GetComponent<RoadBlock>().player);
        // The player still moves during this drive, but with play turned off the count must stay
        // at nine.
        Controller.can_play = false;
        Drive_100();
        Assert.Equal(9, Copies("RoadBlock"));
        Controller.can_play = true;
        Drive_100();
        Assert.Equal(18, Copies("RoadBlock"));
    }

    [Fact]
    public void Road_blocks_drive_their_parent_turn_round_on_the_left_stop_for_vehicles_and_go_120_behind()
    {
        Start_Play();
        GameObject prefab = Level.Make_Road_Block();
        GameObject right = Place(Object.Instantiate(prefab), 2, 300);
        GameObject left = Place(Object.Instantiate(prefab), -3, 300);
        Run(2);
        // From z 300, two seconds at 20 units a second gives 340, while the block at x -3 ends up
        // back near where it started.
        Assert.Equal(340, right.transform.position.z, 0.5);
        Assert.InRange(left.transform.position.z, 299, 302);

        // The truck is tagged vehicle and placed in the right block's lane at its current z, so
        // the two touch.
        GameObject truck = Place(new GameObject("Truck") { tag = "vehicle" }, 2, right.transform.position.z);
        truck.AddComponent<Collider>();
        Run(0.5f);
        // The RoadBlock that stops is on the first child of the moving object, not on the object
        // itself.
        Assert.Equal(0, right.transform.children[0].GetComponent<RoadBlock>().speed);
        Assert.Equal(2, Copies("RoadBlock"));
        Run(4);
        Assert.Equal(0, Copies("RoadBlock"));
    }

    [Fact]
    public void A_roadblock_01_drives_at_20_plays_and_goes_0_6_s_after_any_contact_and_goes_40_behind()
    {
        Start_Play();
        RoadBlock_01 Barrier(float x)
        {
            RoadBlock_01 barrier = Place(new GameObject("Barrier"), x, 300).AddComponent<RoadBlock_01>();
            barrier.gameObject.AddComponent<AudioSource>();
            barrier.gameObject.AddComponent<Collider>();
            barrier.roadblock = new GameObject("Art");
            barrier.roadblock.AddComponent<Animation>();
            return barrier;
        }
        RoadBlock_01 hit = Barrier(3);
        RoadBlock_01 passed = Barrier(-3);
        Run(0.5f);
        // 0.5 s at 20 units a second moves the barrier from 300 to 310.
        Assert.Equal(310, passed.transform.position.z, 0.1);

        // The rock has no tag, so any collider counts as contact.
        Place(new GameObject("Rock"), 3, hit.transform.position.z).AddComponent<Collider>();
        Engine.Frame(1 / 30f);
        Assert.Equal("", hit.roadblock.GetComponent<Animation>().last_played);
        Assert.True(hit.GetComponent<AudioSource>().isPlaying);
        Run(0.5f);
        // 0.5 s after contact the barrier is still there; it is gone after 0.6 s.
        Assert.Equal(2, Copies("Barrier"));
        Run(0.1f);
        Assert.Equal(1, Copies("Barrier"));
        Run(3);
        Assert.Equal(0, Copies("Barrier"));
    }

    [Fact]
    public void A_roadblock_03_slows_a_car_above_80_while_it_is_inside_and_center_blocks_go_to_x_0()
    {
        GameObject player = new GameObject("Player");
        player.AddComponent<Collider>();
        Player.speed = 120;
        GameObject slow = Place(new GameObject("Oil"), 0, 0);
        slow.AddComponent<RoadBlock_03>();
        slow.AddComponent<Collider>();
        GameObject center = Place(new GameObject("Center"), 3, 50);
        center.AddComponent<RoadBlock_Center>();
        Engine.Frame(1 / 30f);
        // One frame is enough to move the center block from x 3 to x 0.
        Assert.Equal(0, center.transform.position.x);
        Run(0.3f);
        // The player starts at the origin, inside the oil, so it loses 24 of its 120 speed in 0.3
        // s. Over the next second it stops at 80 instead of dropping further.
        Assert.Equal(96, Player.speed);
        Run(1);
        Assert.Equal(80, Player.speed);
        // At z 10 the player is no longer inside the oil, so a speed of 120 is left alone.
        Place(player, 0, 10);
        Player.speed = 120;
        Run(1);
        Assert.Equal(120, Player.speed);
    }

    static Rocket Make_Rocket(float z)
    {
        Rocket rocket = Place(new GameObject("Rocket"), 0, z).AddComponent<Rocket>();
        rocket.gameObject.AddComponent<AudioSource>();
        rocket.gameObject.AddComponent<Collider>();
        rocket.rocket_object = new GameObject("Rocket Body");
        // The body is a child of the rocket, so its own rotation can be checked on its own.
        rocket.rocket_object.transform.parent = rocket.transform;
        rocket.laucher = new GameObject("Launcher");
        rocket.laucher.AddComponent<Animation>();
        rocket.smoke = Level.Prefab("Smoke");
        rocket.effect_explosion = Level.Prefab("Rocket Explosion");
        return rocket;
    }

    [Fact]
    public void A_rocket_more_than_6_behind_launches_slows_the_game_homes_in_and_crashes_the_car()
    {
        Player player = Start_Play();
        Place(player.gameObject, 2, 0);
        // The final checkpoint is far ahead, so it cannot trigger an explosion while the rocket
        // homes in.
        Place(new GameObject("CheckPoint_Final"), 0, 10000);
        // The rocket starts at z -7, 7 units behind the player at z 0, which is past the 6-unit
        // limit, so it launches on the first frame.
        Rocket rocket = Make_Rocket(-7);
        Engine.Frame(1 / 30f);
        Assert.True(Rocket.launched);
        Assert.Equal("", rocket.laucher.GetComponent<Animation>().last_played);
        Assert.True(rocket.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0.02f, Time.timeScale);
        Run(5);
        Assert.Equal(200, rocket.rocket_object.transform.eulerAngles.z, 1);
        Assert.Equal(-7 + 5 / 30f + 0.1f * (120.2f + 5), rocket.transform.position.z, 0.1);
        Run(10);
        // Homing brings the rocket's x to the player's x of 2.
        Assert.Equal(2, rocket.transform.position.x, 0.05);
        Run(80);
        Assert.True(Player.crashed);
        Assert.Equal(1, Copies("Rocket Explosion"));
        Assert.Null(GameObject.Find("Rocket"));
    }

    [Fact]
    public void A_rocket_shows_smoke_creeps_to_5_behind_and_explodes_past_the_final_checkpoint()
    {
        Place(new GameObject("Player"), 0, 0);
        GameObject final = Place(new GameObject("CheckPoint_Final"), 0, 100);
        // At z -5.9 the rocket is 5.9 behind, within 6, so it does not launch.
        Rocket rocket = Make_Rocket(-5.9f);
        Run(1.3f);
        Assert.Null(GameObject.Find("Smoke"));
        Run(0.2f);
        Assert.NotNull(GameObject.Find("Smoke"));
        // While play is not allowed, the rocket shows smoke but stays where it was placed.
        Assert.Equal(-5.9f, rocket.transform.position.z);
        Controller.can_play = true;
        Run(0.5f);
        Assert.InRange(rocket.transform.position.z, -5, -4.8f);
        Assert.False(Rocket.launched);
        // Moving the final checkpoint to z -6, behind the rocket, makes the rocket explode on the
        // next frame.
        Place(final, 0, -6);
        Engine.Frame(1 / 30f);
        Assert.Equal(1, Copies("Rocket Explosion"));
        Assert.Null(GameObject.Find("Rocket"));
    }

    [Fact]
    public void Passing_a_vehicle_above_80_scores_100_half_a_second_later()
    {
        Start_Play();
        Place(Object.Instantiate(Level.Make_Vehicle()), 3, 10);
        Run(0.2f);
        // The effect appears within 0.2 s, but the score is only added 0.5 s later.
        Assert.Equal(1, Copies("Surpass Effect"));
        Assert.Equal(0, Score_Controller.score);
        Run(0.5f);
        Assert.Equal(100, Score_Controller.score);
        Assert.Equal(0, Copies("Surpass Detector"));
    }

    [Theory]
    [InlineData(true, 80)]
    [InlineData(false, 120)]
    public void Passing_a_vehicle_at_80_or_below_or_before_play_scores_nothing(bool playing, float speed)
    {
        Player player = playing ? Start_Play() : Level.Make_Player();
        // The speed is set after this frame, so it replaces any value that Start assigns.
        Engine.Frame(0);
        Player.speed = speed;
        Place(Object.Instantiate(Level.Make_Vehicle()), 3, 5);
        Run(1);
        Assert.Equal(0, Copies("Surpass Effect"));
        Assert.Equal(0, Score_Controller.score);
        Assert.Equal(1, Copies("Surpass Detector"));
    }

    [Fact]
    public void Drift_grows_while_the_skid_sounds_and_is_banked_once_when_it_stops()
    {
        Level.Add<Controller>("Controller");
        AudioSource skid = Level.Make_Drift();
        // With Controller_Times.times at 2, drift reaches 120 after 1.5 s of skid sound.
        Controller_Times.times = 2;
        Run(0.5f);
        skid.volume = 1;
        Run(1.5f);
        Assert.Equal(120, Controller_Drift.drift, 0.1);
        Assert.Equal("120", GameObject.Find("Drift").GetComponent<Text>().text);
        skid.volume = 0;
        Run(1);
        // One second of silence banks the drift into drift_total once and resets drift to 0.
        Assert.Equal(0, Controller_Drift.drift);
        Assert.InRange(Controller_Drift.drift_total, 119, 120);
        // After a crash, the skid sound no longer adds to drift.
        Player.crashed = true;
        skid.volume = 1;
        Run(1);
        Assert.Equal(0, Controller_Drift.drift);

        // drift_total is not reset by the base constructor, so this part checks that a new drift
        // object clears it when it starts.
        Engine.Clear();
        Level.Make_Drift();
        Engine.Frame(0);
        Assert.Equal(0, Controller_Drift.drift_total);
    }
}
