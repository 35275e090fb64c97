// Stand-in for the Unity engine: the frame's time, which the Engine sets.
namespace UnityEngine;

public static class Time
{
    /// <summary>The frame's seconds times timeScale.</summary>
    public static float deltaTime { get; internal set; }
    public static float timeScale { get; set; } = 1;
}
