using UnityEngine;

public class RateAppScreenGUIItemsManager : GUIItemsManager
{
	// variable for height and width
	private static float mwidth  = 50.0f * 5;
	/// <summary>
	/// mbCancelButtonOnetime is set but never read; both buttons are gated on the OK flag only.
	/// </summary>
	private bool mbOkButtonOnetime = false;
	private bool mbCancelButtonOnetime = false;
	//... in gui block to show unity inbuit window with custome properties
	private Rect windowRect0 = new Rect ((Screen.width / 2) - 100, Screen.height / 2, mwidth, 100);
	
	void Start()
	{
		Init();
	}
	void OnGUI () 
	{
		//...unity Tag
		windowRect0 = GUI.Window (0, windowRect0, DoMyWindow, "Rate");
	}
	//...unity function to show window content
	void DoMyWindow (int windowID) 
	{
		//... to show text 
		GUI.Label (new Rect (10, 20, 1000, 50), "We would love to improve our game and\n your review will make a difference.");
		// The flag makes the 500 coin reward pay out once per screen, even if OnGUI reports more
		// clicks.
		if (GUI.Button (new Rect (20,70, 50, 20), "OK") && !mbOkButtonOnetime)
		{
			print("Got a click in window "+ windowID);
			mbOkButtonOnetime = true;
			//.. setting pref value to true
			PlayerPrefs.SetInt("IsRateAPPDone",1);
			// adding some rate point after Rate app is confirmed
			gameManager.instance.TotalCoin += 500;
			// Passing null to the delegate is how the owning screen is told to close this
			// sub-screen.
			if(_screenManager.subScreenDelegate != null)
			{
				_screenManager.subScreenDelegate(null);
			}
		}
		if (GUI.Button (new Rect (mwidth -50-20,70, 50, 20), "Cancel") && !mbOkButtonOnetime)
		{
			print("Got a click in window "+ windowID);
			mbCancelButtonOnetime = true;
			if(_screenManager.subScreenDelegate != null)
			{
				_screenManager.subScreenDelegate(null);
			}
		}
	
	}
	//... called by update  to detect keypad input for exit
	public override void checkUserButtonInput ()
	{
		// for closing window when keypad esc button is pressed
		if(Input.GetKeyDown(KeyCode.Escape) && _screenManager.subScreenDelegate != null)
		{
			_screenManager.subScreenDelegate(null);
		}
	}
}
