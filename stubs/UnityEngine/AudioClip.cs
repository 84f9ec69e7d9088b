// Stand-in for the Unity engine: a sound asset; the sound is missing, so it is a named blank.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}
}
