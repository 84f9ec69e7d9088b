/*
 * Each frame, moves the object along dir by speed units per second in world space until it is
 * within 0.1 units of targetPos.
 */
using UnityEngine;
public class MoveCamera : MonoBehaviour {
	public float speed;
	public Vector3 dir;
	public static MoveCamera instance;
	public Vector3 targetPos;
	void Start(){
		instance=this;
		}
	void Update () {
	if(Vector3.Distance(targetPos , gameObject.transform.position) > 0.1f){
	gameObject.transform.Translate (dir*speed*Time.deltaTime,Space.World);
				if(gameObject.transform.position.z > -5f && gameObject.transform.position.z < -11.5f){
				speed=0f;}
	}
		
	}
}
