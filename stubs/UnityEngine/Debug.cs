// Stand-in for the Unity engine: the log goes to standard error.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.Error.WriteLine(message);
		}
	}
}
