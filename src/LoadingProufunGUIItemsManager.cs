/*
 * Runs the loading screen that sits between other screens and picks its behaviour from the string
 * in _screenManager.userdata, which the screen that loaded it has set. Start chooses the prompt
 * texture and finds the game manager. OnEntryAnimationCompleted then either prepares a game mode,
 * or for HomeScreenButton gives up the match and loads by itself half a second later. For any
 * other value the player starts with a TapToContinue tap or with Space. Both act only once the
 * manager is Settled, and both go through gameStartFunction.
 */
using UnityEngine;
using System.Collections;

public class LoadingProufunGUIItemsManager : GUIItemsManager {
	
	private gameManager gamemanagerScr;
	public GameObject taptoPlay;
	public GameObject loadingPage;
	public Texture loadingTexture;
	public Texture LoadingWebTexture;
    public Texture ClickToStartTexture;
    private GameObject mainCam;
    public AudioClip guisound;

	// Use this for initialization
	void Start () {
		Init();
		// HomeScreenButton shows loadingTexture because no tap is expected there; the check at the
		// end of Start gives every other value ClickToStartTexture.
		if(_screenManager.userdata =="HomeScreenButton"){
			taptoPlay.GetComponent<GUITexture>().texture = loadingTexture;
		}
        // OnEntryAnimationCompleted calls into gamemanagerScr, so this lookup has to be done
        // before that callback arrives.
        gamemanagerScr = GameObject.FindGameObjectWithTag("GameController").GetComponent("gameManager") as gameManager;
        mainCam = GameObject.FindGameObjectWithTag("MainCamera");
		loadingPage.GetComponent<GUITexture>().texture = LoadingWebTexture;
		if(_screenManager.userdata != "HomeScreenButton"){
			taptoPlay.GetComponent<GUITexture>().texture = ClickToStartTexture;
		}
	}
	
	
	
	public override void OnSelectedEvent(GUIItem item) 
	{ 
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && item.name == "TapToContinue"){
			if(_screenManager.userdata != "HomeScreenButton"){
				gameStartFunction();
			}
		}
	}
	
	
	public override void OnEntryAnimationCompleted ()
	{
		// EvlatecScreen and GameAreaScreen set their mode up here but wait for the player to tap;
		// HomeScreenButton runs the give-up path and loads on its own.
		if(_screenManager.userdata == "EvlatecScreen"){
			gamemanagerScr.evlatecMode();
		}
		else if(_screenManager.userdata == "HomeScreenButton"){
			userInput.instance.traildestroy();
			gamemanagerScr.gameStateFunction(gameManager.State.giveUpState);
			StartCoroutine(DelayfunctionHomeScreen(0.5f));
		}
		else if(_screenManager.userdata == "GameAreaScreen"){
			gamemanagerScr.exhibitionMode(DiffScreenGUIItemsManager.instance.selectedStadium,DiffScreenGUIItemsManager.instance.selectedDifficulty,DiffScreenGUIItemsManager.instance.selectedMatch);
		}
	}
	
	IEnumerator DelayfunctionHomeScreen(float delayTime){
		yield return new WaitForSeconds (delayTime);
		// userdata is read again after the wait, so the load only happens if it is still
		// HomeScreenButton.
		if(_screenManager.userdata == "HomeScreenButton"){
            // The switch to the gui sound state is skipped when the main camera already has
            // guisound as its clip.
            if (mainCam.audio.clip != guisound)
            {
                SoundManager.instance.SoundStatefunction(SoundManager.soundstateInGame.gui);
            }
			_screenManager.LoadScreen(_screenManager.userdata);
		}
	}
	public override void checkUserButtonInput(){
		
		if (Input.GetKeyDown(KeyCode.Space) && meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(_screenManager.userdata != "HomeScreenButton"){
				gameStartFunction();
			}
		}	
	}
	/// <summary>
	/// EvlatecScreen loads itself by name; every other destination, including
	/// GameAreaScreenChallenge, goes to PlayerVsAIScreen.
	/// </summary>
	void gameStartFunction(){
		if( _screenManager.userdata == "EvlatecScreen"){
            SoundManager.instance.SoundStatefunction(SoundManager.soundstateInGame.evlatec);
			_screenManager.LoadScreen(_screenManager.userdata);
		}
		else{
			_screenManager.LoadScreen("PlayerVsAIScreen");
		}
		// Runs after either load, so trails are generated for the Evlatec start and the PlayerVsAI
		// start alike.
		userInput.instance.trailgeneration();
	}
}
