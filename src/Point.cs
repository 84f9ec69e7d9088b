/*
 * Draws Point1 as a fading label that rises from below the screen centre, above the object's spawn
 * point.
 */
using UnityEngine;
public class Point : MonoBehaviour {
	public float Point1;
	float GetHitEffect;
	float targY;
	public Vector3 PointPosition;
	public GUIStyle pointstyle;
	Color tempColor,initialColor;
	public Camera camerachild;
	void Start () {
		initialColor=GUI.color;
		initialColor.a=1;
		GUI.color=initialColor;
		// GUI y grows downward, so starting at centre + 100 and subtracting 150 px per second in
		// Update makes the label climb.
		targY=Screen.height/2 + 100;
		PointPosition=transform.position;
		camerachild = GameObject.FindGameObjectWithTag("MainCamera").camera;
		tempColor=GUI.color;
	}
	void OnGUI () {
		if(tempColor.a > 0){
			// Alpha drops by 0.005 per OnGUI call rather than per second, so a full fade takes 200
			// calls. OnGUI can run several times a frame.
			tempColor.a-=0.005f;
			GUI.color=tempColor;}
		else if(tempColor.a <= 0){
			tempColor.a=0;
			GUI.color=tempColor;
		}
		GUI.Label(new Rect(camerachild.WorldToScreenPoint(PointPosition).x ,targY -20,140,140),Point1.ToString(),pointstyle);
	
	}
		void Update () {
		targY-=Time.deltaTime*150;
	
	}
}
