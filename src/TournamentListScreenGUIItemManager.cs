/*
 * Lists the tournaments, showing each one's reward, an achieved badge and its entry cost. Picking
 * a tournament charges its entry cost, records its index as the selected tournament and opens the
 * tournament screen; with too few coins it opens a "NotEnoughCoin" sub-screen whose buttons return
 * through delegateFunction. Other buttons go home or to the shop, with userdata set so the shop
 * can return here.
 */
using UnityEngine;
using System;

public class TournamentListScreenGUIItemManager : GUIItemsManager {
	public GameObject[] _gTournamentRewardCoinObj;
	public GameObject[] _gAchievedTournamentObj;
	public GUIItemText[] tournamentEnterCost;
	public GUIItemText coinText;
	public GameObject SubScreenPrefab;
	public ScreenManager _subScreenManager;
	public GameObject tempObj;
	
	public GameObject moreCoinButton;
	// Use this for initialization
	void Start () {
		Init();
		// The reward, badge and cost arrays are indexed by tournament position, so each needs at
		// least as many entries as TournamentStatusData.
		for(int i=0;i<TournamentManager.instance.TournamentStatusData.Length;i++){
			// Achieved tournaments show the already-won amount with the badge on; the rest show
			// the first-win amount with the badge off.
			if(TournamentManager.instance.TournamentStatusData[i].tournamentStatusType == TournamentManager.TournamentStatus.tournamentStatus.Achieved){
			_gTournamentRewardCoinObj[i].GetComponent<GUIText>().text = TournamentManager.instance.TournamentStatusData[i]._iWinningAmountAlreadywin.ToString();	
			_gAchievedTournamentObj[i].SetActive(true);
			}else{
			_gTournamentRewardCoinObj[i].GetComponent<GUIText>().text = TournamentManager.instance.TournamentStatusData[i]._iWinningAmountFirst.ToString();		
			_gAchievedTournamentObj[i].SetActive(false);
			}
		}
		for(int i=0;i<TournamentManager.instance.TournamentStatusData.Length;i++){
			tournamentEnterCost[i].guiText.text= TournamentManager.instance.TournamentStatusData[i]._iEnterCost.ToString() +" Coins";
		}
		moreCoinButton.SetActive(false);
	}
	
	
	public override void OnSelectedEvent(GUIItem item){
		
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled){
			
			
			
			if(item.name=="tournamentType1"){
				SoundManager.instance.NormalButtonSoundEvent();
				// With 500 coins and an entry cost of 300, the screen loads, index 0 is selected
				// and 200 coins remain.
				if(gameManager.instance.TotalCoin>=TournamentManager.instance.TournamentStatusData[0]._iEnterCost){
					_screenManager.LoadScreen("TournamentScreen");
					TournamentManager.instance.SelectedTournamentIndex = 0;
					gameManager.instance.TotalCoin-= TournamentManager.instance.TournamentStatusData[0]._iEnterCost;
					dataStorageInDeviceManager.instance.DataFromDevice(false);
				}else{
					// Too few coins leaves TotalCoin unchanged.
					buyMoreCoinScreenGeneration();
				}
			}
			
			if(item.name=="tournamentType2"){
				SoundManager.instance.NormalButtonSoundEvent();
				if(gameManager.instance.TotalCoin>=TournamentManager.instance.TournamentStatusData[1]._iEnterCost){
					_screenManager.LoadScreen("TournamentScreen");
					TournamentManager.instance.SelectedTournamentIndex = 1;
					gameManager.instance.TotalCoin-= TournamentManager.instance.TournamentStatusData[1]._iEnterCost;
					dataStorageInDeviceManager.instance.DataFromDevice(false);
				}else{
					buyMoreCoinScreenGeneration();
				}
			}else if(item.name=="backButtonTournamentList"){
				SoundManager.instance.NormalButtonSoundEvent();
				_screenManager.LoadScreen("HomeScreenButton");
			}else if(item.name=="shopButtonTournamentList"){
				SoundManager.instance.NormalButtonSoundEvent();
				// Lets the shop's back button return to this list, and persistent objects are
				// removed before the shop loads.
				_screenManager.userdata = "TournamentListScreen";
				_screenManager.RemoveAllPersistantGameObjects();			
				_screenManager.LoadScreen("ShopScreen");
			}else if(item.name=="MoreCoinButtonTournamentList"){
				buyMoreCoinScreenGeneration();		
			}
			
			
		}
	}
	
	/// <summary>
	/// Opens the coin sub-screen with delegateFunction as its callback and "NotEnoughCoin" as its
	/// default screen.
	/// </summary>
	private void buyMoreCoinScreenGeneration(){
		String defaultScreen = "NotEnoughCoin";
		tempObj = Instantiate(SubScreenPrefab) as GameObject;
		_subScreenManager = tempObj.GetComponent<ScreenManager>();
		_subScreenManager.subScreenDelegate = delegateFunction;
		_subScreenManager.defaultScreen= defaultScreen;
	}
	/// <summary>
	/// Coin-pack buttons pass their index to InAppCalling; BackButtonBuyCoin restores the group,
	/// closes the sub-screen and clears its callback.
	/// </summary>
	public void delegateFunction(GUIItem item){
		if(item.name=="BuyButton2000Coin"){
				gameManager.instance.InAppCalling(1);
			}else if(item.name=="BuyButton5000Coin"){
				gameManager.instance.InAppCalling(2);
			}else if(item.name=="BuyButton12000Coin"){
				gameManager.instance.InAppCalling(3);
			}else if(item.name=="BuyButton25000Coin"){
				gameManager.instance.InAppCalling(4);
			}else if(item.name=="BuyButton60000Coin"){
				gameManager.instance.InAppCalling(5);
			}else if(item.name=="BackButtonBuyCoin"){
				
				// Unlike the shop screens, only the "mainManager" group is restored here.
				string[] activeScreenArray = new String[1];
				activeScreenArray[0] = "mainManager";
				
				GameObject tObj = GameObject.Find("ScreenManagerHandler");
				if(tObj != null){
					tObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(activeScreenArray);	
				}
				SoundManager.instance.NormalButtonSoundEvent();
				_subScreenManager.closeScreenManager();
				_subScreenManager.subScreenDelegate = null;
			}
		dataStorageInDeviceManager.instance.DataFromDevice(false);
	}
	public override void checkUserButtonInput (){
		// Escape always goes back to the home screen.
		if ( Input.GetKeyDown (KeyCode.Escape) && meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
			SoundManager.instance.NormalButtonSoundEvent();
			_screenManager.LoadScreen("HomeScreenButton");
		}
	}
}
