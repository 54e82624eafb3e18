/*
 * Picks which menu prefab to open when the main menu scene starts, from static flags in
 * GameManager and the tutorial step in DataManager. It then loads that prefab from an asset bundle
 * and adds it under the scene camera. Start checks the cases in a fixed order and opens the first
 * match, clearing most of the flags it uses so a later start falls through to the Main menu. The
 * button handlers and OnMainReloading use the same LoadUI coroutine.
 */
using UnityEngine;
using System.Collections;

public class MainMenuManager : MonoBehaviour
{
	private GameObject goCamera = null;
	
	public UIHelp uiHelp = null;
	
	void OnApplicationPause(bool pauseStatus)
	{
	    if (pauseStatus == true)
	    {			
	    }
	}
	
	void Awake()
	{
		// Awake runs before Start, so the help popup is found before any menu is loaded.
		uiHelp = transform.Find("Camera/Panel-HelpPopup").GetComponent<UIHelp>();
		
		Application.targetFrameRate = Common.Def.InUIFrameRate;
	}
	// Use this for initialization
	void Start ()
	{
		// Each branch starts one LoadUI coroutine and returns early, but the finally block still
		// runs on every path, so the camera lookup and hiding of the loading screen always happen.
		try
		{	
			//튜토리얼 스킵이 불가능해졌으므로 튜토리얼 번호 체크해서 튜토리얼 진행해야한다.
			if(DataManager.instance.tutorial == 2 && GameManager.tutorialIndex == 0)
			{
				StartCoroutine(LoadUI("UIMission", "Mission"));
				return;
			}
			
			//오픈 시나리오 튜토리얼 0단계
			if(DataManager.instance.tutorial == 1 && GameManager.tutorialIndex == 0)
			{
				//미션 스테이지 정보를 요청한다.
				StageManager.instance.stageNo = 102;
				// Tutorial step 1 opens no menu here; OnStageInfo opens the dual garage only if
				// the stage 102 request reports result 1.
				StageManager.instance.RequestStageInfo(102, OnStageInfo);
				return;
			}

			// Any of these three flags first resets the play-mode flags and the default path.
			// Purchase is checked before garage, and garage before retry.
			if(GameManager.isGoPurchaseParts || GameManager.isGoGarage || GameManager.isRaceRetry)
			{
				GameManager.isPlayMission = false;
				GameManager.isPlayLeague = false;
				GameManager.isPlayChallenge = false;
				GameManager.defaultPath = GameManager.DefaultPath.DEFAULT_PATH_MAIN;
				
				//부품 구입하기로 들어온거면
				if(GameManager.isGoPurchaseParts)
				{
					GameManager.isGoPurchaseParts = false;				
					//부품 구입하러 가기
					StartCoroutine(LoadUI("UIGacha", "Gacha"));
				}
				else if(GameManager.isGoGarage)
				{
					GameManager.isGoGarage = false;
					//차고화면으로
					StartCoroutine(LoadUI("Garage", "Garage"));
				}
				else if(GameManager.isRaceRetry)
				{
					GameManager.isRaceRetry = false;
					GameManager.isGarageMode = false;
					StartCoroutine(LoadUI("UIDualGarage", "DualGarage"));
				}
				
				return;
			}
			
			//클랜 미션 플레이 모드면
			if(GameManager.isPlayClanMission)
			{
				GameManager.isPlayClanMission = false;
				StartCoroutine(LoadUI("UIClanMission", "ClanMission"));
				return;
			}			
	
			//미션 플레이 모드면
			if(GameManager.isPlayMission)
			{
				// This branch leaves isPlayMission set, unlike the other mode flags, which are
				// cleared before loading.
				StartCoroutine(LoadUI("UIMission", "MissionStage"));
				return;
			}
			
			//스페셜 미션 플레이모드일때
			if(GameManager.isPlaySpecialMission)
			{
				GameManager.isPlaySpecialMission = false;
				StartCoroutine(LoadUI("UIMission", "MissionStage"));
				return;
			}			
			
			//리그 플레이 모드면
			if(GameManager.isPlayLeague)
			{
				GameManager.isPlayLeague = false;
				
				// A LeagueProgress of exactly 1 opens League; any other value opens LeagueAmateur.
				if(LeagueManager.instance.LeagueProgress == 1)
					StartCoroutine(LoadUI("UILeague", "League"));
				else
					StartCoroutine(LoadUI("UILeague", "LeagueAmateur"));
				return;
			}

			//챌린지 컵 플레이 모드일때
			if(GameManager.isPlayChallenge)
			{
				GameManager.isPlayChallenge = false;
				StartCoroutine(LoadUI("UICup", "UIChallengeCup"));
				return;
			}
			
			//스페셜 미션 메인으로 가기 일때
			if(GameManager.goToSpecialMissionMain)
			{
				GameManager.goToSpecialMissionMain = false;
				StartCoroutine(LoadUI("UISpecialMission", "SpecialMissionMain"));
				return;
			}

			//클랜 경기하기 기록실 가기
			if(GameManager.isPlayClanMatchRecord)
			{
				GameManager.isPlayClanMatchRecord = false;
				StartCoroutine(LoadUI("UIClan", "PracticeRace"));
				return;
			}
			
			//클랜 경기 바로가기
			if(GameManager.isPlayClanMatchAttack || GameManager.isPlayClanMatchDefence)
			{
				// Neither clan match flag is cleared on this path.
				StartCoroutine(LoadUI("UIClan", "ClanRace"));
				return;
			}
			
			//클랜너에서 돌아가기
			if(GameManager.goClanner)
			{
				GameManager.goClanner = false;
				StartCoroutine(LoadUI("UIClan", "Clanner"));
				return;				
			}
			
			//이외의 경우 메인
			StartCoroutine(LoadUI("UIMain", "Main"));
		}
		finally
		{
			goCamera = transform.Find("Camera").gameObject;

			TransitionManager.instance.HideLoadingScreen(0.2f);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void OnStageInfo(int result)
	{
		if(result == 1)
		{
			StageManager.instance.raceNo = 1;
			GameManager.raceMode = GameManager.RaceMode.RACE_MISSION;
			GameManager.isGarageMode = false;
			
			StartCoroutine(LoadUI("UIDualGarage", "DualGarage"));
		}	
	}
	
	public void OnMissionClick()
	{
		StartCoroutine(LoadUI("UIMission", "Mission"));
	}
	
	public void OnMainClick()
	{
		StartCoroutine(LoadUI("UIMain", "Main"));
	}
	
	public void OnGarageClick()
	{
	}	

	/// <summary>
	/// Affects whichever NGUI camera is current at the moment of the call.
	/// </summary>
	public static void EnableTouch(bool enable)
    {
        UICamera.currentCamera.GetComponent<UICamera>().useTouch = enable;
    }
	
	public void OnMainReloading()
	{
		StartCoroutine(LoadUI("UIMain", "Main"));
	}
	
	public IEnumerator LoadUI(string bundleName, string assetName)
	{
		GameObject pref = null;
		
	    yield return StartCoroutine(AssetBundleManager.instance.LoadPrefab<GameObject>(bundleName, assetName, delegate(GameObject result) { pref = result; }));
		// A load that returns no prefab adds nothing and raises no error.
		if(pref != null) NGUITools.AddChild(goCamera, pref);
	}
	
}
