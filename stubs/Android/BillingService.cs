// Stand-in for the device's billing service: it knows the game's five coin products and their prices, and
// every purchase goes unpaid unless a test has set Paying.
using System;
using System.Reflection;
using UnityEngine;

namespace com.game.plugin
{
	public static class BillingService
	{
		static readonly string[] sPrices = { "$0.99", "$1.99", "$3.99", "$6.99", "$14.99" };

		/// <summary>Set only by a test: the purchases after it are paid.</summary>
		public static bool Paying;

		/// <summary>Writes each product's price into PlayerPrefs under its id; "true" when done.</summary>
		public static string QueryProducts()
		{
			string[] tProducts = Products();
			for (int i = 0; i < tProducts.Length; i++) PlayerPrefs.SetString(tProducts[i], sPrices[i]);
			return "true";
		}

		/// <summary>The product ids the game sells, in pack order, as its store screen lists them.</summary>
		static string[] Products()
		{
			Type tStore = Type.GetType("BuyMoreCoinScreenGUIItemManager, Assembly-CSharp");
			object tScreen = tStore.GetField("instance").GetValue(null);
			return (string[])tStore.GetField("ids", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tScreen);
		}

		/// <summary>"true" when paid. The consumables "1" to "5" are the coin products in order; nothing else is sold.</summary>
		public static string Purchase(string type, string product)
		{
			int tIndex;
			bool tKnown = type == "InAppConsumable" && int.TryParse(product, out tIndex) && tIndex >= 1 && tIndex <= sPrices.Length;
			return Paying && tKnown ? "true" : "false";
		}
	}
}
