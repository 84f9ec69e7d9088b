/*
 * Runs the shop's main screen with a player tab and a stadium tab, whose content is loaded into a
 * nested screen manager that is created once the entry animation finishes. A "shopmoreCoin" press
 * hides the scroll camera and opens a buy-coins sub-screen whose buttons come back through
 * delegateFunction. The back button and Escape return to the screen named in the screen manager's
 * userdata, first recreating the background persistent objects when that screen is
 * ExhibitionScreen, then clear userdata and close the nested manager.
 */
using UnityEngine;
using System;
public class ShopScreenGUIItemsManager : GUIItemsManager {
		public GameObject _SubscreenManagerPrefab;
		/// <summary>
		/// Nested manager that shows the tab content; assigned only by createSubScreen.
		/// </summary>
		ScreenManager subScreenManager;
		bool createdSubScreen;
		
		GameObject bg;
		public GameObject[] objectPrefabArray;
		public GameObject SubScreenPrefab;
		/// <summary>
		/// Manager of the buy-coins sub-screen opened by shopmoreCoin; delegateFunction closes it
		/// and clears its callback.
		/// </summary>
		public ScreenManager _subScreenManager;
		public GameObject tempObj;
		
		public GameObject moreCoinButton;
		
	GameObject tObj;
		// Use this for initialization
		void Start () {
				Init();
		// Looked up once here and reused by both close paths of delegateFunction.
		tObj = GameObject.Find("ScreenManagerHandler");
				setAsTabButton("ShopPlayerButton");
				setAsTabButton("ShopStadiumButton");
				setTabButtonActive(0,true);
				setTabButtonActive(1,false);
				moreCoinButton.SetActive(false);
		}
		
		
		/// <summary>
		/// A null item and BackButtonBuyCoin both restore the "mainManager" and "subscreen1" group,
		/// close the coin sub-screen and show the scroll camera stored when it opened; the coin
		/// buttons pass their index to InAppCalling.
		/// </summary>
		public void delegateFunction(GUIItem item){
			if (item == null){
				
				String[] activeScreenArray = new String[2];
				activeScreenArray[0] = "mainManager";
				activeScreenArray[1] = "subscreen1";
				
				
				if(tObj != null){
					tObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(activeScreenArray);	
				}
				SoundManager.instance.NormalButtonSoundEvent();
				_subScreenManager.closeScreenManager();
				_subScreenManager.subScreenDelegate = null;
				gameManager.instance.scrollCam.SetActive(true);
			}
			else if(item.name=="BuyButton2000Coin"){
				gameManager.instance.InAppCalling(1);
			}else if(item.name=="BuyButton5000Coin"){
				gameManager.instance.InAppCalling(2);
			}else if(item.name=="BuyButton12000Coin"){
				gameManager.instance.InAppCalling(3);
			}else if(item.name=="BuyButton25000Coin"){
				gameManager.instance.InAppCalling(4);
			}else if(item.name=="BuyButton60000Coin"){
				gameManager.instance.InAppCalling(5);
			}else if(item.name=="RateAppButton"){
				gameManager.instance.InAppCalling(6);
			}else if(item.name=="BackButtonBuyCoin"){
				
				String[] activeScreenArray = new String[2];
				activeScreenArray[0] = "mainManager";
				activeScreenArray[1] = "subscreen1";
				
				
				if(tObj != null){
					tObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(activeScreenArray);	
				}
				SoundManager.instance.NormalButtonSoundEvent();
				_subScreenManager.closeScreenManager();
				_subScreenManager.subScreenDelegate = null;
				gameManager.instance.scrollCam.SetActive(true);
			}
			dataStorageInDeviceManager.instance.DataFromDevice(false);
			TextManager.instance.scoreUpdation();
		}
		public override void OnSelectedEvent(GUIItem item){
				
			if (meState == eGUI_ITEMS_MANAGER_STATE.Settled){
			
				if(item.name=="ShopPlayerButton"){
						SoundManager.instance.NormalButtonSoundEvent();
						// Switching tabs loads the matching screen into the nested manager and
						// flips the two tab states so only the chosen tab is active.
						subScreenManager.LoadScreen("ShopPlayerOptionScreen");
						setTabButtonActive(0,true);
						setTabButtonActive(1,false);
		   }else if(item.name=="ShopStadiumButton"){
						SoundManager.instance.NormalButtonSoundEvent();
						subScreenManager.LoadScreen("ShopStadiumOptionsScreen");
						setTabButtonActive(0,false);
						setTabButtonActive(1,true);
		   }else if(item.name=="shopmoreCoin"){
				  	// The scroll camera is stored on gameManager so delegateFunction can show it
				  	// again on close.
				  	gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
					gameManager.instance.scrollCam.SetActive(false);
					String defaultScreen = "BuyMoreCoinsScreen";
					tempObj = Instantiate(SubScreenPrefab) as GameObject;
					_subScreenManager = tempObj.GetComponent<ScreenManager>();
					_subScreenManager.subScreenDelegate = delegateFunction;
					_subScreenManager.defaultScreen= defaultScreen;
		   }else if(item.name=="ShopBackButton"){
						SoundManager.instance.NormalButtonSoundEvent();
						// Acts only when a caller left a return screen in userdata; the tournament
						// list, for example, sets "TournamentListScreen" before loading
						// "ShopScreen".
						if (_screenManager.userdata != String.Empty) {
							// Each background prefab is instantiated at its own position and
							// registered as persistent, and the state is set to "BackGround" so a
							// later return does not add the objects twice.
							if(_screenManager.userdata=="ExhibitionScreen" && _screenManager._PersistantObjectState !="BackGround"){
								
								for(int i=0;i<objectPrefabArray.Length;i++){
							  		bg = Instantiate(objectPrefabArray[i],objectPrefabArray[i].transform.position,Quaternion.identity) as GameObject;
									_screenManager.AddPersistantObject(bg);
									_screenManager._PersistantObjectState = "BackGround";
								}
								
							}
	
							_screenManager.LoadScreen(_screenManager.userdata);
							// Cleared after loading, so a later back press with no caller-set
							// userdata does nothing.
							_screenManager.userdata = string.Empty;
							subScreenManager.closeScreenManager();
						}
		   }
			}
		}
		public override void checkUserButtonInput (){
				// Same return path as ShopBackButton, but also blocked while
				// itemManagerInteractionDisabled is set.
				if ( Input.GetKeyDown (KeyCode.Escape) && meState == eGUI_ITEMS_MANAGER_STATE.Settled && !itemManagerInteractionDisabled) {
						SoundManager.instance.NormalButtonSoundEvent();
			if (_screenManager.userdata != String.Empty ) {
				if(_screenManager.userdata=="ExhibitionScreen" && _screenManager._PersistantObjectState !="BackGround"){
			  		for(int i=0;i<objectPrefabArray.Length;i++){
								bg = Instantiate(objectPrefabArray[i],objectPrefabArray[i].transform.position,Quaternion.identity) as GameObject;
								_screenManager.AddPersistantObject(bg);
								_screenManager._PersistantObjectState = "BackGround";
							}
					}
	
				_screenManager.LoadScreen(_screenManager.userdata);
				_screenManager.userdata = string.Empty;
					subScreenManager.closeScreenManager();
				}
			}
		}
		public override void OnEntryAnimationCompleted() {
				// The flag makes repeated entry animations create the nested manager only once.
				if (!createdSubScreen) {
						createSubScreen ();
				}
		}
		private void createSubScreen (){
			// Set before the prefab check, so creation is tried once even when no prefab is
			// assigned.
			createdSubScreen = true;
			if (_SubscreenManagerPrefab != null) {
					GameObject subScreenObj = Instantiate (_SubscreenManagerPrefab) as GameObject;
					subScreenManager = subScreenObj.GetComponent<ScreenManager> ();
			}
		}
}
