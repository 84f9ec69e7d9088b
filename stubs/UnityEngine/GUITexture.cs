// Stand-in for the Unity engine: an image on screen; pixelInset gives its rectangle around the position.
namespace UnityEngine
{
	public sealed class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public override Rect GetScreenRect()
		{
			Vector3 tPos = transform.position;
			return new Rect(tPos.x * Screen.width + pixelInset.x, tPos.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}
}
