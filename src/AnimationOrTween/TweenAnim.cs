/*
 * Enums for UI event triggers, play direction, and what happens to a target's active state before
 * and after it plays.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum Trigger {OnClick, OnHover, OnPress, OnHoverTrue, OnHoverFalse, OnPressTrue, OnPressFalse, OnActivate, OnActivateTrue, OnActivateFalse, OnDoubleClick, OnSelect, OnSelectTrue, OnSelectFalse}
	/// <summary>
	/// Reverse is -1, Toggle 0 and Forward 1.
	/// </summary>
	public enum Direction {Reverse = -1, Toggle, Forward}
	public enum EnableCondition {DoNothing, EnableThenPlay};
	public enum DisableCondition {DisableAfterReverse = -1, DoNotDisable, DisableAfterForward};
}
