/*
 * Fills and drives the result panel after a lost exhibition match. Start copies sets, scores and
 * both names from scoreManager and gameManager, and finishing the entry animation calls
 * scoreManager.adsCall. While Settled, Rematch or Space destroys the current AI object and returns
 * to the game area through the loading screen, with gameManager set to rematchState. The other
 * buttons open the shop or go home.
 */
using UnityEngine;

public class ExhibitionLostScreenGUIItemsManager : GUIItemsManager {
    public GUIText AIName;
    public GUIText PlayerName;
    public GUIText playerSet;
    public GUIText aiSet;
    public GUIText playerScore;
    public GUIText aiScore;
	
	void Start () {
		Init();	
        playerSet.guiText.text = scoreManager.instance._pset.ToString();
        playerScore.guiText.text = scoreManager.instance._pscore.ToString();
        aiSet.guiText.text = scoreManager.instance._aiset.ToString();
        aiScore.guiText.text = scoreManager.instance._aiscore.ToString();
        PlayerName.guiText.text = gameManager.instance.PlayerName;
        AIName.guiText.text = gameManager.instance.AIname;
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState==eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "RematchButtonExhibitionLost")
			{
				SoundManager.instance.NormalButtonSoundEvent();
				// The AI object held by AIManager is destroyed before the reload. The switch to
				// rematchState is made after LoadScreen has been requested.
				Destroy (AIManager.instance.ai);
				_screenManager.userdata = "GameAreaScreen";
                _screenManager.LoadScreen("LoadingEvlatecScreen");
	            gameManager.instance.gameStateFunction(gameManager.State.rematchState);
			}
			else if(item.name=="ShopbuttonExhibitionLost")
			{
				SoundManager.instance.NormalButtonSoundEvent();
            	// userdata carries this screen's name along with the shop request.
            	_screenManager.userdata = "ExhibitionLostScreen";
				_screenManager.LoadScreen("ShopScreen");
			}
			else if(item.name=="HomeButtonExhibitionLost")
			{
				SoundManager.instance.NormalButtonSoundEvent();
				// Home also goes through the loading screen, with the home screen named in
				// userdata.
				_screenManager.userdata = "HomeScreenButton";
				_screenManager.LoadScreen("LoadingEvlatecScreen");
			}
		}
	}
	
	public override void OnEntryAnimationCompleted ()
	{
	
		scoreManager.instance.adsCall();
	
	}

    public override void checkUserButtonInput()
    {
        // Space repeats the Rematch branch step for step, including destroying the AI object.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
            {
				SoundManager.instance.NormalButtonSoundEvent();
				Destroy (AIManager.instance.ai);
				_screenManager.userdata = "GameAreaScreen";
                _screenManager.LoadScreen("LoadingEvlatecScreen");
	            gameManager.instance.gameStateFunction(gameManager.State.rematchState);
            }
        }
    }
}
