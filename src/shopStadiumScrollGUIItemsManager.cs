/*
 * Runs the stadium shop page of a scrolling menu. Start reads the unlock flags and the current
 * stadium from gameManager to choose which buy and select buttons show, and which select button
 * wears the selected textures. OnSelectedEvent handles taps once the scroll has settled, either
 * spending coins to unlock a stadium or switching the active stadium scene. When coins fall short
 * it hides the scroll camera and opens a NotEnoughCoin sub-screen whose taps return through
 * delegateFunction, which starts in-app purchases or closes the sub-screen and restores the
 * camera. Unlocks and choices are saved through dataStorageInDeviceManager.
 */
using UnityEngine;

public class shopStadiumScrollGUIItemsManager : ScrollAndPaging{
	
	/// <summary>
	/// Prefab instantiated for the NotEnoughCoin sub-screen; tempObj and _subScreenManager keep the
	/// latest instance so delegateFunction can close it.
	/// </summary>
	public GameObject SubScreenPrefab;
		public ScreenManager _subScreenManager;
		public GameObject tempObj;
		
    public GUIText _stadium1txt;
    public GUIText _stadium2txt;
		
		public GameObject selectButtonStadium2;
		
		public GameObject selectButtonStadium3;
		
		public GameObject BuyButtonStadium2;
		public GameObject BuyButtonStadium3;
		
		public GUIItemButton _sGUIItemButtonSelectStadium2;		
		public GUIItemButton _sGUIItemButtonSelectStadium3;
		
		/// <summary>
		/// The selected* set marks the select button of the current stadium, while the select* set
		/// below marks the other one.
		/// </summary>
		public Texture selectedHoverTexture;
		public Texture selectedPressTexture;
		public Texture selectedNormalTexture;
		
		public Texture selectHoverTexture;
		public Texture selectPressTexture;
		public Texture selectNormalTexture;
		
		/// <summary>
		/// Holds the ScreenManagerHandler lookup made when the sub-screen is closed.
		/// </summary>
		private GameObject tObj;
	void Start () {
		// Scroll setup runs before the tab buttons are registered by name below.
		InitScroll();
		
		setAsTabButton("BuyButtonStadium1");
		setAsTabButton("BuyButtonStadium2");
				
		// stadium2Value gates the stadium 3 select button and tab index 1; zero means still
		// locked, so the tab is disabled and the select button hidden.
		if(gameManager.instance.stadium2Value == 0)
		{
			setTabButtonActive(1,false);
			
			selectButtonStadium3.SetActive(false);
			
		}
			else
		if(gameManager.instance.currentStadium == 3)
		{
			// With stadium 3 unlocked and current, its select button gets all three selected
			// textures so it shows as chosen.
			selectButtonStadium3.SetActive(true);
			
				_sGUIItemButtonSelectStadium3.guiTexture.texture = selectedNormalTexture;
				
				_sGUIItemButtonSelectStadium3._texNormalState = (Texture2D)selectedNormalTexture;
				_sGUIItemButtonSelectStadium3._texSelectedState = (Texture2D)selectedPressTexture;
				_sGUIItemButtonSelectStadium3._texHoverState = (Texture2D)selectedHoverTexture;
			
			BuyButtonStadium3.SetActive(false);
			
			
		}
		else
		{
			selectButtonStadium3.SetActive(true);
			BuyButtonStadium3.SetActive(false);
		}
		
		// stadium3Value likewise gates the stadium 2 select button and tab index 0.
		if(gameManager.instance.stadium3Value == 0)
		{
			setTabButtonActive(0,false);
			
			selectButtonStadium2.SetActive(false);
		}
		else		
		if(gameManager.instance.currentStadium == 2)
		{
			_sGUIItemButtonSelectStadium2.guiTexture.texture = selectedNormalTexture;
			
			_sGUIItemButtonSelectStadium2._texNormalState = (Texture2D)selectedNormalTexture;
			_sGUIItemButtonSelectStadium2._texSelectedState = (Texture2D)selectedPressTexture;
			_sGUIItemButtonSelectStadium2._texHoverState = (Texture2D)selectedHoverTexture;
			
			
			selectButtonStadium2.SetActive(true);
			BuyButtonStadium2.SetActive(false);
			
		}
		else
		{
			selectButtonStadium2.SetActive(true);	
			BuyButtonStadium2.SetActive(false);
		}
		
		
		_stadium2txt.text = "Staples Arena - With the finest \nquality of indoor stadium, \nexperience the best and only \nthe best at Staples.";
		_stadium1txt.text = "West Side Court- Playing on the \nstreets of West Side Lane on the \nhard court surface sure which will \nchallenge you.";
	}
	
public override	void OnSelectedEvent (GUIItem item)
	{
		//returning touches
   	 	if( meState == eGUI_ITEMS_MANAGER_STATE.Settled){
			
			// BuyButtonStadium1 unlocks through stadium3Value and reveals selectButtonStadium2,
			// the same pairing Start uses.
			if(item.name=="BuyButtonStadium1")
			{
				
				// Example: with 500 coins and a price of 300 the purchase succeeds and leaves 200,
				// while with 299 coins it takes the NotEnoughCoin path; an exact amount also
				// succeeds.
				if(gameManager.instance.TotalCoin>=gameManager.instance.shopStadium1CoinReq)
				{
					selectButtonStadium2.SetActive(true);
					BuyButtonStadium2.SetActive(false);
					
					// Coins are deducted before the display refresh and the save, so both see the
					// new total.
					gameManager.instance.TotalCoin-=gameManager.instance.shopStadium1CoinReq;
							
				TextManager.instance.scoreUpdation();
				
				gameManager.instance.stadium3Value = 1;
				dataStorageInDeviceManager.instance.DataFromDevice(false);
				}			
				else
 					{
						// The scroll camera is hidden while the sub-screen is open, and
						// delegateFunction turns it back on.
						gameManager.instance.scrollCam= GameObject.Find("ScrollCamera(Clone)");

		       			gameManager.instance.scrollCam.SetActive(false);  

						string temp = "NotEnoughCoin";
						
						tempObj = Instantiate(SubScreenPrefab) as GameObject;		
						_subScreenManager = tempObj.GetComponent<ScreenManager>();
						
						// Taps on the sub-screen reach delegateFunction through this delegate.
						_subScreenManager.subScreenDelegate = delegateFunction;
							
						_subScreenManager.defaultScreen = temp;
					}
				
				
			}
			// Same flow for the second buy button: it sets stadium2Value and reveals
			// selectButtonStadium3.
			if(item.name=="BuyButtonStadium2")
			{
								
				
				if(gameManager.instance.TotalCoin>=gameManager.instance.shopStadium2CoinReq)
				{
					selectButtonStadium3.SetActive(true);
					BuyButtonStadium3.SetActive(false);

					gameManager.instance.TotalCoin-=gameManager.instance.shopStadium2CoinReq;
							
				   TextManager.instance.scoreUpdation();
					
				    gameManager.instance.stadium2Value = 1;
				dataStorageInDeviceManager.instance.DataFromDevice(false);
				}			
				else
 					{
						gameManager.instance.scrollCam= GameObject.Find("ScrollCamera(Clone)");

	       				gameManager.instance.scrollCam.SetActive(false);  
						
						string temp = "NotEnoughCoin";
						
						tempObj = Instantiate(SubScreenPrefab) as GameObject;		
						_subScreenManager = tempObj.GetComponent<ScreenManager>();
						
						_subScreenManager.subScreenDelegate = delegateFunction;
							
						_subScreenManager.defaultScreen = temp;
					}
				
			}
			
			
		// Selecting stadium 2 gives stadium 3's button the unselected textures, then shows the
		// matching scene.
		if(item.name=="SelectStadium2")
			{
				
				gameManager.instance.currentStadium = 2;
				
				_sGUIItemButtonSelectStadium3.guiTexture.texture = selectNormalTexture;
				
				_sGUIItemButtonSelectStadium3._texNormalState = (Texture2D)selectNormalTexture;
				_sGUIItemButtonSelectStadium3._texSelectedState = (Texture2D)selectPressTexture;
				_sGUIItemButtonSelectStadium3._texHoverState = (Texture2D)selectHoverTexture;
					
				_sGUIItemButtonSelectStadium2._texNormalState = (Texture2D)selectedNormalTexture;
				_sGUIItemButtonSelectStadium2._texSelectedState = (Texture2D)selectedPressTexture;
				_sGUIItemButtonSelectStadium2._texHoverState = (Texture2D)selectedHoverTexture;
				
				// A null stadium3 reference is taken as not yet loaded, so the city scene is
				// loaded additively; otherwise the existing object is reactivated. Stadium1 is
				// hidden either way, and stadium2 only if it exists.
				if(gameManager.instance.stadium3 == null)
				{
				Application.LoadLevelAdditive("city");
					
				gameManager.instance.stadium1.SetActive(false);
					
				if(gameManager.instance.stadium2 != null)
					gameManager.instance.stadium2.SetActive(false);
				}
				else 
				{
					gameManager.instance.stadium3.SetActive(true);					
					gameManager.instance.stadium1.SetActive(false);
					if(gameManager.instance.stadium2 != null)
						gameManager.instance.stadium2.SetActive(false);
				}
				
				// Only this choice writes a PlayerPrefs flag; selecting stadium 3 below does not.
				PlayerPrefs.SetInt("SelectedStadium2", 1);			
				
			}
			
			
		// Mirrors the stadium 2 case, loading the stadium2 scene additively when
		// gameManager.stadium2 is null.
		if(item.name=="SelectStadium3")
			{
				
				gameManager.instance.currentStadium = 3;
				
				_sGUIItemButtonSelectStadium2.guiTexture.texture = selectNormalTexture;
				
				_sGUIItemButtonSelectStadium2._texNormalState = (Texture2D)selectNormalTexture;
				_sGUIItemButtonSelectStadium2._texSelectedState = (Texture2D)selectPressTexture;
				_sGUIItemButtonSelectStadium2._texHoverState = (Texture2D)selectHoverTexture;
				
				_sGUIItemButtonSelectStadium3._texNormalState = (Texture2D)selectedNormalTexture;
				_sGUIItemButtonSelectStadium3._texSelectedState = (Texture2D)selectedPressTexture;
				_sGUIItemButtonSelectStadium3._texHoverState = (Texture2D)selectedHoverTexture;
				if(gameManager.instance.stadium2 == null)
				{
				Application.LoadLevelAdditive("stadium2");
					
				gameManager.instance.stadium1.SetActive(false);
				
				if(gameManager.instance.stadium3 != null)
					gameManager.instance.stadium3.SetActive(false);
				}
				else 
				{
					if(gameManager.instance.stadium3 != null)
						gameManager.instance.stadium3.SetActive(false);
					
					gameManager.instance.stadium1.SetActive(false);
					gameManager.instance.stadium2.SetActive(true);
				}
				
				
			}
		}
	}
		
		/// <summary>
		/// Handles taps from the NotEnoughCoin sub-screen; a null item closes it in the same way as
		/// BackButtonBuyCoin.
		/// </summary>
		public void delegateFunction(GUIItem item)
	{        
 	  if(item == null)
	    {

		  // Makes the main and first sub-screen managers active again before this sub-screen
		  // closes.
		  string[] tActiveScreenManagerNameArray = {"mainManager", "subscreen1"};
        
		tObj = GameObject.Find("ScreenManagerHandler");
		
		if (tObj != null)        
		    tObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(tActiveScreenManagerNameArray);
		     
			SoundManager.instance.NormalButtonSoundEvent();
		    _subScreenManager.closeScreenManager();
		
		    _subScreenManager.subScreenDelegate = null;
		    
		// Looks the camera up again if the reference was lost, because SetActive is called on it
		// next.
		if(gameManager.instance.scrollCam == null)
	   		gameManager.instance.scrollCam= GameObject.Find("ScrollCamera(Clone)");

		gameManager.instance.scrollCam.SetActive(true);  

		}
			else
			if(item.name== "BuyButton2000Coin")
		{
			gameManager.instance.InAppCalling(1);

		}
		else if(item.name== "BuyButton5000Coin")
		{
			gameManager.instance.InAppCalling(2);
		}
				else if(item.name == "BuyButton12000Coin")
		{
			gameManager.instance.InAppCalling(3);
		}
				else if(item.name== "BuyButton25000Coin")
		{
			gameManager.instance.InAppCalling(4);
		}
				else if(item.name== "BuyButton60000Coin")
		{
			gameManager.instance.InAppCalling(5);
		}
				else if(item.name== "RateAppButton")
		{
			gameManager.instance.InAppCalling(6);
		}
				else if(item.name=="BackButtonBuyCoin")
		{

						string[] tActiveScreenManagerNameArray = {"mainManager", "subscreen1"};
        
		tObj = GameObject.Find("ScreenManagerHandler");
		
		if (tObj != null)        
		    tObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(tActiveScreenManagerNameArray);
		     
			SoundManager.instance.NormalButtonSoundEvent();
		    _subScreenManager.closeScreenManager();
		
		    _subScreenManager.subScreenDelegate = null;

		if(gameManager.instance.scrollCam == null)
	   		gameManager.instance.scrollCam= GameObject.Find("ScrollCamera(Clone)");

		gameManager.instance.scrollCam.SetActive(true);  

		}
		// The save runs after every branch, including the close paths and names that match
		// nothing.
		dataStorageInDeviceManager.instance.DataFromDevice(false);
		
		}

}
