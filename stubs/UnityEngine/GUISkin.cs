// Stand-in for the Unity engine: an IMGUI skin; nothing is drawn.
namespace UnityEngine
{
	public sealed class GUISkin : Object
	{
		public Font font;
		public GUIStyle label = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
	}
}
