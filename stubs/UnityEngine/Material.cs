// Stand-in for the Unity engine: a material; it keeps what is set on it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		internal Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();

		public void SetTexture(string propertyName, Texture texture)
		{
			mTextures[propertyName] = texture;
		}
	}
}
