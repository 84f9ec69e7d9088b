/*
 * Makes a short wobble about the world Y axis. It turns at 10 degrees per second for the first 0.7
 * s, then turns back for 0.3 s. After that it snaps to the rotation saved in Start.
 */
using UnityEngine;

public class NetMovementCollision : MonoBehaviour {

	Quaternion mqrotatiom;
	float timer;
	void Start () {
		mqrotatiom = transform.rotation;
		timer=0;
	}
	
	void Update () {
	if(timer <= 0.7f){
 		transform.Rotate(0,10*Time.deltaTime, 0, Space.World);
		}
	else if (timer > 0.7f && timer <= 1f){
		transform.Rotate(0,-10*Time.deltaTime, 0, Space.World);
		}
	else if(timer > 1f){
		transform.rotation = mqrotatiom;
		}
     timer+=Time.deltaTime;
	}
	public void init(){
		this.enabled=true;
		}

}
