/*
 * Runs the in-match HUD that pauses into "PauseScreenTournament", filling the Ads and Removed
 * label layouts from scoreManager and gameManager in Start. When the entry animation completes,
 * doFunction branches on gameManager.instance.gameState and sets istournamentText. This HUD does
 * not call scoreUpdation after the switch. On a rematch it checks only its own staminaCam field,
 * not a tagged object in the scene, and it reports rematchState before generating the ball.
 */
using UnityEngine;

public class GameAreaTournamentGUIItemManager : GUIItemsManager {

	/// <summary>
	/// Instantiated on a fresh start, or on a rematch when this component's staminaCam field is
	/// null.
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
	/// Runs before Start, so the Removed objects are active when Start writes their text.
	/// </summary>
	void Awake()
	{
		CheckInternet();
	}
	// Use this for initialization
	void Start () {

		Init();
		// The set and score values go into their own labels, matching the other two HUDs.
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

		// The stamina labels get names only.
		aistaminaAds.guiText.text =    gameManager.instance.AIname;
		playerstaminaAds.guiText.text =    gameManager.instance.PlayerName;
	}
	
	
	/// <summary>
	/// The Settled check drops taps made during screen transitions.
	/// </summary>
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{ 
			if(item.name == "PauseButtonGameAds" || item.name == "PauseButtonGameAdsRemoved")
			{
				// Pausing is refused while the set-winner popup clone exists. Here the click sound
				// plays before the bars are hidden.
				if(GameObject.Find("SetWinnerPopUp(Clone)") == null){
					SoundManager.instance.NormalButtonSoundEvent();
					scoreManager.instance.AIStaminaObj.SetActive(false);
					playerControlScript.instance.playerStaminObj.SetActive(false);
					scoreManager.instance.AIStaminaEmptyBar.SetActive(false);
					playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(false);
					_screenManager.LoadScreen("PauseScreenTournament");
					gameManager.instance.gameStateFunction(gameManager.State.pauseState);}
			}
		}
	}
	
	/// <summary>
	/// Play starts only once the entry animation has ended.
	/// </summary>
	public override void OnEntryAnimationCompleted(){
		
		doFunction();
		
	}
	
	void doFunction(){
		
		// Found by string name on this GameObject. It must exist for the three active branches to
		// set istournamentText.
		TextManager textManager  = gameObject.GetComponent("TextManager") as TextManager;
		switch(gameManager.instance.gameState){
			
		// A fresh match spawns the camera, sets the text flag and generates the first ball.
		case gameManager.State.None:
			staminaCam = Instantiate (staminacameraPrefab) as GameObject;
			textManager.istournamentText = true;
			ballGenerator.instance.generateBallTraining();
			break;
		case gameManager.State.pauseState:
			break;
		case gameManager.State.rematchState:
			// Only this field is tested, unlike the tag lookup in the other game-area HUDs. A
			// camera left from an earlier screen is not detected here.
			if(staminaCam == null){
				staminaCam = Instantiate (staminacameraPrefab) as GameObject;
			}
			scoreManager.instance.AIStaminaObj.SetActive(true);
			playerControlScript.instance.playerStaminObj.SetActive(true);
			scoreManager.instance.AIStaminaEmptyBar.SetActive(true);
			playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(true);
			textManager.istournamentText = true;
			// The rematch state is reported to gameManager before the ball is generated.
			gameManager.instance.gameStateFunction(gameManager.State.rematchState);
			ballGenerator.instance.generateBallTraining();
			break;
		// A resume restores the four stamina objects and reports resumeState without generating a
		// ball.
		case gameManager.State.resumeState:
			scoreManager.instance.AIStaminaObj.SetActive(true);
			playerControlScript.instance.playerStaminObj.SetActive(true);
			scoreManager.instance.AIStaminaEmptyBar.SetActive(true);
			playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(true);
			textManager.istournamentText = true;
			gameManager.instance.gameStateFunction(gameManager.State.resumeState);
			break;
		case gameManager.State.giveUpState:
			break;
		}
	}

	/// <summary>
	/// Activates the Removed layout's backgrounds, pause button and six label objects
	/// unconditionally.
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
