/*
 * Runs the in-match HUD that pauses into "PauseScreenGamePlay". Its layout fields and Awake/Start
 * flow match the other game-area HUDs: both label layouts are filled from scoreManager and
 * gameManager. When the entry animation ends, doFunction branches on
 * gameManager.instance.gameState, and every new ball comes from generateBallTraining with no serve
 * toss. Pausing by button or Escape hides the four stamina objects and sets pauseState, unless a
 * set-winner popup exists. Only the button path plays a click sound.
 */
using UnityEngine;

public class GameAreaGUIItemManager : GUIItemsManager {
	
	/// <summary>
	/// Instantiated on a fresh start, and on a rematch when no object tagged "staminaCamera"
	/// exists.
	/// </summary>
	public GameObject staminacameraPrefab;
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
	/// Runs before Start, so the Removed layout is active before its labels are filled.
	/// </summary>
	void Awake()
	{
		CheckInternet();
	}
	void Start () {
		Init();
		// The set and score values are written into their own labels, the same way in both layouts.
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
		
		// These labels receive the names, not stamina numbers.
		aistaminaAds.guiText.text =    gameManager.instance.AIname;
		playerstaminaAds.guiText.text =    gameManager.instance.PlayerName;
		
	}
	
	/// <summary>
	/// Only the Settled state responds. Both pause button names lead to the same path.
	/// </summary>
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{   
			if(item.name == "PauseButtonGameAds" || item.name == "PauseButtonGameAdsRemoved")
			{
				// The set-winner popup is found by its clone name, and while it exists the pause
				// is skipped. The bars are hidden before the screen load, and the click sound
				// plays last.
				if(GameObject.Find("SetWinnerPopUp(Clone)") == null){
				scoreManager.instance.AIStaminaObj.SetActive(false);
				playerControlScript.instance.playerStaminObj.SetActive(false);
				scoreManager.instance.AIStaminaEmptyBar.SetActive(false);
				playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(false);
				_screenManager.LoadScreen("PauseScreenGamePlay");
				gameManager.instance.gameStateFunction(gameManager.State.pauseState);
				SoundManager.instance.NormalButtonSoundEvent();
				}}
		}
	}
	
	/// <summary>
	/// Ball generation is deferred until the entry animation has finished.
	/// </summary>
	public override void OnEntryAnimationCompleted(){
		
		doFunction();
		
	}
	
	void doFunction(){
		// Looked up by string on this GameObject. It must be present, or the None, rematch and
		// resume cases fail on the flag write.
		TextManager textManager  = gameObject.GetComponent("TextManager") as TextManager;
		switch(gameManager.instance.gameState){
			
		// A fresh match creates the stamina camera and starts play without any random serve
		// choice.
		case gameManager.State.None:
			staminaCam = Instantiate (staminacameraPrefab) as GameObject;
			ballGenerator.instance.generateBallTraining();
			textManager.isExhibitionText = true;
			break;
		case gameManager.State.pauseState:
			break;
		// The tag lookup lets an existing stamina camera survive into the rematch instead of a
		// second one being instantiated.
		case gameManager.State.rematchState:
			staminaCam = GameObject.FindGameObjectWithTag ("staminaCamera");
			if(staminaCam == null){
				staminaCam = Instantiate (staminacameraPrefab) as GameObject;
			}
			scoreManager.instance.AIStaminaObj.SetActive(true);
			playerControlScript.instance.playerStaminObj.SetActive(true);
			scoreManager.instance.AIStaminaEmptyBar.SetActive(true);
			playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(true);
			ballGenerator.instance.generateBallTraining();
			textManager.isExhibitionText = true;
			break;
		// A resume re-shows the bars and reports resumeState, but no new ball is generated.
		case gameManager.State.resumeState:
			scoreManager.instance.AIStaminaObj.SetActive(true);
			playerControlScript.instance.playerStaminObj.SetActive(true);
			scoreManager.instance.AIStaminaEmptyBar.SetActive(true);
			playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(true);
			gameManager.instance.gameStateFunction(gameManager.State.resumeState);
			textManager.isExhibitionText = true;
			break;
		case gameManager.State.giveUpState:
			break;
		}
		
		// Runs after every branch, including pause and give-up, through the static TextManager
		// instance.
		TextManager.instance.scoreUpdation();
	}
	/// <summary>
	/// Escape repeats the button's pause steps without the click sound.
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
				_screenManager.LoadScreen("PauseScreenGamePlay");
				gameManager.instance.gameStateFunction(gameManager.State.pauseState);
			}
		}
	}
	
	/// <summary>
	/// Switches on the nine Removed-layout objects with no condition checked. The Ads objects keep
	/// their scene state.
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
