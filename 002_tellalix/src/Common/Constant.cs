using UnityEngine;
using System;

namespace Common
{
	/// <summary>
	/// Popup type : 1:Error, 2:Read message, 3:Insufficient coin, 4:Insufficient gem
	/// </summary>
	public class PopupType
	{
		public const int POPUP_DEFAULT										= 0;
		public const int POPUP_ERROR 										= 1;
		public const int POPUP_READ_MESSAGE 								= 2;
		public const int POPUP_INSUFFICIENT_COIN 							= 3;
		public const int POPUP_INSUFFICIENT_GEM 							= 4;
		public const int POPUP_INSUFFICIENT_COIN_IN_SHOP 					= 5;
		public const int POPUP_INSUFFICIENT_GEM_IN_SHOP 					= 6;
		public const int POPUP_ERROR_IN_SHOP 								= 7;
		public const int POPUP_INSUFFICIENT_AP 								= 8;
		public const int POPUP_INSUFFICIENT_LP 								= 9;
		public const int POPUP_INSUFFICIENT_GEM_IN_PARTSHOP 				= 10;
		public const int POPUP_OVERLIMIT_CAR 								= 11;
		public const int POPUP_CUP_JOIN 									= 12;
		public const int POPUP_BUILD_CAR 									= 13;
		public const int POPUP_BREAK_CAR 									= 14;
		public const int POPUP_ERROR_BACK 									= 15;
		public const int POPUP_MISSION_STAGE_LEAVE 							= 16;
		public const int POPUP_SHOP_BUY 									= 17;							//구매
		public const int POPUP_SHOP_GEM 									= 18;							//젬 부족
		public const int POPUP_MISSION_REWARD								= 19;
		public const int POPUP_MISSION_BONUS_STAGE_UNAVAILABLE				= 20;
		public const int POPUP_MESSAGE_NONE									= 21;
		public const int POPUP_INVALID_CUP_NO								= 22;
		public const int POPUP_INVALID_LEAGUE								= 23;
		public const int POPUP_CUP_NO_MORE_CHANCE							= 24;
		public const int POPUP_MISSION_LEAGUE_OPEN							= 25;
		public const int POPUP_MISSION_CUP_OPEN								= 26;
		public const int POPUP_BUILD_CAR_RESULT								= 27;
		public const int POPUP_UNREGISTER									= 28;
		public const int POPUP_EMPTY_SLOT									= 29;
		public const int POPUP_OPEN_CLAN_MISSION							= 30;
		public const int POPUP_ERROR_OPEN_CO_MISSION							= 31;
		public const int POPUP_INVALID_SPECIAL_MISSION							= 32;
		public const int POPUP_ERROR_EXPIRED_CO_MISSION							= 33;
		public const int POPUP_DAILY_REWARD										= 34;
		public const int POPUP_SHARE_CLAN_MISSION								= 35;
		public const int POPUP_SELL_CARD										= 36;
		public const int POPUP_CLAN_SEASON_EXPIRED										= 37;
		public const int POPUP_YOU_HAVE_NO_CLAN										= 38;
		public const int POPUP_ERROR_RETRY_MAIN_EVENT_POLLING										= 39;
		public const int POPUP_BUY_SLOT										= 40;
		public const int POPUP_CLAN_INVITE_MESSAGE							= 41;
		public const int POPUP_CREW_SELL									= 41;
		public const int POPUP_CLAN_MATCH_ALREADY_STARTED					= 42;
		public const int POPUP_READ_ALL_MESSAGE								= 43;
		public const int POPUP_CLAN_BAN										= 44;
		public const int POPUP_CLAN_MISSION_END								= 44;
		public const int POPUP_MISSION_CLAN_OPEN							= 45;
		public const int POPUP_CLAN_BADGE_SHORTAGE							= 46;
		public const int POPUP_LAST_RESULT_BLANK							= 47;
		public const int POPUP_PAY_COMPLETE									= 48;
		public const int POPUP_TUTORIAL_TUNING_START						= 49;
		public const int POPUP_TUTORIAL_TUNING_END							= 50;
		public const int POPUP_OVERLIMIT_CAR_RESULT                      	= 51;
        public const int POPUP_MISSION_SPECIAL_CAR_REWARD					= 52;
        public const int POPUP_CLAN_MISSION_BONUS                           = 53;
        public const int POPUP_FORCE_QUIT                          			= 54;
        public const int POPUP_GOOGLE_LOGOUT                          		= 55;
        public const int POPUP_PAY_ERROR                          			= 56;
        public const int POPUP_GO_AMA_LEAGUE								= 57;
        public const int POPUP_OVERLIMIT_CAR_GACHA							= 58;
        public const int POPUP_GACHA_EVENT_START                            = 59;
        public const int POPUP_GACHA_EVENT_FINISH                           = 60;
        public const int POPUP_LOGIN_GUIDE                                  = 61;
        public const int POPUP_REFRESH                                      = 62;
        public const int BACK_TO_MENU                                       = POPUP_ERROR_BACK;
        public const int LEAGUE                                             = POPUP_ERROR;
        public const int POPUP_LEAGUE_PROGRESS_CHANGED                      = POPUP_INVALID_LEAGUE;
    }

	/// <summary>
	/// Tutorial type.
	/// </summary>
	public class TutorialType
	{
		public const int TUTORIAL_NONE = 0;
		/// <summary>
		/// Values count down from TUTORIAL_1 = 3 to TUTORIAL_3 = 1, so numeric order runs opposite
		/// to name order.
		/// </summary>
		public const int TUTORIAL_1  = 3;
		public const int TUTORIAL_2  = 2;
		public const int TUTORIAL_3  = 1;
	}
	
	/// <summary>
	/// Limit product type.
	/// </summary>
	public class LimitProductType
	{
		public const int LIMIT_NONE = 0;
		public const int LIMIT_JOKER = 1;
		public const int LIMIT_EXP = 2;
		public const int LIMIT_COUPON = 3;
		public const int LIMIT_COIN = 4;
		public const int LIMIT_AP = 5;
		public const int LIMIT_COUPON_WITH_JOKER = 6;           // 조커 획득쿠폰
		public const int LIMIT_GEM_WITH_COIN = 7;               // 코인 혜택 젬
	}
		
	/// <summary>
	/// Def is definition for the engine.
	/// </summary>
	public class Def
	{	
		public const string RACE_HUD_PREFAB_NAME = "Hud/HUD_UI";
		public const string UI_ANCHOR = "UI Root/Camera";
		public const string BUNDLE_EXT = ".unity3d";

		public const int MAX_NUM_CARS = 8;
		
		public const int SPEED_DISPLAY_MODIFIER = 12;
		/// <summary>
		/// Multiply a km/h value by this to get mph, so 100 km/h shows as about 62.1 mph.
		/// </summary>
		public const float KPH_TO_MPH = 0.62137f;

		/// <summary>
		/// Race times are milliseconds, since RaceTimeToString divides by 1000, so this sentinel
		/// would read 60:00.000. IsEmptyRaceTime treats it and EMPTY_RACE_TIME2 as no record.
		/// </summary>
		public const int EMPTY_RACE_TIME1 = 3600000;
		public const int EMPTY_RACE_TIME2 = 0;

		/// <summary>
		/// Stays 0 until SetTimeOut is called.
		/// </summary>
		public static int TIME_OUT;									// http timeout

		public static int InGameFrameRate	= 60;								// in game frame rate
		public static int InUIFrameRate		= 30;								// in UI frame rate

		public static void SetTimeOut(int time)
		{
			TIME_OUT	= time;
		}

		public const int CONNECT_TRY_COUNT				= 2;

		// Lobby connector results: success is 1 as in tellalix.error_code.common, the failures are
		// the tellalix.error_code.client codes that the screens test by number.
		public const short ERR_CODE_OK						= 1;
		public const short ERR_CODE_LB_NONE					= 10002;		// no lobby link (network_disabled)
		public const short ERR_CODE_LB_CONNECT_FAIL			= 10021;		// lobby_conn_timeout
		public const short ERR_CODE_LB_SERVER_NO_RESPONSE	= 10022;		// lobby_login_timeout
		public const short ERR_CODE_LB_LOGIN_ANS_FAIL		= 10023;		// lobby_login_deserialize_fail

		// Result of a request that succeeded, as the answers give it.
		public const int DONE								= 1;

		/// <summary>
		/// Mission race modes, numbered as RaceMode (Normal 1 ... Reverse 5), whose value the race
		/// passes in.
		/// </summary>
		public enum STAGE_RACE_MODE_TYPE { NORMAL = 1, ELIMINATION = 2, TIME_ATTACK = 3, BOSS = 4, ROUND_PACE = 5 }
		
		// Crypto keys
		private const ulong crypto_a = 11183557UL;
		private const ulong crypto_b = 11988456UL;
		private const ulong crypto_c = 13586238UL;
		private const ulong crypto_d = 13866014UL;
		private const ulong crypto_e = 15683390UL;
		private const ulong crypto_f = 2310055216350381076UL;
		
		public static ulong REVOL_AUTH_CRYPTO_KEY() { return 2310929560778693280UL; }
		public static ulong REVOL_LOBBY_CRYPTO_SEED() { return 2310929560778693280UL; }			// crypto 를 이용한 암호화 키
		
		public const string TEST_BED_PATH = "http://203.0.113.10/draco_dev_cdn/"; 						// 테스트베드 정보를 조회하는 CDN path. 사용하지 않는 정보.

		public const string CALRELOR_CLIENT_ID				= "YOUR_HUB_CLIENT_ID";			// Hub client id. 사용하지 않음
		public const string CALRELOR_SECRET_KEY				= "YOUR_HUB_SECRET_KEY";// Hub secret key. 사용하지 않음
		
		public const int PARTY_TRACK_APP_ID 					= 0;								// part track app id. 사용하지 않음
		public const string PARTY_TRACK_APP_KEY					= "YOUR_PARTY_TRACK_APP_KEY";// part track apik key. 사용하지 않음

		public const string APP_VERSION							= "1.1.1";							// 어플 버전
		public const int CLIENT_VER								= 39;								// 해당 값과 일치하는 Version 만 로그인 서버를 이용할 수 있다.

		public const string CDN_CONTENTS_URL					= "http://g-wrt.example/api/v1/ServerInfo?platform_no="; // 게임 로그인 정보를 받아오는 주소
		public static string GOOGLE_PLAY_PUBLIC_KEY()
		{
			return "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		}
	}
	
	/// <summary>
	/// Logger. 사용하지 않음
	/// </summary>
	public class Logger
	{
		// For convenience
		public static void Debug(string str) { UnityEngine.Debug.Log("[Debug] " + str); }
		/// <summary>
		/// Every method names UnityEngine.Debug in full. A bare Debug here would bind to this
		/// class's own Debug method or to the global ENABLE_LOG wrapper, which can be compiled out.
		/// </summary>
		public static void Info(string str) { UnityEngine.Debug.Log("[Info] " + str); }
		public static void Warn(string str) { UnityEngine.Debug.Log("[Warn] " + str); }
		public static void Error(string str) { UnityEngine.Debug.LogError("[Error] " + str); }
	}
	
	public class Util
	{
		/// <summary>
		/// Seconds of server time minus the local clock, set by SetTimeGap. While it is 0,
		/// compensated times equal the local clock.
		/// </summary>
		public static long timeGap = 0; 																					// 서버 시간과의 차이
		
		//Race Time이 유효한지 체크
		public static bool IsEmptyRaceTime( int raceTime) 
		{
			if(raceTime == Def.EMPTY_RACE_TIME1 || raceTime == Def.EMPTY_RACE_TIME2) return true;
			return false;
		}
			
		/// <summary>
		/// Formats milliseconds as mm:ss.fff, so 90500 gives "01:30.500". Both empty sentinels give
		/// "No Record". Minutes beyond 99 just print more digits.
		/// </summary>
		public static string RaceTimeToString( int raceTime)
		{
			//Race time이 유효한지 체크합니다.
			if(IsEmptyRaceTime(raceTime)) 
				raceTime = 0;

			float t				= ((float)raceTime / 1000);
			int minutes			= Mathf.FloorToInt( t / 60);
			int seconds_int		= Mathf.FloorToInt( t % 60);
			int milliseconds	= Mathf.FloorToInt( (t * 1000) % 1000);

			string ret = "";
			if(t == 0)
				ret = "No Record";
			else
				ret = string.Format("{0}:{1}.{2}", minutes.ToString("00"), seconds_int.ToString("00"), milliseconds.ToString("000"));

			return ret;
		}
		
		/// <summary>
		/// 보정된 서버 시간을 받아옴
		/// </summary>
		/// <returns>The compensation time.</returns>
		public static System.DateTime GetCompensationTime()
		{
			// Local seconds plus timeGap estimate the server's current timestamp.
			long t = GetCurTime ();
			return TimestampToDateTime (t + timeGap);
		}
		/// <summary>
		/// Takes seconds since 1970 and returns a DateTime of unspecified kind, with no time zone
		/// conversion applied.
		/// </summary>
		public static System.DateTime TimestampToDateTime( long t)
		{
			DateTime dt						= new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
			return dt.AddSeconds(t);
		}
		
		public static string TimeFormatString(long t)
		{
			System.DateTime dt	= TimestampToDateTime(t);
			string str = dt.ToString("yyyy")+"/"+dt.ToString("MM")+"/"+dt.ToString("dd")+"/"+dt.ToString("hh")+"/"+dt.ToString("mm")+"/"+dt.ToString("ss");
			return str;
		}		
		
		public static string TimeFormatStringMonth(long t)
		{
			System.DateTime dt	= TimestampToDateTime(t);
			string str = dt.Month.ToString();
			return str;
		}
				
		/// <summary>
		/// Returns the seconds since 1970 of the next midnight after t + timeGap, and gives the
		/// time left until it through hour and min. At 22:30 that is hour 1, min 30. At exactly
		/// midnight the span is a full day, whose Hours and Minutes components are both 0.
		/// </summary>
		public static int RemainTimeToNextDay(long t, out int hour, out int min)
		{
			System.DateTime dt	= TimestampToDateTime(t + timeGap);
			
			System.TimeSpan dayTime = new System.TimeSpan(24, 0, 0);
			long   ticks1 			= dayTime.Ticks;
			long   ticks2 			= dt.TimeOfDay.Ticks;
			
			// Adding 24 h minus the time of day lands on 00:00 of the following day.
			DateTime next1 = dt.AddTicks(ticks1 - ticks2);
			
			System.TimeSpan com = next1.Subtract(dt);			
			
			hour = com.Hours;
			min = com.Minutes;
			
			return (int) next1.Subtract(new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;	
		}
		public static string TimeFormatStringDotVer(long t)
		{
			System.DateTime dt	= TimestampToDateTime(t);
			string str = dt.ToString("yyyy")+"."+dt.ToString("MM")+"."+dt.ToString("dd");
			return str;
		}
		
		/// <summary>
		/// Autos the charged remain time.
		/// </summary>
		/// <returns>The charged remain time.</returns>
		/// <param name="serverSideTime">Server side time.</param>
		/// <param name="clientSideTime">Client side time.</param>
		/// <param name="serverSideAutoChargeTime">Server side auto charge time.</param>
		public static int AutoChargedRemainTime( long serverSideTime, long clientSideTime, long serverSideAutoChargeTime)
		{
			// Adding the server-minus-client offset recorded at sync to the local now estimates
			// server time. The result is seconds into the current 480-second cycle since
			// serverSideAutoChargeTime, so 1000 s elapsed gives 40. C# % keeps the dividend's
			// sign, so a charge time still ahead gives a negative value.
			long sub1 = serverSideTime - clientSideTime;
			long now = (long)DateTime.Now.Subtract(new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
			
			long a = now + sub1;
			
			return (int)((a - serverSideAutoChargeTime) % 480);
		}
		
		/// <summary>
		/// 현재 서버 시간을 기준으로
		/// AP/LP가 자동으로 회복하는 시간을 구한다.
		/// </summary>
		/// <returns>The charged remain time.</returns>
		/// <param name="serverSideAutoChargeTime">Server side auto charge time.</param>
		/// <param name="chargeInterval">Charge interval.</param>
		public static int AutoChargedRemainTime( long serverSideAutoChargeTime, int chargeInterval)
		{
			// Uses the raw local clock with no server offset. Returns seconds into the current
			// chargeInterval cycle, so interval 300 and 650 s elapsed give 50. A chargeInterval of
			// 0 throws DivideByZeroException.
			long now = (long)DateTime.Now.Subtract(new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
			
			return (int)((now - serverSideAutoChargeTime) % chargeInterval);
		}

		/// <summary>
		/// Resets the position remain time.
		/// </summary>
		/// <returns>The position remain time.</returns>
		/// <param name="serverSideTime">Server side time.</param>
		/// <param name="clientSideTime">Client side time.</param>
		/// <param name="serverSideResetPositionTime">Server side reset position time.</param>
		public static int ResetPositionRemainTime( long serverSideTime, long clientSideTime, long serverSideResetPositionTime)
		{
			// Same as the three-argument AutoChargedRemainTime, but with a 340-second cycle.
			long sub1 = serverSideTime - clientSideTime;
			long now = (long)DateTime.Now.Subtract(new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
			
			long a = now + sub1;
			
			return (int)((a - serverSideResetPositionTime) % 340);
		}
		
		/// <summary>
		/// Messages the receive time.
		/// </summary>
		/// <returns>The receive time.</returns>
		/// <param name="createTime">Create time.</param>
		public static string MessageReceiveTime(long createTime)
		{
			// Debug here binds to the global ENABLE_LOG wrapper and can be compiled out. The
			// UnityEngine.Debug call below always logs.
			Debug.Log(createTime);
			System.DateTime dt = Util.TimestampToDateTime(createTime);
			UnityEngine.Debug.Log(dt);
			
			// HH is the 24-hour clock.
			string str = dt.ToString("yyyy-MM-dd HH:mm");
			return str;
		}
		
		/// <summary>
		/// Messages the remain time.
		/// </summary>
		/// <returns>The remain time.</returns>
		/// <param name="closeTime">Close time.</param>
		public static string MessageRemainTime(long closeTime)
		{
			System.DateTime dt = Util.TimestampToDateTime(closeTime);
			
			// Measured against the uncompensated local clock.
			System.TimeSpan ts = dt.Subtract(System.DateTime.Now);
			
			// More than 24 h shows whole days, so 50 h gives "2 day". Over 1 h gives hours and
			// unpadded minutes, so 5 h 7 min gives "5:7". Otherwise it gives "00:" and the
			// minutes, which go negative once the close time has passed.
			if(ts.TotalHours > 24)
			{
				return (int)ts.TotalDays + " day";
			}
			else if(ts.TotalHours > 1)
			{
				return (int)ts.TotalHours + ":" + ts.Minutes;
			}
			
			return "00:" + (int)ts.TotalMinutes;
		}
		
		/// <summary>
		/// 현재 시간을 구한다
		/// </summary>
		/// <returns>The current time.</returns>
		public static long GetCurTime()
		{
			// DateTime subtraction ignores Kind, so this counts seconds from 1970 on the local
			// wall clock, not UTC. SetTimeGap's difference absorbs the zone offset along with
			// clock drift.
			return (long)(DateTime.Now.Subtract(new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds);
		}
		
		/// <summary>
		/// Sets the time gap.
		/// </summary>
		/// <param name="serverSideTime">Server side time.</param>
		public static void SetTimeGap( long serverSideTime)
		{
			long cur = GetCurTime();
			timeGap = serverSideTime - cur;
		}

		/// <summary>
		/// Turns a list item's collider back on at the end of the frame, so the item takes taps
		/// again once it is filled.
		/// </summary>
		public static System.Collections.IEnumerator EnablePlayButton(Transform button)
		{
			yield return new WaitForEndOfFrame();
			button.GetComponent<BoxCollider>().enabled = true;
		}

		/// <summary>
		/// The class of the cup class table (CupManager's) whose cups hold this cup; 0 when none does.
		/// </summary>
		public static int GetMapClassNo(tellalix.protocol.game_cup_info cupInfo)
		{
			foreach (System.Collections.Generic.KeyValuePair<short, tellalix.protocol.game_cup_class_info> cupClass in CupManager.instance.CupClassInfo.GetClassTable())
				if (cupClass.Value.GetCupTable().ContainsValue(cupInfo)) return cupClass.Key;
			return 0;
		}

		/// <summary>
		/// An item's icon among the comm_class_* sprites, as the gacha pay icons and the attendance
		/// rewards use them; EXP cards (x998) show their class icon, c0 for 1998.
		/// </summary>
		public static string GetItemSpriteName(short itemNo)
		{
			switch (itemNo)
			{
				case (short)ItemId.COIN: return "comm_class_coin";
				case (short)ItemId.GEM: return "comm_class_cup";
				case (short)ItemId.CARD: return "comm_class_clover";
				case (short)ItemId.EVENT_COUPON: return "comm_class_coupon";
			}
			return "comm_class_c" + (itemNo / 1000 - 1);
		}
		
		/// <summary>
		/// 시간의 차이 구한다
		/// </summary>
		/// <returns>The curr time gap minutes.</returns>
		/// <param name="closeTime">Close time.</param>
		public static int GetCurTimeGapMinutes( long closeTime)
		{
			// The casts truncate toward zero and go negative after closeTime. With 90 min left
			// this gives 90, GetCurTimeGapHours gives 1 and GetCurTimeGapDays gives 0.
			return (int)TimestampToDateTime(closeTime).Subtract(GetCompensationTime()).TotalMinutes;
		}
		
		/// <summary>
		/// Gets the curr time gap hours.
		/// </summary>
		/// <returns>The curr time gap hours.</returns>
		/// <param name="closeTime">Close time.</param>
		public static int GetCurTimeGapHours( long closeTime)
		{
			return (int)TimestampToDateTime(closeTime).Subtract(GetCompensationTime()).TotalHours;
		}
		
		/// <summary>
		/// Gets the curr time gap days.
		/// </summary>
		/// <returns>The curr time gap days.</returns>
		/// <param name="closeTime">Close time.</param>
		public static int GetCurTimeGapDays( long closeTime)
		{
			return (int)TimestampToDateTime(closeTime).Subtract(GetCompensationTime()).TotalDays;
		}
		
		/// <summary>
		/// Gets the curr time gap hour and minute.
		/// </summary>
		/// <returns>The curr time gap hour and minute.</returns>
		/// <param name="closeTime">Close time.</param>
		/// <param name="hour">Hour.</param>
		/// <param name="min">Minimum.</param>
		public static void GetCurTimeGapHourAndMin( long closeTime, ref int hour, ref int min)
		{
			// With 150 min left this gives hour 2, min 30. min is the minutes component only.
			System.DateTime t = TimestampToDateTime(closeTime);
			System.TimeSpan ts = t.Subtract(GetCompensationTime());
			hour = (int)ts.TotalHours;
			min = ts.Minutes;
		}
		
		/// <summary>
		/// Minutes since t by the uncompensated local clock, positive when t is in the past.
		/// </summary>
		public static int GetCurTimeBatteryGap(long t)
		{
			System.DateTime dt	= TimestampToDateTime(t);
			System.TimeSpan n = System.DateTime.Now.Subtract(dt);
			return (int)n.TotalMinutes;
		}

		/// <summary>
		/// Gets the Grand Prix DeadLine.
		/// </summary>
		/// <returns>The DeadLine.</returns>
		/// <param name="serverSideTime">Server side time.</param>
		/// <param name="clientSideTime">Client side time.</param>
		/// <param name="serverSideGrandprixCloseTime">Server side Grand Prix close time.</param>
		public static long GrandPrixDeadLine( long serverSideTime, long clientSideTime, long serverSideGrandprixCloseTime)
		{
			// Seconds left until close by estimated server time, so close 10000 with server now
			// 9400 gives 600. The value is negative after close.
			long sub1 = serverSideTime - clientSideTime;
			long now = (long)DateTime.Now.Subtract(new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
			long a = now + sub1;

			int dead_line = (int)(serverSideGrandprixCloseTime - a);
			return dead_line;
		}

		/// <summary>
		/// Standard Base64 of the UTF-8 bytes, keeping '+', '/' and '=' padding, so "abc" gives
		/// "YWJj".
		/// </summary>
		public static string encodingBase64(string url) {
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(url);
			string base64Str = System.Convert.ToBase64String(bytes);
			return base64Str;
		}
		
		/// <summary>
		/// Repeats until oldToken is gone, so matches created by a replacement are replaced too:
		/// ("aaa", "aa", "a") gives "a". If newToken contains oldToken the loop never ends, and an
		/// empty oldToken makes Replace throw.
		/// </summary>
		public static string replaceAll(string token, string oldToken, string newToken) {
			while (token.IndexOf(oldToken) != -1)
			{
				token = token.Replace(oldToken, newToken);
			}
			return token;
		}

		/// <summary>
		/// The input must already be sorted, because the hash depends on order. Null or empty input
		/// gives an empty string; otherwise the result is 32 lowercase hex characters.
		/// </summary>
		public static string GetBuddyHash(long[] sortedBuddyList)
		{
			if (sortedBuddyList == null) return string.Empty;
			if (sortedBuddyList.Length == 0) return string.Empty;
			
			byte[] buf = new byte[sortedBuddyList.Length*8];
			int index = 0;

			foreach (long uid in sortedBuddyList)
			{
				// BitConverter uses the machine's byte order, giving 8 bytes per id in that order.
				byte[] numb = System.BitConverter.GetBytes(uid);
				foreach (byte b in numb)
				{
					buf[index++] = b;
				}
			}
			System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
			byte[] result = md5.ComputeHash(buf);
			string md5Hash = string.Empty;
			foreach (byte b in result)
			{
				md5Hash += string.Format("{0:x2}", b);
			}
			return md5Hash;
		}

		/// <summary>
		/// The high 32 bits come from the hash of the first half and the low 32 from the second, so
		/// a 5-character input splits 2 and 3. The result depends on the runtime's
		/// string.GetHashCode, and null input throws.
		/// </summary>
		public static long GetHashCodeInt64(string input)
		{
		    string str_part1 = input.Substring(0, input.Length / 2);
		    string str_part2 = input.Substring(input.Length / 2);
		    ulong part1 = (uint)str_part1.GetHashCode();
		    ulong part2 = (uint)str_part2.GetHashCode();

		    long ret_code = (long)((part1 << 32) | part2);

		    // Negated when part1's top bit made the value negative.
		    if (ret_code < 0)
		    {
		        ret_code = -ret_code;
		    }

		    return ret_code;
		}
	}
}
