using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of every screen's manager. Init collects the screen's items and plays their entry animations;
/// the manager then passes Enter -> Settled -> Exiting -> ExitComplete. Taps on its buttons arrive in
/// OnSelectedEvent, and checkUserButtonInput is polled every frame.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public delegate void actionComplete();

	// Called once the exit animation has finished; set before State is switched to Exiting.
	public actionComplete onExitCompleteCallBack;
	public ScreenManager _screenManager;
	// True while the buttons are disabled, by DisableAllButtons or by the screen manager.
	public bool itemManagerInteractionDisabled;
	protected eGUI_ITEMS_MANAGER_STATE meState = eGUI_ITEMS_MANAGER_STATE.Enter;
	private List<GUIItem> mItems = new List<GUIItem>();
	private List<GUIItemButton> mTabButtons = new List<GUIItemButton>();
	private int miAnimationsRunning;
	private bool mbInitialized;

	public eGUI_ITEMS_MANAGER_STATE State
	{
		get { return meState; }
		set
		{
			meState = value;
			if (value == eGUI_ITEMS_MANAGER_STATE.Exiting)
			{
				playAnimations(true);
			}
		}
	}

	/// <summary>
	/// Collects the items this manager owns and starts their entry animations.
	/// </summary>
	protected void Init()
	{
		mItems.Clear();
		collectItems(transform);
		meState = eGUI_ITEMS_MANAGER_STATE.Enter;
		mbInitialized = true;
		playAnimations(false);
	}

	void collectItems(Transform parent)
	{
		foreach (Transform tChild in parent)
		{
			GUIItem tItem = tChild.GetComponent<GUIItem>();
			if (tItem != null && tItem._guiItemsManager == this)
			{
				mItems.Add(tItem);
			}
			collectItems(tChild);
		}
	}

	void playAnimations(bool exit)
	{
		foreach (GUIItem tItem in mItems)
		{
			MenuItemEntryAnim tAnim = tItem != null ? tItem.GetComponent<MenuItemEntryAnim>() : null;
			if (tAnim != null && tItem.gameObject.activeInHierarchy)
			{
				miAnimationsRunning++;
				if (exit)
				{
					tAnim.beginExitAnimationWithCallBack(onItemAnimationDone);
				}
				else
				{
					tAnim.beginAnimationWithCallBack(onItemAnimationDone);
				}
			}
		}
	}

	void onItemAnimationDone()
	{
		miAnimationsRunning--;
	}

	void Update()
	{
		if (mbInitialized && miAnimationsRunning <= 0)
		{
			if (meState == eGUI_ITEMS_MANAGER_STATE.Enter)
			{
				// Settled is set first, so a pop-up may start its exit from the callback.
				meState = eGUI_ITEMS_MANAGER_STATE.Settled;
				OnEntryAnimationCompleted();
			}
			else if (meState == eGUI_ITEMS_MANAGER_STATE.Exiting)
			{
				meState = eGUI_ITEMS_MANAGER_STATE.ExitComplete;
				OnExitAnimationCompleted();
				if (onExitCompleteCallBack != null)
				{
					onExitCompleteCallBack();
				}
			}
		}
		checkUserButtonInput();
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}

	public virtual void OnExitAnimationCompleted()
	{
	}

	public virtual void checkUserButtonInput()
	{
	}

	public void DisableAllButtons()
	{
		itemManagerInteractionDisabled = true;
	}

	public void EnableAllButtons()
	{
		itemManagerInteractionDisabled = false;
	}

	/// <summary>
	/// Registers the button named childName as the next tab; tabs are indexed in this order.
	/// </summary>
	protected void setAsTabButton(string childName)
	{
		foreach (GUIItem tItem in mItems)
		{
			if (tItem.name == childName && tItem is GUIItemButton)
			{
				mTabButtons.Add((GUIItemButton)tItem);
				return;
			}
		}
	}

	/// <summary>
	/// true shows tab index selected, and it then ignores taps; false gives the normal button.
	/// </summary>
	protected void setTabButtonActive(int index, bool active)
	{
		if (index < mTabButtons.Count)
		{
			mTabButtons[index].setTabSelected(active);
		}
	}
}
