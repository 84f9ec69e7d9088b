using UnityEngine;
using Xunit;

/// <summary>
/// Tournaments: entering, playing through the bracket, pause; then the bracket's walk and the prize.
/// </summary>
public class TournamentTests
{
	static Scene Enter(string tournament)
	{
		Scene tScene = new Scene(1);
		tScene.Type("Ann");
		tScene.Tap("LetsPlayButton");
		tScene.Tap("Tournament");
		tScene.Tap(tournament);
		return tScene;
	}

	static TournamentSectionObject Node(string name)
	{
		return GameObject.Find(name).GetComponent<TournamentSectionObject>();
	}

	static void AssertDecidedBetweenItsEntrants(string name)
	{
		TournamentSectionObject tNode = Node(name);
		Assert.True(tNode._ProgressState == TournamentProgressState.Decided_WinnerIs1 || tNode._ProgressState == TournamentProgressState.Decided_WinnerIs2);
		GameObject tWinner = tNode._ProgressState == TournamentProgressState.Decided_WinnerIs1 ? tNode._Player1 : tNode._Player2;
		Assert.Equal(tWinner.GetComponent<TournamentSectionObject>()._CharacterTag, tNode._CharacterTag);
	}

	[Fact]
	public void EnteringTakesTheCostAndShowsTheFirstOpponentShortCoinsOpenNotEnoughCoin()
	{
		Scene tScene = Enter("tournamentType1");
		Assert.Equal(2000, gameManager.instance.TotalCoin);
		Assert.Equal("2000", PlayerPrefs.GetString("TotalCoin"));
		string tOpponent = Node("Preliminary2")._CharacterTag;
		Assert.Contains("scene texts: Player | " + tOpponent + " |", tScene.Show());
		Assert.Equal(TournamentProgressState.Active, Node("QuarterFinal1")._ProgressState);
		tScene.Tap("BackButtonTournament");
		Assert.Contains("screens: TournamentListScreen", tScene.Show());
		Assert.Null(GameObject.Find("TournamentBracket(Clone)"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("CrossObj"));
		Assert.Equal(2000, gameManager.instance.TotalCoin);
		gameManager.instance.TotalCoin = 100;
		tScene.Tap("tournamentType1");
		Assert.Contains("screens: TournamentListScreen, NotEnoughCoin", tScene.Show());
		Assert.Equal(100, gameManager.instance.TotalCoin);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void BracketWalksRoundByRoundDecidingComputerMatches()
	{
		Scene tScene = Enter("tournamentType1");
		TournamentHandler tHandler = Scene.Find<TournamentHandler>();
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
		Assert.Null(GameObject.Find("TournamentBracket(Clone)"));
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
		Assert.Equal(2500 + 500, gameManager.instance.TotalCoin);
		Assert.Equal(2000, gameManager.instance.rewardCoin);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void EachTournamentPlaysItsOwnSetCount()
	{
		Enter("tournamentType2");
		Assert.Equal(3, scoreManager.instance.totalSet);
		Assert.Equal(1000, gameManager.instance.TotalCoin);
	}
}
