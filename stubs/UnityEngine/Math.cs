// A plain stand-in for the Unity engine, not the engine: its math types, with only the members the game calls.
using System;

namespace UnityEngine;

public record struct Vector2(float x, float y);

public record struct Vector4(float x, float y, float z, float w);

/// <summary>
/// Equality is exact, unlike Unity's Vector3 ==, which allows a tiny difference.
/// </summary>
public record struct Vector3(float x, float y, float z)
{
	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 one => new Vector3(1, 1, 1);
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 right => new Vector3(1, 0, 0);
	public static Vector3 forward => new Vector3(0, 0, 1);

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
	public static Vector3 operator -(Vector3 a) => a * -1;
	public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	public static Vector3 operator *(float f, Vector3 a) => a * f;
	public static Vector3 operator /(Vector3 a, float f) => a * (1 / f);

	public float sqrMagnitude => Dot(this, this);
	public float magnitude => Mathf.Sqrt(sqrMagnitude);
	/// <summary>
	/// Only an exactly zero vector normalizes to zero here; Unity also gives zero for magnitudes at
	/// or below 1e-5.
	/// </summary>
	public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;
	public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";

	public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

	// The length moves linearly while the direction turns along the arc; a zero end takes the other's direction.
	public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
	{
		t = Mathf.Clamp01(t);
		Vector3 from = a.normalized, to = b.normalized;
		if (from == zero) from = to;
		if (to == zero) to = from;
		float angle = Mathf.Acos(Mathf.Clamp(Dot(from, to), -1, 1)), sin = Mathf.Sin(angle);
		Vector3 direction = sin < 1e-5f ? from : (from * Mathf.Sin((1 - t) * angle) + to * Mathf.Sin(t * angle)) / sin;
		return direction * (a.magnitude + (b.magnitude - a.magnitude) * t);
	}
}

/// <summary>
/// Equality compares the four fields exactly; Unity's == counts quaternions as equal when their dot
/// product is within a tiny tolerance of 1.
/// </summary>
public record struct Quaternion(float x, float y, float z, float w)
{
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);

	public static Quaternion AngleAxis(float angle, Vector3 axis)
	{
		float half = angle * Mathf.Deg2Rad / 2;
		Vector3 v = axis.normalized * Mathf.Sin(half);
		return new Quaternion(v.x, v.y, v.z, Mathf.Cos(half));
	}

	// Degrees, turning about z, then x, then y.
	public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
	public static Quaternion Euler(Vector3 angles) => Euler(angles.x, angles.y, angles.z);
	public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
		return v + t * q.w + Vector3.Cross(u, t);
	}
}

// Enough for GUI.matrix: a scale in x and y.
public struct Matrix4x4
{
	public float m00, m11;
	public static Matrix4x4 identity => Scale(Vector3.one);
	/// <summary>
	/// Unity's Scale also sets m22 and m33; this keeps only x and y.
	/// </summary>
	public static Matrix4x4 Scale(Vector3 scale) => new Matrix4x4 { m00 = scale.x, m11 = scale.y };
}

public static class Mathf
{
	public const float PI = (float)Math.PI, Deg2Rad = PI / 180, Rad2Deg = 180 / PI;
	public static float Sin(float f) => (float)Math.Sin(f);
	public static float Cos(float f) => (float)Math.Cos(f);
	public static float Acos(float f) => (float)Math.Acos(f);
	public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
	public static float Sqrt(float f) => (float)Math.Sqrt(f);
	public static float Pow(float f, float p) => (float)Math.Pow(f, p);
	public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	public static float Clamp01(float value) => Clamp(value, 0, 1);
}

public record struct Rect(float x, float y, float width, float height)
{
	public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
}

public record struct Color(float r, float g, float b, float a)
{
	public Color(float r, float g, float b) : this(r, g, b, 1) { }
	public static Color white => new Color(1, 1, 1);
	public static Color red => new Color(1, 0, 0);
	/// <summary>
	/// Unity's Color.yellow has green 0.92 and blue 0.016; this stub uses (1, 1, 0).
	/// </summary>
	public static Color yellow => new Color(1, 1, 0);
	public static Color gray => new Color(0.5f, 0.5f, 0.5f);
}

public record struct Ray(Vector3 origin, Vector3 direction)
{
	public Vector3 GetPoint(float distance) => origin + direction * distance;
}

public struct Plane
{
	Vector3 normal;
	float distance;

	public Plane(Vector3 inNormal, Vector3 inPoint)
	{
		normal = inNormal.normalized;
		distance = -Vector3.Dot(normal, inPoint);
	}

	// False for a ray parallel to the plane, as for a plane with no normal.
	public bool Raycast(Ray ray, out float enter)
	{
		float along = Vector3.Dot(ray.direction, normal);
		enter = along == 0 ? 0 : -(Vector3.Dot(ray.origin, normal) + distance) / along;
		return enter > 0;
	}
}
