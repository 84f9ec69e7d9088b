using UnityEngine;

/// <summary>
/// The daily "pick a box" bonus.
/// </summary>
public class DailyBonusHandler : MonoBehaviour
{
	public static DailyBonusHandler instance;
	public ScreenManager mainScreenManager;
	public int[] _arrData;
	public Camera _uiCamera;

	void Awake()
	{
		instance = this;
	}

	public Camera getUICamera()
	{
		return _uiCamera;
	}

	public void SendCallBack(int selectedIndex)
	{
	}
}
