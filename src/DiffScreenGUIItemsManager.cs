/*
 * Runs the exhibition setup screen. Start stores a static instance and swaps the stadium toggle to
 * locked textures based on gameManager's stadium values. Play reads the chosen stadium from
 * PlayerPrefs and the difficulty and match values from child object names. It then loads the game
 * area through the loading screen, or, when no stadium number was resolved, opens a locked
 * sub-screen whose buttons return through delegateFunction. OnEntryAnimationCompleted runs
 * mCallBack once and then clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class DiffScreenGUIItemsManager : GUIItemsManager {

    public GUIToggleButton _Stadium;
    public Texture _StadiumLocked2;
    public Texture _StadiumLocked3;
	public delegate void callBackOnExitAnimation();
    public callBackOnExitAnimation mCallBack;
    /// <summary>
    /// Static handle set in Start; the last instance to start overwrites it.
    /// </summary>
    public static DiffScreenGUIItemsManager instance;
    /// <summary>
    /// Set by the Play branch. Each is assigned only when a matching child or saved name is found,
    /// so otherwise the value from an earlier press, or 0, remains.
    /// </summary>
    public int selectedStadium,selectedDifficulty,selectedMatch;
    public GameObject SubScreenPrefab;
    ScreenManager _subScreenManager;
    public GameObject tempObj;
	// Use this for initialization
    static Dictionary<string, int> at;
	void Start () {
    Init();
    
    instance = this;
    // Each lock swap needs both the texture and the toggle assigned. If both stadium values are 0,
    // the second call runs last.
    if (gameManager.instance.stadium2Value == 0 && _StadiumLocked3!=null && _Stadium!=null)
    {
        _Stadium.setTextureAndNameForStateName( _StadiumLocked3 , "Stadium_3" , "StadiumLocked");
    }

    if (gameManager.instance.stadium3Value == 0 && _StadiumLocked2 != null && _Stadium != null)
    {
        _Stadium.setTextureAndNameForStateName(_StadiumLocked2, "Stadium_2", "StadiumLocked");
    }
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "BackButton")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                _screenManager.LoadScreen("HomeScreenButton");
            }
            else if (item.name == "PlayButton")
            {
                // Saves the first stadium as the default on first use, so the lookup below has a
                // value to match.
                if (!PlayerPrefs.HasKey("StadiumValue"))
                {
                    PlayerPrefs.SetString("StadiumValue", "Stadium_1");
                }
                // Child names are split on '_'. For example, Difficulty_2 gives selectedDifficulty
                // 2 and Match_3 gives selectedMatch 3; a missing or non-numeric part after '_'
                // throws. A child with the Stadium prefix triggers the PlayerPrefs lookup instead.
                foreach (Transform child in transform)
                {
                    string[] split1 = child.name.Split('_');
                    switch (split1[0])
                    {
                        case "Stadium":
                            if (PlayerPrefs.GetString("StadiumValue") == "Stadium_1")
                            {
                                selectedStadium = 1;
                            }
                            else if (PlayerPrefs.GetString("StadiumValue") == "Stadium_2")
                                selectedStadium = 2;
                            else if (PlayerPrefs.GetString("StadiumValue") == "Stadium_3")
                                selectedStadium = 3;

                            break;

                        case "Difficulty":
                            selectedDifficulty = int.Parse(split1[1]);
                            break;

                        case "Match":
                            selectedMatch = int.Parse(split1[1]);
                            break;
                        default: break;
                    }
                }
                // With no stadium resolved, the LockedScreen sub-screen opens over this one, and
                // this screen's buttons stay disabled until delegateFunction calls EnableInput.
                if (selectedStadium == 0)
                {

                    string LockedScreen = "LockedScreen";
                    tempObj = Instantiate(SubScreenPrefab) as GameObject;
                    _subScreenManager = tempObj.GetComponent<ScreenManager>();
                    _subScreenManager.subScreenDelegate = delegateFunction;
                    _subScreenManager.defaultScreen = LockedScreen;
                    DisableAllButtons();

                }
                else
                {
                    // Persistent objects are removed before the loading screen is requested with
                    // the game area named in userdata.
                    _screenManager.RemoveAllPersistantGameObjects();
                    _screenManager.userdata = "GameAreaScreen";
                    _screenManager.LoadScreen("LoadingEvlatecScreen");
                    SoundManager.instance.NormalButtonSoundEvent();
                }
            }
			else if (item.name == "ShopButton")
			{
				// Shop records ExhibitionScreen in userdata and clears persistent objects before
				// loading the shop.
				_screenManager.userdata = "ExhibitionScreen";
                _screenManager.RemoveAllPersistantGameObjects();
				_screenManager.LoadScreen("ShopScreen");
				SoundManager.instance.NormalButtonSoundEvent();
			}
        }
	}
	    public override void OnEntryAnimationCompleted ()
		{
		    // The callback fires at most once per assignment, since it is set to null right after.
		    if(mCallBack != null)
		    {
			    mCallBack();
			}
			mCallBack = null;
		}
         /// <summary>
         /// Handles the locked sub-screen's buttons. Buy also sends this screen to the shop; every
         /// press, including Back, then plays the sound, closes the sub-screen, clears its delegate
         /// and re-enables input here.
         /// </summary>
         public void delegateFunction(GUIItem item)
    {
        if (item.name == "BackButtonShopLocked")
        {
        }
        else if (item.name == "BuyButtonShopLocked")
        {
            _screenManager.userdata = "ExhibitionScreen";
            _screenManager.RemoveAllPersistantGameObjects();
            _screenManager.LoadScreen("ShopScreen");
            SoundManager.instance.NormalButtonSoundEvent();
        }
        SoundManager.instance.NormalButtonSoundEvent();
        _subScreenManager.closeScreenManager();
        _subScreenManager.subScreenDelegate = null;
        _screenManager.EnableInput();
    }
}
