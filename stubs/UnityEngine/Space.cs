// Stand-in for the Unity engine: the frame a translation or rotation is given in.
namespace UnityEngine
{
	public enum Space
	{
		World = 0,
		Self = 1
	}
}
