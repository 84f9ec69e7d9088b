// Stand-in for the Unity engine: an IMGUI style; nothing is drawn.
namespace UnityEngine
{
	public sealed class GUIStyle
	{
		public Font font;
	}
}
