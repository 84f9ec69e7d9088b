/*
 * Runs the pause menu of the challenge match: resume, give up, rematch, the coin shop and three
 * stamina top-ups paid with TotalCoin. The shop and the NotEnoughCoin notice are sub screens
 * instantiated from SubScreenPrefab. Their ScreenManager hands each selection back through
 * delegateFunction, which starts in-app calls or closes the sub screen. Escape mirrors the resume
 * button and Space mirrors the rematch button. Button selections only act while the manager is
 * Settled, and each one that does ends with DataFromDevice(false).
 */
using UnityEngine;

public class PauseScreenChallengeGUIItemManager : GUIItemsManager {
    /// <summary>
    /// Scratch value for a top-up that would pass 100: it holds the remainder needed to reach
    /// exactly 100.
    /// </summary>
    private float staminaIncrementValue;
    public GameObject SubScreenPrefab;
    /// <summary>
    /// ScreenManager of the most recently opened sub screen; each opening replaces it, and
    /// delegateFunction closes whichever one it holds.
    /// </summary>
    ScreenManager _subScreenManager = null;
    public GameObject tempObj;
    public GUIText _coinText;
	public GameObject moreCoinButton;
	// Use this for initialization
	void Start () {
		Init ();
		// Hidden as soon as the screen starts; nothing in this class shows it again.
		moreCoinButton.SetActive(false);
	}

    /// <summary>
    /// Callback given to each sub screen's ScreenManager. A null item is handled like
    /// BackButtonBuyCoin: both restore the mainManager group, close the sub screen, unhook this
    /// callback and turn the stored scroll camera back on if there is one.
    /// </summary>
    public void delegateFunction(GUIItem item)
    {
        if (item == null)
        {
            string[] arrayToSet = { "mainManager" };
            GameObject temp = GameObject.Find("ScreenManagerHandler");
            if (temp != null)
            {
                temp.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(arrayToSet);
            }
            SoundManager.instance.NormalButtonSoundEvent();
            // The delegate is cleared after closing, so the closed sub screen's manager keeps no
            // link back to this screen.
            _subScreenManager.closeScreenManager();
            _subScreenManager.subScreenDelegate = null;
            if (gameManager.instance.scrollCam != null)
            {
                gameManager.instance.scrollCam.SetActive(true);
            }
        }
        else if (item.name == "BuyButton2000Coin")
        {
            // Each shop button maps to a fixed InAppCalling index, 1 to 5 for the coin packs and 6
            // for RateAppButton; what each index does is decided in gameManager.
            gameManager.instance.InAppCalling(1);
        }
        else if (item.name == "BuyButton5000Coin")
        {
            gameManager.instance.InAppCalling(2);
        }
        else if (item.name == "BuyButton12000Coin")
        {
            gameManager.instance.InAppCalling(3);
        }
        else if (item.name == "BuyButton25000Coin")
        {
            gameManager.instance.InAppCalling(4);
        }
        else if (item.name == "BuyButton60000Coin")
        {
            gameManager.instance.InAppCalling(5);
        }
        else if (item.name == "RateAppButton")
        {
            gameManager.instance.InAppCalling(6);
        }
        else if (item.name == "BackButtonBuyCoin")
        {
            string[] arrayToSet = { "mainManager" };
            GameObject temp = GameObject.Find("ScreenManagerHandler");
            if (temp != null)
            {
                temp.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(arrayToSet);
            }
            SoundManager.instance.NormalButtonSoundEvent();
            _subScreenManager.closeScreenManager();
            _subScreenManager.subScreenDelegate = null;
            if (gameManager.instance.scrollCam != null)
            {
                gameManager.instance.scrollCam.SetActive(true);
            }
        }
        // Runs after every branch, including items that match none, so the score text is refreshed
        // and DataFromDevice(false) is called on each callback.
        TextManager.instance.scoreUpdation();
        dataStorageInDeviceManager.instance.DataFromDevice(false);
    }
	
	public override void OnSelectedEvent(GUIItem item) 
	{ 
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "giveupButtonChallenge")
            {
                // Giving up clears persistent objects, removes the stamina camera and shows both
                // stamina bars again before leaving. HomeScreenButton makes the loading screen
                // switch to giveUpState and then load the screen of that name half a second later.
                _screenManager.RemoveAllPersistantGameObjects();
                SoundManager.instance.NormalButtonSoundEvent();
                Destroy(GameObject.FindGameObjectWithTag("staminaCamera"));
                scoreManager.instance.AIStaminaObj.SetActive(true);
                playerControlScript.instance.playerStaminObj.SetActive(true);
                scoreManager.instance.AIStaminaEmptyBar.SetActive(true);
                playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(true);
                _screenManager.userdata = "HomeScreenButton";
                _screenManager.LoadScreen("LoadingEvlatecScreen");
            }
            else if (item.name == "resumeButtonChallenge")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                // Resume sets gameState directly after the load, instead of going through
                // gameStateFunction.
                _screenManager.LoadScreen("GameAreaScreenChallenge");
                gameManager.instance.gameState = gameManager.State.resumeState;

            }
            else if (item.name == "rematchButtonChallenge")
            {
                _screenManager.RemoveAllPersistantGameObjects();
                SoundManager.instance.NormalButtonSoundEvent();
                // Rematch goes through the loading screen with GameAreaScreenChallenge as
                // userdata. That screen prepares no mode on entry for this value, and a tap sends
                // it to PlayerVsAIScreen. rematchState is set here only after LoadScreen has been
                // called.
                Destroy(ballGenerator.instance.ball.gameObject);
                _screenManager.userdata = "GameAreaScreenChallenge";
                _screenManager.LoadScreen("LoadingEvlatecScreen");
                gameManager.instance.gameStateFunction(gameManager.State.rematchState);

            }
            else if (item.name == "moreCoinButtonChallenge")
            {

                string defaultScreenToSet = null;
                defaultScreenToSet = "BuyMoreCoinsScreen";
                // The sub screen's delegate and defaultScreen are set right after Instantiate,
                // when its Awake has run but its Start has not yet.
                tempObj = Instantiate(SubScreenPrefab) as GameObject;
                _subScreenManager = tempObj.GetComponent<ScreenManager>();
                _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                _subScreenManager.defaultScreen = defaultScreenToSet;
            }
            else if (item.name == "fiftystaminaButtonChallenge")
            {
                // Costs 2000 coins and adds 50 stamina, capped at 100. For example, stamina 40
                // gives 0.4 + 0.5 = 0.9, so it becomes 90; stamina 70 gives 1.2, so only 30 is
                // added and it becomes 100.
                if (gameManager.instance.TotalCoin >= 2000)
                {
                    if (((playerControlScript.instance.Playerstamina / 100f) + 0.5f) <= 1f)
                    {
                        playerControlScript.instance.Playerstamina += 50;

                    }
                    else
                    {
                        staminaIncrementValue = 100 - playerControlScript.instance.Playerstamina;
                        playerControlScript.instance.Playerstamina += staminaIncrementValue;
                    }
                    // Coins are spent and NoofStaminaBuyPause counted whether the full amount or
                    // only the remainder to 100 was added.
                    gameManager.instance.TotalCoin -= 2000;
                    TextManager.instance.scoreUpdation();
                    gameManager.instance.NoofStaminaBuyPause += 1;

                }
                else
                {
                    // Without enough coins no stamina changes; the NotEnoughCoin sub screen opens
                    // and replaces _subScreenManager.
                    string defaultScreenToSet = "NotEnoughCoin";
                    tempObj = Instantiate(SubScreenPrefab) as GameObject;
                    _subScreenManager = tempObj.GetComponent<ScreenManager>();
                    _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                    _subScreenManager.defaultScreen = defaultScreenToSet;
                }
            }
            else if (item.name == "twentyfivestaminaButtonChallenge")
            {
                // Same rule for 25 stamina at 1250 coins: stamina 80 gives 0.8 + 0.25 = 1.05, so
                // 20 is added.
                if (gameManager.instance.TotalCoin >= 1250)
                {
                    if (((playerControlScript.instance.Playerstamina / 100f) + 0.25f) <= 1f)
                    {
                        playerControlScript.instance.Playerstamina += 25;

                    }
                    else
                    {
                        staminaIncrementValue = 100 - playerControlScript.instance.Playerstamina;
                        playerControlScript.instance.Playerstamina += staminaIncrementValue;
                    }
                    gameManager.instance.TotalCoin -= 1250;
                    TextManager.instance.scoreUpdation();
                    gameManager.instance.NoofStaminaBuyPause += 1;
                }
                else
                {
                    string defaultScreenToSet = "NotEnoughCoin";
                    tempObj = Instantiate(SubScreenPrefab) as GameObject;
                    _subScreenManager = tempObj.GetComponent<ScreenManager>();
                    _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                    _subScreenManager.defaultScreen = defaultScreenToSet;
                }
            }
            else if (item.name == "tenstaminaButtonChallenge")
            {
                // Same rule for 10 stamina at 500 coins: stamina 95 gives 1.05, so 5 is added.
                if (gameManager.instance.TotalCoin >= 500)
                {
                    if (((playerControlScript.instance.Playerstamina / 100f) + 0.1f) <= 1f)
                    {
                        playerControlScript.instance.Playerstamina += 10;

                    }
                    else
                    {
                        staminaIncrementValue = 100 - playerControlScript.instance.Playerstamina;
                        playerControlScript.instance.Playerstamina += staminaIncrementValue;
                    }
                    gameManager.instance.TotalCoin -= 500;
                    TextManager.instance.scoreUpdation();
                    gameManager.instance.NoofStaminaBuyPause += 1;
                }
                else
                {
                    string defaultScreenToSet = "NotEnoughCoin";
                    tempObj = Instantiate(SubScreenPrefab) as GameObject;
                    _subScreenManager = tempObj.GetComponent<ScreenManager>();
                    _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                    _subScreenManager.defaultScreen = defaultScreenToSet;
                }
                
            }
            dataStorageInDeviceManager.instance.DataFromDevice(false);
        }
	}

	public override void checkUserButtonInput(){
		// Escape repeats the resume button and Space the rematch button, with the same steps in
		// the same order; both need the Settled state.
		if (Input.GetKeyDown(KeyCode.Escape) && meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
            SoundManager.instance.NormalButtonSoundEvent();
			_screenManager.LoadScreen("GameAreaScreenChallenge");
			gameManager.instance.gameState = gameManager.State.resumeState;
		}	
        else if (Input.GetKeyDown(KeyCode.Space) && meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			_screenManager.RemoveAllPersistantGameObjects();
            SoundManager.instance.NormalButtonSoundEvent(); 
			Destroy(ballGenerator.instance.ball.gameObject);
			_screenManager.userdata = "GameAreaScreenChallenge";
			_screenManager.LoadScreen("LoadingEvlatecScreen");
            gameManager.instance.gameStateFunction( gameManager.State.rematchState);
		}	
	}
    public override void OnEntryAnimationCompleted()
    {
        // The coin count is written when the entry animation finishes, so it shows TotalCoin as of
        // that moment; ads are requested at the same point.
        _coinText.text = gameManager.instance.TotalCoin.ToString();
        gameManager.instance.puaseScreenAdsCall();
    }
}
