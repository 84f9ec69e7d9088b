/*
 * Coin purchase screen. Start hides banner ads, activates the subscreen2 group, sets the rate-app
 * tab state, shows a loading screen and requests in-app data, which is answered through
 * GetInAppData. Item presses, and Escape sent as the close button, are forwarded to the screen
 * manager's subScreenDelegate while the manager is Settled.
 */
using UnityEngine;

public class BuyMoreCoinScreenGUIItemManager : GUIItemsManager
{
    /// <summary>
    /// Static handle to the most recently awakened instance.
    /// </summary>
    static public BuyMoreCoinScreenGUIItemManager instance = null;
    public GameObject removeadsText;
   	public GUIItemButton _closeButton;
    public GUIItemText[] costs;
    private string[] ids;

    void Awake()
    {
        instance = this;
        // Product ids run parallel to costs: costs[i] shows the PlayerPrefs string stored under
        // ids[i], so costs must not have more than five entries.
        ids = new string[] { 
            "com.dumadugames.tennis2000coinsmac",
            "com.dumadugames.tennis5000coinsmac",
            "com.dumadugames.tennis12000coinsmac",
            "com.dumadugames.tennis25000coinsmac",
            "com.dumadugames.tennis60000coinsmac",
        };
    }

    void Start()
    {
        Init();

        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);

        string[] screenGroup = { "subscreen2" };
        GameObject objectScreenManagerHandler = GameObject.Find("ScreenManagerHandler");
        if (objectScreenManagerHandler != null)
        {
            ScreenManagerHandler scriptScreenManagerHandler = objectScreenManagerHandler.GetComponent<ScreenManagerHandler>();
            scriptScreenManagerHandler.SetActiveScreenManagerGroup(screenGroup);
        }

	
		setAsTabButton("RateAppButton");
        // Tab 0 is set active when IsRateAPPDone is 1; a missing key reads as 0, which leaves it
        // inactive.
        if(PlayerPrefs.GetInt("IsRateAPPDone") == 1)
		{
            setTabButtonActive(0,true);
        }
		else
		{
            setTabButtonActive(0,false);
		}
			
		
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.StartLoadingScreen, string.Empty, null);
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GetInAppData, string.Empty, new ExternalInterfaceHandler.ReceivedCallBack(GetInAppData));

    }


    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (_screenManager.subScreenDelegate != null)
            {
                _screenManager.subScreenDelegate(item);
            }
        }
    }

    /// <summary>
    /// Reactivates the cached scroll camera. On the first exit it only looks up ScrollCamera(Clone)
    /// and caches it, without calling SetActive.
    /// </summary>
    public override void OnExitAnimationCompleted()
    {
        //show scroll cam
		if(gameManager.instance.scrollCam == null)
		{
			gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
		}
		else
		{
			gameManager.instance.scrollCam.SetActive(true);
		}
    }

    /// <summary>
    /// Escape also requires interaction to be enabled. It reuses the delegate with _closeButton, so
    /// it behaves exactly like pressing close.
    /// </summary>
    public override void checkUserButtonInput()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
            {
                if(itemManagerInteractionDisabled == false)
                {
                    if (_screenManager.subScreenDelegate != null)
                    {
                        _screenManager.subScreenDelegate(_closeButton);
                    }
                }
            }
        }
    }


    public void GetInAppData(eEXTERNAL_REQ_TYPE req, string data, string result)
    {
        
        // The loading screen is closed before the result is checked, so it also closes on failure.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.StopLoadingScreen, string.Empty, null);

        if (req == eEXTERNAL_REQ_TYPE.GetInAppData)
        {
            // The result arrives as a string and only the exact text "true" counts as success. Any
            // other value hands null to the subscreen delegate instead of a pressed item.
            if (result == "true")
            {
                for (int i = 0; i < costs.Length; i++)
                {
                    costs[i].guiText.text = PlayerPrefs.GetString(ids[i]) as string;
                }
            }
            else
            {
                if (_screenManager.subScreenDelegate != null)
                {
                    _screenManager.subScreenDelegate(null);
                }
            }
        }
		
		// Runs after either branch, and also when req is another type, so buttons are re-enabled
		// however the request ends.
		EnableAllButtons();
    }



    /// <summary>
    /// Gives tab 0 the same state Start gives it when IsRateAPPDone is 1.
    /// </summary>
    public void disableRateAppButton()
    {
         
		setTabButtonActive(0,true);
    }

}
