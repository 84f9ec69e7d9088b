using UnityEngine;

/// <summary>
/// The daily "pick a box" bonus. Once a run, as soon as the home screen is the main screen's current
/// screen, it opens BonusScreen in a sub screen manager over it; BonusScreen turns the main screen's
/// input off and reports the picked box through SendCallBack.
/// </summary>
public class DailyBonusHandler : MonoBehaviour
{
	public static DailyBonusHandler instance;
	public ScreenManager mainScreenManager;
	public GameObject _subScreenPrefab;
	// The nine box values, matched to Bonus1Value..Bonus9Value by index.
	public int[] _arrData;
	public Camera _uiCamera;
	private ScreenManager _subScreenManager;
	private bool mbShown;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if (!mbShown && mainScreenManager != null && mainScreenManager.mcurGUIItemsManager is HomeScrenGUIItemsManager)
		{
			mbShown = true;
			GameObject tObj = Instantiate(_subScreenPrefab) as GameObject;
			_subScreenManager = tObj.GetComponent<ScreenManager>();
			_subScreenManager.LoadScreen("BonusScreen");
		}
	}

	public Camera getUICamera()
	{
		return _uiCamera;
	}

	/// <summary>
	/// Pays the picked box's value (nothing for -1, closed before a pick) and gives the main screen its
	/// input back.
	/// </summary>
	public void SendCallBack(int selectedIndex)
	{
		if (selectedIndex >= 0)
		{
			gameManager.instance.CallBack(_arrData[selectedIndex]);
		}
		mainScreenManager.EnableInput();
	}
}
