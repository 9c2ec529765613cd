// Stand-in for the Unity engine: vectors, colours, random numbers and game time.
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this(x, y, 0f) {}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = t < 0f ? 0f : t > 1f ? 1f : t;
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString ()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Abs (float f)
		{
			return f < 0f ? -f : f;
		}
	}

	public static class Random
	{
		private static System.Random ms_Random;

		private static System.Random Source
		{
			get { return ms_Random ?? (ms_Random = new System.Random()); }
		}

		public static void InitState (int seed)
		{
			ms_Random = new System.Random(seed);
		}

		/// <summary>
		/// The upper bound is left out.
		/// </summary>
		public static int Range (int min, int max)
		{
			return Source.Next(min, max);
		}

		/// <summary>
		/// Never returns max, since NextDouble stays below 1; Unity's float Range can return max.
		/// </summary>
		public static float Range (float min, float max)
		{
			return min + (float)Source.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		public static float time
		{
			get { return Host.ms_Frame * Host.c_Step; }
		}

		public static float deltaTime
		{
			// Fixed, unlike Unity's measured frame time.
			get { return Host.c_Step; }
		}
	}
}
