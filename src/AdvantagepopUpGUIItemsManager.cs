/*
 * Popup that writes Name into the NameText label on Start, ignores selections, starts its own exit
 * as soon as its entry animation finishes, and destroys its GameObject once that exit completes.
 */
using UnityEngine;

public class AdvantagepopUpGUIItemsManager : GUIItemsManager
{
	public GameObject NameText;
	public string Name;
	private GUIItemsManager _manager;
	void Start ()
	{
		Init();
		NameText.GetComponent<GUIText>().text = Name.ToString();
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{	
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{	}
	}
	
	public override void OnEntryAnimationCompleted()
	{
		_manager = GetComponent<AdvantagepopUpGUIItemsManager>();
		_manager.onExitCompleteCallBack = managerExitCallBack;
		_manager.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
	}
	
	private void managerExitCallBack()
	{
		Destroy(gameObject);
	}
}
