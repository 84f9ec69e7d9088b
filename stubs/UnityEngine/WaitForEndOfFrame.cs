// Stand-in for the Unity engine: a coroutine wait until the frame has been drawn.
namespace UnityEngine
{
	public sealed class WaitForEndOfFrame
	{
	}
}
