/*
 * Central singleton controller for a ball-game scene. It starts a match in one of five modes,
 * applies pause, resume, rematch and give-up requests to the objects that mode uses, and handles
 * in-app coin purchases and ad requests. Each mode starter records the opponent, sets the set
 * count and input mode, then calls selectedgameMode, which resets scores, stats and the camera and
 * stores gameMode. gameStateFunction later branches on that stored gameMode, so a mode must be
 * started before any state change is sent. Pause and resume reach the ball through the
 * ballPauseState delegate, which give-up and rematch clear.
 */
using UnityEngine;

public class gameManager : MonoBehaviour {

	/// <summary>
	/// Handlers receive true when play is paused and false when it resumes. The delegate is invoked
	/// directly, so the pause and resume paths only call it after checking that a ball exists.
	/// </summary>
	public delegate void stopBallOnPause(bool status);
	//pause/play ball event
	public stopBallOnPause ballPauseState;

	//Game_Win_Lose_Management
	public int gameCompleted = 0;
	/// <summary>
	/// In this class, only rateApp reads these two counters, and it just writes them to the log.
	/// </summary>
	public int requireNoofrateApp = 0;

    // Monetisation
    int mihomescreenAdsCounter = 0;
    /// <summary>
    /// Each ad callback raises its own counter and resets it once it reaches 1.
    /// </summary>
    int mipauseScreenAdsCounter = 0;

    //active manager on buying coins
    public GUIItemsManager mCurManager;

    //gameMode :
    public enum mode
	{
		/// <summary>
		/// Decides which objects pause, resume and give-up act on: training and evlatec use the
		/// ball machine, while the other three use the AI opponent and the ball generator.
		/// </summary>
		trainingMode,
		evlatecMode,
		exhibitionMode,
		tournamentMode,
		challengeMode
	};
	
	//gameState :
	public enum State
	{
		/// <summary>
		/// gameStateFunction acts on pauseState, resumeState, rematchState and giveUpState; the
		/// other values are only stored in gameState.
		/// </summary>
		resumeState,        //0
		pauseState,   		//1
		rematchState,       //2
		giveUpState,		//3
		None,				//4
		tournamentNextMatch,   //5
		tournamentLostMatch    //6
	}//
	
	/// <summary>
	/// Assigned in Awake so that other scripts' Start methods can reach this manager.
	/// </summary>
	public static gameManager instance;	
	public GameObject tournamentAIPrefab;
	public GameObject machineprefab;

	public GameObject ai;
	public GameObject machine;
	public GameObject AIStaminaObj;
	private GameObject[] selectforDeletion;
	private GameObject[] selectfordeletionShadow;
	public GameObject stadium1;
	public GameObject stadium2;
	public GameObject stadium3;

	public gameComponent gameComponentVar;
	public ballGenerator ball_generator;
	public scoreManager scoreManagerVar;
	private smashTargetScript smashTargetScriptVar;
	public AIManager aimanagerVar;
	private GUICamRot guicamRotVar;
	public playerControlScript playercontrolScrVar;
	public userInput user_Input;
	public dataStorageInDeviceManager dataStorageInDeviceManagerVar;

	/// <summary>
	/// Starts as the tournament AI prefab's position and is shifted sideways on rematch before
	/// being applied to the AI.
	/// </summary>
	public Vector3 aiPositionGameManager;
	public string[] exhibitionAIName;
	
	public Texture[] profilePlayerPic;		//ref obj textures for player pic
	
	//Stat Menu
	public int tournamentNumPlayed = 0;
	public int totalChallengePlayed = 0;
	public int totalexhibitionPlayed = 0;
	public int totalprofunPlayed = 0;
	public int totalGamePlayed = 0;
	public int totalGameWin = 0;
	public int breakPointCount = 0;
	public int BreakpointSucess = 0;
	
	//Shop var
	public int rewardCoin = 0;
	public int TotalCoin = 0;
	public int shopPlayerPowerBarValue = 0;
	public int ShopPlayerSpeedBarValue = 0;
	public int ShopPlayerStaminaBarValue = 0;
	public int shopPlayerCoinReq = 0;
	public int shopSpeedCoinReq = 0;
	public int shopStaminaCoinReq = 0;
	public int shopStadium1CoinReq = 0; 
	public int shopStadium2CoinReq = 0;
	public int[] buyCoinReq;
	public int stadium2Value = 0;
	public int stadium3Value = 0;
	
	//Pro_Fun
	public int evlatecHighScore = 0;
	
	//challengeMode
	public int challenge1totalPlayed = 0;
	public int challenge2totalPlayed = 0;
	public int challenge3totalPlayed = 0;
	public int challenge4totalPlayed = 0;
	public int challenge5totalPlayed = 0;
	public int challenge6totalPlayed = 0;
	public int challenge7totalPlayed = 0;
	public int challenge8totalPlayed = 0;
	
	public int stadiumActiveValue = 0;
	public int challengeWinCount = 0;
	
	//Tournament
	
	public int tournamentWinCount = 0;
	public int exhibitionWinCount = 0;
	
	public int PlayerProfilePicIndex;
	public int NoofshopCoinBuy = 0;
	public int NoofStaminaBuyPause=0;
	public int sound = 0;
	public int sfx=0;
	public int checksceneloaded2=0;
	public int checksceneloaded3=0;
	public int currentStadium;

	private int stadiumCount;
	private int difficultyValue;
	private string AIName;
	
	public Vector3 resetCamPosition;		//ResetCamPosition
	public Vector3 resetCamRotation;		//ResetCameraRotation
	
	public Texture PlayerPic;
	public Texture AIpic;
			
	public string PlayerName;
	public string AIname;

	public GameObject scrollCam;
	 
	//var mode
	public mode gameMode;
	public State gameState;
	
	//mainCamReference
	public GameObject mainCam;
    public UnityEngine.GameObject SubScreenPrefab;
	
    /// <summary>
    /// True only when pausegamePlay itself disabled user input. resumegamePlay therefore turns
    /// input back on only in that case, and leaves it off if it was already off at pause.
    /// </summary>
    bool isUserControlActivated;
    GameObject mgNetReference;

    public DailyBonusHandler _sDailyBonusHandler;

    ScreenManager _subScreenManager;

    public GameObject tempObj;

	void Awake() 
	{	
		instance = this;

    }

	// Use this for initialization
	void Start () 
	{
        // Begins with no state and caches the main camera's GUICamRot, which mode starts and
        // give-up toggle. Stored device data is loaded before the player picture is taken from
        // PlayerProfilePicIndex, which must be a valid index into profilePlayerPic.
        gameState = State.None;
		guicamRotVar = (GUICamRot)Camera.main.gameObject.GetComponent("GUICamRot");
       
        aiPositionGameManager = tournamentAIPrefab.transform.position;

        Application.targetFrameRate = 60;

        // A fixed step of 0.008333334 s gives 120 physics steps per second, twice the 60 frames
        // per second set above.
        Time.fixedDeltaTime = 0.008333334f;

        dataStorageInDeviceManagerVar.DataFromDevice(true);

        SoundManager.instance.SoundStatefunction(SoundManager.soundstateInGame.gui);

        PlayerPic = profilePlayerPic[PlayerProfilePicIndex];
    }

    /// <summary>
    /// Stores the requested state first, then dispatches on both the state and the current
    /// gameMode. A mode with no case, such as rematch in training or evlatec, changes nothing
    /// except gameState.
    /// </summary>
    public void gameStateFunction(State currntGameState)
	{	
		gameState = currntGameState;
		switch(gameState)
		{
			case State.pauseState: 
		{
			switch(gameMode)
			{
				//function performs when pause button is pressed.
				case mode.trainingMode:
				{
					// Disabling the machine stops its Update, so no new balls are launched while
					// paused.
					machineScripts.instance.enabled = false;
					if(trainingBallScript.instance != null)
					{
						ballPauseState(true);
					}
					user_Input.enabled = false;
					break;
				}
				
				case mode.evlatecMode: 
				{
					machineScripts.instance.enabled = false;
					smashTargetScript.instance.enabled = false;
					if(trainingBallScript.instance != null)
					{
						ballPauseState(true);
					}
					user_Input.enabled = false;
					break;
				}
				
				case mode.exhibitionMode: 
				{
					pausegamePlay();
					break;
				}
				case mode.tournamentMode:
				{
					pausegamePlay();
					break;
				}
				case mode.challengeMode:
				{
					pausegamePlay();
					break;
				}
			};
			break;
		}
			case State.resumeState:
		{
			switch(gameMode)
			{
				//function performs when resume button is pressed.
				case mode.trainingMode:
				{
					machineScripts.instance.enabled = true;
					if(trainingBallScript.instance != null)
					{						
						ballPauseState(false);
					}
					user_Input.enabled = true;
					break;	
				}
				
				case mode.evlatecMode: 
				{
					machineScripts.instance.enabled = true;
					smashTargetScript.instance.enabled = true;
					if(trainingBallScript.instance != null)
					{
						ballPauseState(false);
					}
					user_Input.enabled = true;
					break;
				}
				
				case mode.exhibitionMode: 
				{
					resumegamePlay();
					break;
				}
				
				case mode.tournamentMode:
				{
					resumegamePlay();
					break;
				}
				
				case mode.challengeMode:
				{
					resumegamePlay();
					break;
				}
			};
			break;
		}
			case State.rematchState:
		{
			switch(gameMode)
			{
				case mode.exhibitionMode: 
				{
					rematchgameplay();
					break;
				}
				case mode.tournamentMode:
				{
					rematchgameplay();
					break;
				}	
				case mode.challengeMode:
				{
					rematchgameplay();
					break;
				}
			};
			break;
		}
		
		
			case State.giveUpState:
		{
			// GUI camera rotation was turned off when the mode started; it is turned back on for
			// every give-up.
			guicamRotVar.enabled = true;
			switch(gameMode)
			{
				//function performs when give up button is pressed.
				case mode.trainingMode:
				{
					// Clearing the delegate drops every handler registered on it. The machine and
					// all objects tagged Ball are then destroyed.
					ballPauseState = null;
					Destroy(machine);
					selectforDeletion = GameObject.FindGameObjectsWithTag("Ball");
					foreach(GameObject selected in selectforDeletion)
					{
						Destroy(selected.gameObject);
					}
					userInput.instance.enabled = false;
					break;
				}
				
				// Handling for give up clickked
				case mode.evlatecMode: 
				{
					ballPauseState = null;
					Destroy(machine);
					selectforDeletion = GameObject.FindGameObjectsWithTag("Ball");
					foreach(GameObject selected in selectforDeletion)
					{
						Destroy(selected.gameObject);
					}
					userInput.instance.enabled = false;
					if(smashTargetScript.instance.smashTarget != null)
					{
						// Each of the first three smash targets is moved to a fixed spot, shrunk
						// and has its board script disabled, so the array must hold at least three
						// entries.
						for(int i =0 ; i<3 ;i++)
						{
							smashTargetScript.instance.smashTarget[i].transform.position = new Vector3(0,1.5f,40);
							smashTargetScript.instance.smashTarget[i].GetComponent<evlatecBoardScript>().enabled = false;
							smashTargetScript.instance.smashTarget[i].transform.localScale = new Vector3(0.1f,0.1f,0.5f);
						}
					}
					selectfordeletionShadow = GameObject.FindGameObjectsWithTag("Shadow");
					foreach(GameObject selected in selectfordeletionShadow)
					{
						Destroy(selected.gameObject);
					}
					break;
				}
				
				// For other game modes
				case mode.exhibitionMode: 
				{
					giveUpgamePlay();
					break;
				}
				case mode.tournamentMode:
				{
					giveUpgamePlay();
					break;
				}
				case mode.challengeMode:
				{
					giveUpgamePlay();
					break;
				}
			};
			// Give-up always ends with no state, whatever the mode.
			gameState = State.None;
			break;	
		}
		}
	}
	
	// Calling Pro Fun Mode
	public void evlatecMode()
	{
		// Order matters here: the machine must exist before smash targets are created on its
		// smashTargetScript, and selectedgameMode then resets scores and the camera. timeScale is
		// forced to 1 so the scene runs at normal speed.
		user_Input.enabled = true;
		machine = Instantiate(machineprefab,machineprefab.transform.position,Quaternion.identity) as GameObject;
		smashTargetScriptVar=machine.GetComponent<smashTargetScript>();
		smashTargetScriptVar.createsmashTarget();
		user_Input.trainingModevalue(userInput.trainingMode.machineMode);
		selectedgameMode(mode.evlatecMode);
		Time.timeScale = 1;

	}

	/// <summary>
	/// Only valid after evlatecMode has created the machine.
	/// </summary>
	public GameObject getmachineObj()
	{
		return machine.gameObject;
	}
	public GameObject NetObj
	{
		get
		{
			return mgNetReference;
                        
		}
		set
		{
			mgNetReference = value;
		}
	}

	/// <summary>
	/// StadiumIndex, DifficultyIndex and MatchIndex are all 1-based; for example, MatchIndex 1
	/// reads match[0] as the set count.
	/// </summary>
	public void exhibitionMode(int StadiumIndex, int DifficultyIndex, int MatchIndex)
	{
		totalGamePlayed++;
		stadiumCount = gameComponentVar.stadium.Count; // stadium count 
		//PLaying game on selected stadium and setting rest don't active
			if(StadiumIndex == 1)
			{
				// Index 1 activates stadium[0] and deactivates every other entry in
				// gameComponentVar.stadium. currentStadium is set only for indexes 2 and 3.
				for(int i =0 ; i < stadiumCount ; i ++)
				{				
					if(i == StadiumIndex-1)
					{
						gameComponentVar.stadium[i].SetActive(true);
					}
					else
					{
						gameComponentVar.stadium[i].SetActive(false);
					}
				}
			}
			else if(StadiumIndex == 2)
			{				
				// Index 2 shows stadium3, loading the city scene additively if stadium3 is not set
				// yet. stadium1 and any stadium2 are hidden.
				if(stadium3 == null)
				{
					Application.LoadLevelAdditive("city");
					stadium1.SetActive(false);
					if(stadium2!= null)
					{
						stadium2.SetActive(false);
					}
				}
				else
				{
					stadium3.SetActive(true);
					stadium1.SetActive(false);
					if(stadium2!= null)
					{
						stadium2.SetActive(false);
					}
				}
				currentStadium = 2;
			}
			else if(StadiumIndex == 3)
			{	
				// Index 3 shows stadium2, loading the stadium2 scene additively if it is not set.
				// stadium1 and any stadium3 are hidden.
				if(stadium2 == null)
				{
                                                                Application.LoadLevelAdditive("stadium2");
					stadium1.SetActive(false);
					if(stadium3!= null)
					{
						stadium3.SetActive(false);
					}
				}
				else
				{
					if(stadium3!= null)
					{
						stadium3.SetActive(false);
					}
					stadium1.SetActive(false);
					stadium2.SetActive(true);
				}
				currentStadium = 3;
			}
		scoreManagerVar.totalSet = gameComponentVar.match[MatchIndex-1];
		// Random.Range with int arguments excludes its upper bound, so easy picks 0 to 2, medium 3
		// to 5 and difficult 7 to 9. For example, a difficult roll of 8 uses exhibitionAIName[8],
		// so that array needs at least ten names. Any other DifficultyIndex keeps the previous
		// difficultyValue.
		if(DifficultyIndex == 1)   //Easy
		{
			difficultyValue = Random.Range(0,3);
		}
		if(DifficultyIndex == 2)   //Medium
		{
			difficultyValue = Random.Range(3,6);
		}
		if(DifficultyIndex == 3)  //Difficult
		{
			difficultyValue = Random.Range(7,10);
		}
		AIName = exhibitionAIName[difficultyValue];	//AI name
		aimanagerVar.generateAI(AIName);	     //generated AI
		user_Input.trainingModevalue(userInput.trainingMode.aiMode); // input used in controls
		selectedgameMode(gameManager.mode.exhibitionMode);  //selected mode for game
		dataStorageInDeviceManagerVar.DataFromDevice(false);

    }

    /// <summary>
    /// Zeroes scores, sets and serve change before selecting the mode, and selectedgameMode then
    /// zeroes them again. The AI is generated only after selectedgameMode has reset the camera and
    /// mode.
    /// </summary>
    public void tournamentMode(string Aitype, int setValue)
    {
        scoreManagerVar._aiscore = 0;
        scoreManagerVar._pscore = 0;
        ball_generator.serveChange = 0;

        scoreManagerVar.PlayerSet = 0;
        scoreManagerVar.AISet = 0;

        totalGamePlayed++;

        AIName = Aitype;

        scoreManagerVar.totalSet = setValue;

        selectedgameMode(gameManager.mode.tournamentMode);

        user_Input.trainingModevalue(userInput.trainingMode.aiMode);
        aimanagerVar.generateAI(AIName);


    }


    /// <summary>
    /// Follows the same sequence as tournamentMode, with the contestant name as the AI and
    /// totalmatch as the set count. Device data is loaded afterwards.
    /// </summary>
    public void challengeMode(string ContestantName, int totalmatch)
	{
		totalGamePlayed++;
		AIName = ContestantName;
		scoreManagerVar.totalSet = totalmatch;
		selectedgameMode(gameManager.mode.challengeMode); 
		user_Input.trainingModevalue(userInput.trainingMode.aiMode);
		aimanagerVar.generateAI(AIName); 
		dataStorageInDeviceManagerVar.DataFromDevice(false);
	}//end challengeMode()
	
	/// <summary>
	/// Shared setup for every mode. It turns off GUI camera rotation; zeroes score indices, scores,
	/// sets and serve change; restores player power, speed and stamina to 100; and moves the main
	/// camera to the stored reset pose.
	/// </summary>
	void selectedgameMode(mode selectedgameModeVar)
	{
		guicamRotVar.enabled =false;
		scoreManager.instance.playerScoreIndex=0;
		scoreManager.instance.aiScoreIndex=0;
		//#To reset score
		scoreManagerVar._aiscore = 0;
		scoreManagerVar._pscore = 0;
		ball_generator.serveChange = 0;
		scoreManagerVar.PlayerSet = 0;
		scoreManagerVar.AISet = 0;
		//#End
		if(PlayerProfilePicIndex != 0)
		{
			// Index 0 keeps the picture already chosen in Start.
			PlayerPic = profilePlayerPic[PlayerProfilePicIndex];
		} 	 

		playercontrolScrVar.playerPower = 100f;
		playercontrolScrVar.playerSpeed = 100f;
		playercontrolScrVar.Playerstamina = 100f;
		
		Camera.main.transform.position = resetCamPosition;
		Camera.main.transform.eulerAngles = resetCamRotation;
				
		gameMode = selectedgameModeVar;
		
		// NetObj is looked up by name, so it is null when no object named net_animation is in the
		// scene.
		NetObj = GameObject.Find("net_animation");
	}
	
	/// <summary>
	/// Disables the AI, the ball generator and any MoveCamera so nothing advances while paused,
	/// then signals the current ball through the delegate.
	/// </summary>
	void pausegamePlay()
	{
		if(user_Input.enabled)
		{
			isUserControlActivated = true;
			user_Input.enabled = false;
		}
		AIController.instance.enabled = false;
		ball_generator.enabled = false;
		
		if(Camera.main.GetComponent<MoveCamera>() != null) 	    //#moveCam  
		{
			MoveCamera.instance.enabled = false;
		}
		if(ball_generator.ball != null)
		{
			ballPauseState(true);
		}
	}
	
	/// <summary>
	/// Mirror of pausegamePlay; user input is restored only if pause had switched it off.
	/// </summary>
	void resumegamePlay()
	{
		if(isUserControlActivated)	
		{
			isUserControlActivated = false;
			user_Input.enabled = true;
		}
		AIController.instance.enabled = true;	//#aiCont 
		ball_generator.enabled = true;			//#ballGenerator
		
		if(Camera.main.GetComponent<MoveCamera>() != null) 	    //#moveCam  
		{
			MoveCamera.instance.enabled = true;
		}
		if(ball_generator.ball != null)
		{
			ballPauseState(false);
		}
	}
	
	/// <summary>
	/// Leaves the AI match. It restores player stamina; destroys the AI, the current ball and its
	/// shadow; zeroes every score field and the set count; and removes MoveCamera from the main
	/// camera.
	/// </summary>
	void giveUpgamePlay()
	{
		playercontrolScrVar.playerStaminaInitial();
		ball_generator.enabled = true;
		// A ball due between points is not made after giving up.
		ball_generator.generateballPlayerflag = false;
		ball_generator.generateballAIflag = false;
		ballPauseState =null;
		Camera.main.transform.position = ball_generator.camPosition;
		Destroy(aimanagerVar.ai.gameObject);
		if(ball_generator.ball != null)
		{
			Destroy(ball_generator.ball.gameObject);
		}
		GameObject Shadow_Obj = GameObject.Find("Shadow(Clone)");
		if(Shadow_Obj != null)
		{
			Destroy(Shadow_Obj.gameObject);	
		}
		
		scoreManagerVar.AIscore =0;
		scoreManagerVar.AISet =0;
		scoreManagerVar.AIwinCount =0;
		scoreManagerVar.AIadvantage=0;
		
		scoreManagerVar.Playerscore =0 ;
		scoreManagerVar.PlayerSet =0;
		scoreManagerVar.PlayerwinCount=0;
		scoreManagerVar.Playeradvantage=0;
		
		scoreManagerVar.totalSet=0;
		
		ballGenerator.serveCount = 0;
		//Reset To ball change serve 
		ball_generator.serveChange = 0;
		if(Camera.main.GetComponent<MoveCamera>() != null)
		{
			MoveCamera.instance.enabled = true;
			Camera.main.gameObject.GetComponent<MoveCamera>().speed = 0;
			Destroy(Camera.main.GetComponent<MoveCamera>());
		} 
		
		user_Input.enabled = false;  
		gameState = State.None;
	}
	
	/// <summary>
	/// Restarts the same match in place. Unlike give-up, it keeps the AI and totalSet, moves the AI
	/// back to its start position and refills both stamina bars.
	/// </summary>
	void rematchgameplay()
	{
        ballPauseState = null;
		GameObject Shadow_Obj = GameObject.Find("Shadow(Clone)");
		if(Shadow_Obj != null)
		{
			Destroy(Shadow_Obj.gameObject);	
		}
		if(ball_generator.ball != null)
		{
			Destroy(ball_generator.ball.gameObject);
		}
		scoreManagerVar.AIscore =0;
		scoreManagerVar.AISet =0;
		scoreManagerVar.AIwinCount =0;
		scoreManagerVar.AIadvantage=0;
		
		scoreManagerVar.Playerscore =0 ;
		scoreManagerVar.PlayerSet =0;
		scoreManagerVar.PlayerwinCount=0;
		scoreManagerVar.Playeradvantage=0;
		
		//Reset game to first set
		ballGenerator.serveCount = 0;
		//Reset To ball change serve 
		ball_generator.serveChange = 0;
				
		
		
		// serveCount was just set to 0, and 0 % 2 is 0, so the AI goes 2 units right of the
		// prefab's x. For example, a prefab at x = 1 places the AI at x = 3.
		aiPositionGameManager.x = (ballGenerator.serveCount % 2 != 0) ? 
			tournamentAIPrefab.transform.position.x - 2 : tournamentAIPrefab.transform.position.x + 2;
		
		aimanagerVar.ai.transform.position = aiPositionGameManager;
		AIController.instance.enabled = true;
		playercontrolScrVar.playerStaminaInitial();
		// Child 0 of AIStaminaObj must carry a ProgrssbarScript. Setting _Completion to 1.0 shows
		// the AI's bar as full.
		ProgrssbarScript AIStamina_ProgressBar_Var = AIStaminaObj.transform.GetChild(0).GetComponent("ProgrssbarScript") as ProgrssbarScript;
		AIStamina_ProgressBar_Var._Completion = 1.0f;
		
		Camera.main.transform.position = ball_generator.camPosition;
		ball_generator.enabled = true;
		if(Camera.main.GetComponent<MoveCamera>() != null)
		{
			MoveCamera.instance.enabled = true;
			Camera.main.gameObject.GetComponent<MoveCamera>().speed = 0;
			Destroy(Camera.main.GetComponent<MoveCamera>());
		} 
	}
	#region - in_app_Purchase
	/// <summary>
	/// Reply handler for purchase requests made in InAppCalling. It first stops the loading screen
	/// and frees the screen that started the purchase, so buttons come back even when the purchase
	/// fails.
	/// </summary>
	public void ItemPurchase(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
	{
		LoadingStatus(false);
		if(mCurManager != null)
		{
			if(mCurManager != null)
			{
				mCurManager.EnableAllButtons();
			}
			mCurManager = null;
		}
		// A result of "false" returns before any coins or flags are granted.
		if(result == "false")
		{
			return;
		}
        if (requestType == eEXTERNAL_REQ_TYPE.InAppConsumable)
        {
			NoofshopCoinBuy++;
			// Any completed coin purchase also sets the ads-removed flag, and hides the RemoveAds
			// object while the buy-coins screen is open.
			if(PlayerPrefs.GetInt("ISADSRemoved") != 1)
			{
				PlayerPrefs.SetInt("ISADSRemoved", 1);
				if(GameObject.Find("BuyMoreCoinsScreen(Clone)") != null && GameObject.Find("RemoveAds") != null)
				
				{
					GameObject.Find("RemoveAds").SetActive(false);
				}
			}
			// Product IDs match the strings sent from InAppCalling, from "1" adding 2000 coins up
			// to "5" adding 60000. An unknown ID adds no coins but has still been counted in
			// NoofshopCoinBuy above.
			switch(requestedID)
			{
				case "1":
				TotalCoin += 2000;
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop2000CoinPurchaseSuccessful", null );
                break;
				
				case "2":
				TotalCoin += 5000;
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop5000CoinPurchaseSuccessful", null);
				break;
				
				case "3":
				TotalCoin += 12000;
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop12000CoinPurchaseSuccessful", null);
				break;
				
				case "4":
				TotalCoin += 25000;
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop25000CoinPurchaseSuccessful", null);
				break;
				
				case "5":
				TotalCoin += 60000;
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop60000CoinPurchaseSuccessful", null);
				break;
			}
			dataStorageInDeviceManagerVar.DataFromDevice(false);
		}
        else if (requestType == eEXTERNAL_REQ_TYPE.InAppNonConsumable)
        {
            // Only ID "1" grants anything here: it sets the ads-removed flag, hides
            // RemoveAdsButton when the home screen button object exists, and adds 2000 coins.
            switch (requestedID)
            {
                case "1":
                    PlayerPrefs.SetInt("ISADSRemoved", 1);
                    if (GameObject.Find("HomeScreenButton(Clone)") != null)
                    {
                        PlayerPrefs.SetInt("ISADSRemoved", 1);
                        GameObject.Find("RemoveAdsButton").SetActive(false);
                    }
                    TotalCoin += 2000;

                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "RemoveAddsPurchaseSuccessful", null);
                    break;

                case "2":
                    break;

                case "3":
                    break;
            }
        }
    }

	public void rateApp()
	{
		Debug.Log(requireNoofrateApp + string.Empty + gameCompleted);
	}

	/// <summary>
	/// Acts only for a null item. It switches the screen manager group back to mainManager, closes
	/// the sub-screen, clears its delegate and reactivates scrollCam if one is set.
	/// </summary>
	public void delegateFunction(GUIItem item)
	{
		if(item == null)
		{
			string[] mMainManager = {"mainManager"};
			GameObject obj = GameObject.Find("ScreenManagerHandler");
			if(obj != null)
			{
				obj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(mMainManager);
			}
			SoundManager.instance.NormalButtonSoundEvent();
			_subScreenManager.closeScreenManager();
			_subScreenManager.subScreenDelegate = null;
			if(gameManager.instance.scrollCam != null)
			{
				gameManager.instance.scrollCam.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// IDs 1 to 5 each send an event name, then a consumable purchase request whose ID string
	/// equals the case number and whose reply goes to ItemPurchase. Any ID other than 1 to 6 does
	/// nothing.
	/// </summary>
	public void InAppCalling(int ID)
	{
		switch(ID)
        {
            case 1:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop2000Coin", null);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"1",new ExternalInterfaceHandler.ReceivedCallBack(ItemPurchase));
			break;
			
			case 2:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop5000Coin", null);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"2",new ExternalInterfaceHandler.ReceivedCallBack(ItemPurchase));
			break;
			
			case 3:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop12000Coin", null);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"3",new ExternalInterfaceHandler.ReceivedCallBack(ItemPurchase));
			break;
			
			case 4:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop25000Coin", null);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"4",new ExternalInterfaceHandler.ReceivedCallBack(ItemPurchase));
			break;
			
			case 5:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry, "shop60000Coin", null);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"5",new ExternalInterfaceHandler.ReceivedCallBack(ItemPurchase));
			break;
			
			case 6:
			// Rating is rewarded once: the IsRateAPPDone flag stops later calls from adding
			// another 500 coins.
			if(PlayerPrefs.GetInt("IsRateAPPDone") == 0)
			{
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication, string.Empty, null);
                    PlayerPrefs.SetInt("IsRateAPPDone", 1);
				instance.TotalCoin += 500;
				if(BuyMoreCoinScreenGUIItemManager.instance != null)
					BuyMoreCoinScreenGUIItemManager.instance.disableRateAppButton();
			}
			break;
		}//endSwitch
	}
	#endregion

	//monetisation callback
	public void homeScreenAdsCall()
	{
		mihomescreenAdsCounter ++;
		if(mihomescreenAdsCounter == 1)
		{
            
                mihomescreenAdsCounter = 0;
        }
	}

    //monetisation callback
    public void puaseScreenAdsCall()
    {
        // The counter goes from 0 to 1 on each call, so every call shows a full-screen ad and
        // resets the counter to 0.
        mipauseScreenAdsCounter++;
        if (mipauseScreenAdsCounter == 1)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
            mipauseScreenAdsCounter = 0;
        }
    }

    /// <summary>
    /// true asks for the loading screen to start, and false asks for it to stop.
    /// </summary>
    public void LoadingStatus(bool mbstatus)
    {
        if (mbstatus)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.StartLoadingScreen, string.Empty, null);
        }
        else
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.StopLoadingScreen, string.Empty, null);
        }
    }

    /// <summary>
    /// Adds receivedBonus straight to TotalCoin; a negative value lowers the total.
    /// </summary>
    public void CallBack(int receivedBonus)
    {
        TotalCoin += receivedBonus;
    }

}//EndClass
