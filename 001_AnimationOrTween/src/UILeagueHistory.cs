/*
 * Shows the league history screen. After the league atlas texture is loaded from an asset bundle,
 * it resizes the scroll grid and clip region to the background scale and asks LeagueManager for
 * the history summary. A successful reply starts SetSummary, and a failure opens an error popup.
 * Clicks pass through the mIsEnableKey gate. The Back button returns to the League panel, and a
 * Detail row stores its league and class number in LeagueManager before loading the detail panel,
 * which reads them back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using tellalix.protocol;

public partial class UILeagueHistory : MonoBehaviour {
	/// <summary>
	/// Static, so the LeagueManager singleton is looked up once and shared by every instance of
	/// this screen.
	/// </summary>
	private static LeagueManager	leagueManager	= null;
	private PopupUIManager 	popupUIManager; 

	/// <summary>
	/// Gates OnClick. It is cleared before each navigation so a second click cannot start another
	/// panel load, and only OnOkBtn sets it again, for popups that are not the back-key type.
	/// </summary>
	private bool					mIsEnableKey;

	public GameObject				prefLeagueHistoryRank;
	public GameObject				prefHistoryDetailRank;
	public GameObject				goPanelHistoryList;
	public GameObject				goPanelTop;
	public GameObject				goScroll;
	private Transform				trGrid;

    public UIAtlas atlasLeague;

	void Awake () {
		if(leagueManager == null)	{
			leagueManager	= LeagueManager.instance;
		}

		// Needs an active object named "Panel-Popup" that carries both UIPanel and PopupUIManager;
		// if GameObject.Find returns null, this line throws.
		UIPanel pan = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
		popupUIManager = pan.GetComponent<PopupUIManager>();
	}

	private IEnumerator LoadAtlas()
	{
		// Waits for the atlas texture so Start2 never builds UI against an atlas that has no
		// texture.
		yield return StartCoroutine(LoadAtalsTexture(atlasLeague, "UILeagueAtlas"));
		Start2();
	}

	private IEnumerator LoadAtalsTexture(UIAtlas atlas, string fileName)
	{
		yield return StartCoroutine(AssetBundleManager.instance.LoadAtlasTexture("UIAtlasTexture", fileName, (Texture2D texture) =>
		{
			atlas.spriteMaterial.mainTexture = texture;
		}));
	}

	// Use this for initialization
	void Start () {
        StartCoroutine(LoadAtlas());
	}

	void Start2 ()
	{
		goPanelHistoryList.SetActive(true);
		goPanelTop.SetActive(true);

		trGrid = goScroll.transform.Find("UIGrid");
		// The grid takes the background's x and y scale, so the rows scale along with the
		// background.
		trGrid.localScale = new Vector3(transform.Find("PanelBackground").localScale.x, transform.Find("PanelBackground").localScale.y, 0.0f);
		Vector4 v4 = goScroll.GetComponent<UIPanel>().baseClipRegion;
		// The clip size is scaled the same way and its centre is reset to the origin; for example,
		// a 640×400 clip with background scale 1.5×1.2 becomes 960×480.
		goScroll.GetComponent<UIPanel>().baseClipRegion = new Vector4(0.0f, 0.0f, v4.z * transform.Find("PanelBackground").localScale.x, v4.w * transform.Find("PanelBackground").localScale.y);
		StartCoroutine(RequestHistory());
	}

	IEnumerator RequestHistory()
	{
		LeagueManager.instance.RequestLeagueHistorySummaryData(OnSummary);
		yield return null;
	}

	IEnumerator LoadPanel(string bundleName, string assetName) {
		// Unsubscribing before the new panel loads keeps the back key from calling BackEvent on
		// this screen once it is replaced.
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasLeague, null, true, null));
	}

	void RemovePopupDelegate() {
		popupUIManager.pushSinglePopupBtn   -= OnOkBtn;
	}
	
	public void OnOkBtn(int popupType) {
		RemovePopupDelegate();
		// A back-key error popup leaves mIsEnableKey false, so clicks stay blocked after it is
		// dismissed.
		if( popupType == (int)PopupUIManager.PopupType.BACKKEY_POPUP_TYPE)	{
			return;
		}
		mIsEnableKey = true;
	}

	public void ShowErrorResult(int resultCode, bool isBack)
	{
		string title = Localization.Localize("ERROR_POPUP_TITLE");
		string message = string.Format(Localization.Localize("ERROR_CODE"), resultCode);
		// Subscribed for each popup and removed again in OnOkBtn, so each error popup calls
		// OnOkBtn once.
		popupUIManager.pushSinglePopupBtn 	+= OnOkBtn;
		if( isBack)
		{
			popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), (int)PopupUIManager.PopupType.BACKKEY_POPUP_TYPE);
		}
		else
		{
			popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), (int)PopupUIManager.PopupType.NONE);
		}
	}

	private void BackEvent()
	{
		// Returns to the League panel without checking mIsEnableKey, but only when the Back object
		// exists under the top panel.
		Transform	trBack			= goPanelTop.transform.Find("Texture/Back");

		if(trBack != null)
		{
			mIsEnableKey = false;
			StartCoroutine(ChangeBackButton(trBack.gameObject));
		}
	}

	public void OnSummary(int result)
	{
		if(result == 1)
		{
			StartCoroutine(SetSummary());
		}
		else
		{
			ShowErrorResult(result, true);
		}
	}

	IEnumerator ChangeBackButton(GameObject goButton)
	{
		yield return StartCoroutine(LoadPanel("UILeague", "League"));
	}
	
	public void OnClick(GameObject goButton)
	{
		string strButtonName = goButton.name;
		int leagueNo = 0;
		
		if(mIsEnableKey == false)
			return;
		
		if(strButtonName == "Back")
		{
			mIsEnableKey = false;
			StartCoroutine(ChangeBackButton(goButton));
		}
		else if(strButtonName == "Detail") {
			// The Detail button's parent row must hold a numeric ClassNo label, or int.Parse
			// throws, and must be named with its league number; if that name does not parse, the
			// click does nothing and clicks stay enabled.
			int	classNo		= int.Parse(goButton.transform.parent.Find("ClassNo").GetComponent<UILabel>().text);
			if(int.TryParse(goButton.transform.parent.name, out leagueNo)) {
				mIsEnableKey = false;
				StartCoroutine(ChangeButtonBG(leagueNo, classNo, goButton));
			}
		}
	}

	IEnumerator ChangeButtonBG(int leagueNo, int classNo, GameObject goButton)	
	{
		SelectLeagueHistoryDetail(leagueNo, classNo);
		yield break;
	}

	IEnumerator LoadLeagueHistoryPanel(string bundleName, string assetName) {
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasLeague, null, true, null));
	}
	
	public void SelectLeagueHistoryDetail(int leagueNo, int classNo)
	{
		// Stored on the LeagueManager singleton because the detail panel reads these values back
		// in its own Start2.
		LeagueManager.instance.selectedHistoryLeagueNo	= leagueNo;
		LeagueManager.instance.selectedHistoryClassNo	= classNo;
		StartCoroutine(LoadLeagueHistoryPanel("UILeague", "LeagueHistoryDetail"));
	}
}
