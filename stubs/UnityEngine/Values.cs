// Stand-in for the Unity engine: vectors, colours, maths, time and the log.
using System;

namespace UnityEngine;

public struct Vector2
{
	public float x;
	public float y;

	public Vector2(float x, float y)
	{
		this.x = x;
		this.y = y;
	}

	public static implicit operator Vector3(Vector2 v)
	{
		return new Vector3(v.x, v.y, 0);
	}
}

public struct Vector3
{
	public float x;
	public float y;
	public float z;

	public Vector3(float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 operator +(Vector3 a, Vector3 b)
	{
		return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public static Vector3 operator -(Vector3 a, Vector3 b)
	{
		return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public static implicit operator Vector2(Vector3 v)
	{
		return new Vector2(v.x, v.y);
	}
}

public struct Quaternion
{
	public static Quaternion identity = new Quaternion();
}

public struct Color
{
	public float r;
	public float g;
	public float b;
	public float a;

	public Color(float r, float g, float b, float a)
	{
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}
}

public struct LayerMask
{
	public int value;

	public static implicit operator int(LayerMask mask)
	{
		return mask.value;
	}

	public static implicit operator LayerMask(int value)
	{
		return new LayerMask { value = value };
	}
}

public static class Mathf
{
	public static float Sqrt(float f)
	{
		return (float)Math.Sqrt(f);
	}

	public static float Pow(float f, float p)
	{
		return (float)Math.Pow(f, p);
	}
}

public static class Random
{
	private static System.Random random = new System.Random();

	// the upper bound is excluded
	public static int Range(int min, int max)
	{
		return random.Next(min, max);
	}

	public static float Range(float min, float max)
	{
		return min + (float)random.NextDouble() * (max - min);
	}
}

public static class Time
{
	public static readonly float deltaTime = 1f / 60;
}

public static class Debug
{
	public static void Log(object message)
	{
		Console.WriteLine("log " + message);
	}
}
