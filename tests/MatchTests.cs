using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The exhibition match (serve, rally, games, result screens, pause) and the scoring rules it rests on.
/// </summary>
public class MatchTests
{
	// Serves from x -1: straight lands in the wrong box, to the right lands in, far right is an ace wide of the AI.
	const float ServeIn = 530f, ServeAce = 570f, ServeFault = 480f;

	/// <summary>Exhibition against the seed's opponent; Match_1 taps once to 3 games.</summary>
	static Scene StartMatch(bool threeGames)
	{
		Scene tScene = MenuScreensTests.Home(new Scene(1));
		tScene.Tap("Exhibition");
		if (threeGames) tScene.Tap("Match_1");
		tScene.Tap("PlayButton");
		tScene.Tap("TapToContinue");
		tScene.Wait(2);
		return tScene;
	}

	/// <summary>Odd serves are from x +1, so the swipe is mirrored.</summary>
	static void Serve(Scene scene, float toX)
	{
		scene.Swipe(480, 150, ballGenerator.serveCount % 2 == 0 ? toX : Screen.width - toX, 300);
	}

	static void Point(string method)
	{
		typeof(trainingBallScript).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(trainingBallScript.instance, null);
	}

	[Fact]
	public void ThreeGameMatchPlaysPointsGamesAndEndsLost()
	{
		Scene tScene = StartMatch(true);
		Assert.Equal(3, scoreManager.instance.totalSet);
		Assert.Contains("Ann | 0 | 0 | Ivana | 0 | 0", tScene.Show());
		// A served ball in the box, returned by the AI, not played back: the AI's point.
		Serve(tScene, ServeIn);
		tScene.Wait(2);
		Assert.Equal(trainingBallScript.scoreEnum.scoreAI, trainingBallScript.instance.senderPlayer);
		tScene.Wait(5);
		Assert.Contains("Ann | 0 | 0 | Ivana | 0 | 15", tScene.Show());
		// The AI at 40 wins the game with the next point and the set pop-up waits for a tap.
		scoreManager.instance.AIscore = 40;
		Serve(tScene, ServeIn);
		// The player plays the AI's return back plainly, and the AI returns it over the net again.
		GameObject tBall = userInput.instance.gameplayBall;
		while (tBall.rigidbody.velocity.z > 0f || tBall.transform.position.z > 6f) tScene.Frames(1);
		tScene.Swipe(480, 100, 480, 300);
		for (int i = 0; i < 60 && tBall.rigidbody.velocity.z < 0f; i++) tScene.Frames(1);
		Assert.Equal(trainingBallScript.scoreEnum.scorePlayer, trainingBallScript.instance.senderPlayer);
		for (int i = 0; i < 180 && tBall.rigidbody.velocity.z > 0f; i++) tScene.Frames(1);
		Assert.Equal(trainingBallScript.scoreEnum.scoreAI, trainingBallScript.instance.senderPlayer);
		Assert.True(tBall.transform.position.z > 12f);
		tScene.Wait(6.5f);
		string tShow = tScene.Show();
		Assert.Contains("SetWinnerPopUp", tShow);
		Assert.Contains("Game won by | Ivana", tShow);
		Assert.Contains("Ann | 0 | 0 | Ivana | 1 | 0", tShow);
		tScene.Tap("TapButton");
		tScene.Wait(1.5f);
		// Odd games: the AI serves.
		Assert.Equal(1, ballGenerator.instance.serveChange);
		Assert.Equal(trainingBallScript.serveOnOff.serveOn, trainingBallScript.instance.serveOnOffCheck);
		Assert.Equal(trainingBallScript.scoreEnum.scoreAI, trainingBallScript.instance.senderPlayer);
		// The second game for the AI ends the match.
		scoreManager.instance.AIScore(scoreManager.Score.scoreSet);
		tScene.Settle();
		tShow = tScene.Show();
		Assert.Contains("screens: ExhibitionLostScreen", tShow);
		Assert.True(tShow.Contains("Ann | 0 | 0 | Ivana | 2 | 0"), tShow);
		Assert.Equal(1, gameManager.instance.totalGamePlayed);
		Assert.Equal(0, gameManager.instance.totalGameWin);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void PauseFreezesAndItsButtonsResumeRefillRematchAndGiveUp()
	{
		Scene tScene = StartMatch(false);
		Serve(tScene, ServeIn);
		tScene.Wait(0.3f);
		tScene.Tap("PauseButtonGameAdsRemoved");
		Vector3 tBall = trainingBallScript.instance.transform.position;
		Vector3 tAI = AIController.instance.transform.position;
		tScene.Wait(1);
		Assert.Equal(tBall, trainingBallScript.instance.transform.position);
		Assert.Equal(tAI, AIController.instance.transform.position);
		Assert.False(AIController.instance.enabled);
		// Stamina for coins, capped at 100; too few coins opens NotEnoughCoin.
		playerControlScript.instance.Playerstamina = 70;
		tScene.Tap("tenstaminaButton");
		Assert.Equal(80f, playerControlScript.instance.Playerstamina);
		tScene.Tap("fiftystaminaButton");
		Assert.Equal(100f, playerControlScript.instance.Playerstamina);
		Assert.Equal(0, gameManager.instance.TotalCoin);
		Assert.Equal(2, gameManager.instance.NoofStaminaBuyPause);
		tScene.Tap("tenstaminaButton");
		Assert.Contains("NotEnoughCoin", tScene.Show());
		tScene.Tap("BackButtonBuyCoin");
		tScene.Tap("resumeButtonGame");
		tScene.Wait(0.2f);
		Assert.NotEqual(tBall, trainingBallScript.instance.transform.position);
		tScene.Key(KeyCode.Escape);
		Assert.Contains("screens: PauseScreenGamePlay", tScene.Show());
		tScene.Tap("rematchButtonGame");
		tScene.Tap("TapToContinue");
		tScene.Wait(1.5f);
		Assert.Contains("screens: GameAreaScreen", tScene.Show());
		Assert.Equal(2, gameManager.instance.totalGamePlayed);
		Assert.True(userInput.instance.serveSuccessflag);
		// Given up between points, before the next ball: none comes after it.
		Serve(tScene, ServeIn);
		while (ballGenerator.instance.ball != null) tScene.Frames(1);
		tScene.Tap("PauseButtonGameAdsRemoved");
		tScene.Tap("giveupButtonGame");
		tScene.Wait(1);
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
		Assert.Null(GameObject.FindGameObjectWithTag("Ball"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void WinScreenShowsResultAndItsButtonsRematchAndGoHome()
	{
		Scene tScene = StartMatch(false);
		scoreManager.instance.Playerscore = 40;
		Serve(tScene, ServeAce);
		tScene.Wait(3);
		string tShow = tScene.Show();
		Assert.Contains("screens: ExhibitionWinScreen", tShow);
		Assert.Contains("Ann | 1 | 40 | Ivana | 0 | 0", tShow);
		Assert.Equal(1, gameManager.instance.totalGameWin);
		tScene.Tap("RematchButtonExhibitionwin");
		tScene.Tap("TapToContinue");
		tScene.Wait(1);
		Assert.Contains("Ann | 0 | 0 |", tScene.Show());
		Assert.Equal(2, gameManager.instance.totalGamePlayed);
		scoreManager.instance.AIScore(scoreManager.Score.scoreSet);
		tScene.Settle();
		Assert.Contains("screens: ExhibitionLostScreen", tScene.Show());
		tScene.Tap("ShopbuttonExhibitionLost");
		Assert.Contains("screens: ShopScreen", tScene.Show());
		tScene.Tap("ShopBackButton");
		Assert.Contains("screens: ExhibitionLostScreen", tScene.Show());
		tScene.Tap("HomeButtonExhibitionLost");
		tScene.Wait(1);
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void PointLadderDeuceAndAdvantage()
	{
		StartMatch(true);
		scoreManager tScore = scoreManager.instance;
		Point("playerScore");
		Assert.Equal(15, tScore.Playerscore);
		Point("playerScore");
		Assert.Equal(30, tScore.Playerscore);
		Point("playerScore");
		Assert.Equal(40, tScore.Playerscore);
		Point("aiScore");
		Point("aiScore");
		Point("aiScore");
		Assert.Equal(40, tScore.AIscore);
		// 40-40: advantage player, back to deuce, advantage AI, game AI.
		Point("playerScore");
		Assert.Equal(1, tScore.Playeradvantage);
		Point("aiScore");
		Assert.Equal(0, tScore.Playeradvantage);
		Assert.Equal(0, tScore.AIadvantage);
		Point("aiScore");
		Assert.Equal(1, tScore.AIadvantage);
		Point("aiScore");
		Assert.Equal(1, tScore.AISet);
		Assert.Equal(0, tScore.AIscore);
		Assert.Equal(0, tScore.Playerscore);
		Assert.Equal(1, ballGenerator.instance.serveChange);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void MatchIsWonAtHalfTheGamesRoundedUp()
	{
		Scene tScene = StartMatch(true);
		scoreManager.instance.PlayerScore(scoreManager.Score.scoreSet);
		tScene.Settle();
		Assert.Contains("screens: GameAreaScreen", tScene.Show());
		scoreManager.instance.PlayerScore(scoreManager.Score.scoreSet);
		tScene.Settle();
		Assert.Contains("screens: ExhibitionWinScreen", tScene.Show());
		Assert.Equal(1, gameManager.instance.totalGameWin);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void FirstFaultServesAgainAndDoubleFaultGivesThePoint()
	{
		Scene tScene = StartMatch(false);
		// The counter is static and lives across matches; start this one from no fault.
		typeof(trainingBallScript).GetField("faultCountPlayer", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
		Serve(tScene, ServeFault);
		// Swiped straight, the serve flies straight on.
		Assert.Equal(0f, userInput.instance.gameplayBall.rigidbody.velocity.x, 2);
		tScene.Wait(1.5f);
		Assert.Equal("FAULT", scoreManager.instance.PointCondition);
		tScene.Wait(3);
		Assert.Equal(0, scoreManager.instance.AIscore);
		Assert.True(userInput.instance.serveSuccessflag);
		Serve(tScene, ServeFault);
		tScene.Wait(1.5f);
		Assert.Equal(15, scoreManager.instance.AIscore);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void AIStaminaDropsByItsShareEachPointAndAFastAIReachesAWideServe()
	{
		Scene tScene = StartMatch(false);
		// The serve that is an ace against Ivana (speed 3, see the win test) is returned by Roger (speed 8).
		Object.Destroy(AIManager.instance.ai);
		AIManager.instance.generateAI("Roger");
		tScene.Frames(1);
		Assert.Equal("Roger", gameManager.instance.AIname);
		Assert.Equal(8f, AIController.instance.aiSpeed);
		Serve(tScene, ServeAce);
		tScene.Wait(2.5f);
		Assert.Equal(trainingBallScript.scoreEnum.scoreAI, trainingBallScript.instance.senderPlayer);
		scoreManager.instance.PlayerScore(scoreManager.Score.scoreAdd15);
		Assert.Equal(99f, AIController.instance.AIStamina, 3);
		scoreManager.instance.AIScore(scoreManager.Score.scoreAdd15);
		Assert.Equal(98.01f, AIController.instance.AIStamina, 3);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void BallIntoTheNetLosesThePointForItsSide()
	{
		Scene tScene = StartMatch(false);
		Serve(tScene, ServeIn);
		// The served ball, made a rally ball, is sent low into the net from the player's side.
		GameObject tBall = trainingBallScript.instance.gameObject;
		trainingBallScript.instance.serveFind(trainingBallScript.serveOnOff.serveOff);
		tBall.transform.position = new Vector3(0f, 0.5f, 7f);
		tBall.rigidbody.velocity = new Vector3(0f, 0f, 10f);
		tScene.Wait(1);
		Assert.True(tBall.transform.position.z < 8f);
		Assert.Equal(15, scoreManager.instance.AIscore);
		Assert.Equal(0, scoreManager.instance.Playerscore);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void BreakPointIsCountedOnTheAIServeAndConvertedByWinningThatGame()
	{
		Scene tScene = StartMatch(true);
		scoreManager tScore = scoreManager.instance;
		// On the player's serve 40-0 is no break point.
		tScore.Playerscore = 30;
		tScore.PlayerScore(scoreManager.Score.scoreAdd10);
		Assert.Equal(0, gameManager.instance.breakPointCount);
		tScore.Playerscore = 0;
		ballGenerator.instance.serveChange = 1;
		tScore.Playerscore = 30;
		tScore.PlayerScore(scoreManager.Score.scoreAdd10);
		Assert.Equal(1, gameManager.instance.breakPointCount);
		tScene.Frames(2);
		Assert.Contains("Break point", tScene.Show());
		tScore.PlayerScore(scoreManager.Score.scoreSet);
		tScene.Frames(2);
		Assert.Equal(1, gameManager.instance.BreakpointSucess);
		Assert.DoesNotContain("Break point", tScene.Show());
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void EveryServeTheAIAimsInClearsTheNetAndLandsInTheBox()
	{
		Scene tScene = StartMatch(false);
		AIController.instance.faultChance = 0f;
		for (int i = 0; i < 100; i++)
		{
			Random.seed = i;
			float tSide = i % 2 == 0 ? 1f : -1f;
			ballGenerator.instance.aiServePosition = new Vector3(tSide, 1f, 20.5f);
			GameObject tBall = Object.Instantiate(Resources.Load("aiBall"), ballGenerator.instance.aiServePosition, Quaternion.identity) as GameObject;
			AIController.instance.aiServe(tBall);
			float tSpeed = tBall.rigidbody.velocity.z;
			// Started, its script is switched off so that the landing decides no point.
			tScene.Frames(1);
			tBall.GetComponent<trainingBallScript>().enabled = false;
			while (tBall.transform.position.y > 0.2f) tScene.Frames(1);
			// A touch of the net stops the ball; landed, it is in the box diagonal to the server.
			Assert.Equal(tSpeed, tBall.rigidbody.velocity.z);
			Vector3 tLand = tBall.transform.position;
			Assert.True(tLand.z >= 3f && tLand.z < 8f && tLand.x * tSide < 0f && tLand.x * tSide >= -4.25f, i + ": " + tLand);
			Object.Destroy(tBall);
		}
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void TwoFingerSwipePlaysTheDropShotAndAQuickSwipeTheSmash()
	{
		Scene tScene = StartMatch(false);
		Serve(tScene, ServeIn);
		GameObject tBall = userInput.instance.gameplayBall;
		// The AI's return, on its way to the player: two fingers swiping down play the drop shot,
		// which lands short, before the AI's service line.
		while (tBall.rigidbody.velocity.z > 0f || tBall.transform.position.z > 6f) tScene.Frames(1);
		tScene.Swipe(480, 300, 480, 150, 8, 1);
		Assert.Equal(userInput.shotSelection.dropShot, userInput.instance.PlayerShot);
		// Falling on its way out, then its bounce.
		while (tBall.rigidbody.velocity.z < 0f || tBall.rigidbody.velocity.y > 0f) tScene.Frames(1);
		// Played straight from near the side line, it stays there.
		Assert.InRange(tBall.transform.position.x, -4f, -3f);
		Assert.Equal(0f, tBall.rigidbody.velocity.x, 2);
		while (tBall.rigidbody.velocity.y < 0f) tScene.Frames(1);
		Assert.InRange(tBall.transform.position.z, 8f, 14.4f);
		// The return in a new match: a one-frame swipe of 150 pixels is a smash.
		tScene = StartMatch(false);
		Serve(tScene, ServeIn);
		tBall = userInput.instance.gameplayBall;
		while (tBall.rigidbody.velocity.z > 0f || tBall.transform.position.z > 6f) tScene.Frames(1);
		tScene.Swipe(480, 150, 480, 300, 1);
		Assert.Equal(userInput.shotSelection.smashShot, userInput.instance.PlayerShot);
		FieldInfo tSmash = typeof(userInput).GetField("smashtypeVar", BindingFlags.Instance | BindingFlags.NonPublic);
		Assert.Equal("smash", tSmash.GetValue(userInput.instance).ToString());
		Assert.Empty(PlayerLoop.Errors);
	}
}
