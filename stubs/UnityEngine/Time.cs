// Stand-in for the Unity engine: game time, advanced by the player loop.
namespace UnityEngine
{
	public static class Time
	{
		internal static float sTime, sDeltaTime, sFixedTime;
		internal static bool sInFixedStep;
		static float sFixedDeltaTime = 0.02f;

		public static float timeScale = 1f;

		public static float time { get { return sInFixedStep ? sFixedTime : sTime; } }
		public static float deltaTime { get { return sInFixedStep ? sFixedDeltaTime : sDeltaTime; } }

		public static float fixedDeltaTime
		{
			get { return sFixedDeltaTime; }
			set { sFixedDeltaTime = value; }
		}
	}
}
