/// <summary>
/// STATE_BUILD_CAR marks the garage's build popup, whose answer the break popup's handler also
/// takes.
/// </summary>
public enum PopupState
{
	STATE_DEFAULT = 0,
	STATE_SELL_CAR = 3,
	STATE_BUILD_CAR = 4
}
