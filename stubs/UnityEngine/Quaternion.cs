// Stand-in for the Unity engine: a rotation. Euler applies z, then x, then y, as Unity does.
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion AxisAngle(Vector3 axis, float degrees)
		{
			double tHalf = degrees * Math.PI / 360.0;
			float tSin = (float)Math.Sin(tHalf);
			return new Quaternion(axis.x * tSin, axis.y * tSin, axis.z * tSin, (float)Math.Cos(tHalf));
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			return AxisAngle(Vector3.up, y) * AxisAngle(Vector3.right, x) * AxisAngle(Vector3.forward, z);
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 tF = forward.normalized;
			// A zero vector gives identity silently here; Unity also logs that the look rotation
			// viewing vector is zero.
			if (tF.sqrMagnitude == 0f) return identity;
			Vector3 tR = Vector3.Cross(Vector3.up, tF).normalized;
			if (tR.sqrMagnitude == 0f) tR = Vector3.right;
			Vector3 tU = Vector3.Cross(tF, tR);
			// Rotation matrix with columns right, up, forward, turned into a quaternion.
			float tTrace = tR.x + tU.y + tF.z;
			if (tTrace > 0f)
			{
				float s = (float)Math.Sqrt(tTrace + 1f) * 2f;
				return new Quaternion((tU.z - tF.y) / s, (tF.x - tR.z) / s, (tR.y - tU.x) / s, 0.25f * s);
			}
			if (tR.x > tU.y && tR.x > tF.z)
			{
				float s = (float)Math.Sqrt(1f + tR.x - tU.y - tF.z) * 2f;
				return new Quaternion(0.25f * s, (tU.x + tR.y) / s, (tF.x + tR.z) / s, (tU.z - tF.y) / s);
			}
			if (tU.y > tF.z)
			{
				float s = (float)Math.Sqrt(1f + tU.y - tR.x - tF.z) * 2f;
				return new Quaternion((tU.x + tR.y) / s, 0.25f * s, (tF.y + tU.z) / s, (tF.x - tR.z) / s);
			}
			float s2 = (float)Math.Sqrt(1f + tF.z - tR.x - tU.y) * 2f;
			return new Quaternion((tF.x + tR.z) / s2, (tF.y + tU.z) / s2, 0.25f * s2, (tR.y - tU.x) / s2);
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		/// <summary>Euler angles in degrees, 0 to 360, in Unity's z-x-y order.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				float tSinX = 2f * (w * x - y * z);
				float tX = Math.Abs(tSinX) >= 1f ? (float)(Math.Sign(tSinX) * Math.PI / 2) : (float)Math.Asin(tSinX);
				float tY = (float)Math.Atan2(2f * (w * y + x * z), 1f - 2f * (x * x + y * y));
				float tZ = (float)Math.Atan2(2f * (w * z + x * y), 1f - 2f * (x * x + z * z));
				return new Vector3(Wrap(tX), Wrap(tY), Wrap(tZ));
			}
		}

		static float Wrap(float radians)
		{
			float tDeg = radians * Mathf.Rad2Deg;
			return tDeg < 0f ? tDeg + 360f : tDeg;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		/// <summary>Rotation matrix of the quaternion as it stands, not normalised first.</summary>
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float tX2 = q.x * 2f, tY2 = q.y * 2f, tZ2 = q.z * 2f;
			float tXX = q.x * tX2, tYY = q.y * tY2, tZZ = q.z * tZ2;
			float tXY = q.x * tY2, tXZ = q.x * tZ2, tYZ = q.y * tZ2;
			float tWX = q.w * tX2, tWY = q.w * tY2, tWZ = q.w * tZ2;
			return new Vector3(
				(1f - (tYY + tZZ)) * v.x + (tXY - tWZ) * v.y + (tXZ + tWY) * v.z,
				(tXY + tWZ) * v.x + (1f - (tXX + tZZ)) * v.y + (tYZ - tWX) * v.z,
				(tXZ - tWY) * v.x + (tYZ + tWX) * v.y + (1f - (tXX + tYY)) * v.z);
		}
	}
}
