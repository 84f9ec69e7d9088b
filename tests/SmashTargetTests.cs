/*
 * Plays the smash-target round through real input. StartRound goes from home into the round,
 * BallInReach waits for a machine ball coming at the player, ReturnBall swipes it back, and
 * BoardAhead stands a board in the returned ball's path so a hit is certain. The tests check the
 * score per board tag, the clock and its time bonus, the over screen, high-score saving, pause,
 * and the rematch and give-up buttons. Fields of smashTargetScript, machineScripts and gameManager
 * are set directly to shorten a round or force a score.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The smash-target round (machine balls, boards, clock, high score), its end screen and pause,
/// and the rules they rest on.
/// </summary>
public class SmashTargetTests
{
	/// <summary>
	/// Points per board tag, used to work out the expected score from whichever board a test hits.
	/// </summary>
	static readonly Dictionary<string, int> sPoints = new Dictionary<string, int> { { "target30", 100 }, { "target70", 300 }, { "target100", 500 } };

	static smashTargetScript StartRound(Scene scene)
	{
		MenuScreensTests.Home(scene);
		scene.Tap("Evlatec");
		scene.Tap("SmashTargetButton");
		scene.Tap("TapToContinue");
		Assert.Contains("screens: EvlatecScreen", scene.Show());
		return gameManager.instance.machine.GetComponent<smashTargetScript>();
	}

	/// <summary>Waits for the newest machine ball to come within swiping reach, and returns it.</summary>
	static GameObject BallInReach(Scene scene)
	{
		// The 400-frame bound turns a round that throws no ball into an exception instead of an
		// endless wait.
		for (int i = 0; i < 400; i++)
		{
			GameObject tBall = userInput.instance.gameplayBall;
			// In reach means moving toward the player (negative z velocity) and lying between z 2
			// and 6.
			if (tBall != null && tBall.rigidbody.velocity.z < 0f && tBall.transform.position.z <= 6f && tBall.transform.position.z >= 2f) return tBall;
			scene.Frames(1);
		}
		throw new System.Exception("no machine ball came");
	}

	/// <summary>Swipes up the screen (a smash) at the ball in reach; asserts the ball went back.</summary>
	static GameObject ReturnBall(Scene scene)
	{
		GameObject tBall = BallInReach(scene);
		scene.Swipe(480, 100, 480, 300);
		// The swipe readies the shot; the ball is struck when it passes z -2.
		scene.Wait(0.3f);
		Assert.True(tBall.rigidbody.velocity.z > 0f);
		return tBall;
	}

	/// <summary>Stands the board in the returned ball's path, a little ahead of it.</summary>
	static void BoardAhead(GameObject board, GameObject ball)
	{
		// The board goes 1.5 further along z than the ball, which is heading toward positive z
		// after the return, and unit scale makes it full size whatever its current scale.
		board.transform.position = ball.transform.position + new Vector3(0f, 0f, 1.5f);
		board.transform.localScale = Vector3.one;
	}

	[Fact]
	public void RoundScoresBoardsAndEndsWithNewHighScore()
	{
		Scene tScene = new Scene(1);
		smashTargetScript tTarget = StartRound(tScene);
		GameObject tBall = ReturnBall(tScene);
		GameObject tBoard = tTarget.smashTarget[1];
		// The sum of gameTime and totalTime is recorded so the test can check that one hit raises
		// it by exactly 1.
		float tClock = tTarget.gameTime + tTarget.totalTime;
		BoardAhead(tBoard, tBall);
		tScene.Wait(0.2f);
		int tPoints = sPoints[tBoard.tag];
		Assert.Equal(tPoints, tTarget.smashScore);
		Assert.Equal(tClock + 1f, tTarget.gameTime + tTarget.totalTime);
		// Show joins the scene texts with " | ", so each label and its value appear as
		// neighbouring parts.
		Assert.Contains("Score: | " + tPoints + " | Time: | " + tTarget.gameTime, tScene.Show());
		tScene.Wait(1f);
		// A second after the hit, the hit count is 1 and a new set of boards stands ready, each
		// with its script enabled, past half size and nearer than z 20.
		Assert.Equal(1, tTarget.targetHitNo);
		foreach (GameObject tNew in tTarget.smashTarget)
		{
			Assert.True(tNew.GetComponent<evlatecBoardScript>().enabled);
			Assert.True(tNew.transform.localScale.x > 0.5f && tNew.transform.position.z < 20f);
		}
		// Cutting the clock to 2 seconds lets the round end within the 2.5 seconds waited.
		tTarget.gameTime = 2f;
		tScene.Wait(2.5f);
		Assert.Contains("screens: EvlatecOverScreen", tScene.Show());
		Assert.False(tTarget.enabled || machineScripts.instance.enabled);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
		// The first round's score beats the starting best, so it is kept in gameManager and saved
		// in PlayerPrefs as a string.
		Assert.Equal(tPoints, gameManager.instance.evlatecHighScore);
		Assert.Equal(tPoints.ToString(), PlayerPrefs.GetString("evlatecHighScore"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void HighScoreShownAndOverScreenRematchesOrGoesHome()
	{
		Scene tScene = new Scene(1);
		gameManager.instance.evlatecHighScore = 1200;
		smashTargetScript tTarget = StartRound(tScene);
		Assert.Contains("Best: | 1200", tScene.Show());
		tTarget.gameTime = 1f;
		tScene.Wait(1.5f);
		Assert.Contains("screens: EvlatecOverScreen", tScene.Show());
		Assert.Equal(1200, gameManager.instance.evlatecHighScore);
		tScene.Tap("RematchButtonEvlatec");
		tScene.Tap("TapToContinue");
		Assert.Contains("screens: EvlatecScreen", tScene.Show());
		smashTargetScript tAgain = gameManager.instance.machine.GetComponent<smashTargetScript>();
		// A rematch brings a new smashTargetScript rather than reusing the finished one.
		Assert.NotSame(tTarget, tAgain);
		Assert.True(tAgain.enabled);
		ReturnBall(tScene);
		tAgain.gameTime = 1f;
		tScene.Wait(1.5f);
		tScene.Tap("giveUpButtonEvlatec");
		tScene.Wait(1f);
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
		// The machine is destroyed on the way home, and Unity's overloaded == reports it as null.
		Assert.True(gameManager.instance.machine == null);
		tScene.Tap("Evlatec");
		// The rematch scored less than 1200, so the best shown is unchanged.
		Assert.Contains("Smash Target - High Score | 1200", tScene.Show());
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void PauseStopsMachineClockAndBallThenResumeRematchGiveUp()
	{
		Scene tScene = new Scene(1);
		smashTargetScript tTarget = StartRound(tScene);
		GameObject tBall = BallInReach(tScene);
		tScene.Tap("PauseButtonEvlatec");
		Assert.Contains("screens: PauseScreenEvlatec", tScene.Show());
		Vector3 tPos = tBall.transform.position;
		float tTime = tTarget.gameTime;
		int tBalls = machineScripts.instance.ballNo;
		tScene.Wait(2f);
		// During the two seconds of pause the ball, the clock and the thrown-ball count all stay
		// as they were.
		Assert.Equal(tPos, tBall.transform.position);
		Assert.Equal(tTime, tTarget.gameTime);
		Assert.Equal(tBalls, machineScripts.instance.ballNo);
		tScene.Tap("resumeButtonEvlatec");
		// The ball in reach can be played again at once.
		Assert.True(userInput.instance.enabled);
		tScene.Wait(2.8f);
		Assert.Contains("screens: EvlatecScreen", tScene.Show());
		Assert.NotEqual(tPos, tBall.transform.position);
		Assert.True(tTarget.gameTime < tTime && machineScripts.instance.ballNo > tBalls);
		tScene.Key(KeyCode.Escape);
		tScene.Tap("RematchButtonEvlatec");
		Assert.Contains("screens: LoadingEvlatecScreen", tScene.Show());
		// Rematch destroys the ball still in flight, which Unity's == then reports as null.
		Assert.True(tBall == null);
		tScene.Tap("TapToContinue");
		Assert.Equal(0, gameManager.instance.machine.GetComponent<smashTargetScript>().smashScore);
		tScene.Tap("PauseButtonEvlatec");
		tScene.Tap("giveUpButtonEvlatec");
		tScene.Wait(1f);
		Assert.Contains("screens: HomeScreenButton", tScene.Show());
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void EachBoardScoresItsPointsOnlyAfterASwing()
	{
		Scene tScene = new Scene(1);
		smashTargetScript tTarget = StartRound(tScene);
		// The machine throws on demand here rather than every generationTime.
		machineScripts.instance.enabled = false;
		// A machine ball flying through a board without a swing scores nothing.
		machineScripts.instance.generateBall();
		GameObject tUnswung = BallInReach(tScene);
		BoardAhead(pofun.instance.evlatecBoard[0], tUnswung);
		// Sent toward the board along z without any swing, so passing through it must score
		// nothing.
		tUnswung.rigidbody.velocity = new Vector3(0f, 0f, 20f);
		tScene.Wait(0.2f);
		Assert.Equal(0, tTarget.smashScore);
		// Moves the board away to z 40 so the following balls can't strike it.
		pofun.instance.evlatecBoard[0].transform.position = new Vector3(0f, 1.5f, 40f);
		int tScore = 0;
		// Boards 0, 3 and 6 carry tags worth 100, 300 and 500, as the total of 900 confirms, so
		// each tag is scored once.
		foreach (int tIndex in new[] { 0, 3, 6 })
		{
			GameObject tBoard = pofun.instance.evlatecBoard[tIndex];
			machineScripts.instance.generateBall();
			BoardAhead(tBoard, ReturnBall(tScene));
			tScene.Wait(0.2f);
			tScore += sPoints[tBoard.tag];
			Assert.Equal(tScore, tTarget.smashScore);
			tBoard.transform.position = new Vector3(0f, 1.5f, 40f);
		}
		Assert.Equal(100 + 300 + 500, tScore);
		Assert.Equal(3, tTarget.targetHitNo);
		// From the third hit on the first board of a set swings sideways.
		tScene.Wait(1f);
		Vector3 tSwing = tTarget.smashTarget[0].transform.position;
		tScene.Wait(0.5f);
		Assert.NotEqual(tSwing.x, tTarget.smashTarget[0].transform.position.x);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void HighScoreIsSavedOnlyWhenStrictlyHigher()
	{
		Scene tScene = new Scene(1);
		smashTargetScript tTarget = StartRound(tScene);
		// An equal score is not a new best: 500 against 500 is not saved, while 501 then is.
		gameManager.instance.evlatecHighScore = 500;
		tTarget.smashScore = 500;
		tTarget.gameTime = 1f;
		tScene.Wait(1.5f);
		Assert.Contains("screens: EvlatecOverScreen", tScene.Show());
		Assert.Equal(500, gameManager.instance.evlatecHighScore);
		Assert.NotEqual("500", PlayerPrefs.GetString("evlatecHighScore"));
		tScene.Tap("RematchButtonEvlatec");
		tScene.Tap("TapToContinue");
		tTarget = gameManager.instance.machine.GetComponent<smashTargetScript>();
		tTarget.smashScore = 501;
		tTarget.gameTime = 1f;
		tScene.Wait(1.5f);
		Assert.Equal(501, gameManager.instance.evlatecHighScore);
		Assert.Equal("501", PlayerPrefs.GetString("evlatecHighScore"));
	}

	[Fact]
	public void ClockDropsByKEveryKSeconds()
	{
		Scene tScene = new Scene(1);
		smashTargetScript tTarget = StartRound(tScene);
		float tTime = tTarget.gameTime;
		while (tTarget.gameTime == tTime) tScene.Frames(1);
		tTime = tTarget.gameTime;
		// With k at 1 the clock still holds after 0.9 s and has dropped by 1 after 1.1 s.
		tScene.Wait(0.9f);
		Assert.Equal(tTime, tTarget.gameTime);
		tScene.Wait(0.2f);
		Assert.Equal(tTime - 1f, tTarget.gameTime);
		Assert.Contains("Time: | " + (tTime - 1f), tScene.Show());
		// k sets both the interval and the step. With k at 2, 1.9 s after the last tick (0.1 +
		// 1.8) nothing has changed, and at 2.1 s the clock has dropped by 2.
		tTarget.k = 2f;
		tScene.Wait(1.8f);
		Assert.Equal(tTime - 1f, tTarget.gameTime);
		tScene.Wait(0.2f);
		Assert.Equal(tTime - 3f, tTarget.gameTime);
	}
}
