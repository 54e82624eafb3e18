/*
 * Shows the members of one side of a clan match, with each member's rank, car, record and points,
 * plus a header for that clan. After the clan atlas loads, Start2 takes the match season and
 * result from ClanManager, and the my-clan tab then sends a match request. Its answer fills the
 * two clan infos and two odds lists held in fields, and the chosen tab decides which pair
 * SetMemberInfo draws. enableClick is cleared by each tab or back press and set again at the end
 * of SetMemberInfo, so one request or load runs at a time. Errors open a popup whose OK leads to
 * the main menu, the Clanner panel or a new request.
 */
using UnityEngine;
using System;
using System.Collections;
using tellalix.protocol;
using MTCryptDataType;
using tellalix.commonutil;

public class UIClanDetail : MonoBehaviour {
	private ClanManager clanMgr;

	private Transform trGrid;

	public GameObject goScroll;        // 멤버
	public GameObject prefMemberItem;  // 멤버pref
	public Transform trClanInfo;
	public Transform trTab;            // 자신 클랜/ 적 클랜 탭
	public Transform trPanel;
	public Transform trPanelTop;
	public Transform trPanelBack;
	public Transform trPanelDummy;		// 스케일값을 가져오기위한 더미 패널

	private bool viewMyClan = false;
	private bool enableClick = false;

	/// <summary>
	/// Season and result are sent with every match request; Start2 sets both, and each successful
	/// answer updates the result.
	/// </summary>
	public int clanMatchSeason;

	public string backAssetName;

	public int clanMatchResult;
	
    /// <summary>
    /// Sends the money info plus clanMatchSeason and clanMatchResult. On success it overwrites
    /// clanMatchResult and the four answer fields. OnComplete gets the result code whether or not
    /// the request succeeded, so the caller decides what to show.
    /// </summary>
    public void RequestPlayerClanMatchReq(Action<int> OnComplete)
	{
		NetSender<gc_ls_player_clan_match_req, gc_ls_player_clan_match_ans> sender = new NetSender<gc_ls_player_clan_match_req, gc_ls_player_clan_match_ans>();
		sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		sender.GetReq().GetRequestInfo().SetPropTable((Int16)gameProperty.CSProperty.CCMI_MATCH_SEASON, clanMatchSeason);
		sender.GetReq().GetRequestInfo().SetPropTable((Int16)gameProperty.CSProperty.CCMI_MATCH_RESULT, clanMatchResult);
		
		sender.Send(
			delegate (gc_ls_player_clan_match_ans ans)
			{
				
				int ret = ans.GetResult();
				if(ret == (int)PROTOCOL_ERROR_TYPE.NONE)
				{
					clanMatchResult = ans.GetAnswerInfo().GetPropTable((Int16)gameProperty.CSProperty.CCMI_MATCH_RESULT);

					// The answer carries both clans, so switching tabs repeats the same request
					// and only changes which half is drawn.
					mMyDetailClanInfo = new clan_simple_info(ans.GetClan1Info());
					mEnemyDetailClanInfo = new clan_simple_info(ans.GetClan2Info());

					mMyOddsList = new clan_match_odds_list_info(ans.GetOdds1List());
		
					mEnemyOddsList = new clan_match_odds_list_info(ans.GetOdds2List());
				}

				OnComplete(ret);
			}
		);
	}

	public clan_simple_info mMyDetailClanInfo;
	public clan_simple_info mEnemyDetailClanInfo;
	
	public clan_match_odds_list_info mMyOddsList;
	public clan_match_odds_list_info mEnemyOddsList;


	private PopupUIManager popupUIManager;
	
	public UIAtlas atlasClan;

	//--------------------------------------------------------------------------------
	// 클랜 전용 아틀라스를 사용하는 UI는 시작 시 이 부분을 호출해주어야 함. 뿐만 아니라 
	// 시작 시 이 부분 아래쪽을 Start2로 분리시켜 대체해주어야 함.
	private void Start()
	{		
		StartCoroutine(UIClanAtlasLoader.instance.LoadAtlas(Start2, atlasClan));
	}
	
	// Use this for initialization
	void Start2 () {
		clanMgr = ClanManager.instance;

		this.backAssetName = clanMgr.mBackAssetName;

		// For any other back asset name, the serialized season and result are used unchanged.
		if(this.backAssetName.Equals("ClanLastResult"))
		{
			this.clanMatchSeason = clanMgr.mLastestMatchResultInfo.GetPropTable((Int16)gameProperty.CSProperty.CCMI_MATCH_SEASON);
			this.clanMatchResult = clanMgr.mClanLastestMatchResult;
		}
		else if(this.backAssetName.Equals("ClanRace"))
		{
			this.clanMatchSeason = clanMgr.mClanMatchSeason;
			this.clanMatchResult = clanMgr.mClanMatchResult;
		}


		// 매니저 초기화 수행
		UIPanel panelPopup = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
		popupUIManager = panelPopup.GetComponent<PopupUIManager>();

		trGrid = goScroll.transform.Find("UIGrid");
	   
		// 모든 준비가 완료되면 버튼 활성화
		enableClick = true;
		// enableClick was set just above so that this first tab call passes its own guard.
		OnMyClanTab();

		BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
	}

	void BackEvent()
	{
		OnBack();
	}

	public void OnMyClanTab()
	{
        if(!enableClick) return;
        enableClick = false;

		// viewMyClan only chooses which stored info and odds pair SetMemberInfo reads.
		trTab.Find("Sprite").GetComponent<UISprite>().spriteName = "cn_battle_blue";
		viewMyClan = true;
		StartCoroutine(RequestPlayerClanMatchReq());
	}
	public IEnumerator RequestPlayerClanMatchReq()
	{
		// Old rows are removed and the panel hidden before the request, so stale data isn't shown
		// while waiting.
		clanMgr.RemoveChildren(trGrid);
		trPanel.gameObject.SetActive(false);
		
		RequestPlayerClanMatchReq(OnClanDetail);
		yield break;
	}


	public void OnEnemyClanTab()
	{
        if(!enableClick) return;
        enableClick = false;

		trTab.Find("Sprite").GetComponent<UISprite>().spriteName = "cn_battle_red";
		viewMyClan = false;

		StartCoroutine(RequestPlayerClanMatchReq());
	}

	void Update () {
	}

	private IEnumerator LoadPanel(string bundleName, string assetName)
	{
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;

		RemovePopupDelegate();
		
		// Restores the touch input that ChangeBackButton turned off before the load.
		MainMenuManager.EnableTouch(true);
		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, this.gameObject, atlasClan));
	}

	private IEnumerator ChangeBackButton()
	{
		MainMenuManager.EnableTouch(false);
		yield return StartCoroutine(LoadPanel("UIClan", backAssetName));
	}

	public void OnBack()
	{
		if(!enableClick) return;
		enableClick = false;

		StartCoroutine(ChangeBackButton());
	}

	//------------------------------------------------------------------------------------
	IEnumerator SetMemberInfo()
	{
		yield return new WaitForEndOfFrame();
		
		// The scroll view stays hidden while rows are added.
		goScroll.SetActive(false);

		// 패널만 넓어지고, 콘텐츠는 넓어지지 않기 때문에 그간 스크롤 넓이가 고정되어 있었음.
		// 그러나 패널이 넓게 바뀌므로 콘첸츠도 넓혀줌.
		// 패널의 가로공간은 tr.localScale.x 값에 따라 변하므로 y값은 변하지 않는 상수라, 그냥 더미 Panel의 값 사용.
		if(initScrollRegion == false)
		{
			// Done once per object: the clip region's width and height are multiplied by the dummy
			// panel's scale (800 wide at x scale 1.2 becomes 960), and the grid gets the same
			// scale. Running it a second time would multiply an already scaled region.
			Vector4 baseClipRegion = goScroll.GetComponent<UIPanel>().baseClipRegion;
			goScroll.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, baseClipRegion.z * trPanelDummy.localScale.x, baseClipRegion.w * trPanelDummy.localScale.y);

			trGrid.localScale = new Vector3(trPanelDummy.localScale.x, trPanelDummy.localScale.y, 0);

			initScrollRegion = true;
		}

		clan_simple_info detailClanInfo;
		clan_match_odds_list_info oddsList;

		if(viewMyClan)
		{
			detailClanInfo = mMyDetailClanInfo;
			oddsList = mMyOddsList;
		}
		else
		{
			detailClanInfo = mEnemyDetailClanInfo;
			oddsList = mEnemyOddsList;
		}

		int limitCount = -1;
		// limitCount is shown after the member count, as in "12/30".
		detailClanInfo.GetPropTable((Int16)gameProperty.CSProperty.CCSI_LIMIT_COUNT, out limitCount);

		// 지난 클랜 조회로 넘어왔다면 가입인원 숨김
		if(this.clanMatchSeason < this.clanMgr.mClanMatchSeason)
		{
			trPanel.Find("Member").gameObject.SetActive(false);
		}
		else
		{
			trPanel.Find("Member/Value").GetComponent<UILabel>().text = 
				detailClanInfo.GetPropTable((Int16)gameProperty.CSProperty.CCSI_MEMBER_COUNT).ToString() + "/" + limitCount;
		}

		int rankpoint = 0;
		int revenge = 0;

		tellalix.protocol.clan_match_odds_info[] oddslist = oddsList.GetInfoList();
		
		for (int i = 0; i < oddslist.Length; i++)
		{
			clan_match_odds_info odds = oddslist[i];
			
			int odds_car_no = odds.GetPropTable((Int16)gameProperty.CSProperty.ECI_CAR_NO);
			int odds_car_lv = odds.GetPropTable((Int16)gameProperty.CSProperty.ECI_GRADE);

			int matchWin = odds.GetPropTable((Int16)gameProperty.CSProperty.CMO_DEF_MATCH_WIN);
			int matchLose = odds.GetPropTable((Int16)gameProperty.CSProperty.CMO_DEF_MATCH_LOSE);
			int addRankPoint = odds.GetPropTable((Int16)gameProperty.CSProperty.CMO_DEF_RANK_POINT);
			int addRevengePoint = odds.GetPropTable((Int16)gameProperty.CSProperty.CMO_DEF_REVENGE_POINT); // 획득가능 포인트
			
			int odds_rank = odds.GetPropTable((Int16)gameProperty.CSProperty.CMO_DEF_RANK);
			int odds_level = odds.GetPropTable((Int16)gameProperty.CSProperty.ECI_REP_CAR_LEVEL);
			int odds_authLevel = odds.GetPropTable((Int16)gameProperty.CSProperty.CCMI_ATTACK_PERMISSION);
			
			long playerNo = odds.GetPlayerNo();
			string odds_userName = odds.GetTextTable((Int16)gameProperty.CSProperty.CCMI_NICK_NAME);
			string flagUrl = odds.GetTextTable((Int16)gameProperty.CSProperty.ECI_FLAG_SPRITE);
			
			// Summed over all rows; rankpoint becomes the clan's point total in the header.
			rankpoint += addRankPoint;
			revenge += addRevengePoint;
			
			// Rows are named by their index under the grid.
			GameObject goMemberItem = NGUITools.AddChild(trGrid.gameObject, prefMemberItem);
			goMemberItem.name = i.ToString();
			
			
			Transform trMemberItem = goMemberItem.transform;
			
			// The car class is the thousands part of the car number: 3012 gives 3 and the sprite
			// suffix c2.
			int carLevel = odds_car_no / 1000;
			trMemberItem.Find("Car/Grade").GetComponent<UISprite>().spriteName = "cup_list_car_c" + (carLevel - 1);
			
			// The viewing player's row is highlighted in white, and every other row gets the Dim
			// overlay.
			if(playerNo == AuthConnector.playerID)
			{
				trMemberItem.Find("Left/Name").GetComponent<UILabel>().color = Color.white;
				trMemberItem.Find("Left/RankSprite/Rank").GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				trMemberItem.Find("Dim").gameObject.SetActive(true);
			}
			
			trMemberItem.Find("Left/RankSprite/Rank").GetComponent<UILabel>().text = odds_rank.ToString();
			trMemberItem.Find("Car/Lv").GetComponent<UILabel>().text = odds_car_lv.ToString();
			
			trMemberItem.Find("Left/AuthSprite").GetComponent<UISprite>().spriteName = clanMgr.GetClanAuthoritySpriteName(odds_authLevel);
			trMemberItem.Find("Left/AuthSprite/Authority").GetComponent<UILabel>().text = clanMgr.GetClanAuthorityString(odds_authLevel);
			
			trMemberItem.Find("Left/Name").GetComponent<UILabel>().text = odds_userName;
			
			// NGUI colour tags: [ffbc00] starts each coloured number and [-] ends it.
			trMemberItem.Find("Left/Record").GetComponent<UILabel>().text = "[ffbc00]" + matchWin + "[-]" + Localization.Localize("CLAN_WIN") + " [ffbc00]" + matchLose + "[-]" + Localization.Localize("CLAN_LOST");
			
			trMemberItem.Find("Result/Point").GetComponent<UILabel>().text = addRankPoint.ToString();
			trMemberItem.Find("Result/RevengePoint").GetComponent<UILabel>().text = "+" + addRevengePoint.ToString();
			
			UITexture flag = trMemberItem.Find("Left/Flag").GetComponent<UITexture>();
			
			UITexture carTexture = trMemberItem.Find("Car/CarIcon").GetComponent<UITexture>();
			// Each texture load is awaited, so rows are filled one at a time and the loop lasts as
			// long as all loads together. The null check skips the assignment if the texture
			// component is gone by the time the load finishes.
			yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("PartsCar", "parts_car_" + odds_car_no, delegate (Texture2D texture) {
				if(carTexture != null)
				{
					carTexture.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>().carLv = (short)odds_car_lv;
					carTexture.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>().carNo = (short)odds_car_no;
					carTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
					carTexture.mainTexture = texture;
					
					carTexture.gameObject.SetActive(true);
				}
			}));

			yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("NationalFlag", flagUrl, delegate(Texture2D texture) {
					flag.material = new Material(Shader.Find("Unlit/Transparent Colored"));
					flag.mainTexture = texture;
					flag.gameObject.SetActive(true);
					}
				)
			);
		}

		string detailClanInfoName = null;
		
		// The out form reports whether a clan name exists. Without one, the header shows a dash
		// for points, hides the grade and shows an unknown-clan message instead.
		if(detailClanInfo.GetTextTable((Int16)gameProperty.CSProperty.CCSI_CLAN_NAME, out detailClanInfoName))	// 리스트에 있는 defDetail
		{
			trClanInfo.Find("Name").GetComponent<UILabel>().text = detailClanInfo.GetTextTable((Int16)gameProperty.CSProperty.CCSI_CLAN_NAME);
			
			trClanInfo.Find("Point/Value").GetComponent<UILabel>().text = rankpoint.ToString();
			// Grade is stored from zero but shown from one, so 0 displays as 1.
			trClanInfo.Find("Grade/Value").GetComponent<UILabel>().text = (detailClanInfo.GetPropTable((Int16)gameProperty.CSProperty.CCSI_CLANGRADE) + 1).ToString();
			
			trClanInfo.Find("Grade").gameObject.SetActive(true);//소속 클랜정보(내클랜정보)
			trPanel.Find("UnknownClan").gameObject.SetActive(false);
		}
		else
		{
			trClanInfo.Find("Name").GetComponent<UILabel>().text = string.Empty;
			trClanInfo.Find("Point/Value").GetComponent<UILabel>().text = "-";
			
			trClanInfo.Find("Grade").gameObject.SetActive(false);
			
			string unknownClan = string.Empty;
			
			// A win shows one message; any other result, including a loss, shows the other.
			if(clanMatchResult == (int)ClanManager.MatchResultType.WIN)
			{
				unknownClan = Localization.Localize("CLAN_PASTCLANBATTLE_UNEARNEDWIN1");
			}
			else
			{	
				unknownClan = Localization.Localize("CLAN_PASTCLANBATTLE_BREAKCLAN1");
			}
			
			trPanel.Find("UnknownClan").GetComponent<UILabel>().text = unknownClan;
			trPanel.Find("UnknownClan").gameObject.SetActive(true);
		}

		// The scroll view is turned on a frame after the rows are built, and the grid reposition
		// is requested a frame later. Clicks and the panel return only after three more frames.
		yield return new WaitForEndOfFrame();
		
		goScroll.SetActive(true);
		
		yield return new WaitForEndOfFrame();
		
		trGrid.GetComponent<UIClanRankingGrid>().repositionNow = true;
		
		yield return new WaitForEndOfFrame();
		
		yield return new WaitForEndOfFrame();
		
		yield return new WaitForEndOfFrame();		
		
		enableClick = true;
		trPanel.gameObject.SetActive(true);


		// Removes the previous scene's copy of the clan atlas once this view has been drawn.
		LoadMenuManager.instance.DestroyBeforeMenu(atlasClan.name);		
 	}

	/// <summary>
	/// Guards the one-time scaling in SetMemberInfo.
	/// </summary>
	private bool initScrollRegion = false;
	
	public void OnClanDetail(int result)
	{
		// The top and back panels are shown whether the request succeeded or failed.
		trPanelTop.gameObject.SetActive(true);
		trPanelBack.gameObject.SetActive(true);
		
		if(result == (int)PROTOCOL_ERROR_TYPE.NONE)
		{
			StartCoroutine(SetMemberInfo());
		}
		else
		{
			ShowErrorResult(result);
		}
	}
	#region Popup
	private void RemovePopupDelegate()
	{
		this.popupUIManager.pushSinglePopupBtn -= OnOkBtn;
		this.popupUIManager.pushPopupCloseBtn -= OnOkBtn;
	}
	
	public void ShowErrorResult(int resultCode)
	{
		string strPopUpTitle = Localization.Localize("ERROR_POPUP_TITLE");
		string strPopupString = string.Empty;
		int popupType = 0;

		// Popup types 38 and 37 are read back in OnOkBtn to decide where OK leads; other codes use
		// type 0 and a generic message with the code.
		if(resultCode == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_BAN)
		{// 제제 
			strPopupString = Localization.Localize("CLAN_BAN_POPUP_DESC");
			popupType = 38;
		}
		else if(resultCode == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_MATCH_PHASE_CHANGE)
		{// 결과창 정상 출력
			strPopupString = Localization.Localize("CLAN_CLANBATTLE_PHASECHANGE2");
			popupType = 37;
		}
		else
			strPopupString = string.Format(Localization.Localize("ERROR_CODE"), resultCode);

		// Handlers are detached before being attached, so repeated errors don't stack them.
		RemovePopupDelegate();
		this.popupUIManager.pushSinglePopupBtn += OnOkBtn;
		this.popupUIManager.pushPopupCloseBtn += OnOkBtn;
		this.popupUIManager.OpenSinglePopup(strPopUpTitle, strPopupString, Localization.Localize("OK"), popupType);
	}
	
	public void OnOkBtn(int popupType)
	{
		// Type 38 returns to the main menu and 37 goes to the Clanner panel. Any other type sends
		// the match request again, which re-enables clicks once the result is drawn.
		if(popupType == 38)
		{
			StartCoroutine(LoadPanel("UIMain", "Main"));
			return;
		}
		else if(popupType == 37)
		{
			StartCoroutine(LoadPanel("UIClan", "Clanner"));
			return;
		}


		StartCoroutine(RequestPlayerClanMatchReq());
	}

	#endregion
}
