using UnityEngine;
using System.Collections.Generic;

public class GoogleAchieveManager : MonoBehaviour 
{
	/// <summary>
	/// Maps in-game achievement numbers to Play Games achievement IDs; a number missing here is
	/// never reported online.
	/// </summary>
	private static Dictionary<int, string> googleAchieveDic = new Dictionary<int, string>{
		{10011, "CgkIpIuh_5gCEAIQKg"}, //이륜차 탑승 5번
		{10021, "CgkIpIuh_5gCEAIQKw"}, //셀시어스 획득
		{10022, "CgkIpIuh_5gCEAIQLA"}, //도미넌스 획득
		{10023, "CgkIpIuh_5gCEAIQLQ"}, //중급 머신 1승 
		{10024, "CgkIpIuh_5gCEAIQLg"}, //코스믹 획득
		{10025, "CgkIpIuh_5gCEAIQLw"}, //고급 머신 1승 
		{20001, "CgkIpIuh_5gCEAIQCA"},//등록 후 5위내 활동점수 획득10회 
		{20011, "CgkIpIuh_5gCEAIQCg"},//1위 30회 
		{20051, "CgkIpIuh_5gCEAIQCQ"},//친구를 클래너로 등록 	
		{20052, "CgkIpIuh_5gCEAIQCw"},//리그 친구 5명 공유 	
		{20053, "CgkIpIuh_5gCEAIQDA"},//챌린지 기록 10회 공유하기 
		{30012, "CgkIpIuh_5gCEAIQDQ"},//부품 구매 5번 
		{30013, "CgkIpIuh_5gCEAIQDg"},//슈퍼윙 구매 1번 
		{30014, "CgkIpIuh_5gCEAIQDw"},//엔진블록 구매 3번 
		{30015, "CgkIpIuh_5gCEAIQEA"},//타이어 구매 3번		
		{30021, "CgkIpIuh_5gCEAIQEQ"},//스타터 미션 1승 	
		{30022, "CgkIpIuh_5gCEAIQEg"},//스타터 리그 1승 
		{30023, "CgkIpIuh_5gCEAIQEw"},//스타터 챌린지 1승 		
		{30024, "CgkIpIuh_5gCEAIQFA"},//중급 미션 1승 		
		{30025, "CgkIpIuh_5gCEAIQFQ"},//중급 리그 1승 
		{30031, "CgkIpIuh_5gCEAIQFg"},//중급 챌린지 1승 
		{30032, "CgkIpIuh_5gCEAIQFw"},//고급 미션 1승 
		{30033, "CgkIpIuh_5gCEAIQGA"},//고급 리그 1승 
		{30034, "CgkIpIuh_5gCEAIQGQ"},//고급 챌린지 1승 
		{30035, "CgkIpIuh_5gCEAIQGg"},//다이얼게임 획득 
		{30051, "CgkIpIuh_5gCEAIQGw"},//복귀보상 받기 
		{30061, "CgkIpIuh_5gCEAIQHA"},//도미넌스 획득		
		{40021, "CgkIpIuh_5gCEAIQHg"},//미스트랄 획득
		{40022, "CgkIpIuh_5gCEAIQHw"},//스피릿 2급 획득
		{40023, "CgkIpIuh_5gCEAIQIA"},//스피릿 1급 획득 
		{40024, "CgkIpIuh_5gCEAIQIQ"},//스튜던트 획득 
		{40025, "CgkIpIuh_5gCEAIQIg"},//등록 후 이륜차 탑승 10회 
		{40031, "CgkIpIuh_5gCEAIQIw"},//등록 후 1위 20회
		{40051, "CgkIpIuh_5gCEAIQJA"},//활동점수 9000점 보유 
		{40052, "CgkIpIuh_5gCEAIQJQ"},//활동점수 18000점 보유 
		{40053, "CgkIpIuh_5gCEAIQJg"},//활동점수 27000점 보유 
		{40054, "CgkIpIuh_5gCEAIQJw"},//활동점수 36000점 보유 
		{40055, "CgkIpIuh_5gCEAIQKA"},//활동점수 45000점 보유 
	};
	
	/// <summary>
	/// Kept across scene loads so the component outlives menu and race scene changes.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	
	public static void SendAchievement(int achieveID)
	{
		// Unknown IDs are ignored silently, so callers may send any achievement number without
		// checking.
		if (googleAchieveDic.ContainsKey(achieveID))
		{
			GooglePlayServiceHelper.AchieveMentsUnlock(googleAchieveDic[achieveID]);
		}
	}
}
