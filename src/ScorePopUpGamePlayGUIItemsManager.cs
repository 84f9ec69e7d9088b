using UnityEngine;

// for entry exit Animation of screen
public class ScorePopUpGamePlayGUIItemsManager : GUIItemsManager 
{
	public GameObject scoreServer;
	public GameObject scoreReciver;
	//... GUI manager
	GUIItemsManager _manager;
	
	// Use this for initialization
	void Start () 
	{
        Init();
		scoreServer.GetComponent<GUIText>().text = scoreManager.instance.ServerScore.ToString();
		scoreReciver.GetComponent<GUIText>().text = scoreManager.instance.recieverscore.ToString();
	}
	// ...event function called when any GUI Button is clicked
	public override void  OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{	
		}
	}
	//....called after loading of the screen
	public override void OnEntryAnimationCompleted ()
	{
		// The pop-up shows the score, then starts its own exit as soon as it has appeared and
		// destroys itself when that ends.
		_manager = GetComponent<ScorePopUpGamePlayGUIItemsManager>();
		_manager.onExitCompleteCallBack = new actionComplete(managerExitCallBack);
		//...set animation to exit
		_manager.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
	}
	private void managerExitCallBack()
	{
		//...destroying screen manager
		Destroy (this.gameObject);
		
	}
}
