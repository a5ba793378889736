// A plain stand-in for the Unity engine, written from the calls of this game's scripts: vectors,
// rotations, colours and the math they need.
using System;

namespace UnityEngine;

public static class Mathf
{
    public const float Deg2Rad = (float) Math.PI / 180;

    public static float Cos(float f)
    {
        return (float) Math.Cos(f);
    }

    public static float Sin(float f)
    {
        return (float) Math.Sin(f);
    }

    /// <summary>
    /// Internal here, where Unity's Mathf.Clamp01 is public, so only the stub's own types can call
    /// it.
    /// </summary>
    internal static float Clamp01(float value)
    {
        return Math.Clamp(value, 0, 1);
    }
}

/// <summary>
/// Unlike Unity's Vector2, this one has no operators and no implicit conversions to or from
/// Vector3.
/// </summary>
public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

public struct Vector3
{
    public static readonly Vector3 zero = new Vector3(0, 0, 0);
    public static readonly Vector3 one = new Vector3(1, 1, 1);
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public float sqrMagnitude
    {
        get { return Dot(this, this); }
    }

    public float magnitude
    {
        get { return (float) Math.Sqrt(sqrMagnitude); }
    }

    // Zero for a vector too short to give a direction.
    public Vector3 normalized
    {
        get { return magnitude > 1e-5f ? this * (1 / magnitude) : zero; }
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static Vector3 operator *(Vector3 v, float f)
    {
        return new Vector3(v.x * f, v.y * f, v.z * f);
    }

    public static float Distance(Vector3 a, Vector3 b)
    {
        return (a - b).magnitude;
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return a + (b - a) * Mathf.Clamp01(t);
    }

    public static Vector3 Cross(Vector3 a, Vector3 b)
    {
        return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public static float Dot(Vector3 a, Vector3 b)
    {
        return a.x * b.x + a.y * b.y + a.z * b.z;
    }
}

public struct Quaternion
{
    public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    // Lerps each component, then normalizes.
    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        t = Mathf.Clamp01(t);
        var q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
        var length = (float) Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
        return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
    }
}

public struct Color
{
    public static readonly Color red = new Color(1, 0, 0, 1);
    public static readonly Color white = new Color(1, 1, 1, 1);
    public float r, g, b, a;

    public Color(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static Color Lerp(Color from, Color to, float t)
    {
        t = Mathf.Clamp01(t);
        return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t,
            from.a + (to.a - from.a) * t);
    }

    // True when the two differ by less than 1e-5, as the engine's comparison is.
    public static bool operator ==(Color lhs, Color rhs)
    {
        var r = lhs.r - rhs.r;
        var g = lhs.g - rhs.g;
        var b = lhs.b - rhs.b;
        var a = lhs.a - rhs.a;
        return r * r + g * g + b * b + a * a < 1e-5f * 1e-5f;
    }

    public static bool operator !=(Color lhs, Color rhs)
    {
        return !(lhs == rhs);
    }
}
