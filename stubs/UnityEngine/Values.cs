// Stand-in for Unity's value types and maths (Vector2, Vector3, Quaternion, Color, Mathf, Random).
using System;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
    public static Vector3 operator *(float f, Vector3 a) => a * f;
}

// Kept as Euler angles in [0, 360), as Unity reports them.
public struct Quaternion
{
    public Vector3 eulerAngles;
    /// <summary>
    /// Here default means all angles are zero, so an unset rotation is already the identity; in
    /// Unity default(Quaternion) is all zeros and is not the identity.
    /// </summary>
    public static Quaternion identity => default;
    public static Quaternion Euler(float x, float y, float z) =>
        new Quaternion { eulerAngles = new Vector3(Angle(x), Angle(y), Angle(z)) };
    static float Angle(float a) => (a % 360 + 360) % 360;
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
    public static float Sign(float f) => f >= 0 ? 1 : -1;
}

public static class Random
{
    static readonly System.Random random = new System.Random();
    public static int Range(int min, int max) => random.Next(min, max);
    public static float Range(float min, float max) => min + (max - min) * random.Next(0x1000001) / 16777216f;
}
