/*
 * Drives a cup history screen. After an atlas texture loads, it wires buttons and popup, shop and
 * back-key handlers, requests a rank summary and fills a class list. Selecting a class clones its
 * row onto a separate parent, requests detailed ranks and tweens in a detail list; going back
 * tweens it out and destroys the clone and the detail rows. The enableClick flag gates input: most
 * handlers clear it on entry, and popup, shop and animation callbacks set it again. A
 * SelectCupHistoryNo of -1 marks the list view and any other value the detail view. Leaving goes
 * through LoadUI, which detaches the handlers first.
 */
using UnityEngine;
using System.Collections;

public class UICupHistory : MonoBehaviour {

    private PopupUIManager popupUIManager;

    /// <summary>
    /// Static, so later instances reuse these managers; InitInstance only looks them up while they
    /// are null.
    /// </summary>
    private static ShopUIManager shopUIManager;
	private static PlayerDataManager playerMgrInstance = null;
	/// <summary>
	/// False from InitInstance until the class list has finished showing, and false again while a
	/// button effect, popup, shop or tween is pending.
	/// </summary>
	private bool enableClick;
	
	private GameObject m_goCupClassScrollView;
    private GameObject m_goCupDetailScrollView;

    /// <summary>
    /// Saved because StartExitAnimation replaces the detail tween curve with a linear one, and
    /// StartEnterAnimation must put this one back.
    /// </summary>
    private AnimationCurve m_acDetailScrollViewOrgCurve;

	/// <summary>
	/// InitInstance runs only after the atlas texture is assigned, through LoadAtlas.
	/// </summary>
	void Start() 
    {
		StartCoroutine(LoadAtlas());
	}

    /// <summary>
    /// The detail path calls DetailBackButtonAction directly, without the pressed-sprite effect,
    /// and leaves input gated until the exit tween finishes.
    /// </summary>
    void OnBackKey()
    {
        if (!enableClick) return;
        enableClick = false;

        if (shopUIManager.isOpenShop)
        {
            enableClick = true;
            return;
        }

        if (CupManager.instance.SelectCupHistoryNo == -1)
        {
            StartCoroutine(LoadUI("UICup", "UIChallengeCup"));
        }
        else
        {
            DetailBackButtonAction();
        }
    }

    private void InitInstance()
    {
		enableClick = false;
        // Reset to -1 so the back key starts out in list-view mode.
        CupManager.instance.SelectCupHistoryNo = -1;

        m_goCupClassScrollView = this.transform.Find("Scroll View_cupClassScrollView").gameObject;
        m_goCupDetailScrollView = this.transform.Find("Scroll View_cupDetailScrollView").gameObject;

        // Captured here, before any exit animation can overwrite the tween's curve.
        m_acDetailScrollViewOrgCurve = m_goCupDetailScrollView.GetComponent<TweenPosition>().animationCurve;

		if(popupUIManager == null) {
			UIPanel panel = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
			popupUIManager = panel.GetComponent<PopupUIManager>();
		}
		
        if(playerMgrInstance == null) {
            playerMgrInstance = DataManager.instance.playerManager;
        }

		UIPanel panelShop = GameObject.Find("Panel-Shop").GetComponent<UIPanel>();
		if (shopUIManager == null) shopUIManager = panelShop.GetComponent<ShopUIManager>();

        InitPlayerValue();
        InitButtons();

		AddPopupDelegate();

        // 타이틀 길이에 따라 서브 타이틀 옆에 출력되도록 설정
        Vector3 pos = m_lbSubTitle.transform.localPosition;
        pos.x = m_lbTitle.transform.localPosition.x + m_lbTitle.width + 10f;
        m_lbSubTitle.transform.localPosition = pos;

        this.transform.Find("Panel_top").gameObject.SetActive(true);

        // LoadAllListItem receives the summary response.
        CupManager.instance.RequestCupHistoryRankSummary(LoadAllListItem);
    }

    public GameObject m_goTopBackButtonMain;
    public UISprite m_spTopBackButtonMain_Pressed;
    public GameObject m_goTopBackButtonDetail;
    public UISprite m_spTopBackButtonDetail_Pressed;

    public UISprite m_spTrophyButton_Pressed;

    public UILabel m_lbTrophyCnt;
    public UILabel m_lbCoinCnt;
    public UILabel m_lbTitle;
    public UILabel m_lbSubTitle;

    /// <summary>
    /// Adds UIButtonMessage at runtime so clicks call the named methods on this object. Only the
    /// main back button starts visible; ShowCupHistoryDetail and DetailBackButtonAction swap the
    /// two.
    /// </summary>
    private void InitButtons()
    {
        UIButtonMessage _btnMsgMain = m_goTopBackButtonMain.AddComponent<UIButtonMessage>();
        _btnMsgMain.target = this.gameObject;
        _btnMsgMain.functionName = "OnMainBackButtonClicked";
        m_goTopBackButtonMain.SetActive(true);

        UIButtonMessage _btnMsgDetail = m_goTopBackButtonDetail.AddComponent<UIButtonMessage>();
        _btnMsgDetail.target = this.gameObject;
        _btnMsgDetail.functionName = "OnDetailBackButtonClicked";
        m_goTopBackButtonDetail.SetActive(false);
    }

    public UIAtlas atlasCup;
	/// <summary>
	/// Waits for the atlas texture coroutine to finish, then initializes the screen.
	/// </summary>
	private IEnumerator LoadAtlas()
	{
		yield return StartCoroutine(LoadAtalsTexture(atlasCup, "UICupAtlas"));
			
		InitInstance();

		yield return null;
	}
	
	private IEnumerator LoadAtalsTexture(UIAtlas atlas, string fileName)
	{
		// The loader's callback assigns the loaded texture to the atlas material.
		yield return StartCoroutine(AssetBundleManager.instance.LoadAtlasTexture
			("UIAtlasTexture", fileName, 
				(texture) =>
				{
					atlas.spriteMaterial.mainTexture = texture;
				}));
		
		yield return null;
	}

    /// <summary>
    /// A result of 1 is success. An invalid cup number opens popup type 22, whose OK in OnOkBtn
    /// loads the main menu. The -= before += keeps the handlers from being subscribed twice. Any
    /// other error opens a back-scene error popup and destroys the previous menu.
    /// </summary>
    private void LoadAllListItem(int result, tellalix.protocol.player_cup_history_rank_summary_table_info rankTable)
    {
        if (result != 1) {
            if (result == (int)CupManager.CupErrorCode.ERROR_CODE_INVALID_CUP_NO)
            {
                enableClick = false;
                popupUIManager.pushSinglePopupBtn -= OnOkBtn;
                popupUIManager.pushSinglePopupBtn += OnOkBtn;
                popupUIManager.pushPopupCloseBtn -= OnCloseBtn;
                popupUIManager.pushPopupCloseBtn += OnCloseBtn;
                popupUIManager.OpenSinglePopup(Localization.Localize("TITLE_CHALLENGE_CUP"),
                    Localization.Localize("CUI_POPUP_INVALID_CUP_NO"),
                    Localization.Localize("OK"), 22);
                return;
            }
            ShowErrorResult(result, true);
            LoadMenuManager.instance.DestroyBeforeMenu(atlasCup.name);
            return;
        }

        UICupClassScrollManager _listManager = m_goCupClassScrollView.transform.Find("Grid").GetComponent<UICupClassScrollManager>();
        // Subscribed before ShowCupHistory is called, so an end event raised during that call
        // still reaches OnShowCupHistoryEnded.
        _listManager.onShowCupClassEnd += OnShowCupHistoryEnded;

        // scrollView에 데이터셋을 등록한다      
        _listManager.ShowCupHistory(rankTable);
    }

    /// <summary>
    /// The list is ready: input opens, and the previous menu is destroyed by this screen's atlas
    /// name.
    /// </summary>
    private void OnShowCupHistoryEnded()
    {
        enableClick = true;
        LoadMenuManager.instance.DestroyBeforeMenu(atlasCup.name);
    }

	void Update() {
	}

	/// <summary>
	/// Input stays gated until OnShopResult or ShopCloseButtonClicked reopens it.
	/// </summary>
	public void OpenGemShop()
	{
		if(!enableClick) {return;}
        enableClick = false;

        shopUIManager.OpenTrophyShop();
	}

	private void InitPlayerValue()
	{
		// The n0 format adds group separators with no decimals, for example 1234567 becomes
		// "1,234,567" under a culture that uses commas.
		m_lbTrophyCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerGachaPoint());
		m_lbCoinCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
	}

	public void RefreshPlayerInfo()
	{
		m_lbTrophyCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerGachaPoint());
		m_lbCoinCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
	}

	private void OnShopResult()
	{
        enableClick = true;
		m_lbTrophyCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerGachaPoint());
		m_lbCoinCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
	}

	private void ShopCloseButtonClicked() 
	{
		m_lbTrophyCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerGachaPoint());
		m_lbCoinCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
        enableClick = true;
	}

	/// <summary>
	/// RemovePopupDelegate must detach every handler added here.
	/// </summary>
	private void AddPopupDelegate()
	{
		BackKeyEventHandler.instance.onBackKeyEvent += OnBackKey;
		popupUIManager.pushSinglePopupBtn += OnOkBtn;
        popupUIManager.pushChoosePopupLeftBtn += OnLeftBtn;
        popupUIManager.pushChoosePopupRightBtn += OnRightBtn;
        popupUIManager.pushPopupCloseBtn += OnCloseBtn;
        shopUIManager.shopBuyItemResult += OnShopResult;
        shopUIManager.shopCloseButtnClicked += ShopCloseButtonClicked;
	}

	private void RemovePopupDelegate()
	{
        BackKeyEventHandler.instance.onBackKeyEvent -= OnBackKey;
        popupUIManager.pushSinglePopupBtn -= OnOkBtn;
        popupUIManager.pushChoosePopupLeftBtn -= OnLeftBtn;
        popupUIManager.pushChoosePopupRightBtn -= OnRightBtn;
        popupUIManager.pushPopupCloseBtn -= OnCloseBtn;
        shopUIManager.shopBuyItemResult -= OnShopResult;
        shopUIManager.shopCloseButtnClicked -= ShopCloseButtonClicked;
    }

    /// <summary>
    /// Reopens input, then routes by popup type: 15 loads the challenge cup menu, 22 loads the main
    /// menu and 4 opens the shop.
    /// </summary>
    public void OnOkBtn(int popupType)
    {
        enableClick = true;

        if (popupType == 15)
        {
            StartCoroutine(LoadUI("UICup", "UIChallengeCup"));
        }
        else if (popupType == 22)
        {
            StartCoroutine(LoadUI("UIMain", "Main"));
        }
        else if (popupType == 4)
        {
            OpenGemShop();
        }
    }
    private void OnMainBackButtonClicked()
    {
        if(enableClick)
        {
            enableClick = false;
            StartCoroutine(MainBackButtonEffect());
        }
    }
    /// <summary>
    /// Touch is disabled while the pressed sprite shows for 0.3s and then stays hidden for another
    /// 0.3s. LoadUI turns touch back on.
    /// </summary>
    private IEnumerator MainBackButtonEffect()
    {
        MainMenuManager.EnableTouch(false);
        m_spTopBackButtonMain_Pressed.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);

        m_spTopBackButtonMain_Pressed.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.3f);

        StartCoroutine(LoadUI("UICup","UIChallengeCup"));        
    }

    private void OnDetailBackButtonClicked()
    {
        if (enableClick)
        {
            enableClick = false;
            StartCoroutine(DetailBackButtonEffect());            
        }
    }

    #region 디테일-백 버튼
    /// <summary>
    /// Uses the same 0.6s pressed-sprite timing as the main back button before returning to the
    /// list.
    /// </summary>
    private IEnumerator DetailBackButtonEffect()
    {
        MainMenuManager.EnableTouch(false);
        m_spTopBackButtonDetail_Pressed.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);

        m_spTopBackButtonDetail_Pressed.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.3f);

        DetailBackButtonAction();
    }

    private void DetailBackButtonAction()
    {
        // Set to -1 first, so a back key during the exit tween takes the list-view path.
        CupManager.instance.SelectCupHistoryNo = -1;
        StartExitAnimation();
        ClassSelectedDeEffect();
        m_goTopBackButtonMain.SetActive(true);
        m_goTopBackButtonDetail.SetActive(false);
    }
    #endregion

    private void OnTrophyButtonClicked()
    {
        if (enableClick)
        {
            enableClick = false;
            StartCoroutine(TrophyButtonEffect());
        }
    }

    /// <summary>
    /// Touch stays enabled here. Input is reopened by the shop's buy or close callbacks.
    /// </summary>
    private IEnumerator TrophyButtonEffect()
    {
        m_spTrophyButton_Pressed.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);

        m_spTrophyButton_Pressed.gameObject.SetActive(false);
        shopUIManager.OpenTrophyShop();        
    }

    #region 팝업

    /// <summary>
    /// The choose and close popup buttons only reopen input.
    /// </summary>
    public void OnRightBtn(int popupType)
    {
        enableClick = true;
    }

    public void OnLeftBtn(int popupType)
    {
        enableClick = true;
    }

    public void OnCloseBtn(int popupType)
    {
        enableClick = true;
    }
    #endregion

    #region 클래스 버튼 셀렉트 관리

    /// <summary>
    /// 실제 스크롤 뷰 상의 선택된 클래스 라인
    /// </summary>
    private GameObject m_goDummyClassTarget;

    /// <summary>
    /// Copy of the selected row under m_goDummyParent, shown while the detail view is open and
    /// destroyed when it closes.
    /// </summary>
    private GameObject m_goDummyClassClone;

    public GameObject m_goDummyParent;

    /// <summary>
    /// 클릭된 클래스 버튼을 가져와서 효과를 주고 상세 랭킹을 요청한다
    /// </summary>
    private void OnClassSelected(GameObject targetClass)
    {
        if (!enableClick) return;
        enableClick = false;

        m_goDummyClassTarget = targetClass;
        ClassSelectedEffect();
        CupClassScrollItemTriger _itemTrigger = targetClass.GetComponent<CupClassScrollItemTriger>();
        // A non -1 number switches the back key to the detail path. Input stays gated until
        // ShowCupHistoryDetail runs.
        CupManager.instance.SelectCupHistoryNo = _itemTrigger.historyNum;
        CupManager.instance.RequestCupHistoryRank((int result, tellalix.protocol.player_cup_history_rank_table_info rankTable) =>
        {
            ShowCupHistoryDetail(result ,  rankTable);
        });
    }

    private void ClassSelectedEffect()
    {
        CupClassScrollItemManager _manager = m_goDummyClassTarget.GetComponent<CupClassScrollItemManager>();
        _manager.m_spSelectedLine.gameObject.SetActive(true);
    }

    /// <summary>
    /// Needs m_goDummyClassTarget to be set, so it is only meaningful after a class has been
    /// selected.
    /// </summary>
    private void ClassSelectedDeEffect()
    {
        CupClassScrollItemManager _manager = m_goDummyClassTarget.GetComponent<CupClassScrollItemManager>();
        _manager.m_spSelectedLine.gameObject.SetActive(false);
    }
    #endregion

    /// <summary>
    /// On success, the selected row is cloned under the dummy parent and the class list is hidden.
    /// The enter animation waits for the detail list's onListReady. On failure, a normal error
    /// popup opens instead.
    /// </summary>
    private void ShowCupHistoryDetail(int result, tellalix.protocol.player_cup_history_rank_table_info rankTable)
    {
        if(result == 1)
        {

            m_goDummyClassClone = NGUITools.AddChild(m_goDummyParent, m_goDummyClassTarget);
            m_goCupClassScrollView.SetActive(false);

            CupClassScrollItemManager _itemManager = m_goDummyClassClone.GetComponent<CupClassScrollItemManager>();
            _itemManager.SetSelectedHistoryState();

            m_goTopBackButtonMain.SetActive(false);
            m_goTopBackButtonDetail.SetActive(true);

            UICupDetailScrollManager _listManager = m_goCupDetailScrollView.transform.Find("Grid").GetComponent<UICupDetailScrollManager>();
            _listManager.onListReady += StartEnterAnimation;

            _listManager.ShowHistoryDetailRankList(rankTable);
        }
        else
        {
            ShowErrorResult(result, false);
        }

        // Reopened in both branches, while the enter tweens may still be running.
        enableClick = true;
    }

    private void StartEnterAnimation()
    {
        TweenPosition _tpDummyParent = m_goDummyParent.GetComponent<TweenPosition>();
        TweenPosition _tpDetailScrollView = m_goCupDetailScrollView.GetComponent<TweenPosition>();

        // Restores full alpha, because the exit animation fades the dummy parent to 0.
        m_goDummyParent.transform.GetComponent<UIWidget>().alpha = 1;

        _tpDetailScrollView.animationCurve = m_acDetailScrollViewOrgCurve;

        _tpDummyParent.delay = 0f;
        // PlayForward followed by ResetToBeginning restarts the tween from its start position
        // instead of resuming where it stopped.
        _tpDummyParent.PlayForward();
        _tpDummyParent.ResetToBeginning();

        // The detail list starts 0.3s after the cloned row.
        _tpDetailScrollView.delay = .3f;
        _tpDetailScrollView.PlayForward();
        _tpDetailScrollView.ResetToBeginning();

        // The last argument makes the handler one-shot, so repeated entries don't pile up
        // callbacks.
        EventDelegate.Add(_tpDetailScrollView.onFinished, ShowStartButton, true);
    }
    
    private void ShowStartButton()
    {
    }

    /// <summary>
    /// Reverses the enter animation. The detail list moves back at once, while the cloned row moves
    /// back and fades from 1 to 0 after a 0.3s delay. When the fade ends, one-shot cleanup runs.
    /// </summary>
    private void StartExitAnimation()
    {
        TweenPosition _tpDummyParent = m_goDummyParent.GetComponent<TweenPosition>();
        TweenPosition _tpDetailScrollView = m_goCupDetailScrollView.GetComponent<TweenPosition>();
        TweenAlpha _taDummyParent = m_goDummyParent.GetComponent<TweenAlpha>();

        _tpDummyParent.delay = .3f;
        _tpDummyParent.PlayReverse();
        _tpDummyParent.ResetToBeginning();       

        _tpDetailScrollView.delay = 0f;
        // The curve rises from 0 to 1 over time 0 to 0.3 and stays at 1 after its last key. Only
        // the first 30% of the tween's normalized progress therefore changes position.
        _tpDetailScrollView.animationCurve = AnimationCurve.Linear(0f, 0f, .3f, 1f);
        _tpDetailScrollView.PlayReverse();
        _tpDetailScrollView.ResetToBeginning();
        _taDummyParent.delay = 0.3f;
        _taDummyParent.from = 1f;
        _taDummyParent.to = 0f;
        _taDummyParent.PlayForward();
        _taDummyParent.ResetToBeginning();

        EventDelegate.Add(_taDummyParent.onFinished, DestroyDummyAndDetailItem, true);
    }

    /// <summary>
    /// Final step of the detail exit: reopens input and touch, removes the clone, shows the class
    /// list again and clears the detail rows.
    /// </summary>
    private void DestroyDummyAndDetailItem()
    {
        enableClick = true;
        MainMenuManager.EnableTouch(true);
        NGUITools.Destroy(m_goDummyClassClone);
        m_goDummyClassClone = null;
        m_goCupClassScrollView.SetActive(true);

        Transform _targetTr = m_goCupDetailScrollView.transform.Find("Grid");
        // The count is captured once and index 0 is taken on each pass. NGUITools.Destroy
        // unparents the object in play mode, so the next child moves to index 0.
        for (int i = 0, childCnt = _targetTr.childCount; i < childCnt; i++)
        {
            GameObject _target = _targetTr.GetChild(0).gameObject;
            NGUITools.Destroy(_target);
        }
    }

    private IEnumerator LoadUI(string bundleName, string assetName)
	{
		// Handlers are detached before loading, so this screen stops reacting to back-key, popup
		// and shop events. Touch is re-enabled because the button effects disabled it.
		RemovePopupDelegate();
        MainMenuManager.EnableTouch(true);
		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasCup, null, true));		
	}

	/// <summary>
	/// Reopens input and formats the localized ERROR_CODE text with resultCode. isBack picks the
	/// back-scene popup type over the normal one.
	/// </summary>
	public void ShowErrorResult(int resultCode , bool isBack)
	{
		enableClick = true;
		string title = Localization.Localize("ERROR_POPUP_TITLE");
        string message = string.Format(Localization.Localize("ERROR_CODE"), resultCode);
		
        if(isBack)
        {
            popupUIManager.OpenSinglePopup(title, message,
                 Localization.Localize("OK"), (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_BACK_SCENE);
        }
        else
        {
            popupUIManager.OpenSinglePopup(title, message,
                 Localization.Localize("OK"), (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_NORMAL);
        }
	}

}
