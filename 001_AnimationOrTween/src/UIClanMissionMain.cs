/***********************************************
 * 클랜 미션 관리
 ***********************************************/
using UnityEngine;
using System.Collections;
using tellalix.protocol;

/// <summary>
/// Drives the clan mission screen. After the atlas texture loads, it shows either the mission list
/// or one mission's detail. It starts races and claims rewards. It also handles the back key and
/// restores the previous menu when leaving.
/// </summary>
public class UIClanMissionMain : MonoBehaviour {
	#region Enums
	/// <summary>
	/// Tracks which view is showing. STATE_NONE means not initialised yet or already leaving, and
	/// OnBack ignores input in that state.
	/// </summary>
	private enum ClanMissionState {
		STATE_NONE,
		STATE_CLAN_MISSION_MAIN,
		STATE_CLAN_MISSION_DETAIL
	};
	#endregion

	#region Properties

	/// <summary>
	/// Stays STATE_NONE until InitClanMissionUIManager runs after the atlas loads, so back presses
	/// before then do nothing.
	/// </summary>
	private ClanMissionState missionState = ClanMissionState.STATE_NONE;

	//atlas
	public UIAtlas atlasClanMissionAtlas;

	//panel
	public UIPanel panelMain;
	/// <summary>
	/// Its child "Grid" holds the ClanMissionScrollList for the list view; its depth is moved
	/// between -1 and 3 around list building.
	/// </summary>
	public UIPanel panelClanMissionScrollView;

	public UIPanel panelDetail;
	/// <summary>
	/// Its child "Grid" holds the second ClanMissionScrollList, which shows the mission history in
	/// the detail view.
	/// </summary>
	public UIPanel panelClanMissionDetailScrollView;

	/// <summary>
	/// While this panel is active, the back key only closes it (see OnBack).
	/// </summary>
	public UIPanel panelRewardPopup;

	public UILabel labelClanBadge;
	/// <summary>
	/// Result widgets by index: 0 is shown for failure, 1 for pending, and 2 holds the reward
	/// button with its "Button" and "Label-Btn" children.
	/// </summary>
	public GameObject[] detailResultObject;
	public GameObject objCategory;

	/// <summary>
	/// Both lists are found lazily in InitClanMissionUIManager, so the grids must already exist
	/// under their panels by then.
	/// </summary>
	private ClanMissionScrollList clanMissionScrollList;
	private ClanMissionScrollList clanMissionDetailScrollList;

	//manager
	private static PopupUIManager popupUIManager = null;
	/// <summary>
	/// Not assigned or read anywhere in this class.
	/// </summary>
	private ClanManager 		clanMgr = null;
	private ClanMissionManager 	clanMissionMgr = null;

	// 기타 변수
	private bool 	mIsEnableKey = false;
	/// <summary>
	/// Remembers the mission opened by SelectMission, so RequestReward can claim that mission's
	/// reward.
	/// </summary>
	private int 	mSelectMissionNo = 0;

	/// <summary>
	/// Race settings of the opened mission, kept from OnMissionDetail so StartClanMissionRace can
	/// pass them to the manager.
	/// </summary>
	private game_clan_mission_race_info raceInfo;

	public UISprite[] spriteCarTypeIcon;

	/// <summary>
	/// Level and badge count are kept so GetRewardTargetString can format the reward text after the
	/// server replies.
	/// </summary>
	private int mClanMissionLevel;
	private int mRewardBadge;
	private int mRewardTarget;

	/// <summary>
	/// Car type codes for the opened mission, at most two. They map one to one onto
	/// spriteCarTypeIcon.
	/// </summary>
	private System.Collections.Generic.List<int> mTrackTypeList = new System.Collections.Generic.List< int >();

	#endregion

	#region Methods
	// Use this for initialization
	void Start () {
		// Nothing else is set up here; every handler and view waits for the atlas coroutine.
		StartCoroutine(LoadAtlas());

	}

	/// <summary>
	/// Runs in order: texture first, then UI setup, then an analytics event. Setup therefore never
	/// sees an atlas without a texture.
	/// </summary>
	IEnumerator LoadAtlas() {
		yield return StartCoroutine(LoadAtalsTexture(atlasClanMissionAtlas, "ClanMissionAtlas"));
		InitClanMissionUIManager ();
		PartytrackPlugIn.SendEvent (Party.PartytrackData.Activity.FIRST_CLAN_MISSION_ENTER);
		yield return null;
	}

	/// <summary>
	/// Loads the texture by name from the "UIAtlasTexture" bundle and sets it as the atlas
	/// material's main texture in the callback.
	/// </summary>
	IEnumerator LoadAtalsTexture(UIAtlas atlas, string fileName) {
		yield return StartCoroutine(AssetBundleManager.instance.LoadAtlasTexture("UIAtlasTexture", fileName,
			                           (texture) => { atlas.spriteMaterial.mainTexture = texture; }));
	}

	#region InitDataManager
	/// <summary>
	/// Wires the managers and event handlers, then decides the first view. If StageManager still
	/// holds a mission number, the mission's detail opens again directly; otherwise the mission
	/// table is requested.
	/// </summary>
	private void InitClanMissionUIManager() {
		// ClanMission UIManager 초기화
		clanMissionMgr = ClanMissionManager.instance;

		// BackKey EventHandler 등록
		BackKeyEventHandler.instance.onBackKeyEvent += OnBack;

		// Checked for null so running setup again does not look the components up a second time.
		if (clanMissionScrollList == null) {
			UIGrid grid = panelClanMissionScrollView.transform.Find("Grid").GetComponent<UIGrid>();
			clanMissionScrollList = grid.GetComponent<ClanMissionScrollList>();
		}

		if (clanMissionDetailScrollList == null) {
			UIGrid grid = panelClanMissionDetailScrollView.transform.Find("Grid").GetComponent<UIGrid>();
			clanMissionDetailScrollList = grid.GetComponent<ClanMissionScrollList>();
		}

		// ClanMissionDetailPopup 초기화
		UIPanel uiPopupManager = GameObject.Find ("Panel-Popup").GetComponent<UIPanel> ();

		// The popup manager is static, so it is looked up once and shared by every instance of
		// this screen.
		if (popupUIManager == null) {
			popupUIManager = uiPopupManager.GetComponent<PopupUIManager>();
		}

		// These handlers are added on every setup and only removed in RemoveDelegate, which
		// LoadPanel calls when leaving.
		popupUIManager.pushChoosePopupLeftBtn += PushChoosePopupLeftBtn;
		popupUIManager.pushChoosePopupRightBtn += PushChoosePopupRightBtn;
		popupUIManager.pushPopupCloseBtn += PushPopupCloseBtn;
		popupUIManager.pushSinglePopupBtn += PushSinglePopupBtn;

		// Badges are shown with thousands separators, e.g. 12345 becomes "12,345" under an English
		// culture.
		NGUITools.SetActive(this.panelMain.gameObject, true);
		labelClanBadge.text = string.Format("{0:n0}", DataManager.instance.playerClanBadge);

		// SelectMission returns early while mIsEnableKey is false, and the key starts false. The
		// key is opened first so the saved mission is actually requested.
		if( StageManager.instance.clanMissionNo != 0 )
		{
			this.missionState = ClanMissionState.STATE_CLAN_MISSION_DETAIL;
			mIsEnableKey = true;
			SelectMission(StageManager.instance.clanMissionNo );

		}
		else
		{
			// The list is only built once OnMissioinList receives the server result.
			this.missionState = ClanMissionState.STATE_CLAN_MISSION_MAIN;
			clanMissionMgr.RequestClanMissionTable( OnMissioinList );
		}

		// The first visit shows the clan mission help and records that it was shown. The key is
		// opened so input works once help is dismissed.
		if (! RankData.instance.IsToolTipShow (RankData.ToolTipShow.TIP.CLAN_MISSION)) {
			mIsEnableKey = true;
			GameObject.Find ("UI Root").GetComponent<MainMenuManager> ().uiHelp.Show (UIHelp.HELP_TITLE.CLAN_MISSION);
			RankData.instance.SetToolTipShow (RankData.ToolTipShow.TIP.CLAN_MISSION);
		}
	}

	#endregion

	#region Delegate
	/// <summary>
	/// Must run before leaving the screen. Otherwise the static popup manager and the back key
	/// handler keep calling into a destroyed object.
	/// </summary>
	private void RemoveDelegate() {
		BackKeyEventHandler.instance.onBackKeyEvent -= OnBack;

		popupUIManager.pushChoosePopupLeftBtn -= PushChoosePopupLeftBtn;
		popupUIManager.pushChoosePopupRightBtn -= PushChoosePopupRightBtn;
		popupUIManager.pushPopupCloseBtn -= PushPopupCloseBtn;
		popupUIManager.pushSinglePopupBtn -= PushSinglePopupBtn;
	}


	private void PushChoosePopupLeftBtn(int popupType) {
	}
		
	private void PushChoosePopupRightBtn(int popupType) {
	}

	/// <summary>
	/// Closing a popup, or pressing its single button, releases the input lock that OpenBonusPopup
	/// set.
	/// </summary>
	private void PushPopupCloseBtn(int popupType) {
		mIsEnableKey = true;
	}

	private void PushSinglePopupBtn(int popupType) {
		mIsEnableKey = true;
	}
	#endregion

	#region OnBack
	/// <summary>
	/// The checks run in a fixed order. The reward popup closes even while input is locked. A
	/// visible help tip then swallows the press, and a locked key blocks it. Only after all of that
	/// does back leave the list or return from detail to the list.
	/// </summary>
	public void OnBack() {
		if (missionState == ClanMissionState.STATE_NONE) {
			return;
		}
		if( panelRewardPopup.gameObject.activeSelf )
		{
			CloseRewardPopup();
			return;
		}
		if (GameObject.Find ("UI Root").GetComponent<MainMenuManager> ().uiHelp.isShowTip) {
			return;
		}
		if (mIsEnableKey == false) {
			return;
		}
		// From the list, back clears the saved mission number so the next visit opens the list,
		// then loads the main menu.
		if (missionState == ClanMissionState.STATE_CLAN_MISSION_MAIN) {
			missionState = ClanMissionState.STATE_NONE;
			MainMenuManager.EnableTouch(false);
			StageManager.instance.clanMissionNo = 0;

			StartCoroutine(LoadPanel("UIMain", "Main"));
		} else {

			// From detail, back clears the history list and restores the category UI. It then
			// fetches the table again and rebuilds the list through OnMissioinList.
			missionState = ClanMissionState.STATE_CLAN_MISSION_MAIN;
			clanMissionDetailScrollList.RemoveScrollList();
			NGUITools.SetActive(panelDetail.gameObject, false);
			NGUITools.SetActive(objCategory, true);
			clanMissionMgr.RequestClanMissionTable( OnMissioinList );
		}
	}

	/// <summary>
	/// Handlers are removed before loading the next UI, and touch is enabled again after OnBack
	/// disabled it.
	/// </summary>
	IEnumerator LoadPanel(string bundleName, string assetName) {
		RemoveDelegate();
		MainMenuManager.EnableTouch(true);
		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasClanMissionAtlas));
	}
	#endregion

	/**
	 * 클랜 미션 목록
	 */
	public void OnMissioinList(int result) {
		// A result of 1 means success. Any other result only releases the input lock and leaves
		// the list empty.
		if (result == 1) {
			int recentDifficulty = 0;

			// Finds the highest difficulty among the available missions; e.g. difficulties 2, 5
			// and 3 give 5. With an empty list, 0 is recorded.
			foreach( game_clan_mission_summary_info missionInfo in clanMissionMgr.mClanMissionAvailableList.GetListInfo() )
			{
				if ( recentDifficulty < missionInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_SUMMARY_I.DIFFICULTY)
				    )
				{
					recentDifficulty = missionInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_SUMMARY_I.DIFFICULTY);
				}
			}

			// The list panel sits at depth -1 while it fills; ScrollListComplete raises it to 3.
			panelClanMissionScrollView.depth = -1;

            RankData.instance.SetRecentClanMissionNo(recentDifficulty);
			// The handler removes itself in ScrollListComplete, so each table request adds exactly
			// one subscription.
			clanMissionScrollList.scrollListComplete += ScrollListComplete;
			clanMissionScrollList.ShowMissionScrollList();
		}
		else {
			mIsEnableKey = true;
		}
	}

	private void ScrollListComplete() {
		mIsEnableKey = true;
		clanMissionScrollList.scrollListComplete -= ScrollListComplete;
		// With the list finished, the previous menu is destroyed by atlas name and input is
		// allowed again.
		panelClanMissionScrollView.depth = 3;
		LoadMenuManager.instance.DestroyBeforeMenu(atlasClanMissionAtlas.name);
	}

	/// <summary>
	/// Locks input until OnMissionDetail answers. The number is also saved in StageManager so
	/// returning from a race reopens this detail.
	/// </summary>
	public void SelectMission( int missionNo )
	{
		if (mIsEnableKey == false) {
			return;
		}
		mIsEnableKey = false;

		mSelectMissionNo = missionNo;
		StageManager.instance.clanMissionNo = mSelectMissionNo;
		clanMissionMgr.RequestClanMissionDetail( mSelectMissionNo , OnMissionDetail );
	}

	private void OnMissionDetail (int result)
	{
		// The lock is released whatever the result, so a failed request leaves the current view
		// usable.
		mIsEnableKey = true;

		if (result == 1) {
			this.missionState = ClanMissionState.STATE_CLAN_MISSION_DETAIL;
			clanMissionScrollList.RemoveScrollList();
			NGUITools.SetActive(objCategory, false);
			NGUITools.SetActive(panelDetail.gameObject, true);

			// All result widgets are hidden first, so only the one chosen below shows.
			for(int i = 0; i < detailResultObject.Length; ++i )
			{
				NGUITools.SetActive(detailResultObject[i], false);
			}

			int difficulty = clanMissionMgr.mMissionInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_INFO_I.DIFFICULTY);
			mClanMissionLevel = clanMissionMgr.mMissionInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_INFO_I.MISSION_LEVEL);
			int joinCount = clanMissionMgr.mMissionInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_INFO_I.JOIN_COUNT);
			int result_state = clanMissionMgr.mMissionInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_INFO_I.RESULT_STATE);
			int result_state_time = clanMissionMgr.mMissionInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_INFO_I.RESULT_STATE_UTC_TIME);
			int memberCount = clanMissionMgr.mClanMemberCount;

			// Text
			string captainName = clanMissionMgr.mMissionInfo.GetTextTable((int)enums.GAME_CLAN_MISSION_INFO_S.GAME_ID);

			UILabel labelTrackName = panelDetail.gameObject.transform.Find("Label-TrackName").GetComponent<UILabel>();
			UILabel labelLapCount = panelDetail.gameObject.transform.Find("Label-LapCount").GetComponent<UILabel>();
			UILabel labelJoinUserCount = panelDetail.gameObject.transform.Find("Label-JoinUserCount").GetComponent<UILabel>();
			UILabel labelCreatorName = panelDetail.gameObject.transform.Find("Label-CreatorName").GetComponent<UILabel>();
			UILabel labelGoalTime = panelDetail.gameObject.transform.Find("Label-GoalTime").GetComponent<UILabel>();

			// Icon
			UISprite trackBlock = panelDetail.gameObject.transform.Find("Icon-Block").GetComponent<UISprite>();
			UISprite trackRain = panelDetail.gameObject.transform.Find("Icon-Rain").GetComponent<UISprite>();
			UITexture textureTrack = panelDetail.gameObject.transform.Find("Texture-Track").GetComponent<UITexture>();

			// Both car icons are reset to the -1 sprite. They keep it when the mission needs fewer
			// icons, or a class other than 1, 2 or 3.
			spriteCarTypeIcon[0].spriteName = GarageDataManager.GetCarTypeIconSpriteName (-1);
			spriteCarTypeIcon[1].spriteName = GarageDataManager.GetCarTypeIconSpriteName (-1);

			// Shows history entries over clan members; e.g. 4 history records and 10 members give
			// "4/10".
			labelJoinUserCount.text = string.Format("{0}/{1}", ClanMissionManager.instance.mMissionHistoryList.GetListInfo().Length, memberCount);
		

			raceInfo = clanMissionMgr.mMissionInfo.GetRaceInfo();

			int track_id = raceInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_RACE_INFO_I.TRACK_ID);
			int rev = raceInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_RACE_INFO_I.TRACK_VARIATION_ID);

			// The rain icon appears only for variation B, and the block icon only when mirror is
			// 1.
			if( rev == (int)TRACK_VARIATION_ID.TRACK_VARIATION_VARIATION_B )
			{
				NGUITools.SetActive(trackRain.gameObject, true);
			}
			else
			{
				NGUITools.SetActive(trackRain.gameObject, false);
			}

			int mirror =raceInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_RACE_INFO_I.MIRROR);

			if( mirror == 1 )
			{
				NGUITools.SetActive(trackBlock.gameObject, true);
			}
			else
			{
				NGUITools.SetActive(trackBlock.gameObject, false);
			}

			int time_of_day = raceInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_RACE_INFO_I.TIME_OF_DAY);
			int lap = raceInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_RACE_INFO_I.LAP_COUNT);
			int best_time = raceInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_RACE_INFO_I.BEST_TIME);

			// E.g. track 7 loads "league_stage_7_s" from the "TrackThumbnail" bundle.
			string trackThumFileName = string.Format("league_stage_{0}_s", track_id);
			StartCoroutine(AssetBundleManager.instance.LoadTexture("TrackThumbnail", trackThumFileName,
				                delegate (Texture2D texture)
				{
					// The load finishes later, so the callback checks the texture widget before
					// creating a new material for it.
					if( textureTrack != null )
					{
						textureTrack.material = new Material(Shader.Find("Unlit/Transparent Colored"));
						textureTrack.mainTexture = texture;
					}
				}));

			// Cleared before each detail, so icons from a mission opened earlier do not stay.
			mTrackTypeList.Clear ();

			// Class 3 adds two types, and classes 1 and 2 add one. Variation B picks the TAKEN
			// types. For example, class 3 with variation B gives the right and left hand TAKEN
			// icons.
			if( raceInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_RACE_INFO_I.NEED_CAR_CLASS) == 3)
			{
				if( raceInfo.GetPropTable ((int)enums.GAME_CLAN_MISSION_RACE_INFO_I.TRACK_VARIATION_ID)
				   == ((int)TRACK_VARIATION_ID.TRACK_VARIATION_VARIATION_B) ) {
					mTrackTypeList.Add ( (int)CarInfoManager.TRACK_TYPE.TRACK_TYPE_TAKEN_RIGHT_HAND );
					mTrackTypeList.Add ( (int)CarInfoManager.TRACK_TYPE.TRACK_TYPE_TAKEN_LEFT_HAND );
				} 
				else {
					mTrackTypeList.Add ( (int)CarInfoManager.TRACK_TYPE.TRACK_TYPE_LEFT_RIGHT_HAND );
					mTrackTypeList.Add ( (int)CarInfoManager.TRACK_TYPE.TRACK_TYPE_HAND_EQUIPMENT );
				}
			}
			else if( raceInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_RACE_INFO_I.NEED_CAR_CLASS) == 1 )
			{
				if( raceInfo.GetPropTable ((int)enums.GAME_CLAN_MISSION_RACE_INFO_I.TRACK_VARIATION_ID)
				   == ((int)TRACK_VARIATION_ID.TRACK_VARIATION_VARIATION_B) ) 
				{
					mTrackTypeList.Add ( (int)CarInfoManager.TRACK_TYPE.TRACK_TYPE_TAKEN_RIGHT_HAND );
				} 
				else 
				{
					mTrackTypeList.Add ( (int)CarInfoManager.TRACK_TYPE.TRACK_TYPE_LEFT_RIGHT_HAND );
				}
			} else  if( raceInfo.GetPropTable((int)enums.GAME_CLAN_MISSION_RACE_INFO_I.NEED_CAR_CLASS) == 2 )
			{
				if( raceInfo.GetPropTable ((int)enums.GAME_CLAN_MISSION_RACE_INFO_I.TRACK_VARIATION_ID)
				   == ((int)TRACK_VARIATION_ID.TRACK_VARIATION_VARIATION_B) ) 
				{
					mTrackTypeList.Add ( (int)CarInfoManager.TRACK_TYPE.TRACK_TYPE_TAKEN_LEFT_HAND );
				} 
				else 
				{
					mTrackTypeList.Add ( (int)CarInfoManager.TRACK_TYPE.TRACK_TYPE_HAND_EQUIPMENT );
				}
			}

			for( int i=0;i<mTrackTypeList.Count;++i)
			{
				spriteCarTypeIcon[i].spriteName = GarageDataManager.GetCarTypeIconSpriteName ( mTrackTypeList[i] );
			}


			labelTrackName.text = GarageDataManager.GetTrackName ( track_id, time_of_day, rev, mirror );
			labelLapCount.text = string.Format("{0} Lap", lap);

			// Result states: 1 enables the reward button (index 2). 2 shows it disabled as done. 0
			// with time 0 shows pending (index 1). 0 with a positive time shows failure (index 0).
			if( result_state == 1 )
			{
				// 성공 리워드
				NGUITools.SetActive(detailResultObject[2], true);
				UIButton btn = detailResultObject[2].transform.Find("Button").GetComponent<UIButton>();
				btn.isEnabled = true;
				UILabel labelBtn = detailResultObject[2].transform.Find("Label-Btn").GetComponent<UILabel>();
				labelBtn.text = Localization.Localize("BTN_COMISSIONREWARD_2");

			}
			else if( result_state == 2 )
			{
				// 완료
				NGUITools.SetActive(detailResultObject[2], true);
				UIButton btn = detailResultObject[2].transform.Find("Button").GetComponent<UIButton>();
				UILabel labelBtn = detailResultObject[2].transform.Find("Label-Btn").GetComponent<UILabel>();
				labelBtn.text = Localization.Localize("BTN_COMISSIONREWARD_4");
				btn.isEnabled = false;
			}
			else if( result_state == 0 && result_state_time == 0 )
			{
				// 예정
				NGUITools.SetActive(detailResultObject[1], true);
			}
			else if( result_state_time > 0 && result_state == 0 )
			{
				// 실패
				NGUITools.SetActive(detailResultObject[0], true);
			}

			labelCreatorName.text = captainName;

			labelGoalTime.text = Common.Util.RaceTimeToString(best_time);

			/**
			 * 지난 시간으로 팝업 띄워줌
			 */
			if( clanMissionMgr.mOpenBonusPopup == 1 )
			{
				// The flag is cleared before the popup opens, so the bonus popup appears only
				// once.
				clanMissionMgr.mOpenBonusPopup = 0;
				OpenBonusPopup( labelGoalTime.text );
			}

			// The history list is filled after the labels, and then the previous menu is
			// destroyed.
			clanMissionDetailScrollList.ShowMissionHistoryList();
			LoadMenuManager.instance.DestroyBeforeMenu(atlasClanMissionAtlas.name);
		}
	}

	/// <summary>
	/// Locks input, hands the saved race settings to the manager and sets the clan mission race
	/// mode. Then it leaves for the garage UI.
	/// </summary>
	public void StartClanMissionRace()
	{
		if (mIsEnableKey == false) {
			return;
		}
		mIsEnableKey = false;

		clanMissionMgr.mRaceInfo = raceInfo;
		GameManager.defaultPath = GameManager.DefaultPath.DEFAULT_PATH_MAIN;
		GameManager.raceMode = GameManager.RaceMode.RACE_CLAN_MISSION;
		GameManager.isGarageMode = false;

		StartCoroutine(LoadPanel("UIDualGarage", "DualGarage"));
	}

	/**
	 * 보상 받기
	 */
	public void RequestReward()
	{
		// The lock stays on until OnRewardComplete runs, which prevents claiming twice.
		if (mIsEnableKey == false) {
			return;
		}
		mIsEnableKey = false;

		clanMissionMgr.RequestClanMissionObtainReward(OnRewardComplete,  mSelectMissionNo );
	}

	/**
	 * 지난 시간으로 기록 못 내는 경우
	 */
	private void OpenBonusPopup( string time )
	{
		// The lock is released by PushSinglePopupBtn or PushPopupCloseBtn when the player answers
		// the popup.
		mIsEnableKey = false;

		string strMessage = string.Format( Localization.Localize("COMISSION_FAILBONUS_DESC"), time );

		popupUIManager.OpenSinglePopup( Localization.Localize("COMISSION_FAILBONUS_TITLE"), strMessage, Localization.Localize("OK"), (int)UIDefine.POPUP_UI_TYPE.POPUP_UI_TYPE_FAILBONDUS_TIME );
	}

	/// <summary>
	/// Badge and target are stored first, because GetRewardTargetString reads them. The lock is
	/// released even when the claim fails.
	/// </summary>
	public void OnRewardComplete( int result, int rewardBadge , int rewardTarget )
	{
		if (result == 1) {
			mRewardBadge = rewardBadge;
			mRewardTarget = rewardTarget;

			NGUITools.SetActive(panelRewardPopup.gameObject, true);
			UILabel label = panelRewardPopup.gameObject.transform.Find("Label-Desc").GetComponent<UILabel>();
			label.text = GetRewardTargetString(mRewardTarget);
		}
		mIsEnableKey = true;
	}

	/// <summary>
	/// E.g. FIRST_PLACE with level 3 and 150 badges formats "COMISSION_POPUP_CLEAR_2" with 3 and
	/// "150".
	/// </summary>
	public string GetRewardTargetString( int rewardTarget  )
	{
		if (rewardTarget == (int)enums.GAME_CLAN_MISSION_REWARD_TARGET.FIRST_PLACE ) {
			return string.Format(Localization.Localize("COMISSION_POPUP_CLEAR_2"), mClanMissionLevel, mRewardBadge.ToString() );
		}
		else if (rewardTarget == (int)enums.GAME_CLAN_MISSION_REWARD_TARGET.SECOND_PLACE ) {
			return string.Format(Localization.Localize("COMISSION_POPUP_CLEAR_1"), mClanMissionLevel, mRewardBadge.ToString() );
		}
		else if (rewardTarget == (int)enums.GAME_CLAN_MISSION_REWARD_TARGET.THIRD_PLACE ) {
			return string.Format(Localization.Localize("COMISSION_POPUP_CLEAR_3"), mClanMissionLevel, mRewardBadge.ToString() );
		}
		// Other targets give an empty description.
		return string.Empty;
	}

	/// <summary>
	/// Refreshes the badge count from DataManager and marks the reward as done, the same as result
	/// state 2.
	/// </summary>
	public void CloseRewardPopup()
	{
		NGUITools.SetActive(panelRewardPopup.gameObject, false);
		labelClanBadge.text = string.Format("{0:n0}", DataManager.instance.playerClanBadge);

		UIButton btn = detailResultObject[2].transform.Find("Button").GetComponent<UIButton>();
		UILabel labelBtn = detailResultObject[2].transform.Find("Label-Btn").GetComponent<UILabel>();
		labelBtn.text = Localization.Localize("BTN_COMISSIONREWARD_4");
		btn.isEnabled = false;
	}
	#endregion
}
