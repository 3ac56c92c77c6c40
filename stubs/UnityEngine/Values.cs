// Plain stand-in for the Unity engine, not Unity's code: the value types and static helpers that
// src/ calls, with Unity's conventions (degrees, left-handed, Euler angles applied z, x, then y).
using System;

namespace UnityEngine
{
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

		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	/// <summary>
	/// Kept as its Euler angles, each in 0 to 360: src only builds rotations from angles or a look
	/// direction, reads their angles and moves along their forward.
	/// </summary>
	public struct Quaternion
	{
		const double Degrees = 180.0 / Math.PI;
		Vector3 angles;

		public Vector3 eulerAngles => angles;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { angles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };

		/// <summary>Faces forward with the world's up kept up, which is the upwards that src passes.</summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			double flat = Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler((float)(-Math.Atan2(forward.y, flat) * Degrees), (float)(Math.Atan2(forward.x, forward.z) * Degrees), 0f);
		}

		internal Vector3 forward {
			get {
				double x = angles.x / Degrees, y = angles.y / Degrees;
				return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
			}
		}

		static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0f ? angle + 360f : angle;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		// As in Unity, == allows for rounding: colours this close count as the same.
		public static bool operator ==(Color x, Color y)
		{
			float dr = x.r - y.r, dg = x.g - y.g, db = x.b - y.b, da = x.a - y.a;
			return dr * dr + dg * dg + db * db + da * da < 9.99999944E-11f;
		}
		public static bool operator !=(Color x, Color y) => !(x == y);
		public override bool Equals(object other) => other is Color c && (r, g, b, a).Equals((c.r, c.g, c.b, c.a));
		public override int GetHashCode() => (r, g, b, a).GetHashCode();
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>From min up to, not including, max.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
		public static float value => (float)random.NextDouble();
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
