// Stand-in for the Unity engine: one touch; there are none on this host.
namespace UnityEngine
{
	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}
}
