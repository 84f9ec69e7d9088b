// Stand-in for the Unity engine: a 2D texture asset, a named blank.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
	}
}
