using UnityEngine;

/// <summary>
/// Slides a GUI item in from _offset to its place over _duration seconds, or back out on exit, and
/// calls back when done.
/// </summary>
public class MenuItemEntryAnim : MonoBehaviour
{
	public delegate void animationComplete();

	public Vector3 _offset = new Vector3(0, -0.2f, 0);
	public float _duration = 0.25f;
	private Vector3 mHome;
	private bool mbHomeKnown;
	private float mfTime = -1;
	private bool mbExit;
	private animationComplete mCallBack;

	public void beginAnimationWithCallBack(animationComplete callBack)
	{
		begin(false, callBack);
	}

	public void beginExitAnimationWithCallBack(animationComplete callBack)
	{
		begin(true, callBack);
	}

	void begin(bool exit, animationComplete callBack)
	{
		if (!mbHomeKnown)
		{
			mHome = transform.localPosition;
			mbHomeKnown = true;
		}
		mbExit = exit;
		mCallBack = callBack;
		mfTime = 0;
		place(0);
	}

	void place(float progress)
	{
		transform.localPosition = mHome + _offset * (mbExit ? progress : 1 - progress);
	}

	void Update()
	{
		if (mfTime < 0)
		{
			return;
		}
		mfTime += Time.deltaTime;
		if (mfTime < _duration)
		{
			place(mfTime / _duration);
			return;
		}
		place(1);
		mfTime = -1;
		if (mCallBack != null)
		{
			mCallBack();
		}
	}
}
