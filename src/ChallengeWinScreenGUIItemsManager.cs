/*
 * Fills and drives the result panel after a won challenge. Start copies the reward coins, total
 * coins, sets, scores and both names from scoreManager and gameManager into GUIText fields, and
 * finishing the entry animation calls scoreManager.adsCall. While Settled, the buttons or Space
 * lead back to the challenge screen, to the shop, or home through the loading screen.
 */
using UnityEngine;

public class ChallengeWinScreenGUIItemsManager : GUIItemsManager {
	
	public GUIText _rewardCoin;
	public GUIText _totalCoin;
	public GUIText AIName;
    public GUIText PlayerName;
    public GUIText playerSet;
    public GUIText aiSet;
    public GUIText playerScore;
    public GUIText aiScore;
	
	void Start () {
		Init();	
		// Shows the reward that the challenge screen parsed and stored in challengeRewardCoin when
		// the contestant sub-screen opened.
		_rewardCoin.GetComponent<GUIText>().text=scoreManager.instance.challengeRewardCoin.ToString();
		_totalCoin.GetComponent<GUIText>().text=gameManager.instance.TotalCoin.ToString();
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
			// Rematch reloads the challenge screen and puts gameManager into giveUpState; the
			// Space key below does exactly the same.
			if(item.name=="RematchButtonWinChallenge")
			{
				SoundManager.instance.NormalButtonSoundEvent();
			    _screenManager.LoadScreen("ChallengeScreen");
                gameManager.instance.gameStateFunction(gameManager.State.giveUpState);
			}
			
			else if(item.name=="ShopbuttonChallengeWin")
			{
				SoundManager.instance.NormalButtonSoundEvent();
            	// userdata carries this screen's name along with the shop request.
            	_screenManager.userdata = "ChallengeWinScreen";
				_screenManager.LoadScreen("ShopScreen");
			}

			else if(item.name=="HomeButtonWinChallenge")
			{
				SoundManager.instance.NormalButtonSoundEvent();
				// Home goes through the loading screen, with the home screen named in userdata.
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
        if(Input.GetKeyDown(KeyCode.Space))
        {
            if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
            {
				SoundManager.instance.NormalButtonSoundEvent();
	        	_screenManager.LoadScreen("ChallengeScreen");
                gameManager.instance.gameStateFunction(gameManager.State.giveUpState);
            }
        }
    }
}
