using UnityEngine;

public class ProfunloadingScreenGUIItemsManager : GUIItemsManager {

	public GUIText evlatecHighScore;
	
	private void Start () 
	{
        Init();
		evlatecHighScore.guiText.text = gameManager.instance.evlatecHighScore.ToString();
	}
   // Event function called when any GUI Button is clicked
	public override void  OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			// if smash target button is clicked
			if(item.name == "SmashTargetButton")
			{
				SoundManager.instance.NormalButtonSoundEvent();
				// setting loading next screen name
				_screenManager.userdata ="EvlatecScreen";
				// loading screen			
				_screenManager.LoadScreen("LoadingEvlatecScreen");
			}
			//...  if stamina Shop button is clicked
			else if(item.name == "ShopButtonEvlatec")
			{
				SoundManager.instance.NormalButtonSoundEvent();
				// setting loading next screen name last screen name
				_screenManager.userdata ="EvlatecLoadingScreen";
				// loading screen			
				_screenManager.LoadScreen("ShopScreen");
			}
			//... if backbutton is clicked
			else if(item.name == "BackButtonEvlatec")
			{
				SoundManager.instance.NormalButtonSoundEvent();
				// loading screen			
				_screenManager.LoadScreen("HomeScreenButton");
			}
		}
	}
}
