// Stand-in for the Unity engine: a coroutine wait in scaled game time.
namespace UnityEngine
{
	public sealed class WaitForSeconds
	{
		internal float mSeconds;

		public WaitForSeconds(float seconds)
		{
			mSeconds = seconds;
		}
	}
}
