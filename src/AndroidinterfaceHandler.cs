public class AndroidinterfaceHandler : ExternalInterfaceHandler
{
	private void Awake()
	{
		this.Initialize();
	}
	
	public override bool SendRequest(eEXTERNAL_REQ_TYPE eRequestType, string strData, ExternalInterfaceHandler.ReceivedCallBack callback)
	{
        // The request is recorded only when a callback is given; every request goes to the plug-in, whose answer comes to OnNativeResult. The method always returns false.
        if (callback != null)
		{
			this.mePrevRequestedType = eRequestType;
			this.mPrevRequestedData = strData;
			this.OnCallBack = callback;
		}
		new UnityEngine.AndroidJavaClass("com.game.plugin.NativeInterface").CallStatic("SendRequest", eRequestType.ToString(), strData, name, "OnNativeResult");

		return false;
	}
}
