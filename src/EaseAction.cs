/*
 * Declares easing directions, easing curve kinds and the run states of an action.
 */
using UnityEngine;

public enum EaseType
{
		EaseIn,
		EaseOut,
		EaseInOut
}

public enum EaseActionType
{
		EaseNone,
		EaseNormal,
		EaseCubic,
		EaseExponential,
		EaseElastic
}

public enum ActionState
{
		ActionNotRunning,
		ActionRun,
		ActionPause,
		ActionComplete
}
