using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a cleared scene, with the statics that no Start resets as a new game has them.</summary>
public abstract class Scene_Test
{
    protected Scene_Test()
    {
        Engine.Clear();
        Controller.can_play = false;
        Controller.paused = false;
        Controller.level = 1;
        Controller_Times.times = 1;
        Score_Controller.score = 0;
        Player.shield_qty = 0;
        Player.accelerating = false;
        Player.braking = false;
        Player.crashed = false;
    }

    /// <summary>Frames of 1/30 s.</summary>
    protected static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 30); frame++) Engine.Frame(1 / 30f);
    }

    /// <summary>A Controller and the Player, started: play is allowed.</summary>
    protected static Player Start_Play()
    {
        Level.Add<Controller>("Controller");
        Player player = Level.Make_Player();
        Engine.Frame(0);
        return player;
    }

    /// <summary>Live copies whose name starts so; prefabs are inactive and not counted.</summary>
    protected static int Copies(string name) => Engine.objects.Count(o => o.name.StartsWith(name) && o.activeInHierarchy);

    protected static GameObject Place(GameObject gameObject, float x, float z)
    {
        gameObject.transform.position = new Vector3(x, 0, z);
        return gameObject;
    }
}
