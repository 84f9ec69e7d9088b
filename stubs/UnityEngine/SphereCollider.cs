// Stand-in for the Unity engine: a sphere, tested as the box around it.
namespace UnityEngine
{
	public sealed class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 HalfExtents
		{
			get
			{
				Vector3 tScale = transform.lossyScale;
				float tMax = Mathf.Abs(tScale.x);
				if (Mathf.Abs(tScale.y) > tMax) tMax = Mathf.Abs(tScale.y);
				if (Mathf.Abs(tScale.z) > tMax) tMax = Mathf.Abs(tScale.z);
				return Vector3.one * (radius * tMax);
			}
		}
	}
}
