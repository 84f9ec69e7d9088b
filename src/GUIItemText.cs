using UnityEngine;

public class GUIItemText : GUIItem {

	// Use this for initialization
	void Start () {
		// Only the item type is set here; Update does no work.
		meGUIItemType = eGUI_ITEM_TYPE.Text;

	}
	
	// Update is called once per frame
	void Update () {

	}

}
