// Stand-in for the Unity engine: a fixed 960 x 640 screen.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}
}
