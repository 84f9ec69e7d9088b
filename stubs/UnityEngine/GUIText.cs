// Stand-in for the Unity engine: a text on screen.
namespace UnityEngine
{
	public sealed class GUIText : GUIElement
	{
		public string text = "";
		Material mMaterial;

		public Material material
		{
			get { if (mMaterial == null) mMaterial = new Material(); return mMaterial; }
			set { mMaterial = value; }
		}
	}
}
