using UnityEngine;

/// <summary>
/// Bridge to the native side (ads, in-app purchases, analytics, rating, loading spinner). A platform
/// subclass sends the requests; the native answer arrives in OnNativeResult, which calls back the
/// request recorded with it.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour
{
	public delegate void ReceivedCallBack(eEXTERNAL_REQ_TYPE eRequestType, string strData, string strResult);

	public static ExternalInterfaceHandler Instance;
	protected eEXTERNAL_REQ_TYPE mePrevRequestedType;
	protected string mPrevRequestedData;
	protected ReceivedCallBack OnCallBack;

	protected void Initialize()
	{
		Instance = this;
	}

	public virtual bool SendRequest(eEXTERNAL_REQ_TYPE eRequestType, string strData, ReceivedCallBack callback)
	{
		return false;
	}

	/// <summary>
	/// The native side's answer to the recorded request.
	/// </summary>
	public void OnNativeResult(string result)
	{
		ReceivedCallBack tCallBack = OnCallBack;
		OnCallBack = null;
		if (tCallBack != null)
		{
			tCallBack(mePrevRequestedType, mPrevRequestedData, result);
		}
	}
}
