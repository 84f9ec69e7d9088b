// Stand-in for the Unity engine's Android player: UnitySendMessage, by which native code calls a script.
// As on the device, the message waits for the next frame, then goes to the scripts of the active object
// of that name.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class UnityPlayer
	{
		internal static List<string[]> sMessages = new List<string[]>();

		public static void UnitySendMessage(string gameObjectName, string methodName, string message)
		{
			sMessages.Add(new[] { gameObjectName, methodName, message });
		}

		internal static void DeliverMessages()
		{
			List<string[]> tMessages = new List<string[]>(sMessages);
			sMessages.Clear();
			foreach (string[] tMessage in tMessages)
			{
				GameObject tObj = GameObject.Find(tMessage[0]);
				if (tObj != null) PlayerLoop.SendMessage(tObj, tMessage[1], tMessage[2]);
				else Debug.Log("UnitySendMessage: object " + tMessage[0] + " not found");
			}
		}
	}
}
