/*
 * Handles the not-enough-coins sub screen. On Start it makes subscreen2 the active screen manager
 * group, it forwards Settled selections to subScreenDelegate, and on exit it turns the scroll
 * camera back on.
 */
using UnityEngine;

public class NotEnoughCoinsGUIItemsManager : GUIItemsManager
{
	
	// Use this for initialization
	void Start () {
		Init();
		string[] arrayToSet = { "subscreen2" };
		GameObject temp = GameObject.Find("ScreenManagerHandler") ;
		if(temp != null){
			temp.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup (arrayToSet);
		}
	}
	
	public override void OnSelectedEvent(GUIItem item) 
	{ 
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(_screenManager.subScreenDelegate != null)
			{
				_screenManager.subScreenDelegate (item);
			}
		}		
	}
	
	public override void OnExitAnimationCompleted ()
	{
		// GameObject.Find only returns active objects, so this branch finds the clone only when it
		// is already active, and it does not activate it.
		if (gameManager.instance.scrollCam == null) {
						gameManager.instance.scrollCam =GameObject.Find ("ScrollCamera(Clone)");
				} else {
						gameManager.instance.scrollCam.SetActive (true);
				}
	}
}
