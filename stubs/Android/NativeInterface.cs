// Stand-in for the native side of the Android build: the plug-in class that AndroidinterfaceHandler calls
// through AndroidJavaClass. It records every request (ads, analytics, loading spinner, rating), hands the
// store's requests to BillingService and answers them with UnitySendMessage.
using System.Collections.Generic;
using UnityEngine;

namespace com.game.plugin
{
	public static class NativeInterface
	{
		/// <summary>What the game asked of the native side, oldest first; the host prints and empties it.</summary>
		public static List<string> Record = new List<string>();

		public static void SendRequest(string type, string data, string objectName, string method)
		{
			string tRequest = data == "" ? type : type + " " + data;
			if (type == "GetInAppData" || type == "InAppConsumable" || type == "InAppNonConsumable")
			{
				string tResult = type == "GetInAppData" ? BillingService.QueryProducts() : BillingService.Purchase(type, data);
				Record.Add(tRequest + " -> " + tResult);
				UnityPlayer.UnitySendMessage(objectName, method, tResult);
			}
			else
			{
				Record.Add(tRequest);
			}
		}

		/// <summary>A new device: nothing recorded, purchases unpaid.</summary>
		public static void Reset()
		{
			Record.Clear();
			BillingService.Paying = false;
		}
	}
}
