#region using

using UnityEngine;

#endregion

namespace WrtSoundEffect
{
	public enum EffectName
	{
		/// <summary>
		/// Numbers are explicit and start at 1, so no effect maps to the default value 0.
		/// </summary>
		BASIC = 1,
        BACK = 2,
        TAB = 3,
        ERROR = 4,
        REWARD = 5,
        PAY = 6,
        ARRAY = 7,
        SELECT_CARD = 8,
        LOCK = 9,
        RANK_PANEL = 10,
        RANK_RANK = 11,
        DIA_LOOP = 12,
        COUPON_LOOP = 13,
        CLAN_MISSION = 14,
        RACE_GO = 15,
        ITEM_BUY = 16,
        ITEM_CANCEL = 17,
        RACE_START = 18,
        SUCCESS_WIN = 19,
        FAIL_LOSE = 20,
        EXP_START = 21,
        EXP_LOOP = 22,
        EXP_END = 23,
        USER_LEVEL_UP = 24,
        GET_COIN_LOOP = 25,
        LEVEL_UP_POPUP_PAN = 26,
        LEVEL_UP_POPUP_GASOLINE = 27,
        RECORD_UP = 28,
        CYCLE_EFFECT = 29,
        LIMIT_BREAK_FINISH = 30,
        SPLIT_FINISH = 31,
        GAS_CHARGE_START = 32,
        GAS_CHARGE_LOOP = 33,
        GAS_CHARGE_END = 34,
		MAIN_CARSET = 35,
		TUNE_LEVELUP = 36,
		TUNE_FINISH = 37,
		ADD_PARTS = 38,
		DEL_PARTS = 39,
		PARTS_SELL = 40,
		CAR_MAKE = 41,
		BOX_OPEN = 42,
		STAR_DUST = 43,
		BOX_OBJECT = 44,
		CAR_BUY_ROULETTE = 45,	// 자동차룰렛
		CAR_BUY_OPEN = 46,	// 자동차 구매 열림
		CAR_BUY_CLOSE = 47,	// 자동차 구매 닫힘
		CAR_BUY_GET_PARTS = 48,	// 자동차 구매 부품
		GET_CREW_LIGHT = 49,	// 빛
		GET_CREW_CARD = 50,	// 크루 카드
		CREW_STAT = 51,	// 스탯
		/// <summary>
		/// The value 52 is not used; the next effect continues from 53.
		/// </summary>
		CREW_LV_UP = 53,	// 레벨업
		TYPE_WRITER = 54,	// 타이핑되는 효과음
		NITRO_START = 55,	// 트롹! 하면서 타이밍 맞추기 성공인가 실패인가.
		NITRO_LOOP = 56,	// 우우우우우우우우우우웅철컹, 철컹, 철컹 : 타이밍을 맞추어서 추가대시
		NITRO_EMPTY = 57,	// 흐업철컹 : 하이드로겐몬의 불꽃 게이지 전부 소모되었을 때
		TEAM_SKILL = 58,	// 트랙터에 불꽃이 싸악 하고 딸려오는 소리
		RUN_ONROAD_RAIN = 59,	// 비오는 아스팔트 질주 환경음
		RUN_OFFROAD_RAIN = 60,	// 비오는 사막 질주 환경음
		NITRO_START_LOOP = 61,  // 하이드로겐 몬 출력 증가 부터 유지될 때까지
		CHAMPAGNE = 62,			// 쉬이익하고 병뚜껑 퉁. 그리고 샴페인 따랐을 때
		BADGE_STRIKE = 63, 		// 배틀 배지 달성시 철컹 타격감 소리
		BADGE_BROKEN = 64, 		// 배틀 배지가 냐아아▽앙하고 깨지는 소리
		LIGHT_CONDENSE = 65, 	// 별가루와 별조각이 합쳐지는 소리
        UNLOCK = 66,    //Unlock 이미지
		CAR_BUY_LAYACC = 67,		// 주차선에 안착
		CAR_BUY_LAYEXP = 68,		// 주차선에 안착 후 이펙트
		CAR_BUY_LAYSPR = 69,		// 주차선에 안착 후 스파크
		CAR_BUY_SCRATCH = 70,		// 페인트 긁는 소리 (0.1초)
		COIN_SPIN = 71
	};
}
