// Stand-in for the Unity engine: a half-line from an origin.
namespace UnityEngine
{
	public struct Ray
	{
		Vector3 mOrigin, mDirection;

		public Ray(Vector3 origin, Vector3 direction)
		{
			mOrigin = origin;
			mDirection = direction.normalized;
		}

		public Vector3 origin { get { return mOrigin; } }
		public Vector3 direction { get { return mDirection; } }

		public Vector3 GetPoint(float distance)
		{
			return mOrigin + mDirection * distance;
		}
	}
}
