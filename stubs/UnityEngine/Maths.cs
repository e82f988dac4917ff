// A stand-in for the Unity engine, which can't be had here: Vector3, Quaternion and Mathf, with the
// members that the scripts call. The maths is System.Numerics'.
using System;
using Numerics = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
		public static readonly Vector3 up = new Vector3(0f, 1f, 0f);
		public static readonly Vector3 forward = new Vector3(0f, 0f, 1f);
		public static readonly Vector3 right = new Vector3(1f, 0f, 0f);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Vector3 (Numerics.Vector3 v) : this(v.X, v.Y, v.Z) {
		}

		internal Numerics.Vector3 numerics { get { return new Numerics.Vector3(x, y, z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.numerics + b.numerics);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.numerics - b.numerics);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.numerics * d);
		}

		public override string ToString () {
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {

		Numerics.Quaternion q;

		Quaternion (Numerics.Quaternion q) {
			this.q = Numerics.Quaternion.Normalize(q);
		}

		// In degrees, turning about Z, then X, then Y: System.Numerics' roll, pitch and yaw.
		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad));
		}

		internal static Quaternion AngleAxis (float angle, Vector3 axis) {
			return new Quaternion(Numerics.Quaternion.CreateFromAxisAngle(Numerics.Vector3.Normalize(axis.numerics), angle * Deg2Rad));
		}

		internal Quaternion inverse { get { return new Quaternion(Numerics.Quaternion.Inverse(q)); } }

		// The triple that Euler takes, each in 0..360. Looking straight up or down, turns about Y and
		// about Z are the same turn, and it is all given to Y.
		public Vector3 eulerAngles {
			get {
				Vector3 forward = this * Vector3.forward, right = this * Vector3.right, up = this * Vector3.up;
				double x = Math.Asin(Math.Clamp(-forward.y, -1.0, 1.0)), y, z;
				if (Math.Abs(forward.y) < 0.9999995) {
					y = Math.Atan2(forward.x, forward.z);
					z = Math.Atan2(right.y, up.y);
				} else {
					y = Math.Atan2(-right.z, right.x);
					z = 0;
				}
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return new Quaternion(Numerics.Quaternion.Slerp(a.q, b.q, Mathf.Clamp(t, 0f, 1f)));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(a.q * b.q);
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			return new Vector3(Numerics.Vector3.Transform(point.numerics, rotation.q));
		}

		const float Deg2Rad = (float)(Math.PI / 180.0);

		static float Degrees (double radians) {
			double degrees = radians * 180.0 / Math.PI;
			return (float)(degrees < 0 ? degrees + 360.0 : degrees);
		}
	}

	public static class Mathf {

		public static float Abs (float f) {
			return Math.Abs(f);
		}

		public static float Clamp (float value, float min, float max) {
			return Math.Clamp(value, min, max);
		}

		// Halves go to the even number, as in Unity.
		public static float Round (float f) {
			return (float)Math.Round(f, MidpointRounding.ToEven);
		}
	}
}
