// Stand-in for the Unity engine: the math helpers that the scripts call.
using System;

namespace UnityEngine;

public static class Mathf
{
    /// <summary>t is clamped to 0..1.</summary>
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

    /// <summary>
    /// Moves towards target as a critically damped spring over this frame's deltaTime, carrying the
    /// velocity by ref, and never past the target.
    /// </summary>
    public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
    {
        float omega = 2 / smoothTime;
        float dt = Time.deltaTime;
        float offset = current - target;
        float pull = (currentVelocity + omega * offset) * dt;
        float decay = MathF.Exp(-omega * dt);
        currentVelocity = (currentVelocity - omega * pull) * decay;
        float result = target + (offset + pull) * decay;
        if ((target > current) == (result > target) && result != target)
        {
            currentVelocity = 0;
            return target;
        }
        return result;
    }
}
