/*
 * Game-wide short constants, grouped only by name prefix, so the same number means different
 * things in different groups; 1, for instance, is platform_tester, country_zz and weather_fine.
 * Groups starting at 1 leave 0 unnamed, so a zero-initialized short matches none of their names,
 * while groups such as league_class name 0. Every value fits in a short. Being const, each value
 * is compiled into the code that reads it, so changing one needs every user rebuilt.
 */
namespace tellalix
{
	public static class pval
	{

		/// <summary>
		/// The tens digit follows the name: 1x is ios and 2x is android, while tester and pc are
		/// below 10. The ones digit is 0 for cylarix and 1 for bm, so 21 pairs android with the
		/// same ones digit as ios_bm's 11.
		/// </summary>
		public const short platform_tester = 1;
		public const short platform_pc = 2;
		public const short platform_ios_cylarix = 10;
		public const short platform_ios_bm = 11;
		public const short platform_android_cylarix = 20;
		public const short platform_android_bm = 21;

		/// <summary>
		/// A single sequence from 1 to 10, ios first then android, with values unrelated to the
		/// platform constants above.
		/// </summary>
		public const short stats_area_ios_cylarix_kr = 1;
		public const short stats_area_ios_cylarix_cn = 2;
		public const short stats_area_ios_cylarix_jp = 3;
		public const short stats_area_ios_cylarix_extra = 4;
		public const short stats_area_ios_bm_all = 5;
		public const short stats_area_android_cylarix_kr = 6;
		public const short stats_area_android_cylarix_cn = 7;
		public const short stats_area_android_cylarix_jp = 8;
		public const short stats_area_android_cylarix_extra = 9;
		public const short stats_area_android_bm_all = 10;

		/// <summary>
		/// Contiguous from 1 to 220, with zz first and the rest in alphabetical order of the
		/// suffix, so the highest value equals the number of names. country_gb (69) and country_uk
		/// (205) are separate values, and a test against one does not match the other.
		/// </summary>
		public const short country_zz = 1;
		public const short country_ad = 2;
		public const short country_ae = 3;
		public const short country_af = 4;
		public const short country_ag = 5;
		public const short country_ai = 6;
		public const short country_al = 7;
		public const short country_am = 8;
		public const short country_an = 9;
		public const short country_ao = 10;
		public const short country_ar = 11;
		public const short country_as = 12;
		public const short country_at = 13;
		public const short country_au = 14;
		public const short country_aw = 15;
		public const short country_az = 16;
		public const short country_ba = 17;
		public const short country_bb = 18;
		public const short country_bd = 19;
		public const short country_be = 20;
		public const short country_bf = 21;
		public const short country_bg = 22;
		public const short country_bh = 23;
		public const short country_bi = 24;
		public const short country_bj = 25;
		public const short country_bm = 26;
		public const short country_bn = 27;
		public const short country_bo = 28;
		public const short country_br = 29;
		public const short country_bs = 30;
		public const short country_bt = 31;
		public const short country_bw = 32;
		public const short country_by = 33;
		public const short country_bz = 34;
		public const short country_ca = 35;
		public const short country_cd = 36;
		public const short country_cf = 37;
		public const short country_cg = 38;
		public const short country_ch = 39;
		public const short country_ci = 40;
		public const short country_ck = 41;
		public const short country_cl = 42;
		public const short country_cm = 43;
		public const short country_cn = 44;
		public const short country_co = 45;
		public const short country_cr = 46;
		public const short country_cu = 47;
		public const short country_cv = 48;
		public const short country_cy = 49;
		public const short country_cz = 50;
		public const short country_de = 51;
		public const short country_dj = 52;
		public const short country_dk = 53;
		public const short country_dm = 54;
		public const short country_do = 55;
		public const short country_dz = 56;
		public const short country_ec = 57;
		public const short country_ee = 58;
		public const short country_eg = 59;
		public const short country_er = 60;
		public const short country_es = 61;
		public const short country_et = 62;
		public const short country_fi = 63;
		public const short country_fj = 64;
		public const short country_fm = 65;
		public const short country_fo = 66;
		public const short country_fr = 67;
		public const short country_ga = 68;
		public const short country_gb = 69;
		public const short country_gd = 70;
		public const short country_ge = 71;
		public const short country_gh = 72;
		public const short country_gi = 73;
		public const short country_gl = 74;
		public const short country_gm = 75;
		public const short country_gn = 76;
		public const short country_gq = 77;
		public const short country_gr = 78;
		public const short country_gt = 79;
		public const short country_gw = 80;
		public const short country_gy = 81;
		public const short country_hk = 82;
		public const short country_hn = 83;
		public const short country_hr = 84;
		public const short country_ht = 85;
		public const short country_hu = 86;
		public const short country_id = 87;
		public const short country_ie = 88;
		public const short country_il = 89;
		public const short country_in = 90;
		public const short country_iq = 91;
		public const short country_ir = 92;
		public const short country_is = 93;
		public const short country_it = 94;
		public const short country_jm = 95;
		public const short country_jo = 96;
		public const short country_jp = 97;
		public const short country_ke = 98;
		public const short country_kg = 99;
		public const short country_kh = 100;
		public const short country_ki = 101;
		public const short country_km = 102;
		public const short country_kn = 103;
		public const short country_kp = 104;
		public const short country_kr = 105;
		public const short country_kw = 106;
		public const short country_ky = 107;
		public const short country_kz = 108;
		public const short country_la = 109;
		public const short country_lb = 110;
		public const short country_lc = 111;
		public const short country_li = 112;
		public const short country_lk = 113;
		public const short country_lr = 114;
		public const short country_ls = 115;
		public const short country_lt = 116;
		public const short country_lu = 117;
		public const short country_lv = 118;
		public const short country_ly = 119;
		public const short country_ma = 120;
		public const short country_mc = 121;
		public const short country_md = 122;
		public const short country_me = 123;
		public const short country_mg = 124;
		public const short country_mh = 125;
		public const short country_mk = 126;
		public const short country_ml = 127;
		public const short country_mm = 128;
		public const short country_mn = 129;
		public const short country_mo = 130;
		public const short country_mr = 131;
		public const short country_ms = 132;
		public const short country_mt = 133;
		public const short country_mu = 134;
		public const short country_mv = 135;
		public const short country_mw = 136;
		public const short country_mx = 137;
		public const short country_my = 138;
		public const short country_mz = 139;
		public const short country_na = 140;
		public const short country_nc = 141;
		public const short country_ne = 142;
		public const short country_ng = 143;
		public const short country_ni = 144;
		public const short country_nl = 145;
		public const short country_no = 146;
		public const short country_np = 147;
		public const short country_nr = 148;
		public const short country_nu = 149;
		public const short country_nz = 150;
		public const short country_om = 151;
		public const short country_pa = 152;
		public const short country_pe = 153;
		public const short country_pf = 154;
		public const short country_pg = 155;
		public const short country_ph = 156;
		public const short country_pk = 157;
		public const short country_pl = 158;
		public const short country_pm = 159;
		public const short country_pr = 160;
		public const short country_ps = 161;
		public const short country_pt = 162;
		public const short country_pw = 163;
		public const short country_py = 164;
		public const short country_qa = 165;
		public const short country_re = 166;
		public const short country_ro = 167;
		public const short country_rs = 168;
		public const short country_ru = 169;
		public const short country_rw = 170;
		public const short country_sa = 171;
		public const short country_sb = 172;
		public const short country_sc = 173;
		public const short country_sd = 174;
		public const short country_se = 175;
		public const short country_sg = 176;
		public const short country_si = 177;
		public const short country_sk = 178;
		public const short country_sl = 179;
		public const short country_sm = 180;
		public const short country_sn = 181;
		public const short country_so = 182;
		public const short country_sr = 183;
		public const short country_ss = 184;
		public const short country_st = 185;
		public const short country_sv = 186;
		public const short country_sy = 187;
		public const short country_sz = 188;
		public const short country_tc = 189;
		public const short country_td = 190;
		public const short country_tg = 191;
		public const short country_th = 192;
		public const short country_tj = 193;
		public const short country_tl = 194;
		public const short country_tm = 195;
		public const short country_tn = 196;
		public const short country_to = 197;
		public const short country_tr = 198;
		public const short country_tt = 199;
		public const short country_tv = 200;
		public const short country_tw = 201;
		public const short country_tz = 202;
		public const short country_ua = 203;
		public const short country_ug = 204;
		public const short country_uk = 205;
		public const short country_us = 206;
		public const short country_uy = 207;
		public const short country_uz = 208;
		public const short country_va = 209;
		public const short country_vc = 210;
		public const short country_ve = 211;
		public const short country_vg = 212;
		public const short country_vn = 213;
		public const short country_vu = 214;
		public const short country_ws = 215;
		public const short country_xk = 216;
		public const short country_ye = 217;
		public const short country_za = 218;
		public const short country_zm = 219;
		public const short country_zw = 220;


		/// <summary>
		/// Not contiguous: 1 and 2, then 10 and 11.
		/// </summary>
		public const short player_state_new_register = 1;
		public const short player_state_normal = 2;
		public const short player_state_blocked = 10;
		public const short player_state_unregistered = 11;


		/// <summary>
		/// brand_choroq is 2 and brand_kia is 3, while the gacha_no names for them are 3 and 4, so
		/// one group's value cannot stand in for the other's.
		/// </summary>
		public const short gacha_no_gacha_point = 1;
		public const short gacha_no_premium = 2;
		public const short gacha_no_choroq = 3;
		public const short gacha_no_kia = 4;
		public const short gacha_no_badge = 50;
		public const short gacha_no_compound = 100;

		public const short weather_fine = 1;
		public const short weather_rain = 2;

		/// <summary>
		/// direction_reverse is 2, while mode_reverse below is 5.
		/// </summary>
		public const short direction_normal = 1;
		public const short direction_reverse = 2;

		public const short difficulty_easy = 1;
		public const short difficulty_normal = 2;
		public const short difficulty_hard = 3;
		public const short difficulty_hell = 4;

		public const short mode_normal = 1;
		public const short mode_elimination = 2;
		public const short mode_time_extend = 3;
		public const short mode_boss = 4;
		public const short mode_reverse = 5;

		/// <summary>
		/// fail is 1 and complete is 2 here, the reverse of stage_race_reward_type below.
		/// </summary>
		public const short reward_type_mission_race_fail = 1;
		public const short reward_type_mission_race_complete = 2;

		public const short random_type_random = 1;
		public const short random_type_fixed = 2;

		/// <summary>
		/// The rookie through major values (1 to 5) equal the cup_class values, and none adds 0.
		/// </summary>
		public const short league_class_none = 0;
		public const short league_class_rookie = 1;
		public const short league_class_minor_1 = 2;
		public const short league_class_minor_2 = 3;
		public const short league_class_minor_3 = 4;
		public const short league_class_major_1 = 5;

		/// <summary>
		/// change_none is 1, unlike league_class_none and league_reward_none, which are 0.
		/// </summary>
		public const short change_none = 1;
		public const short change_race_time = 2;
		public const short change_race_rank = 3;
		public const short change_league_rank = 4;

		/// <summary>
		/// The sequence has gaps, with no 4, 5, 7, 8, 10 or 14. message_clan_invite is 13, while
		/// message_category_clan_invite is 4.
		/// </summary>
		public const short message_notify = 0;
		public const short message_league_reward = 1;
		public const short message_cup_reward = 2;
		public const short message_common_reward = 3;
		public const short message_stage_reward = 6;
		public const short message_stage_s_rank_reward = 9;
		public const short message_mission_s_rank_reward = 11;
		public const short message_clan_match_reward = 12;
		public const short message_clan_invite = 13;
		public const short message_amateur_achieve = 15;

		public const short message_category_reward = 1;
		public const short message_category_gift = 2;
		public const short message_category_mail = 3;
		public const short message_category_clan_invite = 4;

		public const short stage_normal = 1;
		public const short stage_tutorial = 2;

		/// <summary>
		/// complete is 1 and fail is 2, the reverse of reward_type_mission_race above.
		/// </summary>
		public const short stage_race_reward_type_complete = 1;
		public const short stage_race_reward_type_fail = 2;

		public const short stage_last_race_no = 4;

		public const short card_type_car = 1;
		public const short card_type_card = 2;

		public const short road_onroad = 1;
		public const short road_offroad = 2;
		public const short road_combine = 3;

		/// <summary>
		/// The only group with a negative value. Up, stay and down are 1, 0 and -1, so the sign
		/// alone tells them apart.
		/// </summary>
		public const short class_rating_up	 = 1;
		public const short class_rating_stay  = 0;
		public const short class_rating_down = -1;

		/// <summary>
		/// Counted from 0, unlike the crew group, which starts at 1.
		/// </summary>
		public const short clan_master = 0;
		public const short clan_submaster = 1;

		public const short crew_driver = 1;
		public const short crew_mechanic = 2;
		public const short crew_engineer = 3;
		public const short crew_manager = 4;

		public const short contents_league_ghost = 0;
		public const short contents_cup_ghost = 1;
		public const short contents_clan_match_ghost = 2;

		/// <summary>
		/// Values cluster in bands by name: 1–3 for peeve, 101–103 for forecast, 111 for
		/// clan_match_start, and 131–132 for iap_discount.
		/// </summary>
		public const short notice_message_peeve_5_grade_car = 1;
		public const short notice_message_peeve_max_level_crew = 2;
		public const short notice_message_peeve_max_break_limit = 3;
		public const short notice_message_forecast_server_down = 101;
		public const short notice_message_forecast_league_finish = 102;
		public const short notice_message_forecast_clan_match_finish = 103;
		public const short notice_message_clan_match_start = 111;
		public const short notice_message_iap_discount_20 = 131;
		public const short notice_message_iap_discount_30 = 132;

		/// <summary>
		/// 0, 1 and then 300, with nothing between.
		/// </summary>
		public const short gacha_event_type_normal = 0;
		public const short gacha_event_type_chance_up = 1;
		public const short gacha_event_type_new_car = 300;

		public const short clan_mission_owner = 1;
		public const short clan_mission_finisher = 2;
		public const short clan_mission_participant = 3;

		public const short daily_mission_stage = 1;
		public const short daily_mission_league = 2;
		public const short daily_mission_cup = 3;

		/// <summary>
		/// Listed in descending order and ending at complete = 0, so every named step other than
		/// complete is greater than 0.
		/// </summary>
		public const short step_first_stage = 3;
		public const short step_gacha = 2;
		public const short step_second_stage = 1;
		public const short step_complete = 0;

		/// <summary>
		/// As with step, complete is 0.
		/// </summary>
		public const short ext_step_tuning = 1;
		public const short ext_step_complete = 0;

		public const short tutorial_gacha_car_no = 1081;

		/// <summary>
		/// After the first value these step by 5 (1, 10, 15, 20, 25), and they do not match the
		/// cup_class numbers below.
		/// </summary>
		public const short cup_open_rookie = 1;
		public const short cup_open_minor1 = 10;
		public const short cup_open_minor2 = 15;
		public const short cup_open_minor3 = 20;
		public const short cup_open_major = 25;

		public const short cup_class_rookie = 1;
		public const short cup_class_minor1 = 2;
		public const short cup_class_minor2 = 3;
		public const short cup_class_minor3 = 4;
		public const short cup_class_major = 5;

		/// <summary>
		/// Same numbering as System.DayOfWeek, Sunday 0 through Saturday 6. A cast of
		/// DayOfWeek.Wednesday gives 3, which equals wednesday.
		/// </summary>
		public const short sunday = 0;
		public const short monday = 1;
		public const short tuesday = 2;
		public const short wednesday = 3;
		public const short thursday = 4;
		public const short friday = 5;
		public const short saturday = 6;

		public const short ext_tutorial_cancel = 1;
		public const short ext_tutorial_clear = 2;

		public const short league_reward_none = 0;
		public const short league_reward_daily = 1;
		public const short league_reward_final = 2;
		
		public const short league_req_normal = 0;
		public const short league_req_league_main = 1;
		
		public const short league_type_normal = 0;
		public const short league_type_amateur = 1;
		
		/// <summary>
		/// league_progress_amateur is 2, while league_type_amateur above is 1.
		/// </summary>
		public const short league_progress_none = 0;
		public const short league_progress_normal = 1;
		public const short league_progress_amateur = 2;
		public const short league_progress_amateur_clear = 3;
		
		/// <summary>
		/// The rain values sit at onroad 1 → 3 and offroad 2 → 4, but on_off 5 → 6, so no single
		/// offset turns a dry value into its rain value.
		/// </summary>
		public const short spec_onroad = 1;
		public const short spec_offroad = 2;
		public const short spec_onroad_rain = 3;
		public const short spec_offroad_rain = 4;
		public const short spec_on_off = 5;
		public const short spec_on_off_rain =6;

		public const short brand_cylarix = 1;
		public const short brand_choroq = 2;
		public const short brand_kia = 3;
		
		/// <summary>
		/// The gacha events run from 11 to 14, so event n is 10 + n; event_type_gacha_3 is 13.
		/// </summary>
		public const short event_type_trophy_dc = 1;	//トロフィー割引
		public const short event_type_gacha_1 =  11;	//車ガチャイベント1
		public const short event_type_gacha_2 =  12; //車ガチャイベント2
		public const short event_type_gacha_3 =  13; //車ガチャイベント3
		public const short event_type_gacha_4 =  14; //車ガチャイベント4		
	}
}
