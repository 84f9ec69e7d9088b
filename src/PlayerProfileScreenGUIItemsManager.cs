/*
 * Shows the player profile. Start sets the avatar from the stored picture index, turns all stat
 * labels black and writes seven gameManager counters into fixed label slots. The name input field
 * stays disabled until the entry animation completes, and any settled button press disables it
 * again before loading another screen.
 */
using UnityEngine;

public class PlayerProfileScreenGUIItemsManager : GUIItemsManager 
{
	public GameObject playerPic;
	public GameObject Inputtextfield;
	public GUIText[] playerProfiletext; 
	
	void Start () 
	{ 
		Init();
		// PlayerProfilePicIndex must be a valid index into profilePlayerPic.
		playerPic.GetComponent<GUITexture> ().texture = gameManager.instance.profilePlayerPic [gameManager.instance.PlayerProfilePicIndex];
		InputTextManager textManager = Inputtextfield.GetComponent ("InputTextManager")as InputTextManager;
		textManager.enabled = false;
		for(int i =0;i< playerProfiletext.Length;i++)
		{
			playerProfiletext[i].guiText.material.color = Color.black;
		}
		// Slots 0 to 6 each hold one fixed stat, so the array needs at least seven entries in this
		// order.
		playerProfiletext [0].guiText.text = gameManager.instance.totalGamePlayed.ToString();
		playerProfiletext [1].guiText.text = gameManager.instance.tournamentWinCount.ToString();
		playerProfiletext [2].guiText.text = gameManager.instance.breakPointCount.ToString();
		playerProfiletext [3].guiText.text = gameManager.instance.rewardCoin.ToString();
		playerProfiletext [4].guiText.text = gameManager.instance.totalGameWin.ToString();
		playerProfiletext [5].guiText.text = gameManager.instance.tournamentNumPlayed.ToString();
		playerProfiletext [6].guiText.text = gameManager.instance.BreakpointSucess.ToString();
	
	}
	//... Event function called when any GUI Button is clicked
	public override void  OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			InputTextManager textManager = Inputtextfield.GetComponent ("InputTextManager") as InputTextManager;
			// This runs on every settled press, including names that match no branch.
			textManager.enabled = false;
			if (item.name == "BackButtonProfile")
			{
				_screenManager.LoadScreen("HomeScreenButton");
			}
			else if (item.name == "PlayerPictureChangeButton")
			{
				_screenManager.LoadScreen("AvatarSelectionScreen");
			}
		}
	}
	//....called after loading of the screen 
	public override void OnEntryAnimationCompleted ()
	{
		InputTextManager textManager= Inputtextfield.GetComponent ("InputTextManager") as InputTextManager;
		textManager.enabled = true;
		TextManager.instance.scoreUpdation();
	}
}
