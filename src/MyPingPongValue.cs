/*
 * Makes the GUIText on this object pulse by moving its material alpha back and forth between
 * minAlpha and maxAlpha.
 */
using UnityEngine;

public class MyPingPongValue : MonoBehaviour {

	public float changeSpeed;
	public float minAlpha;
	public float maxAlpha;

	private float targetAlpha;

	// Use this for initialization
	void Start () {
		targetAlpha = maxAlpha;
		guiText.material.color = Color.red;
	}
	
	// Update is called once per frame
	void Update () {
		if(Mathf.Approximately(guiText.material.color.a,minAlpha))
		{
			targetAlpha = maxAlpha;
		}
		else if(Mathf.Approximately(guiText.material.color.a,maxAlpha))
		{
			targetAlpha = minAlpha;
		}

		// MoveTowards lands exactly on targetAlpha, which lets the checks above flip direction;
		// starting from red at alpha 1 with minAlpha 0.2 and changeSpeed 0.1, it reaches 0.2 after
		// 8 frames, since the step is per frame.
		guiText.material.color = new Color (guiText.material.color.r, guiText.material.color.g, guiText.material.color.b, Mathf.MoveTowards(guiText.material.color.a, targetAlpha, changeSpeed));
	}
}
