/*
 * Drives the league screen: it loads the league atlas texture, asks the league manager for a
 * summary, and builds the track cards, reward rows and grade presentation from the tables the
 * manager holds. Start runs LoadAtlas, which waits for the texture and then calls Start2, which
 * calls RequestSummary; the server's answer arrives in OnSummary. On success OnSummary picks at
 * most one intro presentation, fills the reward list, parks the track-rank panel off-screen,
 * starts OnSetLeagueSummary and only then turns on enableClick and the back-key hook. Button
 * presses arrive by name in OnClick, gated by enableClick. Tween callbacks and popup handlers set
 * enableClick back to true. The isShow flags tell BackEvent which overlay is open, and LoadPanel
 * unhooks the back key before it swaps this screen for another menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tellalix.protocol;
using PopupType = Common.PopupType;

public partial class UILeague : MonoBehaviour
{
	/// <summary>
	/// Cloned under goTrackList once per league race by InitTrack. Each clone is named "Track" plus
	/// its race number, and ShowLeagueRaceRank, ActivateTrackInfo, ChangeTrackBG and OnClick all
	/// find it by that name.
	/// </summary>
	public GameObject prefTrackInfo;
	/// <summary>
	/// Cloned under goLeagueRankList once per reward-table entry by InitLeagueRewardInfo. Each
	/// clone is named after its table key.
	/// </summary>
	public GameObject prefLeagueRank;
	public GameObject prefTrackRank;

	/// <summary>
	/// Its UISprite switches between the normal and the "on" title sprite through
	/// ActiveLeagueRankBG.
	/// </summary>
	public GameObject goLeagueRank;
	public GameObject goTrackList;
	public GameObject goLeagueRankList;
	public GameObject goPanelLeagueRank;
	public GameObject goPanelTop;
	public GameObject goPanelLeft;
	public GameObject goTrackRankList;
	/// <summary>
	/// Overlay that InitTrack shows when the league has two races or fewer.
	/// </summary>
	public GameObject goLockTrackRankList;
	public GameObject goPanelTrackRank;
	/// <summary>
	/// Holds the rank count, suffix and unranked labels that ShowWorldRank switches between.
	/// </summary>
	public GameObject m_goWorldRankButton;

	/// <summary>
	/// Its x scale multiplied by 800 gives screenWidth, the slide distance that both panel tweens
	/// use.
	/// </summary>
	public Transform trPanelBackground;
	public Transform trGO;
	/// <summary>
	/// Grade-change panel. ChangeClassCloseButton destroys it, so it is shown at most once per
	/// screen instance.
	/// </summary>
	public Transform trPanelGrade;
	public Transform trPanelFinalReward;
	public Transform trPanelDailyReward;
	public Transform trPanelDailyRewardPopup;

	public UIAtlas atlasLeague;

	/// <summary>
	/// Off-screen x offset, computed in OnSummary. For example, a background scale of 1.25 gives
	/// 800 × 1.25 = 1000, and the track-rank panel waits at x = 1000 until it slides to 0.
	/// </summary>
	float						screenWidth;
	/// <summary>
	/// Click gate. OnClick does nothing while it is false. It stays false during setup, becomes
	/// true at the end of OnSummary, and is cleared whenever a slide or screen change starts.
	/// Tween-finish callbacks, the popup left/right buttons and OnWorldRankClose set it back to
	/// true.
	/// </summary>
	bool						enableClick;
	PlayerDataManager			playerMgrInstance;
	PopupUIManager				popupUIManager;

	/// <summary>
	/// While true, the grade presentations wait 0.2 s before building. The error and reload paths
	/// set it to false after they tear down the previous menu.
	/// </summary>
	bool						isShowLoadingScreen = true;
	/// <summary>
	/// While a daily-reward panel is open, the back key closes it and does nothing else.
	/// </summary>
	bool 						isShowDailyReward;
	/// <summary>
	/// While this flag or either of the next two is set, BackEvent ignores the back key.
	/// </summary>
	bool 						isShowFinalReward;
	bool 						isShowLeagueClass;
	bool 						isShowWroldRank;

	Color						colorActiveYellow = new Color(224f / 255f, 174f / 255f, 46f / 255f);
	Color						colorDeactiveYellow = new Color(130f / 255f, 95f / 255f, 27f / 255f);
	/// <summary>
	/// Label tint for tracks that are not selected, and for the league-rank tab while it is slid
	/// away.
	/// </summary>
	Color						colorLightGray = new Color(193f / 255f, 193f / 255f, 193f / 255f);

	/// <summary>
	/// Local positions of the track cards, keyed by race number 1–4. If InitTrack meets a race
	/// number outside these keys, the indexer throws KeyNotFoundException.
	/// </summary>
	public Dictionary<int, Vector3> racePos = new Dictionary<int, Vector3>
	{
		{1, new Vector3(-310f, 70f, -1f)},
		{2, new Vector3(-323, -50, -1f)},
		{3, new Vector3(-323, -170, -1f)},
		{4, new Vector3(-312, -290, -1f)}
	};

	/// <summary>
	/// Local positions of the reward rows, keyed by reward-table key 1–6 and spaced 100 units
	/// apart. A key outside 1–6 throws in InitLeagueRewardInfo.
	/// </summary>
	public Dictionary<int, Vector3> leagueRankPos = new Dictionary<int, Vector3>
	{
		{1, new Vector3(270f, 200, -1f)},
		{2, new Vector3(270, 100, -1f)},
		{3, new Vector3(270, 0, -1f)},
		{4, new Vector3(270, -100, -1f)},
		{5, new Vector3(270, -200, -1f)},
		{6, new Vector3(270, -300, -1f)}
	};

	/// <summary>
	/// Positions for six track-rank rows, spaced 90 units apart.
	/// </summary>
	public Dictionary<int, Vector3> trackRankPos = new Dictionary<int, Vector3>
	{
		{1, new Vector3(170f, 220, -1f)},
		{2, new Vector3(170, 130, -1f)},
		{3, new Vector3(170, 40, -1f)},
		{4, new Vector3(170, -50, -1f)},
		{5, new Vector3(170, -140, -1f)},
		{6, new Vector3(170, -230, -1f)}
	};

	/// <summary>
	/// Y position of the grade arrow for class 1–5, spaced 96 units apart. Looking up a class
	/// number outside 1–5 throws.
	/// </summary>
	public Dictionary<int, int> arrowPos = new Dictionary<int, int>
	{
		{1, -208},
		{2, -112},
		{3, -16},
		{4, 80},
		{5, 176},
	};

	/// <summary>
	/// Takes the popup manager from the scene object named "Panel-Popup". It sets selectTrackNo to
	/// 0, which means no track is chosen, so the first track click goes down the "coming from
	/// league rank" branch of OnClick.
	/// </summary>
	void Awake()
	{
		UIPanel 	panel = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
		popupUIManager = panel.GetComponent<PopupUIManager>();
		
		LeagueManager.instance.selectTrackNo = 0;
	}
	
	/// <summary>
	/// Waits until the league atlas has its texture, then starts the rest of the setup in Start2
	/// and reports the first-entry event.
	/// </summary>
	IEnumerator LoadAtlas()
	{
		yield return StartCoroutine(LoadAtalsTexture(atlasLeague, "UILeagueAtlas"));

		Start2();

		// === Party_LeagueMainEnt ===
		PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_LEAGUE_MAIN_ENTER);
	}

	/// <summary>
	/// Loads a texture from the "UIAtlasTexture" bundle and assigns it to the atlas material, so
	/// sprites drawn from that atlas pick it up.
	/// </summary>
	IEnumerator LoadAtalsTexture(UIAtlas atlas, string fileName)
	{
		yield return StartCoroutine(AssetBundleManager.instance.LoadAtlasTexture("UIAtlasTexture", fileName,
		(Texture2D texture) =>
		{
			atlas.spriteMaterial.mainTexture = texture;
		}));
	}
	
	/// <summary>
	/// Starts LoadAtlas only. Everything that needs atlas sprites waits until that coroutine
	/// finishes.
	/// </summary>
	void Start()
	{
		StartCoroutine(LoadAtlas());
	}

	void Start2()
	{
		// Routes the History button to OnClick through a UIButtonMessage. AddMissingComponent
		// reuses a component that is already there instead of adding a second one.
		Transform transHistoryBtn = goPanelTop.transform.Find("Texture/History");
		UIButtonMessage historyMsg = NGUITools.AddMissingComponent<UIButtonMessage>(transHistoryBtn.gameObject);
		historyMsg.target = (GameObject)this.gameObject;
		historyMsg.functionName = "OnClick";
		
		if(playerMgrInstance == null)
		{
			playerMgrInstance = DataManager.instance.playerManager;
		}

		StartCoroutine(RequestSummary());
	}

	// 서버로부터 리그 요약 정보를 요청합니다.
	IEnumerator RequestSummary()
	{
		// OnSummary receives the result code when the server answers. OnOkBtn also calls
		// RequestSummary again after an error popup that does not lead back to the menu.
		LeagueManager.instance.RequestPlayerLeagueRaceRankSummaryInLeague(OnSummary);

		yield return null;
	}

	// 리그 요약 정보 요청에 대한 서버 응답을 처리합니다.
	public void OnSummary(int result)
	{
		// An already-finished league triggers a data reload, and the rest of the setup is skipped.
		// Code 1 means success. Any other code shows an error popup that leads back to the main
		// menu.
		if(result == (int)ActionResult.RESULT_LEAGUE_ALREADY_FINISHED) // 리그가 끝났습니다.
		{
			StartCoroutine(LeagueManager.instance.ReloadLeagueDataInLeague(OnReloadLeagueData));
			return;
		}
		else if(result == 1)
		{
			// Property 306 of leagueInfo is the league number that RankData uses to remember
			// whether the class presentation was already shown.
			int leagueLevel = LeagueManager.instance.leagueInfo.GetPropTable((short)306);
			// Only the first branch that matches runs: final reward, then daily reward, then
			// first-time class, then class change. ChangeFinalRewardOkButton starts
			// ShowLeagueClass later, so the final-reward path still ends with the grade panel.
			if(LeagueManager.instance.final_reward_table != null && LeagueManager.instance.league_final_rank_table != null && !RankData.instance.IsShowLeagueClass(leagueLevel) )
			{
				// 데이터가 존재하고, 연출을 하지 않은 상태라면,,,
				StartCoroutine(ShowFinalReward());
			}
			else if(LeagueManager.instance.daily_reward_table != null)
			{
				ShowDailyReward();
			}
			else if(LeagueManager.instance.lastClassNo == 0 && !RankData.instance.IsShowLeagueClass(leagueLevel))
			{
				StartCoroutine(ShowFirstLeagueClass());
			}
			else if(LeagueManager.instance.final_reward_table == null && 
					LeagueManager.instance.league_final_rank_table == null &&
					!RankData.instance.IsShowLeagueClass(leagueLevel)
					)
			{
				// 처음 리그 진입한 경우가 아니고, 리그 완료 연출이 아닐 때,,,
				StartCoroutine(ShowLeagueClass());
			}
			// Stored after the checks above, so those checks use the value that was stored before
			// this call.
			RankData.instance.SetRecentLeagueNo(leagueLevel);
		}
		else
		{
			// Error path: the popup is opened before the previous menu is destroyed. It returns
			// before enableClick and the back-key hook are set, so this screen stays inert.
			ShowErrorResult(result, true);
			LoadMenuManager.instance.DestroyBeforeMenu(atlasLeague.name);
			isShowLoadingScreen = false;
			return;
		}

		// The reward list is built only on success, once per successful summary.
		InitLeagueRewardInfo();

		screenWidth = 800f * trPanelBackground.localScale.x;
		// Parks the track-rank panel one screen width to the right. TweenPanelTrackRank slides it
		// in from there.
		goPanelTrackRank.transform.localPosition = new Vector3(screenWidth, 0f, 0f);

		StartCoroutine(OnSetLeagueSummary());

		// Clicks are allowed only after the layout above exists. Until then OnClick exits at once.
		enableClick = true;

		// LoadPanel removes this handler again before leaving for another menu.
		BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
	}

	/// <summary>
	/// Decides what the back key does: close a daily-reward panel, do nothing over a grade,
	/// final-reward or world-rank overlay, or otherwise go back to the main menu as the Back button
	/// does.
	/// </summary>
	void BackEvent()
	{
		if (isShowDailyReward)
		{
			OnDailyRewardClose();
		}
		else if (isShowFinalReward || isShowLeagueClass || isShowWroldRank)
		{
			return;
		}
		else
		{
			Transform backBtn = goPanelTop.transform.Find("Texture/Back");
			if(backBtn != null)
			{
				// Blocks clicks while the main menu loads.
				enableClick = false;
				StartCoroutine(ChangeBackButton(backBtn.gameObject));
			}	
		}
	}

	public void OnCarIconClick(GameObject go)
	{
		go.GetComponent<CarDetailInfoScrollItemTrigger>().OnCarIconClicked();
	}

	/// <summary>
	/// Blocks all touches until ChangeFinalRewardOkButton has removed the panel.
	/// </summary>
	public void OnFinalRewardClose()
	{
		MainMenuManager.EnableTouch(false);
		StartCoroutine(ChangeFinalRewardOkButton());
	}

	IEnumerator ChangeFinalRewardOkButton()
	{
		// Disabling the OK collider first stops a second press from starting another
		// ShowLeagueClass.
		trPanelFinalReward.Find("OK").GetComponent<BoxCollider>().enabled = false;

		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.REWARD);
		yield return new WaitForSeconds(0.1f);
		
		// ShowLeagueClass is started before the panel is destroyed. It first sets
		// isShowLeagueClass, so the back key stays ignored between the two overlays.
		StartCoroutine(ShowLeagueClass());

		yield return new WaitForEndOfFrame();
		NGUITools.Destroy(trPanelFinalReward.gameObject);
		MainMenuManager.EnableTouch(true);
		isShowFinalReward = false;
	}
	
	// 일별 보상을 보여줍니다.
	public void ShowDailyReward()
	{
		// Makes the back key close this panel through OnDailyRewardClose.
		isShowDailyReward = true;

		// The localized text takes three values: the class name, the number of days and the daily
		// rank.
		trPanelDailyReward.Find("Desc1").GetComponent<UILabel>().text = 
			string.Format(Localization.Localize("LUI_DAILYREWARD_DESC1"),
			              LeagueManager.instance.classNoStringLocal,
			              LeagueManager.instance.LeagueDailyDays,
			              LeagueManager.instance.LeagueDailyRank);
		
		game_item_info tableValue;
		// Looks up the reward row for the player's daily rank. Only coin, coupon and clover
		// amounts are written, each as "x" plus the count, so 30 coins show as "x30". If the rank
		// has no row, the labels keep their prefab text.
		if(LeagueManager.instance.daily_reward_table.GetRewardItemTable((short)LeagueManager.instance.LeagueDailyRank, out tableValue))
		{
			foreach(KeyValuePair<short, int> item in tableValue.GetItemTable())
			{
				if (item.Key == (short)CardEtt.game_item_info_coin_cnt)
				{
					trPanelDailyReward.Find("Coin/Label").GetComponent<UILabel>().text = "x" + item.Value.ToString();
				}
				else if (item.Key == (short)CardEtt.game_item_info_coupon_cnt)
				{
					trPanelDailyReward.Find("Coupon/Label").GetComponent<UILabel>().text = "x" + item.Value.ToString();
				}
				else if (item.Key == (short)CardEtt.game_item_info_user_clover_cnt)
				{
					trPanelDailyReward.Find("Clover/Label").GetComponent<UILabel>().text = "x" + item.Value.ToString();
				}
			}
		}

		trPanelDailyReward.gameObject.SetActive(true);
	}

	public void OnDailyRewardClose()
	{
		// Close and OK behave the same: each plays the reward sound, waits 0.1 s and removes the
		// panel.
		StartCoroutine(ChangeDailyRewardCloseButton());
	}

	IEnumerator ChangeDailyRewardCloseButton()
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.REWARD);
		yield return new WaitForSeconds(0.1f);

		// Destroyed rather than hidden, so the panel cannot be shown again on this screen
		// instance.
		NGUITools.Destroy(trPanelDailyReward.gameObject);
		isShowDailyReward = false;
	}

	public void OnDailyRewardOk()
	{
		StartCoroutine(ChangeDailyRewardOkButton());
	}

	IEnumerator ChangeDailyRewardOkButton()
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.REWARD);
		yield return new WaitForSeconds(0.1f);

		NGUITools.Destroy(trPanelDailyReward.gameObject);
		isShowDailyReward = false;
	}
	
	// 해당 대회에 진출한 레이서 정보 노출
	private void ShowLeagueRaceRank()
	{
		Transform trRaceInfo;

		foreach(KeyValuePair<short, player_league_race_rank_table_info> traceRankTable in LeagueManager.instance.all_race_rank_table.GetAllRaceRankTable())
		{
			int raceRank = 0;
			long regGuId = 0;
			int time = 0;
			
			foreach(KeyValuePair<short, player_league_race_rank_info> rankInfo in traceRankTable.Value.GetLeagueRaceRankTable())
			{
				// The two 32-bit halves of the registrant id are cast through uint before
				// widening. That keeps a negative low half from sign-extending over the high half:
				// high 1 and low 2 give 4294967298.
				uint regHighGuid = (uint)rankInfo.Value.GetPropTable((short)CardEtt.player_league_race_rank_table_info_high_reg_guid);
				uint regLowGuid = (uint)rankInfo.Value.GetPropTable((short)CardEtt.player_league_race_rank_table_info_low_reg_guid);
				regGuId = ((long)regHighGuid << 32) | (long)regLowGuid;
				
				int currentTime = rankInfo.Value.GetPropTable((short)CardEtt.player_league_race_rank_info_league_race_time);
				
				if(regGuId == AuthConnector.playerID)
				{
					raceRank = rankInfo.Key;
					time = currentTime;
					
					// A race with no card named "Track"+key is skipped.
					trRaceInfo = goTrackList.transform.Find("Track" + traceRankTable.Key.ToString());
					if(trRaceInfo == null)
					{
						continue;
					}

					// A race the player has no recorded time for shows the "0" rank sprite instead
					// of a rank number.
					if(Common.Util.IsEmptyRaceTime(time))
					{
						trRaceInfo.Find("Rank/RankNum").GetComponent<UISprite>().spriteName = "lgue_letset_0";
					}
					else
					{
						trRaceInfo.Find("Rank/RankNum").GetComponent<UISprite>().spriteName = "lgue_letset_" + raceRank.ToString();
					}
					trRaceInfo.Find("Rank").gameObject.SetActive(true);
					
					continue;
				}
			}
		}
	}
	
	// 리그 보상 정보를 초기화합니다.
	void InitLeagueRewardInfo()
	{
		foreach(KeyValuePair<short, game_item_info> rewardItem in LeagueManager.instance.reward_table_info.GetRewardItemTable())
		{
			GameObject go = NGUITools.AddChild(goLeagueRankList, prefLeagueRank);
			go.name = rewardItem.Key.ToString();
			go.transform.localPosition = leagueRankPos[rewardItem.Key];
			
			foreach(KeyValuePair<short, int> item in rewardItem.Value.GetItemTable())
			{
				if(item.Key == (short)CardEtt.game_item_info_trophy_cnt)
				{
					go.transform.Find("RewardTrophy/Label").GetComponent<UILabel>().text = item.Value.ToString();
					go.transform.Find("RewardTrophy").gameObject.SetActive(true);
				}
				if(item.Key == (short)CardEtt.game_item_info_user_clover_cnt)
				{
					go.transform.Find("RewardClover/Label").GetComponent<UILabel>().text = item.Value.ToString();
					go.transform.Find("RewardClover").gameObject.SetActive(true);
				}
				if(item.Key == (short)CardEtt.game_item_info_coupon_cnt)
				{
					go.transform.Find("RewardCoupon/Label").GetComponent<UILabel>().text = item.Value.ToString();
					go.transform.Find("RewardCoupon").gameObject.SetActive(true);
				}
			}
		}
	}

	// 트랙 이미지와 글씨의 밝기를 조절합니다.
	void ActivateTrackInfo(int trackNo)
	{
		foreach(Transform child in goTrackList.transform)
		{
			UILabel labelLapCount = child.Find("Lap/LapCount").GetComponent<UILabel>();
			UILabel labelTrackName = child.Find("TrackName").GetComponent<UILabel>();

			if(child.name == "Track" + trackNo)
			{
				labelLapCount.color = UnityEngine.Color.white;
				labelTrackName.color = UnityEngine.Color.white;
			}
			else
			{
				labelLapCount.color = colorLightGray;
				labelTrackName.color = colorLightGray;
			}
		}
	}

	// 트랙 이미지 정보를 초기화합니다.
	IEnumerator InitTrack()
	{
		// InitTrack runs with the league-rank tab shown as active.
		ActiveLeagueRankBG(true);
		//만약 프리 패스 였다면 락걸어 줌
		if (LeagueManager.instance.leagueRaceInfo.Count <= 2)
		{
			goLockTrackRankList.SetActive(true);
		}
		else
		{
			goLockTrackRankList.SetActive(false);
		}


		// Builds one card per league race from its track properties. Each card is wired to OnClick
		// under the name "Track"+raceNo, which is how OnClick turns a press into a track number.
		foreach(KeyValuePair<short, game_league_race_info> raceInfo in LeagueManager.instance.leagueRaceInfo)
		{
			int raceNo = raceInfo.Key;
			int trackNo = raceInfo.Value.GetTrackInfo().GetPropTable((short)CardEtt.game_track_table_info_track_no);
			int weatherType = raceInfo.Value.GetTrackInfo().GetPropTable((short)CardEtt.game_track_table_info_weather_type);
			int lapCount = raceInfo.Value.GetTrackInfo().GetPropTable((short)CardEtt.game_track_table_info_lap_cnt);
			int roadType = raceInfo.Value.GetTrackInfo().GetPropTable((short)CardEtt.game_track_table_info_road_type);
			int lapDir = raceInfo.Value.GetTrackInfo().GetPropTable((short)CardEtt.game_track_table_info_lap_dir);
			int includeHurdle = raceInfo.Value.GetTrackInfo().GetPropTable((short)CardEtt.game_track_table_info_in_hurdle);
			
			GameObject goTrack = NGUITools.AddChild(goTrackList, prefTrackInfo);

			goTrack.transform.localPosition = racePos[raceNo];
			goTrack.name = "Track" + raceNo;
			goTrack.AddComponent<UIButtonMessage>();
			UIButtonMessage message = goTrack.GetComponent<UIButtonMessage>();
			message.target = (GameObject)this.gameObject;
			message.functionName = "OnClick";

			UILabel labelLap = goTrack.transform.Find("Lap/Label").GetComponent<UILabel>();
			UILabel labelLapCount = goTrack.transform.Find("Lap/LapCount").GetComponent<UILabel>();
			UILabel labelTrack = goTrack.transform.Find("TrackName").GetComponent<UILabel>();
			UISprite spriteRoad1 = goTrack.transform.Find("Road1").GetComponent<UISprite>();
			UISprite spriteRoad2 = goTrack.transform.Find("Road2").GetComponent<UISprite>();
			UITexture texTrack = goTrack.transform.Find("Thumbnail").GetComponent<UITexture>();
			
			labelTrack.text = GarageDataManager.GetTrackName(trackNo, lapDir, weatherType, includeHurdle);
			labelTrack.gameObject.SetActive(true);

			labelLapCount.text = lapCount.ToString();
			labelLap.text = "Lap";
			goTrack.transform.Find("Lap").gameObject.SetActive(true);

			if(includeHurdle > 0) {
				goTrack.transform.Find("Hurdle").gameObject.SetActive(true);
			}
			else {
				goTrack.transform.Find("Hurdle").gameObject.SetActive(false);
			}
			
			if(weatherType == (short)WeatherType.RAINY) {
				goTrack.transform.Find("Rain").gameObject.SetActive(true);
			}
			else {
				goTrack.transform.Find("Rain").gameObject.SetActive(false);
			}
			
			// Boost and down roads show one weather-specific road sprite plus a shared second
			// sprite. Mixed roads show two weather-specific sprites. A weather that is neither
			// sunny nor rainy gets empty sprite names. Any other road type leaves both sprites as
			// the prefab set them.
			if(roadType == (short)RoadTable.BOOST_ROAD)
			{
				if(weatherType == (short)WeatherType.SUNNY)
					spriteRoad1.spriteName = "comm_trac_m_info3";
				else if(weatherType == (short)WeatherType.RAINY)
					spriteRoad1.spriteName = "comm_trac_m_info1";
				else
					spriteRoad1.spriteName = string.Empty;
					
				spriteRoad1.gameObject.SetActive(true);
				spriteRoad2.spriteName = "comm_trac_m_info6";
				spriteRoad2.gameObject.SetActive(true);
			}
			else if(roadType == (short)RoadTable.DOWN_ROAD)
			{
				if(weatherType == (short)WeatherType.SUNNY)
					spriteRoad1.spriteName = "comm_trac_m_info2";
				else if(weatherType == (short)WeatherType.RAINY)
					spriteRoad1.spriteName = "comm_trac_m_info0";
				else
					spriteRoad1.spriteName = string.Empty;
				
				spriteRoad1.gameObject.SetActive(true);
				spriteRoad2.spriteName = "comm_trac_m_info6";
				spriteRoad2.gameObject.SetActive(true);
			}
			else if(roadType == (short)RoadTable.MIXED_ROAD)
			{
				if(weatherType == (short)WeatherType.SUNNY) {
					spriteRoad1.spriteName = "comm_trac_m_info3";
					spriteRoad2.spriteName = "comm_trac_m_info2";
				}
				else if(weatherType == (short)WeatherType.RAINY) {
					spriteRoad1.spriteName = "comm_trac_m_info1";
					spriteRoad2.spriteName = "comm_trac_m_info0";
				}
				else {
					spriteRoad1.spriteName = string.Empty;
					spriteRoad2.spriteName = string.Empty;
				}
				spriteRoad2.gameObject.SetActive(true);
				spriteRoad1.gameObject.SetActive(true);
			}

			// Each thumbnail load finishes before the next card is built, so the cards appear one
			// by one. Every thumbnail gets its own new material.
			yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("TrackThumbnail", "league_stage_" + trackNo + "_s", (Texture2D texture) =>
			{
				texTrack.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				texTrack.mainTexture = texture;
				texTrack.MakePixelPerfect();
				texTrack.gameObject.SetActive(true);
			}));
		}
	}

	/// <summary>
	/// First-entry grade presentation. It highlights class 1, puts the arrow there and plays the
	/// "first" clip. The OK button becomes pressable only in OnLeagueFirstShowFinish, when the clip
	/// has ended.
	/// </summary>
	IEnumerator ShowFirstLeagueClass()
	{
		isShowLeagueClass = true;
		
		if (isShowLoadingScreen)
		{
			yield return new WaitForSeconds(0.2f);
		}
		
		Transform trClassRoot = trPanelGrade.Find("Class");
		
		// The class slots are children named "1" to "5" under "Class", and each label is localized
		// from its class key.
		for (var classNo = 1; classNo <= 5; classNo++)
		{
			Transform trClass = trClassRoot.Find(classNo.ToString());
			trClass.Find("Label").GetComponent<UILabel>().text = Localization.Localize(LeagueManager.instance.GetClassNoKey(classNo));
			if (classNo == 1)
			{
				trClass.Find("Label").GetComponent<UILabel>().color = UnityEngine.Color.white;
				trClass.Find("prefab_lgue_grade_cell").gameObject.SetActive(false);
				trClass.Find("prefab_lgue_grade_cell_on").gameObject.SetActive(true);
				
				trPanelGrade.Find("Arrow").localPosition = new Vector3(trPanelGrade.Find("Arrow").localPosition.x, arrowPos[classNo], 0f);
			}
			else
			{
				trClass.Find("Label").GetComponent<UILabel>().color = ColorManager.color_3;
			}
		}
		
		yield return new WaitForEndOfFrame();
		
		Transform trAnim = trPanelGrade.Find("prefab_league_first");
		
		string clipName = "Clip_first";
		
		trAnim.Find("grade_new_Label").GetComponent<UILabel>().text = LeagueManager.instance.classNoStringLocal;
		trPanelGrade.gameObject.SetActive(true);
		trAnim.gameObject.SetActive(true);
		
		Animator animator = trAnim.GetComponent<Animator>();
		
		yield return new WaitForEndOfFrame();
		
		// Passing true makes the finish callback a one-shot, so it is removed after it fires once.
		ActiveAnimation aa = ActiveAnimation.Play(animator, clipName, AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DoNotDisable);
		EventDelegate.Add(aa.onFinished, OnLeagueFirstShowFinish, true);

		yield return new WaitForEndOfFrame();
	}
	
	public void OnLeagueFirstShowFinish()
	{
		trPanelGrade.Find("OK").GetComponent<BoxCollider>().enabled = true;
	}

	
	/// <summary>
	/// Grade-change presentation. It highlights the previous class (lastClassNo), then picks the
	/// up, down or stay animation by comparing classNo with lastClassNo. When the clip ends,
	/// OnAniFinish starts TweenClass, which moves the arrow to the new class.
	/// </summary>
	IEnumerator ShowLeagueClass()
	{
		isShowLeagueClass = true;
		
		if (isShowLoadingScreen)
		{
			yield return new WaitForSeconds(0.2f);
		}
		
		Transform trClassRoot = trPanelGrade.Find("Class");
		
		for (var classNo = 1; classNo <= 5; classNo++)
		{
			Transform trClass = trClassRoot.Find(classNo.ToString());
			trClass.Find("Label").GetComponent<UILabel>().text = Localization.Localize(LeagueManager.instance.GetClassNoKey(classNo));
			if (LeagueManager.instance.lastClassNo == classNo)
			{
				trClass.Find("Label").GetComponent<UILabel>().color = UnityEngine.Color.white;
				trClass.Find("prefab_lgue_grade_cell").gameObject.SetActive(false);
				trClass.Find("prefab_lgue_grade_cell_on").gameObject.SetActive(true);
				
				trPanelGrade.Find("Arrow").localPosition = new Vector3(trPanelGrade.Find("Arrow").localPosition.x, arrowPos[classNo], 0f);
			}
			else
			{
				trClass.Find("Label").GetComponent<UILabel>().color = ColorManager.color_3;
			}
		}
		
		yield return new WaitForEndOfFrame();
		
		UILabel labelDesc = trPanelGrade.Find("Desc").GetComponent<UILabel>();
		Transform trAnim = null;
		string clipName = string.Empty;
		
		// A higher class number counts as a grade up. For example, lastClassNo 2 and classNo 4
		// give "2" + stair text + " " + the grade-up text.
		if (LeagueManager.instance.classNo > LeagueManager.instance.lastClassNo)
		{
			labelDesc.text = Mathf.Abs(LeagueManager.instance.classNo - LeagueManager.instance.lastClassNo) + Localization.Localize("LUI_LEAGUEGRADE_STAIR") + " " + Localization.Localize("LABEL_GRADE_UP");
			trAnim = trPanelGrade.Find("prefab_league_up");
			clipName = "Clip_up";
			trAnim.Find("emblem_cover/Label").GetComponent<UILabel>().text = Localization.Localize("LABEL_GRADE_UP");
			trAnim.Find("grade_old_Label").GetComponent<UILabel>().text = Localization.Localize(LeagueManager.instance.GetClassNoKey(LeagueManager.instance.lastClassNo));
			trAnim.Find("grade_new_Label").GetComponent<UILabel>().text = LeagueManager.instance.classNoStringLocal;
		}
		else if (LeagueManager.instance.classNo < LeagueManager.instance.lastClassNo)
		{
			labelDesc.text = Mathf.Abs(LeagueManager.instance.classNo - LeagueManager.instance.lastClassNo) + Localization.Localize("LUI_LEAGUEGRADE_STAIR") + " " + Localization.Localize("LABEL_GRADE_DOWN");
			trAnim = trPanelGrade.Find("prefab_league_down");
			clipName = "Clip_down";
			trAnim.Find("emblem_cover/Label").GetComponent<UILabel>().text = Localization.Localize("LABEL_GRADE_DOWN");
			trAnim.Find("grade_old_Label").GetComponent<UILabel>().text = Localization.Localize(LeagueManager.instance.GetClassNoKey(LeagueManager.instance.lastClassNo));
			trAnim.Find("shield_new/grade_new_Label").GetComponent<UILabel>().text = LeagueManager.instance.classNoStringLocal;
		}
		else if (LeagueManager.instance.classNo == LeagueManager.instance.lastClassNo)
		{
			trAnim = trPanelGrade.Find("prefab_league_stay");
			clipName = "Clip_stay";
			// The new-league flag is used up here, so the stay animation shows the grade-up
			// caption only once.
			if (LeagueManager.instance.NewNormalLeagueEnter == true)
			{
				trAnim.Find("emblem_cover/Label").GetComponent<UILabel>().text = Localization.Localize("LABEL_GRADE_UP");
				LeagueManager.instance.NewNormalLeagueEnter = false;
			}
			else
			{
				trAnim.Find("emblem_cover/Label").GetComponent<UILabel>().text = Localization.Localize("LABEL_GRADE_SAME");
			}
			trAnim.Find("Grade_Label").GetComponent<UILabel>().text = LeagueManager.instance.classNoStringLocal;
		}
		
		
		trPanelGrade.gameObject.SetActive(true);
		trAnim.gameObject.SetActive(true);
		
		yield return new WaitForEndOfFrame();
		
		Animator animator = trAnim.GetComponent<Animator>();
		ActiveAnimation aa = ActiveAnimation.Play(animator, clipName, AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DoNotDisable);
		EventDelegate.Add(aa.onFinished, OnAniFinish, true);
	}
	
	public void OnAniFinish()
	{
		StartCoroutine(TweenClass());
	}
	
	/// <summary>
	/// After a 1 s pause, a grade that did not change only unlocks OK. Otherwise the arrow tweens
	/// over 0.5 s to the new class's y, and OnClassTweenFinish completes the change.
	/// </summary>
	IEnumerator TweenClass()
	{
		yield return new WaitForSeconds(1f);
		
		if (LeagueManager.instance.classNo == LeagueManager.instance.lastClassNo)
		{
			trPanelGrade.Find("OK").GetComponent<BoxCollider>().enabled = true;
			yield break;
		}
		
		Transform trArrow = trPanelGrade.Find("Arrow");
		Vector3 dstPos = new Vector3(trArrow.localPosition.x, arrowPos[LeagueManager.instance.classNo], 0f);
		TweenPosition twPos = TweenPosition.Begin(trArrow.gameObject, 0.5f, dstPos);
		EventDelegate.Add(twPos.onFinished, new EventDelegate.Callback(OnClassTweenFinish));
	}
	
	/// <summary>
	/// Moves the highlight from the previous class to the new one and unlocks OK. The particle
	/// effect and star-dust sound play only when the class number went up.
	/// </summary>
	public void OnClassTweenFinish()
	{
		Transform trClassRoot = trPanelGrade.Find("Class");
		for (var i = 1; i <= 5; i++)
		{
			Transform trClass = trClassRoot.Find(i.ToString());
			
			if (LeagueManager.instance.lastClassNo == i)
			{
				trClass.Find("Label").GetComponent<UILabel>().color = ColorManager.color_3;
				trClass.Find("prefab_lgue_grade_cell").gameObject.SetActive(true);
				trClass.Find("prefab_lgue_grade_cell_on").gameObject.SetActive(false);
			}
			
			if (LeagueManager.instance.classNo == i)
			{
				trClass.Find("Label").GetComponent<UILabel>().color = UnityEngine.Color.white;
				trClass.Find("prefab_lgue_grade_cell_on").gameObject.SetActive(true);
				trClass.Find("prefab_lgue_grade_cell").gameObject.SetActive(false);
			}
		}

		trPanelGrade.Find("OK").GetComponent<BoxCollider>().enabled = true;
		
		if (LeagueManager.instance.classNo > LeagueManager.instance.lastClassNo)
		{
			trPanelGrade.Find("Particle").gameObject.SetActive(true);
			WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.STAR_DUST);
		}

	}
	
	public void OnCloseClass()
	{
		StartCoroutine(ChangeClassCloseButton());
	}
	
	IEnumerator ChangeClassCloseButton()
	{
		// Disabling OK first stops a double press from starting the close twice.
		trPanelGrade.Find("OK").GetComponent<BoxCollider>().enabled = false;
		
		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.BASIC);
		yield return new WaitForSeconds(0.1f);
		
		NGUITools.Destroy(trPanelGrade.gameObject);
		isShowLeagueClass = false;
	}
	
	/// <summary>
	/// Unsubscribes all four popup handlers. Removing a handler that is not subscribed leaves the
	/// event unchanged, so this is called after any popup button.
	/// </summary>
	void RemovePopupDelegate()
	{
		popupUIManager.pushSinglePopupBtn -= OnOkBtn;
		popupUIManager.pushPopupCloseBtn -= OnOkBtn;
		popupUIManager.pushChoosePopupLeftBtn -= OnLeftBtn;
		popupUIManager.pushChoosePopupRightBtn -= OnRightBtn;
	}
	
	/// <summary>
	/// The popup type set when the popup was opened decides the outcome: BACK_TO_MENU loads the
	/// main menu, and any other type asks the server for the summary again.
	/// </summary>
	public void OnOkBtn(int popupType)
	{
		RemovePopupDelegate();
		if (popupType == (int)PopupType.BACK_TO_MENU)
		{
			StartCoroutine(LoadPanel("UIMain", "Main"));
		}
		else
		{
			StartCoroutine(RequestSummary());
		}
	}
	/// <summary>
	/// Left and right popup buttons only restore clicks and detach the handlers.
	/// </summary>
	public void OnLeftBtn(int popupType)
	{
		enableClick = true;
		RemovePopupDelegate();
	}
	public void OnRightBtn(int popupType)
	{
		enableClick = true;
		RemovePopupDelegate();
	}
	
	/// <summary>
	/// isBack chooses BACK_TO_MENU or LEAGUE as the popup type, and that type is what OnOkBtn later
	/// acts on.
	/// </summary>
	public void ShowErrorResult(int resultCode, bool isBack)
	{
		string title = Localization.Localize("ERROR_POPUP_TITLE");
		string message = string.Format(Localization.Localize("ERROR_CODE"), resultCode);
		
		popupUIManager.pushSinglePopupBtn += OnOkBtn;
		
		if(isBack)
			popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), (int)PopupType.BACK_TO_MENU);
		else {
			popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), (int)PopupType.LEAGUE);
		}
	}	
	
	/// <summary>
	/// Result 1 means the reload worked and the league is over. Both the OK and close buttons of
	/// the notice go to OnOkBtn, which loads the main menu. Any other result shows an error popup
	/// that also leads to the menu. Both paths tear down the previous menu.
	/// </summary>
	public void OnReloadLeagueData(int result)
	{
		if(result == 1)
		{
			string message = Localization.Localize("LUI_LEAGUE_END");
			string title = Localization.Localize("TITLE_LEAGUE");
			
			popupUIManager.pushSinglePopupBtn += OnOkBtn;
			popupUIManager.pushPopupCloseBtn += OnOkBtn;
			popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), (int)PopupType.BACK_TO_MENU);

			LoadMenuManager.instance.DestroyBeforeMenu(atlasLeague.name);
			isShowLoadingScreen = false;
		}
		else
		{
			ShowErrorResult(result, true);
			LoadMenuManager.instance.DestroyBeforeMenu(atlasLeague.name);
			isShowLoadingScreen = false;
		}
	}

	// Update is called once per frame
	void Update()
	{
	
	}

	/// <summary>
	/// Opens the world-rank panel once per press. isShowWroldRank makes the back key do nothing
	/// until OnWorldRankClose clears it.
	/// </summary>
	public void OnClickWorldRankDetailButton()
	{
		if(!enableClick)
		{
			return;
		}
		enableClick = false;
		
		isShowWroldRank = true;
		// Touches stay blocked during the 0.1 s pause until LoadWorldRank turns them back on.
		MainMenuManager.EnableTouch(false);
		StartCoroutine(ShowWorldRankDetailButtonEffect());
	}

	IEnumerator ShowWorldRankDetailButtonEffect()
	{
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(LoadWorldRank("UIWorldRank", "LeagueWorldRank"));
	}

	/// <summary>
	/// Restores clicks and the back key after the world-rank panel closes.
	/// </summary>
	public void OnWorldRankClose()
	{
		enableClick = true;
		isShowWroldRank = false;
	}

	/// <summary>
	/// Fills the world-rank button for a track. It reads the local ranking table for trackUniqNo
	/// and falls back to an empty table when there is none. A player rank of 0 shows the unranked
	/// label.
	/// </summary>
	void ShowWorldRank(int trackUniqNo)
	{
		//월드 랭킹 숫자 표시
		player_world_rank_table_info worldRankInfo = new player_world_rank_table_info();
		if(!LeagueManager.instance.leagueWorldRankTopDic.TryGetValue(trackUniqNo,out worldRankInfo))
		{
		}


		player_world_rank_table_info neutWorldRankInfo = new player_world_rank_table_info();
		if(!LeagueManager.instance.leagueWorldRankLocalDic.TryGetValue(trackUniqNo,out neutWorldRankInfo))
		{
			neutWorldRankInfo = new player_world_rank_table_info();
		}



		int playerRanking = neutWorldRankInfo.GetPlayerRank();

		if(playerRanking != 0)
		{
			// The rank labels are written only when an entry's combined id matches the player's
			// id.
			foreach(KeyValuePair<int, player_world_rank_info> worldRank in neutWorldRankInfo.GetRankTable())
			{
				uint regHighGuidMyrank = (uint)worldRank.Value.GetPropTable((short)CardEtt.player_world_rank_info_reg_guid_hi);
				uint regLowGuidMyrank = (uint)worldRank.Value.GetPropTable((short)CardEtt.player_world_rank_info_reg_guid_lo);
				long regGuIdMyrank = ((long)regHighGuidMyrank << 32) | (long)regLowGuidMyrank;
				
				if(regGuIdMyrank == AuthConnector.playerID)
				{
					UILabel myRanking = m_goWorldRankButton.transform.Find("Label_worldRank_cnt").GetComponent<UILabel>();				
					GameObject suffix = m_goWorldRankButton.transform.Find("Label_suffix").gameObject;
					GameObject unRanked = m_goWorldRankButton.transform.Find("Label_unRanked").gameObject;
					
					// A player rank of 15 is shown as "#15", with the suffix label turned on and
					// the unranked label turned off.
					myRanking.text = "#" + playerRanking.ToString();
					myRanking.gameObject.SetActive(true);
					suffix.SetActive(true);	
					unRanked.SetActive(false);

				}
			    
			}
		}
		else
		{
			GameObject myRanking = m_goWorldRankButton.transform.Find("Label_worldRank_cnt").gameObject;				
			GameObject suffix = m_goWorldRankButton.transform.Find("Label_suffix").gameObject;
			GameObject unRanked = m_goWorldRankButton.transform.Find("Label_unRanked").gameObject;
			
			myRanking.SetActive(false);
			suffix.SetActive(false);	
			unRanked.SetActive(true);
		}

	}

	/// <summary>
	/// Switches the league-rank title between its active and normal sprite.
	/// </summary>
	void ActiveLeagueRankBG(bool active)
	{
		UISprite tempTexture = goLeagueRank.GetComponent<UISprite>();
		if(active)
		{
			tempTexture.spriteName = "lgue_main_title_on";
		}
		else
		{
			tempTexture.spriteName = "lgue_main_title";
		}
	}

	/// <summary>
	/// A value of 0 means no card. For example, (2, 3) resets Track2's background to the normal tab
	/// and sets Track3's to the "on" tab, and (2, 0) only resets Track2.
	/// </summary>
	void ChangeTrackBG(int currentActiveNo, int newActiveNo)
	{
		if(currentActiveNo > 0)
		{
			Transform currentTexture = goTrackList.transform.Find("Track" + currentActiveNo);
			UISprite spriteCurrent = currentTexture.Find("Background").GetComponent<UISprite>();
			spriteCurrent.spriteName = "lgue_main_tab";
		}

		if(newActiveNo > 0)
		{
			Transform newTexture = goTrackList.transform.Find("Track" + newActiveNo);
			UISprite spriteNew = newTexture.Find("Background").GetComponent<UISprite>();
			spriteNew.spriteName = "lgue_main_tab_on";
		}
	}

	/// <summary>
	/// Sets league race mode and leaves garage mode before loading the dual garage screen.
	/// </summary>
	IEnumerator StartButtonEffect()
	{
		MainMenuManager.EnableTouch(false);
		GameManager.raceMode = GameManager.RaceMode.RACE_LEAGUE;
		GameManager.isGarageMode = false;

		yield return StartCoroutine(LoadPanel("UIDualGarage", "DualGarage"));
	}
	
	IEnumerator ChangeBackButton(GameObject goButton)
	{
		MainMenuManager.EnableTouch(false);
		yield return StartCoroutine(LoadPanel("UIMain", "Main"));
	}
	
	/// <summary>
	/// Loads the league history panel, which comes from the same "UILeague" bundle.
	/// </summary>
	IEnumerator ChangeHistoryButton(GameObject goButton)
	{
		MainMenuManager.EnableTouch(false);
		yield return StartCoroutine(LoadPanel("UILeague", "LeagueHistory"));
	}

	/// <summary>
	/// Slides the league-rank panel between x = 0 and x = screenWidth over 0.1 s. Forward slides it
	/// away and greys its tab label. Reverse brings it back, whitens the label, and restores clicks
	/// when it finishes.
	/// </summary>
	void TweenPanelLeagueRank(bool forward)
	{
		TweenPosition twPos = NGUITools.AddMissingComponent<TweenPosition>(goPanelLeagueRank);
		// The tween is turned off while from/to are rewritten and then turned on again before it
		// plays.
		twPos.enabled = false;
		twPos.from = new Vector3(0, 0, 0);
		twPos.to = new Vector3(screenWidth, 0, 0);
		twPos.duration = 0.1f;
		twPos.enabled = true;

		if(forward)
		{
			twPos.PlayForward();

			goPanelLeft.transform.Find("LeagueRank/Label").GetComponent<UILabel>().color = (Color) colorLightGray;
		}
		else
		{
			EventDelegate.Add(twPos.onFinished, OnTweenPalenLeagueRankFinish, true);
			twPos.PlayReverse();
			goPanelLeft.transform.Find("LeagueRank/Label").GetComponent<UILabel>().color = UnityEngine.Color.white;
		}
	}
	
	void OnTweenPalenLeagueRankFinish()
	{
		enableClick = true;
	}
	
	/// <summary>
	/// Slides the track-rank panel between x = screenWidth and x = 0 over 0.1 s. Forward brings it
	/// on-screen and restores clicks when it finishes. Reverse pushes it back off-screen. If the
	/// panel is inactive, nothing is tweened or attached.
	/// </summary>
	void TweenPanelTrackRank(bool forward)
	{
		if(goPanelTrackRank.activeSelf == false)
		{
			return;
		}

		TweenPosition twPos = NGUITools.AddMissingComponent<TweenPosition>(goPanelTrackRank);
		twPos.enabled = false;
		twPos.from = new Vector3(screenWidth, 0, 0);
		twPos.to = new Vector3(0, 0, 0);
		twPos.duration = 0.1f;
		twPos.enabled = true;

		if(forward)
		{
			EventDelegate.Add(twPos.onFinished, OnTweenPanelTrackRankFinish, true);
			twPos.PlayForward();
		}
		else
		{
			twPos.PlayReverse();
		}
	}
	
	void OnTweenPanelTrackRankFinish()
	{
		enableClick = true;
	}

	/// <summary>
	/// Fills the daily-rank reward popup: remaining hours and minutes, the sand-glass animation,
	/// and one row per reward rank. The player's own rank row is highlighted only if they have a
	/// recorded time in at least one race.
	/// </summary>
	public void OnShowDailyReward()
	{
		trPanelDailyRewardPopup.Find("Remain/RemainTime/Sprite/Hour").GetComponent<UILabel>().text = LeagueManager.instance.DailyRemainHour;
		trPanelDailyRewardPopup.Find("Remain/RemainTime/Sprite/Min").GetComponent<UILabel>().text = LeagueManager.instance.DailyRemainMinute;
		int isSendClock = (int) LeagueManager.instance.DailyRemainCloseTime;
		StartCoroutine(trPanelDailyRewardPopup.Find("Remain/RemainTime/SandGlass").GetComponent<SendClockManager>().StartSendClockAnimation(isSendClock));

		bool isinLeague = false;
		foreach(KeyValuePair<short, player_league_race_rank_table_info> traceRankTable in LeagueManager.instance.all_race_rank_table.GetAllRaceRankTable())
		{
			long regGuId = 0;
			foreach(KeyValuePair<short, player_league_race_rank_info> rankInfo in traceRankTable.Value.GetLeagueRaceRankTable())
			{
				uint regHighGuid = (uint)rankInfo.Value.GetPropTable((short)CardEtt.player_league_race_rank_table_info_high_reg_guid);
				uint regLowGuid = (uint)rankInfo.Value.GetPropTable((short)CardEtt.player_league_race_rank_table_info_low_reg_guid);
				regGuId = ((long)regHighGuid << 32) | (long)regLowGuid;

				if(regGuId == AuthConnector.playerID)
				{
					int time = rankInfo.Value.GetPropTable((short)CardEtt.player_league_race_rank_info_league_race_time);

					if(Common.Util.IsEmptyRaceTime(time) == false)
					{
						isinLeague = true;	
					}
				}
			}
		}

		foreach(KeyValuePair<short, game_item_info> tableValue in LeagueManager.instance.daily_rank_reward_table.GetRewardItemTable())
		{
			// Rows are found by the name "Rank"+key, and keys without a matching row are skipped.
			Transform trRank = trPanelDailyRewardPopup.Find("Rank" + tableValue.Key);

			if(trRank == null)
			{
				continue;
			}

			trRank.Find("LabelRank").GetComponent<UILabel>().text = "#" + tableValue.Key;

			if (tableValue.Key == LeagueManager.instance.leagueRank && isinLeague)
			{
				trRank.Find("LabelClover").GetComponent<UILabel>().color = ColorManager.color_5;
				trRank.Find("LabelCoin").GetComponent<UILabel>().color = ColorManager.color_5;
				trRank.Find("LabelRank").GetComponent<UILabel>().color = ColorManager.color_5;
			}
			else
			{
				// Rows that are not highlighted get their default colours back, so a row
				// highlighted on an earlier opening is reset.
				trRank.Find("LabelClover").GetComponent<UILabel>().color = (Color) new Color(88f / 255f, 180f / 255f, 55f / 255f);
				trRank.Find("LabelCoin").GetComponent<UILabel>().color = (Color) new Color(1f, 1f, 1f);
				trRank.Find("LabelRank").GetComponent<UILabel>().color = (Color) new Color(1f, 1f, 1f);
			}

			foreach(KeyValuePair<short, int> item in tableValue.Value.GetItemTable())
			{
				if(item.Key == (short)CardEtt.game_item_info_user_clover_cnt)
				{
					trRank.Find("LabelClover").GetComponent<UILabel>().text = item.Value.ToString();
				}
				if(item.Key == (short)CardEtt.game_item_info_coin_cnt)
				{
					trRank.Find("LabelCoin").GetComponent<UILabel>().text = item.Value.ToString();
				}
			}
		}

		trPanelDailyRewardPopup.gameObject.SetActive(true);
	}

	public void OnCloseDailyReward()
	{
		trPanelDailyRewardPopup.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Receives each button press by the button's name. A press while enableClick is false is
	/// dropped.
	/// </summary>
	IEnumerator OnClick(GameObject goButton)
	{
		string btnName = goButton.name;

		if(!enableClick) yield break;
		
		string bundleName = string.Empty;
		string assetName = string.Empty;

		if(btnName == "GO")
		{
			StartCoroutine(StartButtonEffect());
			yield break;
		}
		else if(btnName.StartsWith("LeagueRank"))
		{
			// Returning to league rank only works while a track is selected.
			if(LeagueManager.instance.selectTrackNo == 0)
			{
				yield break;
			}

			enableClick = false;

			ActiveLeagueRankBG(true);
			ActivateTrackInfo(0);
			ChangeTrackBG(LeagueManager.instance.selectTrackNo, 0);

			LeagueManager.instance.selectTrackNo = 0;
					
			// The track panel slides out first. After 0.3 s the league-rank panel slides back, and
			// that tween's finish callback restores clicks.
			TweenPanelTrackRank(false);
			
			yield return new WaitForSeconds(0.3f);
			
			TweenPanelLeagueRank(false);	
			yield break;
		}
		else if(btnName.StartsWith("Track"))
		{
			enableClick = false;
			
			// Track numbers come from the card names. A "Track" name outside Track1–Track4 falls
			// back to 1.
			int selectTrackNo = 1;
			switch(btnName)
			{
			case "Track1":
				selectTrackNo = 1;
				break;
			case "Track2":
				selectTrackNo = 2;
				break;
			case "Track3":
				selectTrackNo = 3;
				break;
 			case "Track4":
				selectTrackNo = 4;
				break;
			}

			// Pressing the card that is already selected changes nothing.
			if(LeagueManager.instance.selectTrackNo == selectTrackNo)
			{
				enableClick = true;
				yield break;
			}

			GameManager.raceMode = GameManager.RaceMode.RACE_LEAGUE;
		
			ActiveLeagueRankBG(false);
			ChangeTrackBG(LeagueManager.instance.selectTrackNo, selectTrackNo);

			// Coming from league rank, that panel slides away before the track ranks are filled in
			// and slid in. Switching between tracks, the track panel slides out, is refilled and
			// slides back. Clicks return when the forward slide finishes.
			if(LeagueManager.instance.selectTrackNo == 0 && selectTrackNo > 0)
			{
				TweenPanelLeagueRank(true);
				yield return StartCoroutine(ShowTrackRank(selectTrackNo));
				yield return new WaitForSeconds(0.1f);

				TweenPanelTrackRank(true);
			}
			else if(LeagueManager.instance.selectTrackNo > 0 && selectTrackNo > 0)
			{
				TweenPanelTrackRank(false);

				yield return StartCoroutine(ShowTrackRank(selectTrackNo));
				yield return new WaitForSeconds(0.1f);

				TweenPanelTrackRank(true);
			}

			// Updated last, so both branches above compare against the track that was selected
			// before the press.
			LeagueManager.instance.selectTrackNo = selectTrackNo;
			yield break;
		}
		else if(btnName == "Back")
		{
			StartCoroutine(ChangeBackButton(goButton));
			enableClick = false;	
			yield break;
		}
		else if(btnName == "History")
		{
			StartCoroutine(ChangeHistoryButton(goButton.transform.Find("Sprite").gameObject));
			enableClick = false;			
			yield break;
		}
		
		// Any other button name reaches this call with both names empty.
		yield return StartCoroutine(LoadPanel(bundleName, assetName));
	}
	
	IEnumerator LoadPanel(string bundleName, string assetName)
	{
		// The back-key hook is removed before the menu is replaced, so it no longer reaches
		// BackEvent.
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		MainMenuManager.EnableTouch(true);

		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasLeague, null, true, null));
	}
	
	IEnumerator LoadWorldRank(string bundleName, string assetName)
	{
		MainMenuManager.EnableTouch(true);
		
		// The back-key hook stays on, since the world-rank panel opens on top of this screen. The
		// callback gives the new panel a reference to this UILeague.
		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasLeague, null, false, (GameObject newGo) => 
		{
			newGo.GetComponent<UILeagueWorldRank>().uiLeague = this;
		}));
	}

}
