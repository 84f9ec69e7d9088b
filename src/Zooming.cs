using UnityEngine;

/// <summary>
/// Pulses its object: it grows to _zoomScale and back over _zoomTime, then waits _btwAnimationDelay
/// seconds before the next pulse.
/// </summary>
public class Zooming : MonoBehaviour
{
	public float _zoomScale = 1.15f;
	public float _zoomTime = 0.4f;
	public float _btwAnimationDelay = 1f;
	private Vector3 mDefaultScale;
	private float mfTime;

	void Start()
	{
		mDefaultScale = transform.localScale;
	}

	void Update()
	{
		mfTime += Time.deltaTime;
		if (mfTime >= _zoomTime + _btwAnimationDelay)
		{
			mfTime = 0;
		}
		float tProgress = mfTime < _zoomTime ? Mathf.Sin(mfTime / _zoomTime * Mathf.Deg2Rad * 180) : 0;
		transform.localScale = mDefaultScale * (1 + (_zoomScale - 1) * tProgress);
	}

	public void SetDefaultScale()
	{
		transform.localScale = mDefaultScale;
		mfTime = 0;
	}
}
