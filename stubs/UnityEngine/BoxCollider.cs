// Stand-in for the Unity engine: an axis-aligned box, scaled by its transform.
namespace UnityEngine
{
	public sealed class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 HalfExtents
		{
			get
			{
				Vector3 tSize = Vector3.Scale(transform.lossyScale, size) * 0.5f;
				return new Vector3(Mathf.Abs(tSize.x), Mathf.Abs(tSize.y), Mathf.Abs(tSize.z));
			}
		}
	}
}
