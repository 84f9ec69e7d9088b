using UnityEngine;

/// <summary>
/// A screen whose page is seen through its own camera. InitScroll does what Init does and creates the
/// page's ScrollCamera, which goes with the page.
/// </summary>
public class ScrollAndPaging : GUIItemsManager
{
	protected void InitScroll()
	{
		Init();
		GameObject tCamera = Instantiate(Resources.Load("ScrollCamera")) as GameObject;
		tCamera.transform.parent = transform;
	}
}
