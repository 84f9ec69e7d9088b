// Stand-in for the Unity engine: a shape the physics step and raycasts test, axis-aligned, rotation ignored.
namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;

		/// <summary>World-space half extents of the box around the shape.</summary>
		internal abstract Vector3 HalfExtents { get; }

		internal Vector3 WorldCenter
		{
			get { return transform.position + Vector3.Scale(transform.lossyScale, center); }
		}
	}
}
