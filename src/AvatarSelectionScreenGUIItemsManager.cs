/*
 * Avatar picker with eight avatar buttons. Choosing one copies that button's texture into
 * gameManager.instance.PlayerPic, records its zero-based position as PlayerProfilePicIndex, and
 * loads PlayerProfileScreen. The back button loads the same screen without changing anything.
 * Clicks are ignored unless the manager is Settled, so taps during entry or exit animations have
 * no effect.
 */
using UnityEngine;

public class AvatarSelectionScreenGUIItemsManager : GUIItemsManager
{
	/// <summary>
	/// Starts as the current profile picture and is overwritten with each chosen texture.
	/// </summary>
	private Texture playerImage;
	void Start ()
	{
		Init();
		playerImage = gameManager.instance.PlayerPic;
	}
	
	public  override void OnSelectedEvent(GUIItem item)
    {
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{   
			// Each button name maps to an index one lower than its digit, e.g. Avtar3Button stores
			// its own texture and index 2. Names are matched exactly, so a renamed button falls
			// through with no action.
			if(item.name == "Avtar1Button")
			{
				playerImage = item.GetComponent<GUITexture>().texture;
				gameManager.instance.PlayerPic = playerImage;
				gameManager.instance.PlayerProfilePicIndex = 0;
				_screenManager.LoadScreen("PlayerProfileScreen");
			}
			else if(item.name == "Avtar2Button")
			{
				playerImage = item.GetComponent<GUITexture>().texture;
				gameManager.instance.PlayerPic = playerImage;
				gameManager.instance.PlayerProfilePicIndex = 1;
				_screenManager.LoadScreen("PlayerProfileScreen");
			}
			else if(item.name == "Avtar3Button")
			{
				playerImage = item.GetComponent<GUITexture>().texture;
				gameManager.instance.PlayerPic = playerImage;
				gameManager.instance.PlayerProfilePicIndex = 2;
				_screenManager.LoadScreen("PlayerProfileScreen");
			}
			else if(item.name == "Avtar4Button")
			{
				playerImage = item.GetComponent<GUITexture>().texture;
				gameManager.instance.PlayerPic = playerImage;
				gameManager.instance.PlayerProfilePicIndex = 3;
				_screenManager.LoadScreen("PlayerProfileScreen");
			}
			else if(item.name == "Avtar5Button")
			{
				playerImage = item.GetComponent<GUITexture>().texture;
				gameManager.instance.PlayerPic = playerImage;
				gameManager.instance.PlayerProfilePicIndex = 4;
				_screenManager.LoadScreen("PlayerProfileScreen");
			}
			else if(item.name == "Avtar6Button")
			{
				playerImage = item.GetComponent<GUITexture>().texture;
				gameManager.instance.PlayerPic = playerImage;
				gameManager.instance.PlayerProfilePicIndex = 5;
				_screenManager.LoadScreen("PlayerProfileScreen");
			}
			else if(item.name == "Avtar7Button")
			{
				playerImage = item.GetComponent<GUITexture>().texture;
				gameManager.instance.PlayerPic = playerImage;
				gameManager.instance.PlayerProfilePicIndex = 6;
				_screenManager.LoadScreen("PlayerProfileScreen");
			}
			else if(item.name == "Avtar8Button")
			{
				playerImage = item.GetComponent<GUITexture>().texture;
				gameManager.instance.PlayerPic = playerImage;
				gameManager.instance.PlayerProfilePicIndex = 7;
				_screenManager.LoadScreen("PlayerProfileScreen");
			}
			else if(item.name == "BackButton")
			{
				// Back leaves PlayerPic and PlayerProfilePicIndex untouched.
				_screenManager.LoadScreen("PlayerProfileScreen");
			}
			
		}		
	}  
}
