using UnityEngine;

/// <summary>
/// Handles the tournament pause screen: give up, resume, rematch, buying coins and buying stamina
/// with coins, plus the coin shop sub-screen opened from here.
/// </summary>
public class PauseScreenTournamentGUIItemManager : GUIItemsManager 
{	
	//varibale shop screen
	public GameObject SubScreenPrefab;
	private ScreenManager _subScreenManager;
	public GameObject tempObj;
	//variable for stamina incrementValue
	private float staminaIncrementValue;
	
	public GUIText _coinText;
	public GameObject moreCoinButton;
	//tournament variable
	TournamentDelegate tournamentdelegate;
	
	private void Start() 
	{ 
        Init();
		_coinText.text = gameManager.instance.TotalCoin.ToString ();
		tournamentdelegate = Camera.main.GetComponent("TournamentDelegate") as TournamentDelegate; 
		moreCoinButton.SetActive (false);
	}
	// for handling shop screen button input
	public void delegateFunction(GUIItem item)
	{
		//... if item is null it will close screenManager		
		if(item == null)
		{
			// Closing the sub-screen hands input back to the main screen manager group before the
			// sub-screen is torn down.
			string[] options = {"mainManager"};
			// Getting set ScreenManagerHandler Group
			GameObject objScreenManager = GameObject.Find("ScreenManagerHandler");
			if(objScreenManager != null)
			{
				objScreenManager.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(options);
			}
			SoundManager.instance.NormalButtonSoundEvent ();
			_subScreenManager.closeScreenManager();
			// Clearing the delegate stops a later close from calling back into this handler.
			_subScreenManager.subScreenDelegate=null;
			//.....if condition for Scroll camera is on 
			if(gameManager.instance.scrollCam != null)
			{
				gameManager.instance.scrollCam.SetActive(true);
			}
			
		}
		// Handling buttons on BuyMoreCoinsScreen		
		else if (item.name == "BuyButton2000Coin")
		{
			// The numbers 1 to 6 are pack indices passed to InAppCalling; the button name alone
			// decides which one is used.
			gameManager.instance.InAppCalling (1);
		}
		else if (item.name == "BuyButton5000Coin")
		{
			gameManager.instance.InAppCalling (2);
		}
		else if (item.name == "BuyButton12000Coin")
		{
			gameManager.instance.InAppCalling (3);
		}
		else if (item.name == "BuyButton25000Coin")
		{
			gameManager.instance.InAppCalling (4);
		}
		else if (item.name == "BuyButton60000Coin")
		{
			gameManager.instance.InAppCalling (5);
		}
		else if (item.name == "RateAppButton")
		{
			gameManager.instance.InAppCalling (6);
		}
		else if (item.name == "BackButtonBuyCoin")
		{
			string[] options = {"mainManager"};
			// Getting set ScreenManagerHandler Group
			GameObject objScreenManager = GameObject.Find("ScreenManagerHandler");
			if(objScreenManager != null)
			{
				objScreenManager.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(options);
			}
			SoundManager.instance.NormalButtonSoundEvent ();
			_subScreenManager.closeScreenManager();
			_subScreenManager.subScreenDelegate=null;
			//.....if condition for Scroll camera is on 
			if(gameManager.instance.scrollCam != null)
			{
				gameManager.instance.scrollCam.SetActive(true);
			}
		}
		// Runs after every sub-screen button, including the close path, so the coin display and
		// stored data follow any purchase.
		TextManager.instance.scoreUpdation();
		dataStorageInDeviceManager.instance.DataFromDevice (false);
	}
	//..... event function called when any GUI Button is clicked
	public override void  OnSelectedEvent(GUIItem item)
	{
		// Input is ignored while the screen is still animating in or out.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			Debug.Log("----- In Derived class event handle : " + item.name);
			// ....if giveup button is pressed
			if (item.name == "giveupButtonTournament")
			{
				SoundManager.instance.NormalButtonSoundEvent ();
				// The stamina camera is destroyed and both stamina bars are re-enabled before
				// leaving, so the next match starts with them visible.
				Destroy(GameObject.FindGameObjectWithTag ("staminaCamera"));
				scoreManager.instance.AIStaminaObj.SetActive(true);
				playerControlScript.instance.playerStaminObj.SetActive(true);
				
				scoreManager.instance.AIStaminaEmptyBar.SetActive(true);
				playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(true);
				
				// loading loding HomeScreenButton Screen				
				_screenManager.userdata = "HomeScreenButton";
				_screenManager.LoadScreen("LoadingEvlatecScreen");
				
				tournamentdelegate.destroyTournament();
				
				GameObject[] obj = GameObject.FindGameObjectsWithTag("CrossObj");
				foreach (GameObject instance in obj) 
				{
					Destroy(instance);
				}
			}
			// ....if resume is pressed
			else if (item.name == "resumeButtonTournament")
			{
				SoundManager.instance.NormalButtonSoundEvent ();
				_screenManager.LoadScreen("GameAreaScreenTournament");
				// changing game state
				gameManager.instance.gameState = gameManager.State.resumeState;	
				
			}
			//....if ReMatch Button is presssed
			else if (item.name == "rematchButtonTournament")
			{
				SoundManager.instance.NormalButtonSoundEvent ();
				// The rematch starts a fresh rally, so the current ball is removed before the
				// loading screen runs.
				Destroy (ballGenerator.instance.ball.gameObject);
				_screenManager.userdata = "GameAreaScreenTournament";
				// loading loding  Screen				
				_screenManager.LoadScreen ("LoadingEvlatecScreen");
				//change game state
				gameManager.instance.gameState = gameManager.State.rematchState;	
			}
			// calling buy more coins screen
			else if (item.name == "moreCoinButtonTournament")
			{ 
				string setScreen = "BuyMoreCoinsScreen";
				// Each press builds a new sub-screen from the prefab; tempObj and
				// _subScreenManager always point at the newest one.
				tempObj =  Instantiate( SubScreenPrefab )as GameObject;
				_subScreenManager =tempObj.GetComponent<ScreenManager>();
				_subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);	
				_subScreenManager.defaultScreen = setScreen;
			}
			  //if fifty percentage stamina buy button is clicked
			else if (item.name == "fiftystaminaButtonTournament")   
			{ 
				//if stamina can be incremented by 50 percentage
				if(gameManager.instance.TotalCoin >= 2000)
				{
					// Stamina is on a 0 to 100 scale; the divide by 100 turns it into a fraction
					// so the +50 can be tested against a full bar.
					if(( playerControlScript.instance.Playerstamina/100.00f + .50f) <= 1.00f)
					{
						playerControlScript.instance.Playerstamina += 50.00f;
					}
					else
					{	
						// Near the top the buy only fills to 100, so 70 stamina gains 30, but the
						// full 2000 coins are still charged.
						staminaIncrementValue = (100.00f)- playerControlScript.instance.Playerstamina;
						playerControlScript.instance.Playerstamina += staminaIncrementValue; 
					}
					// Coins are only taken after the stamina change, and only when the balance
					// covers the price, so TotalCoin never goes below zero here.
					gameManager.instance.TotalCoin -= 2000;	
					TextManager.instance.scoreUpdation();
					
					// Counts every stamina purchase made from the pause screen, capped or not.
					gameManager.instance.NoofStaminaBuyPause +=1;
				}
				// if stamina cannot be incremented then show popup not enough cash
				else{
					string setScreen = "NotEnoughCoin";
					tempObj =  Instantiate( SubScreenPrefab )as GameObject;
					_subScreenManager =tempObj.GetComponent<ScreenManager>();
					_subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);	
					_subScreenManager.defaultScreen = setScreen;
				}
			}
				// if twentyfive percentage stamina buy button is clicked
			else if (item.name == "twentyfivestaminaButtonTournament")
			{
				//.....if stamina can be incremented by 25 percentage
				if(gameManager.instance.TotalCoin >= 1250)
				{
			 		// Same capping rule as the 50 percent buy: 90 stamina gains only 10 for 1250
			 		// coins.
			 		if(( playerControlScript.instance.Playerstamina/100 + .25f) <= 1)
					{
						playerControlScript.instance.Playerstamina += 25;
					}
					else
					{
						staminaIncrementValue = 100- playerControlScript.instance.Playerstamina;
						playerControlScript.instance.Playerstamina += staminaIncrementValue; 
					}
					gameManager.instance.TotalCoin -= 1250;	
					TextManager.instance.scoreUpdation();
					
					gameManager.instance.NoofStaminaBuyPause +=1;
				}
				// if stamina cannot be incremented then show popup not enough Coin
				else{
					string setScreen = "NotEnoughCoin";
					tempObj =  Instantiate( SubScreenPrefab )as GameObject;
					_subScreenManager =tempObj.GetComponent<ScreenManager>();
					_subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);	
					_subScreenManager.defaultScreen = setScreen;
				}
			}
			//... if ten percentage stamina buy button is clicked
			else if (item.name == "tenstaminaButtonTournament")
			{
				//... if stamina can be incremented by 10 percentage
				if(gameManager.instance.TotalCoin >= 500)
				{
					// At 95 stamina this adds 5 and still charges 500 coins.
					if(( playerControlScript.instance.Playerstamina/100 + .1f) <= 1)
					{
						playerControlScript.instance.Playerstamina += 10;
					}
					else
					{
						staminaIncrementValue = 100- playerControlScript.instance.Playerstamina;
						playerControlScript.instance.Playerstamina += staminaIncrementValue; 
					}
					gameManager.instance.TotalCoin -= 500;	
					TextManager.instance.scoreUpdation();
					
					gameManager.instance.NoofStaminaBuyPause +=1;
				}
				// ... if stamina cannot be incremented then show popup not enough cash
				else{
					string setScreen = "NotEnoughCoin";
					tempObj =  Instantiate( SubScreenPrefab )as GameObject;
					_subScreenManager =tempObj.GetComponent<ScreenManager>();
					_subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);	
					_subScreenManager.defaultScreen = setScreen;
				}
			}
			// data saving in device
			dataStorageInDeviceManager.instance.DataFromDevice (false);
		}
	}
	// keypad esc button function
	public override void checkUserButtonInput ()
	{
		//...  if esc button is pressed
		if(Input.GetKeyDown(KeyCode.Escape) && meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			SoundManager.instance.NormalButtonSoundEvent();
			_screenManager.LoadScreen("GameAreaScreenTournament");
			// changing game state
			gameManager.instance.gameState = gameManager.State.resumeState;	
		}
		//...  if space bar button is pressed
		else if(Input.GetKeyDown(KeyCode.Space) && meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			// Unlike the rematch button, the space bar path also clears persistent objects and
			// sets state through gameStateFunction.
			_screenManager.RemoveAllPersistantGameObjects();
			SoundManager.instance.NormalButtonSoundEvent ();
			Destroy (ballGenerator.instance.ball.gameObject);
			// loading tournament game area
			_screenManager.userdata = "GameAreaScreenTournament";
			_screenManager.LoadScreen("LoadingEvlatecScreen");
			//... change game state
			gameManager.instance.gameStateFunction(gameManager.State.rematchState);
		}
	}
	 //.... called after loading of the screen in this work for ads call
	public override void OnEntryAnimationCompleted ()
	{
		gameManager.instance.puaseScreenAdsCall();
	}
}
