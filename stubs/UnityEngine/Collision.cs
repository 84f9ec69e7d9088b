// Stand-in for the Unity engine: the other side of a collision.
namespace UnityEngine
{
	public sealed class Collision
	{
		internal Collider mCollider;

		public Collider collider { get { return mCollider; } }
	}
}
