// Stand-in for the Unity engine: a rotation. Euler angles are in degrees, applied about z, then x, then y.
using System;

namespace UnityEngine;

public struct Quaternion
{
    public float x;
    public float y;
    public float z;
    public float w;

    public Quaternion(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static Quaternion Euler(Vector3 euler)
    {
        float half = MathF.PI / 360;
        Quaternion about_x = new Quaternion(MathF.Sin(euler.x * half), 0, 0, MathF.Cos(euler.x * half));
        Quaternion about_y = new Quaternion(0, MathF.Sin(euler.y * half), 0, MathF.Cos(euler.y * half));
        Quaternion about_z = new Quaternion(0, 0, MathF.Sin(euler.z * half), MathF.Cos(euler.z * half));
        return about_y * about_x * about_z;
    }

    internal Vector3 eulerAngles
    {
        get
        {
            float about_x = MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
            float about_y = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
            float about_z = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
            return new Vector3(Degrees(about_x), Degrees(about_y), Degrees(about_z));
        }
    }

    static float Degrees(float radians) => (radians * 180 / MathF.PI + 360) % 360;

    internal Quaternion normalized
    {
        get
        {
            float length = MathF.Sqrt(x * x + y * y + z * z + w * w);
            // A zero-length quaternion gives NaN here, unlike Unity, which returns the identity.
            return new Quaternion(x / length, y / length, z / length, w / length);
        }
    }

    internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
        return new Vector3(turned.x, turned.y, turned.z);
    }
}
