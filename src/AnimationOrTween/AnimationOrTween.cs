/*
 * Declares shared enums for the input events that trigger a tween, the direction it plays in, and
 * when to enable or disable its object around playback.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse
	}
	
	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward are -1 and 1, the same values that DisableCondition uses for its
		/// after-reverse and after-forward cases.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1
	}
	
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1
	}
	
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2
	}
}
