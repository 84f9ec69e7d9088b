using UnityEngine;

/// <summary>
/// Scrolls the tournament bracket view: a drag moves the camera over the bracket, and moveToPosition
/// glides it to a bracket node (the current match).
/// </summary>
public class CScrollerScr : MonoBehaviour
{
	public float _DragSpeed = 0.5f;
	public float _MoveSpeed = 5f;

	private Vector3 mTarget;
	private bool mbMoving;

	public void moveToPosition(Vector3 position)
	{
		// Only x and y follow the node; the camera keeps its distance.
		mTarget = new Vector3(position.x, position.y, transform.position.z);
		mbMoving = true;
	}

	void Update()
	{
		if(Input.GetMouseButton(0))
		{
			// A drag stops the glide and moves the view against the finger.
			mbMoving = false;
			transform.Translate(new Vector3(-Input.GetAxis("Mouse X"), -Input.GetAxis("Mouse Y"), 0) * _DragSpeed);
		}
		else if(mbMoving)
		{
			transform.position = Vector3.MoveTowards(transform.position, mTarget, _MoveSpeed * Time.deltaTime);
			mbMoving = transform.position != mTarget;
		}
	}
}
