using UnityEngine;

/// <summary>
/// Requests the game makes of the native side: ads, in-app purchases, analytics, rating and the
/// loading spinner.
/// </summary>
public enum eEXTERNAL_REQ_TYPE
{
	Hide_Banner_Ads,
	Show_FullScreen_Ads,
	StartLoadingScreen,
	StopLoadingScreen,
	GetInAppData,
	InAppConsumable,
	InAppNonConsumable,
	Send_Flurry,
	RateApplication
}
