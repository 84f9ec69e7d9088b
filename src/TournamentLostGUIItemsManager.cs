/*
 * Forwards each selection made while settled to the screen manager's subScreenDelegate, if one is
 * set.
 */
using UnityEngine;

public class TournamentLostGUIItemsManager : GUIItemsManager {

	// Use this for initialization
	void Start () {
		Init();
	}
	
	
	public override void OnSelectedEvent(GUIItem item){
		
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager.subScreenDelegate != null){
			_screenManager.subScreenDelegate(item);
		}
	}
	
}
