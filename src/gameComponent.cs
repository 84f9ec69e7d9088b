/*
 * Exposes the scene-assigned stadium and AI object lists and an integer match list through a
 * static instance set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class gameComponent : MonoBehaviour 
{

	public static gameComponent instance;

	public List<GameObject> stadium;

	public List<GameObject> ai = new List<GameObject>();
	public List<int> match  = new List<int>();
	// Use this for initialization

	void Awake()
	{
		instance = this;
	}
}
