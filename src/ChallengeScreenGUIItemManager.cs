/*
 * Runs the challenge-selection screen. Start marks each contestant as defeated or not from
 * ChallengerStatus and picks the matching reward text. While Settled, a contestant press fills
 * per-contestant fields, instantiates a sub-screen prefab and hooks two callbacks into its
 * ScreenManager. When the sub-screen's pre-entry callback fires, onSubScreenEntryComplete pushes
 * the portrait and texts into that sub-screen's Contestant1GUIItemsManager and stores the reward
 * as an integer. The sub-screen's buttons come back through delegateFunction, which either starts
 * a challenge match through gameManager and the loading screen, or closes the sub-screen and
 * re-enables input.
 */
using UnityEngine;

public class ChallengeScreenGUIItemManager : GUIItemsManager
{
    /// <summary>
    /// Prefab that must carry a ScreenManager; a new copy is instantiated on every contestant
    /// press.
    /// </summary>
    public GameObject SubScreenPrefab;
    /// <summary>
    /// ScreenManager of the most recently opened sub-screen. delegateFunction closes it and the
    /// Escape check tests it for null.
    /// </summary>
    ScreenManager _subScreenManager;
    public string contestant;
    public GameObject tempObj;
    int _rewardCoin;
    /// <summary>
    /// Match count passed to gameManager.challengeMode on accept; each contestant branch sets it to
    /// 3, 5 or 7.
    /// </summary>
    int noofMatch;
    Texture mContestantTexture;
    /// <summary>
    /// Reward, taunt and match-label texts shown on the sub-screen. _rText must be an integer
    /// string because onSubScreenEntryComplete parses it.
    /// </summary>
    string _rText, _dText,_mtext;
    /// <summary>
    /// Reward texts for undefeated and defeated contestants. Start copies one of each pair into
    /// _rtextfinal, so all three arrays and challengerData need at least defeatedTexture.Length
    /// entries.
    /// </summary>
    public string[] _rtextInvincible;
    public string[] _rtextDefeated;
    public string[] _rtextfinal;
    public GameObject[] defeatedTexture;
    void Start()
    {
        Init();
        // Index i pairs defeatedTexture[i] with challengerData[i] and the text arrays. The
        // contestant branches below read _rtextfinal[0] for Contestant1 up to _rtextfinal[7] for
        // Contestant8.
        for(int i=0;i<defeatedTexture.Length;i++)
        {
            // A defeated contestant gets its overlay shown and the defeated reward text; any other
            // status hides the overlay and uses the invincible text.
            if(ChallengerStatus.instance.challengerData[i].challengerstat == ChallengerStatus.challengerStatusData.challengerStat.defeated)
            {
                 defeatedTexture[i].SetActive(true);
                 _rtextfinal[i] = _rtextDefeated[i];
            }
            else
            {
                defeatedTexture[i].SetActive(false);
                _rtextfinal[i] = _rtextInvincible[i];  
            }
        }

    }
    /// <summary>
    /// Target of the sub-screen's subScreenDelegate. Contestant1GUIItemsManager forwards every
    /// press, and Escape as its close button, into this method, which branches on the item's name.
    /// </summary>
    public void delegateFunction(GUIItem item)
    {
        if (item.name == "AcceptChallengeButton")
        {
            SoundManager.instance.NormalButtonSoundEvent();
            // The contestant and match count are handed to gameManager before the sub-screen is
            // closed and the main screen moves on.
            gameManager.instance.challengeMode(contestant,noofMatch);
            _subScreenManager.closeScreenManager();
            // Clearing the delegate after closing means later presses from the closed sub-screen
            // are dropped by Contestant1GUIItemsManager instead of reaching this method.
            _subScreenManager.subScreenDelegate = null;
            _screenManager.userdata = "GameAreaScreenChallenge";
            _screenManager.LoadScreen("LoadingEvlatecScreen");
        }
        else if(item.name=="CancelButtonChallenge")
        {
            // Cancel only closes the sub-screen and turns input back on for this screen, whose
            // buttons were disabled when the sub-screen opened.
            SoundManager.instance.NormalButtonSoundEvent();
            _subScreenManager.closeScreenManager();
            _subScreenManager.subScreenDelegate = null;
            _screenManager.EnableInput();
        }
    }
    public override void  OnSelectedEvent(GUIItem item)
    {
	    // Presses are ignored unless the manager is Settled. Each contestant branch sets the name,
	    // texts and match count before opening the sub-screen, because they are only read later
	    // when the sub-screen fires its pre-entry callback.
	    if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
	    {
            if (item.name == "Contestant1Button")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                contestant = "Ivana";
                // Contestant1Button reads reward index 0 and sets noofMatch to 3. The label "Match
                // : 3" is a separate literal, so the label and noofMatch have to be kept in step
                // by hand in every branch.
                _rText = _rtextfinal[0];
                _dText = "You play like\n a baby!!!!!!!!";
                _mtext = "Match : 3";
                noofMatch = 3;
                tempObj = Instantiate(SubScreenPrefab) as GameObject;
                // Registering this pre-entry callback is what later fills the new sub-screen with
                // this contestant's data.
                tempObj.GetComponent<ScreenManager>().subScreenPreEntryDelegate = onSubScreenEntryComplete;
                // The pressed button's own GUITexture becomes the portrait on the sub-screen.
                mContestantTexture = item.GetComponent<GUITexture>().texture;
                _subScreenManager = tempObj.GetComponent<ScreenManager>();
                _subScreenManager.subScreenDelegate = delegateFunction;
                DisableAllButtons();

                _screenManager.userdata = "ChallengeScreen";
            }
            else if (item.name == "Contestant8Button")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                contestant = "Roger";
                // Contestant8Button maps to the last reward slot, index 7.
                _rText = _rtextfinal[7];
                _dText = "Dont dare to\nplay with me,\ncoward!!!";
                _mtext = "Match : 7";
                noofMatch = 7;
                DisableAllButtons();
                tempObj = Instantiate(SubScreenPrefab) as GameObject;
                tempObj.GetComponent<ScreenManager>().subScreenPreEntryDelegate = onSubScreenEntryComplete;
                mContestantTexture = item.GetComponent<GUITexture>().texture;
                _subScreenManager = tempObj.GetComponent<ScreenManager>();
                _subScreenManager.subScreenDelegate = delegateFunction;
            }

            else if (item.name == "Contestant2Button")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                contestant = "Rafael";
                _dText = "I would love\nto play with\nyou...";
                _mtext = "Match : 5";
                noofMatch = 5;
                _rText = _rtextfinal[1];
                DisableAllButtons();
                tempObj = Instantiate(SubScreenPrefab) as GameObject;
                tempObj.GetComponent<ScreenManager>().subScreenPreEntryDelegate = onSubScreenEntryComplete;
                mContestantTexture = item.GetComponent<GUITexture>().texture;
                _subScreenManager = tempObj.GetComponent<ScreenManager>();
                _subScreenManager.subScreenDelegate = delegateFunction;
            }
            else if (item.name == "Contestant3Button")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                contestant = "Rob";
                _dText = "You better be\nready for \nme...";
                _mtext = "Match : 7";
                noofMatch = 7;
                _rText = _rtextfinal[2];
                DisableAllButtons();
                tempObj = Instantiate(SubScreenPrefab) as GameObject;
                tempObj.GetComponent<ScreenManager>().subScreenPreEntryDelegate = onSubScreenEntryComplete;
                mContestantTexture = item.GetComponent<GUITexture>().texture;
                _subScreenManager = tempObj.GetComponent<ScreenManager>();
                _subScreenManager.subScreenDelegate = delegateFunction;
            }
            else if (item.name == "Contestant4Button")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                contestant = "Anna";
                _dText = "I'll anger you\nand then\nconquer you...";
                _mtext = "Match : 3";
                noofMatch = 3;
                _rText = _rtextfinal[3];
                DisableAllButtons();
                tempObj = Instantiate(SubScreenPrefab) as GameObject;
                tempObj.GetComponent<ScreenManager>().subScreenPreEntryDelegate = onSubScreenEntryComplete;
                mContestantTexture = item.GetComponent<GUITexture>().texture;
                _subScreenManager = tempObj.GetComponent<ScreenManager>();
                _subScreenManager.subScreenDelegate = delegateFunction;
            }
            else if (item.name == "Contestant5Button")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                contestant = "Stefany";
                _rText = _rtextfinal[4];
                _dText = "You think\n you're better\n than me??";
                _mtext = "Match : 5";
                noofMatch = 5;
                DisableAllButtons();
                tempObj = Instantiate(SubScreenPrefab) as GameObject;
                tempObj.GetComponent<ScreenManager>().subScreenPreEntryDelegate = onSubScreenEntryComplete;
                mContestantTexture = item.GetComponent<GUITexture>().texture;
                _subScreenManager = tempObj.GetComponent<ScreenManager>();
                _subScreenManager.subScreenDelegate = delegateFunction;
            }

            else if (item.name == "Contestant6Button")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                contestant = "VJ";
                _dText = "Go home and\nbe a family\nman!!!";
                _mtext = "Match : 7";
                noofMatch = 7;
                _rText = _rtextfinal[5];
                DisableAllButtons();
                tempObj = Instantiate(SubScreenPrefab) as GameObject;
                tempObj.GetComponent<ScreenManager>().subScreenPreEntryDelegate = onSubScreenEntryComplete;
                mContestantTexture = item.GetComponent<GUITexture>().texture;
                _subScreenManager = tempObj.GetComponent<ScreenManager>();
                _subScreenManager.subScreenDelegate = delegateFunction;
            }
            else if (item.name == "Contestant7Button")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                contestant = "Maria";
                _dText = "You run like \nhoney on ice!";
                _mtext = "Match : 5";
                noofMatch = 5;
                _rText = _rtextfinal[6];
                DisableAllButtons();
                tempObj = Instantiate(SubScreenPrefab) as GameObject;
                tempObj.GetComponent<ScreenManager>().subScreenPreEntryDelegate = onSubScreenEntryComplete;
                mContestantTexture = item.GetComponent<GUITexture>().texture;
                _subScreenManager = tempObj.GetComponent<ScreenManager>();
                _subScreenManager.subScreenDelegate = delegateFunction;
            }
            else if (item.name == "BackButtonChallenge")
            {
                // Back and Shop open no sub-screen. Shop records this screen's name in userdata
                // before loading the shop.
                SoundManager.instance.NormalButtonSoundEvent();
                _screenManager.LoadScreen("HomeScreenButton");
            }
            
            else if (item.name == "ShopButtonChallenge")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                _screenManager.userdata = "ChallengeScreen";
                _screenManager.LoadScreen("ShopScreen");
            }
	    }	
    }
    /// <summary>
    /// Runs as the sub-screen's pre-entry callback. It looks up Contestant1GUIItemsManager on the
    /// sub-screen's current items manager and passes it the portrait and texts, then stores the
    /// reward for the win screen. For example, "500" becomes 500; int.Parse throws FormatException
    /// on any text that isn't a plain integer.
    /// </summary>
    void onSubScreenEntryComplete()
    {
        tempObj.GetComponent<ScreenManager>().mcurGUIItemsManager.GetComponent<Contestant1GUIItemsManager>().setTexture(mContestantTexture, _rText,_dText,_mtext);
        scoreManager.instance.challengeRewardCoin = int.Parse(_rText);
    }
    public override void checkUserButtonInput()
    {
       if(Input.GetKeyDown(KeyCode.Escape))
       {
	        // Escape goes home only while Settled and only if _subScreenManager is null. That
	        // field is assigned on every contestant press, and delegateFunction clears only the
	        // delegate, not the field.
	        if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && _subScreenManager == null) 
            {
                Debug.Log("inside");
                SoundManager.instance.NormalButtonSoundEvent();
                _screenManager.LoadScreen("HomeScreenButton");
            }
       }
    }
}
