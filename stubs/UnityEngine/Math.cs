// A stand-in for the Unity engine, not the engine: vectors, rotations, colours and random numbers.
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

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 up
		{
			get { return new Vector3(0, 1, 0); }
		}

		public static Vector3 left
		{
			get { return new Vector3(-1, 0, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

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

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float length = MathF.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			float half = angle * MathF.PI / 360f;
			float s = MathF.Sin(half) / length;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
		}

		// Applies rhs first, then lhs.
		public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
		{
			return new Quaternion(
				lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
				lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
				lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
				lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			// t = 2 (q x v); v' = v + w t + q x t
			float tx = 2 * (rotation.y * point.z - rotation.z * point.y);
			float ty = 2 * (rotation.z * point.x - rotation.x * point.z);
			float tz = 2 * (rotation.x * point.y - rotation.y * point.x);
			return new Vector3(
				point.x + rotation.w * tx + rotation.y * tz - rotation.z * ty,
				point.y + rotation.w * ty + rotation.z * tx - rotation.x * tz,
				point.z + rotation.w * tz + rotation.x * ty - rotation.y * tx);
		}
	}

	public static class Mathf
	{
		// From a toward b by the fraction t of the shorter way round.
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = (b - a) % 360f;
			if (delta < 0)
				delta += 360f;
			if (delta > 180f)
				delta -= 360f;
			return a + delta * Clamp(t, 0f, 1f);
		}

		public static float Clamp(float value, float min, float max)
		{
			if (value < min)
				return min;
			if (value > max)
				return max;
			return value;
		}

		public static float Floor(float f)
		{
			return MathF.Floor(f);
		}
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

		/// <summary>
		/// Compares each channel exactly, whereas Unity's Color == compares the colours as vectors
		/// within a small tolerance.
		/// </summary>
		public static bool operator ==(Color lhs, Color rhs)
		{
			return lhs.r == rhs.r && lhs.g == rhs.g && lhs.b == rhs.b && lhs.a == rhs.a;
		}

		public static bool operator !=(Color lhs, Color rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object other)
		{
			return other is Color color && this == color;
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(r, g, b, a);
		}

		public override string ToString()
		{
			return FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
		}

		public static void RGBToHSV(Color rgbColor, out float H, out float S, out float V)
		{
			float max = MathF.Max(rgbColor.r, MathF.Max(rgbColor.g, rgbColor.b));
			float delta = max - MathF.Min(rgbColor.r, MathF.Min(rgbColor.g, rgbColor.b));
			V = max;
			S = max > 0 ? delta / max : 0;
			if (delta == 0)
				H = 0;
			else if (max == rgbColor.r)
				H = (rgbColor.g - rgbColor.b) / delta / 6f;
			else if (max == rgbColor.g)
				H = ((rgbColor.b - rgbColor.r) / delta + 2) / 6f;
			else
				H = ((rgbColor.r - rgbColor.g) / delta + 4) / 6f;
			if (H < 0)
				H += 1;
		}

		// Hue, saturation and value from 0 to 1; alpha is 1.
		public static Color HSVToRGB(float H, float S, float V)
		{
			float sector = (H - MathF.Floor(H)) * 6f;
			int i = (int)sector % 6;
			float f = sector - MathF.Floor(sector);
			float p = V * (1 - S);
			float q = V * (1 - S * f);
			float t = V * (1 - S * (1 - f));
			switch (i)
			{
				case 0: return new Color(V, t, p, 1);
				case 1: return new Color(q, V, p, 1);
				case 2: return new Color(p, V, t, 1);
				case 3: return new Color(p, q, V, 1);
				case 4: return new Color(t, p, V, 1);
				default: return new Color(V, p, q, 1);
			}
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// Both ends included.
		public static float Range(float minInclusive, float maxInclusive)
		{
			return minInclusive + (maxInclusive - minInclusive) * generator.Next(0x1000001) / 0x1000000;
		}

		// The upper end excluded.
		public static int Range(int minInclusive, int maxExclusive)
		{
			return generator.Next(minInclusive, maxExclusive);
		}

		public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax, float alphaMin, float alphaMax)
		{
			Color color = Color.HSVToRGB(Range(hueMin, hueMax), Range(saturationMin, saturationMax), Range(valueMin, valueMax));
			color.a = Range(alphaMin, alphaMax);
			return color;
		}
	}
}
