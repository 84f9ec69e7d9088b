/*
 * Spawns a shadow from shadowPrefab. Each frame it keeps the shadow under this object at a fixed
 * height of 0.1501, copying only x and z.
 */
using UnityEngine;
public class ShadowScript : MonoBehaviour {
	public GameObject shadow;
	public GameObject shadowPrefab;
	
	Vector3 shadowPos;
	void Start () {
		shadow = Instantiate(shadowPrefab) as GameObject;
		shadowPos=shadow.transform.position;
		shadowPos.y=0.1501f;
	}
	
	void Update () {
		if(shadow != null){
			shadowPos.x=transform.position.x;
			shadowPos.z=transform.position.z;
			shadow.transform.position=shadowPos;
		}
	}
}
