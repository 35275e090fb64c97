// Stand-in for the Unity engine: the device's input, which the caller sets in place of a device.
using System.Collections.Generic;

namespace UnityEngine;

public static class Input
{
    internal static readonly HashSet<KeyCode> pressed = new();
    internal static readonly HashSet<KeyCode> released = new();
    internal static readonly Dictionary<string, float> axes = new();

    public static Vector3 acceleration { get; set; }

    /// <summary>A key pressed or released counts for the next frame only.</summary>
    public static void PressKey(KeyCode key) => pressed.Add(key);
    public static void ReleaseKey(KeyCode key) => released.Add(key);
    public static void SetAxis(string axisName, float value) => axes[axisName] = value;

    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    public static bool GetKeyUp(KeyCode key) => released.Contains(key);
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}
