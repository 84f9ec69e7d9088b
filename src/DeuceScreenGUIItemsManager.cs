/*
 * Shows the deuce text and then removes itself: once the entry animation completes, it switches
 * its own state to Exiting and destroys its GameObject when the exit callback fires.
 */
using UnityEngine;

public class DeuceScreenGUIItemsManager : GUIItemsManager {
	
	public GUIText deuceText;
    GUIItemsManager _manager;
	// Use this for initialization
	void Start () {
		Init();
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
		}
	}

    public override void OnEntryAnimationCompleted ()
	{
        // Looks up the manager of this type on its own GameObject, so the callback and the Exiting
        // state apply to this panel.
        _manager = GetComponent<DeuceScreenGUIItemsManager>();
        _manager.onExitCompleteCallBack = managerExitCallBack;
        _manager.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		
	}
    void managerExitCallBack()
        {
        Destroy (this.gameObject);
    }
}
