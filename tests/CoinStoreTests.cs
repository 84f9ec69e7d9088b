/*
 * Checks the coin store, purchases, rating and the native calls the game makes, reading what Show
 * prints after "native:" and the static NativeInterface.Record. A purchase pays only when
 * BillingService.Paying is true; with it false the consumable request answers false and no coins
 * are added. The rating reward of 500 is paid once, and the store marks the used rate button with
 * a trailing star.
 */
using UnityEngine;
using Xunit;
using com.game.plugin;

/// <summary>
/// The coin store, buying packs, rating the app, and the native side's record of ads and analytics.
/// </summary>
public class CoinStoreTests
{
	/// <summary>
	/// The five packs in store order; InAppConsumable 1 and 2 in the native record are the 2000 and
	/// 5000 packs.
	/// </summary>
	static readonly string[] Packs = { "BuyButton2000Coin", "BuyButton5000Coin", "BuyButton12000Coin", "BuyButton25000Coin", "BuyButton60000Coin" };

	/// <summary>Opens the store from the shop's more-coins button.</summary>
	static void OpenStore(Scene scene)
	{
		// The store is reached from the shop, so the shop is opened first unless its more-coins
		// button is already shown.
		if (scene.Item("shopmoreCoin") == null) scene.Tap("Shop");
		scene.Tap("shopmoreCoin");
	}

	[Fact]
	public void StoreShowsPricesAndBackOrEscapeGivesInputBack()
	{
		Scene tScene = MenuScreensTests.Home(new Scene(1));
		OpenStore(tScene);
		string tShown = tScene.Show();
		Assert.Contains("BuyMoreCoinsScreen", tShown);
		Assert.Contains("$0.99 | $1.99 | $3.99 | $6.99 | $14.99", tShown);
		tScene.Tap("BackButtonBuyCoin");
		// A null item means the store has closed.
		Assert.Null(tScene.Item("BackButtonBuyCoin"));
		OpenStore(tScene);
		tScene.Key(KeyCode.Escape);
		Assert.Null(tScene.Item("BackButtonBuyCoin"));
		tScene.Tap("powerBuyButton");
		Assert.Equal(1, gameManager.instance.shopPlayerPowerBarValue);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void PurchaseIsUnpaidUntilTheStoreIsSetToPay()
	{
		Scene tScene = MenuScreensTests.Home(new Scene(1));
		gameManager.instance.TotalCoin = 1000;
		tScene.Tap("Tournament");
		tScene.Tap("tournamentType2");
		tScene.Tap("BuyButton2000Coin");
		Assert.Contains("native: Send_Flurry shop2000Coin, InAppConsumable 1 -> false, StopLoadingScreen", tScene.Show());
		Assert.Equal(1000, gameManager.instance.TotalCoin);
		BillingService.Paying = true;
		foreach (string tPack in Packs) tScene.Tap(tPack);
		// 1000 set before plus the five packs gives 105000, which is also saved as a string under
		// TotalCoin.
		Assert.Equal(1000 + 2000 + 5000 + 12000 + 25000 + 60000, gameManager.instance.TotalCoin);
		Assert.Equal("105000", PlayerPrefs.GetString("TotalCoin"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void RatingSendsOncePaysAndShowsTheButtonUsed()
	{
		Scene tScene = MenuScreensTests.Home(new Scene(1));
		int tCoins = gameManager.instance.TotalCoin;
		OpenStore(tScene);
		tScene.Show();
		tScene.Tap("RateAppButton");
		tScene.Tap("RateAppButton");
		string tShown = tScene.Show();
		// The appended newline lets the match require the native line to end at RateApplication,
		// so the second tap sent nothing more; removing carriage returns keeps this from depending
		// on line endings.
		Assert.Contains("native: RateApplication\n", tShown.Replace("\r", "") + "\n");
		Assert.Contains("RateAppButton*", tShown);
		Assert.Equal(tCoins + 500, gameManager.instance.TotalCoin);
		Assert.Equal((tCoins + 500).ToString(), PlayerPrefs.GetString("TotalCoin"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void AdsAnalyticsAndSpinnerAreRecorded()
	{
		Scene tScene = MenuScreensTests.Home(new Scene(1));
		tScene.Show();
		OpenStore(tScene);
		Assert.Contains("native: Hide_Banner_Ads, StartLoadingScreen, GetInAppData -> true, StopLoadingScreen", tScene.Show());
		tScene.Tap("BuyButton5000Coin");
		Assert.Contains("native: Send_Flurry shop5000Coin, InAppConsumable 2 -> false, StopLoadingScreen", tScene.Show());
		// What the pause and result screens call when they show.
		gameManager.instance.puaseScreenAdsCall();
		scoreManager.instance.adsCall();
		Assert.Contains("native: Show_FullScreen_Ads, Show_FullScreen_Ads", tScene.Show());
	}

	[Theory]
	[InlineData("True")]
	[InlineData("false")]
	[InlineData("")]
	public void OnlyTheExactTrueShowsPrices(string answer)
	{
		Scene tScene = MenuScreensTests.Home(new Scene(1));
		OpenStore(tScene);
		BuyMoreCoinScreenGUIItemManager tStore = BuyMoreCoinScreenGUIItemManager.instance;
		// Costs are blanked first so any price seen afterwards could only come from this answer.
		foreach (GUIItemText tCost in tStore.costs) tCost.guiText.text = "";
		// Only the exact "true" fills in prices: "True", "false" and "" all leave them blank and
		// close the store.
		tStore.GetInAppData(eEXTERNAL_REQ_TYPE.GetInAppData, "", answer);
		tScene.Settle();
		Assert.DoesNotContain("$", tScene.Show());
		Assert.Null(tScene.Item("BackButtonBuyCoin"));
	}

	[Fact]
	public void FalseAnswerAddsNothingForAnyPack()
	{
		MenuScreensTests.Home(new Scene(1));
		int tCoins = gameManager.instance.TotalCoin;
		for (int i = 1; i <= 5; i++) gameManager.instance.ItemPurchase(eEXTERNAL_REQ_TYPE.InAppConsumable, i.ToString(), "false");
		Assert.Equal(tCoins, gameManager.instance.TotalCoin);
		Assert.Equal(0, gameManager.instance.NoofshopCoinBuy);
		// A false answer also counts no coin purchase and leaves ads not removed.
		Assert.Equal(0, PlayerPrefs.GetInt("ISADSRemoved"));
	}

	[Fact]
	public void RateRewardIsPaidOnlyOnce()
	{
		Scene tScene = MenuScreensTests.Home(new Scene(1));
		int tCoins = gameManager.instance.TotalCoin;
		OpenStore(tScene);
		tScene.Tap("RateAppButton");
		tScene.Tap("BackButtonBuyCoin");
		OpenStore(tScene);
		Assert.Contains("RateAppButton*", tScene.Show());
		// The test expects InAppCalling(6), made after the rating was paid, to neither pay again
		// nor send RateApplication.
		gameManager.instance.InAppCalling(6);
		tScene.Frames(2);
		Assert.Equal(tCoins + 500, gameManager.instance.TotalCoin);
		Assert.DoesNotContain("RateApplication", string.Join(",", NativeInterface.Record));
	}

	[Fact]
	public void RatingFromNotEnoughCoinBeforeTheStoreWasOpenedPaysWithoutAnError()
	{
		Scene tScene = MenuScreensTests.Home(new Scene(1));
		gameManager.instance.TotalCoin = 0;
		tScene.Tap("Shop");
		// With 0 coins the power button opens the coin store on its own, before the store was ever
		// opened from the shop.
		tScene.Tap("powerBuyButton");
		tScene.Tap("RateAppButton");
		Assert.Equal(500, gameManager.instance.TotalCoin);
		Assert.Contains("RateApplication", string.Join(",", NativeInterface.Record));
		Assert.Empty(PlayerLoop.Errors);
		tScene.Tap("BackButtonBuyCoin");
		OpenStore(tScene);
		Assert.Contains("RateAppButton*", tScene.Show());
	}
}
