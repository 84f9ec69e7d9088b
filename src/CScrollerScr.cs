using UnityEngine;

/// <summary>
/// Scrolls the tournament bracket view.
/// </summary>
public class CScrollerScr : MonoBehaviour
{
	public void moveToPosition(Vector3 position)
	{
	}
}
