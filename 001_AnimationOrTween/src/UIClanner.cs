/*
 * Drives the clan main screen. Start loads the clan atlas, then Start2 asks ClanManager for the
 * player's clan, and OnPlayerClan fills the panels from the reply. The reply sets the chest, the
 * clan and enemy stats, the season-phase buttons, and the result, daily-reward and timeline
 * popups. Taps on the chest and on the navigation buttons share one enableClick gate. Only a prize
 * close, a popup OK, a refresh or a manage close reopens that gate. Popup button handlers and the
 * back-key handler are subscribed here and must be removed through RemovePopupDelegate, LoadPanel
 * or Destroy before the screen goes away.
 */
using System.Collections;
using UnityEngine;
using tellalix;

public class UIClanner : MonoBehaviour { 
	
	private ClanManager clanMgr;
	
	public Transform trPanelTop;
	public Transform trPanelBottom;
	public Transform trPanelBox;
	public Transform trPanel;
	
	/// <summary>
	/// Cached copy of DataManager.instance.costClanBadge, refreshed by DrawPresentBox and
	/// ChestRayParticle. OnBadgeGacha compares against this cached value, so it is 0 until one of
	/// those two has run.
	/// </summary>
	private int costClanBadge;
	private GameObject goTween;

	public GameObject	prefTimeline;

	PopupUIManager		popupUIManager;
	/// <summary>
	/// Single gate for taps on the chest and the navigation buttons. It starts false, so nothing
	/// responds until OnPlayerClan has finished once. Each handler clears it before starting work,
	/// and only the paths named in OnBadgeGacha's summary, OnOkBtn, OnPlayerClan and
	/// OnClanManageClose set it back to true.
	/// </summary>
	private bool enableClick;
	
	public UIAtlas atlasClan;
	
	/// <summary>
	/// While either popup flag is set, BackEvent ignores the hardware back key so the screen
	/// underneath does not navigate away.
	/// </summary>
	private bool isDailyRewardShow = false;
	private bool isResultPopupShow = false;

	#region UI 관리.
	
	/// <summary>
	/// Created on the first successful OnPlayerClan and reused on later refreshes. The timeline
	/// handlers below depend on it being non-null.
	/// </summary>
	private GameObject goTimeline;	
		
	/// <summary>
	/// Runs as the atlas loader's completion callback, so the clan atlas is ready before any sprite
	/// is drawn. It ends by requesting the clan data, and OnPlayerClan builds the screen when that
	/// data arrives.
	/// </summary>
	public void Start2() {
		clanMgr = ClanManager.instance;
		popupUIManager = GameObject.Find("Panel-Popup").GetComponent<UIPanel>().GetComponent<PopupUIManager>();

	    PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_CLAN_ENTER);

		clanMgr.RequestPlayerClan((int result)=>OnPlayerClan(result));
	}
	
	// Use this for initialization
	void Start () {
		// Deferring to the atlas coroutine means none of the panel fields are touched in Start
		// itself.
		StartCoroutine(UIClanAtlasLoader.instance.LoadAtlas(new UIClanAtlasLoader.OnComplete(Start2),atlasClan));
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	/// <summary>
	/// Writes the badge count into two labels, the chest cost and the number of chests the player
	/// can open. It also fills the progress bar with badges divided by cost. Both divisions use
	/// costClanBadge as the divisor, so a cost of zero throws a DivideByZeroException on the
	/// integer division.
	/// </summary>
	public void DrawPresentBox(){
		Transform goPlayerBadge = trPanelTop.Find("Key/Sprite/Value");
		UILabel lbPlayerBadge = goPlayerBadge.GetComponent<UILabel>();
		
		lbPlayerBadge.text = string.Format("{0:n0}",DataManager.instance.playerClanBadge);
		
		Transform goCurrentKey = trPanelBox.Find("Box/CurrentKey");
		UILabel lbCurrentKey = goCurrentKey.GetComponent<UILabel>();
		
		lbCurrentKey.text = DataManager.instance.playerClanBadge.ToString();
		
		Transform goPresentPrice = trPanelBox.Find("Box/PresentPrice");
		UILabel lbPresentPrice = goPresentPrice.GetComponent<UILabel>();
		
		costClanBadge = DataManager.instance.costClanBadge;
		lbPresentPrice.text = costClanBadge.ToString();		
		
		// Integer division gives whole chests only. For example, 250 badges at a cost of 100 gives
		// 2 chests.
		int count = DataManager.instance.playerClanBadge/costClanBadge;
		
		if(count > 0){
			Transform goPresent = trPanelBox.Find("Box/AvailableOpenCount");
			UILabel lbPresent = goPresent.GetComponent<UILabel>();
			lbPresent.text = count.ToString();
		}else{
			Transform goPresent = trPanelBox.Find("Box/AvailableOpenCount");
			UILabel lbPresent = goPresent.GetComponent<UILabel>();
			lbPresent.text = "0";	
		}	
		
		Transform goPlusCount = trPanelBox.Find("Box/Plus");
		// Counts above 99 overwrite the label just set with "99" and show the Plus marker. For
		// example, 150 openable chests display as "99" with the marker.
		if(count > 99){
			Transform goPresent = trPanelBox.Find("Box/AvailableOpenCount");
			UILabel lbPresent = goPresent.GetComponent<UILabel>();
			lbPresent.text = "99";
			goPlusCount.gameObject.SetActive(true);
		}else{
			goPlusCount.gameObject.SetActive(false);
		}		
		
		// Float division keeps the fraction, so 250 badges at a cost of 100 gives a rate of 2.5,
		// while 50 badges gives 0.5.
		float rate = (float)DataManager.instance.playerClanBadge / (float)costClanBadge;
		
		Transform goPresentPriceProgress = trPanelBox.Find("Box/Progress Bar");
		UISlider lbPresentPriceProgress = goPresentPriceProgress.GetComponent<UISlider>();		
		
		lbPresentPriceProgress.value = rate;
				
	}
	
	/// <summary>
	/// The glow particles play only when at least one chest can be opened. Otherwise they are
	/// stopped and cleared so no leftover particles stay on screen.
	/// </summary>
	private void ChestRayParticle(){
		costClanBadge = DataManager.instance.costClanBadge;
		
		int count = DataManager.instance.playerClanBadge/costClanBadge;
		
		if (count > 0){
			trPanelBox.Find("ChestBase/Glow RaysLock").GetComponent<ParticleSystem>().Play();	
		}else{
			trPanelBox.Find("ChestBase/Glow RaysLock").GetComponent<ParticleSystem>().Stop();
			trPanelBox.Find("ChestBase/Glow RaysLock").GetComponent<ParticleSystem>().Clear();
		}
	}
	
	
	/// <summary>
	/// Result 1 is the only success path; any other code goes to ShowErrorResult. The same method
	/// also handles refreshes from OnOkBtn and OnClanManageClose. Everything after the if/else runs
	/// on both paths, so a failed refresh still reopens the click gate and re-registers the back
	/// key.
	/// </summary>
	public void OnPlayerClan(int result){
		if(result == 1){
			DrawPresentBox();
			trPanelTop.gameObject.SetActive(true);
			trPanelBottom.gameObject.SetActive(true);			
			trPanelBox.gameObject.SetActive(true);
					
			ChestRayParticle();
			
			trPanel.gameObject.SetActive(true);
			
			Transform gopanelMyClanName = trPanel.Find("MyClan/ClanName/Label");
			UILabel lbpanelMyClanName = gopanelMyClanName.GetComponent<UILabel>();
			lbpanelMyClanName.text = clanMgr.mClanName;
			
			Transform gopanelMyClanMember = trPanel.Find("ClanMember/Label");
			UILabel lbpanelMyClanMember = gopanelMyClanMember.GetComponent<UILabel>();
			// Shows entry count over member count, for example "12/20".
			lbpanelMyClanMember.text = (clanMgr.mClanEntryCount).ToString() + "/" + clanMgr.mClanMemberCount.ToString();
			
			Transform gopanelMyClanPoint = trPanel.Find("MyClan/ClanPoint/Value");
			UILabel lbpanelMyClanPoint = gopanelMyClanPoint.GetComponent<UILabel>();
			lbpanelMyClanPoint.text = clanMgr.mClanPoint.ToString();
			
			Transform gopanelMyClanLanking = trPanel.Find("MyClan/ClanRanking/Value");
			UILabel lbpanelMyClanLanking = gopanelMyClanLanking.GetComponent<UILabel>();
			// A ranking of 0 is displayed as "-" rather than as a number.
			lbpanelMyClanLanking.text = (clanMgr.mClanRanking == 0 ? "-" : clanMgr.mClanRanking.ToString());
			
			Transform gopanelMyClanRecord = trPanel.Find("MyClan/ClanRecord/Record");
			UILabel lbpanelMyClanRecord = gopanelMyClanRecord.GetComponent<UILabel>();
			// NGUI colour tags wrap each number in [ffbc00] and each localized word in [ffffff],
			// and [-] closes each tag.
			lbpanelMyClanRecord.text = "[ffbc00]" + clanMgr.mClanWin.ToString() + "[-][ffffff]" + Localization.Localize("CLAN_WIN") + "[-] [ffbc00]" + clanMgr.mClanLose.ToString() + "[-][ffffff]" + Localization.Localize("CLAN_LOST") + "[-]";
			
			Transform gopanelMyWinStreak = trPanel.Find("MyClan/WinStreak/Value");
			UILabel lbpanelMyWinStreak = gopanelMyWinStreak.GetComponent<UILabel>();
			lbpanelMyWinStreak.text = clanMgr.mClanWinningStreak.ToString();

			Transform gopanelMyGrade = trPanel.Find("MyClan/ClanName/Grade");
			UILabel lbpanelMyGrade = gopanelMyGrade.GetComponent<UILabel>();
			// The stored grade is shown plus one, so a grade of 0 displays as 1.
			lbpanelMyGrade.text = (clanMgr.mClanGrade + 1).ToString();

			// The New marker is only ever switched on here. A refresh with no newcomers leaves an
			// earlier marker active.
			if(clanMgr.mClanNewbieCount > 0){
				Transform goNew = trPanelBottom.Find("ClanMember/New");
				goNew.gameObject.SetActive(true);
			}	

			// The countdown labels and sand-glass animation are set only while a positive expiry
			// remains. Otherwise they keep whatever they showed before.
			if(clanMgr.mClanSeasonStatusExpireInSec > 0)
			{			
				Transform remainTimeHour = trPanelBottom.Find("Center/RemainTime/Hour");
				UILabel lbRemainTimeHour = remainTimeHour.GetComponent<UILabel>();					

				Transform remainTimeMin = trPanelBottom.Find("Center/RemainTime/Min");
				UILabel lbRemainTimeMin = remainTimeMin.GetComponent<UILabel>();	

				lbRemainTimeHour.text = clanMgr.mRemainHour;
				lbRemainTimeMin.text = clanMgr.mRemainMinute;
				
				// Subtracting the Unix epoch turns the expiry into seconds since 1970. DateTime
				// subtraction ignores Kind, so this assumes mExpireTime holds UTC ticks. An expiry
				// 90 seconds after the epoch yields 90.
				System.DateTime date = clanMgr.mExpireTime.AddDays(0);					
				System.TimeSpan ts = (date - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc));					
				long sec = (long)ts.TotalSeconds;

				StartCoroutine(trPanelBottom.Find("Center/RemainTime/SandGlass").GetComponent<SendClockManager>().StartSendClockAnimation((int)sec));				
			}		

			// Reads the value stored as season from the last result info. The result popup opens
			// only if RankData has not yet recorded that season as shown.
			if(clanMgr.mClanLastMatchResult != -1 && clanMgr.mLastMatchResultInfo != null){						
				int season = clanMgr.mLastMatchResultInfo.GetPropTable((short)15124);
				if(RankData.instance.IsClanResultShow(season) == false){
					ShowClanResult();		
				}
			}
			
			//점수판 연출.
			if(clanMgr.mClanSeasonStatus == 0 || clanMgr.mClanSeasonStatus == 1){
				// Status 0 or 1 gets the waiting layout, and status 2 gets the battle layout. Any
				// other status skips both, leaving the description empty and the button without a
				// handler.
				string strDesc = string.Empty;
				
				// Match result 0 picks between two texts by entry count: fewer than 4 entries
				// gives DESC1, otherwise DESC2. Results not listed here leave the description
				// empty.
				if(clanMgr.mClanMatchResult == 11){
					strDesc = Localization.Localize("CLANBATTLE_GHOSTPHASE_DESC4");	
				}else if(clanMgr.mClanMatchResult == 10){
					strDesc = Localization.Localize("CLANBATTLE_GHOSTPHASE_DESC3");
				}else if(clanMgr.mClanMatchResult == 0){
					if(clanMgr.mClanEntryCount < 4){
						strDesc = Localization.Localize("CLANBATTLE_GHOSTPHASE_DESC1");
					} else {
						strDesc = Localization.Localize("CLANBATTLE_GHOSTPHASE_DESC2");
					}	
				}
				
				// Any non-zero match result hides the score board for this phase.
				if(clanMgr.mClanMatchResult != 0){		
					
					trPanel.Find("MatchScore").gameObject.SetActive(false);				
				}
				
				trPanelBottom.Find("Center/ClanRaceAttend/Label").GetComponent<UILabel>().color = Color.white;
				trPanelBottom.Find("Center/ClanRaceAttend/Label").GetComponent<UILocalize>().key = "CLAN_DEFENCE_READY";
				// Adds a collider and a click trigger so the attend button calls OnClanRaceAttend.
				// That handler itself only acts in status 0 or 1.
				NGUITools.AddWidgetCollider(trPanelBottom.Find("Center/ClanRaceAttend").gameObject);
				UIEventTrigger eventTrigger3 = NGUITools.AddMissingComponent<UIEventTrigger>(trPanelBottom.Find("Center/ClanRaceAttend").gameObject);
				EventDelegate.Add(eventTrigger3.onClick, OnClanRaceAttend);
				
				trPanel.Find("MatchReady/Label").GetComponent<UILabel>().text = strDesc;
				trPanel.Find("MatchReady").gameObject.SetActive(true);												
			}else if(clanMgr.mClanSeasonStatus == 2){
				string strDesc = string.Empty;
				// Results 12 and 13 both map to DESC3, and 1 maps to DESC4.
				if(clanMgr.mClanMatchResult == 12){
					strDesc = Localization.Localize("CLANBATTLE_BATTLEPHASE_DESC3");
				}else if(clanMgr.mClanMatchResult == 11){
					strDesc = Localization.Localize("CLANBATTLE_BATTLEPHASE_DESC2");
				}else if(clanMgr.mClanMatchResult == 10){
					strDesc = Localization.Localize("CLANBATTLE_BATTLEPHASE_DESC1");
				}else if(clanMgr.mClanMatchResult == 13){
					strDesc = Localization.Localize("CLANBATTLE_BATTLEPHASE_DESC3");
				}else if(clanMgr.mClanMatchResult == 1){
					strDesc = Localization.Localize("CLANBATTLE_BATTLEPHASE_DESC4");
				}
				
				// In the battle phase the attend button is relabelled and given the battle icon.
				// MakePixelPerfect resizes the sprite to the new image.
				trPanelBottom.Find("Center/ClanRaceAttend/Label").GetComponent<UILocalize>().key = "CLAN_CLANBATTLE_RACE";
				trPanelBottom.Find("Center/ClanRaceAttend/Sprite").GetComponent<UISprite>().spriteName = "add_btn_icon_battle";
				trPanelBottom.Find("Center/ClanRaceAttend/Sprite").GetComponent<UISprite>().MakePixelPerfect();
				
				//대전에서 참여 상태가 아니면 기권/ 프랙티스레이스/대기("CLAN_DEFENCE_READY") 상태 표시.
				if(clanMgr.mClanMatchResult != 0){
					trPanel.Find("MatchScore").gameObject.SetActive(false);
					trPanel.Find("MatchReady/Label").GetComponent<UILabel>().text = strDesc;
					trPanel.Find("MatchReady").gameObject.SetActive(true);					

					trPanelBottom.Find("Center/ClanRaceAttend/Dim").gameObject.SetActive(true);
				}

				//대전에서 참여 상태이면 대전하기 상태 표시.	
				if(clanMgr.mClanMatchResult == 0){
					// With match result 0 the button is wired to ClanRaceStart, and the enemy
					// block and scores are filled only if enemy info is present.
					trPanelBottom.Find("Center/ClanRaceAttend/Label").GetComponent<UILabel>().color = Color.white;
					NGUITools.AddWidgetCollider(trPanelBottom.Find("Center/ClanRaceAttend").gameObject);

					UIEventTrigger eventTrigger4 = NGUITools.AddMissingComponent<UIEventTrigger>(trPanelBottom.Find("Center/ClanRaceAttend").gameObject);
					EventDelegate.Add(eventTrigger4.onClick, ClanRaceStart);
				
					tellalix.protocol.clan_simple_info enemyClan = clanMgr.mEnemyClanInfo;
					if(enemyClan != null)
					{
						// Enemy stats are read by property id from the server record, and the
						// enemy grade is shown plus one as for the player's clan.
						int enemyRank = enemyClan.GetPropTable((short)15105);
						int enemyClanRanking = enemyClan.GetPropTable((short)15108);
						int enemyClanPoint = enemyClan.GetPropTable((short)15104);
						int enemyClanScore = enemyClan.GetPropTable((short)15126);
						int enemyClanWin = enemyClan.GetPropTable((short)15111);
						int enemyClanLose = enemyClan.GetPropTable((short)15113);
						int enemyClanWinningStreak = enemyClan.GetPropTable((short)15120);	

						string enemyName = enemyClan.GetTextTable((short)15107);
						
						Transform gopanelEnemyClanName = trPanel.Find("EnemyClan/ClanName/Label");
						UILabel lbpanelEnemyClanName = gopanelEnemyClanName.GetComponent<UILabel>();
						lbpanelEnemyClanName.text = enemyName;

						Transform gopanelEnemyClanPoint = trPanel.Find("EnemyClan/ClanPoint/Value");
						UILabel lbpanelEnemyClanPoint = gopanelEnemyClanPoint.GetComponent<UILabel>();
						lbpanelEnemyClanPoint.text = enemyClanPoint.ToString();
						
						Transform gopanelEnemyClanLanking = trPanel.Find("EnemyClan/ClanRanking/Value");
						UILabel lbpanelEnemyClanLanking = gopanelEnemyClanLanking.GetComponent<UILabel>();
						lbpanelEnemyClanLanking.text = (enemyClanRanking == 0 ? "-" : enemyClanRanking.ToString());

						Transform gopanelEnemyClanRecord = trPanel.Find("EnemyClan/ClanRecord/Record");
						UILabel lbpanelEnemyClanRecord = gopanelEnemyClanRecord.GetComponent<UILabel>();
						lbpanelEnemyClanRecord.text = "[ffbc00]" + enemyClanWin.ToString() + "[-][ffffff]" + Localization.Localize("CLAN_WIN") + "[-] [ffbc00]" + enemyClanLose.ToString() + "[-][ffffff]" + Localization.Localize("CLAN_LOST") + "[-]";
						
						Transform gopanelEnemyWinStreak = trPanel.Find("EnemyClan/WinStreak/Value");
						UILabel lbpanelEnemyWinStreak = gopanelEnemyWinStreak.GetComponent<UILabel>();
						lbpanelEnemyWinStreak.text = enemyClanWinningStreak.ToString();

						Transform gopanelEnemyGrade = trPanel.Find("EnemyClan/ClanName/Grade");
						UILabel lbpanelEnemyGrade = gopanelEnemyGrade.GetComponent<UILabel>();
						lbpanelEnemyGrade.text = (enemyRank + 1).ToString();	
						
						Transform gopanelMyScore = trPanel.Find("MatchScore/MyScore");
						UILabel lbpanelMyScore = gopanelMyScore.GetComponent<UILabel>();
						lbpanelMyScore.text = clanMgr.mClanMatchPoint.ToString();

						Transform gopanelEnemyScore = trPanel.Find("MatchScore/EnemyScore");
						UILabel lbpanelEnemyScore = gopanelEnemyScore.GetComponent<UILabel>();
						lbpanelEnemyScore.text = enemyClanScore.ToString();

						trPanel.Find("MatchScore").gameObject.SetActive(true);	

						trPanel.Find("EnemyClan").gameObject.SetActive(true);						
					}
					
				}		
				
			}
			//데일리 보상이 있는지 확인.
			DailyReward();

			// Guarding on null stops each refresh from adding another timeline child. The owner
			// link is still reassigned every time.
			if(goTimeline == null) {
				goTimeline = NGUITools.AddChild(gameObject, prefTimeline);
			}
			
			goTimeline.GetComponent<UIClanTimeLine>().ownerClanner = this;
			
		}else{
			ShowErrorResult(result);
		}

		// Shows the clan help once, then records in RankData that it has been shown.
		if(RankData.instance.IsToolTipShow(RankData.ToolTipShow.TIP.CLAN) == false){
			GameObject.Find("UI Root").GetComponent<MainMenuManager>().uiHelp.Show(UIHelp.HELP_TITLE.CLAN_MAIN);
			
			RankData.instance.SetToolTipShow(RankData.ToolTipShow.TIP.CLAN);
		}

		// Reopens the click gate for both the success and the error path. LoadMenuManager is then
		// told to destroy the previous menu, which is identified by the clan atlas name.
		enableClick = true;
		LoadMenuManager.instance.DestroyBeforeMenu(atlasClan.name);
		
		// Subscribed again on every successful or failed refresh after the earlier one is dropped,
		// so one stays; LoadPanel unsubscribes it before leaving the screen.
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;		
	}
	
	public void OnHelpShow() {
		ShowChestCamera(false);
	}
	
	public void OnHelpClose() {
		ShowChestCamera(true);
	}
	
	/// <summary>
	/// Back-key presses are dropped while the daily-reward or result popup is open. Otherwise they
	/// follow the same gated path as the back button.
	/// </summary>
	private void BackEvent() {
		if(isDailyRewardShow || isResultPopupShow) {
			return;
		}
		OnBack();			
	}
	
	/// <summary>
	/// Zeroing mClanDailyReward after showing it stops later refreshes from opening the popup
	/// again.
	/// </summary>
	public void DailyReward(){
		if(clanMgr.mClanDailyReward > 0){
			ShowDailyReward(clanMgr.mClanDailyReward);
			clanMgr.mClanDailyReward = 0;
		}
	}
	
	/// <summary>
	/// Loads the popup prefab asynchronously, and does nothing if the load yields null. On success
	/// it hides the chest camera, flags the popup so the back key is ignored, and parents the popup
	/// beside this screen with a link back for OnClanResultClose.
	/// </summary>
	public void ShowClanResult(){
		string bundleName = "UIClan";
		string assetName = "ClanResultPopup";		
		
		GameObject pref = null;
		
		StartCoroutine( AssetBundleManager.instance.LoadPrefab<GameObject>(bundleName, assetName, (GameObject result)=>{
			pref = result;
			
			if(pref != null) {
				ShowChestCamera(false);
				isResultPopupShow = true;
				
				GameObject obj = NGUITools.AddChild(transform.parent.gameObject, pref);
				obj.GetComponent<UIClanResultPopup>().clanner = this;
			}
			
		} ) );
	}
	
	/// <summary>
	/// Camera depth sets render order. At -1 the chest camera draws before the UI cameras, so
	/// popups cover the 3D chest; at 1 the chest draws over the UI.
	/// </summary>
	private void ShowChestCamera(bool show) {
		if(show) {
			trPanelBox.Find("ChestCamera").camera.depth = 1;
		}else {
			trPanelBox.Find("ChestCamera").camera.depth = -1;
		}
	}
	
	public void OnClanResultClose(){
		ShowChestCamera(true);
		isResultPopupShow = false;
	}
	
	/// <summary>
	/// Works like ShowClanResult, but also fills the reward label by formatting the localized
	/// CLAN_TAKEKEY text with the reward amount.
	/// </summary>
	public void ShowDailyReward(int reward){
		string bundleName = "UIClan";
		string assetName = "ClanDailyRewardPopup";	
		
		GameObject pref = null;
		
		StartCoroutine( AssetBundleManager.instance.LoadPrefab<GameObject>(bundleName, assetName, (GameObject result)=>{
			pref = result;
			
			if(pref != null) {
				ShowChestCamera(false);

				isDailyRewardShow = true;

				GameObject obj = NGUITools.AddChild(transform.parent.gameObject, pref);
				obj.GetComponent<UIClanDailyReward>().clanner = this;

				Transform tfReward = obj.transform.Find("Panel/LabelReward");
				UILabel lbReward = tfReward.GetComponent<UILabel>();

				lbReward.text = string.Format(Localization.Localize("CLAN_TAKEKEY"),reward);				
			}
			
		} ) );
	}
	
	/// <summary>
	/// Reverses ShowDailyReward's camera and back-key changes.
	/// </summary>
	public void OnDailyRewardClose(){
		ShowChestCamera(true);
		isDailyRewardShow = false;
	}

	public void OnGachaResultClose(){
		StartCoroutine(GachaResultClose());
	}	
	
	/// <summary>
	/// Resets the chest after a prize: it clears the particles, shrinks the prize to zero scale and
	/// rewinds the chest animation. It then re-enables the Box collider, returns the panel depth
	/// from 8 to 5 and reopens the click gate.
	/// </summary>
	private IEnumerator GachaResultClose(){
		trPanelBox.Find("BG/Tint").GetComponent<BoxCollider>().enabled = false;		
		trPanelBox.Find("BG/Tint").GetComponent<AlphaAnimation>().alphaValue = 0f;	

		trPanelBox.Find("Prize/PrizeAnimation").GetComponent<ParticleEvent>().StopParticles(3);
		trPanelBox.Find("PrizeCardGlows").GetComponent<ParticleSystem>().Clear();

		trPanelBox.Find("Star pop").GetComponent<ParticleSystem>().Clear();
		trPanelBox.Find("ChestBase/OpenChestEffects").GetComponent<ParticleSystem>().Clear();		
		
		Vector3 localScale = trPanelBox.Find("Prize/PrizeAnimation").localScale;
		localScale.x = 0;
		localScale.y = 0;
		
		trPanelBox.Find("Prize/PrizeAnimation").localScale = localScale;
		trPanelBox.Find("ChestBase/GlodChestB").GetComponent<Animation>().Stop();
		// Setting time 0 and speed 0 and then playing makes the chest sample its first frame. The
		// 0.1 second wait lets that pose apply before the animation is stopped.
		trPanelBox.Find("ChestBase/GlodChestB").GetComponent<Animation>()["Take 001"].time = 0;
		trPanelBox.Find("ChestBase/GlodChestB").GetComponent<Animation>()["Take 001"].speed = 0;
		trPanelBox.Find("ChestBase/GlodChestB").GetComponent<Animation>().Play();		

		yield return new WaitForSeconds(0.1f);

		trPanelBox.Find("ChestBase/GlodChestB").GetComponent<Animation>().Stop();
		
		trPanelBox.Find("_SEQUENCER").GetComponent<ParticleEvent>().StopParticles(2);

		ChestRayParticle();
		trPanelBox.Find("Prize/PrizeAnimation/ExpCard").gameObject.SetActive(false);		
		trPanelBox.Find("Prize/PrizeAnimation/CarCard").gameObject.SetActive(false);		
		trPanelBox.Find("Prize/PrizeAnimation/Coupon").gameObject.SetActive(false);
		trPanelBox.Find("CardCount").gameObject.SetActive(false);
		trPanelBox.Find("CardTitle").gameObject.SetActive(false);
		
		trPanelBox.Find("Box").GetComponent<BoxCollider>().enabled = true;
		trPanelBox.GetComponent<UIPanel>().depth = 5;

		enableClick = true;
	}
	
	private IEnumerator ShowBadgeGachaResult(int itemNo, int itemCount){
		// Raising the panel depth to 8 puts the prize above neighbouring panels until
		// GachaResultClose sets it back to 5.
		trPanelBox.GetComponent<UIPanel>().depth = 8;
		
		trPanelBox.Find("Prize/PrizeAnimation/ExpCard").gameObject.SetActive(false);
		trPanelBox.Find("Prize/PrizeAnimation/CarCard").gameObject.SetActive(false);
		
		// Item numbers 315 and 320 both use the coupon card and differ only in sprite. Each
		// matched branch plays the sequencer, speeds up the chest animation and disables the Box
		// collider so the chest cannot be tapped again mid-animation.
		if (itemNo == 315){//랭킹 포인트
			GameObject goCard = trPanelBox.Find("Prize/PrizeAnimation/Coupon").gameObject;
			goCard.GetComponent<UISprite>().spriteName = "cn_tamp_0";
			
			goCard.transform.Find("Count").GetComponent<UILabel>().text = string.Format("X {0:n0}", itemCount);
			
			goCard.SetActive(true);
			
			Animation ani = trPanelBox.Find("_SEQUENCER").animation;

			if(ani != null){
				trPanelBox.Find("ChestBase/GlodChestB").GetComponent<Animation>()["Take 001"].speed = 1;
				trPanelBox.Find("PrizeCardGlows").gameObject.SetActive(true);
								
				ani.Play();			
			}

			//Box의 Collider를 끈다.
			trPanelBox.Find("Box").GetComponent<BoxCollider>().enabled = false;
			
		}else if(itemNo == 320){//S등급 NPC훈장
			GameObject goCard = trPanelBox.Find("Prize/PrizeAnimation/Coupon").gameObject;
			goCard.GetComponent<UISprite>().spriteName = "cn_tamp_1";
			
			goCard.transform.Find("Count").GetComponent<UILabel>().text = string.Format("X {0:n0}", itemCount);
			
			goCard.SetActive(true);
			
			Animation ani = trPanelBox.Find("_SEQUENCER").animation;

			if(ani != null){
				trPanelBox.Find("ChestBase/GlodChestB").GetComponent<Animation>()["Take 001"].speed = 1;
				trPanelBox.Find("PrizeCardGlows").gameObject.SetActive(true);
								
				ani.Play();			
			}

			//Box의 Collider를 끈다.
			trPanelBox.Find("Box").GetComponent<BoxCollider>().enabled = false;			
			
		}else if(GarageDataManager.IsExpCard((short)itemNo)){
			GameObject goExpCard = trPanelBox.Find("Prize/PrizeAnimation/ExpCard").gameObject;
			
			string exp = string.Empty;
			// Only these five item numbers get an amount; another experience card shows an empty
			// label. For example, 3998 shows "5,000".
			if(itemNo == 4998)
			{
				exp = string.Format("{0:n0}", 10000);
				
			}else if(itemNo == 3998)
			{
				exp = string.Format("{0:n0}", 5000);
				
			}else if(itemNo == 2998)
			{
				exp = string.Format("{0:n0}", 1000);
				
			}else if(itemNo == 1998)
			{
				exp = string.Format("{0:n0}", 500);
				
			}else if(itemNo == 5998)
			{
				exp = string.Format("{0:n0}", 100);				
			}
			
			goExpCard.transform.Find("Label").GetComponent<UILabel>().text = exp;
			
			goExpCard.SetActive(true);
			
			Animation ani = trPanelBox.Find("_SEQUENCER").animation;
			if(ani != null){
				trPanelBox.Find("ChestBase/GlodChestB").GetComponent<Animation>()["Take 001"].speed = 1;
				trPanelBox.Find("PrizeCardGlows").gameObject.SetActive(true);
				
				ani.Play();			
			}
			
			//Box의 Collider를 끈다.
			trPanelBox.Find("Box").GetComponent<BoxCollider>().enabled = false;
		}else if(GarageDataManager.instance.IsValidCarCard((short)itemNo)){ //자동차 카드 획득.
			
			// For example, item 3045 gives grade 3, so sprite "popup_c2", and icon number
			// (304)*10+1 = 3041.
			int carGrade = itemNo / 1000;
						
			trPanelBox.Find("Prize/PrizeAnimation/CarCard/Grade").GetComponent<UISprite>().spriteName = "popup_c" + (carGrade-1);
			trPanelBox.Find("Prize/PrizeAnimation/CarCard/Name").GetComponent<UILocalize>().key = GarageDataManager.GetCarName((short)itemNo);
			
			UITexture texCar = trPanelBox.Find("Prize/PrizeAnimation/CarCard/Car").GetComponent<UITexture>();
			texCar.gameObject.SetActive(false);
			int carNo = (itemNo / 10) * 10 + 1;	

			yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("CarIcon",carNo.ToString(),(Texture2D texture)=>{
				// The texture arrives after a yield, so the car texture object is checked again in
				// case it was destroyed during the load. Each load creates a new material.
				if(texCar != null) {
					texCar.material = new Material(Shader.Find("Unlit/Transparent Colored"));
					texCar.mainTexture = texture;
					texCar.gameObject.SetActive(true);
				}
			}));		

			trPanelBox.Find("Prize/PrizeAnimation/CarCard").gameObject.SetActive(true);
			
			Animation ani = trPanelBox.Find("_SEQUENCER").animation;
			if(ani != null){
				trPanelBox.Find("ChestBase/GlodChestB").GetComponent<Animation>()["Take 001"].speed = 1;
				trPanelBox.Find("PrizeCardGlows").gameObject.SetActive(true);
				
				ani.Play();			
			}
			
			//Box의 Collider를 끈다.
			trPanelBox.Find("Box").GetComponent<BoxCollider>().enabled = false;

		}else{
			// Items matching no branch get no animation, so the gate is reopened here; otherwise
			// GachaResultClose reopens it.
			enableClick = true;						
		}
		
		// The chest sound plays for every item, including unmatched ones.
		WrtSoundEffect.UISoundEffectPlayer.PlayClip ( WrtSoundEffect.EffectName.BOX_OBJECT );
	}
	
	/// <summary>
	/// Clicks stay disabled until the prize close, the error popup OK or a success with no prize
	/// re-enables them.
	/// </summary>
	public void OnBadgeGacha(){
		if(!enableClick) return;

		enableClick = false;

		// Enough badges sends the request with the cost and current balance. Too few opens popup
		// type 46, whose OK handler in OnOkBtn removes the popup delegates and reopens the gate.
		if(DataManager.instance.playerClanBadge >= costClanBadge){
			clanMgr.RequestPlayerBadgeGacha((int result, int itemNo, int itemCount)=>OnBadgeGachaComplete(result, itemNo, itemCount), costClanBadge, DataManager.instance.playerClanBadge);	
		}else {
			ShowErrorResult(1 , Localization.Localize("CLAN_GIFTBOX"),Localization.Localize("CLAN_GIFTBOX_SHORTAGEKEY"),46);
		}
	}

	/// <summary>
	/// Success redraws the chest counts, then either animates the prize or, for itemNo 0 or below,
	/// simply reopens the gate. Failure opens a type-0 error popup, whose OK triggers a full clan
	/// refresh.
	/// </summary>
	public void OnBadgeGachaComplete(int result, int itemNo, int itemCount){
		if(result == 1){
			DrawPresentBox();

			if(itemNo > 0){
				StartCoroutine(ShowBadgeGachaResult(itemNo, itemCount));
			}else{
				enableClick = true;
			}
		}else{
			ShowErrorResult(result);
		}
	}	

	/// <summary>
	/// The navigation coroutines below all go through LoadPanel and never reopen the gate
	/// themselves.
	/// </summary>
	IEnumerator ChangeClanMemberButton(){
		yield return StartCoroutine(LoadPanel("UIClan", "ClanMember"));
	}


	public void OnClanMember(){		
		if(!enableClick) return;

		enableClick = false;

		StartCoroutine(ChangeClanMemberButton());
	}

	IEnumerator ChangeClanRaceAttendButton(){
		yield return StartCoroutine(LoadPanel("UIClan", "PracticeRace"));
	}

	public void OnClanRaceAttend(){	
		// The phase check comes before the gate, so a tap outside status 0 or 1 leaves enableClick
		// untouched.
		if(clanMgr.mClanSeasonStatus == 1 || clanMgr.mClanSeasonStatus == 0){
			if(!enableClick) return;
			
			enableClick = false;
			
			StartCoroutine(ChangeClanRaceAttendButton());
		}
	}

	IEnumerator ChangeClanRaceStartButton(){
		yield return StartCoroutine(LoadPanel("UIClan", "ClanRace"));
	}

	/// <summary>
	/// Acts only in status 2, again checking before touching the gate.
	/// </summary>
	public void ClanRaceStart(){
		if(clanMgr.mClanSeasonStatus == 2){
			if(!enableClick) return;
		
			enableClick = false;
		
			StartCoroutine(ChangeClanRaceStartButton());
		}
	}

	IEnumerator ChangeRankingButton(){
		yield return StartCoroutine(LoadPanel("UIClan", "ClanRanking"));
	}

	public void OnClanRanking(){
		if(!enableClick) return;

		enableClick = false;

		StartCoroutine(ChangeRankingButton());
	}

	/// <summary>
	/// Removing a handler that is not subscribed does nothing for a C# event, so this can run on
	/// every exit path.
	/// </summary>
	void RemovePopupDelegate() {
		popupUIManager.pushSinglePopupBtn -= this.OnOkBtn;
		popupUIManager.pushPopupCloseBtn -= this.OnOkBtn;
	}
	
	/// <summary>
	/// A null title falls back to ERROR_POPUP_TITLE. The ban and phase-change codes force popup
	/// types 38 and 37; any other code formats ERROR_CODE with the number.
	/// </summary>
	public void ShowErrorResult(int resultCode, string strTitle = null, string strMsg = null, int popType = 0){
		string title = null;
		string strDesc = string.Empty;	
		
		if(strTitle != null){
			title = strTitle;
		}else{
			title = Localization.Localize("ERROR_POPUP_TITLE");				
		}
		
		int popupType = popType;
		
		if(resultCode == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_BAN) { //회전률 초과 탈퇴 기간
			strDesc = Localization.Localize("CLAN_BAN_POPUP_DESC");			
			popupType = 38;
		}else if(resultCode == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_MATCH_PHASE_CHANGE) { //등급이 변경되었습니다.	
			strDesc = Localization.Localize("CLAN_CLANBATTLE_PHASECHANGE2");
			popupType = 37;
		}else{
			strDesc = string.Format(Localization.Localize("ERROR_CODE"),resultCode);
		}
		
		// A supplied message replaces the description but not the popup type. Callers pass result
		// code 1 so their own type, such as 46 or 47, is kept.
		if(strMsg != null){
			strDesc = strMsg;				
		}
		
		// Subscribed on every call and removed on the OK path, in LoadPanel or in Destroy.
		popupUIManager.pushSinglePopupBtn += this.OnOkBtn;
		popupUIManager.pushPopupCloseBtn += this.OnOkBtn;
		
		popupUIManager.OpenSinglePopup(title, strDesc, Localization.Localize("OK"), popupType);
		
		// Hides the chest camera so the popup is not covered; OnOkBtn shows it again.
		ShowChestCamera(false);			
	}
	
	/// <summary>
	/// Types 38 and 37 leave for another panel, and LoadPanel removes the popup delegates. Types 46
	/// and 47 only unsubscribe and reopen the gate. Every other type unsubscribes and refreshes the
	/// clan, and OnPlayerClan then reopens the gate.
	/// </summary>
	public void OnOkBtn(int popupType){
		ShowChestCamera(true);
		if(popupType == 38){
			StartCoroutine(LoadPanel("UIMain", "Main"));
			return;
		}
		else if(popupType == 37){
			StartCoroutine(LoadPanel("UIClan", "Clanner"));		
			return;
		}else if(popupType != 46 && popupType != 47){
			RemovePopupDelegate();
			clanMgr.RequestPlayerClan((int result)=>OnPlayerClan(result));
			return;
		}
		
		RemovePopupDelegate();
		
		enableClick = true;
	}
	#endregion
	
	#region UI Event
	/// <summary>
	/// Unsubscribes both event sources before destroying the object so no handler runs against a
	/// destroyed screen, then unloads the clan atlas.
	/// </summary>
	public void Destroy(){
		RemovePopupDelegate();
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		
		NGUITools.Destroy(gameObject);
		UIClanAtlasLoader.instance.UnloadAtlas(atlasClan);
	}

	/// <summary>
	/// Each panel change hides the chest camera and drops the popup and back-key subscriptions
	/// before LoadMenuManager loads the new UI. This object and the clan atlas are passed as the
	/// current menu.
	/// </summary>
	private IEnumerator LoadPanel(string bundleName, string assetName) {	
		ShowChestCamera(false);
		RemovePopupDelegate();
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		
		yield return StartCoroutine( LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasClan, null, true, null) );
	}

	IEnumerator ChangeBackButton(){		
		yield return StartCoroutine(LoadPanel("UIMain", "Main"));
	}

	/// <summary>
	/// Routes through the shared gate, so a second tap during the load is ignored.
	/// </summary>
	public void OnBack(){
		if(!enableClick) return;
		
		enableClick = false;
		
		StartCoroutine(ChangeBackButton());
	}	
	
	/// <summary>
	/// A reload refreshes through RequestPlayerClan, and OnPlayerClan reopens the gate. Without a
	/// reload the gate is reopened here.
	/// </summary>
	public void OnClanManageClose(bool reload){
		ShowChestCamera(true);
		if (reload) {
			clanMgr.RequestPlayerClan((int result)=>OnPlayerClan(result));		
		}else{
			enableClick = true;
		}

		
	}
	
	/// <summary>
	/// Opens the manage popup beside this screen and links it back. If the prefab load yields null,
	/// nothing opens and the gate stays closed.
	/// </summary>
	IEnumerator ChangeManageButton(){
		string bundleName = "UIClan";
		string assetName = "ClanManage";	
		
		GameObject pref = null;
		
		yield return StartCoroutine( AssetBundleManager.instance.LoadPrefab<GameObject>(bundleName, assetName, (GameObject result)=>{
			pref = result;
			
			if(pref != null) {
				ShowChestCamera(false);
				
				GameObject obj = NGUITools.AddChild(transform.parent.gameObject, pref);
				obj.GetComponent<UIClanManage>().uiClanner = this;
			}
			
		} ) );			
	}
		
	public void OnManage(){
		if(!enableClick) return;
		
		enableClick = false;
		
		StartCoroutine(ChangeManageButton());
	}
	
	public void OnTimeLineOpen()
	{
		// Opening the timeline resets the chat icon from the new-message state to the normal icon.
		// It then calls into goTimeline, which requires a successful OnPlayerClan first.
		Transform tfChatIcon = trPanelBottom.Find("ClanMessage/Icon");
		tfChatIcon.gameObject.SetActive(true);
		Transform tfChatIconNew = trPanelBottom.Find("ClanMessage/NewIcon");
		tfChatIconNew.gameObject.SetActive(false);
		
		goTimeline.GetComponent<UIClanTimeLine>().OnChatOpen();
	}
	
	public void OnTimeLineClose()
	{
		Transform tfChatIcon = trPanelBottom.Find("ClanMessage/Icon");
		tfChatIcon.gameObject.SetActive(true);
		Transform tfChatIconNew = trPanelBottom.Find("ClanMessage/NewIcon");
		tfChatIconNew.gameObject.SetActive(false);
	}
	
	public void OnNewTimeLineMessage()
	{
		Transform tfChatIcon = trPanelBottom.Find("ClanMessage/Icon");
		tfChatIcon.gameObject.SetActive(false);
		Transform tfChatIconNew = trPanelBottom.Find("ClanMessage/NewIcon");
		tfChatIconNew.gameObject.SetActive(true);
	}
	
	IEnumerator ChangeLastResultButton(){
		string bundleName = "UIClan";
		string assetName = "ClanLastResult";	
		
		yield return StartCoroutine(LoadPanel( bundleName, assetName) );			
	}
	
	public void OnLastResult(){
		if(!enableClick) return;
		
		enableClick = false;	

		// Needs both a latest result value other than -1 and its info. Otherwise popup type 47
		// reports no record, and its OK reopens the gate.
		if(clanMgr.mClanLastestMatchResult != -1 && clanMgr.mLastestMatchResultInfo != null){
			StartCoroutine(ChangeLastResultButton());
		}else{
			//대전기록이 없습니다.
			ShowErrorResult(1 , Localization.Localize("CLANBATTLE_LASTCLANBATTLE_RESULT"),Localization.Localize("CLANBATTLE_LASTCLANBATTLE_BLANK"), 47);	
		}

	}	
	#endregion
}	
