/*
 * Drives the amateur league screen: loads the league atlas texture, asks LeagueManager for the
 * player's race rank summary and branches on the result. On an already finished league it reloads
 * league data. On an error it shows an error popup. When final reward tables exist it shows the
 * final reward; otherwise it builds the reward list and the track list. Taps arrive through
 * OnClick and slide the league rank and track rank panels back and forth, with the shared
 * enableClick flag blocking input until each tween or popup finishes. Every exit goes through
 * LoadPanel, which also unhooks the back key handler.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using tellalix.protocol;
using Common;
using Party;

public partial class UILeagueAmateur : MonoBehaviour {

	/// <summary>
	/// Prefab cloned once per race row by InitTrack, under goTrackList.
	/// </summary>
	public	GameObject	prefTrackInfo;
	/// <summary>
	/// Prefab cloned once per reward rank row by InitLeagueRewardInfo, under goLeagueRankList.
	/// </summary>
	public	GameObject	prefLeagueRank;
	public	GameObject	prefTrackRank;
	public	GameObject	goLeagueRank;
	public	GameObject	goTrackList;
	public	GameObject	goLeagueRankList;
	public	GameObject	goPanelLeagueRank;
	public	GameObject	goPanelTop;
	public	GameObject	goPanelLeft;
	public	GameObject	goTrackRankList;
	public	GameObject	goPanelTrackRank;
	public	GameObject	goPanelAmateurReward;
	public	GameObject	m_goWorldRankButton;
	public	Transform	trPanelBackground;
	public	Transform	trGO;
	public	Transform	trPanelFinalReward;
	public	UIAtlas		atlasLeague;

	/// <summary>
	/// Width the panels slide across, set in OnSummary as 800 times the background's x scale; with
	/// a scale of 1.2 it is 960.
	/// </summary>
	private float screenWidth;

	// 画面中央のタップ有効判定フラグ
	private bool enableClick;

	/// <summary>
	/// Popup controller taken from the "Panel-Popup" object in Awake; the handlers added to its
	/// events are removed again in RemovePopupDelegate.
	/// </summary>
	private PopupUIManager	popupUIManager;
	private bool isShowLoadingScreen = true;

	/// <summary>
	/// True while the world rank screen is open; BackEvent ignores the back key while it is set,
	/// since LoadWorldRank leaves the back key handler attached.
	/// </summary>
	private bool isShowWroldRank = false;
	
	private Color colorActiveYellow		= new Color( 0.88235295f, 0.68235296f, 0.18039216f );
	private Color colorDeactiveYellow	= new Color( 0.50980395f, 0.37254903f, 0.105882354f );
	private Color colorLightGray		= new Color( 0.75686276f, 0.75686276f, 0.75686276f );

	/// <summary>
	/// Local positions of track rows keyed by race number; InitTrack indexes it directly, so a race
	/// number outside 1 to 4 throws KeyNotFoundException.
	/// </summary>
	public Dictionary<int, Vector3>	racePos = new Dictionary<int, Vector3>()
	{
		{ 1, new Vector3( -323.0f, 70.0f, -1.0f ) },
		{ 2, new Vector3( -323.0f, -50.0f, -1.0f ) },
		{ 3, new Vector3( -323.0f, -170.0f, -1.0f ) },
		{ 4, new Vector3( -323.0f, -290.0f, -1.0f ) }
	};

	/// <summary>
	/// Local positions of reward rank rows keyed by rank; InitLeagueRewardInfo indexes it directly,
	/// so only ranks 1 to 6 can be placed.
	/// </summary>
	public Dictionary<int, Vector3>	leagueRankPos = new Dictionary<int, Vector3>()
	{
		{ 1, new Vector3( 270.0f, 200.0f, -1.0f ) },
		{ 2, new Vector3( 270.0f, 100.0f, -1.0f ) },
		{ 3, new Vector3( 270.0f, 000.0f, -1.0f ) },
		{ 4, new Vector3( 270.0f, -100.0f, -1.0f ) },
		{ 5, new Vector3( 270.0f, -200.0f, -1.0f ) },
		{ 6, new Vector3( 270.0f, -300.0f, -1.0f ) }
	};

	public Dictionary<int, Vector3>	trackRankPos = new Dictionary<int, Vector3>()
	{
		{ 1, new Vector3( 170.0f, 220.0f, -1.0f ) },
		{ 2, new Vector3( 170.0f, 130.0f, -1.0f ) },
		{ 3, new Vector3( 170.0f,  40.0f, -1.0f ) },
		{ 4, new Vector3( 170.0f, -50.0f, -1.0f ) },
		{ 5, new Vector3( 170.0f, -140.0f, -1.0f ) },
		{ 6, new Vector3( 170.0f, -230.0f, -1.0f ) }
	};

	private static Dictionary<string,int> wm;

	void Awake () {
		// Requires an object named "Panel-Popup" with a UIPanel in the scene; Find returns null
		// otherwise and the next call throws.
		UIPanel _uiPanel = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
		popupUIManager = _uiPanel.GetComponent<PopupUIManager>();
		// Track number 0 means no track is selected, so the screen opens on the league rank list,
		// which OnClick also treats as its starting state.
		LeagueManager.instance.selectTrackNo=0;
	}

	#region LoadAtlas
	
	private IEnumerator LoadAtlas()
	{
		// The league atlas texture must be in place before Start2 builds anything that draws
		// sprites from atlasLeague.
		yield return StartCoroutine( LoadAtalsTexture( atlasLeague, "UILeagueAtlas" ) );
		Start2();
		
		PartytrackPlugIn.SendEvent (PartytrackData.Activity.FIRST_LEAGUE_MAIN_ENTER);
	}

	private IEnumerator LoadAtalsTexture( UIAtlas atlas, string fileName )
	{
		yield return StartCoroutine( AssetBundleManager.instance.LoadAtlasTexture( "UIAtlasTexture", fileName, delegate( Texture2D texture )
		{
			atlas.spriteMaterial.mainTexture = texture;
		} ) );
	}

	#endregion LoadAtlas

	// Use this for initialization
	void Start () {
		// Start only starts the atlas load; the rest of the setup runs from Start2 once the
		// texture has arrived.
		StartCoroutine( LoadAtlas() );
	}
	
	// Use this for initialization
	void Start2 () {
		StartCoroutine( RequestSummary() );
	}

	/// <summary>
	/// The request result comes back later through OnSummary; OnOkBtn also calls this method to
	/// retry after an error popup.
	/// </summary>
	private IEnumerator RequestSummary()
	{
		//ローディング画面を出さずに裏でリクエストする
		LeagueManager.instance.RequestPlayerLeagueRaceRankSummaryInLeague( OnSummary );

		yield return null;
	}

	public void OnSummary( int result ) {
		// A finished league is not treated as an error: league data is reloaded and
		// OnReloadLeagueData decides what to show.
		if( result==(int)ActionResult.RESULT_LEAGUE_ALREADY_FINISHED ){
			//非同期でリーグの情報を上書きする。その間入力はブロックしてUIは動かさない
			StartCoroutine( LeagueManager.instance.ReloadLeagueDataInLeague( OnReloadLeagueData ) );
		} else if (result!=1) {
			// Any other result except 1 goes to the error popup with the back-scene type, and the
			// previous menu is still torn down so the popup is not left behind it.
			ShowErrorResult( result, true );
			LoadMenuManager.instance.DestroyBeforeMenu( atlasLeague.name );
			isShowLoadingScreen = false;
		} else {
			// Both final tables being present means a final reward is waiting, so the normal
			// screen is never built and the back key is not hooked.
			if( LeagueManager.instance.final_reward_table!=null && LeagueManager.instance.league_final_rank_table!=null ){
				//最終報酬を表示する
				StartCoroutine( ShowFinalReward() );
				LoadMenuManager.instance.DestroyBeforeMenu( atlasLeague.name );
				return;
			}
			
			InitLeagueRewardInfo();
			//画面サイズを書き換える
			screenWidth = 800f * trPanelBackground.localScale.x;
			goPanelTrackRank.transform.localPosition = new Vector3( screenWidth, 0.0f, 0.0f );
			
			StartCoroutine( OnSetLeagueSummary() );
			enableClick = true;
			// Hooked only on success; LoadPanel removes it, so every path that leaves through
			// LoadPanel unhooks it.
			BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
		}
	}

	public void OnCarIconClick( GameObject go )
	{
		go.GetComponent<CarDetailInfoScrollItemTrigger>().OnCarIconClicked();
	}

	public void OnFinalRewardClose()
	{
		MainMenuManager.EnableTouch( false );
		StartCoroutine( ChangeFinalRewardOkButton() );
	}
	

	/// <summary>
	/// The OK collider is turned off first so a second tap cannot start a second load of the league
	/// screen while this one waits.
	/// </summary>
	IEnumerator ChangeFinalRewardOkButton()
	{
		trPanelFinalReward.Find( "OK" ).GetComponent<BoxCollider>().enabled = false;

		WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.REWARD );

		yield return new WaitForSeconds(0.1f);
		yield return new WaitForEndOfFrame();

		StartCoroutine( LoadPanel( "UILeague", "League" ) );
	}

	void BackEvent()
	{
		if (isShowWroldRank) {
			// ワールドランクが出ているときは何もしない
			return;
		}

		// The back key only works when a "Texture/Back" child exists under the top panel;
		// otherwise the key press is ignored.
		Transform	trBackButton = goPanelTop.transform.Find("Texture/Back");
		if(trBackButton!=null){
			enableClick = false;
			StartCoroutine( ChangeBackButton( trBackButton.gameObject ) );
		}
	}
	
	// リーグのレースのすべてのトラックのベストレコードを表示
	private void ShowLeagueRaceRank()
	{
		// すべてのトラックからベストレコードを探す
		foreach( KeyValuePair<Int16, player_league_race_rank_table_info> pair in LeagueManager.instance.all_race_rank_table.GetAllRaceRankTable() ){
			// These are declared outside the inner loop and overwritten on each row; only the row
			// whose id equals the player's is used.
			int n = 0;
			Int64  playerId = 0 ;
			int raceTime =0;

			foreach( KeyValuePair<Int16,player_league_race_rank_info> infoRanking in pair.Value.GetLeagueRaceRankTable() ){
				UInt32 playerIdUpper = (UInt32)infoRanking.Value.GetPropTable( 213 );
				UInt32 playerIdLower = (UInt32)infoRanking.Value.GetPropTable( 212 );
				// The player id is split across two 32-bit properties: 213 gives the high half and
				// 212 the low half, so upper 1 and lower 2 give 4294967298.
				playerId             = ((Int64)playerIdUpper << 32) | (Int64)playerIdLower;
				raceTime			 = infoRanking.Value.GetPropTable( 361 );
				
				//自身の情報なら順位を表示
				if(playerId==AuthConnector.playerID){
					n			= infoRanking.Key;

					Transform trTrackInfo;
					// Track rows are named "Track" plus the race number in InitTrack, so the rank
					// table keys must match those race numbers; a table with no matching row is
					// skipped.
					trTrackInfo	= goTrackList.transform.Find("Track"+pair.Key);
					if(trTrackInfo==null){
						continue;
					}
					
					UISprite  spriteRank		= trTrackInfo.Find("Rank/RankNum").GetComponent<UISprite>();
					if(Util.IsEmptyRaceTime(raceTime)) {
						// An empty time shows the zero-rank sprite instead of the stored position,
						// so a player who has a row but no time gets no place number.
						spriteRank.spriteName	= "lgue_letset_0";
					}else{
						spriteRank.spriteName   = "lgue_letset_"+n;
					}
					trTrackInfo.Find("Rank").gameObject.SetActive(true);
				}
				
			}
			
		}
		
		return;
	}

	// リーグの報酬一覧を作成
	private void InitLeagueRewardInfo()
	{
		// Each reward rank gets one row. Item keys 314, 730 and 320 each fill and show their own
		// label, and any reward kind missing from the item table stays hidden.
		foreach( KeyValuePair<Int16, game_item_info> pair in LeagueManager.instance.reward_table_info.GetRewardItemTable() ){
			GameObject goRank = NGUITools.AddChild( goLeagueRankList, prefLeagueRank );
			goRank.name = pair.Key.ToString();
			goRank.transform.localPosition = leagueRankPos[pair.Key];

			foreach( KeyValuePair<Int16, int> item in pair.Value.GetItemTable() ){
				if( item.Key==314 ){
					goRank.transform.Find("RewardTrophy/Label").GetComponent<UILabel>().text = item.Value.ToString();
					goRank.transform.Find("RewardTrophy").gameObject.SetActive(true);
				}
				if( item.Key==730 ){
					goRank.transform.Find("RewardClover/Label").GetComponent<UILabel>().text = item.Value.ToString();
					goRank.transform.Find("RewardClover").gameObject.SetActive(true);
				}
				if( item.Key==320 ){
					goRank.transform.Find("RewardCoupon/Label").GetComponent<UILabel>().text = item.Value.ToString();
					goRank.transform.Find("RewardCoupon").gameObject.SetActive(true);
				}
			}
		}
	}

	// 自分のレース記録と合計タイムから獲得ランクを表示
	private void InitRecord()
	{
		// Holds one time per race table that has a row for the player, in the order the tables are
		// enumerated; a table without such a row adds nothing.
		List<int> raceTimeList = new List<int>();
		int noRecordCount = 0;
		foreach( KeyValuePair<Int16, player_league_race_rank_table_info> pair in LeagueManager.instance.all_race_rank_table.GetAllRaceRankTable() ){
			foreach( KeyValuePair<Int16, player_league_race_rank_info> infoRanking in pair.Value.GetLeagueRaceRankTable() ){
				UInt32 playerIdUpper = (UInt32)infoRanking.Value.GetPropTable( 213 );
				UInt32 playerIdLower = (UInt32)infoRanking.Value.GetPropTable( 212 );
				Int64  playerId      = ((Int64)playerIdUpper << 32) | (Int64)playerIdLower;
				int    raceTime      = infoRanking.Value.GetPropTable( 361 );
				if( AuthConnector.playerID==playerId ){
					if( Util.IsEmptyRaceTime(raceTime) ){
						// Setting an empty time to 0 keeps it out of the sum, and noRecordCount
						// remembers that it was missing.
						raceTime = 0;
						noRecordCount++;
					}
					raceTimeList.Add( raceTime );
				}
			}
		}

		Transform trRecord = goPanelLeft.transform.Find("TrackRecord");
		// Both record names are copied from the track list, so InitTrack must have created Track1
		// and Track2 first, or Find returns null.
		trRecord.Find("1/TrackName").GetComponent<UILabel>().text = goTrackList.transform.Find("Track1/TrackName").GetComponent<UILabel>().text;
		trRecord.Find("2/TrackName").GetComponent<UILabel>().text = goTrackList.transform.Find("Track2/TrackName").GetComponent<UILabel>().text;

		int sumRaceTime = 0;
		// With fewer than two entries the labels keep their prefab text and the sum stays 0.
		if( raceTimeList.Count>=2 ){
			if( Util.IsEmptyRaceTime(raceTimeList[0]) ){
				trRecord.Find("1/RaceTime").GetComponent<UILabel>().text = Localization.Localize("LUI_AMA_NORECORD");
			}else{
				trRecord.Find("1/RaceTime").GetComponent<UILabel>().text = Util.RaceTimeToString(raceTimeList[0]);
			}
			if( Util.IsEmptyRaceTime(raceTimeList[1]) ){
				trRecord.Find("2/RaceTime").GetComponent<UILabel>().text = Localization.Localize("LUI_AMA_NORECORD");
			}else{
				trRecord.Find("2/RaceTime").GetComponent<UILabel>().text = Util.RaceTimeToString(raceTimeList[1]);
			}
			sumRaceTime = raceTimeList[0] + raceTimeList[1];
			if( Util.IsEmptyRaceTime(sumRaceTime) ){
				trRecord.Find("Sum/RaceTime").GetComponent<UILabel>().text = Localization.Localize("LUI_AMA_NORECORD");
			}else{
				trRecord.Find("Sum/RaceTime").GetComponent<UILabel>().text = Util.RaceTimeToString(sumRaceTime);
			}
		}

		// 合計タイムが収まる報酬ランクを探す
		int rank         = 5;
		// Set inside the loop before the threshold test, so after a break it holds the matched
		// tier's trophies; if no tier matches, it holds the last tier's value, but rank stays 5
		// and the label shows x0.
		int rewardTrophy = 0;
		foreach( KeyValuePair<Int16, game_amateur_achieve_table_info> pair in LeagueManager.instance.reward_table_info.GetAchieveTable() ){
			foreach( KeyValuePair<Int16, int> item in pair.Value.GetItemTable() ){
				if( item.Key==314 ){
					rewardTrophy = item.Value;
				}
			}
			// The first tier, in enumeration order, whose time limit is at least the sum wins.
			// Limits of 100000 then 120000 and a sum of 110000 give the second tier's key.
			if( sumRaceTime<=pair.Value.GetPropTable( 361 ) ){
				rank = pair.Key;
				break;
			}
		}
		// Missing either record, or a race with no row of the player's, forces rank 5, even when the
		// sum, counted with 0 for the missing race, fits a tier.
		if( noRecordCount==1 || noRecordCount==2 || raceTimeList.Count<2 ){
			rank = 5;
		}

		// The sprite index is the rank minus one, so rank 1 shows ms_rank_0 and the default rank 5
		// shows ms_rank_4.
		string spriteName = "ms_rank_" + (rank-1);
		trRecord.Find("Rank/Sprite").GetComponent<UISprite>().spriteName = spriteName;
		if( rank==5 ){
			trRecord.Find("Reward/Label").GetComponent<UILabel>().text = "x0";
		}else{
			trRecord.Find("Reward/Label").GetComponent<UILabel>().text = "x" + rewardTrophy;
		}
	}
	
	//指定したトラックをアクティブにする
	private void ActivateTrackInfo(int trackNo) {
		//全部ライトグレーにしておく
		foreach( Transform trTrackSlot in goTrackList.transform ){
			// Every child of the track list must have Lap/LapCount and TrackName children, or
			// GetComponent on a null Find throws.
			UILabel lblLapCount = trTrackSlot.Find( "Lap/LapCount" ).GetComponent<UILabel>();
			UILabel lblTrackName= trTrackSlot.Find( "TrackName"  ).GetComponent<UILabel>();
			// Passing 0 matches no row, since no row is named Track0, so every row turns light
			// gray; OnClick uses this to clear the highlight.
			if(trTrackSlot.name=="Track"+trackNo) {
				lblLapCount.color  = Color.white;
				lblTrackName.color = Color.white;
			}else{
				lblLapCount.color  = colorLightGray;
				lblTrackName.color = colorLightGray;
			}
		}
	}
	
	private IEnumerator InitTrack()
	{
		ActiveLeagueRankBG( true );

		foreach( Transform tr in goTrackList.transform )
		{
			// Old rows are removed before rebuilding so that calling this again does not leave
			// duplicate rows.
			Destroy( tr.gameObject );
		}
		
		foreach( KeyValuePair<Int16, game_league_race_info> raceInfo in LeagueManager.instance.leagueRaceInfo ){
			int raceNo    = raceInfo.Key;
			int trackNo   = raceInfo.Value.GetTrackInfo().GetPropTable(308);
			
			int weather   = raceInfo.Value.GetTrackInfo().GetPropTable(182);
			int direction = raceInfo.Value.GetTrackInfo().GetPropTable(191);
			int road      = raceInfo.Value.GetTrackInfo().GetPropTable(476);
			int lap       = raceInfo.Value.GetTrackInfo().GetPropTable(357);
			int hurdle    = raceInfo.Value.GetTrackInfo().GetPropTable(477);
			
			// トラックの情報を表示する
			GameObject goTrack = NGUITools.AddChild( goTrackList, prefTrackInfo );
			// Rows are placed and named by race number, and OnClick later reads the number back
			// from the name.
			goTrack.transform.localPosition = racePos[raceNo];
			goTrack.name = "Track"+raceNo;
			// Each row sends "OnClick" to this component when tapped, which is how track taps
			// reach OnClick.
			UIButtonMessage message    = goTrack.AddComponent<UIButtonMessage>();
			message.target             = gameObject;
			message.functionName       = "OnClick";

			UILabel	   labelLap        = goTrack.transform.Find("Lap/Label").GetComponent<UILabel>();
			UILabel	   labelLapCount   = goTrack.transform.Find("Lap/LapCount").GetComponent<UILabel>();
			UILabel	   labelTrack      = goTrack.transform.Find("TrackName").GetComponent<UILabel>();
			UISprite   spriteRoad1     = goTrack.transform.Find("Road1").GetComponent<UISprite>();
			UISprite   spriteRoad2     = goTrack.transform.Find("Road2").GetComponent<UISprite>();
			UITexture  texTrack        = goTrack.transform.Find("Thumbnail").GetComponent<UITexture>();

			labelTrack.text = GarageDataManager.GetTrackName( trackNo, direction, weather, hurdle );
			labelTrack.gameObject.SetActive(true);

			labelLapCount.text = lap.ToString();
			labelLap.text      = "Lap";
			goTrack.transform.Find("Lap").gameObject.SetActive(true);
			
			
			// Hurdle and Rain are set both ways, not only shown, so the prefab's default state
			// never leaks through.
			if (hurdle>0) {
				goTrack.transform.Find("Hurdle").gameObject.SetActive(true);
			} else {
				goTrack.transform.Find("Hurdle").gameObject.SetActive(false);
			}
			
			if(weather==(int)race_util.GATYA_TRACK_WEATHER.RAIN){
				goTrack.transform.Find("Rain").gameObject.SetActive(true);
			}else{
				goTrack.transform.Find("Rain").gameObject.SetActive(false);
			}
			//表示パターンは6通り
			//// 天気が晴/曇のときに路面が晴/曇を表示
			if(road==(int)race_util.GATYA_TRACK_ROAD.SUNNY) {
				// Road and weather together choose one of six sprite pairs; a weather that is
				// neither cloudy nor rain clears the first road sprite. A road value outside the
				// three cases leaves both sprites as the prefab set them.
				if(weather==(int)race_util.GATYA_TRACK_WEATHER.CLOUDY) {
					spriteRoad1.spriteName = "comm_trac_m_info3";
				} else if(weather==(int)race_util.GATYA_TRACK_WEATHER.RAIN) {
					spriteRoad1.spriteName = "comm_trac_m_info1";
				} else {
					spriteRoad1.spriteName = string.Empty;
				}
				spriteRoad1.gameObject.SetActive(true);
				spriteRoad2.spriteName = "comm_trac_m_info6";
				spriteRoad2.gameObject.SetActive(true);
			}else if(road==(int)race_util.GATYA_TRACK_ROAD.CLOUDY) {
				if(weather==(int)race_util.GATYA_TRACK_WEATHER.CLOUDY) {
					spriteRoad1.spriteName = "comm_trac_m_info2";
				} else if(weather==(int)race_util.GATYA_TRACK_WEATHER.RAIN) {
					spriteRoad1.spriteName = "comm_trac_m_info0";
				} else {
					spriteRoad1.spriteName = string.Empty;
				}
				spriteRoad1.gameObject.SetActive(true);
				spriteRoad2.spriteName = "comm_trac_m_info6";
				spriteRoad2.gameObject.SetActive(true);
			}else if(road==(int)race_util.GATYA_TRACK_ROAD.MIX) {
				if(weather==(int)race_util.GATYA_TRACK_WEATHER.CLOUDY) {
					spriteRoad1.spriteName = "comm_trac_m_info3";
					spriteRoad2.spriteName = "comm_trac_m_info2";
				} else if(weather==(int)race_util.GATYA_TRACK_WEATHER.RAIN) {
					spriteRoad1.spriteName = "comm_trac_m_info1";
					spriteRoad2.spriteName = "comm_trac_m_info0";
				} else {
					spriteRoad1.spriteName = string.Empty;
					spriteRoad2.spriteName = string.Empty;
				}
				spriteRoad2.gameObject.SetActive(true);
				spriteRoad1.gameObject.SetActive(true);
			}
			
			// Each thumbnail load is waited for before the next row is built, so rows appear one
			// at a time and the coroutine ends only after the last texture.
			yield return StartCoroutine( AssetBundleManager.instance.LoadTexture( "TrackThumbnail", "league_stage_"+trackNo+"_s",  delegate(Texture2D texture) {
				texTrack.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				texTrack.mainTexture      = texture;
				texTrack.MakePixelPerfect();
				texTrack.gameObject.SetActive(true);
			}));
			
		}
	}
	
	/// <summary>
	/// Removes every handler this screen may have added, so repeated popups never stack duplicate
	/// calls to the same handler.
	/// </summary>
	private void RemovePopupDelegate()
	{
		popupUIManager.pushSinglePopupBtn -= OnOkBtn;
		popupUIManager.pushPopupCloseBtn  -= OnOkBtn;
		popupUIManager.pushChoosePopupLeftBtn -= OnLeftBtn;
		popupUIManager.pushChoosePopupRightBtn -= OnRightBtn;
	}

	public void OnOkBtn( int popupType ){
		RemovePopupDelegate();

		// Type 15 is the type OnReloadLeagueData opens its season-end popup with, so OK there
		// leaves for the main menu; any other type retries the summary request.
		if( popupType==15 ){
			StartCoroutine( LoadPanel( "UIMain", "Main" ) );
		}else{
			StartCoroutine( RequestSummary() );
		}
	}

	/// <summary>
	/// Both buttons only give input back; neither starts an action here.
	/// </summary>
	public void OnLeftBtn( int popupType ){
		enableClick = true;
		RemovePopupDelegate();
	}
	
	public void OnRightBtn( int popupType ){
		enableClick = true;
		RemovePopupDelegate();
	}


	public void ShowErrorResult(int resultCode, bool isBack)
	{
		//エラーが起こったら表示する画面
		string title   = Localization.Localize("ERROR_POPUP_TITLE");
		string message = string.Format(Localization.Localize("ERROR_CODE"), resultCode);
		
		//OKを押したときの処理
		popupUIManager.pushSinglePopupBtn += OnOkBtn;
		
		//戻れるかどうか、戻る画面が違う
		if(isBack)
		{
			// isBack only chooses the popup type passed on; either way OK reaches OnOkBtn, which
			// retries unless the type is 15.
			popupUIManager.OpenSinglePopup (title, message, Localization.Localize("OK"), (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_BACK_SCENE);
		}else{
			popupUIManager.OpenSinglePopup (title, message, Localization.Localize("OK"), (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_NORMAL);		
		}
	}

	public void OnReloadLeagueData( int result )
	{
		// Result 1 here means the reload worked and the league has ended, so the player gets a
		// notice instead of an error.
		if (result == 1){
			//2回目のリクエストでシーズンが切り替わっていた場合は終了の通知をする
			//アナウンスを出して一覧に戻る
			string message  = Localization.Localize("LUI_LEAGUE_END");
			string title     = Localization.Localize("TITLE_LEAGUE");
			
			//OKを押したときの処理
			popupUIManager.pushSinglePopupBtn += OnOkBtn;		
			// The close button is also routed to OnOkBtn so that dismissing the notice leaves the
			// screen the same way OK does.
			popupUIManager.pushPopupCloseBtn  += OnOkBtn;		
			
			popupUIManager.OpenSinglePopup (title, message, Localization.Localize("OK"), 15);
			LoadMenuManager.instance.DestroyBeforeMenu( atlasLeague.name );
			isShowLoadingScreen = false;
		}else{
			ShowErrorResult( result, true );
			LoadMenuManager.instance.DestroyBeforeMenu( atlasLeague.name );
			isShowLoadingScreen = false;
		}
	}
	


	/// <summary>
	/// 自分のワールドランク詳細ボタンのタップ処理
	/// </summary>
	public void OnClickWorldRankDetailButton() {
		// enableClick guards against double taps and taps during panel tweens; it is set back by
		// OnWorldRankClose.
		if( !enableClick )
		{
			return;
		}
		enableClick                  = false;
		isShowWroldRank              = true;
		MainMenuManager.EnableTouch( false );
		StartCoroutine( ShowWorldRankDetailButtonEffect() );
	}
	
	/// <summary>
	/// ワールドランク詳細ボタンのタップ処理(押し込みの演出を表示)
	/// </summary>
	private IEnumerator ShowWorldRankDetailButtonEffect() {
		// 少し待つ間に押し込んだ効果を表示
		yield return new WaitForSeconds( 0.1f );
		// Opened through LoadWorldRank rather than LoadPanel, so this screen keeps its back key
		// handler while the world rank screen is open.
		StartCoroutine( LoadWorldRank( "UIWorldRank", "LeagueWorldRank" ) );
	}

	public void OnWorldRankClose() {
		enableClick = true;
		isShowWroldRank = false;
	}
	
	private void ShowWorldRank(int trackUniqNo) 
	{		
		// トップのワールドランクを取得
		player_world_rank_table_info worldRankTableTop = new player_world_rank_table_info();
		// A failed lookup still sets the out variable to null or default, replacing the object
		// created above; this value is not read again in this method.
		if (!LeagueManager.instance.leagueWorldRankTopDic.TryGetValue (trackUniqNo, out worldRankTableTop)) {
		}

		// ランキング情報を取得
		player_world_rank_table_info worldRankTable = new player_world_rank_table_info();
		if (!LeagueManager.instance.leagueWorldRankLocalDic.TryGetValue (trackUniqNo, out worldRankTable)) {
			// A missing entry is replaced by an empty table so that GetPlayerRank and GetRankTable
			// below have an object to work on.
			worldRankTable = new player_world_rank_table_info();
		}
		
		int playerRank = worldRankTable.GetPlayerRank();
		// ランキングを取得できた場合
		if (playerRank != 0) {
			// 上位ランキングか下位ランキングの中に自分のランキングがいるかを確認
			foreach (KeyValuePair<int, player_world_rank_info> pair in worldRankTable.GetRankTable()) {
				UInt32 playerIdLower = (UInt32)pair.Value.GetPropTable(212);
				UInt32 playerIdUpper = (UInt32)pair.Value.GetPropTable(213);
				Int64  playerId      = ((Int64)playerIdUpper << 32) | (Int64)playerIdLower;
				if( playerId==AuthConnector.playerID ){
					// 自分のplayer_idを持つ情報を格納しているため、自分のランキング
					UILabel labelMyRank = m_goWorldRankButton.transform.Find("Label_worldRank_cnt").GetComponent<UILabel>();
					GameObject goLableSuffix   = m_goWorldRankButton.transform.Find("Label_suffix").gameObject;
					GameObject goLableUnranked = m_goWorldRankButton.transform.Find("Label_unRanked").gameObject;
					labelMyRank.text = "#" + playerRank;
					labelMyRank.gameObject.SetActive (true);
					goLableSuffix.SetActive (true);	
					goLableUnranked.SetActive (false);
				}
			}
		} else {
			GameObject labelMyRank     = m_goWorldRankButton.transform.Find("Label_worldRank_cnt").gameObject;
			GameObject goLableSuffix   = m_goWorldRankButton.transform.Find("Label_suffix").gameObject;
			GameObject goLableUnranked = m_goWorldRankButton.transform.Find("Label_unRanked").gameObject;
			labelMyRank.SetActive (false);
			goLableSuffix.SetActive (false);	
			goLableUnranked.SetActive (true);
		}
	}
	
	/// <summary>
	/// トラック一覧ボタンのアクティブ/非アクティブの表示を制御する
	/// </summary>
	/// <param name='active'>
	/// true:アクティブ false:非アクティブ
	/// </param>
	private void ActiveLeagueRankBG( bool active )
	{
		UISprite sprite = goLeagueRank.GetComponent<UISprite>();
		if( active )
		{
			sprite.spriteName = "lgue_main_title_on";
		}
		else
		{
			sprite.spriteName = "lgue_main_title";
		}
	}
	
	/// <summary>
	/// 0 stands for "no track" on either side, so only the tabs that exist are switched; any other
	/// number must name an existing row or Find returns null.
	/// </summary>
	private void ChangeTrackBG( int currentActiveNo, int newActiveNo ) {
		if( currentActiveNo>0 ){
			Transform	trCurrentTrackInfo = goTrackList.transform.Find( "Track"+currentActiveNo );
			UISprite	spriteNormal       = trCurrentTrackInfo.Find( "Background" ).GetComponent<UISprite>();
			spriteNormal.spriteName        = "lgue_main_tab";
		}
		
		if( newActiveNo>0 ){
			Transform	trNewTrackInfo  = goTrackList.transform.Find( "Track"+newActiveNo );
			UISprite	spriteActive    = trNewTrackInfo.Find( "Background" ).GetComponent<UISprite>();
			spriteActive.spriteName     = "lgue_main_tab_on";
		}	
	}
	
	private IEnumerator StartButtonEffect() {
		// 画面をタップ出来ないように制御
		MainMenuManager.EnableTouch( false );

		// Sets the league race mode before the garage screen loads.
		GameManager.raceMode   = GameManager.RaceMode.RACE_LEAGUE;
		GameManager.isGarageMode = false;
		yield return StartCoroutine( LoadPanel( "UIDualGarage", "DualGarage" ) );
	}
	
	private IEnumerator ChangeBackButton( GameObject goButton ) {
		// 画面をタップ出来ないように制御
		MainMenuManager.EnableTouch( false );

		yield return StartCoroutine( LoadPanel( "UIMain", "Main" ) );
	}
	
	private void TweenPanelLeagueRank( bool forward ) {
		// The same TweenPosition is reused across calls. It is disabled before its ends are
		// changed and enabled again afterwards, so it does not move while being set up. Forward
		// slides the league rank panel from 0 out to screenWidth.
		TweenPosition tweenPos = NGUITools.AddMissingComponent<TweenPosition>( goPanelLeagueRank );
		tweenPos.enabled = false;
		tweenPos.from    = new Vector3( 0.0f, 0.0f, 0.0f );
		tweenPos.to      = new Vector3( screenWidth, 0.0f, 0.0f );
		tweenPos.duration = 0.1f;
		tweenPos.enabled = true; 
		
		if( forward ){
			tweenPos.PlayForward();
			goPanelLeft.transform.Find("LeagueRank/Label").GetComponent<UILabel>().color = colorLightGray;
		}else{
			// Only the reverse slide, which brings the league rank panel back, gives input back
			// when it finishes; the one-shot delegate is removed after it fires.
			EventDelegate.Add(tweenPos.onFinished, OnTweenPalenLeagueRankFinish, true);
			tweenPos.PlayReverse();
			goPanelLeft.transform.Find("LeagueRank/Label").GetComponent<UILabel>().color = Color.white;
		}
	}

	private void OnTweenPalenLeagueRankFinish() {
		enableClick = true;
	}

	private void TweenPanelTrackRank( bool forward ) {
		// An inactive panel cannot tween, so this returns early; in that case nothing resets
		// enableClick after a forward slide.
		if(!goPanelTrackRank.activeSelf) {
			return;
		}
		TweenPosition tweenPos = NGUITools.AddMissingComponent<TweenPosition>( goPanelTrackRank );
		tweenPos.enabled = false;
		// Forward slides the track rank panel from screenWidth in to 0; reverse slides it back
		// out.
		tweenPos.from    = new Vector3( screenWidth, 0.0f, 0.0f );
		tweenPos.to      = new Vector3( 0.0f, 0.0f, 0.0f );
		tweenPos.duration = 0.1f;
		tweenPos.enabled = true; 

		if( forward ){
			// Only the forward slide, which brings the panel in, re-enables input, since it is the
			// last step of a track switch.
			EventDelegate.Add(tweenPos.onFinished, OnTweenPanelTrackRankFinish, true);
			tweenPos.PlayForward();
		}else{
			tweenPos.PlayReverse();
		}
	}

	private void OnTweenPanelTrackRankFinish() {
		enableClick = true;
	}
	
	public void OnAmateurRewardClose() {
		StartCoroutine( CloseAmateurReward() );
	}
	
	/// <summary>
	/// Waits 0.1 seconds before hiding the panel so the button's press effect can show, then gives
	/// input back.
	/// </summary>
	private IEnumerator CloseAmateurReward() {
		// 少し待つ間に押し込んだ効果を表示
		yield return new WaitForSeconds( 0.1f );
		goPanelAmateurReward.SetActive( false );

		enableClick = true;
	}
	
	private IEnumerator ShowReward() {
		yield return new WaitForSeconds( 0.1f );
		
		GameObject goRewardList = goPanelAmateurReward.transform.Find("RewardList").gameObject;
		// The list is only filled the first time; once filled it stays active, so later openings
		// just show the panel again.
		if(!goRewardList.activeSelf) {
			// 記録の内容を表示
			string rankCRaceTime = string.Empty;
			foreach( KeyValuePair<Int16, game_amateur_achieve_table_info> pair in LeagueManager.instance.reward_table_info.GetAchieveTable() ){
				UILabel labelItemCount = goRewardList.transform.Find(pair.Key+"/ItemCount").GetComponent<UILabel>();
				UILabel labelRaceTime  = goRewardList.transform.Find(pair.Key+"/RaceTime").GetComponent<UILabel>();
				UILabel labelRaceTimeSuffix  = goRewardList.transform.Find(pair.Key+"/RaceTime/Label").GetComponent<UILabel>();
				
				foreach( KeyValuePair<Int16, int> item in pair.Value.GetItemTable() ){
					if(item.Key == 314) {
						labelItemCount.text = item.Value.ToString();
					}
				}
				// After the loop this holds the time of the last tier enumerated. Row 5 reuses it
				// with the "exceed" suffix, showing the limit above which no tier is earned.
				rankCRaceTime = Util.RaceTimeToString(pair.Value.GetPropTable(361));
				labelRaceTime.text   = rankCRaceTime;
				labelRaceTimeSuffix.text = Localization.Localize("LUI_AMA_WITHIN");
			}
			goRewardList.transform.Find("5/RaceTime").GetComponent<UILabel>().text = rankCRaceTime;
			goRewardList.transform.Find("5/RaceTime/Label").GetComponent<UILabel>().text = Localization.Localize("LUI_AMA_EXCEED");
			goRewardList.SetActive(true);
		}
		
		goPanelAmateurReward.SetActive( true );
	}
	
	/// <summary>
	/// Routes a tap by the tapped object's name: GO, names starting with Reward, LeagueRank or
	/// Track, and Back each have their own branch. Any other name calls LoadPanel with empty bundle
	/// and asset names.
	/// </summary>
	private IEnumerator OnClick( GameObject goButton )
	{
		string btnName = goButton.name;
		
		// 画面全体の無効化制御
		if(!enableClick )
		{
			yield break;
		}
		
		string bundleName = string.Empty;
		string assetName  = string.Empty;
		
		if (btnName == "GO") {
			StartCoroutine( StartButtonEffect() );
		} else if(btnName.StartsWith("Reward")){
			// リワードアイコンをタップしたときの処理
			enableClick = false;
			StartCoroutine( ShowReward() );
		} else if(btnName.StartsWith("LeagueRank")){
			//リーグランク一覧に戻る場合の処理
			if( LeagueManager.instance.selectTrackNo==0 ){
				yield break;
			}
			enableClick = false;
			ActiveLeagueRankBG( true );

			//Tileをアクティブにしなくするため現在アクティブなものを非活性にする
			ActivateTrackInfo( 0 );
			ChangeTrackBG( LeagueManager.instance.selectTrackNo, 0 );
			LeagueManager.instance.selectTrackNo = 0;
			TweenPanelTrackRank( false );
			
			// Waits for the track panel to slide out before the league rank panel slides back; its
			// finish callback re-enables input.
			yield return new WaitForSeconds(0.3f);

			TweenPanelLeagueRank( false );
		} else if(btnName.StartsWith("Track")){
			enableClick = false;

			//トラック情報を選択した場合の処理
			int selectTrackNo = 1;
			switch(btnName){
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

			//同じボタンなら処理しない
			if( LeagueManager.instance.selectTrackNo==selectTrackNo ){
				enableClick = true;
				yield break;
			}
			GameManager.raceMode = GameManager.RaceMode.RACE_LEAGUE;
			ActiveLeagueRankBG( false );

			ChangeTrackBG( LeagueManager.instance.selectTrackNo, selectTrackNo );

			//今止まっているときは動かすが、動いているときはコルーチンの終了を待つ必要がない
			if( LeagueManager.instance.selectTrackNo==0 && selectTrackNo>0 ){
				TweenPanelLeagueRank( true );
				yield return StartCoroutine( ShowTrackRank(selectTrackNo) );
				yield return new WaitForSeconds(0.1f);
				TweenPanelTrackRank( true );
			}else if( LeagueManager.instance.selectTrackNo>0 && selectTrackNo>0 ){
				TweenPanelTrackRank( false );
				yield return StartCoroutine( ShowTrackRank(selectTrackNo) );
				yield return new WaitForSeconds(0.1f);
				TweenPanelTrackRank( true );
			}
			
			// Stored only after the slides have been started, so the checks above still see the
			// previous selection.
			LeagueManager.instance.selectTrackNo=selectTrackNo;
		} else if(btnName=="Back"){
			//一覧に戻る
			StartCoroutine( ChangeBackButton( goButton ) );
			enableClick = false;
		}else{
			yield return StartCoroutine( LoadPanel( bundleName, assetName ) );
		}
	}
	
	private IEnumerator LoadPanel( string bundleName, string assetName )
	{

		// Removing the back key handler before loading stops the back key from reaching this
		// screen after it has been replaced.
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		MainMenuManager.EnableTouch( true );
		yield return StartCoroutine( LoadMenuManager.instance.LoadUI( bundleName, assetName, gameObject, atlasLeague, null, true, null ) );
	}
	
	private IEnumerator LoadWorldRank( string bundleName, string assetName )
	{
		MainMenuManager.EnableTouch( true );
		// The loaded world rank screen gets a reference to this component. Unlike LoadPanel, this
		// call passes false as the sixth argument and does not unhook the back key.
		yield return StartCoroutine( LoadMenuManager.instance.LoadUI( bundleName, assetName, gameObject, atlasLeague, null, false, delegate(GameObject newGo) { 
			newGo.GetComponent<UILeagueWorldRank>().uiLeagueAmateur = this;
		}) );
	}
	
}
