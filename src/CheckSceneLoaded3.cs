/*
 * When the scene starts, sets gameManager's checksceneloaded3 flag and registers this object as a
 * stadium in gameComponent and as stadium3. It then calls DataFromDevice(false).
 */
using UnityEngine;
public class CheckSceneLoaded3 : MonoBehaviour {
	void Start(){
		gameManager.instance.checksceneloaded3=1;
		gameComponent.instance.stadium.Add (gameObject);
		gameManager.instance.stadium3=gameObject;
		dataStorageInDeviceManager.instance.DataFromDevice(false);

	}

}
