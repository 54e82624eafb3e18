using UnityEngine;
using AnimationOrTween;

namespace AnimationOrTween
{
	/// <summary>
	/// Trigger condition.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,				// Activates when made active, deactivates when made inactive
		OnActivateTrue,			// Activates when made active
		OnActivateFalse,		// Deactivates when made inactive
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	/// <summary>
	/// Tween animation direction.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Numeric values act as signs: -1 backward, 1 forward, 0 flips the current direction.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// When to disable after the tween finishes.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values mirror Direction, so a condition equals the direction after which the widget is
		/// disabled.
		/// </summary>
		DisableAfterReverse = -1,	// When tweening backwards, disable
		DoNotDisable = 0,			// Don't disable
		DisableAfterForward = 1,	// When tweening forwards, disable
	}

	/// <summary>
	/// Animation played when a widget gets enabled.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
