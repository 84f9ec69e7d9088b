/*
 * Marks a named AI challenger as defeated the first time it is reported, and shows an achievement
 * pop-up for it. setChallengerStatus looks for a matching entry in challengerData and sets it to
 * defeated. It then calls DataFromDevice(false) on the storage component found in Awake and spawns
 * the pop-up from achievementPopUp. DeletPopUp tells that pop-up to exit two seconds later, and
 * managerExitCallBack destroys it when its exit completes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChallengerStatus : MonoBehaviour {
	dataStorageInDeviceManager dataStorageInDeviceManagerVar;
	GUIItemsManager _manager;
	public GameObject scorePopUp,achievementPopUp;
	[System.Serializable]
	public class challengerStatusData{
	    public enum challengerStat{
		    invincible,
		    defeated
	    }
	    public int defeated;
	    public string AIName;
	    public challengerStat challengerstat;
    }
	public challengerStatusData[] challengerData;
	public static ChallengerStatus instance;
	void Awake(){
		instance=this;
		// The storage component is looked up by name on this same GameObject, so it must sit
		// beside this component.
		dataStorageInDeviceManagerVar=gameObject.GetComponent("dataStorageInDeviceManager") as dataStorageInDeviceManager;
	}
	public void setChallengerStatus(string DefeatedAIName){
		for (int i=0; i<challengerData.Length; i++) {
						// An entry is handled only if its name matches and it is not already
						// defeated, so a repeat report for the same AI does nothing. The loop does
						// not stop at the first match, so every matching entry is handled.
						if (DefeatedAIName.Equals (challengerData [i].AIName) && challengerData [i].challengerstat != challengerStatusData.challengerStat.defeated) {
								challengerData [i].challengerstat = challengerStatusData.challengerStat.defeated;
					dataStorageInDeviceManagerVar.DataFromDevice(false);
					scorePopUp=Instantiate(achievementPopUp) as GameObject;
					_manager = scorePopUp.GetComponent<AchievementScreenGUIItemsManager>();
					_manager.onExitCompleteCallBack = managerExitCallBack;
					if(_manager != null){
						StartCoroutine (DeletPopUp (2f));
					}
				
						}
				}
	}
	IEnumerator DeletPopUp(float waitTime){
		yield return new WaitForSeconds(waitTime);
		// _manager is one shared field, so it refers to the most recently spawned pop-up. The bool
		// test uses Unity's object check, which is false once that component has been destroyed.
		if(_manager){
			_manager.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		}
	}
	private void managerExitCallBack(){
		Destroy(_manager.gameObject);
	}
}
