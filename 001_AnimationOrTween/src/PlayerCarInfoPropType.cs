/// <summary>
/// Car info property keys; 303 is also the key RaceManager reads car numbers under.
/// </summary>
public enum PlayerCarInfoPropType
{
	_CPROP_CAR_CUR_BAT1 = 303,
	_CPROP_CAR_CUR_GASOLINE = 724
}
