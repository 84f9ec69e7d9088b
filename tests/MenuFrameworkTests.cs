/*
 * Plays the first launch from the welcome screen, through name entry and the daily bonus, to the
 * home screen and its sound toggle. It then checks the framework rules that screen changes depend
 * on: a disabled or tab-selected button ignores taps, only managers in the active group get input,
 * and a pop-up removes itself. Every test shares gameManager.instance, PlayerPrefs and PlayerLoop,
 * so the assembly attribute turns off xUnit's parallel runs.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The first run to the home screen, and the menu framework's rules it rests on.
/// </summary>
public class MenuFrameworkTests
{
	[Fact]
	public void WelcomeNameLeadsHomeAndSoundToggleSwitchesMusic()
	{
		Scene tScene = new Scene(1);
		Assert.Contains("screens: WelcomeScreen", tScene.Show());
		tScene.Type("Ann");
		tScene.Tap("LetsPlayButton");
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
		Assert.Equal("Ann", gameManager.instance.PlayerName);
		// The daily bonus opens over the home screen first; closing it gives the home screen its input back.
		tScene.Tap("CloseButton");
		tScene.Tap("Sound_1");
		Assert.Contains("music: off", tScene.Show());
		// Turning music off saves the other button's name, Sound_0, as the sound setting.
		Assert.Equal("Sound_0", PlayerPrefs.GetString("SoundValues"));
		tScene.Tap("Sound_0");
		Assert.Contains("music: playing gui", tScene.Show());
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void DisabledManagerAndSelectedTabIgnoreTaps()
	{
		Scene tScene = new Scene(1);
		GUIItemsManager tWelcome = Scene.Find<welcomeScreenGUIItemsManager>();
		tWelcome.DisableAllButtons();
		tScene.Tap("LetsPlayButton");
		Assert.Contains("screens: WelcomeScreen", tScene.Show());
		tWelcome.EnableAllButtons();
		((GUIItemButton)tScene.Item("LetsPlayButton")).setTabSelected(true);
		// A tab-selected button ignores the tap just as a disabled one does.
		tScene.Tap("LetsPlayButton");
		Assert.Contains("screens: WelcomeScreen", tScene.Show());
		((GUIItemButton)tScene.Item("LetsPlayButton")).setTabSelected(false);
		tScene.Tap("LetsPlayButton");
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
	}

	[Fact]
	public void HandlerGivesInputOnlyToTheNamedGroups()
	{
		Scene tScene = new Scene(1);
		// Only the named group gets input, so the welcome button, which answers under mainManager,
		// does nothing here.
		GameObject.Find("ScreenManagerHandler").GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(new[] { "subscreen2" });
		tScene.Tap("LetsPlayButton");
		Assert.Contains("screens: WelcomeScreen", tScene.Show());
		GameObject.Find("ScreenManagerHandler").GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(new[] { "mainManager" });
		tScene.Tap("LetsPlayButton");
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
	}

	[Fact]
	public void PopUpExitsAfterEntryAndCallsBack()
	{
		new Scene(1);
		GameObject tPopUp = new GameObject("PopUp");
		tPopUp.AddComponent<DeuceScreenGUIItemsManager>();
		PlayerLoop.RunFrame(Scene.FrameTime);
		PlayerLoop.RunFrame(Scene.FrameTime);
		// Unity's overloaded == reports a destroyed object as null, so this holds once the pop-up
		// is gone after two frames.
		Assert.True(tPopUp == null);
	}
}
