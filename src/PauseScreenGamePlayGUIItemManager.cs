/*
 * Runs the pause menu of the exhibition match: resume, give up, rematch, the coin shop and three
 * stamina top-ups paid with TotalCoin. The shop and NotEnoughCoin sub screens come from
 * SubScreenPrefab. Their selections return through delegateFunction, which starts in-app calls or
 * closes the sub screen and restores the mainManager group. Escape mirrors resume and Space
 * mirrors rematch, though Space orders its steps differently. Button selections act only while
 * Settled, and each one that does ends with DataFromDevice(false).
 */
using UnityEngine;

public class PauseScreenGamePlayGUIItemManager : GUIItemsManager {
    /// <summary>
    /// Holds the remainder to 100 when a top-up would go past it.
    /// </summary>
    private float staminaIncrementValue;
    public GameObject SubScreenPrefab;
    /// <summary>
    /// Manager of the last opened sub screen; each opening overwrites it, and delegateFunction
    /// closes whichever one it holds.
    /// </summary>
    ScreenManager _subScreenManager = null;
    public GameObject tempObj;
    public GUIText _coinText;
	/// <summary>
	/// Hidden each time the entry animation completes, not at Start.
	/// </summary>
	public GameObject moreCoinButton;
    
    // Use this for initialization
	void Start () {
		Init ();
	}
    /// <summary>
    /// Called by a sub screen's ScreenManager with the picked item. A null item and
    /// BackButtonBuyCoin both restore the mainManager group, close the sub screen, clear its
    /// delegate and turn on the stored scroll camera.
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
            _subScreenManager.closeScreenManager();
            _subScreenManager.subScreenDelegate = null;
            if (gameManager.instance.scrollCam != null)
            {
                gameManager.instance.scrollCam.SetActive(true);
            }
        }
        else if (item.name == "BuyButton2000Coin")
        {
            // Shop buttons map to InAppCalling indices 1 to 5, and RateAppButton maps to 6;
            // gameManager decides what each index does.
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
        // Runs after every branch, whether an item name matched or not.
        TextManager.instance.scoreUpdation();
        dataStorageInDeviceManager.instance.DataFromDevice(false);
    }
	
	public override void OnSelectedEvent(GUIItem item) 
	{ 
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled){
            if (item.name == "giveupButtonGame")
            {
                // Give up clears persistent objects, removes the stamina camera and shows both
                // stamina bars again; HomeScreenButton sends the loading screen down its give-up
                // path.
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
            else if (item.name == "resumeButtonGame")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                // Resume reloads GameAreaScreen and sets gameState directly rather than through
                // gameStateFunction.
                _screenManager.LoadScreen("GameAreaScreen");
                gameManager.instance.gameState = gameManager.State.resumeState;

            }
            else if (item.name == "rematchButtonGame")
            {
                _screenManager.RemoveAllPersistantGameObjects();
                SoundManager.instance.NormalButtonSoundEvent();
                // Rematch destroys the AI object and goes through the loading screen with
                // GameAreaScreen as userdata. On entry, that screen calls exhibitionMode with the
                // stadium, difficulty and match held by DiffScreenGUIItemsManager. rematchState is
                // set after LoadScreen here.
                Destroy(AIManager.instance.ai);
                _screenManager.userdata = "GameAreaScreen";
                _screenManager.LoadScreen("LoadingEvlatecScreen");
                gameManager.instance.gameStateFunction(gameManager.State.rematchState);

            }
            else if (item.name == "moreCoinButton")
            {

                string defaultScreenToSet = "BuyMoreCoinsScreen";
                // The delegate and defaultScreen are assigned right after Instantiate, after the
                // new object's Awake and before its Start.
                tempObj = Instantiate(SubScreenPrefab) as GameObject;
                _subScreenManager = tempObj.GetComponent<ScreenManager>();
                _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                _subScreenManager.defaultScreen = defaultScreenToSet;
            }
            else if (item.name == "fiftystaminaButton")
            {
                // Costs 2000 coins for 50 stamina, capped at 100. Stamina 30 gives 0.3 + 0.5 = 0.8
                // and becomes 80, while stamina 60 gives 1.1, so 40 is added instead.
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
                    // Coins are spent and the purchase counted whichever branch set the stamina.
                    gameManager.instance.TotalCoin -= 2000;
                    TextManager.instance.scoreUpdation();
                    gameManager.instance.NoofStaminaBuyPause += 1;

                }
                else
                {
                    // Lacking coins changes no stamina and opens the NotEnoughCoin sub screen
                    // instead.
                    string defaultScreenToSet = "NotEnoughCoin";
                    tempObj = Instantiate(SubScreenPrefab) as GameObject;
                    _subScreenManager = tempObj.GetComponent<ScreenManager>();
                    _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                    _subScreenManager.defaultScreen = defaultScreenToSet;
                }
            }
            else if (item.name == "twentyfivestaminaButton")
            {
                // 25 stamina for 1250 coins: stamina 90 gives 1.15, so 10 is added.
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
            else if (item.name == "tenstaminaButton")
            {
                // 10 stamina for 500 coins: stamina 93 gives 1.03, so 7 is added.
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
		if (Input.GetKeyDown(KeyCode.Escape) && meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
            SoundManager.instance.NormalButtonSoundEvent();
			_screenManager.LoadScreen("GameAreaScreen");
			gameManager.instance.gameState = gameManager.State.resumeState;
		}	
		else if (Input.GetKeyDown(KeyCode.Space) && meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
            // Unlike the rematch button, Space sets rematchState before LoadScreen and removes
            // persistent objects last.
            SoundManager.instance.NormalButtonSoundEvent();
			Destroy( AIManager.instance.ai);
			
			_screenManager.userdata = "GameAreaScreen";
			gameManager.instance.gameStateFunction( gameManager.State.rematchState);
			_screenManager.LoadScreen("LoadingEvlatecScreen");
			_screenManager.RemoveAllPersistantGameObjects();
		}	
	}
    public override void OnEntryAnimationCompleted()
    {
        // Coin text is set when the entry animation ends; ads are requested and the more-coins
        // button is hidden at the same time.
        _coinText.text = gameManager.instance.TotalCoin.ToString();
        gameManager.instance.puaseScreenAdsCall();
		moreCoinButton.SetActive(false);
    }
}
