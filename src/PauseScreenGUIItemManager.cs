/*
 * Handles the pause menu of Evlatec mode: give up, resume and rematch buttons, plus Escape for
 * resume and Space for rematch, all ignored until the manager is Settled. Give up and rematch both
 * leave through LoadingEvlatecScreen. userdata tells that screen whether to run the give-up path
 * or restart Evlatec mode. Entering the screen requests pause-screen ads.
 */
using UnityEngine;

/// <summary>
/// Pause screen for Evlatec mode; rematch puts the targets back and clears balls, shadows and the
/// timer sound before loading again.
/// </summary>
public class PauseScreenGUIItemManager : GUIItemsManager {
		
	/// <summary>
	/// Filled by tag searches on each rematch and only used within that call.
	/// </summary>
	GameObject[] selectforDeletion;
	GameObject[] selectfordeletionShadow;

    /// <summary>
    /// Timer sound object fetched from smashTargetScript; it is destroyed on give up and on rematch
    /// when present.
    /// </summary>
    GameObject soundtimerEvlatec;
	
	// Use this for initialization
	void Start () {
		Init ();
	}

	public override void OnSelectedEvent(GUIItem item) 
	{ 
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            Debug.Log("----- In Derived class event handle : " + item.name);
            if (item.name == "giveUpButtonEvlatec")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                // HomeScreenButton makes the loading screen switch to giveUpState and load on its
                // own; the timer sound is destroyed only after LoadScreen has been called.
                _screenManager.userdata = "HomeScreenButton";
                _screenManager.LoadScreen("LoadingEvlatecScreen");
                soundtimerEvlatec = smashTargetScript.instance.getSoundObj();
                if (soundtimerEvlatec != null)
                {
                    Destroy(soundtimerEvlatec.gameObject);
                }
               
            }
            else if (item.name == "resumeButtonEvlatec")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                _screenManager.LoadScreen("EvlatecScreen");
                gameManager.instance.gameState = gameManager.State.resumeState;
            }

            else if (item.name == "RematchButtonEvlatec")
            {
                // Exactly three targets are reset, so smashTarget needs at least three entries.
                // Each goes back to (0, 1.5, 40) at scale 0.1 by 0.1 with its evlatecBoardScript
                // disabled.
                for (int i = 0; i < 3; i++)
                {
                    smashTargetScript.instance.smashTarget[i].transform.position = new Vector3(0.0f, 1.5f, 40);
                    smashTargetScript.instance.smashTarget[i].GetComponent<evlatecBoardScript>().enabled = false;
                    smashTargetScript.instance.smashTarget[i].transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
                }
                selectforDeletion = GameObject.FindGameObjectsWithTag("Ball");
                foreach (GameObject ballgameobject in selectforDeletion)
                {
                    // ballPauseState is cleared inside the loop, so it stays untouched when no
                    // Ball-tagged object exists.
                    gameManager.instance.ballPauseState = null;
                    Destroy(ballgameobject.gameObject);
                }
                selectfordeletionShadow = GameObject.FindGameObjectsWithTag("Shadow");
                foreach (GameObject Shadowgameobject in selectfordeletionShadow)
                {
                    Destroy(Shadowgameobject.gameObject);
                }
                SoundManager.instance.NormalButtonSoundEvent();
                soundtimerEvlatec = smashTargetScript.instance.getSoundObj();
                if (soundtimerEvlatec != null)
                {
                    Destroy(soundtimerEvlatec.gameObject);
                }
                // The machine object is destroyed after the balls, shadows and timer sound.
                Destroy( gameManager.instance.machine.gameObject);
                    // The rematch state is set before LoadScreen; the loading screen then starts
                    // Evlatec mode because userdata is EvlatecScreen.
                    _screenManager.userdata = "EvlatecScreen";
                gameManager.instance.gameStateFunction( gameManager.State.rematchState);
                _screenManager.LoadScreen("LoadingEvlatecScreen");
            }
        }
	}

	public override void checkUserButtonInput(){
		// Escape does the same as the resume button.
		if (Input.GetKeyDown(KeyCode.Escape) && meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
            SoundManager.instance.NormalButtonSoundEvent();
			_screenManager.LoadScreen("EvlatecScreen");
			gameManager.instance.gameState = gameManager.State.resumeState;
		}	
		else if (Input.GetKeyDown(KeyCode.Space) && meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			// Space runs the rematch reset, but it destroys the machine first and plays the button
			// sound after the cleanup instead of before it.
			Destroy(gameManager.instance.machine.gameObject);
            for (int i = 0; i < 3; i++)
            {
                smashTargetScript.instance.smashTarget[i].transform.position = new Vector3(0.0f, 1.5f, 40);
                smashTargetScript.instance.smashTarget[i].GetComponent<evlatecBoardScript>().enabled = false;
                smashTargetScript.instance.smashTarget[i].transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
            }
			selectforDeletion = GameObject.FindGameObjectsWithTag("Ball");
			foreach(GameObject ballgameobject in selectforDeletion) {
				gameManager.instance.ballPauseState = null;
				Destroy( ballgameobject.gameObject );
			}
			selectfordeletionShadow = GameObject.FindGameObjectsWithTag("Shadow");
			foreach(GameObject Shadowgameobject in selectfordeletionShadow) {
				Destroy( Shadowgameobject.gameObject );
			}
            soundtimerEvlatec = smashTargetScript.instance.getSoundObj();
            if (soundtimerEvlatec != null)
            {
                Destroy(soundtimerEvlatec.gameObject);
            }
            SoundManager.instance.NormalButtonSoundEvent();
			_screenManager.userdata = "EvlatecScreen";
			gameManager.instance.gameStateFunction( gameManager.State.rematchState);
			_screenManager.LoadScreen("LoadingEvlatecScreen");
		}
	}
    public override void OnEntryAnimationCompleted()
    {
        // Ads are requested once the entry animation has finished.
        gameManager.instance.puaseScreenAdsCall();
    }
}
