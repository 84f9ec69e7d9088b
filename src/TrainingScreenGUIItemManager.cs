/*
 * Runs the training screen's pause button, which loads the pause screen, sets the pause state and
 * disables the machine script. When the entry animation finishes, only a resumeState game state
 * triggers a call; every other listed state does nothing.
 */
using UnityEngine;

public class TrainingScreenGUIItemManager : GUIItemsManager {

	// Use this for initialization
	void Start () {
		Init();
	}
	public override void OnSelectedEvent(GUIItem item){
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled){
			
			if(item.name=="PauseButton"){
				SoundManager.instance.NormalButtonSoundEvent();
				_screenManager.LoadScreen("PauseScreen");
				gameManager.instance.gameStateFunction(gameManager.State.pauseState);
				machineScripts.instance.enabled = false;
			}
		}
	}
	public override void OnEntryAnimationCompleted() {
		doFunction();
	}
	private void doFunction(){
		switch (gameManager.instance.gameState){
		case gameManager.State.None:
			break;
		case gameManager.State.pauseState:
			break;
		case gameManager.State.rematchState:
			break;
		case gameManager.State.resumeState:
			gameManager.instance.gameStateFunction(gameManager.State.resumeState);
			break;
		case gameManager.State.giveUpState:
			break;
		}
	}

}
