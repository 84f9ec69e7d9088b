using UnityEngine;


/// <summary>
/// These are the scroll axes a GUI item allows; ScorllAll means both.
/// </summary>
public enum eScrollType{
	ScorllNone,
	ScorllVertical,
	ScorllHorizontal,
	ScorllAll
}

public enum eFadeConditions{
	NoFade,
	FadeInOnly,
	FadeOutOnly,
	FadeInAndOut
}

public enum eGUI_ITEM_TYPE
{
	Image,
	Text,
	Button
}

/// <summary>
/// Base of every item on a screen. When it wakes it takes the nearest GUIItemsManager above it as its
/// manager, unless one was set in the Inspector.
/// </summary>
public class GUIItem : MonoBehaviour
{
	public GUIItemsManager _guiItemsManager;
	protected eGUI_ITEM_TYPE meGUIItemType;
	private Rect mLayoutInset;
	private float mLayoutWidth;

	void Awake()
	{
		if (_guiItemsManager == null)
		{
			for (Transform t = transform.parent; t != null; t = t.parent)
			{
				_guiItemsManager = t.GetComponent<GUIItemsManager>();
				if (_guiItemsManager != null)
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// Keeps the texture's pixel inset in proportion to the screen width it was first laid out on.
	/// </summary>
	protected void UpdateSizeWithViewPort()
	{
		GUITexture tTexture = GetComponent<GUITexture>();
		if (tTexture == null)
		{
			return;
		}
		if (mLayoutWidth == 0)
		{
			mLayoutInset = tTexture.pixelInset;
			mLayoutWidth = Screen.width;
		}
		float tScale = Screen.width / mLayoutWidth;
		tTexture.pixelInset = new Rect(mLayoutInset.x * tScale, mLayoutInset.y * tScale, mLayoutInset.width * tScale, mLayoutInset.height * tScale);
	}
}
