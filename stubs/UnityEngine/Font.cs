// Stand-in for the Unity engine: a font asset, a named blank.
namespace UnityEngine
{
	public sealed class Font : Object
	{
	}
}
