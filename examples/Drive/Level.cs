using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level as the engine would load it, made in code: each object with its scripts and the field
/// values that the inspector would set. Effects and art are empty placeholder objects, and a prefab
/// is an inactive object that Instantiate copies.
/// </summary>
public static class Level
{
    public static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    public static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    public static Player Make_Player()
    {
        GameObject car = new GameObject("Player") { tag = "Player" };
        Player player = car.AddComponent<Player>();
        car.AddComponent<AudioSource>();
        car.AddComponent<Collider>().size = new Vector3(1.6f, 1, 4);
        player.player_object = new GameObject("Car Body");
        player.player_object.AddComponent<Animation>();
        player.player_object.transform.parent = car.transform;
        player.effect_crash = new[] { Prefab("Crash 1"), Prefab("Crash 2"), Prefab("Crash 3"), Prefab("Crash 4") };
        player.scoretable_restart = Prefab("Scoretable Restart");
        return player;
    }

    public static Buttons Make_Buttons()
    {
        Buttons buttons = Add<Buttons>("Buttons");
        buttons.accelerate = true;
        buttons.brake = true;
        buttons.gameObject.AddComponent<AudioSource>();
        return buttons;
    }

    public static CheckPoint_Start Make_CheckPoint(float final_z)
    {
        CheckPoint_Start checkpoint = Add<CheckPoint_Start>("CheckPoint Start");
        checkpoint.checkpoint_final = Prefab("CheckPoint_Final");
        checkpoint.checkpoint_final.transform.position = new Vector3(0, 0, final_z);
        return checkpoint;
    }

    public static AudioSource Make_Drift()
    {
        Add<Controller_Drift>("Drift").gameObject.AddComponent<Text>();
        AudioSource skid = Add<AudioSource>("Skid Sound AudioSource");
        skid.volume = 0;
        return skid;
    }

    /// <summary>A block: its parent moves, and the RoadBlock script sits on a child with a Collider.</summary>
    public static GameObject Make_Road_Block()
    {
        GameObject block = Prefab("RoadBlock");
        RoadBlock script = Add<RoadBlock>("Block");
        script.transform.parent = block.transform;
        script.gameObject.AddComponent<Collider>().size = new Vector3(2, 1, 2);
        script.effect_explosion = Prefab("Explosion");
        script.effect_score = Prefab("Score +100");
        return block;
    }

    /// <summary>A vehicle with a detector across the road that the Player passes through.</summary>
    public static GameObject Make_Vehicle()
    {
        GameObject vehicle = Prefab("Vehicle");
        vehicle.tag = "vehicle";
        Vehicle_Surpass_Detector detector = Add<Vehicle_Surpass_Detector>("Surpass Detector");
        detector.transform.parent = vehicle.transform;
        detector.gameObject.AddComponent<Collider>().size = new Vector3(10, 1, 1);
        detector.effect = Prefab("Surpass Effect");
        return vehicle;
    }

    public static Objects_Creator Make_Spawner(params GameObject[] prefabs)
    {
        Objects_Creator spawner = Add<Objects_Creator>("Objects Creator");
        spawner.@object = prefabs;
        spawner.object_qty = prefabs.Length;
        spawner.position_01 = -3;
        spawner.position_02 = -1.8f;
        spawner.position_03 = -0.6f;
        spawner.position_04 = 0.6f;
        spawner.position_05 = 1.8f;
        spawner.position_06 = 3;
        return spawner;
    }
}
