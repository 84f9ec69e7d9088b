/*
 * Scales the object's x position once in Awake by mfResMultiplier. At 1.0, the position is
 * unchanged.
 */
using UnityEngine;
public class PositioningStaminaScript : MonoBehaviour {
	private float mfCurrentResolution;
	private float mfResMultiplier = 1.0f;
	void Awake ()
	{
		Vector3 oVec = gameObject.transform.position;
		oVec.x=oVec.x*mfResMultiplier;
		gameObject.transform.position = oVec;
	}

}
