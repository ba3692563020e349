// A plain stand-in for the engine's maths types; System.Numerics does the maths where it can.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 right { get { return new Vector2(1, 0); } }

		public static Vector2 operator -(Vector2 v) { return new Vector2(-v.x, -v.y); }
		public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(Numerics.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal Numerics.Vector3 ToNumerics() { return new Numerics.Vector3(x, y, z); }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.ToNumerics() + b.ToNumerics()); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.ToNumerics() - b.ToNumerics()); }
		public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.ToNumerics() * d); }

		/// <summary>The point at t between a and b, t clamped to 0..1.</summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(Numerics.Vector3.Lerp(a.ToNumerics(), b.ToNumerics(), Math.Clamp(t, 0f, 1f)));
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		/// <summary>
		/// Unity's Quaternion has a public constructor that takes x, y, z and w, but this stub
		/// offers only this internal one from System.Numerics.
		/// </summary>
		internal Quaternion(Numerics.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		internal Numerics.Quaternion ToNumerics() { return new Numerics.Quaternion(x, y, z, w); }

		public static Quaternion identity { get { return new Quaternion(Numerics.Quaternion.Identity); } }

		/// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			const float rad = MathF.PI / 180f;
			return new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
		}

		/// <summary>The angles that Euler turns back into q, each in 0..360.</summary>
		internal static Vector3 ToEuler(Numerics.Quaternion q)
		{
			Numerics.Vector3 f = Numerics.Vector3.Transform(Numerics.Vector3.UnitZ, q);
			Numerics.Vector3 r = Numerics.Vector3.Transform(Numerics.Vector3.UnitX, q);
			Numerics.Vector3 u = Numerics.Vector3.Transform(Numerics.Vector3.UnitY, q);
			Func<double, float> degrees = a => (float)((a * 180 / Math.PI % 360 + 360) % 360);
			return new Vector3(degrees(Math.Asin(Math.Clamp(-f.Y, -1f, 1f))), degrees(Math.Atan2(f.X, f.Z)), degrees(Math.Atan2(r.Y, u.Y)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(Numerics.Quaternion.Slerp(a.ToNumerics(), b.ToNumerics(), Math.Clamp(t, 0f, 1f)));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.ToNumerics() * b.ToNumerics()); }
	}

	public struct Matrix4x4
	{
		/// <summary>
		/// Unity's Matrix4x4 exposes its sixteen entries as public fields m00 to m33, but this stub
		/// keeps them in a private System.Numerics matrix and gives no way to read them back.
		/// </summary>
		Numerics.Matrix4x4 _m;

		public static Matrix4x4 identity { get { return new Matrix4x4 { _m = Numerics.Matrix4x4.Identity }; } }

		/// <summary>Scales, then rotates, then moves.</summary>
		public void SetTRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			_m = Numerics.Matrix4x4.CreateScale(s.ToNumerics()) * Numerics.Matrix4x4.CreateFromQuaternion(q.ToNumerics()) * Numerics.Matrix4x4.CreateTranslation(pos.ToNumerics());
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}
}
