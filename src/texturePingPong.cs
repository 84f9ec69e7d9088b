/*
 * Fades the GUITexture's alpha back and forth between minAlpha and maxAlpha. Each frame it moves
 * at most changeSpeed and reverses direction at either end.
 */
using UnityEngine;

public class texturePingPong : MonoBehaviour
{
	public float changeSpeed;
	
	public float minAlpha;
	public float maxAlpha;
	
	private float targetAlpha;
	
	void Start ()
	{
		targetAlpha = maxAlpha;
	}

	void Update ()
	{
		if( Mathf.Approximately(guiTexture.color.a, minAlpha))
			targetAlpha = maxAlpha;
		else if( Mathf.Approximately(guiTexture.color.a, maxAlpha))
			targetAlpha = minAlpha;
		
		guiTexture.color = 
			new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b,
			          Mathf.MoveTowards(guiTexture.color.a, targetAlpha, changeSpeed));
	}
}
