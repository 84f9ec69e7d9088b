/*
 * Drives the home menu. Start spawns persistent background objects once, tracked by the screen
 * manager's "BackGround" state string. It also switches to GUI music when the main camera's clip
 * differs, and hides three buttons. Taps in the Settled state are matched by item name to a screen
 * load, and some branches first clear persistent objects. Sound and music items write gameManager
 * flags, and a completed entry animation requests the home-screen ads.
 */
using UnityEngine;

public class HomeScrenGUIItemsManager : GUIItemsManager  {


	
	public GameObject SubScreenPrefab;
	private ScreenManager _subScreenManager;
	public GameObject tempObj;
	/// <summary>
	/// Each prefab is instantiated at its own prefab position with identity rotation and registered
	/// as persistent.
	/// </summary>
	public GameObject[] objectPrefabArray;
	public delegate void callBackOnExitAnimation();
	public callBackOnExitAnimation mCallBack;
	private GameObject mainCam;
	public AudioClip guiSound;
	private GameObject bg;
	public GameObject RemoveAds;
	public GameObject Gamecenter;
	public GameObject Achivement;

	void Awake()
	{

	}

	void Start () {
		Init();
		// Returning home skips spawning once the state is "BackGround". The state is set inside
		// the loop, so an empty array leaves it unset and this check passes again next time.
		if(_screenManager._PersistantObjectState!="BackGround")
		{
			for(int i = 0; i < objectPrefabArray.Length; i++){
				bg = Instantiate (objectPrefabArray[i], objectPrefabArray[i].transform.position, Quaternion.identity) as GameObject;
				_screenManager.AddPersistantObject(bg);
				_screenManager._PersistantObjectState="BackGround";
			}
		}
		// Requires an object tagged "MainCamera" that has an AudioSource, since its clip is read
		// next.
		mainCam = GameObject.FindGameObjectWithTag ("MainCamera");
		if(mainCam.audio.clip != guiSound){
			SoundManager.instance.SoundStatefunction(SoundManager.soundstateInGame.gui);
		}
		// These three buttons are hidden on every Start.
		RemoveAds.SetActive(false);
		Achivement.SetActive(false);
		Gamecenter.SetActive(false);
	}
	public override void OnSelectedEvent(GUIItem item)
	{
		// Only the Settled state handles taps.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "Evlatec")
			{
					// Persistent objects are cleared before the load, as for most destinations.
					// Exhibition below keeps them, so the background carries into
					// ExhibitionScreen.
					_screenManager.RemoveAllPersistantGameObjects();
				_screenManager.LoadScreen("EvlatecLoadingScreen");	
				SoundManager.instance.NormalButtonSoundEvent();
			}
		else if(item.name =="Exhibition")
			{
				_screenManager.LoadScreen("ExhibitionScreen");	
				SoundManager.instance.NormalButtonSoundEvent();
			}
		else if(item.name =="Tournament")
			{
					_screenManager.RemoveAllPersistantGameObjects();	
					_screenManager.LoadScreen("TournamentListScreen");	
				SoundManager.instance.NormalButtonSoundEvent();
			}
		else if(item.name =="Challenge")
		{
					_screenManager.RemoveAllPersistantGameObjects();	
			_screenManager.LoadScreen("ChallengeScreen");	
				SoundManager.instance.NormalButtonSoundEvent();
			}
		else if(item.name =="Shop")
			{
				// The string is stored on the screen manager before the persistent objects are
				// cleared and the shop loads.
				_screenManager.userdata = "HomeScreenButton";
				_screenManager.RemoveAllPersistantGameObjects();
				_screenManager.LoadScreen("ShopScreen");	
				SoundManager.instance.NormalButtonSoundEvent();
			}
		else if(item.name =="Stats")
			{
					_screenManager.RemoveAllPersistantGameObjects();	
			// Unlike the other screen loads, this one plays no button sound.
			_screenManager.LoadScreen("PlayerProfileScreen");
			}

		else if(item.name =="RemoveAdsButton")
		{
		}
		else if(item.name =="Achievements")
		{
			
		}
		else if(item.name =="AchievementSecond")
		{

		}
		else if(item.name =="Sound_1"){       
			// Setting 1 restarts the camera's audio, and Sound_0 below stops it.
			gameManager.instance.sound = 1;
			if(gameManager.instance.sound == 1)
			{
				mainCam.audio.Play();
			}
		}
		else if(item.name =="Sound_0"){
			gameManager.instance.sound = 0;
			mainCam.audio.Stop();
		}
		else if(item.name =="Music_1"){
			// The Music items only write the sfx flag; no audio call is made here.
			gameManager.instance.sfx = 1;
		}
		else if(item.name =="Music_0"){
			gameManager.instance.sfx = 0;
		}
		}
	}
	
	public override void OnExitAnimationCompleted(){
		
	}

	public override void OnEntryAnimationCompleted(){

			// Ads are requested only after the entry animation finishes.
			gameManager.instance.homeScreenAdsCall();
	}
}
