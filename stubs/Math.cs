// Stand-in for the Unity engine's math types (vectors, colours, curves, Mathf, Random), not the
// engine: only the members the scripts in src/ use, with the engine's clamping rules.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		/// <summary>
		/// Compares exactly, unlike the engine, which counts two vectors within a tiny distance of
		/// each other as equal.
		/// </summary>
		public static bool operator ==(Vector2 lhs, Vector2 rhs) { return lhs.x == rhs.x && lhs.y == rhs.y; }
		public static bool operator !=(Vector2 lhs, Vector2 rhs) { return !(lhs == rhs); }
		public override bool Equals(object other) { return other is Vector2 v && this == v; }
		public override int GetHashCode() { return (x, y).GetHashCode(); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

		public void Normalize()
		{
			float m = magnitude;
			this = m > 1e-5f ? this * (1 / m) : zero;
		}

		static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }

		/// <summary>Turns a's direction toward b's by the share t of the angle between them, blending the length.</summary>
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			float la = a.magnitude, lb = b.magnitude;
			if (la < 1e-6f || lb < 1e-6f) return Lerp(a, b, t);
			Vector3 u = a * (1 / la), w = b * (1 / lb);
			double cos = Math.Max(-1, Math.Min(1, Dot(u, w)));
			Vector3 side = w - u * (float)cos;
			if (side.magnitude < 1e-6f)
			{
				if (cos > 0) return Lerp(a, b, t);
				side = Math.Abs(u.y) < 0.9f ? new Vector3(0, 1, 0) - u * u.y : new Vector3(1, 0, 0) - u * u.x;
			}
			side.Normalize();
			double angle = Math.Acos(cos) * t;
			return (u * (float)Math.Cos(angle) + side * (float)Math.Sin(angle)) * Mathf.Lerp(la, lb, t);
		}

		/// <summary>A critically damped spring that reaches the target in about smoothTime, never past it.</summary>
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			// Uses an exact exponential decay and takes no maxSpeed, whereas the engine
			// approximates the exponential with a polynomial and can cap the speed, so results
			// differ slightly.
			float dt = Time.deltaTime, omega = 2 / Math.Max(0.0001f, smoothTime);
			float decay = (float)Math.Exp(-omega * dt);
			Vector3 offset = current - target;
			Vector3 lead = (currentVelocity + offset * omega) * dt;
			Vector3 next = target + (offset + lead) * decay;
			currentVelocity = (currentVelocity - lead * omega) * decay;
			if (Dot(target - current, next - target) > 0)
			{
				next = target;
				currentVelocity = zero;
			}
			return next;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		/// <summary>
		/// Holds no rotation at all: identity is an empty value here, unlike the engine's (0, 0, 0,
		/// 1), and Instantiate ignores it anyway.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		/// <summary>
		/// Compares each channel exactly, unlike the engine's approximate colour comparison.
		/// </summary>
		public static bool operator ==(Color lhs, Color rhs) { return lhs.r == rhs.r && lhs.g == rhs.g && lhs.b == rhs.b && lhs.a == rhs.a; }
		public static bool operator !=(Color lhs, Color rhs) { return !(lhs == rhs); }
		public override bool Equals(object other) { return other is Color c && this == c; }
		public override int GetHashCode() { return (r, g, b, a).GetHashCode(); }
		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public struct Rect
	{
		public float height { get; set; }
	}

	public struct Keyframe
	{
		public float time;
		public float value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		readonly Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		/// <summary>Flat tangents at every key: each segment eases in and out (3s^2 - 2s^3); clamped at the ends.</summary>
		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time < keys[i].time)
				{
					float s = (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * s * s * (3 - 2 * s);
				}
			return keys[keys.Length - 1].value;
		}
	}

	public struct Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
	}

	public static class Random
	{
		/// <summary>Both ends included.</summary>
		public static float Range(float minInclusive, float maxInclusive)
		{
			// Draws from Scene.random, which is seeded with 1 and reseeded by Scene.Clear, so
			// every run repeats, unlike the engine, which seeds its generator randomly at startup.
			return minInclusive + (maxInclusive - minInclusive) * Scene.random.Next(0x1000001) / 0x1000000;
		}

		/// <summary>The max is excluded; min when the two are equal.</summary>
		public static int Range(int minInclusive, int maxExclusive)
		{
			return maxExclusive <= minInclusive ? minInclusive : Scene.random.Next(minInclusive, maxExclusive);
		}

		public static float value { get { return Range(0f, 1f); } }
	}
}
