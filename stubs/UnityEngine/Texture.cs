// Stand-in for the Unity engine: a texture asset; the art is missing, so it is a named blank.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
