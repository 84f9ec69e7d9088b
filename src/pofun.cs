/*
 * Exposes a static instance, set in Start, that holds a list of board GameObjects.
 */
using UnityEngine;
using System.Collections.Generic;

public class pofun : MonoBehaviour {
	public static pofun instance;
	public List <GameObject> evlatecBoard=new List <GameObject>();
	void Start () {
		instance=this;
	}
}
