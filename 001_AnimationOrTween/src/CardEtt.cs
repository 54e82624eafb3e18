/// <summary>
/// Property keys of server tables, grouped by table in the names. The item keys match DataManager's
/// money keys. Values 212 and 213 each belong to two names, so ToString on them may return either
/// name.
/// </summary>
public enum CardEtt
{
	game_item_info_trophy_cnt = 314,
	game_item_info_coin_cnt = 315,
	game_item_info_coupon_cnt = 320,
	game_item_info_user_clover_cnt = 730,
	game_track_table_info_weather_type = 182,
	game_track_table_info_lap_dir = 191,
	game_track_table_info_track_no = 308,
	game_track_table_info_lap_cnt = 357,
	game_track_table_info_road_type = 476,
	game_track_table_info_in_hurdle = 477,
	player_league_race_rank_table_info_low_reg_guid = 212,
	player_league_race_rank_table_info_high_reg_guid = 213,
	player_league_race_rank_info_league_race_time = 361,
	player_world_rank_info_reg_guid_lo = 212,
	player_world_rank_info_reg_guid_hi = 213
}
