using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows one screen at a time. LoadScreen exits the current screen and instantiates the prefab of
/// that name from Resources as its child. A sub screen manager is a prefab that opens defaultScreen
/// on Start and reports its buttons through subScreenDelegate. _screenManagerGroup names the group
/// ScreenManagerHandler switches input for.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public delegate void subScreenDelegateFunction(GUIItem item);
	public delegate void subScreenPreEntryDelegateFunction();

	public subScreenDelegateFunction subScreenDelegate;
	// Runs as soon as a screen has been created, with mcurGUIItemsManager already set.
	public subScreenPreEntryDelegateFunction subScreenPreEntryDelegate;
	public string defaultScreen = "";
	// Kept across loads: where the next screen leads or where the current one came from.
	public string userdata = "";
	public string _PersistantObjectState = "";
	public string _screenManagerGroup = "mainManager";
	public GUIItemsManager mcurGUIItemsManager;
	private GameObject mCurScreen;
	private List<GameObject> mPersistantObjects = new List<GameObject>();
	private bool mbInputDisabled;
	private static List<ScreenManager> sScreenManagers = new List<ScreenManager>();

	void Awake()
	{
		sScreenManagers.Add(this);
	}

	void Start()
	{
		// A screen loaded before Start, from another object's Awake, is kept.
		if (mCurScreen == null && defaultScreen != "")
		{
			LoadScreen(defaultScreen);
		}
	}

	public static List<ScreenManager> allScreenManagers()
	{
		sScreenManagers.RemoveAll(s => s == null);
		return new List<ScreenManager>(sScreenManagers);
	}

	public void LoadScreen(string screenName)
	{
		exitCurrentScreen(false);
		GameObject tPrefab = Resources.Load(screenName) as GameObject;
		if (tPrefab == null)
		{
			Debug.Log("There is no screen " + screenName);
			return;
		}
		mCurScreen = Instantiate(tPrefab) as GameObject;
		mCurScreen.transform.parent = transform;
		mcurGUIItemsManager = mCurScreen.GetComponent<GUIItemsManager>();
		if (mcurGUIItemsManager != null)
		{
			mcurGUIItemsManager._screenManager = this;
			mcurGUIItemsManager.itemManagerInteractionDisabled = mbInputDisabled;
		}
		if (subScreenPreEntryDelegate != null)
		{
			subScreenPreEntryDelegate();
		}
	}

	/// <summary>
	/// Exits the current screen and then destroys this screen manager.
	/// </summary>
	public void closeScreenManager()
	{
		exitCurrentScreen(true);
	}

	void exitCurrentScreen(bool closeManager)
	{
		GameObject tScreen = mCurScreen;
		GUIItemsManager tManager = mcurGUIItemsManager;
		GameObject tDestroyAfter = closeManager ? gameObject : tScreen;
		mCurScreen = null;
		mcurGUIItemsManager = null;
		if (tManager != null && tManager.State != eGUI_ITEMS_MANAGER_STATE.Exiting && tManager.State != eGUI_ITEMS_MANAGER_STATE.ExitComplete)
		{
			tManager.onExitCompleteCallBack += delegate { Destroy(tDestroyAfter); };
			tManager.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		}
		else if (tDestroyAfter != null)
		{
			Destroy(tDestroyAfter);
		}
	}

	public void EnableInput()
	{
		setInput(false);
	}

	public void DisableInput()
	{
		setInput(true);
	}

	void setInput(bool disabled)
	{
		mbInputDisabled = disabled;
		if (mcurGUIItemsManager != null)
		{
			mcurGUIItemsManager.itemManagerInteractionDisabled = disabled;
		}
	}

	/// <summary>
	/// Objects that stay through screen changes until RemoveAllPersistantGameObjects.
	/// </summary>
	public void AddPersistantObject(GameObject obj)
	{
		mPersistantObjects.Add(obj);
	}

	public void RemoveAllPersistantGameObjects()
	{
		foreach (GameObject tObj in mPersistantObjects)
		{
			Destroy(tObj);
		}
		mPersistantObjects.Clear();
		_PersistantObjectState = "";
	}
}
