/*
 * Runs the target-smashing game screen. Start shows the stored high score, and once the entry
 * animation ends, doFunction reads the shared gameManager state and sets up the machine's
 * smashTargetScript and the TextManager flag to match. The pause button and the Escape key both
 * work only while the manager is Settled, and both load the pause screen and set the pause state.
 */
using UnityEngine;

public class EvlatecScreenGUIItemManager : GUIItemsManager {
	
	public GUIText highScoreText;
	
	private void Start() 
	{ 
        Init();
		highScoreText.GetComponent<GUIText>().text = gameManager.instance.evlatecHighScore.ToString();
	}
		
	// Event function called when any GUI Button is clicked
	public override void  OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "PauseButtonEvlatec")
			{
				SoundManager.instance.NormalButtonSoundEvent();
				_screenManager.LoadScreen("PauseScreenEvlatec");
				gameManager.instance.gameStateFunction(gameManager.State.pauseState);	
			}
			
		}
	}
	//....Called after the loading of this screen 
	public override void OnEntryAnimationCompleted ()
	{
		doFunction();
	}
	// checks gamestate and functionality according to it.
	void doFunction()
	{
		// Both lookups use `as`, so a missing component gives null; the None, rematch and resume
		// cases then fail on it.
		TextManager textManager = gameObject.GetComponent ("TextManager") as TextManager;
		smashTargetScript smashTargetscript = gameManager.instance.machine.GetComponent ("smashTargetScript") as smashTargetScript;
		switch(gameManager.instance.gameState) 
        {
		#region None state
		// A fresh start also creates the sound object, which a rematch does not.
		case gameManager.State.None:
			smashTargetscript.enabled = true;
			textManager.isprofunText = true;
			smashTargetscript.createSoundObj();
			break;
		#endregion
		#region pasue State
		case gameManager.State.pauseState:
			break;
		#endregion
		#region rematch State
		case gameManager.State.rematchState:
			smashTargetscript.enabled = true;
			textManager.isprofunText = true;
			break;
		#endregion
		#region Resume State
		case gameManager.State.resumeState:
			// Resume sends the current state back through gameStateFunction and leaves the target
			// script as it is.
			gameManager.instance.gameStateFunction(gameManager.State.resumeState);
			textManager.isprofunText = true;
			break;
		#endregion
		#region GiveUp State
		case gameManager.State.giveUpState:
			break;
		#endregion
		default:
			break;		
		}
	}
	// keypad button inputs
	// ... esc button 
	public override void checkUserButtonInput ()
	{
		// Unlike the pause button, this path plays no button sound.
		if(Input.GetKeyDown(KeyCode.Escape) && meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			_screenManager.LoadScreen("PauseScreenEvlatec");
			gameManager.instance.gameStateFunction(gameManager.State.pauseState);	
		}
	}
}
