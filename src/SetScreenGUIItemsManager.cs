using UnityEngine;

public class SetScreenGUIItemsManager : GUIItemsManager
{
	// referance of game object
	public GUIText winnerNameText;
	private GameObject ai;
	
	void Start()
	{
		Init();
		//... get ai reference
		ai = AIManager.instance.ai;
		// if the winner is the player gui text is set to the player name
		if(scoreManager.instance.winnerID == 1)
		{
			winnerNameText.text = gameManager.instance.PlayerName;
		}
		//...else the ai name is used
		else
		{
			winnerNameText.text = gameManager.instance.AIname;
		}
	}
	//...Event function called when any GUI Button is clicked	
	public override void  OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if (item.name == "TapButton")
			{
				// ... removing popup screen
				ScreenManager _subScreenManager= GameObject.Find("PopUpScreenManger(Clone)").GetComponent("ScreenManager") as ScreenManager;
				_subScreenManager.closeScreenManager();
			}
		}
	}
	public override void OnExitAnimationCompleted ()
	{
		// game state according to the serve change
		if(ballGenerator.instance.serveChange % 2 == 0)
		{
			ballGenerator.instance.generationCoroutineTrainingAI();
		}
		else
		{
			ballGenerator.instance.generateBallaiServe (ai.GetComponent<AIController>());
		}
	}
}
