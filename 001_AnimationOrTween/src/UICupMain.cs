/*
 * Drives the challenge cup menu. After the cup atlas texture loads, it caches shared managers,
 * wires the buttons and popup delegates, requests cup data, then the rank summary, and only then
 * shows the class list. Choosing a class checks car grade and close time, offers a paid join
 * through a choose popup, and on success requests the class rank to open a detail view. That view
 * is built from a clone of the chosen item, with enter and exit tweens. The enableClick flag is
 * the shared input lock: button handlers set it false and a later callback, popup button or tween
 * end sets it true. CupManager.instance.SelectClassNo is -1 whenever no class is selected.
 */
using tellalix.protocol;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The transform.Find lookups below expect children named Scroll View_cupClassScrollView, Scroll
/// View_cupDetailScrollView, Panel_top, Panel_mid and Panel_bot, and each scroll view must hold a
/// child named Grid.
/// </summary>
public class UICupMain : MonoBehaviour
{

    /// <summary>
    /// 팝업 UI 매니져
    /// </summary>
    private PopupUIManager popupUIManager = null;

    //UEDIT: 상점 UI 매니져
    private static ShopUIManager shopUIManager = null;
    //! startButton 이중 터치 방지
    private bool enableClick = false;

    //! CUP class Scroll View
    private GameObject m_goCupClassScrollView;
    //! CUP detail Scroll View
    private GameObject m_goCupDetailScrollView;
    //! CUP detail Scroll View Original AnimationCurve
    private AnimationCurve m_acDetailScrollViewOrgCurve;
    //! CUP 상세 정보를 보여줄 때 필요한 더미 오브젝트
    private GameObject m_goDummyClassTarget;
    //! CUP 상세 정보를 보여줄 때 필요한 더미 오브젝트(의 clone)
    private GameObject m_goDummyClassClone;

    //! cup Atlas
    public UIAtlas atlasCup;
    //! Help 아이콘 참조
    public GameObject m_goHelp;
    //! CUP 상세 정보를 보여줄 때 더미 오브젝트의 부모를 담고 있는 게임 오브젝트
    public GameObject m_goDummyParent;
    //! STARTbutton 참조
    public GameObject m_goStartButton;
    //! STARTbutton Pressed 이미지 참조
    public UISprite m_spStartButton_Pressed;
    //! LAST RESULT button 참조
    public GameObject m_goLastResultButton;
    //! LAST RESULT button Pressed 이미지 참조
    public UISprite m_spLastResultButton_Pressed;
    //! 상단 BACK 버튼 참조 - 클래스 스크롤 뷰일 때
    public GameObject m_goTopBackButtonMain;
    //! 상단 BACK 버튼 Pressed 이미지 참조 - 클래스 스크롤 뷰일 때
    public UISprite m_spTopBackButtonMain_Pressed;
    //! 상단 BACK 버튼 참조 - 상세 스크롤 뷰일 때
    public GameObject m_goTopBackButtonDetail;
    //! 상단 BACK 버튼 Pressed 이미지 참조 - 상세 스크롤 뷰일 때
    public UISprite m_spTopBackButtonDetail_Pressed;
    //! Trophy Plus button Pressed 이미지 참조
    public UISprite m_spTrophyButton_Pressed;
    //! Trophy count
    public UILabel m_lbTrophyCnt;
    //! Coin count
    public UILabel m_lbCoinCnt;
    //! CUP의 SUB 타이틀 참조
    public UILabel m_lbTopSubTitle;
    //! CUP의 TITLE 타이틀 참조
    public UILabel m_lbTopTitle;


    /// <summary>
    /// Setup is deferred: InitInstance runs only after LoadAtlas has assigned the atlas texture.
    /// </summary>
    void Start() {
        StartCoroutine(LoadAtlas());
    }
    void OnBackKey() {
        // The back key is subscribed in AddPopupDelegate and is ignored while the lock is held.
        if (!enableClick)
            return;
        enableClick = false;
        // While the shop is open, the key releases the lock and does nothing else.
        if (shopUIManager.isOpenShop)
        {
            enableClick = true;
            return;
        }
        // With no class selected the key leaves for the main menu; otherwise it closes the detail
        // view directly, skipping the pressed-sprite effect the on-screen detail back button
        // plays.
        if (CupManager.instance.SelectClassNo == -1)
            StartCoroutine(LoadUI("UIMain", "Main"));
        else
            DetailBackButtonAction();
    }

    /// <summary>
    /// Because this field is static, it is fetched from DataManager once and reused by later
    /// instances of this menu; shopUIManager is cached the same way.
    /// </summary>
    static PlayerDataManager playerMgrInstance = null;
    void InitInstance() {

        // The lock starts held and is first released when loading ends in OnShowCupClassEnded or
        // on an error path.
        enableClick = false;
        m_goCupClassScrollView = transform.Find("Scroll View_cupClassScrollView").gameObject;
        // A depth of -10 keeps the hidden class list under other panels; OnShowCupClassEnded and
        // DestroyDummyAndDetailItem raise it to 5 when it is shown.
        m_goCupClassScrollView.GetComponent<UIPanel>().depth = -10;
        m_goCupDetailScrollView = transform.Find("Scroll View_cupDetailScrollView").gameObject;
        // The original curve is saved because StartExitAnimation replaces it with a linear curve,
        // and StartEnterAnimation puts this one back.
        m_acDetailScrollViewOrgCurve = m_goCupDetailScrollView.GetComponent<TweenPosition>().animationCurve;

        //initPopup
        if (popupUIManager == null) {
            // popupUIManager is an instance field, so each new instance of this menu looks the
            // popup panel up once.
            UIPanel popUIPanel = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
            popupUIManager = popUIPanel.GetComponent<PopupUIManager>();
        }

        if (playerMgrInstance == null)
            playerMgrInstance = DataManager.instance.playerManager;

        //UEDIT: init shopUI
        UIPanel shopUIPanel = GameObject.Find("Panel-Shop").GetComponent<UIPanel>();
        if (shopUIManager == null)
        {
            shopUIManager = shopUIPanel.GetComponent<ShopUIManager>();
        }

        // Order matters: the labels need playerMgrInstance, and AddPopupDelegate subscribes to
        // both popupUIManager and shopUIManager, so all three must be set first.
        InitPlayerValue();
        InitButtons();
        AddPopupDelegate();

        transform.Find("Panel_top").gameObject.SetActive(true);
        // This request starts the load chain OnCupData, then OnCupRankSummay, then
        // OnShowCupClassEnded.
        CupManager.instance.RequestGameCup(OnCupData);
    }

    /// <summary>
    /// A SelectClassNo other than -1 means the menu opens on an already chosen class, so the header
    /// starts in detail form: sub title shown, detail back button active, and the help icon placed
    /// after the sub title. Each button gets a new UIButtonMessage that calls the named method on
    /// this object, so those strings must match the method names below.
    /// </summary>
    void InitButtons()
    {
        // Help 아이콘 설정
        if (CupManager.instance.SelectClassNo == -1)
        {
            m_lbTopSubTitle.gameObject.SetActive(false);

            HelpIconEventThrow helpIonTrigger = m_goHelp.GetComponent<HelpIconEventThrow>();
            helpIonTrigger.helpTitle = UIHelp.HELP_TITLE.CUP_MAIN;
            helpIonTrigger.RefreshIconPosition(m_lbTopTitle);

            m_goTopBackButtonMain.SetActive(true);
            m_goTopBackButtonDetail.SetActive(false);
        }
        else
        {
            m_lbTopSubTitle.gameObject.SetActive(true);

            HelpIconEventThrow helpIonTrigger = m_goHelp.GetComponent<HelpIconEventThrow>();
            helpIonTrigger.helpTitle = UIHelp.HELP_TITLE.CUP_DETAIL;
            helpIonTrigger.RefreshIconPosition(m_lbTopSubTitle);

            m_goTopBackButtonMain.SetActive(false);
            m_goTopBackButtonDetail.SetActive(true);
        }

        // main BACK button 이벤트 설정
        UIButtonMessage mainBackButton = m_goTopBackButtonMain.AddComponent<UIButtonMessage>();
        mainBackButton.target = this.gameObject;
        mainBackButton.functionName = "OnMainBackButtonClicked";

        // detail BACK button 이벤트 설정
        UIButtonMessage detailBackButton = m_goTopBackButtonDetail.AddComponent<UIButtonMessage>();
        detailBackButton.target = this.gameObject;
        detailBackButton.functionName = "OnDetailBackButtonClicked";

        // LAST RESULT button 이벤트 설정
        UIButtonMessage lastResultButton = m_goLastResultButton.AddComponent<UIButtonMessage>();
        lastResultButton.target = this.gameObject;
        lastResultButton.functionName = "OnLastResultButtonClicked";

        // Start 버튼 이벤트 설정
        UIButtonMessage startButton = m_goStartButton.AddComponent<UIButtonMessage>();
        startButton.target = this.gameObject;
        startButton.functionName = "OnStartButtonClicked";
    }

    /// <summary>
    /// The coroutine waits for the texture before InitInstance, so no UI is wired while the atlas
    /// is still blank.
    /// </summary>
    IEnumerator LoadAtlas()
    {
        yield return StartCoroutine(LoadAtalsTexture(atlasCup, "UICupAtlas"));
        InitInstance();
        yield return null;
    }

    /// <summary>
    /// The asset bundle manager's callback assigns the loaded texture to the atlas material before
    /// this coroutine continues.
    /// </summary>
    IEnumerator LoadAtalsTexture(UIAtlas atlas, string fileName)
    {
        yield return StartCoroutine(AssetBundleManager.instance.LoadAtlasTexture
        ("UIAtlasTexture", fileName, (texture) =>
        {
            atlas.spriteMaterial.mainTexture = texture;
        }));
        yield return null;
    }

    /// <summary>
    /// On success the callback records cup numbers per class and then asks for the rank summary.
    /// Any other result ends the load chain here.
    /// </summary>
    void OnCupData(int result)
    {
        if (result == (int)CupManager.CupErrorCode.SUCCEED)
        {
            foreach (KeyValuePair<short, game_cup_class_info> classPair in CupManager.instance.CupClassInfo.GetClassTable())
            {
                int classKey = classPair.Key;
                foreach (KeyValuePair<short, game_cup_info> cupPair in classPair.Value.GetCupTable())
                {
                    int cupKey = cupPair.Key;

                    // 'Main' 리스트에 표시되지 않는 클래스는 스킵
                    int limitLv = 0;
                    // A class with no limit entry leaves limitLv at 0 and is never skipped. For
                    // example, with a limit of 10 and a player level of 7, every cup in that class
                    // is skipped.
                    CupManager.instance.LimitLv.TryGetValue(classKey, out limitLv);
                    int playerLevel = PlayerDataManager.instance.GetPlayerLevel();
                    if(playerLevel < limitLv) continue;

                    RankData.instance.SetRecentCupNo(classKey, cupKey);
                }
            }

            CupManager.instance.RequestCupRankSummary(OnCupRankSummay);
        }
        else
        {
            // An invalid cup number only releases the lock; no rank summary is requested, so the
            // bottom and middle panels stay hidden.
            if (result == (int)CupManager.CupErrorCode.ERROR_CODE_INVALID_CUP_NO)
            {
                enableClick = true;
                return;
            }
            // isBack set to true picks the POPUP_ERR_BACK_SCENE popup type instead of
            // POPUP_ERR_NORMAL.
            ShowErrorResult(result, true);
        }
    }

    void OnCupRankSummay(int result)
    {
        if (result == (int)CupManager.CupErrorCode.SUCCEED)
        {
            transform.Find("Panel_bot").gameObject.SetActive(true);
            transform.Find("Panel_mid").gameObject.SetActive(true);

            // The cup help is shown only once, because the tip flag is set right after its first
            // display.
            if (!RankData.instance.IsToolTipShow(RankData.ToolTipShow.TIP.CHALLENGE))
            {
                GameObject.Find("UI Root").GetComponent<MainMenuManager>().uiHelp.Show(UIHelp.HELP_TITLE.CUP_MAIN);
                RankData.instance.SetToolTipShow(RankData.ToolTipShow.TIP.CHALLENGE);
            }

            PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_CUP_ENTER);

            UICupClassScrollManager cupClassManager = m_goCupClassScrollView.transform.Find("Grid").GetComponent<UICupClassScrollManager>();
            // Setup continues in OnShowCupClassEnded when the grid's scroll manager raises
            // onShowCupClassEnd.
            cupClassManager.onShowCupClassEnd += OnShowCupClassEnded;
            cupClassManager.ShowCupClass();
        }
        else
        {
            ShowErrorResult(result, true);
            // DestroyBeforeMenu also runs on this failure path, as it does at the end of
            // OnShowCupClassEnded.
            LoadMenuManager.instance.DestroyBeforeMenu(atlasCup.name);
        }
    }

    void OnShowCupClassEnded()
    {
        // With no selection, the class list is shown and brought to depth 5. Otherwise the menu
        // reopened on a class, so the list stays hidden and the matching grid item is found by
        // classNum.
        if (CupManager.instance.SelectClassNo == -1)
        {
            m_goCupClassScrollView.SetActive(true);
            m_goCupClassScrollView.GetComponent<UIPanel>().depth = 5;
        }
        else
        {
            m_goLastResultButton.SetActive(false);
            m_goCupClassScrollView.SetActive(false);
            m_goCupClassScrollView.GetComponent<UIPanel>().depth = -10;

            GameObject gridObject = m_goCupClassScrollView.transform.Find("Grid").gameObject;
            int childCount = gridObject.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                GameObject child = gridObject.transform.GetChild(i).gameObject;
                CupClassScrollItemTriger classTrigger = child.GetComponent<CupClassScrollItemTriger>();
                if (classTrigger.classNum == CupManager.instance.SelectClassNo)
                {
                    // Reopening into a class requires it to be joined. A NOT_JOINED item gets
                    // popup 22, whose OK in OnOkBtn clears the selection and loads the main menu,
                    // and this path keeps the lock held.
                    if(classTrigger.state == CupClassScrollItemTriger.classState.NOT_JOINED)
                    {
                        enableClick = false;
                        popupUIManager.OpenSinglePopup(Localization.Localize("TITLE_CHALLENGE_CUP"),
                                            Localization.Localize("CUI_POPUP_INVALID_CUP_NO"),
                                            Localization.Localize("OK"), 22);
                        LoadMenuManager.instance.DestroyBeforeMenu(atlasCup.name);
                        return;
                    }
                    else
                    {
                        // OnClassSelected returns at once unless the lock is free, so the lock is
                        // released just before the call.
                        enableClick = true;
                        OnClassSelected(child);
                    }
                    break;
                }
            }
        }

        // This runs after either branch, except the NOT_JOINED popup, which returns early and
        // keeps its lock.
        enableClick = true;
        LoadMenuManager.instance.DestroyBeforeMenu(atlasCup.name);
    }

    void Update() { }

    #region GemShop Button

    /// <summary>
    /// OpenGemShop is also reached from OnOkBtn for popup 4, which frees the lock just before the
    /// call. The lock stays held until the shop raises shopBuyItemResult or shopCloseButtnClicked.
    /// </summary>
    public void OpenGemShop()
    {
        if (!enableClick)
            return;

        enableClick = false;
        shopUIManager.OpenTrophyShop();
    }

    #endregion

    #region Player Info

    // Player ui 세팅
    private void InitPlayerValue()
    {
        // The {0:n0} format adds group separators and no decimals; for example, 12345 shows as
        // 12,345 under an en-US culture.
        m_lbTrophyCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerGachaPoint()) + "";
        m_lbCoinCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
    }

    /// <summary>
    /// Same as InitPlayerValue, but public; OnJoin calls it to redraw the counters after a join has
    /// spent currency.
    /// </summary>
    public void RefreshPlayerInfo()
    {
        m_lbTrophyCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerGachaPoint()) + "";
        m_lbCoinCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
    }

    #endregion

    #region Popup Process

    /// <summary>
    /// This shop callback releases the lock taken by OpenGemShop or TrophyButtonEffect and redraws
    /// both counters.
    /// </summary>
    private void OnShopResult()
    {
        enableClick = true;
        m_lbTrophyCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerStar()) + "";
        m_lbCoinCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
    }

    private void ShopCloseButtonClicked()
    {
        m_lbTrophyCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerStar()) + "";
        m_lbCoinCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());

        enableClick = true;
    }

    /// <summary>
    /// Each += here has a matching -= in RemovePopupDelegate, which LoadUI and LoadSelectCarPanel
    /// call before another menu loads. A handler added here must also be removed there.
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
    #endregion


    #region popup
    /// <summary>
    /// Every OK releases the lock first. Popup type 1 follows a car grade failure, 22 an invalid or
    /// closed cup, 4 too few stars, and 3 too few coins; each clears SelectClassNo. Type 22 also
    /// loads the main menu, 4 opens the gem shop, and 15 reloads the cup menu.
    /// </summary>
    public void OnOkBtn(int popupType)
    {
        enableClick = true;

        if (popupType == 15)
        {
            CupManager.instance.SelectClassNo = -1;
            StartCoroutine(LoadUI("UICup", "UIChallengeCup"));
        }
        else if (popupType == 1)
        {
            CupManager.instance.SelectClassNo = -1;
        }
        else if (popupType == 22)
        {
            CupManager.instance.SelectClassNo = -1;
            StartCoroutine(LoadUI("UIMain", "Main"));
        }
        else if (popupType == 4)
        {
            CupManager.instance.SelectClassNo = -1;

            OpenGemShop();
        }
        else if (popupType == 3)
        {
            CupManager.instance.SelectClassNo = -1;
        }
    }

    void OnMainBackButtonClicked()
    {
        if (enableClick)
        {
            enableClick = false;
            StartCoroutine(MainBackButtonEffect());
        }
    }

    /// <summary>
    /// Touch stays disabled through the 0.3 s pressed sprite; LoadUI turns it back on as it leaves.
    /// </summary>
    IEnumerator MainBackButtonEffect()
    {
        MainMenuManager.EnableTouch(false);
        m_spTopBackButtonMain_Pressed.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        m_spTopBackButtonMain_Pressed.gameObject.SetActive(false);
       StartCoroutine(LoadUI("UIMain", "Main"));
    }

    void OnDetailBackButtonClicked()
    {
        if (enableClick)
        {
            enableClick = false;
            StartCoroutine(DetailBackButtonEffect());
        }
    }

    /// <summary>
    /// The pressed sprite shows for the first 0.3 s wait and the view closes after the second.
    /// Touch returns in DestroyDummyAndDetailItem once the exit tween ends.
    /// </summary>
    IEnumerator DetailBackButtonEffect()
    {
        MainMenuManager.EnableTouch(false);
        m_spTopBackButtonDetail_Pressed.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        m_spTopBackButtonDetail_Pressed.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        DetailBackButtonAction();
    }

    /// <summary>
    /// This is shared by the back key and the detail back button. It resets the header to list
    /// form, clears the selection and starts the exit tween, and the lock stays held until
    /// DestroyDummyAndDetailItem. ClassSelectedDeEffect needs m_goDummyClassTarget to be set, which
    /// OnClassSelected does.
    /// </summary>
    void DetailBackButtonAction()
    {
        m_goTopBackButtonMain.SetActive(true);
        m_goTopBackButtonDetail.SetActive(false);
        m_lbTopSubTitle.gameObject.SetActive(false);

        CupManager.instance.SelectClassNo = -1;
        StartExitAnimation();
        ClassSelectedDeEffect();
        m_goStartButton.SetActive(false);

        HelpIconEventThrow helpIonTrigger = m_goHelp.GetComponent<HelpIconEventThrow>();
        helpIonTrigger.helpTitle = UIHelp.HELP_TITLE.CUP_MAIN;
        helpIonTrigger.RefreshIconPosition(m_lbTopTitle);
    }

    void OnLastResultButtonClicked()
    {
        if (enableClick)
        {
            enableClick = false;
            StartCoroutine(LastResultButtonEffect());
        }
    }

    /// <summary>
    /// The lock is not released here, because leaving for the history menu replaces this one.
    /// </summary>
    IEnumerator LastResultButtonEffect()
    {
        m_spLastResultButton_Pressed.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        m_spLastResultButton_Pressed.gameObject.SetActive(false);

        StartCoroutine(LoadUI("UICup", "UIChallengeCupHistory"));
    }

    void OnTrophyButtonClicked()
    {
        if (enableClick)
        {
            enableClick = false;
            StartCoroutine(TrophyButtonEffect());
        }
    }

    /// <summary>
    /// The lock is released later by OnShopResult or ShopCloseButtonClicked when the shop reports
    /// back.
    /// </summary>
    IEnumerator TrophyButtonEffect()
    {
        m_spTrophyButton_Pressed.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        m_spTrophyButton_Pressed.gameObject.SetActive(false);

        shopUIManager.OpenTrophyShop();
    }

    void OnStartButtonClicked()
    {
        if (enableClick)
        {
            enableClick = false;
            StartCoroutine(StartButtonEffect());
        }
    }

    /// <summary>
    /// After the pressed sprite, the garage menu is loaded in challenge race mode by
    /// LoadSelectCarPanel.
    /// </summary>
    IEnumerator StartButtonEffect()
    {
        m_spStartButton_Pressed.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        m_spStartButton_Pressed.gameObject.SetActive(false);

        StartCoroutine(LoadSelectCarPanel());
    }

    /// <summary>
    /// The left button is Cancel on join popup 12 from CheckAndJoin: it hides the selection line
    /// and clears SelectClassNo.
    /// </summary>
    public void OnLeftBtn(int popupType)
    {
        enableClick = true;
        if (popupType == 12)
        {
            CupManager.instance.SelectClassNo = -1;
            ClassSelectedDeEffect();
        }
    }

    public void OnRightBtn(int popupType)
    {
        // The right button is OK on join popup 12. A cost type of 314 is checked against stars and
        // 315 against coins, and any other type goes straight to the join request. For example, a
        // cost of 500 with 300 stars opens popup 4 instead of joining.
        if (popupType == 12)
        {
            CupClassScrollItemTriger classScriptTriger = m_goDummyClassTarget.GetComponent<CupClassScrollItemTriger>();
            int costOfJoin = classScriptTriger.classCost;
            if(classScriptTriger.classCostType == 314)
            {
                if(costOfJoin > PlayerDataManager.instance.GetPlayerStar())
                {
                    enableClick = false;
                    ClassSelectedDeEffect();
                    popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_INSUFFICIENT_GEM_TITLE"),
                        Localization.Localize("POPUP_INSUFFICIENT_GEM_DESC"),
                        Localization.Localize("BTN_BUY_GEM"), 4);
                    return;
                }
            }
            else if(classScriptTriger.classCostType == 315)
            {
                if(costOfJoin > PlayerDataManager.instance.GetPlayerCoin())
                {
                    enableClick = false;
                    ClassSelectedDeEffect();
                    popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_INSUFFICIENT_GEM_TITLE"),
                        Localization.Localize("POPUP_INSUFFICIENT_COIN_DESC"),
                        Localization.Localize("OK"), 3);
                    return;
                }
            }

            // The lock stays held through the request; ShowStartButton or an error path in OnJoin
            // or ShowCupDetail releases it.
            CupManager.instance.RequestCupJoin(OnJoin);
        }
        else
        {
            enableClick = true;
        }
    }

    /// <summary>
    /// On success the item is switched to JOINED locally so the list shows it at once, and then the
    /// class rank is requested to open the detail view.
    /// </summary>
    public void OnJoin(int result)
    {
        if (result == (int)CupManager.CupErrorCode.SUCCEED)
        {
            WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.PAY);

            //UEDIT--플레이어 정보 갱신
            RefreshPlayerInfo();

            //UEDIT--버튼 이미지 갱신
            CupClassScrollItemTriger classScriptTriger = m_goDummyClassTarget.GetComponent<CupClassScrollItemTriger>();

            if(classScriptTriger.state == CupClassScrollItemTriger.classState.NOT_JOINED)
            {
                classScriptTriger.state = CupClassScrollItemTriger.classState.JOINED;
                CupClassScrollItemManager classScriptManager = m_goDummyClassTarget.GetComponent<CupClassScrollItemManager>();
                classScriptManager.SetJoinedState();
            }

            CupManager.instance.RequestCupClassRank(ShowCupDetail);
        }
        else if (result == (int)CupManager.CupErrorCode.ERROR_CODE_INVALID_CUP_NO)
        {
            // The lock stays held until popup 22 is answered; its OK loads the main menu.
            enableClick = false;
            ClassSelectedDeEffect();
            popupUIManager.OpenSinglePopup(Localization.Localize("TITLE_CHALLENGE_CUP"),
                                            Localization.Localize("CUI_POPUP_INVALID_CUP_NO"),
                                            Localization.Localize("OK"), 22);
        }
        else
        {
            ClassSelectedDeEffect();
            // ShowErrorResult releases the lock and uses the normal error popup, so the player
            // stays in this menu.
            ShowErrorResult(result, false);
        }
    }

    /// <summary>
    /// Closing either popup releases the lock; closing join popup 12 also hides the selection line.
    /// </summary>
    public void OnCloseBtn(int popupType)
    {
        enableClick = true;

        if (popupType == 12)
        {
            CupManager.instance.SelectClassNo = -1;
            ClassSelectedDeEffect();
        }
        else if (popupType == 22)
        {
            CupManager.instance.SelectClassNo = -1;
        }
    }
    #endregion

    #region class selected



    /// <summary>
    /// The guard and lock stop a second tap from starting another selection. m_goDummyClassTarget
    /// is set before any effect call because ClassSelectedEffect and ClassSelectedDeEffect read it.
    /// </summary>
    void OnClassSelected(GameObject targetClass)
    {
        if (!enableClick)
            return;
        enableClick = false;

        m_goDummyClassTarget = targetClass;
        ClassSelectedEffect();

        CupClassScrollItemTriger classScriptTriger = targetClass.GetComponent<CupClassScrollItemTriger>();
        CupManager.instance.SelectClassNo = classScriptTriger.classNum;

        // The car grade check runs before the state switch, so even a joined class cannot be
        // entered without a qualifying car.
        if(!CupManager.instance.IsCarGradeLimitPassed(classScriptTriger.limitCarGrade))
        {
            enableClick = false;
            ClassSelectedDeEffect();

            popupUIManager.OpenSinglePopup(Localization.Localize("TITLE_CHALLENGE_CUP"),
                string.Format(Localization.Localize("LABEL_EMPTY_CAR"), classScriptTriger.limitCarGrade),
                Localization.Localize("OK"), 1);
            return;
        }

        // LOCKED items get no action. NOT_JOINED items lead to the join popup, and JOINED items go
        // straight to the rank request.
        switch (classScriptTriger.state)
        {
            case CupClassScrollItemTriger.classState.LOCKED:
                break;
            case CupClassScrollItemTriger.classState.NOT_JOINED:
                CheckAndJoin(classScriptTriger);
                break;
            case CupClassScrollItemTriger.classState.JOINED:
                CheckAndEnter(classScriptTriger);
                break;
            default:
                break;
        }
    }

    void ClassSelectedEffect()
    {
        CupClassScrollItemManager classScriptManager = m_goDummyClassTarget.GetComponent<CupClassScrollItemManager>();
        classScriptManager.m_spSelectedLine.gameObject.SetActive(true);
    }

    /// <summary>
    /// This also clears SelectClassNo, so every deselect path leaves the menu in list mode.
    /// </summary>
    void ClassSelectedDeEffect()
    {
        CupClassScrollItemManager classScriptManager = m_goDummyClassTarget.GetComponent<CupClassScrollItemManager>();
        classScriptManager.m_spSelectedLine.gameObject.SetActive(false);

        CupManager.instance.SelectClassNo = -1;
    }

    /// <summary>
    /// It returns false and opens popup 22 when the cup has closed, and the caller then does
    /// nothing further.
    /// </summary>
    bool CheckCloseTime(int closeTime)
    {
        if (CupManager.instance.IsCupClosed(closeTime))
        {
            enableClick = false;
            ClassSelectedDeEffect();
            popupUIManager.OpenSinglePopup(Localization.Localize("TITLE_CHALLENGE_CUP"),
                                            Localization.Localize("CUI_POPUP_INVALID_CUP_NO"),
                                            Localization.Localize("OK"), 22);
            return false;
        }

        return true;
    }

    void CheckAndEnter(CupClassScrollItemTriger triger)
    {
        // 참가 or 상세정보
        if (CheckCloseTime(triger.classCloseTime))
            CupManager.instance.RequestCupClassRank(ShowCupDetail);
        else
        {
        }
    }

    /// <summary>
    /// The chosen item is cloned under m_goDummyParent so the detail view can show it while the
    /// list is hidden. The clone gets the selected-state display with the class close time.
    /// </summary>
    void ShowCupDetail(int result, player_cup_class_rank_table_info rankTable)
    {
        if (result == (int)CupManager.CupErrorCode.SUCCEED)
        {
            m_goCupClassScrollView.SetActive(false);
            m_goCupClassScrollView.GetComponent<UIPanel>().depth = -10;

            // 더미 클래스오브젝트를 복사한다(ClassSelectedEffect 적용한 상태로)
            m_goDummyClassClone = NGUITools.AddChild(m_goDummyParent, m_goDummyClassTarget);
            CupClassScrollItemManager classInDetailScript = m_goDummyClassClone.GetComponent<CupClassScrollItemManager>();
            m_goDummyClassClone.SetActive(false);

            // 끝 으로 이어지는 시간스트링을 셋해준다
            CupClassScrollItemTriger lastCupClassScript = m_goDummyClassTarget.GetComponent<CupClassScrollItemTriger>();
            classInDetailScript.SetSelectedState(lastCupClassScript.classCloseTime);

            m_goDummyClassClone.SetActive(true);

            // GUI 변경 적용
            m_goTopBackButtonMain.SetActive(false);
            m_goTopBackButtonDetail.SetActive(true);
            Vector3 subTitlePos = m_lbTopSubTitle.transform.localPosition;
            // The sub title sits 10 units right of the title's end. For example, a title at x =
            // -200 with width 150 puts it at x = -40.
            subTitlePos.x = m_lbTopTitle.transform.localPosition.x + m_lbTopTitle.width + 10;
            m_lbTopSubTitle.transform.localPosition = subTitlePos;
            m_lbTopSubTitle.gameObject.SetActive(true);

            HelpIconEventThrow helpIonTrigger = m_goHelp.GetComponent<HelpIconEventThrow>();
            helpIonTrigger.helpTitle = UIHelp.HELP_TITLE.CUP_DETAIL;
            helpIonTrigger.RefreshIconPosition(m_lbTopSubTitle);

            UICupDetailScrollManager cupDetailManager = m_goCupDetailScrollView.transform.Find("Grid").GetComponent<UICupDetailScrollManager>();
            // StartEnterAnimation runs when the detail grid raises onListReady after it builds the
            // rank list.
            cupDetailManager.onListReady += StartEnterAnimation;
            cupDetailManager.ShowDetailRankList(rankTable);

            m_goLastResultButton.SetActive(false);

            PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_CUP_JOIN);
        }
        else
        {
            ClassSelectedDeEffect();
            ShowErrorResult(result, false);
        }
    }

    /// <summary>
    /// The dummy's alpha is restored to 1 because the exit tween fades it to 0.
    /// </summary>
    void StartEnterAnimation()
    {
        TweenPosition tpDummy = m_goDummyParent.GetComponent<TweenPosition>();
        TweenPosition tpDetailScrollView = m_goCupDetailScrollView.GetComponent<TweenPosition>();

        m_goDummyParent.transform.GetComponent<UISprite>().alpha = 1f;

        // The saved curve is restored here because StartExitAnimation left the linear one in
        // place.
        tpDetailScrollView.animationCurve = m_acDetailScrollViewOrgCurve;

        tpDummy.delay = 0.0f;
        tpDummy.PlayForward();
        // Each tween is reset to its start after PlayForward, so it replays from the beginning
        // even if it ran before.
        tpDummy.ResetToBeginning();

        // The detail list starts 0.3 s after the dummy item.
        tpDetailScrollView.delay = 0.3f;
        tpDetailScrollView.PlayForward();
        tpDetailScrollView.ResetToBeginning();

        // With the last argument set to true, the handler is removed after it fires once, so
        // repeated visits to the detail view do not stack calls.
        EventDelegate.Add(tpDetailScrollView.onFinished, ShowStartButton, true);
    }

    void ShowStartButton()
    {
        enableClick = true;
        m_goStartButton.SetActive(true);
    }

    /// <summary>
    /// The enter tweens run in reverse here, with the delays swapped: the detail list moves first
    /// and the dummy follows 0.3 s later while fading from 1 to 0.
    /// </summary>
    void StartExitAnimation()
    {
        TweenPosition tpDummy = m_goDummyParent.GetComponent<TweenPosition>();
        TweenPosition tpDetailScrollView = m_goCupDetailScrollView.GetComponent<TweenPosition>();

        TweenAlpha taDummy = m_goDummyParent.transform.GetComponent<TweenAlpha>();

        tpDummy.delay = 0.3f;
        tpDummy.PlayReverse();
        tpDummy.ResetToBeginning();

        tpDetailScrollView.delay = 0.0f;
        tpDetailScrollView.animationCurve = AnimationCurve.Linear(0.0f, 0.0f, 0.3f, 1.0f);
        tpDetailScrollView.PlayReverse();
        tpDetailScrollView.ResetToBeginning();

        taDummy.delay = 0.3f;
        taDummy.from = 1f;
        taDummy.to = 0f;
        taDummy.PlayForward();
        taDummy.ResetToBeginning();

        // The fade's end, not the position tweens, triggers cleanup; the handler runs once.
        EventDelegate.Add(taDummy.onFinished, DestroyDummyAndDetailItem, true);
    }

    /// <summary>
    /// This runs only at the end of the exit fade. It frees the lock and touch, shows the last
    /// result button, destroys the clone and brings the class list back at depth 5.
    /// </summary>
    void DestroyDummyAndDetailItem()
    {
        enableClick = true;
        MainMenuManager.EnableTouch(true);

        m_goLastResultButton.SetActive(true);

        NGUITools.Destroy(m_goDummyClassClone);
        m_goDummyClassClone = null;

        m_goCupClassScrollView.SetActive(true);
        m_goCupClassScrollView.GetComponent<UIPanel>().depth = 5;
        Transform tfGrid = m_goCupDetailScrollView.transform.Find("Grid");
        int cnt = tfGrid.childCount;
        // The child count is read once, and the first child is destroyed that many times.
        for(int i=0; i<cnt; i++)
        {
            GameObject go = tfGrid.GetChild(0).gameObject;
            NGUITools.Destroy(go);
        }
    }

    /// <summary>
    /// Before the join popup opens, the lock is held and the message gets the cost unit, the cost
    /// and the required car grade. The answer is handled by OnLeftBtn, OnRightBtn or OnCloseBtn for
    /// type 12.
    /// </summary>
    void CheckAndJoin(CupClassScrollItemTriger triger)
    {
        if (CheckCloseTime(triger.classCloseTime))
        {
            int unitCost = triger.classCost;
            enableClick = false;
            // Cost type 314 is labelled TROPHY and every other type COIN.
            string unitStr = triger.classCostType == 314 ? Localization.Localize("TROPHY") : Localization.Localize("COIN");
            string explain = string.Format(Localization.Localize("CUI_POPUP_JOIN_EXPLAIN"), unitStr, unitCost, triger.limitCarGrade);
            popupUIManager.OpenChoosePopup(Localization.Localize("TITLE_CHALLENGE_CUP"),
                            explain, Localization.Localize("CANCEL"), Localization.Localize("OK"), 12);
        }
    }
    #endregion

    // Load UI Sequence
    // 환경에 따라 ab 불러오기
    // shader 변경
    // component 초기화
    IEnumerator LoadUI(string bundleName, string assetName)
    {
        // Delegates are detached before the load so shared managers stop calling this menu; touch
        // disabled by a back button effect is turned on again.
        RemovePopupDelegate();
        MainMenuManager.EnableTouch(true);
        yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasCup, null, true));
    }

    IEnumerator LoadSelectCarPanel()
    {
        // The race mode is set before the garage loads.
        GameManager.raceMode = GameManager.RaceMode.RACE_CHALLENGE;
        GameManager.isGarageMode = false;

        RemovePopupDelegate();
        yield return StartCoroutine(LoadMenuManager.instance.LoadUI("UIDualGarage", "DualGarage", gameObject, atlasCup, null, true));
    }

    /// <summary>
    /// This releases the lock, then shows the error code through the localized ERROR_CODE format.
    /// </summary>
    public void ShowErrorResult(int resultCode, bool isBack)
    {
        enableClick = true;

        string popupTitle = Localization.Localize("ERROR_POPUP_TITLE");
        string popupDesc = string.Format(Localization.Localize("ERROR_CODE"), resultCode);

        if(isBack)
            popupUIManager.OpenSinglePopup(popupTitle, popupDesc, Localization.Localize("OK"), (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_BACK_SCENE);
        else
            popupUIManager.OpenSinglePopup(popupTitle, popupDesc, Localization.Localize("OK"), (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_NORMAL);
    }
}
