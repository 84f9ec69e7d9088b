/*
 * Checks the daily bonus that LetsPlayButton opens over the home screen, where a picked box pays
 * its value from DailyBonusHandler._arrData and Close pays nothing.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The daily bonus over the home screen: a pick pays that box, Close pays nothing, once a run.
/// </summary>
public class DailyBonusTests
{
	static Scene toHomeScreen()
	{
		Scene tScene = new Scene(1);
		tScene.Tap("LetsPlayButton");
		Assert.Contains("screens: HomeScreenButton, BonusScreen", tScene.Show());
		return tScene;
	}

	[Fact]
	public void PickedBoxShowsItsValueThenTheOthersThenClosesAndPays()
	{
		Scene tScene = toHomeScreen();
		int tCoins = gameManager.instance.TotalCoin;
		// Bonus4Button is the box at index 3 of _arrData.
		int tValue = DailyBonusHandler.instance._arrData[3];
		Assert.DoesNotContain("texts: Daily bonus! Pick a box |", tScene.Show());
		tScene.Tap("Bonus4Button");
		Assert.Contains("texts: Daily bonus! Pick a box | " + tValue + "\n", tScene.Show());
		// Two seconds after the pick the other boxes' values show, box 8's among them; two more
		// and the bonus closes and pays.
		tScene.Wait(2f);
		Assert.Contains(DailyBonusHandler.instance._arrData[8] + "\n", tScene.Show());
		tScene.Wait(2f);
		Assert.Contains("screens: HomeScreenButton\n", tScene.Show());
		Assert.Equal(tCoins + tValue, gameManager.instance.TotalCoin);
		tScene.Tap("Sound_1");
		Assert.Contains("Sound_0", tScene.Show());
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void CloseBeforePickPaysNothingAndTheBonusShowsOnceARun()
	{
		Scene tScene = toHomeScreen();
		int tCoins = gameManager.instance.TotalCoin;
		tScene.Tap("CloseButton");
		Assert.Contains("screens: HomeScreenButton\n", tScene.Show());
		Assert.Equal(tCoins, gameManager.instance.TotalCoin);
		// Going to the exhibition screen and back does not bring the bonus up again.
		tScene.Tap("Exhibition");
		tScene.Tap("BackButton");
		Assert.Contains("screens: HomeScreenButton\n", tScene.Show());
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void CallBackPaysThePickedBoxAndNothingForMinusOne()
	{
		new Scene(1);
		DailyBonusHandler tHandler = DailyBonusHandler.instance;
		int tCoins = gameManager.instance.TotalCoin;
		// SendCallBack pays _arrData at the given index; -1 pays nothing.
		tHandler.SendCallBack(-1);
		Assert.Equal(tCoins, gameManager.instance.TotalCoin);
		tHandler.SendCallBack(8);
		Assert.Equal(tCoins + tHandler._arrData[8], gameManager.instance.TotalCoin);
		tHandler.SendCallBack(0);
		Assert.Equal(tCoins + tHandler._arrData[8] + tHandler._arrData[0], gameManager.instance.TotalCoin);
	}
}
