// Stand-in for the Unity engine: the platform and additive levels the host has registered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		static Dictionary<string, Action> sLevels = new Dictionary<string, Action>();
		internal static List<string> sPendingLevels = new List<string>();

		public static int targetFrameRate = -1;
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>Host: what loading the level adds to the scene.</summary>
		public static void RegisterLevel(string name, Action load)
		{
			sLevels[name] = load;
		}

		/// <summary>The level's objects are added later in the frame.</summary>
		public static void LoadLevelAdditive(string name)
		{
			sPendingLevels.Add(name);
		}

		internal static void LoadPendingLevels()
		{
			List<string> tLevels = new List<string>(sPendingLevels);
			sPendingLevels.Clear();
			foreach (string tName in tLevels)
			{
				Action tLoad;
				if (sLevels.TryGetValue(tName, out tLoad)) tLoad();
				else Debug.Log("Level '" + tName + "' couldn't be loaded");
			}
		}
	}
}
