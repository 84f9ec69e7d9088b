using UnityEngine;

/// <summary>
/// A tappable GUITexture. A press that starts and ends on it reports OnSelectedEvent(this) to its
/// manager; a disabled button, a disabled manager, a manager with interaction off and a selected tab
/// ignore taps.
/// </summary>
public class GUIItemButton : GUIItem
{
	public Texture2D _texNormalState;
	public Texture2D _texSelectedState;
	public Texture2D _texHoverState;
	private bool mbPressed;
	private bool mbTabSelected;

	void Update()
	{
		GUITexture tTexture = GetComponent<GUITexture>();
		if (Input.GetMouseButtonDown(0) && tTexture.HitTest(Input.mousePosition) && acceptsInput())
		{
			mbPressed = true;
			showTexture(_texSelectedState);
		}
		else if (Input.GetMouseButtonUp(0) && mbPressed)
		{
			mbPressed = false;
			showTexture(mbTabSelected ? _texSelectedState : _texNormalState);
			if (tTexture.HitTest(Input.mousePosition) && acceptsInput())
			{
				onTapped();
			}
		}
	}

	bool acceptsInput()
	{
		return _guiItemsManager != null && _guiItemsManager.enabled && !_guiItemsManager.itemManagerInteractionDisabled && !mbTabSelected;
	}

	protected virtual void onTapped()
	{
		_guiItemsManager.OnSelectedEvent(this);
	}

	/// <summary>
	/// A selected tab shows its selected texture and takes no taps.
	/// </summary>
	public void setTabSelected(bool selected)
	{
		mbTabSelected = selected;
		showTexture(selected ? _texSelectedState : _texNormalState);
	}

	public bool isTabSelected()
	{
		return mbTabSelected;
	}

	void showTexture(Texture2D texture)
	{
		if (texture != null)
		{
			GetComponent<GUITexture>().texture = texture;
		}
	}
}
