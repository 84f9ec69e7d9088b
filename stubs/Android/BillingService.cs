// Stand-in for the device's billing service: it knows the game's five coin products and their prices, and
// every purchase goes unpaid unless a test has set Paying.
using UnityEngine;

namespace com.game.plugin
{
	public static class BillingService
	{
		static readonly string[] sProducts = {
			"com.dumadugames.tennis2000coinsmac", "com.dumadugames.tennis5000coinsmac", "com.dumadugames.tennis12000coinsmac",
			"com.dumadugames.tennis25000coinsmac", "com.dumadugames.tennis60000coinsmac" };
		static readonly string[] sPrices = { "$0.99", "$1.99", "$3.99", "$6.99", "$14.99" };

		/// <summary>Set only by a test: the purchases after it are paid.</summary>
		public static bool Paying;

		/// <summary>Writes each product's price into PlayerPrefs under its id; "true" when done.</summary>
		public static string QueryProducts()
		{
			for (int i = 0; i < sProducts.Length; i++) PlayerPrefs.SetString(sProducts[i], sPrices[i]);
			return "true";
		}

		/// <summary>"true" when paid. The consumables "1" to "5" are the coin products in order; nothing else is sold.</summary>
		public static string Purchase(string type, string product)
		{
			int tIndex;
			bool tKnown = type == "InAppConsumable" && int.TryParse(product, out tIndex) && tIndex >= 1 && tIndex <= sProducts.Length;
			return Paying && tKnown ? "true" : "false";
		}
	}
}
