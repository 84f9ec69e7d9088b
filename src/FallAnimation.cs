/*
 * Slides the object to x 1 and 0.3 above its start, then toward y -0.1.
 */
using UnityEngine;

public class FallAnimation : MonoBehaviour {

	private Vector3 finalPosition;
	private float speed;

	// Use this for initialization
	void Start () {
		finalPosition = new Vector3(1.0f, transform.position.y + 0.3f, transform.position.z);
		speed = 1.0f;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.MoveTowards(transform.position, finalPosition, speed * Time.deltaTime);
		if( transform.position.Equals(finalPosition))
		{
			if( transform.position.y < 0)
			{
				// Destroys only this component, leaving the object at rest.
				Destroy(this);
			}
			finalPosition = new Vector3(1.0f, -0.1f, transform.position.z );           
		}
	}
}
