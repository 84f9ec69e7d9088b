// Stand-in for the Unity engine: where a ray met a collider.
namespace UnityEngine
{
	public struct RaycastHit
	{
		internal Vector3 mPoint;
		internal Collider mCollider;
		internal float mDistance;

		public Vector3 point { get { return mPoint; } }
		public Collider collider { get { return mCollider; } }
		public float distance { get { return mDistance; } }
	}
}
