/*
 * Holds two court textures and a ground object as inspector fields; Start is empty.
 */
using UnityEngine;

public class satdium1Loaded : MonoBehaviour {
	public Texture court512Texture;
	public Texture court1024texture;
	public	GameObject ground;
	void Start () {
	
	}
}
