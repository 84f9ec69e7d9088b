/*
 * Named run states, easing curve kinds and ease directions for timed actions.
 */
using UnityEngine;



public enum ActionState{
	ActionNotRunning,
	ActionRun,
	ActionPause,
	ActionComplete
}

public enum EaseActionType{
	EaseNone,
	EaseNormal,
	EaseCubic,
	EaseExponential,
	EaseElastic
}

public enum EaseType{
	EaseIn,
	EaseOut,
	EaseInOut
}
