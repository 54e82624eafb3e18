/// <summary>
/// Two field keys, 212 and 213, for the low and high halves of a player id.
/// </summary>
public enum PlayerRankRowType
{
	FLD_PLAYER_UUID__ID_LOW = 212,
	FLD_PLAYER_UUID__ID_HIGH = 213
}
