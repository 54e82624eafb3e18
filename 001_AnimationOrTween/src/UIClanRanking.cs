/*
 * Shows a paged clan ranking list inside an NGUI scroll view. The panel waits for the clan atlas
 * to load, requests page 1 from ClanManager, and OnClanRankingList either rebuilds the list
 * through the SetRankInfo coroutine or shows an error popup. Dragging past either end of the
 * scroll requests the page before or after the current one. Two flags block input while work is
 * under way: isRequestRank stops paging while a page is being fetched or built, and enableClick
 * stops back and detail taps until a response arrives. Leaving the panel detaches the popup and
 * back-key handlers before LoadMenuManager loads the next menu.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using tellalix.protocol;

public class UIClanRanking : MonoBehaviour {
	private ClanManager clanMgr;
	public GameObject goScroll;
	public GameObject prefRankingItem;
	public Transform trPanel;
	public Transform trPanelTop;
	public GameObject prefScroll;
	/// <summary>
	/// One-based page shown now; it changes only when a response reaches SetRankInfo, so drag
	/// requests always ask for this value plus or minus one.
	/// </summary>
	private int scrollPage = 1;
	/// <summary>
	/// Server flag saying a later page exists; OnDragFinish asks for the next page only while it is
	/// true.
	/// </summary>
	private bool viewMore;
	private Transform trGrid;
	/// <summary>
	/// Starts false and becomes true only when a list response arrives, so back and detail taps
	/// before that do nothing.
	/// </summary>
	private bool enableClick;
	/// <summary>
	/// True from each page request until SetRankInfo finishes; while it is set, OnDragFinish
	/// ignores drags.
	/// </summary>
	private bool isRequestRank;
	private PopupUIManager popupUIManager;
	public UIAtlas atlasClan;
	
	void Start () {
		// The rest of startup runs in Start2, which LoadAtlas calls back, so nothing below uses
		// the atlas before it exists.
		StartCoroutine(UIClanAtlasLoader.instance.LoadAtlas(Start2, atlasClan));
		
	}
	void Start2(){
		clanMgr = ClanManager.instance;
		UIPanel uiPanel = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
		popupUIManager = uiPanel.GetComponent<PopupUIManager>();
		
		// Set before the first request so a drag that ends before page 1 arrives cannot start a
		// second request.
		isRequestRank = true;
		clanMgr.RequestPlayerClanRankList(OnClanRankingList, null, scrollPage);
	}
	// Update is called once per frame
	void Update () {
	}
	IEnumerator LoadPanel(string bundleName, string assetName){
		// Detaches the popup and back-key handlers before LoadUI runs, so this panel no longer
		// reacts once the next menu takes over.
		RemovePopupDelegate();
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, this.gameObject, atlasClan));
	}
	IEnumerator ChangeBackButton(){
		
		yield return StartCoroutine(LoadPanel("UIClan", "Clanner"));
		
	}
	public void OnBack(){
		// Ignores a second tap while a panel change is already running.
		if(!enableClick)
			return;
		enableClick = false;
		StartCoroutine(ChangeBackButton());
	}
	public void OnDragFinish(){
		if(isRequestRank)
			return;
		// SetRankInfo puts the scroll at y = -40, and both limits scale with the panel. At scale
		// 0.5, a pull below -20 asks for the previous page and a push above 600 asks for the next
		// one.
		if(goScroll.transform.localPosition.y<-40*trPanel.localScale.y){
			if(scrollPage>1){
				isRequestRank = true;
				// Drag effects stay off until SetRankInfo ends, so the list cannot bounce while
				// the new page loads.
				goScroll.GetComponent<UIScrollView>().disableDragIfFits = true;
				goScroll.GetComponent<UIScrollView>().dragEffect = UIScrollView.DragEffect.None;
				clanMgr.RequestPlayerClanRankList(OnClanRankingList, null, scrollPage-1);
			}
			else
				return;
		}
		else if(goScroll.transform.localPosition.y>1200*trPanel.localScale.y && viewMore){
			isRequestRank = true;
			goScroll.GetComponent<UIScrollView>().dragEffect = UIScrollView.DragEffect.None;
			clanMgr.RequestPlayerClanRankList(OnClanRankingList, null, scrollPage+1);
		}
	}
	/// <summary>
	/// Builds a page: it replaces the scroll view, fills one row per clan, and only then clears
	/// isRequestRank and turns drag effects back on.
	/// </summary>
	private IEnumerator SetRankInfo(int currentPage, bool more) {
		trPanel.gameObject.SetActive(true);
		trPanelTop.gameObject.SetActive(true);
		yield return new WaitForEndOfFrame();
		if (goScroll != null) {
			goScroll.SetActive(false);
			// The scroll is destroyed and made again from prefScroll on every page, so the clip
			// scaling below is applied once to a fresh copy and never stacks.
			NGUITools.Destroy(goScroll);
		}
		goScroll = NGUITools.AddChild(this.gameObject, prefScroll);
		goScroll.transform.localPosition = new Vector3(0,-40,0);
		goScroll.GetComponent<UIScrollView>().verticalScrollBar = transform.Find("Panel/Scroll Bar").GetComponent<UIScrollBar>();
		goScroll.GetComponent<UIScrollView>().onDragFinished += OnDragFinish;
		trGrid = goScroll.transform.Find("UIGrid");
		Vector4 clipRange = goScroll.GetComponent<UIPanel>().baseClipRegion;
		
		// Scales the clip centre and size by the panel scale. A 600-high region at y scale 0.5
		// becomes 300.
		goScroll.GetComponent<UIPanel>().baseClipRegion = new Vector4(clipRange.x*trPanel.localScale.x, clipRange.y*trPanel.localScale.y, clipRange.z*trPanel.localScale.x, clipRange.w*trPanel.localScale.y);
		
		trGrid.localScale = new Vector3(trPanel.localScale.x, trPanel.localScale.y, 0);
		
		scrollPage = currentPage;
		viewMore = more;
		goScroll.SetActive(false);
		// Drag is kept on the last page after page 1, so a short list there can still be pulled
		// down to go back.
		if(scrollPage>1 && !viewMore){
			goScroll.GetComponent<UIScrollView>().disableDragIfFits = false;
		}
		else{
			goScroll.GetComponent<UIScrollView>().disableDragIfFits = true;
		}
		goScroll.GetComponent<UIScrollView>().DisableSpring();
		ClanManager.instance.RemoveChildren(trGrid);
		// These pauses let the destroyed children clear before new rows are added and the scroll
		// bar is reset to the top.
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.2f);
		goScroll.GetComponent<UIScrollView>().verticalScrollBar.value = 0;
		int count = 0;
		foreach (tellalix.protocol.clan_info clanRank in clanMgr.mClanRankList.GetClanList()) {
			GameObject goRank = NGUITools.AddChild(trGrid.gameObject, prefRankingItem);
			int clanNo = clanRank.GetPropTable((int)CLAN_INFO.CLAN_NO);						// CLAN_NO = 15100
			
			// Each row is named by its position in the list. UIClanRankingGrid sorts on this name
			// and ChangeClanInfoButton reads it back.
			goRank.name = count.ToString();
			count ++;
			
			UILabel labelRank = goRank.transform.Find("Left/Rank").GetComponent<UILabel>();
			UILabel labelRankPostFix = goRank.transform.Find("Left/Rank/PostFix").GetComponent<UILabel>();
			UILabel labelName = goRank.transform.Find("Left/Name").GetComponent<UILabel>();
			UILabel labelPublic = goRank.transform.Find("Left/Public").GetComponent<UILabel>();
			UILabel labelMember = goRank.transform.Find("Left/Member").GetComponent<UILabel>();
			UILabel labelPoint = goRank.transform.Find("Left/Point").GetComponent<UILabel>();
			UILabel labelAggresive = goRank.transform.Find("Left/Aggresive").GetComponent<UILabel>();
			UILabel labelGrade = goRank.transform.Find("Left/Grade/Label").GetComponent<UILabel>();
			// rank
			int rank = clanRank.GetPropTable((int)CLAN_INFO.CLAN_RANK);						// CLAN_RANK = 15108
			labelRank.text = rank.ToString();
			// Ranks 1, 2 and 3 get ST, ND and RD, and any rank above 3 gets TH. A rank of 0 or
			// less leaves the suffix label as the prefab has it.
			if(rank > 0){
				
				string rankPostFix = string.Empty;
				if(rank == 1){
					rankPostFix = "ST";
				}else if(rank == 2){
					rankPostFix = "ND";
				}else if(rank == 3){
					rankPostFix = "RD";
				}else{
					rankPostFix = "TH";
				}
				labelRankPostFix.text = rankPostFix;
			}
			// clanName
			labelName.text = clanRank.GetTextTable((int)CLAN_INFO.CLAN_NAME);				// CLAN_NAME = 15107
			// IS_OPEN
			labelPublic.text = (clanRank.GetPropTable((short)tellalix.protocol.CLAN_INFO.IS_OPEN) == 1) ? Localization.Localize("CLAN_OPENCLAN") : Localization.Localize("CLAN_CLOSECLAN"); // IS_OPEN = 15102
			// 클랜멤버수
			labelMember.text = clanRank.GetPropTable((int)CLAN_INFO.MEMBER_COUNT).ToString() + "/" + DataManager.instance.clanMaxPlayerCount.ToString();
			// 누적포인트
			labelPoint.text = clanRank.GetPropTable((int)CLAN_INFO.POINT).ToString();
			// 클랜달성도
			labelGrade.text = (clanRank.GetPropTable((int)CLAN_INFO.LEVEL)+1).ToString();
			// An attend flag of 1 shows the attend text; any other value shows the not-attend
			// text.
			int clanAggresive = clanRank.GetPropTable((int)CLAN_INFO.IS_ATTEND);
			if(clanAggresive==1){
				labelAggresive.text = Localization.Localize("CLAN_ATTEND_CLANBATTLE");
			}
			else{
				labelAggresive.text = Localization.Localize("CLAN_NOTATTEND_CLANBATTLE");
			}
			
			// detail
			NGUITools.AddWidgetCollider(goRank.transform.Find("Search").gameObject);
			// Tapping a row's Search child calls OnClanInfo with that child; its parent row's name
			// holds the list index.
			UIButtonMessage msg = NGUITools.AddMissingComponent<UIButtonMessage>(goRank.transform.Find("Search").gameObject);
			msg.target = this.gameObject;
			msg.functionName = "OnClanInfo";
		}
		yield return new WaitForEndOfFrame();
		// An empty page shows the NoRanking notice instead of rows.
		if(count == 0){
			trPanel.Find("NoRanking").gameObject.SetActive(true);
		}
		else{
			trPanel.Find("NoRanking").gameObject.SetActive(false);
		}
		goScroll.SetActive(true);

		trGrid.GetComponent<UIGrid>().Reposition();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		// The earlier menu is destroyed only after the new rows are laid out, so the screen is
		// never blank while they build.
		LoadMenuManager.instance.DestroyBeforeMenu(atlasClan.name);
		yield return new WaitForEndOfFrame();
		// Releases the paging guard and restores the drag effect that OnDragFinish turned off.
		isRequestRank = false;
		goScroll.GetComponent<UIScrollView>().dragEffect = UIScrollView.DragEffect.MomentumAndSpring;
	}
	public void OnClanRankingList(int result, int currentPage, bool more) {
		// A result of 1 means success. Any other code goes to ShowErrorResult, but clicks are
		// still turned on either way.
		if (result == 1) {		// 리스트를 뽑아왔냐?
			StartCoroutine(SetRankInfo(currentPage, more));
		}
		else{
			ShowErrorResult(result);
		}
		
		enableClick = true;
		// This is added on every response, including page changes, after removing any earlier
		// subscription, so LoadPanel's single removal detaches it.
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
	}
	private void BackEvent(){
		OnBack();
	}
	private void RemovePopupDelegate() {
		popupUIManager.pushSinglePopupBtn -= OnOkBtn;
		popupUIManager.pushPopupCloseBtn -= OnOkBtn;
	}
	/// <summary>
	/// Two error codes get their own text and popup types 38 and 37, which OnOkBtn uses to pick
	/// where to go. Any other code shows the generic text with the number filled in.
	/// </summary>
	public void ShowErrorResult(int resultCode) {
		
		string title = Localization.Localize("ERROR_POPUP_TITLE");
		string desc = string.Empty;
		int popupType = 0;
		if(resultCode == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_BAN){
			desc = Localization.Localize("CLAN_BAN_POPUP_DESC");
			popupType = 38;
		}
		else if(resultCode == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_MATCH_PHASE_CHANGE){
			desc = Localization.Localize("CLAN_CLANBATTLE_PHASECHANGE2");
			popupType = 37;
		}else{
			desc = string.Format(Localization.Localize("ERROR_CODE"), resultCode);
		}
		// Removing before adding keeps one subscription per event, however many errors happen in a
		// row.
		RemovePopupDelegate();
		popupUIManager.pushSinglePopupBtn += OnOkBtn;
		popupUIManager.pushPopupCloseBtn += OnOkBtn;
		popupUIManager.OpenSinglePopup(title, desc, Localization.Localize("OK"), popupType);
	}
	public void OnOkBtn(int popupType){
		// Type 38 goes to the main menu, type 37 goes back to the clan screen, and any other type
		// asks for the current page again.
		if(popupType==38){
			StartCoroutine(LoadPanel("UIMain", "Main"));
		}
		else if(popupType==37){
			StartCoroutine(LoadPanel("UIClan", "Clanner"));
		}
		else{
			clanMgr.RequestPlayerClanRankList(OnClanRankingList, null, scrollPage);
		}
	}
	public void OnClanInfoClose(){
		// Turns clicks back on once the detail popup closes, undoing the lock set in OnClanInfo.
		enableClick = true;
	}
	IEnumerator ChangeClanInfoButton(GameObject goButton){
		// The value stored is the row index from the row's name, not a clan number, and
		// GetClanList uses it to pick that entry.
		clanMgr.mSelectClanNo = int.Parse(goButton.transform.parent.name);
		clanMgr.mClanInfoType = ClanManager.clanInfoType.RANK_CLAN_INFO;
		GameObject pref = null;
		// Nothing is added if the prefab fails to load. In that case enableClick stays false until
		// OnClanInfoClose or a new list response turns it back on.
		yield return StartCoroutine(AssetBundleManager.instance.LoadPrefab<GameObject>("UIClan", "ClanInfoPopup", result => {
			pref = result;
			if(pref!=null){
				GameObject go = NGUITools.AddChild(this.transform.parent.gameObject, pref);
				go.GetComponent<UIClanInfoPopup>().uiClanRanking = this;
				go.GetComponent<UIClanInfoPopup>().clanInfo = clanMgr.mClanRankList.GetClanList(clanMgr.mSelectClanNo);
			}
		}));
		
	}
	public void OnClanInfo(GameObject go){
		if(!enableClick)
			return;
		enableClick = false;
		StartCoroutine(ChangeClanInfoButton(go));
	}
}
/// <summary>
/// Sorts grid children by the number in their names rather than by text, so row "10" comes after
/// row "9".
/// </summary>
public class UIClanRankingGrid : UIGrid {
	protected static int SortByName (Transform a, Transform b){
		
		if(a.name == null)				return -1;
		if(b.name == null)				return 1;
		
		// For names "2" and "10" this returns 2 - 10 = -8, so "2" sorts first. Text order would
		// put "10" first.
		return (int.Parse(a.name) - int.Parse(b.name));
	}
	
	protected override void Sort(List<Transform> list) {
		list.Sort(SortByName);
	}
}
