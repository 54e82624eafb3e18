/*
 * Keeps one persistent loading screen across scene loads and shows it for a chosen transition
 * type. For race-start types it shows a random tip and a random car card, and runs a coroutine
 * that fills a progress bar, preferring asset-bundle download progress while one is reported.
 * HideLoadingScreen raises the shared progressDelta so any running fill finishes quickly, then
 * hides the panels and the object after a short wait. Transition notifications go to
 * TransitionManager as soon as the screen is shown, not when loading ends.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using tellalix.protocol;

public class LoadingScreenController : MonoBehaviour
{
	public enum LoadingScreenType
	{
		Initail,
		InitialToRace,
		InitialToMain,
		MainToInitial,
		MainToRace,
		RaceToMain,
		StartMission,
		EndMission,
		StartLeague,
		EndLeague,
		StartCup,
		EndCup,
		StartClanBattle,
		StartClanMission,
		LeagueData
	}
	
	private static LoadingScreenController m_instance;	
	/// <summary>
	/// 	LoadingScreen 을 사용할 배경의 메인이미지. 현재는 미사용
	/// </summary>
	public GameObject goBG;

	public GameObject m_goLoadingTip;
	public GameObject m_goLoadingProgress;
	public UISlider m_sldProgressBar;
	
	public UITexture m_txCarIcon;
	public UILabel m_lbTips;
	public UILabel m_lbNewTrackDown;

	public UISprite m_spCarAttribLeft;
	public UISprite m_spCarAttribRight;
	public UISprite m_spCarGrade;
	public UILabel m_lbCarName;
	public UILabel m_lbCarMaxLv;
	public UILabel m_lbCarAttribLeft;
	public UILabel m_lbCarAttribRight;
	public UILabel m_lbCarGrade;

	// 배경 텍스쳐 현재는 직접세팅
	public Texture2D initial;
	public Texture2D initialToMain;
	public Texture2D mainToInitial;
	public Texture2D mainToRace;
	public Texture2D raceToMain;
	public Texture2D initailToRace;
	public Texture2D raceToInitial;

	/// <summary>
	/// These are the car numbers the tip card picks from. The thousands digit is read as the car
	/// grade, so 4011 gives grade 4.
	/// </summary>
	private int[] m_carNoList = 
	{
		4011, 4021, 4031, 4051, 4071, 4081, 4091, 4111, 4131,
		5011, 5031, 5071, 5091, 5131,
		4141, 5141,
		4211
	};

	/// <summary>
	/// Shared by both coroutines: ShowLoadingProgress adds it on each tick, and StopShowLoadingTips
	/// raises it.
	/// </summary>
	private float progressDelta = 0f;

	/// <summary>
	/// Singleton: the first instance survives scene loads and later copies destroy their own game
	/// object, so Start and the instance property only ever see the first.
	/// </summary>
	void Awake()
	{
		if(m_instance == null)
		{
			m_instance = this;
			GameObject.DontDestroyOnLoad(this.gameObject);

			OnAwake();
		}
		else
			Destroy(this.gameObject);
	}

	void Start()
	{
		if (m_instance == this)
		{
			OnStart();
		}
	}

	void OnLevelWasLoaded()
	{
	}

	public static LoadingScreenController instance
	{
		get
		{
			return m_instance;
		}
	}

	public void LoadAtlas()
	{

	}

	void SetActive(bool active)
	{
	}

	void OnAwake()
	{

	}

	void OnStart()
	{

	}

	private void ShowLoadingTips(LoadingScreenType type)
	{
		System.Random rand = new System.Random();

		int tipsNo = 0;
		// rand.Next has an exclusive upper bound, so the car index covers the whole list. Likewise
		// tipsNo runs from 1 to one less than its upper bound, e.g. 1 to 4 for missions.
		int carIndex = rand.Next(0, m_carNoList.Length);
		int carNo = m_carNoList[carIndex];

		string tipsKey = "";
		switch(type)
		{
		case LoadingScreenType.StartMission:
			tipsKey = "MISSION_";
			tipsNo = rand.Next(1, 5);
			break;
			
		case LoadingScreenType.StartLeague:
			tipsKey = "LEAGUE_";
			tipsNo = rand.Next(1, 4);
			break;
			
		case LoadingScreenType.StartCup:
			tipsKey = "CUP_";
			tipsNo = rand.Next(1, 5);
			break;
		case LoadingScreenType.StartClanBattle:
			tipsKey = "CLANBATTLE_";
			tipsNo = rand.Next(1, 8);
			break;
		case LoadingScreenType.StartClanMission:
			tipsKey = "CLANMISSION_";
			tipsNo = rand.Next(1, 6);
			break;
		default:
			// General
			tipsKey = "GENERAL_";
			tipsNo = rand.Next(1, 17);
			break;
		}

		// General Tip 50% 출력 
		if(rand.Next(0, 10) % 2 == 1)
		{
			tipsKey = "GENERAL_";
			tipsNo = rand.Next(1, 17);
		}

		// Keys are built as TIPS_ plus category plus number, e.g. TIPS_LEAGUE_2.
		m_lbTips.text = Localization.Localize("TIPS_" + tipsKey + tipsNo);

		StartCoroutine( AssetBundleManager.instance.LoadTexture("CarIcon", carNo.ToString(), (texture)=>
		{
			m_txCarIcon.material = new Material(Shader.Find("Unlit/Transparent Colored"));
			m_txCarIcon.mainTexture = texture;
			m_txCarIcon.gameObject.SetActive(true);
			
			game_car_info carinfo = GarageDataManager.instance.GetGameCarInfo((short)carNo);
			Dictionary<short, game_car_level_limit_info> table = carinfo.GetLevelLimitTableInfo().GetLevelLimitTable();
			game_car_level_limit_info levelLimiInfo = null;
			int maxLevel = 0;
			// maxLevel ends as the LEVEL value of whichever table entry the loop visits last.
			foreach (KeyValuePair<short, game_car_level_limit_info> pair in table)
			{
				levelLimiInfo = pair.Value;
				maxLevel = levelLimiInfo.GetPropTable( (short)tellalix.protocol.defines.GAME_CAR_PROPERTY_PARAMTYPE_ARRAY.LEVEL );
			}
			
			m_lbCarMaxLv.text = "Max Lv " + maxLevel;
			m_lbCarName.text = Localization.Localize(GarageDataManager.GetCarName((short)carNo));
			
			int grade = carNo / 1000;
			// Grade 4 selects sprite popup_c3 and label GRADE_4.
			m_spCarGrade.spriteName = "popup_c" + (grade - 1);
			m_lbCarGrade.text = Localization.Localize("GRADE_" + grade);
			
			// Property ids in this order map to attribute slots 0 to 3, and a value of 1 adds that
			// slot to attribList.
			int[] indexArray = new int[4] { 472, 474, 473, 475 };
			List<int> attribList = new List<int>();
			if(carinfo.GetPropTable((short)indexArray[0]) == 1)
				attribList.Add(0);
			
			if(carinfo.GetPropTable((short)indexArray[1]) == 1)
				attribList.Add(1);
			
			if(carinfo.GetPropTable((short)indexArray[2]) == 1)
				attribList.Add(2);
			
			if(carinfo.GetPropTable((short)indexArray[3]) == 1)
				attribList.Add(3);
			
			int count = attribList.Count;
			for(int i = 0; i < count; ++i)
			{
				// The first attribute fills the left badge and puts a fixed sprite with no text on
				// the right. Any further attribute overwrites both sides, with the rain pair for
				// slots 1 or 3 or the dry pair otherwise, so the last one wins.
				if(i == 0)
				{
					m_spCarAttribRight.gameObject.SetActive (true);
					m_spCarAttribLeft.gameObject.SetActive (true);

					switch(attribList[i])
					{
					case 0:
						m_spCarAttribLeft.spriteName = "comm_trac_m_info3";
						m_lbCarAttribLeft.text = Localization.Localize ("ONROAD");
						break;
					case 1:
						m_spCarAttribLeft.spriteName = "comm_trac_m_info1";
						m_lbCarAttribLeft.text = Localization.Localize ("ONROAD_RAIN");
						break;
					case 2:
						m_spCarAttribLeft.spriteName = "comm_trac_m_info2";
						m_lbCarAttribLeft.text = Localization.Localize ("OFFROAD");
						break;
					case 3:
						m_spCarAttribLeft.spriteName = "comm_trac_m_info0";
						m_lbCarAttribLeft.text = Localization.Localize ("OFFROAD_RAIN");
						break;
					}

					m_spCarAttribRight.spriteName = "comm_trac_m_info6";
					m_lbCarAttribRight.text = string.Empty;

				}
				else
				{
					m_spCarAttribRight.gameObject.SetActive (true);
					m_spCarAttribLeft.gameObject.SetActive (true);

					if(attribList[i] == 1 || attribList[i] == 3)
					{
						m_spCarAttribLeft.spriteName = "comm_trac_m_info1";
						m_spCarAttribRight.spriteName = "comm_trac_m_info0";
						
						m_lbCarAttribLeft.text = Localization.Localize ("ONROAD_RAIN");
						m_lbCarAttribRight.text = Localization.Localize ("OFFROAD_RAIN");
					}
					else
					{
						m_spCarAttribLeft.spriteName = "comm_trac_m_info3";
						m_spCarAttribRight.spriteName = "comm_trac_m_info2";
						
						m_lbCarAttribLeft.text = Localization.Localize ("ONROAD");
						m_lbCarAttribRight.text = Localization.Localize ("OFFROAD");
					}
				}
			}
			
			m_goLoadingTip.SetActive(true);	
		}));
	}
	
	/// <summary>
	/// At 0.2 per 0.1-second tick, a running fill needs at most five ticks from zero. Disabling the
	/// game object at the end also stops any coroutine still running on it.
	/// </summary>
	IEnumerator StopShowLoadingTips()
	{
		progressDelta = 0.2f;

		yield return new WaitForEndOfFrame();
		yield return new WaitForSeconds(0.5f);

		m_goLoadingProgress.SetActive(false);
		m_goLoadingTip.SetActive(false);
		this.gameObject.SetActive(false);
	}
	
	public void ShowLoadingScreen(LoadingScreenType type)
	{
		this.gameObject.SetActive(true);
		
		// Types without a case, such as InitialToMain or the End types, only activate the object.
		switch(type)
		{	
			case LoadingScreenType.RaceToMain:
				TransitionManager.instance.OnRaceToMainLoadingScreenComplete();
				break;
			case LoadingScreenType.StartClanBattle:
			case LoadingScreenType.StartMission:
			case LoadingScreenType.StartLeague:
			case LoadingScreenType.StartCup:
			case LoadingScreenType.StartClanMission:
			{
				ShowLoadingTips (type);
				StartCoroutine( ShowLoadingProgress(type) );
				// TransitionManager is notified right away, in parallel with the tip load and the
				// progress coroutine.
				TransitionManager.instance.OnMainToRaceLoadingScreenComplete();
			}
			break;
			case LoadingScreenType.InitialToRace:
			{
				TransitionManager.instance.OnInitialToRaceLoadingScreenComplete();
			}
			break;
			case LoadingScreenType.InitialToMain:
				// InitialToMain는 로딩 스크린 처리 하지 않음.
				break;
		}
	}
	
	IEnumerator ShowLoadingProgress(LoadingScreenType type)
	{
		m_goLoadingProgress.SetActive(false);
		m_sldProgressBar.value = 0;

		m_lbNewTrackDown.gameObject.SetActive (false);

		// At the initial 0.005 per 0.1-second tick, an undisturbed fill takes 200 ticks, about 20
		// seconds.
		yield return new WaitForSeconds(0.2f);
		float progressLoading = 0.0f;
		progressDelta = 0.005f;
		
		float progressDownLoad;
		while (true)
		{
			yield return new WaitForSeconds(0.1f);

			progressDownLoad = AssetBundleManager.instance.progress;
			// While a download reports progress above zero, the bar shows it with a downloading
			// label and the loading fill does not advance.
			if(progressDownLoad > 0.0f)
			{
				m_lbNewTrackDown.text = Localization.Localize("NEW_TRACK_DOWNLOADING");
				m_lbNewTrackDown.gameObject.SetActive(true);

				m_sldProgressBar.value = progressDownLoad;
				m_goLoadingProgress.SetActive(true);

				if(progressDownLoad == 1.0f)
				{
					progressDownLoad = 0.0f;
				}
			}
			else
			{
				if(type == LoadingScreenType.InitialToMain)
				{
					progressLoading += progressDelta;
				}
				else
				{
					progressLoading += progressDelta;
				}
				
				if(progressLoading > 0.0f)
				{
					m_lbNewTrackDown.gameObject.SetActive(false);
					m_sldProgressBar.value = progressLoading;
					m_goLoadingProgress.SetActive(true);

					// Reaching 1.0 resets TransitionManager.loadLevelAsyncProgress and ends the
					// coroutine; download progress alone never ends it.
					if(progressLoading >= 1.0f)
					{
						TransitionManager.loadLevelAsyncProgress = 0.0f;
						break;
					}
				}
			}
		}

	}
	
	public void HideLoadingScreen()
	{
		StartCoroutine(StopShowLoadingTips());
	}

	/// <summary>
	/// Maps start and end types to names and falls back to StartMission for any other type.
	/// </summary>
	private string GetTrackLoadingScreenName(LoadingScreenType type)
	{
		switch (type)
		{
		case LoadingScreenType.StartMission:
			return "StartMission";
		case LoadingScreenType.StartLeague:
			return "StartLeague";
		case LoadingScreenType.StartCup:
			return "StartCup";
		case LoadingScreenType.EndMission:
			return "EndMission";
		case LoadingScreenType.EndLeague:
			return "EndLeague";
		case LoadingScreenType.EndCup:
			return "EndCup";
		default:
			return "StartMission";
		}
	}
}
