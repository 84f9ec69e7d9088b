using UnityEngine;

/// <summary>
/// Runs SpriteData setup once, on the first frame rather than in Start.
/// </summary>
public class SpriteStartUpScript : MonoBehaviour
{
	bool mbInitialized = false;
	void Start()
	{
	
	}
	
	// Sets up alll the sprite models for the first time
	void Init()
	{
		if (GetComponent<SpriteData>())
		{
			GetComponent<SpriteData>().Init();
		}
	}
	// Update is called once per frame
	void Update()
	{
		if(mbInitialized == false)
		{
			mbInitialized = true;
			Init();
		}
	}
	
}
