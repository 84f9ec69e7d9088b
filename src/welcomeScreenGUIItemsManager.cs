/*
 * Drives the welcome screen where the player picks a profile picture. The name input script is
 * disabled at Start and enabled only once the entry animation completes. Pressing LetsPlay
 * disables input again, takes the picture index from child names, opens the home screen, and
 * stores the picture and index in gameManager before saving.
 */
using UnityEngine;

public class welcomeScreenGUIItemsManager : GUIItemsManager{

public GameObject playertextue;
public GameObject Inputtextfield;
private int PlayerIndex;

	// Use this for initialization
	void Start () {
		Init();
		SoundManager.instance.SoundStatefunction(SoundManager.soundstateInGame.gui);
		
		// Setting for InputTextManager.cs(enabled = false)
		InputTextManager _InputText = Inputtextfield.GetComponent("InputTextManager") as InputTextManager;
		_InputText.enabled = false; 
	}
	
public override	void OnSelectedEvent ( GUIItem item )
	{	
		//returning touches
   	 	if( meState == eGUI_ITEMS_MANAGER_STATE.Settled){
							
			if(item.name== "LetsPlayButton")
			{
				
				// disable the script
				InputTextManager _InputText = Inputtextfield.GetComponent("InputTextManager") as InputTextManager;
				_InputText.enabled = false;
				
             	foreach (Transform child in transform) {

						// Children named Player_<n> supply the index, and when there are several
						// the last one wins; a missing or non-numeric part after the underscore
						// makes the index lookup or int.Parse throw.
						string[] tSplit = child.name.Split('_');
	
				switch(tSplit[0])
				{
				 case "Player": 
				 	
					  	PlayerIndex = int.Parse(tSplit[1]);
					  
					  break;

				}//switch  	 	
			}
				
				_screenManager.LoadScreen("HomeScreenButton");
				
				
				//Capturing Textured Selected By Player
				gameManager.instance.PlayerPic = playertextue.guiTexture.texture;				
				
				gameManager.instance.PlayerProfilePicIndex = PlayerIndex;
				dataStorageInDeviceManager.instance.DataFromDevice(false);
			}
			
					
		}
		
	}
	
		public override void OnEntryAnimationCompleted()
	{		
		
		InputTextManager _InputText = Inputtextfield.GetComponent("InputTextManager") as InputTextManager;
		_InputText.enabled = true;	
	}


}
