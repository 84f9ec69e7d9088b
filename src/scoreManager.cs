/*
 * Keeps the tennis-style game score between the player and the AI, ends games and matches, and
 * shows the score popups. Outside code decides what kind of point was won and passes it to AIScore
 * or PlayerScore. Each of these drains AI stamina, updates the counters and score indices, sends a
 * coach message through callingInstruction and refreshes the score text. A scoreSet result goes on
 * to winner, which takes a snapshot of the scores, resets the game counters and ends the match for
 * the current mode once a side has won enough sets. The popup methods are called on their own by
 * other code, and Awake must run first because it caches components from the same GameObject.
 */
using UnityEngine;

public class scoreManager : MonoBehaviour {
	/// <summary>
	/// The case passed in decides which counters AIScore or PlayerScore change.
	/// </summary>
	public enum Score
	{
		scoreAdd15=0,
		scoreAdd10=1,
		scoreDeuce=2,
		scoreAdvantage=3,
		scoreSet=4
	}
	public enum setResult
	{
		set1=0,
		set2=1,
		set3=2,
		set4=3,
		set5=4,
		set6=5,
		set7=6,
		set8=7,
		set9=8
	}
	private enum setWinner
	{
		AIwin=0,
		Playerwin=1
	}
	/// <summary>
	/// Chooses the emotion and the message list that callingInstruction uses.
	/// </summary>
	private enum instructionCondition
	{
		pointWin=0,
		PointLoose=1,
		setWin=2,
		setLoose=3,
		gameWin=4,
		gameLoose=5
	}
	private GUIItemsManager _manager;
	public int Playerscore;
	public int AIscore;
	/// <summary>
	/// A scoreAdvantage point adds 1 to the scorer's counter, and a scoreDeuce point takes 1 from
	/// the opponent's counter. winner sets both counters back to 0.
	/// </summary>
	public int AIadvantage;
	public int Playeradvantage;
	public int PlayerSet;
	public int AISet;
	/// <summary>
	/// Sets the length of the match: a side wins the match on reaching Mathf.Ceil(totalSet/2f)
	/// sets. For example, 5 needs 3 and 4 needs 2.
	/// </summary>
	public int totalSet;
	/// <summary>
	/// These count the sets won in the current match. Only a tournament loss resets them here.
	/// </summary>
	public int AIwinCount;
	public int PlayerwinCount;
	/// <summary>
	/// These hold the scores as they were just before winner cleared them.
	/// </summary>
	public int _pscore;
	public int _aiscore;
	public int _pset;
	public int _aiset;
	private bool matchPointflag;
	/// <summary>
	/// Set when the player reaches 40 on the AI's serve while the AI has less than 40. It is used
	/// to remove the break point popup at 40-40.
	/// </summary>
	private bool breakPointflag;
	private bool mbcorotine;
	public bool _bsetflag;
	private gameManager gamemanagerVar;
	private ballGenerator ballGeneratorVar;	
	private AdvantagepopUpGUIItemsManager mAdvantagepopUpGUIItemsManager;
	private DeuceScreenGUIItemsManager mDeuceScreenGUIItemsManager;
	private userInput muserInput;
	public GameObject AIStaminaObj;
	public GameObject AIStaminaEmptyBar;
	public int challengeRewardCoin;
	/// <summary>
	/// playerScoreIndex and aiScoreIndex index into score for the player and AI: 0 at the start of a game, 1 after the first
	/// 15, 2 once a score reaches 30 or more, and 3 after a 10 is added.
	/// </summary>
	public int playerScoreIndex;
	public int aiScoreIndex;
	public int k;
	/// <summary>
	/// Read through playerScoreIndex and aiScoreIndex, which can reach 3, so it needs at least four
	/// entries.
	/// </summary>
	public int[] score;
	public int ServerScore;
	public int recieverscore;
	public GameObject scorePrefab;
	public GameObject breakPointPrefab;
	public GameObject AdvantagePrefab;
	public GameObject deucePrefab;
	private GameObject scorePopUp;
	private GameObject GamePopUp;
	public string PointCondition;
	public ScreenManager scrmanager;
	public GameObject SubScreenPrefab;
	private ScreenManager _subScreenManager;
	public scoreManager.Score scoreCalculaton;
	public scoreManager.setResult setresult;
	public int winnerID;
	private scoreManager.setWinner setwinner;
	public int setNo;
	public static scoreManager instance;
	//for double ads call
	private int migameOverCount;
	public InstructionManager _instructionManager;
	private scoreManager.instructionCondition instructionConditionType;
	
	/// <summary>
	/// Caches components from the same GameObject; AIScore, PlayerScore and winner rely on these
	/// being set.
	/// </summary>
	void Awake()
	{
		instance=this;	
		gamemanagerVar=gameObject.GetComponent("gameManager") as gameManager;
		ballGeneratorVar=gameObject.GetComponent("ballGenerator") as ballGenerator;
		muserInput=gameObject.GetComponent("userInput") as userInput;
	}
	public void AIScore(scoreManager.Score scoreValue)
	{
		muserInput.enabled=false;
		// The drop is pointStamina/100, and pointStamina is then set to the new stamina, so each
		// point takes 1% of the current value. For example, 100 becomes 99, and the next point
		// gives 99 - 0.99 = 98.01.
		AIController.instance.AIStamina=AIController.instance.AIStamina-(AIController.instance.pointStamina/100f);
		ProgrssbarScript progressScr=AIStaminaObj.transform.GetChild(0).GetComponent("ProgrssbarScript") as ProgrssbarScript;
		progressScr._Completion=AIController.instance.AIStamina/100f;
		AIController.instance.pointStamina=AIController.instance.AIStamina;
		scoreCalculaton=scoreValue;
		switch(scoreCalculaton)
		{
		case Score.scoreAdd15:
			AIscore=AIscore+15;
			// For example, 0 + 15 = 15 gives index 1, a second 15 reaches 30 and gives index 2,
			// and a later 10 reaches 40 and gives index 3.
			if(AIscore<30)
			{
				aiScoreIndex=1;
			}
			else
			{
				aiScoreIndex=2;
			}
			callingInstruction(scoreManager.instructionCondition.PointLoose);
			break;
		case Score.scoreAdd10:
			AIscore=AIscore+10;
			aiScoreIndex=3;
			callingInstruction(scoreManager.instructionCondition.PointLoose);
			break;
		case Score.scoreAdvantage:
			AIadvantage=AIadvantage+1;
			callingInstruction(scoreManager.instructionCondition.PointLoose);
			break;
		case Score.scoreDeuce:
			// A deuce point for the AI takes away the player's advantage, bringing both sides
			// level again.
			Playeradvantage=Playeradvantage-1;
			SoundManager.instance.DeuceEvent();
			callingInstruction(scoreManager.instructionCondition.PointLoose);
			break;
		case Score.scoreSet:
			playerScoreIndex=0;
			aiScoreIndex=0;
			AISet=AISet+1;
			AIwinCount=AIwinCount+1;
			winner();
			// winnerID is set after winner returns, ready for a later setwinnerPopUp call.
			winnerID=2;
			break;
		}
		TextManager.instance.scoreUpdation();
		// An odd serveChange means the AI is serving. If a break point was showing and the AI has
		// now levelled at 40-40, the persistent popup is removed.
		if(breakPointflag && ballGeneratorVar.serveChange%2!=0 && Playerscore==40 && AIscore==40)
		{
			breakPointflag=false;
			scrmanager.RemoveAllPersistantGameObjects();
		}
	}
	/// <summary>
	/// Mirrors AIScore for a point won by the player, and also tracks break points.
	/// </summary>
	public void PlayerScore(scoreManager.Score scoreValue)
	{
		muserInput.enabled=false;
		AIController.instance.AIStamina=AIController.instance.AIStamina-(AIController.instance.pointStamina/100f);
		ProgrssbarScript progressScr=AIStaminaObj.transform.GetChild(0).GetComponent("ProgrssbarScript") as ProgrssbarScript;
		progressScr._Completion=AIController.instance.AIStamina/100f;
		AIController.instance.pointStamina=AIController.instance.AIStamina;
		scoreCalculaton=scoreValue;
		switch(scoreCalculaton)
		{
		case Score.scoreAdd15:
			Playerscore=Playerscore+15;
			if(Playerscore<30)
			{
				playerScoreIndex=1;
			}
			else
			{
				playerScoreIndex=2;
			}
			callingInstruction(scoreManager.instructionCondition.pointWin);
			break;
		case Score.scoreAdd10:
			Playerscore=Playerscore+10;
			playerScoreIndex=3;
			callingInstruction(scoreManager.instructionCondition.pointWin);
			break;
		case Score.scoreAdvantage:
			Playeradvantage=Playeradvantage+1;
			callingInstruction(scoreManager.instructionCondition.pointWin);
			break;
		case Score.scoreDeuce:
			AIadvantage=AIadvantage-1;
			SoundManager.instance.DeuceEvent();
			callingInstruction(scoreManager.instructionCondition.pointWin);
			break;
		case Score.scoreSet:
			playerScoreIndex=0;
			aiScoreIndex=0;
			PlayerSet=PlayerSet+1;
			// This check runs before winner clears AIscore. Winning the game on the AI's serve
			// while the AI was below 40 counts as a converted break point.
			if(ballGeneratorVar.serveChange%2!=0 && AIscore<40)
			{
				gamemanagerVar.BreakpointSucess=gamemanagerVar.BreakpointSucess+1;
				scrmanager.RemoveAllPersistantGameObjects();
			}
			PlayerwinCount=PlayerwinCount+1;
			winner();
			winnerID=1;
			break;
		}
		TextManager.instance.scoreUpdation();
		// This runs after the switch. After a scoreSet, winner has already set Playerscore to 0,
		// so it cannot fire in that case. Otherwise, reaching 40 on the AI's serve with the AI
		// below 40 counts a break point and shows a persistent popup in the BackGround state.
		if(ballGeneratorVar.serveChange%2!=0 && Playerscore==40 && AIscore<40)
		{
			gamemanagerVar.breakPointCount=gamemanagerVar.breakPointCount+1;
			breakPointflag=true;
			GamePopUp=Instantiate(breakPointPrefab) as GameObject;
			scrmanager.AddPersistantObject(GamePopUp);
			scrmanager._PersistantObjectState="BackGround";
		}
		if(breakPointflag && ballGeneratorVar.serveChange%2!=0 && Playerscore==40 && AIscore==40)
		{
			scrmanager.RemoveAllPersistantGameObjects();
		}
	}
	/// <summary>
	/// Called only from the scoreSet cases. It takes a snapshot of the scores, clears the game
	/// counters, and checks each side's set count against half of totalSet, rounded up.
	/// </summary>
	private void winner()
	{
		_pscore=Playerscore;
		_pset=PlayerSet;
		_aiscore=AIscore;
		_aiset=AISet;
		Playerscore=0;
		AIscore=0;
		AIadvantage=0;
		Playeradvantage=0;
		switch(gamemanagerVar.gameMode)
		{
		case gameManager.mode.exhibitionMode:
			// If neither side has reached the target, nothing happens here and the match goes on.
			if(Mathf.Ceil(totalSet/2f)==(PlayerwinCount))
			{
				Destroy(GameObject.FindGameObjectWithTag("staminaCamera"));
				scrmanager.LoadScreen("ExhibitionWinScreen");
				gamemanagerVar.totalGameWin++;
				SoundManager.instance.GameOverEvent(0);
				gameManager.instance.rateApp();
				callingInstruction(scoreManager.instructionCondition.gameWin);
			}
			else if(Mathf.Ceil(totalSet/2f)==(AIwinCount))
			{
				SoundManager.instance.GameOverEvent(1);
				Destroy(GameObject.FindGameObjectWithTag("staminaCamera"));
				scrmanager.LoadScreen("ExhibitionLostScreen");
				gameManager.instance.rateApp();
				callingInstruction(scoreManager.instructionCondition.gameLoose);
			}
			break;
		// A tournament win removes the ball and its shadow and moves the game state on to the next
		// match. A loss resets the match counters and destroys the AI object.
		case gameManager.mode.tournamentMode:
			if(Mathf.Ceil(totalSet/2f)==(PlayerwinCount))
			{
				Destroy(GameObject.FindGameObjectWithTag("staminaCamera"));
				SoundManager.instance.GameOverEvent(0);
				if(ballGeneratorVar.ball!=null)
				{
					gamemanagerVar.ballPauseState=null;
					Destroy(ballGeneratorVar.ball);
					// Finds the shadow by its default clone name, so this depends on that object
					// keeping the name Unity gave it.
					Destroy(GameObject.Find("Shadow(Clone)").gameObject);
				}
				scrmanager.LoadScreen("TournamentScreen");
				gamemanagerVar.gameState=gameManager.State.tournamentNextMatch;
				gamemanagerVar.totalGameWin=gamemanagerVar.totalGameWin+1;
				gamemanagerVar.tournamentWinCount=gamemanagerVar.tournamentWinCount+1;
				callingInstruction(scoreManager.instructionCondition.gameWin);
			}
			else if(Mathf.Ceil(totalSet/2f)==(AIwinCount))
			{
				Destroy(GameObject.FindGameObjectWithTag("staminaCamera"));
				SoundManager.instance.GameOverEvent(1);
				totalSet=0;
				PlayerwinCount=0;
				AIwinCount=0;
				Destroy(AIManager.instance.ai.gameObject);
				scrmanager.LoadScreen("TournamentScreen");
				gamemanagerVar.gameState=gameManager.State.tournamentLostMatch;
				callingInstruction(scoreManager.instructionCondition.gameLoose);
			}
			break;
		case gameManager.mode.challengeMode:
			if(Mathf.Ceil(totalSet/2f)==(PlayerwinCount))
			{
				SoundManager.instance.GameOverEvent(0);
				string challengerName=AIController.instance.AIName;
				ChallengerStatus.instance.setChallengerStatus(challengerName);
				// The challenge reward is added to both rewardCoin and TotalCoin.
				gamemanagerVar.rewardCoin=gamemanagerVar.rewardCoin+challengeRewardCoin;
				gamemanagerVar.TotalCoin=gamemanagerVar.TotalCoin+challengeRewardCoin;
				Destroy(GameObject.FindGameObjectWithTag("staminaCamera"));
				scrmanager.LoadScreen("ChallengeWinScreen");
				gamemanagerVar.gameState=gameManager.State.None;
				gamemanagerVar.totalGameWin=gamemanagerVar.totalGameWin+1;
				gameManager.instance.rateApp();
				callingInstruction(scoreManager.instructionCondition.gameWin);
			}
			else if(Mathf.Ceil(totalSet/2f)==(AIwinCount))
			{
				Destroy(GameObject.FindGameObjectWithTag("staminaCamera"));
				gamemanagerVar.gameState=gameManager.State.None;
				scrmanager.LoadScreen("ChallengeLostScreen");
				SoundManager.instance.GameOverEvent(1);
				gameManager.instance.rateApp();
				callingInstruction(scoreManager.instructionCondition.gameLoose);
			}
			break;
		}
		// Reached after every finished game, whether or not the match has been decided.
		dataStorageInDeviceManager.instance.DataFromDevice(false);
	}
	/// <summary>
	/// Only shows while neither side has won the match. winnerID 1 sends the set-win message, and
	/// any other value sends the set-loss message.
	/// </summary>
	public void setwinnerPopUp()
	{
		if(Mathf.Ceil(totalSet/2f)!=(PlayerwinCount) && (Mathf.Ceil(totalSet/2f)!=AIwinCount))
		{
			string screenName="SetWinnerPopUp";
			GameObject SubScreen=Instantiate(SubScreenPrefab) as GameObject;
			_subScreenManager=SubScreen.GetComponent<ScreenManager>();
			_subScreenManager.defaultScreen=screenName;
			if(winnerID==1)
			{
				callingInstruction(scoreManager.instructionCondition.setWin);
			}
			else
			{
				callingInstruction(scoreManager.instructionCondition.setLoose);
			}
		}
	}
	/// <summary>
	/// Orders the popup as server then receiver. An even serveChange is the player serving, so the
	/// player's index comes first.
	/// </summary>
	public void scoreSoundIndex()
	{
		if(ballGeneratorVar.serveChange%2==0)
		{
			// This test is true unless both scores are 40, so the branch below covers exactly
			// 40-40 and shows the deuce popup.
			if(Playerscore!=40 || AIscore!=40)
			{
				scorePopUp=Instantiate(scorePrefab) as GameObject;
				ServerScore=score[playerScoreIndex];
				recieverscore=score[aiScoreIndex];
			}
			else if(Playerscore==40 && AIscore==40)
			{
				scorePopUp=Instantiate(deucePrefab) as GameObject;
				mDeuceScreenGUIItemsManager=scorePopUp.GetComponent("DeuceScreenGUIItemsManager") as DeuceScreenGUIItemsManager;
				mDeuceScreenGUIItemsManager.deuceText.text="Deuce";
			}
		}
		else if(ballGeneratorVar.serveChange%2!=0)
		{
			if(Playerscore!=40 || AIscore!=40)
			{
				scorePopUp=Instantiate(scorePrefab) as GameObject;
				ServerScore=score[aiScoreIndex];
				recieverscore=score[playerScoreIndex];
			}
			else if(Playerscore==40 && AIscore==40)
			{
				scorePopUp=Instantiate(deucePrefab) as GameObject;
				mDeuceScreenGUIItemsManager=scorePopUp.GetComponent("DeuceScreenGUIItemsManager") as DeuceScreenGUIItemsManager;
				mDeuceScreenGUIItemsManager.deuceText.text="Deuce";
			}
		}
	}
	/// <summary>
	/// ID 1 shows the advantage popup with the player's name, 2 shows it with the AI's name, and 3
	/// shows deuce; any other ID does nothing.
	/// </summary>
	public void advantagePopUp(int ID)
	{
		switch(ID)
		{
		case 1:
			scorePopUp=Instantiate(AdvantagePrefab) as GameObject;
			mAdvantagepopUpGUIItemsManager=scorePopUp.GetComponent("AdvantagepopUpGUIItemsManager") as AdvantagepopUpGUIItemsManager;
			mAdvantagepopUpGUIItemsManager.Name=gamemanagerVar.PlayerName;
			break;
		case 2:
			scorePopUp=Instantiate(AdvantagePrefab) as GameObject;
			mAdvantagepopUpGUIItemsManager=scorePopUp.GetComponent("AdvantagepopUpGUIItemsManager") as AdvantagepopUpGUIItemsManager;
			mAdvantagepopUpGUIItemsManager.Name=gamemanagerVar.AIname;
			break;
		case 3:
			scorePopUp=Instantiate(deucePrefab) as GameObject;
			mDeuceScreenGUIItemsManager=scorePopUp.GetComponent("DeuceScreenGUIItemsManager") as DeuceScreenGUIItemsManager;
			mDeuceScreenGUIItemsManager.deuceText.text="Deuce";
			break;	
		}
	}
	public void faultCondition()
	{
		// Reuses the deuce prefab and changes its text to "Fault".
		scorePopUp=Instantiate(deucePrefab) as GameObject;
		mDeuceScreenGUIItemsManager=scorePopUp.GetComponent("DeuceScreenGUIItemsManager") as DeuceScreenGUIItemsManager;
		mDeuceScreenGUIItemsManager.deuceText.text="Fault";
	}
	public void setPopUp()
	{
		// Uses the same check as setwinnerPopUp, so it does nothing once the match is decided.
		if(Mathf.Ceil(totalSet/2f)!=(PlayerwinCount) && (Mathf.Ceil(totalSet/2f)!=AIwinCount))
		{
			scorePopUp=Instantiate(deucePrefab) as GameObject;
			mDeuceScreenGUIItemsManager=scorePopUp.GetComponent("DeuceScreenGUIItemsManager") as DeuceScreenGUIItemsManager;
			mDeuceScreenGUIItemsManager.deuceText.text="Fault";
		}
	}
	public void adsCall()
	{
		// The counter goes from 0 to 1 and is reset straight away, so every call sends the
		// full-screen ad request.
		migameOverCount++;
		if(migameOverCount==1)
		{
			//If game is over calll ad
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,string.Empty,null);
			migameOverCount=0;
		}
	}
	private void callingInstruction(scoreManager.instructionCondition einstructionCondition)
	{
		instructionConditionType=einstructionCondition;
		// The int overload of Random.Range excludes its upper bound, giving 0 to 4, so each
		// message list needs at least five entries.
		int msgNum=Random.Range(0,5);
		switch(instructionConditionType)
		{
		case instructionCondition.setLoose:
			_instructionManager.sendInstructionReq(InstructionManager.emotion.sad,InstructionMessage.instance.pointSetLostMsg[msgNum]);
			break;
		case instructionCondition.setWin:
			_instructionManager.sendInstructionReq(InstructionManager.emotion.happy,InstructionMessage.instance.pointSetWinMsg[msgNum]);
			break;
		case instructionCondition.gameLoose:
			_instructionManager.sendInstructionReq(InstructionManager.emotion.sad,InstructionMessage.instance.tournamentGameLostMsg[msgNum]);
			break;
		case instructionCondition.gameWin:
			_instructionManager.sendInstructionReq(InstructionManager.emotion.happy,InstructionMessage.instance.tournamentGameWinMsg[msgNum]);
			break;
		case instructionCondition.PointLoose:
			// A lost point uses the set-loss messages with an angry emotion, and a won point
			// reuses the set-win messages.
			_instructionManager.sendInstructionReq(InstructionManager.emotion.angry,InstructionMessage.instance.pointSetLostMsg[msgNum]);
			break;
		case instructionCondition.pointWin:
			_instructionManager.sendInstructionReq(InstructionManager.emotion.happy,InstructionMessage.instance.pointSetWinMsg[msgNum]);
			break;
		}
	}
}
