/// <summary>
/// One language key, 15300; the enum names no other value.
/// </summary>
public enum server_player_info_type
{
	INFO_LANGUAGE = 15300
}
