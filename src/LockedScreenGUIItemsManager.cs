/*
 * Passes every GUIItem selected while the manager is Settled to the screen manager's
 * subScreenDelegate, if one is set; finishing the exit animation does nothing.
 */
using UnityEngine;

public class LockedScreenGUIItemsManager : GUIItemsManager
{
	
	// Use this for initialization
	void Start () {
		Init();
	}
	
	public override void OnSelectedEvent(GUIItem item) 
	{ 
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
            if (_screenManager.subScreenDelegate != null)
            {
                _screenManager.subScreenDelegate(item);
            }
		}		
	}
	
	public override void OnExitAnimationCompleted ()
	{
	}
}
