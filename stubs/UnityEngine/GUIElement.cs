// Stand-in for the Unity engine: a screen element placed by its transform's x and y in viewport units.
namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
		public virtual Rect GetScreenRect()
		{
			Vector3 tPos = transform.position;
			return new Rect(tPos.x * Screen.width, tPos.y * Screen.height, 0f, 0f);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return GetScreenRect().Contains(screenPosition);
		}
	}
}
