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
        Engine.Frame(0);
        Assert.Equal("CheckPoint", start.transform.name);
        Assert.Equal(seconds, Timer_Controller.time, 0.01);
        Assert.InRange(start.direction, 1, 4);
        Assert.Same(start.transform, Arrow.target);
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
        Assert.Contains(spawner.transform.position.x, new[] { -3, -1.8f, -0.6f, 0.6f, 1.8f, 3 });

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
        Assert.Equal(340, right.transform.position.z, 0.5);
        Assert.InRange(left.transform.position.z, 299, 302);

        GameObject truck = Place(new GameObject("Truck") { tag = "vehicle" }, 2, right.transform.position.z);
        truck.AddComponent<Collider>();
        Run(0.5f);
        Assert.Equal(0, right.transform.children[0].GetComponent<RoadBlock>().speed);
        Assert.Equal(2, Copies("RoadBlock"));
        Run(4);
        Assert.Equal(0, Copies("RoadBlock"));
    }
}
