// Stand-in for the Unity engine: a text in the 3D scene.
namespace UnityEngine
{
	public sealed class TextMesh : Component
	{
		public string text = "";
	}
}
