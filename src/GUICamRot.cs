/*
 * Moves a camera along an elliptical orbit around (0, 0.7, 0) at 7 degrees per second, starting at
 * (0, 0.7, -3). The camera is kept aimed at (0, 0.5, 10).
 */
using UnityEngine;
public class GUICamRot : MonoBehaviour {
	public static GUICamRot instance;
	public Transform myTransform;
	Vector3 startposition, ellipseCenter;
	float startAngle;
	float camSpeed = 7f;

	void Start () {
	instance=this;
		startposition = new Vector3(0, 0.7f, -3);
		startAngle = 0;
		ellipseCenter = new Vector3(0.0f, 0.7f, 0.0f);
		myTransform.position = startposition;
	}
	
	void FixedUpdate () {
			startAngle += camSpeed * Time.deltaTime;
			if (startAngle > 360)
				startAngle = 0;
			Vector3 ellipsePos = Quaternion.Euler(5, startAngle, 1) * Vector3.right;
			// The radius is 30 / sqrt(36cos²θ + 25sin²θ), which gives an ellipse: at θ=0 it is
			// 30/6 = 5, and at θ=90 it is 30/5 = 6.
			myTransform.position = ellipseCenter + ellipsePos * (30/Mathf.Sqrt(6*Mathf.Cos(Mathf.Deg2Rad*startAngle)*(6*Mathf.Cos(Mathf.Deg2Rad*startAngle))+5*Mathf.Sin(Mathf.Deg2Rad*startAngle)*(5*Mathf.Sin(Mathf.Deg2Rad*startAngle))));
			myTransform.rotation = Quaternion.LookRotation(new Vector3(0,0.5f, 10f) - myTransform.position);
	}
}
