/*
 * Shows a fill level on one axis by scaling an anchor transform and the renderer's main texture
 * scale and offset to _Completion. Update reapplies this every frame. Start resets _Completion to
 * 1 and uses this object as the anchor when none is assigned.
 */
using UnityEngine;

public class ProgrssbarScript : MonoBehaviour
{
	#region Definition
	public Transform _AnchorObjectTransform;
	public ProgressBarType _Type;

	public enum ProgressBarType
	{
		Horizontal,
		Vertical
	}
	#endregion

	#region Public names
	public float _Completion;
	#endregion

	#region Private names
	private Vector2	mvTextureScale = new Vector2(1, 1);
	private Vector2	mvTextureOffset = new Vector2(0, 0);
	private Vector3	mvAnchorScale = new Vector3(1, 1, 1);
	#endregion
	#region Init
	private void Start()
	{
		_Completion = 1;
		if (_AnchorObjectTransform == null)
		{
			_AnchorObjectTransform = gameObject.transform;
		}
	}
	#endregion

	#region Set the progress
	public void setCompletion(float completion)
	{		
		switch (_Type)
		{			
			case ProgressBarType.Horizontal:
				mvTextureScale.x = completion;
				mvAnchorScale.x = completion;
				// With scale c and offset 1 - c, the right end of the texture is shown. For
				// example, 0.25 samples u from 0.75 to 1.
				mvTextureOffset.x = 1 - completion;
				// A negative value in horizontal mode leaves the transform and material unchanged,
				// although the cached vectors already hold it. Vertical mode has no such check.
				if (mvAnchorScale.x >= 0)
				{
				_AnchorObjectTransform.localScale = mvAnchorScale;
				renderer.material.mainTextureScale = mvTextureScale;
				renderer.material.mainTextureOffset = mvTextureOffset; 
				}
				break;
			case ProgressBarType.Vertical:
				mvTextureScale.y = completion;
				mvAnchorScale.y = completion;
				// The vertical offset stays at 0, so the bottom of the texture is shown. For
				// example, 0.25 samples v from 0 to 0.25.
				mvTextureOffset.y = 0;
				_AnchorObjectTransform.localScale = mvAnchorScale;
				renderer.material.mainTextureScale = mvTextureScale;
				renderer.material.mainTextureOffset = mvTextureOffset;
				break;
			default: break;
		}
	}

	
	#endregion	

	void Update () 
	{
		// Because _Completion is pushed here every frame, a direct setCompletion call with another
		// value is overwritten on the next frame.
		setCompletion(_Completion);
	}
}
