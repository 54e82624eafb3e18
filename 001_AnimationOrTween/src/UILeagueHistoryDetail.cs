/*
 * Shows the ranking of one past league season. Once the league atlas texture is loaded, it reads
 * the league and class number chosen on the history screen from LeagueManager and requests that
 * season's rank details. On success SetRankSummary fills the season label and adds one row per
 * rank, loading each row's car icon and flag texture in turn. On failure an error popup opens, and
 * dismissing it repeats the request. Clicks are enabled and the back key hooked only after every
 * row is built, and both the Back button and the back key return to the history list through
 * OnBack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using tellalix.protocol;

public class UILeagueHistoryDetail : MonoBehaviour {
	private static LeagueManager	leagueManager	= null;
	private PopupUIManager 	popupUIManager; 
	/// <summary>
	/// False until SetRankSummary finishes, then cleared again on the first OnBack, so going back
	/// can happen only once and only after the list is built.
	/// </summary>
	private bool	clickEnable;
	
	public GameObject		prefHistoryDetailRank;
	public GameObject		goPanelHistoryList;
	public GameObject		goPanelTop;

    public UIAtlas atlasLeague;

	public int				leagueNo;
	public int				classNo;

	/// <summary>
	/// Local row position for each rank from 1 to 6, roughly 90 units apart from top to bottom; a
	/// rank key outside this range throws KeyNotFoundException in SetRankSummary.
	/// </summary>
	public Dictionary<int, Vector3> leagueRankDetailPos = new Dictionary<int, Vector3>() {
		{1, new Vector3(-10,	145, 0)},
		{2, new Vector3(-10,	55, 0)},
		{3, new Vector3(-10,	-40, 0)},
		{4, new Vector3(-10,	-130, 0)},
		{5, new Vector3(-10,	-220, 0)},
		{6, new Vector3(-10,	-310, 0)},
	};

	// Use this for initialization
	void Awake () {
		if(leagueManager == null)	{
			leagueManager	= LeagueManager.instance;
		}

		UIPanel pan = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
		popupUIManager = pan.GetComponent<PopupUIManager>();
	}

	private IEnumerator LoadAtlas()
	{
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

	IEnumerator LoadPanel(string bundleName, string assetName) {
		// Touch is switched back on just before the history panel loads, after ChangeBackButton
		// turned it off.
		MainMenuManager.EnableTouch(true);
		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasLeague, null, true, null));
	}

	IEnumerator ChangeBackButton(GameObject goButton)
	{
		MainMenuManager.EnableTouch(false);
		// Removed so the back key cannot call OnBack on this screen again while or after it is
		// replaced.
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		yield return StartCoroutine(LoadPanel("UILeague", "LeagueHistory"));
	}

	public void OnBack() {
		if(!clickEnable)
			return;
		
		clickEnable	= false;
		StartCoroutine(ChangeBackButton(goPanelTop.transform.Find("Texture/Back").gameObject));
	}

	// Use this for initialization
	void Start () {
        StartCoroutine(LoadAtlas());
	}
	
	void Start2 ()
	{
		// These values are set by UILeagueHistory.SelectLeagueHistoryDetail before this panel is
		// loaded.
		leagueNo	= LeagueManager.instance.selectedHistoryLeagueNo;
		classNo		= LeagueManager.instance.selectedHistoryClassNo;
		LeagueManager.instance.RequestLeagueHistoryDetailData(leagueNo, classNo, OnRankSummary);
	}

	public void OnRankSummary(int result)
	{
		if(result == 1)
		{
			StartCoroutine(SetRankSummary());
		}
		else
		{
			ShowErrorResult(result);
		}
	}

	public void ShowErrorResult(int resultCode)
	{
		string title = Localization.Localize("ERROR_POPUP_TITLE");
		string message = string.Format(Localization.Localize("ERROR_CODE"), resultCode);
		popupUIManager.pushSinglePopupBtn 	+= OnOkBtn;
		popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), (int)PopupUIManager.PopupType.NONE);
	}

	void RemovePopupDelegate() {
		popupUIManager.pushSinglePopupBtn   -= OnOkBtn;
	}
	
	public void OnOkBtn(int popupType) {
		RemovePopupDelegate();
		// Retries the same request with OnRankSummary as the callback, so every failure opens a
		// new popup and the loop ends only on a result of 1.
		LeagueManager.instance.RequestLeagueHistoryDetailData(leagueNo, classNo, OnRankSummary);
	}

	IEnumerator SetRankSummary()
	{
		string	classString	= Localization.Localize(leagueManager.GetClassNoKey(classNo));
		UILabel labelSeason = goPanelTop.transform.Find("Texture/Season").GetComponent<UILabel>();
		labelSeason.text	= Localization.Localize("LABEL_SEASON") + leagueNo.ToString() + " " + classString;

		goPanelHistoryList.SetActive(true);
		goPanelTop.SetActive(true);

		foreach(KeyValuePair<short, player_league_history_rank_info> pair in leagueManager.historyRankInfoDic)
		{
			GameObject goHistoryDetailInfo	= NGUITools.AddChild(goPanelHistoryList, prefHistoryDetailRank);
			goHistoryDetailInfo.name = pair.Key.ToString();
			goHistoryDetailInfo.transform.localPosition = leagueRankDetailPos[pair.Key];

			// The player number arrives as two 32-bit halves. Casting each half to uint first
			// keeps a negative low half from sign-extending into the high bits; for example, high
			// 1 and low 5 give 4294967301.
			uint tmpHighNo = (uint)pair.Value.GetPropTable((short)player_league_history_rank_infoFieldID.NO_HIGH);
			uint tmpLowNo = (uint)pair.Value.GetPropTable((short)player_league_history_rank_infoFieldID.NO_LOW);
			long	playerNo	= (long)((long)tmpHighNo << 32 | (long)tmpLowNo);

			UILabel labelRank 		= goHistoryDetailInfo.transform.Find("Left/Rank").GetComponent<UILabel>();
			UILabel labelNickname 	= goHistoryDetailInfo.transform.Find("Left/Nickname").GetComponent<UILabel>();
			UILabel labelPoint		= goHistoryDetailInfo.transform.Find("Left/Point").GetComponent<UILabel>();
			UILabel carLevel		= goHistoryDetailInfo.transform.Find("Car/Level").GetComponent<UILabel>();
			UISprite carGrade		= goHistoryDetailInfo.transform.Find("Car/CarGrade").GetComponent<UISprite>();
			Transform trHighlight	= goHistoryDetailInfo.transform.Find("Left/prefab_lque_record_list/Highlight");

			CarDetailInfoScrollItemTrigger carDetailTrigger = goHistoryDetailInfo.GetComponent<CarDetailInfoScrollItemTrigger>();

			// Only rows whose player number equals AuthConnector.playerID get the highlight.
			if(playerNo == AuthConnector.playerID)
			{
                trHighlight.gameObject.SetActive(true);
			}

			labelRank.text = pair.Key.ToString();
			labelRank.gameObject.SetActive(true);

			labelNickname.text	= pair.Value.GetTextTable((short)player_league_history_rank_infoFieldID.NICKNAME);
			labelNickname.gameObject.SetActive(true);

			labelPoint.text		= string.Format("{0}", pair.Value.GetPropTable((short)player_league_history_rank_infoFieldID.GRADE));
			labelPoint.gameObject.SetActive(true);

			int carNo			= pair.Value.GetPropTable((short)player_league_history_rank_infoFieldID.CARNO);
			int carLvl			= pair.Value.GetPropTable((short)player_league_history_rank_infoFieldID.CAR_LVL);

			carDetailTrigger.carNo = (short)carNo;
			carDetailTrigger.carLv = (short)carLvl;

			carLevel.text		= carLvl.ToString();
			carLevel.gameObject.SetActive(true);

			// The car number divided by 1000 gives the grade, and the sprite suffix is one less:
			// car 3012 gives grade 3 and sprite cup_list_car_c2.
			int grade			= carNo / 1000;
			carGrade.spriteName	= "cup_list_car_c" + (grade-1).ToString();
			carGrade.gameObject.SetActive(true);

			UITexture flagTexture	= goHistoryDetailInfo.transform.Find("Left/NationalFlag").GetComponent<UITexture>();
			UITexture carIconTexture= goHistoryDetailInfo.transform.Find("Car/CarIcon").GetComponent<UITexture>();

			// Each yield waits for its texture load to finish, so rows are filled one after
			// another rather than in parallel.
			yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("PartsCar", "parts_car_" + (carNo).ToString(), delegate(Texture2D texture) {
				if(carIconTexture != null)
				{
					carIconTexture.material	= new Material (Shader.Find ("Unlit/Transparent Colored"));
					carIconTexture.mainTexture 		= texture;
					carIconTexture.gameObject.SetActive(true);
				}
			}));

			string countryCode	= pair.Value.GetTextTable((short)player_league_history_rank_infoFieldID.COUNTRY_CODE);
			yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("NationalFlag", countryCode, delegate(Texture2D texture) {
				flagTexture.material	= new Material (Shader.Find ("Unlit/Transparent Colored"));
				flagTexture.mainTexture 	= texture;
				flagTexture.MakePixelPerfect();
				flagTexture.gameObject.SetActive(true);
			}));
		}
		// Set only after the loop, so OnBack and the back key stay inactive until every row and
		// texture load has finished.
		clickEnable	= true;
		// Asks LoadMenuManager to destroy the previous menu once this one is fully built.
		LoadMenuManager.instance.DestroyBeforeMenu(atlasLeague.name);

		BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
	}

	private void BackEvent()
	{
		// Routed through OnBack so the back key obeys the same clickEnable gate as the Back
		// button.
		OnBack();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
