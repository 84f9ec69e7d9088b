/*
 * When the scene starts, sets gameManager's checksceneloaded2 flag and registers this object as a
 * stadium in gameComponent and gameManager. It then calls DataFromDevice(false).
 */
using UnityEngine;
public class CheckSceneLoaded : MonoBehaviour {
	void Start(){
		gameManager.instance.checksceneloaded2=1;
		gameComponent.instance.stadium.Add (gameObject);
		gameManager.instance.stadium2=gameObject;
		dataStorageInDeviceManager.instance.DataFromDevice(false);
	}
}
