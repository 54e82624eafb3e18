/*
 * Defines the lobby's numeric error codes as short constants, grouped into ranges. The 22000s
 * cover billing, clan creation and login, and the 23000s cover player, expiry, gacha, clan, clan
 * mission, coupon, system and crew errors. Most blocks derive each code by adding a small offset
 * to a block base, so changing a base shifts every code in that block. Because these are
 * compile-time constants, callers compiled against them keep the old values until they are
 * rebuilt.
 */
namespace tellalix.error_code
{
	public static class lobby
    {
        public const short base_index = 22000;
        /// <summary>
        /// Billing and clan-creation codes are literals in the 22500s, not offsets from base_index.
        /// </summary>
        public const short billing_verifier_is_busy = 22501;
        public const short billing_verifier_rejected = 22502;
        public const short make_clan_is_busy = 22503;




		/////////////////////////////////////////
        //Revol!
        public const short revol_base_index = 23000;
        
        // player
		public const short player_nickname_invalid = 23001;
		public const short player_nickname_short_or_long = 23002;
		public const short player_nickname_duplicated = 23003;

        // expired
        public const short revol_error_expired = 23200;
        /// <summary>
        /// Each expiry code is the block base plus a step, so expired_cup resolves to 23204.
        /// </summary>
        public const short expired_mission = revol_error_expired + 1;
        public const short expired_event = revol_error_expired + 2;
		public const short expired_league = revol_error_expired + 3;
		public const short expired_cup = revol_error_expired + 4;


        // gacha
		public const short revol_gacha_index = 23400;

		/// <summary>
		/// The gacha codes resolve to 23401 and 23402.
		/// </summary>
		public const short gacha_event_started = revol_gacha_index + 1;
		public const short gacha_event_expired = revol_gacha_index + 2;





		// Clan
		public const short revol_clan_index = 23500;

		/// <summary>
		/// Clan offsets skip +4, +8 and +20, so cannot_find_clan is 23505 and clan_open_not_yet is
		/// 23522.
		/// </summary>
		public const short clan_name_duplicated = revol_clan_index + 1;
		public const short clan_name_invaild = revol_clan_index + 2;
		public const short you_already_have_clan = revol_clan_index + 3;
		public const short cannot_find_clan = revol_clan_index + 5;
		public const short invalid_authority = revol_clan_index + 6;
		public const short clan_member_exceeded = revol_clan_index + 7;		// 클랜 최대 인원 초과
		public const short clan_authority_exceeded = revol_clan_index + 9;
		public const short you_have_no_clan = revol_clan_index + 10;				// 클랜에 가입하지 않았습니다.
		public const short rent_count_exceeded = revol_clan_index + 11;			// 용병 대여 횟수 초과
		public const short rent_player_duplicated = revol_clan_index + 12;		// 이미 대여된 용병
		public const short clan_match_season_expired = revol_clan_index + 13;	// 클랜경기 시즌 만료
		public const short invalid_clan_race_lap = revol_clan_index + 14;		// 사용 불가 랩 수
		public const short invalid_clan_match_track = revol_clan_index + 15;	// 사용 불가 트랙
		public const short cannot_clan_join_yet = revol_clan_index + 16;		// 아직 경기에 참여할 수 없음
		public const short you_have_no_clan_match_record = revol_clan_index + 17;		// 클랜 경기 참여하지 않음
		public const short clan_is_no_public = revol_clan_index + 18;
		public const short invalid_player_level = revol_clan_index + 19;		// 플레이어 레벨 낮음
		public const short clan_match_already_started = revol_clan_index + 21;		// 경기 이미 시작되었음
        public const short clan_open_not_yet = revol_clan_index + 22;		// 아직 열리지 않음
        

        // Clan Mission
		public const short revol_clan_mission_index = 23600;

		/// <summary>
		/// These resolve to 23601 and 23602.
		/// </summary>
		public const short clan_mission_expired = revol_clan_mission_index + 1;
		public const short already_clan_mission_completed = revol_clan_mission_index + 2;

        // Coupon Event
		public const short revol_coupon_event_index = 23700;

        /// <summary>
        /// Coupon codes run from 23701 through 23705.
        /// </summary>
        public const short not_exists_coupon_code = revol_coupon_event_index + 1;
        public const short expired_coupon = revol_coupon_event_index + 2;
        public const short player_already_take_event = revol_coupon_event_index + 3;
        public const short already_used_coupon = revol_coupon_event_index + 4;
        public const short player_reach_max_coupon_count = revol_coupon_event_index + 5;


        /////////////////////////////////////////
        //Revol Error For User

        // Login
        public const short not_auth_player = 22002;
		public const short cannot_find_such_a_player = 22003;
        public const short invalid_session_id = 22004;

        public const short lobby_server_state_not_normal = 22005;




        /////////////////////////////////////////
        //Error For Debug

        public const short revol_error_system = 23100;
        /// <summary>
        /// This resolves to 23101, the system base plus one.
        /// </summary>
        public const short invalid_data_error = revol_error_system + 1;



        public const short revol_crew_index = 23700;
        /// <summary>
        /// This resolves to 23701, the crew base plus one.
        /// </summary>
        public const short crew_reach_max_exp = revol_crew_index + 1;

	}
}
