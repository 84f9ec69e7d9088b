/*
 * Results screen for a lost challenge. Start fills the set, score and name labels from
 * scoreManager and gameManager, and the end of the entry animation calls scoreManager.adsCall.
 * Rematch and the Space key both play the button sound, set userdata to GameAreaScreenChallenge,
 * load LoadingEvlatecScreen and switch the game state to rematchState. The shop and home buttons
 * pass their own userdata strings.
 */
using UnityEngine;

public class ChallengeLostScreenGUIItemsManager : GUIItemsManager
{
	public GUIText AIName;
	public GUIText PlayerName;
	public GUIText playerSet;
	public GUIText aiSet;
	public GUIText playerScore;    
	public GUIText aiScore;
	void Start ()
	{
		Init();
		playerSet.guiText.text = scoreManager.instance._pset.ToString();
        playerScore.guiText.text = scoreManager.instance._pscore.ToString();
		aiSet.guiText.text = scoreManager.instance._aiset.ToString();
        aiScore.guiText.text = scoreManager.instance._aiscore.ToString();
		PlayerName.guiText.text = gameManager.instance.PlayerName;
		AIName.guiText.text = gameManager.instance.AIname;
	}
	
	public  override void OnSelectedEvent(GUIItem item)
    {
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "RematchButtonChallengeLost")
			{
				SoundManager.instance.NormalButtonSoundEvent();
				// Same steps as the Space key in checkUserButtonInput, so keep the two in step
				// when changing either.
				_screenManager.userdata="GameAreaScreenChallenge";
				_screenManager.LoadScreen("LoadingEvlatecScreen");
				gameManager.instance.gameStateFunction(gameManager.State.rematchState);
			}
			else if(item.name == "ShopbuttonChallengeLost")
			{
                SoundManager.instance.NormalButtonSoundEvent();
				// The shop is the only target that receives this screen's own name as userdata.
				_screenManager.userdata="ChallengeLostScreen";
				_screenManager.LoadScreen("ShopScreen");
			}
			else if(item.name == "HomeButtonChallengeLost")
			{
	
                SoundManager.instance.NormalButtonSoundEvent();
				// Home goes through LoadingEvlatecScreen like rematch, told apart only by the
				// userdata string.
				_screenManager.userdata="HomeScreenButton";
				_screenManager.LoadScreen("LoadingEvlatecScreen");
			}
		}		
	}
	
	public override void OnEntryAnimationCompleted()
    {
		scoreManager.instance.adsCall();
	}
	public override void checkUserButtonInput()
    {
        // Space acts only while Settled, matching the guard on button clicks.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
            {
				SoundManager.instance.NormalButtonSoundEvent();
				_screenManager.userdata="GameAreaScreenChallenge";
				_screenManager.LoadScreen("LoadingEvlatecScreen");
				gameManager.instance.gameStateFunction(gameManager.State.rematchState);
			}
		}
	}
}
