/*
 * Marks the item as an image, plays its own entry animation when unmanaged, and resizes it with
 * the viewport every frame.
 */
using UnityEngine;


public class GUIItemImage : GUIItem
{
	
	void Start ()
	{
			meGUIItemType = eGUI_ITEM_TYPE.Image;
		
				
	   if(_guiItemsManager == null)
		{
		MenuItemEntryAnim ent=base.gameObject.GetComponent(typeof(MenuItemEntryAnim)) as MenuItemEntryAnim;
		if(ent != null)
		{
			//do not use parent's manager
			ent.beginAnimationWithCallBack(null);
		}
		
		}

	}
	

	void Update ()
	{
	UpdateSizeWithViewPort();
		
	}

}
