using UnityEngine;
using System.Collections;
 // for handling Pop up screen according to game state 
public class PlayerVsAIScreenGUIItemsManager : GUIItemsManager 
{
	public GameObject aiPic;
	public GameObject playerPic;
	public GUIText aiName;
	public GUIText playerName;
    // Use this for initialization
    void Start () 
	{ 
		Init();
		aiPic.GetComponent<GUITexture> ().texture = gameManager.instance.AIpic;
		playerPic.GetComponent<GUITexture> ().texture = gameManager.instance.profilePlayerPic [gameManager.instance.PlayerProfilePicIndex];
		aiName.GetComponent<GUIText> ().text = gameManager.instance.AIname;
		
		// "Name" is treated as an unset name and replaced; longer names are cut to 6 characters,
		// and the cut is written back into PlayerName, not just shown.
		if(gameManager.instance.PlayerName.Equals("Name"))
		{
			gameManager.instance.PlayerName = "Player";
			playerName.GetComponent<GUIText> ().text = gameManager.instance.PlayerName;
		}
		else if(gameManager.instance.PlayerName.Length > 6)
		{
			gameManager.instance.PlayerName = gameManager.instance.PlayerName.Remove(6);
			playerName.GetComponent<GUIText> ().text = gameManager.instance.PlayerName;
		}
		else
		{
			playerName.GetComponent<GUIText> ().text = gameManager.instance.PlayerName;
		}
		
	}
	//... called after loading of the screen 
	public override void OnEntryAnimationCompleted ()
	{
		//... start coroutine function for loading next screen after some time after this screen is loaded
		StartCoroutine (PlayerVsAIfunction (.5f));
		//... calling sound state function
		SoundManager.instance.SoundStatefunction(SoundManager.soundstateInGame.gameplay);	
	}
	//... function in return Coroutine for loading next screen
	IEnumerator PlayerVsAIfunction(float yieldtime) 
	{
		// userdata holds the screen to open after the intro; the challenge mode also shows an
		// alert message first.
		yield return new WaitForSeconds (yieldtime);
		// The intro waits the given delay, 0.5 seconds here, before moving on.
		if(_screenManager.userdata == "GameAreaScreenChallenge")
		{
			InstructionManager.instance.sendInstructionReq(InstructionManager.emotion.sad,InstructionMessage.instance.challengerAlertMsg[0]);
		}
		// loading nextscreen
		_screenManager.LoadScreen(_screenManager.userdata);
	}
}
