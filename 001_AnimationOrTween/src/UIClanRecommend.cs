/*
 * Shows recommended clans, or the results of a search by clan name, in an NGUI scroll view. After
 * the clan atlas loads, Start2 asks ClanManager for recommendations, and OnRecommendClan either
 * fills the list through SetRankInfo or shows an error popup. Every response also turns clicks
 * back on and re-attaches the back-key handler, while leaving the panel detaches it. Detail taps
 * open a clan info popup and keep clicks locked until OnClanInfoClose runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tellalix.protocol;

public class UIClanRecommend : MonoBehaviour {
	private ClanManager clanMgr;
	private Transform trGrid;
	public GameObject goScroll;
	public GameObject prefRecommendItem;
	
	public GameObject goPanel;
	public Transform trPanelTop;
	
	public UIInput inputClanName;
	private PopupUIManager popupUIManager;
	
	/// <summary>
	/// False until the first response. OnSearch, OnBack and OnClanInfo clear it to block repeat
	/// taps.
	/// </summary>
	private bool enableClick;
	
	public UIAtlas atlasClan;
	/// <summary>
	/// The scroll view here is reused, not rebuilt, so its clip region must be scaled only once.
	/// </summary>
	private bool initScrollRegion = false;
	void Start () {
		StartCoroutine(UIClanAtlasLoader.instance.LoadAtlas(Start2, atlasClan));
	}
	void Start2(){
		clanMgr = ClanManager.instance;
		UIPanel uiPanel = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
		popupUIManager = uiPanel.GetComponent<PopupUIManager>();
		
		// The scroll stays hidden until SetRankInfo has filled it.
		goScroll.SetActive(false);
		trGrid = goScroll.transform.Find("UIGrid");
		// A null name asks for recommendations; OnSearch passes a typed name to search instead.
		clanMgr.RequestPlayerRecommendClan(OnRecommendClan, null);
	}
	
	// Update is called once per frame
	void Update () {
	}
	IEnumerator ChangeSearchButton(string clanName){
		clanMgr.RequestPlayerRecommendClan(OnRecommendClan, clanName);
		// The request is made at once, and the coroutine ends without waiting for the reply.
		yield break;
	}
	public void OnSearch(){
		if(!enableClick)
			return;
		enableClick = false;
		string clanName = inputClanName.value;
		// An empty name sends nothing and turns clicks back on at once.
		if(clanName.Length == 0){
			enableClick = true;
			return;
		}
		StartCoroutine(ChangeSearchButton(clanName));
	}
	
	IEnumerator ChangeBackButton(){
		yield return StartCoroutine(LoadPanel("UIClan", "NonClanner"));
	}
	public void OnBack(){
		if(!enableClick)
			return;
		enableClick = false;
		StartCoroutine(ChangeBackButton());
	}
	public void Destroy(){
		// Detaches the handlers before destroying the objects, then releases the atlas.
		RemovePopupDelegate();
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		NGUITools.Destroy(this.gameObject);
		NGUITools.Destroy(goScroll);
		UIClanAtlasLoader.instance.UnloadAtlas(atlasClan);
	}
	IEnumerator LoadPanel(string bundleName, string assetName){
		RemovePopupDelegate();
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, this.gameObject, atlasClan));
	}
	
	private IEnumerator SetRankInfo() {
		yield return new WaitForEndOfFrame();
		if(!initScrollRegion){
			Vector4 clipRange = goScroll.GetComponent<UIPanel>().baseClipRegion;
			// Only the clip size is scaled; the centre stays as it is. A width of 800 at x scale
			// 0.5 becomes 400.
			goScroll.GetComponent<UIPanel>().baseClipRegion = new Vector4(clipRange.x, clipRange.y, clipRange.z*goPanel.transform.localScale.x, clipRange.w*goPanel.transform.localScale.y);
			trGrid.localScale = new Vector3(goPanel.transform.localScale.x,goPanel.transform.localScale.y,0);
			initScrollRegion = true;
		}
		// Old rows are cleared before each fill, since the same grid is reused for every search.
		ClanManager.instance.RemoveChildren(trGrid);
		yield return new WaitForSeconds(0.1f);
		int count = 0;
		foreach (tellalix.protocol.clan_info clanInfo in clanMgr.mClanRecommendList.GetClanList()) {
			int clanPublic = clanInfo.GetPropTable((int)CLAN_INFO.IS_OPEN);
			int clanGrade = clanInfo.GetPropTable((int)CLAN_INFO.LEVEL);
			int clanRank = clanInfo.GetPropTable((int)CLAN_INFO.CLAN_RANK);
			int clanAggresive = clanInfo.GetPropTable((int)CLAN_INFO.IS_ATTEND);
			int clanLimitLevel = clanInfo.GetPropTable((int)CLAN_INFO.ATTEND_LEVEL);
			int memberCount = clanInfo.GetPropTable((int)CLAN_INFO.MEMBER_COUNT);
			int clanPoint = clanInfo.GetPropTable((int)CLAN_INFO.POINT);
			string nickname = clanInfo.GetTextTable((int)PLAYER.NICKNAME);
			string clanName = clanInfo.GetTextTable((int)CLAN_INFO.CLAN_NAME);
			string clanWelcome = clanInfo.GetTextTable((int)CLAN_INFO.WELCOME_MSG);

			long clanNo = clanInfo.GetPropTable((int)CLAN_INFO.CLAN_NO);
			#region INSTANTIATE GRID
			GameObject goRank = NGUITools.AddChild(trGrid.gameObject, prefRecommendItem);
			#endregion
			#region MODIFY PROPERTY
			// The row's name is its list index, which ChangeClanInfoButton reads back through the
			// Detail child's parent.
			goRank.name = count.ToString();
			count ++;
			
			UILabel labelName = goRank.transform.Find("Name").GetComponent<UILabel>();
			UILabel labelPublic = goRank.transform.Find("Public/Label").GetComponent<UILabel>();
			UILabel labelMember = goRank.transform.Find("Member").GetComponent<UILabel>();
			UILabel labelPoint = goRank.transform.Find("Point").GetComponent<UILabel>();
			UILabel labelAggresive = goRank.transform.Find("Aggresive/Label").GetComponent<UILabel>();
			UILabel spriteClanLv = goRank.transform.Find("ClanLv/Lv").GetComponent<UILabel>();
			
			spriteClanLv.text = (clanGrade+1).ToString();
			// clanName
			
			labelName.text = clanName;
			// IS_OPEN
			if(clanPublic == 1) {
				labelPublic.text = Localization.Localize("CLAN_OPENCLAN");
			}
			else {
				labelPublic.text = Localization.Localize("CLAN_CLOSECLAN");
			}
			// 클랜멤버수
			labelMember.text = memberCount.ToString()+"/"+DataManager.instance.clanMaxPlayerCount.ToString();
			// 누적포인트
			labelPoint.text = clanPoint.ToString();
			
			if(clanAggresive == 1){
				labelAggresive.text = Localization.Localize("CLAN_ATTEND_CLANBATTLE");
			}
			else{
				labelAggresive.text = Localization.Localize("CLAN_NOTATTEND_CLANBATTLE");
			}
			
			// detail
			Transform trDetail = goRank.transform.Find("Detail");
			// Gives Detail a collider, a grey pressed colour and a message that calls OnClanInfo
			// with the Detail object.
			NGUITools.AddWidgetCollider(trDetail.gameObject);
			UIButtonMessage msg = NGUITools.AddMissingComponent<UIButtonMessage>(trDetail.gameObject);
			UIButtonColor buttonColor = NGUITools.AddMissingComponent<UIButtonColor>(trDetail.gameObject);
			buttonColor.pressed = Color.grey;
			msg.target = this.gameObject;
			msg.functionName = "OnClanInfo";
			#endregion
		}
		goScroll.SetActive(true);
		trGrid.GetComponent<UIGrid>().Reposition();
	}
	private void OnRecommendClan(int result) {
		goPanel.SetActive(true);
		// The earlier menu is destroyed as soon as any response arrives, whether it succeeded or
		// failed.
		LoadMenuManager.instance.DestroyBeforeMenu(atlasClan.name);
		if (result == 1) {		// 리스트를 뽑아왔냐?
			StartCoroutine(SetRankInfo());
		}
		else{
			ShowErrorResult(result, false);
		}
		
		enableClick = true;		// 클릭 결려라..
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
	/// Every code shows the generic error text. isBack only picks between the back-scene popup type
	/// and the normal one, and OnRecommendClan always passes false.
	/// </summary>
	public void ShowErrorResult(int resultCode, bool isBack) {
		
		string title = Localization.Localize("ERROR_POPUP_TITLE");
		string desc = string.Format(Localization.Localize("ERROR_CODE"), resultCode);
		
		RemovePopupDelegate();
		popupUIManager.pushSinglePopupBtn += OnOkBtn;
		popupUIManager.pushPopupCloseBtn += OnOkBtn;
		if(isBack)
			popupUIManager.OpenSinglePopup(title, desc, Localization.Localize("OK"), (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_BACK_SCENE);
		else
			popupUIManager.OpenSinglePopup(title, desc, Localization.Localize("OK"), (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_NORMAL);
	}
	public void OnOkBtn(int popupType){
		// Whatever popup type comes back, the handlers are removed and recommendations are
		// requested again without a name, so an earlier search is dropped.
		RemovePopupDelegate();
		clanMgr.RequestPlayerRecommendClan(OnRecommendClan, null);
	}
	public void OnClanInfoClose(){
		enableClick = true;
	}
	IEnumerator ChangeClanInfoButton(GameObject goButton){
		// Stores the row index, not a clan number; the recommend list's GetClanList uses it to
		// fetch the entry for the popup.
		clanMgr.mSelectClanNo = int.Parse(goButton.transform.parent.name);
		clanMgr.mClanInfoType = ClanManager.clanInfoType.RECOMMEND_CLAN_INFO;
		GameObject pref = null;
		yield return StartCoroutine(AssetBundleManager.instance.LoadPrefab<GameObject>("UIClan", "ClanInfoPopup", result => {
			pref = result;
			if(pref!=null){
				GameObject go = NGUITools.AddChild(this.transform.parent.gameObject, pref);
				go.GetComponent<UIClanInfoPopup>().uiClanRecommend = this;
				go.GetComponent<UIClanInfoPopup>().clanInfo = clanMgr.mClanRecommendList.GetClanList(clanMgr.mSelectClanNo);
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
