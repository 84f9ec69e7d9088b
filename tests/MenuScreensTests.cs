/*
 * Walks the menus reached from the home screen: the profile with stats and avatar choice, saved
 * progress across a relaunch, the shop's upgrade ladder and stadium purchase, the exhibition
 * set-up with a locked stadium, and the other mode screens. Home is the shared entry step, which
 * the smash-target and tournament tests reuse. The coin figures follow from a start of 2500 coins.
 * The first upgrade test bears this out, since buys of 500 and 1000 leave 1000.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Profile and avatar, shop upgrades and stadiums, exhibition set-up, and the coin rules they rest on.
/// </summary>
public class MenuScreensTests
{
	/// <summary>Past the welcome screen and the daily bonus, to the home screen.</summary>
	internal static Scene Home(Scene scene)
	{
		// Text typed before the first tap goes into the welcome screen's name field, and the daily
		// bonus must be closed before home buttons respond.
		scene.Type("Ann");
		scene.Tap("LetsPlayButton");
		scene.Tap("CloseButton");
		return scene;
	}

	[Fact]
	public void ProfileShowsStatsAndAvatarChoiceReturnsToIt()
	{
		Scene tScene = Home(new Scene(1));
		gameManager.instance.totalGamePlayed = 7;
		gameManager.instance.BreakpointSucess = 3;
		tScene.Tap("Stats");
		Assert.Equal("7", GameObject.Find("Stat0").guiText.text);
		Assert.Equal("3", GameObject.Find("Stat6").guiText.text);
		// Typing on the profile screen appends to the saved name, so the name becomes the old one
		// followed by the typed text.
		tScene.Type("Bo");
		tScene.Tap("PlayerPictureChangeButton");
		tScene.Tap("Avtar3Button");
		Assert.Contains("screens: PlayerProfileScreen", tScene.Show());
		// The third avatar button gives index 2, so the index counts from zero.
		Assert.Equal(2, gameManager.instance.PlayerProfilePicIndex);
		Assert.Equal("avatar3", gameManager.instance.PlayerPic.name);
		Assert.Equal("avatar3", GameObject.Find("PlayerPic").guiTexture.texture.name);
		Assert.Equal("AnnBo", gameManager.instance.PlayerName);
		// A match keeps the chosen picture.
		tScene.Tap("BackButtonProfile");
		tScene.Tap("Exhibition");
		tScene.Tap("PlayButton");
		Assert.Equal("avatar3", gameManager.instance.PlayerPic.name);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void TheNextLaunchOpensHomeWithTheSavedProgress()
	{
		Scene tScene = Home(new Scene(1));
		tScene.Tap("Shop");
		tScene.Tap("powerBuyButton");
		int tCoins = gameManager.instance.TotalCoin;
		// The second argument gives a relaunch, which is expected to open straight on the home
		// screen with the coins, power level and name read back.
		tScene = new Scene(1, true);
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
		Assert.Equal(tCoins, gameManager.instance.TotalCoin);
		Assert.Equal(1, gameManager.instance.shopPlayerPowerBarValue);
		Assert.Equal("Ann", gameManager.instance.PlayerName);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void UpgradesClimbThePriceLadderUntilCoinsRunShort()
	{
		Scene tScene = Home(new Scene(1));
		tScene.Tap("Shop");
		tScene.Tap("powerBuyButton");
		tScene.Tap("powerBuyButton");
		Assert.Equal(2, gameManager.instance.shopPlayerPowerBarValue);
		// Prices per level run 500, 1000, 2000, 3500 and 5000, so two power levels take 2500 down
		// to 1000 and the label shows the next price, 2000.
		Assert.Equal(1000, gameManager.instance.TotalCoin);
		Assert.True(GameObject.Find("Power1").activeSelf);
		Assert.Equal("2000", GameObject.Find("PowerPrice").guiText.text);
		Assert.Equal("1000", PlayerPrefs.GetString("TotalCoin"));
		tScene.Tap("powerBuyButton");
		// The third level costs 2000, more than the 1000 left, so the not-enough-coin screen opens
		// and no coins are taken.
		Assert.Contains("NotEnoughCoin", tScene.Show());
		Assert.Equal(1000, gameManager.instance.TotalCoin);
		tScene.Tap("BackButtonBuyCoin");
		Assert.DoesNotContain("NotEnoughCoin", tScene.Show());
		// Each upgrade line keeps its own level, so speed starts again at the first price: 1000 -
		// 500 = 500.
		tScene.Tap("speedBuyButton");
		Assert.Equal(1, gameManager.instance.ShopPlayerSpeedBarValue);
		Assert.Equal(500, gameManager.instance.TotalCoin);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void PriceShowsUntilTheLastLevelIsBought()
	{
		Scene tScene = Home(new Scene(1));
		gameManager.instance.TotalCoin = 20000;
		tScene.Tap("Shop");
		// Four stamina levels cost 500 + 1000 + 2000 + 3500 = 7000, which leaves 13000 before the
		// fifth.
		for (int i = 0; i < 4; i++) tScene.Tap("staminaBuyButton");
		tScene.Tap("ShopBackButton");
		tScene.Tap("Shop");
		Assert.True(GameObject.Find("StaminaPrice").activeSelf);
		Assert.Equal("5000", GameObject.Find("StaminaPrice").guiText.text);
		tScene.Tap("staminaBuyButton");
		Assert.Equal(5, gameManager.instance.ShopPlayerStaminaBarValue);
		Assert.Equal(20000 - 500 - 1000 - 2000 - 3500 - 5000, gameManager.instance.TotalCoin);
		tScene.Tap("ShopBackButton");
		tScene.Tap("Shop");
		// GameObject.Find returns only active objects, so after level 5 the stamina price is
		// hidden while other lines keep theirs. A further tap then takes nothing and leaves 8000.
		Assert.Null(GameObject.Find("StaminaPrice"));
		Assert.True(GameObject.Find("SpeedPrice").activeSelf);
		tScene.Tap("staminaBuyButton");
		Assert.Equal(8000, gameManager.instance.TotalCoin);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void StadiumIsBoughtSelectedAndLoadedOnce()
	{
		Scene tScene = Home(new Scene(1));
		gameManager.instance.TotalCoin = 4000;
		tScene.Tap("Shop");
		tScene.Tap("ShopStadiumButton");
		tScene.Tap("BuyButtonStadium1");
		// The stadium costs 3000 (4000 to 1000), and the BuyButtonStadium1 purchase shows up in
		// stadium3Value.
		Assert.Equal(1000, gameManager.instance.TotalCoin);
		Assert.Equal(1, gameManager.instance.stadium3Value);
		tScene.Tap("SelectStadium2");
		GameObject tCity = gameManager.instance.stadium3;
		Assert.Equal("City", tCity.name);
		Assert.False(gameManager.instance.stadium1.activeSelf);
		// Selecting the same stadium again keeps the City object already loaded, and the scene
		// holds a single copy of it.
		tScene.Tap("SelectStadium2");
		Assert.Same(tCity, gameManager.instance.stadium3);
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "City");
		tScene.Tap("BuyButtonStadium2");
		Assert.Contains("NotEnoughCoin", tScene.Show());
		Assert.Equal(0, gameManager.instance.stadium2Value);
		tScene.Tap("BackButtonBuyCoin");
		tScene.Tap("ShopBackButton");
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void LockedStadiumOpensLockedScreenAndItsButtonsLeadOn()
	{
		Scene tScene = Home(new Scene(1));
		tScene.Tap("Exhibition");
		tScene.Tap("Difficulty_1");
		tScene.Tap("Match_1");
		Assert.Contains("Difficulty_2, Match_2", tScene.Show());
		tScene.Tap("Stadium_1");
		// A stadium that isn't owned is stored as StadiumLocked, and with that setting Play opens
		// the locked screen.
		Assert.Equal("StadiumLocked", PlayerPrefs.GetString("StadiumValue"));
		tScene.Tap("PlayButton");
		Assert.Contains("LockedScreen", tScene.Show());
		tScene.Tap("BackButtonShopLocked");
		Assert.DoesNotContain("LockedScreen", tScene.Show());
		tScene.Tap("PlayButton");
		tScene.Tap("BuyButtonShopLocked");
		Assert.Contains("screens: ShopScreen", tScene.Show());
		// Escape from a shop opened through the locked screen goes back to the exhibition screen,
		// not to home.
		tScene.Key(KeyCode.Escape);
		Assert.Contains("screens: ExhibitionScreen", tScene.Show());
		tScene.Tap("BackButton");
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void BoughtStadiumIsNoLongerLocked()
	{
		Scene tScene = Home(new Scene(1));
		// Setting the owned value alone is enough to unlock it: Stadium_2 then appears and shows
		// as locked.
		gameManager.instance.stadium3Value = 1;
		tScene.Tap("Exhibition");
		tScene.Tap("Stadium_1");
		Assert.Contains("Stadium_2", tScene.Show());
		tScene.Tap("Stadium_2");
		Assert.Contains("StadiumLocked", tScene.Show());
	}

	[Fact]
	public void ModeScreensOpenWithTheirTextsAndGoBack()
	{
		Scene tScene = Home(new Scene(1));
		tScene.Tap("Challenge");
		Assert.Contains("Ivana", tScene.Show());
		tScene.Tap("BackButtonChallenge");
		tScene.Tap("Tournament");
		Assert.Contains("500 Coins", tScene.Show());
		tScene.Key(KeyCode.Escape);
		tScene.Tap("Evlatec");
		Assert.Contains("screens: EvlatecLoadingScreen", tScene.Show());
		tScene.Tap("BackButtonEvlatec");
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
		Assert.Empty(PlayerLoop.Errors);
	}
}
