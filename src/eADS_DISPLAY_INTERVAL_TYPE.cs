/*
 * Two ways of spacing a display interval: by time delay or by a counter.
 */
using UnityEngine;

public enum eADS_DISPLAY_INTERVAL_TYPE
{
	TimeDelay,
	Counter
};
