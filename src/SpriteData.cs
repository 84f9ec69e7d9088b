using UnityEngine;

/// <summary>
/// Sprite set-up run once by SpriteStartUpScript on its first frame: each sprite child takes its
/// texture from _sprites by index.
/// </summary>
public class SpriteData : MonoBehaviour
{
	public Texture[] _sprites;

	public void Init()
	{
		for (int i = 0; i < transform.childCount && i < _sprites.Length; i++)
		{
			GUITexture tTexture = transform.GetChild(i).GetComponent<GUITexture>();
			if (tTexture != null)
			{
				tTexture.texture = _sprites[i];
			}
		}
	}
}
