/*
 * Backs the contestant detail sub-screen. The challenge screen fills it through setTexture, and
 * while Settled every press, plus Escape standing in for the close button, is forwarded to the
 * owning ScreenManager's subScreenDelegate when one is set.
 */
using UnityEngine;

public class Contestant1GUIItemsManager : GUIItemsManager {
	
	public GameObject _ContestantImageItem;
	public GUIText _rewardCoin;
	public GUIText _pDescription;
    public GUIText _matchText;
    public GUIItemButton _closeButton;
	
	// Use this for initialization
	void Start () {
	    Init();
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState==eGUI_ITEMS_MANAGER_STATE.Settled)
		{
            if (_screenManager.subScreenDelegate != null)
            {
                // Nothing is handled here; once the delegate is cleared, presses are simply
                // dropped.
                _screenManager.subScreenDelegate(item);
            }
		}
	}
	
	/// <summary>
	/// Called by the challenge screen on pre-entry. Each referenced object must carry a GUITexture
	/// or GUIText component.
	/// </summary>
	public void setTexture(Texture pTexture,string rewardText,string pdescriptText,string matchText)
	{
		_ContestantImageItem.GetComponent<GUITexture>().texture = pTexture;
		_rewardCoin.GetComponent<GUIText>().text = rewardText;
		_pDescription.GetComponent<GUIText>().text = pdescriptText;
		_matchText.GetComponent<GUIText>().text = matchText;
	}
    public override void checkUserButtonInput()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
	        if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
	        {
	            if(_screenManager.subScreenDelegate != null)
	            {
	                // The receiving delegate branches on item.name, so Escape only cancels if
	                // _closeButton is named to match the cancel branch there.
	                _screenManager.subScreenDelegate(_closeButton);
	            }
	        }
        }        
    }
}
