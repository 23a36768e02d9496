/*
 * Enumerations for interaction triggers, play directions and enable or disable conditions.
 */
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
	OnSelectFalse,
}

public enum Direction
{
	/// <summary>
	/// Direction and DisableCondition share signs: -1 is reverse, 0 neutral, 1 forward.
	/// </summary>
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}

public enum DisableCondition
{
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}

public enum EnableCondition
{
	DoNothing = 0,
	EnableThenPlay = 1,
}
}
