// The start: does the engine's part for one short run. Builds the level, then runs frames of 1/30 s,
// doing only what the device and the engine would, until the Player crashes or 30 s pass.
// An optional seed argument makes the run repeatable.
using System;
using UnityEngine;

if (args.Length > 0) UnityEngine.Random.InitState(int.Parse(args[0]));

Level.Add<Controller>("Controller");
Player player = Level.Make_Player();
Buttons buttons = Level.Make_Buttons();
Level.Add<Camera_Point>("Camera Point");
Level.Make_CheckPoint(4000);
AudioSource skid = Level.Make_Drift();
Level.Make_Spawner(Level.Make_Road_Block(), Level.Make_Vehicle()).distance_to_create = 40;

const int frames_per_second = 30;
int frame = 0;
Input.PressKey(KeyCode.UpArrow);
while (!Player.crashed && frame < 30 * frames_per_second)
{
    float time = (float)frame / frames_per_second;
    Input.acceleration = new Vector3(0.02f * MathF.Cos(time), 0, 0);
    if (frame == frames_per_second) buttons.Button_Turbo();
    skid.volume = time >= 1.5f && time < 2.5f ? 1 : 0;
    Engine.Frame(1f / frames_per_second);
    frame++;
    if (frame % frames_per_second == 0 || Player.crashed)
        Console.WriteLine($"t {(float)frame / frames_per_second:f2} s  speed {Player.speed:f1}  x {player.transform.position.x:f2}  score {Score_Controller.score}  drift total {Controller_Drift.drift_total}  checkpoint timer {Timer_Controller.time:f1} s  crashed {Player.crashed}");
}
Console.WriteLine(Player.crashed ? $"The run ended in a crash after {(float)frame / frames_per_second:f2} s." : "The run ended: 30 s passed without a crash.");
