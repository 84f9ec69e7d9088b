/*
 * Runs the first tournament from the list screen. Enter pays the entry and opens the bracket,
 * PlayMatch starts the current match, and Node reads a bracket section by its object name. Matches
 * are won or lost either by awarding a set through scoreManager or by calling
 * TournamentHandler.PlayerWon and TournamentDelegate.OnPlayerLostMatch directly, and Settle lets
 * the end screens appear. The tests check the entry cost, the bracket's walk from quarter-final to
 * final with computer matches decided along the way, the first and repeat prizes, pause and
 * stamina refills, and that the bracket is gone on each way out.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Tournaments: entering, playing through the bracket, pause; then the bracket's walk and the prize.
/// </summary>
public class TournamentTests
{
	static Scene Enter(string tournament)
	{
		Scene tScene = MenuScreensTests.Home(new Scene(1));
		tScene.Tap("Tournament");
		tScene.Tap(tournament);
		return tScene;
	}

	static TournamentSectionObject Node(string name)
	{
		return GameObject.Find(name).GetComponent<TournamentSectionObject>();
	}

	/// <summary>Whether the bracket or its camera is still in the scene, hidden or not.</summary>
	static bool BracketLeft()
	{
		// PlayerLoop.Objects is searched because GameObject.Find skips inactive objects, so this
		// way a hidden bracket still counts as left.
		return PlayerLoop.Objects().Exists(o => o.name == "TournamentBracket(Clone)" || o.name == "TournamentCamera(Clone)");
	}

	static void AssertDecidedBetweenItsEntrants(string name)
	{
		TournamentSectionObject tNode = Node(name);
		// A decided node takes the character of the entrant its state names: _Player1 for
		// WinnerIs1 and _Player2 for WinnerIs2.
		Assert.True(tNode._ProgressState == TournamentProgressState.Decided_WinnerIs1 || tNode._ProgressState == TournamentProgressState.Decided_WinnerIs2);
		GameObject tWinner = tNode._ProgressState == TournamentProgressState.Decided_WinnerIs1 ? tNode._Player1 : tNode._Player2;
		Assert.Equal(tWinner.GetComponent<TournamentSectionObject>()._CharacterTag, tNode._CharacterTag);
	}

	[Fact]
	public void EnteringTakesTheCostAndShowsTheFirstOpponentShortCoinsOpenNotEnoughCoin()
	{
		Scene tScene = Enter("tournamentType1");
		// The start of 2500 less the 500 entry leaves 2000, and that is saved at once.
		Assert.Equal(2000, gameManager.instance.TotalCoin);
		Assert.Equal("2000", PlayerPrefs.GetString("TotalCoin"));
		// The first opponent sits in Preliminary2, and the bracket's text names it right after
		// Player.
		string tOpponent = Node("Preliminary2")._CharacterTag;
		Assert.Contains("scene texts: Player | " + tOpponent + " |", tScene.Show());
		Assert.Equal(TournamentProgressState.Active, Node("QuarterFinal1")._ProgressState);
		tScene.Tap("BackButtonTournament");
		Assert.Contains("screens: TournamentListScreen", tScene.Show());
		// Going back refunds nothing and removes the bracket, its camera and the cross objects.
		Assert.False(BracketLeft());
		Assert.Empty(GameObject.FindGameObjectsWithTag("CrossObj"));
		Assert.Equal(2000, gameManager.instance.TotalCoin);
		gameManager.instance.TotalCoin = 100;
		// With 100 coins, below the 500 entry, the not-enough-coin screen opens and nothing is
		// taken.
		tScene.Tap("tournamentType1");
		Assert.Contains("screens: TournamentListScreen, NotEnoughCoin", tScene.Show());
		Assert.Equal(100, gameManager.instance.TotalCoin);
		Assert.Empty(PlayerLoop.Errors);
	}

	/// <summary>From the bracket to the tournament match against its opponent.</summary>
	static void PlayMatch(Scene scene)
	{
		scene.Tap("PlayButtonTournament");
		scene.Tap("TapToContinue");
		scene.Wait(2);
	}

	[Fact]
	public void PlayingThroughWinsToThePrizeAndALostMatchEndsTheTournament()
	{
		Scene tScene = Enter("tournamentType1");
		foreach (string tMatch in new[] { "QuarterFinal1", "SemiFinal1", "Final" })
		{
			TournamentSectionObject tNode = Node(tMatch);
			string tOpponent = tNode._Player2.GetComponent<TournamentSectionObject>()._CharacterTag;
			// The bracket puts the next opponent's name on gameManager before the match, and the
			// match's AI takes the same name.
			Assert.Equal(tOpponent, gameManager.instance.AIname);
			PlayMatch(tScene);
			Assert.Contains("screens: GameAreaScreenTournament", tScene.Show());
			Assert.Equal(tOpponent, AIController.instance.AIName);
			// One set wins the match here, since this tournament's set count is 1, as the last
			// test checks.
			scoreManager.instance.PlayerScore(scoreManager.Score.scoreSet);
			tScene.Settle();
			Assert.Equal(TournamentProgressState.Decided_WinnerIs1, tNode._ProgressState);
			// The player's trail: the winner's line stays green until the bracket closes.
			if (tMatch != "Final") Assert.Equal(Color.green, tNode.transform.GetChild(0).renderer.material.color);
		}
		Assert.Contains("screens: TournamentScreen, Tournament1WinScreen", tScene.Show());
		// The first-win prize is 1500, and 2000 + 1500 = 3500 coins.
		Assert.Contains("1500 | Coins: | 3500", tScene.Show());
		tScene.Tap("HomeButtonWinT1");
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
		tScene.Tap("Tournament");
		tScene.Tap("tournamentType1");
		PlayMatch(tScene);
		scoreManager.instance.AIScore(scoreManager.Score.scoreSet);
		tScene.Settle();
		Assert.Contains("screens: TournamentScreen, Tournament1LostScreen", tScene.Show());
		Assert.False(BracketLeft());
		tScene.Tap("HomeButtonLostT1");
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
		Assert.Null(GameObject.FindGameObjectWithTag("Ball"));
		// The second entry costs 500 from 3500 and a loss pays nothing, so 3000 is left.
		Assert.Equal(3000, gameManager.instance.TotalCoin);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void PauseInATournamentMatchResumesRefillsRematchesAndGivesUp()
	{
		Scene tScene = Enter("tournamentType1");
		string tOpponent = gameManager.instance.AIname;
		PlayMatch(tScene);
		tScene.Swipe(480, 150, 530, 300);
		tScene.Wait(0.3f);
		tScene.Tap("PauseButtonGameAdsRemoved");
		Vector3 tBall = trainingBallScript.instance.transform.position;
		tScene.Wait(1);
		Assert.Equal(tBall, trainingBallScript.instance.transform.position);
		playerControlScript.instance.Playerstamina = 70;
		// Ten stamina costs 500 (2000 to 1500) and raises 70 to 80. The fifty refill costs more
		// than the 1500 left, so it opens the not-enough-coin screen.
		tScene.Tap("tenstaminaButtonTournament");
		Assert.Equal(80f, playerControlScript.instance.Playerstamina);
		Assert.Equal(1500, gameManager.instance.TotalCoin);
		tScene.Tap("fiftystaminaButtonTournament");
		Assert.Contains("NotEnoughCoin", tScene.Show());
		tScene.Tap("BackButtonBuyCoin");
		tScene.Tap("resumeButtonTournament");
		tScene.Wait(0.2f);
		Assert.NotEqual(tBall, trainingBallScript.instance.transform.position);
		tScene.Tap("PauseButtonGameAdsRemoved");
		tScene.Tap("rematchButtonTournament");
		tScene.Tap("TapToContinue");
		tScene.Wait(1.5f);
		Assert.Contains("screens: GameAreaScreenTournament", tScene.Show());
		Assert.Equal(tOpponent, AIController.instance.AIName);
		Assert.True(userInput.instance.serveSuccessflag);
		tScene.Tap("PauseButtonGameAdsRemoved");
		tScene.Tap("giveupButtonTournament");
		tScene.Wait(1);
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
		Assert.False(BracketLeft());
		Assert.Empty(GameObject.FindGameObjectsWithTag("CrossObj"));
		Assert.Null(GameObject.FindGameObjectWithTag("Ball"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void BracketWalksRoundByRoundDecidingComputerMatches()
	{
		Scene tScene = Enter("tournamentType1");
		TournamentHandler tHandler = Scene.Find<TournamentHandler>();
		// Each PlayerWon settles the player's match and decides the other matches of that round.
		// So after the first one the player's semi-final is active and the other stays undecided
		// until the next win.
		tHandler.PlayerWon();
		Assert.Equal("Player", Node("QuarterFinal1")._CharacterTag);
		foreach (string tName in new[] { "QuarterFinal2", "QuarterFinal3", "QuarterFinal4" }) AssertDecidedBetweenItsEntrants(tName);
		Assert.Equal(TournamentProgressState.Active, Node("SemiFinal1")._ProgressState);
		Assert.Equal(TournamentProgressState.UnDecided, Node("SemiFinal2")._ProgressState);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("CrossObj"));
		tHandler.PlayerWon();
		AssertDecidedBetweenItsEntrants("SemiFinal2");
		Assert.Equal(TournamentProgressState.Active, Node("Final")._ProgressState);
		TournamentSectionObject tFinal = Node("Final");
		tHandler.PlayerWon();
		Assert.Equal("Player", tFinal._CharacterTag);
		tScene.Settle();
		Assert.Contains("Tournament1WinScreen", tScene.Show());
		Assert.False(BracketLeft());
		Assert.Empty(GameObject.FindGameObjectsWithTag("CrossObj"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void PrizeIsTheFirstWinAmountOnceThenTheRepeatAmountAlsoAfterALoss()
	{
		Scene tScene = Enter("tournamentType1");
		TournamentDelegate tDelegate = Camera.main.GetComponent<TournamentDelegate>();
		for (int i = 0; i < 3; i++) tDelegate._TournamentHandlerScr.PlayerWon();
		tScene.Settle();
		Assert.Equal(2000 + 1500, gameManager.instance.TotalCoin);
		Assert.Equal(1500, gameManager.instance.rewardCoin);
		// The first tournament's status is saved as 1 after the first win, and the later win pays
		// the repeat amount.
		Assert.Equal("1", PlayerPrefs.GetString("TournamentManager.TournamentStatusData.tournamentStatus0"));
		tScene.Tap("HomeButtonWinT1");
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
		tScene.Tap("Tournament");
		tScene.Tap("tournamentType1");
		tDelegate.OnPlayerLostMatch();
		tScene.Settle();
		Assert.Contains("Tournament1LostScreen", tScene.Show());
		Assert.Equal(3000, gameManager.instance.TotalCoin);
		tScene.Tap("HomeButtonLostT1");
		tScene.Tap("Tournament");
		tScene.Tap("tournamentType1");
		for (int i = 0; i < 3; i++) tDelegate._TournamentHandlerScr.PlayerWon();
		tScene.Settle();
		Assert.Contains("Tournament1WinScreen", tScene.Show());
		// The third entry leaves 2500, and the repeat prize of 500 brings it to 3000. rewardCoin
		// reads 2000, which matches 1500 + 500, the two prizes paid so far.
		Assert.Equal(2500 + 500, gameManager.instance.TotalCoin);
		Assert.Equal(2000, gameManager.instance.rewardCoin);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void EachNewBracketSetsUpItsFirstMatchWithItsOwnSetCount()
	{
		Scene tScene = MenuScreensTests.Home(new Scene(1));
		tScene.Tap("Tournament");
		// Reseeding Random before each entry makes both draws the same, so tournamentType1's first
		// opponent must match the name set up by tournamentType2.
		UnityEngine.Random.seed = 7;
		tScene.Tap("tournamentType2");
		Assert.Equal(3, scoreManager.instance.totalSet);
		string tOpponent = gameManager.instance.AIname;
		tScene.Tap("BackButtonTournament");
		// The same draw again: the first opponent equals the last one set up.
		UnityEngine.Random.seed = 7;
		tScene.Tap("tournamentType1");
		Assert.Equal(tOpponent, Node("Preliminary2")._CharacterTag);
		// tournamentType2 plays three sets per match and tournamentType1 one, each set up when its
		// bracket opens.
		Assert.Equal(1, scoreManager.instance.totalSet);
		Assert.True(AIManager.instance.ai != null);
		// tournamentType2 took 1500 (2500 to 1000) and tournamentType1 took 500, with nothing
		// refunded on going back.
		Assert.Equal(500, gameManager.instance.TotalCoin);
	}
}
