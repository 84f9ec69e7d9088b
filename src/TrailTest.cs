/*
 * Draws a single touch trail. On press, it moves to the point 10 units along the main camera's ray
 * under the pointer and enables its TrailRenderer. It follows that point while the button is held.
 * On release, it stops updating and destroys itself one second later.
 */
using UnityEngine;
public class TrailTest : MonoBehaviour {
	Ray ray;
	Transform myTransform,mainCamera;
	TrailRenderer trail;
	
	void Start(){	
		myTransform=transform;
		mainCamera=Camera.main.transform;
		trail=GetComponent<TrailRenderer>();
	}
	void Update(){
		if(Input.GetMouseButtonDown (0)){
			ray=mainCamera.camera.ScreenPointToRay (Input.mousePosition);
			myTransform.position=ray.GetPoint (10);
			trail.enabled=true;
		}
		if(Input.GetMouseButton (0)){
			ray=mainCamera.camera.ScreenPointToRay (Input.mousePosition);
			myTransform.position=ray.GetPoint (10);
		}
		if(Input.GetMouseButtonUp(0)){
			enabled=false;
			Destroy (gameObject,1);
		}
	}
}
