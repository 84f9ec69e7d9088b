/*
 * Runs the shop screen where the player raises three stats, power, speed and stamina, each shown
 * as a bar of five segments. Start copies the three levels from gameManager, lights that many
 * segments, reads each stat's next price from buyCoinReq indexed by its level, and turns off the
 * buy tab of any stat already at 5. OnSelectedEvent either spends coins on the next level or, when
 * coins fall short, hides the scroll camera and opens a "NotEnoughCoin" sub-screen whose button
 * presses come back through delegateFunction. Both handlers finish by refreshing the score text or
 * calling DataFromDevice(false) on the shared device storage manager.
 */
using UnityEngine;
using System;

public class ShopPlayerScrollGUIItemManager : ScrollAndPaging {
		public GameObject SubScreenPrefab;
		public ScreenManager _subScreenManager;
		public GameObject tempObj;
		public GameObject[] ShopPlayerPower;
		public GameObject[] ShopPlayerSpeed;
		public GameObject[] ShopPlayerStamina;
		public GameObject playerPic;
		/// <summary>
		/// Loop counter in Start; in OnSelectedEvent it holds the current level of the stat being
		/// bought, which indexes both its segment array and buyCoinReq.
		/// </summary>
		int i;
		/// <summary>
		/// Power, speed and stamina levels copied from gameManager in Start; each is compared
		/// against 5, the segment count the loops below assume.
		/// </summary>
		int k;
	int l;
	int m;
	int j;
		public GameObject powerCoinText;
		public GameObject speedCoinText;
		public GameObject staminaCoinText;
	GameObject tObj;
		// Use this for initialization
		void  Start (){
				InitScroll();
				gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
				k = gameManager.instance.shopPlayerPowerBarValue;
				l = gameManager.instance.ShopPlayerSpeedBarValue;
				m = gameManager.instance.ShopPlayerStaminaBarValue;
		
				// Lights the first k power segments and hides the rest of the five; with k = 2,
				// segments 0 and 1 show and 2 to 4 are hidden. Speed and stamina repeat the
				// pattern with l and m.
				for (i = 0; i < k; i++) {
						ShopPlayerPower [i].SetActive (true);	
				}
		
				for (i = k; i < 5; i++) {
						ShopPlayerPower [i].SetActive (false);	
				}
		
				for (i = 0; i < l; i++) {
						ShopPlayerSpeed [i].SetActive (true);	
				}
		
				for (i = l; i < 5; i++) {
						ShopPlayerSpeed [i].SetActive (false);	
				}
		
				for (i = 0; i < m; i++) {
						ShopPlayerStamina [i].SetActive (true);	
				}
		
				for (i = m; i < 5; i++) {
						ShopPlayerStamina [i].SetActive (false);	
				}
				// The three prices are refreshed only when every level is at most 4, because
				// buyCoinReq is indexed by level; with power at 2 the shown power price is
				// buyCoinReq[2].
				if (k <= 4 && l <= 4 && m <= 4) {
						gameManager.instance.shopPlayerCoinReq = ((gameManager.instance.buyCoinReq [k]));
						gameManager.instance.shopSpeedCoinReq = ((gameManager.instance.buyCoinReq [l]));
						gameManager.instance.shopStaminaCoinReq = ((gameManager.instance.buyCoinReq [m]));
				}
				playerPic.GetComponent<GUITexture>().texture = gameManager.instance.profilePlayerPic [gameManager.instance.PlayerProfilePicIndex];
				// Registered in power, speed, stamina order; the setTabButtonActive calls below
				// use indexes 0, 1 and 2 in that same order.
				setAsTabButton ("powerBuyButton");
				setAsTabButton ("speedBuyButton");
				setAsTabButton ("staminaBuyButton");
				// A stat at level 5 (all bought) has its buy tab and price text turned off here.
				if (k == 5) {
						setTabButtonActive (0, false);
						powerCoinText.SetActive (false);
				}
				if (l == 5) {
						setTabButtonActive (1, false);
						speedCoinText.SetActive (false);
				}
				if (m == 5) {
						setTabButtonActive (2, false);
						staminaCoinText.SetActive (false);
				}
		}
		public override void OnSelectedEvent(GUIItem item){
				
			// Selections are ignored unless the manager state is Settled.
			if (meState == eGUI_ITEMS_MANAGER_STATE.Settled){
				if(item.name=="powerBuyButton"){
					// Worked purchase: at level 2 with enough coins, segment 2 lights, the level
					// becomes 3, buyCoinReq[2] is taken from TotalCoin and the next price becomes
					// buyCoinReq[3].
					i = gameManager.instance.shopPlayerPowerBarValue;
					if (gameManager.instance.shopPlayerPowerBarValue <= 4) {
					if(gameManager.instance.TotalCoin>=gameManager.instance.buyCoinReq[i]){
							ShopPlayerPower [i].SetActive (true);
							gameManager.instance.shopPlayerPowerBarValue++;
						gameManager.instance.TotalCoin-=gameManager.instance.buyCoinReq[i];
						// Buying from level 4 leaves the level at 5, so the price is not read past
						// index 4, and the <= 4 check above makes later presses do nothing.
						if (gameManager.instance.shopPlayerPowerBarValue <= 4) {
								gameManager.instance.shopPlayerCoinReq = ((gameManager.instance.buyCoinReq [gameManager.instance.shopPlayerPowerBarValue]));
						}
						TextManager.instance.scoreUpdation();
					}
					else{
						// Not enough coins: the scroll camera is found by name and hidden, then a
						// sub-screen manager is instantiated with delegateFunction as its callback
						// and "NotEnoughCoin" as its default screen.
						gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
						gameManager.instance.scrollCam.SetActive(false);
						String defaultScreen = "NotEnoughCoin";
						tempObj = Instantiate(SubScreenPrefab) as GameObject;
						_subScreenManager = tempObj.GetComponent<ScreenManager>();
						_subScreenManager.subScreenDelegate = delegateFunction;
						_subScreenManager.defaultScreen= defaultScreen;
					}
				}
				}else if(item.name=="speedBuyButton"){
					i = gameManager.instance.ShopPlayerSpeedBarValue;
					if (gameManager.instance.ShopPlayerSpeedBarValue <= 4) {
						if(gameManager.instance.TotalCoin>=gameManager.instance.buyCoinReq[i]){
								ShopPlayerSpeed [i].SetActive (true);
								gameManager.instance.ShopPlayerSpeedBarValue++;
							gameManager.instance.TotalCoin-=gameManager.instance.buyCoinReq[i];
							if (gameManager.instance.ShopPlayerSpeedBarValue <= 4) {
									gameManager.instance.shopSpeedCoinReq = ((gameManager.instance.buyCoinReq [gameManager.instance.ShopPlayerSpeedBarValue]));
							}
							TextManager.instance.scoreUpdation();
						}
						else{
							gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
							gameManager.instance.scrollCam.SetActive(false);
							String defaultScreen = "NotEnoughCoin";
							tempObj = Instantiate(SubScreenPrefab) as GameObject;
							_subScreenManager = tempObj.GetComponent<ScreenManager>();
							_subScreenManager.subScreenDelegate = delegateFunction;
							_subScreenManager.defaultScreen= defaultScreen;
						}
					}
				}else if(item.name=="staminaBuyButton"){
					i = gameManager.instance.ShopPlayerStaminaBarValue;
					if (gameManager.instance.ShopPlayerStaminaBarValue <= 4) {
							if(gameManager.instance.TotalCoin>=gameManager.instance.buyCoinReq[i]){
									ShopPlayerStamina [i].SetActive (true);
									gameManager.instance.ShopPlayerStaminaBarValue++;
								gameManager.instance.TotalCoin-=gameManager.instance.buyCoinReq[i];
								if (gameManager.instance.ShopPlayerStaminaBarValue <= 4) {
										gameManager.instance.shopStaminaCoinReq = ((gameManager.instance.buyCoinReq [gameManager.instance.ShopPlayerStaminaBarValue]));
								}
								TextManager.instance.scoreUpdation();
							}
							else{
								gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
								gameManager.instance.scrollCam.SetActive(false);
								String defaultScreen = "NotEnoughCoin";
								tempObj = Instantiate(SubScreenPrefab) as GameObject;
								_subScreenManager = tempObj.GetComponent<ScreenManager>();
								_subScreenManager.subScreenDelegate = delegateFunction;
								_subScreenManager.defaultScreen= defaultScreen;
							}
					}
				}
				// Runs after every settled selection, including items that match none of the buy
				// buttons.
				dataStorageInDeviceManager.instance.DataFromDevice(false);
			}
		}
	
		/// <summary>
		/// Callback for the coin sub-screen; a null item is handled the same as BackButtonBuyCoin,
		/// restoring the "mainManager" and "subscreen1" group, closing the sub-screen, clearing its
		/// delegate and showing the scroll camera again.
		/// </summary>
		public void delegateFunction(GUIItem item){
			if (item == null){
				
				String[] activeScreenArray = new String[2];
				activeScreenArray[0] = "mainManager";
				activeScreenArray[1] = "subscreen1";
				
				tObj = GameObject.Find("ScreenManagerHandler");
				if(tObj != null){
					tObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(activeScreenArray);	
				}
				SoundManager.instance.NormalButtonSoundEvent();
				_subScreenManager.closeScreenManager();
				_subScreenManager.subScreenDelegate = null;
				// The stored camera reference is looked up by name again only when it is null.
				if(gameManager.instance.scrollCam ==null){
					gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
				}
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
				
				tObj = GameObject.Find("ScreenManagerHandler");
				if(tObj != null){
					tObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(activeScreenArray);	
				}
				SoundManager.instance.NormalButtonSoundEvent();
				_subScreenManager.closeScreenManager();
				_subScreenManager.subScreenDelegate = null;
				if(gameManager.instance.scrollCam ==null){
					gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
				}
				gameManager.instance.scrollCam.SetActive(true);
			}
			// Runs for every callback, including the close paths.
			TextManager.instance.scoreUpdation();
			dataStorageInDeviceManager.instance.DataFromDevice(false);
		}
	
}
