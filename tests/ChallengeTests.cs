/*
 * Drives challenge mode through Scene as a player would, with taps, keys, waits and frames, and
 * checks both the text Show returns (the visible screens, then the texts) and the singletons
 * directly. Matches are ended by calling PlayerScore or AIScore with scoreSet instead of playing
 * points, and Settle then lets the result screen come up. Coins stand at 2500 when a match starts
 * in these runs: a loss leaves 2500 and a win against Ivana makes 3000. Every test ends by
 * asserting that PlayerLoop recorded no errors.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Challenge mode: the contestant pop-up, the challenge match, its win and lost screens, pause, and
/// the defeated status and reward rules they rest on.
/// </summary>
public class ChallengeTests
{
	/// <summary>
	/// Ends on the contestant list with no contestant picked yet.
	/// </summary>
	static Scene OpenChallenge()
	{
		Scene tScene = MenuScreensTests.Home(new Scene(1));
		tScene.Tap("Challenge");
		return tScene;
	}

	/// <summary>Accepts Ivana (3 games, reward 500) and waits for the first serve.</summary>
	static Scene StartIvana()
	{
		Scene tScene = OpenChallenge();
		// Contestant1Button is Ivana, as the later checks of AIName and challengerData[0] bear
		// out.
		tScene.Tap("Contestant1Button");
		tScene.Tap("AcceptChallengeButton");
		tScene.Tap("TapToContinue");
		tScene.Wait(2);
		return tScene;
	}

	/// <summary>
	/// Counts the defeated entries in challengerData, so the tests can show that a loss adds none
	/// and that a repeat win adds no second one.
	/// </summary>
	static int defeatedCount()
	{
		int tCount = 0;
		foreach (ChallengerStatus.challengerStatusData tData in ChallengerStatus.instance.challengerData)
		{
			if (tData.challengerstat == ChallengerStatus.challengerStatusData.challengerStat.defeated) tCount++;
		}
		return tCount;
	}

	[Fact]
	public void ContestantPopUpShowsDetailsClosesAndAcceptStartsTheChallenge()
	{
		Scene tScene = OpenChallenge();
		tScene.Tap("Contestant1Button");
		string tShow = tScene.Show();
		// Both screens are listed because the pop-up shows over the contestant list instead of
		// replacing it.
		Assert.Contains("screens: ChallengeScreen, ContestantScreen", tShow);
		Assert.Contains("Reward: | 500 | You play like  a baby!!!!!!!! | Match : 3", tShow);
		Assert.Equal("contestantIvana", Scene.Find<Contestant1GUIItemsManager>()._ContestantImageItem.GetComponent<GUITexture>().texture.name);
		// Cancel here and Escape below each close only the pop-up, leaving the list for the next
		// pick.
		tScene.Tap("CancelButtonChallenge");
		Assert.DoesNotContain("ContestantScreen", tScene.Show());
		tScene.Tap("Contestant8Button");
		Assert.Contains("Reward: | 1200 | Dont dare to play with me, coward!!! | Match : 7", tScene.Show());
		tScene.Key(KeyCode.Escape);
		Assert.DoesNotContain("ContestantScreen", tScene.Show());
		tScene.Tap("Contestant3Button");
		tScene.Tap("AcceptChallengeButton");
		// Accepting copies the contestant's match length and reward into the match: Contestant3
		// gives 7 games and 1200 coins.
		Assert.Equal(gameManager.mode.challengeMode, gameManager.instance.gameMode);
		Assert.Equal(7, scoreManager.instance.totalSet);
		Assert.Equal(1200, scoreManager.instance.challengeRewardCoin);
		tScene.Tap("TapToContinue");
		tScene.Wait(2);
		Assert.Contains("screens: GameAreaScreenChallenge", tScene.Show());
		Assert.Equal("Rob", AIController.instance.AIName);
		// The coin toss: a serve by the AI is counted in serveChange.
		Assert.Equal(ballGenerator.instance.serveChange == 1 ? "aiBall(Clone)" : "trainingBall(Clone)", ballGenerator.instance.ball.name);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void WinMarksTheContestantDefeatedAndPaysTheReward()
	{
		Scene tScene = StartIvana();
		// Ivana's match is 3 games, so two game wins end it.
		scoreManager.instance.PlayerScore(scoreManager.Score.scoreSet);
		scoreManager.instance.PlayerScore(scoreManager.Score.scoreSet);
		tScene.Settle();
		string tShow = tScene.Show();
		Assert.Contains("screens: AchievementPopUp, ChallengeWinScreen", tShow);
		Assert.Contains("AchievementPopUp", tShow);
		// 2500 coins before the match plus the 500 reward gives 3000.
		Assert.Contains("Reward: | 500 | Coins: | 3000", tShow);
		Assert.Equal(500, gameManager.instance.rewardCoin);
		Assert.Equal(ChallengerStatus.challengerStatusData.challengerStat.defeated, ChallengerStatus.instance.challengerData[0].challengerstat);
		tScene.Wait(2.5f);
		Assert.DoesNotContain("AchievementPopUp", tScene.Show());
		tScene.Tap("RematchButtonWinChallenge");
		tShow = tScene.Show();
		Assert.Contains("screens: ChallengeScreen", tShow);
		// After a win the list marks the contestant Defeated, and the pop-up then offers the
		// smaller defeated reward of 100.
		Assert.Contains("Ivana | Defeated | Rafael", tShow);
		tScene.Tap("Contestant1Button");
		Assert.Contains("Reward: | 100 |", tScene.Show());
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void LostRematchReplaysTheContestantAndPauseResumesRefillsAndGivesUp()
	{
		Scene tScene = StartIvana();
		scoreManager.instance.AIScore(scoreManager.Score.scoreSet);
		scoreManager.instance.AIScore(scoreManager.Score.scoreSet);
		tScene.Settle();
		Assert.Contains("screens: ChallengeLostScreen", tScene.Show());
		// A rematch after a loss replays the same contestant with the game count reset.
		tScene.Tap("RematchButtonChallengeLost");
		tScene.Tap("TapToContinue");
		tScene.Wait(2);
		Assert.Contains("screens: GameAreaScreenChallenge", tScene.Show());
		Assert.Equal("Ivana", AIController.instance.AIName);
		Assert.Equal(0, scoreManager.instance.AIwinCount);
		tScene.Tap("PauseButtonGameAdsRemoved");
		Assert.Contains("screens: PauseScreenChallenge", tScene.Show());
		Assert.False(AIController.instance.enabled);
		playerControlScript.instance.Playerstamina = 70;
		// 25 stamina costs 1250 coins here: 70 becomes 95 and 2500 coins become 1250, too few for
		// the 50 stamina button below.
		tScene.Tap("twentyfivestaminaButtonChallenge");
		Assert.Equal(95f, playerControlScript.instance.Playerstamina);
		Assert.Equal(1250, gameManager.instance.TotalCoin);
		tScene.Tap("fiftystaminaButtonChallenge");
		Assert.Contains("screens: PauseScreenChallenge, NotEnoughCoin", tScene.Show());
		tScene.Tap("BackButtonBuyCoin");
		tScene.Tap("resumeButtonChallenge");
		Assert.True(AIController.instance.enabled);
		// Escape reopens the pause screen, whose rematch restarts the same contestant.
		tScene.Key(KeyCode.Escape);
		tScene.Tap("rematchButtonChallenge");
		tScene.Tap("TapToContinue");
		tScene.Wait(2);
		Assert.Contains("screens: GameAreaScreenChallenge", tScene.Show());
		Assert.Equal("Ivana", AIController.instance.AIName);
		tScene.Tap("PauseButtonGameAdsRemoved");
		tScene.Tap("giveupButtonChallenge");
		tScene.Wait(1);
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void RewardIsPaidOnWinsOnlyAndIsTheDefeatedRewardOnceDefeated()
	{
		Scene tScene = StartIvana();
		scoreManager.instance.AIScore(scoreManager.Score.scoreSet);
		scoreManager.instance.AIScore(scoreManager.Score.scoreSet);
		tScene.Settle();
		// A loss pays nothing and marks no one defeated.
		Assert.Equal(2500, gameManager.instance.TotalCoin);
		Assert.Equal(0, gameManager.instance.rewardCoin);
		Assert.Equal(0, defeatedCount());
		tScene.Tap("RematchButtonChallengeLost");
		tScene.Tap("TapToContinue");
		tScene.Wait(2);
		scoreManager.instance.PlayerScore(scoreManager.Score.scoreSet);
		scoreManager.instance.PlayerScore(scoreManager.Score.scoreSet);
		tScene.Settle();
		Assert.Equal(3000, gameManager.instance.TotalCoin);
		tScene.Wait(2.5f);
		tScene.Tap("RematchButtonWinChallenge");
		tScene.Tap("Contestant1Button");
		tScene.Tap("AcceptChallengeButton");
		tScene.Tap("TapToContinue");
		tScene.Wait(2);
		// Against the already defeated Ivana a win pays only 100: coins go from 3000 to 3100,
		// rewardCoin adds up both wins as 500 + 100 = 600, and the defeated count stays 1.
		scoreManager.instance.PlayerScore(scoreManager.Score.scoreSet);
		scoreManager.instance.PlayerScore(scoreManager.Score.scoreSet);
		tScene.Settle();
		string tShow = tScene.Show();
		Assert.Contains("screens: ChallengeWinScreen", tShow);
		Assert.Contains("Reward: | 100 | Coins: | 3100", tShow);
		Assert.Equal(600, gameManager.instance.rewardCoin);
		Assert.Equal(1, defeatedCount());
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void ChallengerIsDefeatedOnlyOnceAndUnknownNamesAreIgnored()
	{
		Scene tScene = new Scene(1);
		// An unknown name changes no status and shows no pop-up.
		ChallengerStatus.instance.setChallengerStatus("Nobody");
		tScene.Frames(2);
		Assert.Equal(0, defeatedCount());
		Assert.DoesNotContain("AchievementPopUp", tScene.Show());
		ChallengerStatus.instance.setChallengerStatus("Rob");
		tScene.Frames(2);
		Assert.Equal(ChallengerStatus.challengerStatusData.challengerStat.defeated, ChallengerStatus.instance.challengerData[2].challengerstat);
		// The status is saved under a key ending in the contestant's index, 2 for Rob, with the
		// value "1".
		Assert.Equal("1", PlayerPrefs.GetString("ChallengerStatus.challengerStatusData.challengerStat2"));
		Assert.Contains("AchievementPopUp", tScene.Show());
		tScene.Wait(2.5f);
		Assert.DoesNotContain("AchievementPopUp", tScene.Show());
		// A second call for the same contestant shows no new pop-up and leaves the count at 1.
		ChallengerStatus.instance.setChallengerStatus("Rob");
		tScene.Frames(2);
		Assert.DoesNotContain("AchievementPopUp", tScene.Show());
		Assert.Equal(1, defeatedCount());
		Assert.Empty(PlayerLoop.Errors);
	}
}
