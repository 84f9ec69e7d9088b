// Stand-in for the Unity engine: a body the physics step moves by its velocity, with gravity if asked.
namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		internal Vector3 mLastPosition;
	}
}
