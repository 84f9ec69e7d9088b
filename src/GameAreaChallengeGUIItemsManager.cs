/*
 * Runs the in-match HUD for this mode, with two parallel label layouts ("Ads" and "Removed") fed
 * from the scoreManager and gameManager singletons. Awake switches on the Removed layout, and
 * Start fills both layouts and caches the AI object. When the entry animation ends, doFunction
 * branches on gameManager.instance.gameState. A fresh start or a rematch places the stamina camera
 * and randomly picks who serves, and a resume shows the stamina bars again. The pause button or
 * Escape hides those bars, loads "PauseScreenChallenge" and sets pauseState, unless a set-winner
 * popup is present.
 */
using UnityEngine;

public class GameAreaChallengeGUIItemsManager : GUIItemsManager {
	
	/// <summary>
	/// Instantiated in doFunction on a fresh start, and on a rematch when no object tagged
	/// "staminaCamera" is found.
	/// </summary>
	public GameObject staminacameraPrefab;
	/// <summary>
	/// On a rematch this is first filled by a tag lookup, so an existing camera is reused instead
	/// of instantiating another.
	/// </summary>
	public GameObject staminaCam;
	// screens GUI ADS
	public GUIText AINameAds;
	public GUIText PlayerNameAds;
	public GUIText playerSetAds;
	public GUIText aiSetAds;
	public GUIText playerScoreAds;
	public GUIText aiScoreAds;
	// screens Remove ADS
	public GUIText AINameAdsRemoved;
	public GUIText PlayerNameAdsRemoved;
	public GUIText playerSetAdsRemoved;
	public GUIText aiSetAdsRemoved;
	public GUIText playerScoreAdsRemoved;
	public GUIText aiScoreAdsRemoved;
	//Common GUI
	public GUIText aistaminaAds;
	public GUIText playerstaminaAds;

	// screen ADS GameObject
	public GameObject AINameAdsObj;
	public GameObject PlayerNameAdsObj;
	
	public GameObject playerSetAdsObj;
	public GameObject aiSetAdsObj;
	
	public GameObject playerScoreAdsObj;
	public GameObject aiScoreAdsObj;
	
	// screen For Remove ADS
	public GameObject AINameAdsRemovedObj;
	public GameObject PlayerNameAdsRemovedObj;
	
	public GameObject playerSetAdsRemovedObj;
	public GameObject aiSetAdsRemovedObj;
	
	public GameObject playerScoreAdsRemovedObj;
	public GameObject aiScoreAdsRemovedObj;

	public GameObject AiScoreAdsBG;
	public GameObject PlayerScoreAdsBG;

	public GameObject AiScoreAdsRemovedBG;
	public GameObject PlayerScoreAdsRemovedBG;
	
	public GameObject PauseButtonAds;
	public GameObject PauseButtonAdsRemoved;



	/// <summary>
	/// Set in Start and read in doFunction when the AI serves, so Start must have run before the
	/// entry animation completes.
	/// </summary>
	GameObject ai;

	/// <summary>
	/// Runs before Start, so the Removed layout objects are already active when their labels are
	/// written.
	/// </summary>
	void Awake()
	{
		CheckInternet();
	}
			
	void Start () {
		Init();
		// Each score label is given the score value and each set label the set value, in both
		// layouts.
		playerScoreAds.guiText.text = scoreManager.instance._pscore.ToString();
		playerSetAds.guiText.text = scoreManager.instance._pset.ToString();
		aiSetAds.guiText.text =    scoreManager.instance._aiset.ToString();
		aiScoreAds.guiText.text =   scoreManager.instance._aiscore.ToString();
		PlayerNameAds.guiText.text =  gameManager.instance.PlayerName;
		AINameAds.guiText.text =    gameManager.instance.AIname;


		playerScoreAdsRemoved.guiText.text = scoreManager.instance._pscore.ToString();
		playerSetAdsRemoved.guiText.text = scoreManager.instance._pset.ToString();
		aiSetAdsRemoved.guiText.text =    scoreManager.instance._aiset.ToString();
		aiScoreAdsRemoved.guiText.text =   scoreManager.instance._aiscore.ToString();
		PlayerNameAdsRemoved.guiText.text =  gameManager.instance.PlayerName;
		AINameAdsRemoved.guiText.text =    gameManager.instance.AIname;

		// The stamina labels show the two names, not stamina values.
		aistaminaAds.guiText.text =    gameManager.instance.AIname;
		playerstaminaAds.guiText.text =    gameManager.instance.PlayerName;

		ai = AIManager.instance.ai;
		
	}
	
	/// <summary>
	/// Acts only in the Settled state, so taps during entry or exit animation are ignored. Either
	/// pause button name triggers the same path.
	/// </summary>
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{   
				if(item.name == "PauseButtonGameAds" || item.name == "PauseButtonGameAdsRemoved")
				{
				// The lookup uses the spawned popup's "(Clone)" name. While that popup exists,
				// pause is refused. The stamina bars are hidden before the pause screen loads, and
				// the pause state is set last.
				if(GameObject.Find("SetWinnerPopUp(Clone)") == null){
				scoreManager.instance.AIStaminaObj.SetActive(false);
				playerControlScript.instance.playerStaminObj.SetActive(false);
				scoreManager.instance.AIStaminaEmptyBar.SetActive(false);
				playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(false);
				_screenManager.LoadScreen("PauseScreenChallenge");
				gameManager.instance.gameStateFunction(gameManager.State.pauseState);
				}}
		}
	}
	
	/// <summary>
	/// Waiting for the entry animation means no ball is generated until the screen is in place.
	/// </summary>
	public override void OnEntryAnimationCompleted(){
		
		doFunction();
		
	}

	void doFunction(){
		int serveToss =0;
		// The lookup is by string name on this same GameObject. If the component is absent, the
		// flag writes below fail in the None, rematch and resume cases.
		TextManager textManager  = gameObject.GetComponent("TextManager") as TextManager;
		switch(gameManager.instance.gameState){
			
		case gameManager.State.None:
			staminaCam = Instantiate (staminacameraPrefab) as GameObject;
			// The int overload excludes the upper bound, so the toss is 0 or 1. A 0 calls
			// generateBallTraining; a 1 gives the serve to the AI and increments serveChange.
			serveToss =  Random.Range(0, 2);
			if(serveToss == 0)
			{
				ballGenerator.instance.generateBallTraining();
			}
			else
			{
				ballGenerator.instance.generateBallaiServe(ai.GetComponent<AIController>());
				ballGenerator.instance.serveChange++;
			}
			textManager.ischallengeText = true;
			break;
		// pauseState and giveUpState change nothing here, but scoreUpdation below still runs.
		case gameManager.State.pauseState:
			break;
		case gameManager.State.rematchState:
			staminaCam = GameObject.FindGameObjectWithTag ("staminaCamera");
			if(staminaCam == null){
				staminaCam = Instantiate (staminacameraPrefab) as GameObject;
			}
			// Re-shows the four stamina objects that the pause path hid.
			scoreManager.instance.AIStaminaObj.SetActive(true);
			playerControlScript.instance.playerStaminObj.SetActive(true);
			scoreManager.instance.AIStaminaEmptyBar.SetActive(true);
			playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(true);
			textManager.ischallengeText = true;
			serveToss =  Random.Range(0, 2);
			if(serveToss == 0)
			{
				ballGenerator.instance.generateBallTraining();
			}
			else
			{
				ballGenerator.instance.generateBallaiServe(ai.GetComponent<AIController>());
				ballGenerator.instance.serveChange++;
			}
			break;
		// A resume only restores the bars and the state. No ball is generated, unlike the None and
		// rematch cases.
		case gameManager.State.resumeState:
			scoreManager.instance.AIStaminaObj.SetActive(true);
			playerControlScript.instance.playerStaminObj.SetActive(true);
			scoreManager.instance.AIStaminaEmptyBar.SetActive(true);
			playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(true);
			textManager.ischallengeText = true;
			gameManager.instance.gameStateFunction(gameManager.State.resumeState);
			break;
		case gameManager.State.giveUpState:
			break;
		}

		// Goes through the static instance rather than the local textManager, and runs for every
		// state.
		TextManager.instance.scoreUpdation();
	}
	/// <summary>
	/// Same pause steps as the button, triggered by Escape in the Settled state.
	/// </summary>
	public override void checkUserButtonInput()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(GameObject.Find("SetWinnerPopUp(Clone)") == null){
				scoreManager.instance.AIStaminaObj.SetActive(false);
				playerControlScript.instance.playerStaminObj.SetActive(false);
				scoreManager.instance.AIStaminaEmptyBar.SetActive(false);
				playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(false);
				_screenManager.LoadScreen("PauseScreenChallenge");
				gameManager.instance.gameStateFunction(gameManager.State.pauseState);}
		}
	}

	/// <summary>
	/// Activates the two Removed backgrounds, the Removed pause button and the six Removed label
	/// objects unconditionally. Nothing is tested first, and the Ads objects are not touched.
	/// </summary>
	public void CheckInternet()
	{
			AiScoreAdsRemovedBG.SetActive(true);
			PlayerScoreAdsRemovedBG.SetActive(true);
			PauseButtonAdsRemoved.SetActive(true);
			AINameAdsRemovedObj.SetActive(true);
			PlayerNameAdsRemovedObj.SetActive(true);
			playerSetAdsRemovedObj.SetActive(true);
			aiSetAdsRemovedObj.SetActive(true);
			playerScoreAdsRemovedObj.SetActive(true);
			aiScoreAdsRemovedObj.SetActive(true);
	}
}
