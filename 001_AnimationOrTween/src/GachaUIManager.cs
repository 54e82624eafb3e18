/*
 * Runs the gacha screen of a Unity/NGUI car game. It loads the gacha atlas, asks GachaDataManager
 * for the gacha list, shows one gacha tab at a time and requests draws. It then plays the reveal
 * animation chain and offers the build, over-limit, catalogue and coin-shop flows. Server replies
 * arrive through the events attached in AddAllDelegate, and most of them move the screen to a new
 * GachaState. Input is serialized by mIsEnableKey: entry points return while it is false and clear
 * it before starting work, and a reply handler, popup button or animation end sets it again.
 * Animation steps hand off through GachaAnimationHandler events, Invoke timers and end-of-frame
 * coroutines, and the isRun* flags make a skip and a natural finish run their cleanup only once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Gacha UI Manager
/// </summary>
public class GachaUIManager : MonoBehaviour
{
    /// <summary>
    /// Screen modes read by BackEvent to decide what the back key does. The three *_ANIM states
    /// send it to SkipAnimation. WaitDisable also checks the state so that the build and over-limit
    /// flows do not replay the draw reveal.
    /// </summary>
    private enum GachaState
    {
        /// <summary>
        /// Held from creation until ShowGachaDetail first runs, and set again when leaving the
        /// screen, so a back key during loading or exit is ignored.
        /// </summary>
        STATE_NONE = 0,
        STATE_GACHA_MAIN,
        /// <summary>
        /// Set by StartGachaAnimation while the curtain and reveal animations run.
        /// </summary>
        STATE_GACHA_ANIM,
        /// <summary>
        /// Set by ShowBuildCarResult for the build white flash and shine sequence; EndWhiteEffect
        /// starts the shine only in this state.
        /// </summary>
        STATE_GACHA_MAKE_ANIM,
        /// <summary>
        /// Set by ShowOverLimitCarResult; ReverseWhiteEffect and EndWhiteEffect take their
        /// unique-mark branches in this state.
        /// </summary>
        STATE_GACHA_OVERLIMIT_ANIM,
        /// <summary>
        /// Result shows a card of which neither variant was owned; the back key confirms it through
        /// ConfirmNewGachaResult, which switches to the existing-card buttons.
        /// </summary>
        STATE_GACHA_NEW_CARD,
        /// <summary>
        /// Result shows an owned card or a built one; the back key closes the result and returns to
        /// the main view.
        /// </summary>
        STATE_GACHA_EXIST_CARD,
        /// <summary>
        /// Entered by ShowCatalogue; the back key tears the list down and restores the gacha view.
        /// </summary>
        STATE_GACHA_CATALOGUE,
        /// <summary>
        /// Entered by ShowCoinShopList and by WaitDisable3 after a coin-shop build; the back key
        /// leaves the shop and clears its new badge.
        /// </summary>
        STATE_GACHA_COIN_SHOP,
    };

    /// <summary>
    /// Manager references are static, so they are shared by every instance of this screen;
    /// InitInstance only fills those still null.
    /// </summary>
    private static GarageDataManager garageDataManager = null;
    private static GachaDataManager gachaDataManager = null;
    private static ShopUIManager shopUIManager = null;
    private static PopupUIManager popupUIManager = null;
    /// <summary>
    /// Filled only when an object named DualGarage(Clone) exists at startup; ResumeGarageUI sets it
    /// back to null so the next instance searches again.
    /// </summary>
    private static GarageUIManager garageUIManager = null;
    /// <summary>
    /// Same rule as the garage reference, for an object named MissionStage(Clone);
    /// ResumeMissionStage clears it.
    /// </summary>
    private static UIMissionStage uiMissionStage = null;
    private static CrewDataManager crewDataManager = null;
    private static PlayerDataManager playerDataManager = null;

    // メカニック情報
    private tellalix.protocol.game_crew_level_stat_info mEngineerStateInfo = null;

    /// <summary>
    /// Its sprite material gets its texture in LoadAtalsTexture at start, and the texture is
    /// unloaded again when the screen returns to the garage or mission stage.
    /// </summary>
    public UIAtlas AtlasGacha = null;

    public UIPanel panelGacha = null;
    public UIPanel panelCatalogueScrollView = null;
    public UIPanel panelCoinShopScrollView = null;
    public UIPanel panelCatalogue = null;
    public UIPanel panelCoinShop = null;
    public UIPanel panelSorting = null;

    /// <summary>
    /// UI objects
    /// </summary>
    public GameObject[] gachaObject = null;
    /// <summary>
    /// Tab toggles, one per gacha: toggle i belongs to gacha index i + 1, which is why
    /// ChangeToggleState and InitToggleState compare against mGachaIndex - 1.
    /// </summary>
    public UIToggle[] toggleGacha = null;
    public UILabel labelGachaPoint = null;
    public UILabel labelTrophyCount = null;
    public UILabel labelCloverCount = null;

    public UIPanel panelTutorial = null;
    public GameObject[] tutorialCharacter = null;
    public GameObject[] tutorialObject = null;
    public UILabel labelTutorial = null;

    /// <summary>
    /// Card number of the latest draw, coin purchase or build. The last decimal digit selects the
    /// variant and the rest identifies the car, as ShowGachaCard computes.
    /// </summary>
    private int mResultCardNo = 0;
    /// <summary>
    /// Input lock shared by nearly every public entry point: they return while it is false, clear
    /// it before starting work, and the matching completion handler sets it again.
    /// </summary>
    private bool mIsEnableKey = false;
    /// <summary>
    /// Index of the selected gacha. It is the key into gachaTableDictionary and the index into
    /// gachaObject, and minus one it is the toggle index; 0 means none selected. InitGachaUIManager
    /// starts it at 1 so the first tab opens.
    /// </summary>
    private short mGachaIndex = 0;

    // Catalog and Sorting
    GachaScrollList gachaScrollList = null;
    /// <summary>
    /// Both scroll lists are the GachaScrollList on the Grid child of their scroll-view panels,
    /// looked up once in InitInstance.
    /// </summary>
    GachaScrollList coinShopScrollList = null;

    // Lucky
    public GameObject luckyObject = null;
    /// <summary>
    /// Shown by ShowGachaDetail only when the gacha requires clovers and the player holds enough of
    /// them.
    /// </summary>
    public GameObject cloverObject = null;
    /// <summary>
    /// Seven lucky-point icons, indexed 0 to 6 by RefreshLuckyPoint and ShowDiamondEffect; each
    /// needs a Shine child carrying a TweenAlpha.
    /// </summary>
    public UISprite[] luckyIcon = null;

    /// <summary>
    /// Current screen mode; see GachaState for how BackEvent and WaitDisable use it.
    /// </summary>
    private GachaState mGachaState = GachaState.STATE_NONE;

    // Miscellaneous Gacha Animation
    public bool isNewCoinShop = false;
    /// <summary>
    /// Badge on the coin-shop button, visible while GachaDataManager.isCoinShopNeedNewBtn is true.
    /// </summary>
    public GameObject newCoinIcon = null;
    public UISprite tutorialDimBG = null;

    // Tutorial Info
    private bool mIsTutorialEnableKey = false;
    /// <summary>
    /// The flag above is set when a tutorial line waits for a real button press (StartGacha,
    /// StartBuildCar or BackEvent), and it blocks further lines meanwhile. mIsTutorialSkip marks
    /// that the current line's text is fully shown, and mIsTutorialComplete that its step actions
    /// have run.
    /// </summary>
    private bool mIsTutorialSkip = false;
    private bool mIsTutorialComplete = true;
    /// <summary>
    /// Localized text of the current tutorial line, shown in full by LoadString or
    /// SkipTutorialComment.
    /// </summary>
    private string fullComment = string.Empty;

    // CarInfoFilter
    private List<int> filterList = new List<int>();
    /// <summary>
    /// The list above holds the selected grades 1 to 5 and this one the car types 1 to 4. Both
    /// start with every value, are rebuilt by SaveCarSorting, and are passed to GetCarList for the
    /// catalogue.
    /// </summary>
    private List<int> specList = new List<int>();

    public UIButton btnCatalogue;

    // Lucky Info
    private int mCurLuckyPoint = 0;

    // Gacha Info
    tellalix.protocol.game_gacha_info mGachaInfo = null;

    // Diamond Effect
    private int diamondEffectIdx = 0;

    /// <summary>
    /// Gacha Effect
    /// </summary>
    public UIPanel panelGachaEffect = null;
    /// <summary>
    /// Camera 0 draws the curtain reveal and camera 1 the high-grade and build shine. A depth of 1
    /// brings one forward and -1 sends it back.
    /// </summary>
    public Camera[] effectCarmera = null;
    public GameObject labelStart = null;
    /// <summary>
    /// Effect layers addressed by fixed index as used here: 0 reveal root, 1 white flash, 2 card
    /// face, 3 lower-grade star dust, 4 shine animation, 5 existing-card buttons, 6 new-card
    /// buttons, 7 card details, 8 build and over-limit card, 9 background flash for grades above 3,
    /// 10 coin-shop result buttons.
    /// </summary>
    public GameObject[] uiEffectObj = null;
    /// <summary>
    /// Background stars; StartGachaAnimation activates as many as the card's grade.
    /// </summary>
    public GameObject[] carGradeObj = null;
    public ParticleSystem particleObj = null;
    public ParticleSystem[] starParticleObj = null;
    public ParticleSystem[] shineParticleObj = null;
    public UITexture targetCarTexture = null;
    /// <summary>
    /// The high-card animation is played both for diamond-grade reveals and for the build shine in
    /// StartShineEffect.
    /// </summary>
    public Animation gachaAnimation = null;
    public Animation gachaShineAnimation = null;
    public Animation gachaHighCardAnimation = null;

    /// <summary>
    /// Handlers are fetched lazily from their Animation objects and stay subscribed for one step
    /// only. Each finish method unsubscribes and nulls its handler, so the next run starts with no
    /// leftover subscriptions. The make-card handler reads the same component as the high-card one.
    /// </summary>
    private GachaAnimationHandler gachaHandler = null;
    private GachaAnimationHandler gachaShineHandler = null;
    private GachaAnimationHandler gachaHighCardHandler = null;
    private GachaAnimationHandler gachaMakeCardHandler = null;
    /// <summary>
    /// The isRun flags mark which animation step is live. SkipAnimation tests them in order to pick
    /// the step to cut, and each finish method returns early once its flag is clear, so a skip
    /// followed by the natural stop event runs the cleanup once.
    /// </summary>
    private bool isRunGachaAni = false;
    private bool isRunEtcAni = false;
    /// <summary>
    /// Set for grades above 3 so that GachaShineAnimationFinish plays the second pair of curtains
    /// once before the alpha animation.
    /// </summary>
    private bool isOpenGoldCurtain = false;

    // Gacha Animation
    public Animation[] curtainAnimation = null;
    public UITexture[] gachaAniBGTexture = null;
    private bool isRunGachaShineAni = false;

    /// <summary>
    /// Multiplier for the top-speed label; it stays 1 unless the settings select miles per hour, in
    /// which case Start sets the km-to-mile factor.
    /// </summary>
    private float kpm_to_mph = 1f;

    // Result Car Info
    public UISprite[] carTypeIcon = null;
    public UISlider[] sliderCarInfo = null;
    public UILabel[] labelCarInfo = null;

    // Build
    private bool mIsNewCard = false;
    /// <summary>
    /// Result panels for a plain owned card and for one that can be over-limited; ShowExistCardBtn
    /// shows exactly one of them.
    /// </summary>
    public GameObject objNormalGetCard = null;
    public GameObject objOverLimitGetCard = null;
    public UIButton btnAgain = null;

    // Limit Part
    private int mOverLimitCost = 0;
    /// <summary>
    /// The field above holds the cost returned by IsEnableOverLimit, -1 when over-limit is not
    /// possible. mTargetCarNo is the owned variant chosen by OverLimitCar and used by
    /// StartOverLimit and ShowOverLimitCarResult.
    /// </summary>
    private int mTargetCarNo = 0;
    /// <summary>
    /// Server flag from the over-limit reply; it picks the special or normal variant shown
    /// afterwards.
    /// </summary>
    private bool mIsUniqueCard = false;

    /// <summary>
    /// Two white flash sprites: index 0 fades in and index 1 fades out, driven by StartWhiteEffect,
    /// ReverseWhiteEffect and EndWhiteEffect.
    /// </summary>
    public UISprite[] buildEffect = null;
    /// <summary>
    /// Wing mark on the build card: index 0 is shown statically after a build, and index 1 is
    /// scaled and faded in after an over-limit.
    /// </summary>
    public UISprite[] uniqueIconEffect = null;

    // Catalogue
    public UILabel labelCatalogueTitle = null;

    // Coin Shop
    public UILabel labelCoinShopGold = null;
    /// <summary>
    /// Holds the CarDetailInfoScrollItemTrigger whose carNo and carLv describe the selected
    /// coin-shop card; 0 means none.
    /// </summary>
    public GameObject selectCardInfoObj = null;
    /// <summary>
    /// Coin-shop buttons: index 1 is the buy button and follows the isEnableBuy value of the
    /// selected entry.
    /// </summary>
    public UIButton[] btnCoinShop = null;
    /// <summary>
    /// Selected coin-shop card, its price and its list index, stored by SelectCardInShop and sent
    /// by PurchaseCard.
    /// </summary>
    private int mCoinShopCardNo = 0;
    private int mCoinShopCardPrice = 0;
    private bool mIsEnableBuy = false;
    private int mSelectCoinShopIndex = 0;
    /// <summary>
    /// True while a coin-shop purchase result is on screen, so that WaitDisable3 returns to the
    /// coin-shop buttons instead of the gacha result buttons after a build.
    /// </summary>
    private bool mIsOpenCoinShopEffect = false;
    /// <summary>
    /// Four coin-shop result buttons; PurchaseCoinShopResult and WaitDisable3 choose which are
    /// visible.
    /// </summary>
    public UIButton[] coinResultBtn = null;

    /// <summary>
    /// Initialisation waits inside LoadAtlas for the atlas texture, so nothing else on this screen
    /// is set up before that load finishes.
    /// </summary>
    void Start()
    {
        StartCoroutine(LoadAtlas());

        // Only the speed label uses this factor; the speed slider keeps the raw scale.
        if(GameSettings.instance.MPH == true)
        {
            kpm_to_mph = 0.62137f;
        }
    }

    /// <summary>
    /// The atlas texture must be in place before InitGachaUIManager, because the gacha widgets
    /// render from that material.
    /// </summary>
    IEnumerator LoadAtlas()
    {
        yield return StartCoroutine(LoadAtalsTexture(AtlasGacha, "GachaAtlas"));

        InitGachaUIManager();

        yield return null;
    }

    /// <summary>
    /// Loads the named texture from the UIAtlasTexture bundle and assigns it in the callback once
    /// it arrives.
    /// </summary>
    IEnumerator LoadAtalsTexture(UIAtlas atlas, string fileName)
    {
        yield return StartCoroutine(AssetBundleManager.instance.LoadAtlasTexture("UIAtlasTexture", fileName, (texture) =>
        {
            // AtlasのsrcTextureにセットすると背景色も写ってしまうので、materialにて設定
            atlas.spriteMaterial.mainTexture = texture;
        }));
    }

    /// <summary>
    /// Resolves the shared managers and the screen this one was opened over; a garage or mission
    /// stage found by its clone name is suspended here and resumed by BackEvent. AddAllDelegate
    /// runs last because its events belong to the managers found here.
    /// </summary>
    private void InitInstance()
    {
        // Referrer Check

        // Garage
        if (garageUIManager == null && GameObject.Find("DualGarage(Clone)") != null)
        {
            // GameObject.Find only returns active objects, so the garage must still be active when
            // this screen starts for it to be suspended and later resumed.
            garageUIManager = GameObject.Find("DualGarage(Clone)").GetComponent<GarageUIManager>();
            garageUIManager.SuspendView();
        }

        // Mission Stage
        if (uiMissionStage == null && GameObject.Find("MissionStage(Clone)") != null)
        {
            uiMissionStage = GameObject.Find("MissionStage(Clone)").GetComponent<UIMissionStage>();
            uiMissionStage.SuspendView();
        }

        // Gacha ScrollList
        if (gachaScrollList == null)
        {
            // The catalogue and coin-shop panels must each have a child named Grid carrying both
            // UIGrid and GachaScrollList.
            UIGrid grid = panelCatalogueScrollView.transform.Find("Grid").GetComponent<UIGrid>();
            gachaScrollList = grid.GetComponent<GachaScrollList>();
        }

        // Gacha CoinShopScrollList
        if (coinShopScrollList == null)
        {
            UIGrid grid = panelCoinShopScrollView.transform.Find("Grid").GetComponent<UIGrid>();
            coinShopScrollList = grid.GetComponent<GachaScrollList>();
        }


        // Get Instance
        if (playerDataManager == null)
        {
            playerDataManager = PlayerDataManager.instance;
        }

        if (garageDataManager == null)
        {
            garageDataManager = GarageDataManager.instance;
        }

        if (gachaDataManager == null)
        {
            gachaDataManager = GachaDataManager.instance;
        }

        if (crewDataManager == null)
        {
            crewDataManager = CrewDataManager.instance;
        }

        // Reads crewDataManager, so it must come after the instance lookups above.
        SetCrewInfo();

        // Car Info Filter
        for (int i = 0; i < 5; i++)
        {
            // Every filter starts enabled: filterList becomes {1,2,3,4,5} and specList {1,2,3,4}.
            filterList.Add(i + 1);
        }

        for (int i = 0; i < 4; i++)
        {
            specList.Add(i + 1);
        }

        // Popup Manager
        UIPanel panelPopup = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
        if (popupUIManager == null)
        {
            popupUIManager = panelPopup.GetComponent<PopupUIManager>();
        }

        // Shop Manager
        UIPanel panelShop = GameObject.Find("Panel-Shop").GetComponent<UIPanel>();
        if (shopUIManager == null)
        {
            shopUIManager = panelShop.GetComponent<ShopUIManager>();
        }

        // Delegate
        AddAllDelegate();

    }


    /// <summary>
    /// Scans the crew set table for the equipped engineer slot. A non-zero value is a crew id; that
    /// crew's CREW_LEVEL (read into engineerId) keys the crew's level stat table, and the entry
    /// becomes mEngineerStateInfo for the over-limit cost checks.
    /// </summary>
    void SetCrewInfo()
    {
        int crewId = 0;     // ユーザの現在装着クルー
        int engineerId = 0; // ユーザの保有クルー情報

        foreach (KeyValuePair<short, int> pair in crewDataManager.playerCrewSetInfo.GetPropTable())
        {
            if (pair.Key == (short)player_crew_set_info_key.EQUIP_ENGINEER)
            {
                // A value of zero means no engineer is equipped, so mEngineerStateInfo stays null.
                if (pair.Value != 0)
                {
                    crewId = pair.Value;
                    tellalix.protocol.player_crew_info _value = crewDataManager.playerCrewInfo[(short)crewId];
                    engineerId = _value.GetPropTable((short)player_crew_info_key.CREW_LEVEL);
                    tellalix.protocol.game_crew_info info = crewDataManager.gameCrewInfo[(short)crewId];
                    tellalix.protocol.game_crew_level_stat_table_info stat_table_info = info.GetLevelStatTableInfo();
                    mEngineerStateInfo = stat_table_info.GetLevelStatTable()[(short)engineerId];
                }
            }
        }
    }

    /// <summary>
    /// Removing a handler that is no longer attached does nothing for C# events, so this also works
    /// after BackEvent or OpenCarCollection already removed them.
    /// </summary>
    void OnDestroy()
    {
        RemoveAllDelegate();
    }

    /// <summary>
    /// Each call attaches one more handler per event, so calls must alternate with
    /// RemoveAllDelegate; BackEvent's tutorial early return and ResumeView add back exactly what
    /// was removed.
    /// </summary>
    private void AddAllDelegate()
    {
        BackKeyEventHandler.instance.onBackKeyEvent += new BackKeyEventHandler.OnBackKeyEvent(BackEvent);
        gachaDataManager.gachaListSuccess += new GachaDataManager.GachaListSuccess(ShowGachaList);
        gachaDataManager.buildCardSuccess += new GachaDataManager.BuildCardSuccess(ShowBuildCarResult);
        gachaDataManager.gachaResultSuccess += new GachaDataManager.GachaResultSuccess(ShowGachaResult);
        gachaDataManager.overLimitResultSuccess += new GachaDataManager.OverLimitResultSuccess(ShowOverLimitCarResult);
        gachaDataManager.errorResult += new GachaDataManager.ErrorResult(ShowErrorResult);
        popupUIManager.pushSinglePopupBtn += new PopupUIManager.PushSinglePopupBtn(PushSinglePopupBtn);
        popupUIManager.pushChoosePopupLeftBtn += new PopupUIManager.PushChoosePopupLeftBtn(PushChoosePopupLeftBtn);
        popupUIManager.pushChoosePopupRightBtn += new PopupUIManager.PushChoosePopupRightBtn(PushChoosePopupRightBtn);
        popupUIManager.pushPopupCloseBtn += new PopupUIManager.PushPopupCloseBtn(PushPopupCloseBtn);
        shopUIManager.shopBuyItemResult += new ShopUIManager.ShopBuyItemResult(RefreshPlayerInfo);
        shopUIManager.shopCloseButtnClicked += new ShopUIManager.ShopCloseButtnClicked(CloseShop);
    }

    /// <summary>
    /// Removal works with fresh delegate instances because C# delegates compare equal by target and
    /// method.
    /// </summary>
    public void RemoveAllDelegate()
    {
        BackKeyEventHandler.instance.onBackKeyEvent -= new BackKeyEventHandler.OnBackKeyEvent(BackEvent);
        gachaDataManager.gachaListSuccess -= new GachaDataManager.GachaListSuccess(ShowGachaList);
        gachaDataManager.buildCardSuccess -= new GachaDataManager.BuildCardSuccess(ShowBuildCarResult);
        gachaDataManager.gachaResultSuccess -= new GachaDataManager.GachaResultSuccess(ShowGachaResult);
        gachaDataManager.errorResult -= new GachaDataManager.ErrorResult(ShowErrorResult);
        gachaDataManager.overLimitResultSuccess -= new GachaDataManager.OverLimitResultSuccess(ShowOverLimitCarResult);
        popupUIManager.pushSinglePopupBtn -= new PopupUIManager.PushSinglePopupBtn(PushSinglePopupBtn);
        popupUIManager.pushChoosePopupLeftBtn -= new PopupUIManager.PushChoosePopupLeftBtn(PushChoosePopupLeftBtn);
        popupUIManager.pushChoosePopupRightBtn -= new PopupUIManager.PushChoosePopupRightBtn(PushChoosePopupRightBtn);
        popupUIManager.pushPopupCloseBtn -= new PopupUIManager.PushPopupCloseBtn(PushPopupCloseBtn);
        shopUIManager.shopBuyItemResult -= new ShopUIManager.ShopBuyItemResult(RefreshPlayerInfo);
        shopUIManager.shopCloseButtnClicked -= new ShopUIManager.ShopCloseButtnClicked(CloseShop);
    }

    /// <summary>
    /// Runs once after the atlas loads. Every gacha panel stays hidden until the list reply arrives
    /// through ShowGachaList.
    /// </summary>
    private void InitGachaUIManager()
    {
        InitInstance();
        RefreshPlayerInfo();

        // Starting at 1 makes LoadBGComplete open the first tab.
        mGachaIndex = 1;
        NGUITools.SetActive(newCoinIcon, GachaDataManager.instance.isCoinShopNeedNewBtn);

        for (int i = 0; i < gachaObject.Length; i++)
        {
            NGUITools.SetActive(gachaObject[i], false);
        }
        gachaDataManager.RequestGachaList();
    }

    /// <summary>
    /// Show TutorialTalk
    /// </summary>
    void ShowTutorialComment()
    {
        // Does nothing while a step waits for a real button (mIsTutorialEnableKey) or while the
        // previous line has not run its actions.
        if (mIsTutorialEnableKey == true || mIsTutorialComplete == false)
        {
            return;
        }

        // Both flags reset so that LoadString and SkipTutorialComment treat this as a fresh line.
        mIsTutorialComplete = false;
        mIsTutorialSkip = false;

        NGUITools.SetActive(tutorialObject[0], false);
        // The localization key is built from the step, e.g. step 120 reads TUTODIAL_120.
        string name = string.Format("TUTODIAL_{0}", GameManager.tutorialIndex);
        fullComment = Localization.Localize(name);
        labelTutorial.text = string.Empty;

        // Chooses which of the two guide characters speaks; steps outside 120 to 126 keep the
        // current characters.
        switch(GameManager.tutorialIndex)
        {
            case 120:
            case 121:
            case 126:
                NGUITools.SetActive(tutorialCharacter[0],false);
                NGUITools.SetActive(tutorialCharacter[1],true);
                break;
                
            case 122:
            case 123:
            case 124:
            case 125:
                // Step 123 makes the dim background almost transparent, and step 124 restores it
                // to 0.7.
                if(GameManager.tutorialIndex == 123)
                {
                    tutorialDimBG.alpha = 0.01f;
                }
                if(GameManager.tutorialIndex == 124)
                {
                    tutorialDimBG.alpha = 0.7f;
                    NGUITools.SetActive(tutorialObject[3], false);
                }
                if(GameManager.tutorialIndex == 122)
                {
                    NGUITools.SetActive(tutorialObject[6], false);
                    // For this line the coupon label shows a fixed 200; StartGacha's tutorial path
                    // later writes 0.
                    labelGachaPoint.text = string.Format("{0:n0}", 200);
                }
                
                NGUITools.SetActive(tutorialCharacter[0],true);
                NGUITools.SetActive(tutorialCharacter[1],false);
                break;
        }
        // The text appears after 0.1 seconds through LoadString, which finishes the line by
        // calling SkipTutorialComment.
        Invoke("LoadString", 0.1f);
    }

    /// <summary>
    /// Delayed half of ShowTutorialComment; if the player already skipped the line in those 0.1
    /// seconds, there is nothing left to do.
    /// </summary>
    void LoadString()
    {
        if(mIsTutorialSkip == true && mIsTutorialComplete == true)
            return;

        labelTutorial.text = fullComment;
        SkipTutorialComment();
    }

    /// <summary>
    /// Skip the Tutorial Comment
    /// </summary>
    public void SkipTutorialComment()
    {
        // The first call for a line shows the full text, runs that step's actions and advances
        // GameManager.tutorialIndex. A later tap on the same line, with mIsTutorialSkip already
        // true, schedules TutorialCommentComplete to show the next line.
        if (mIsTutorialSkip == false)
        {
            mIsTutorialSkip = true;

            // Cancels the pending LoadString so that it does not run the step actions a second
            // time.
            CancelInvoke("LoadString");
            labelTutorial.text = fullComment;
            // Steps 122, 124, 125 and 126 set mIsTutorialEnableKey and hand control to a real
            // button. Steps 120, 121 and 123 only reveal objects and wait for another tap.
            switch (GameManager.tutorialIndex)
            {
                case 120:
                    NGUITools.SetActive(tutorialObject[0], true);
                    GameManager.tutorialIndex++;
                    break;
                case 121:
                    tutorialDimBG.alpha = 0.7f;
                    NGUITools.SetActive(tutorialObject[0], true);
                    NGUITools.SetActive(tutorialObject[6], true);
                    GameManager.tutorialIndex++;
                    break;
                case 122:
                    NGUITools.SetActive(tutorialObject[1], true);
                    GameManager.tutorialIndex++;
                    mIsTutorialEnableKey = true;
                    break;
                case 123:
                    NGUITools.SetActive(tutorialObject[3], true);
                    GameManager.tutorialIndex++;
                    break;
                case 124:
                    NGUITools.SetActive(tutorialObject[2], true);
                    GameManager.tutorialIndex++;
                    mIsTutorialEnableKey = true;
                    break;
                case 125:
                    NGUITools.SetActive(tutorialObject[5], true);
                    GameManager.tutorialIndex++;
                    mIsTutorialEnableKey = true;
                    break;
                case 126:
                    NGUITools.SetActive(tutorialObject[4], true);
                    GameManager.tutorialIndex++;
                    mIsTutorialEnableKey = true;
                    break;

            }

            // Lets the next tap, through TutorialCommentComplete, move on to the following line.
            mIsTutorialComplete = true;
        }
        else
        {
            // The next line follows after 0.2 seconds.
            Invoke("TutorialCommentComplete", 0.2f);
        }
    }

    /// <summary>
    /// Advances only once the current line's actions have run; ShowTutorialComment then shows the
    /// line for the already incremented step.
    /// </summary>
    void TutorialCommentComplete()
    {
        if (mIsTutorialComplete == false)
            return;

        CancelInvoke("TutorialCommentComplete");

        // Show Next String
        ShowTutorialComment();
    }

    /// <summary>
    /// Also attached to the shop's purchase result, so the balances update while the shop is open.
    /// The n0 format adds group separators, e.g. 12345 shows as 12,345 in an en-US culture.
    /// </summary>
    private void RefreshPlayerInfo()
    {
        labelGachaPoint.text = string.Format("{0:n0}", playerDataManager.GetPlayerGachaPoint());
        labelTrophyCount.text = string.Format("{0:n0}", playerDataManager.GetPlayerStar());
        labelCloverCount.text = string.Format("{0:n0}", playerDataManager.GetPlayerClover());
    }

    /// <summary>
    /// Shows the label of toggle mGachaIndex - 1 in white and the others in grey; e.g. mGachaIndex
    /// 3 highlights toggle 2.
    /// </summary>
    public void ChangeToggleState()
    {
        for (int i = 0; i < toggleGacha.Length; i++)
        {
            UILabel label = toggleGacha[i].gameObject.transform.Find("Label").GetComponent<UILabel>();
            if (i == mGachaIndex - 1)
            {
                label.color = new Color(1f, 1f, 1f);
            }
            else
            {
                label.color = new Color(0.5f, 0.5f, 0.5f);
            }                        
        }
    }

    /// <summary>
    /// Colours the five grade icons Icon1 to Icon5 on the shared frame: grades in the list stay
    /// white and the rest are darkened. For a list {3,4,5}, Icon1 and Icon2 are dimmed.
    /// </summary>
    private void ChangeEnableGrade(List<int> grade)
    {
        for (int i = 0; i < 5; i++)
        {
            string name = string.Format("Icon{0}", i + 1);
            UISprite sprite = gachaObject[0].transform.Find(name).GetComponent<UISprite>();
            if (grade.Contains(i + 1))
            {
                sprite.color = new Color(1f, 1f, 1f);
            }
            else
            {
                sprite.color = new Color(0.2f, 0.2f, 0.2f);
            }
        }
    }

    // Show Gacha List
    public void ShowGachaList()
    {
        // Reply to RequestGachaList: it refreshes the tab badges first, then loads the
        // backgrounds, and the last of those loads opens the selected gacha.
        CheckEvent();
        LoadBGImage();
    }

    /// <summary>
    /// Load Back Ground Image
    /// </summary>
    private void LoadBGImage()
    {
        // Table keys run from 1 to Count, and entry i goes to gachaObject[i + 1], so gachaObject
        // needs Count + 1 elements with gachaObject[0] as the shared frame.
        for (int i = 0; i < DataManager.instance.gachaTableDictionary.Count; i++)
        {
            tellalix.protocol.game_gacha_info info = DataManager.instance.gachaTableDictionary[(short)(i + 1)];
            string url = info.GetTextTable((short)game_gacha_info_text_key.IMAGE_PATH);
            UITexture texture = gachaObject[i + 1].transform.Find("BG-Texture").GetComponent<UITexture>();
            StartCoroutine(LoadBackground(url, texture, i));
        }
    }

    /// <summary>
    /// Loads one gacha background by the URL from its table entry; the index tells the callback
    /// whether it belongs to the last entry.
    /// </summary>
    IEnumerator LoadBackground(string url, UITexture bgTexture, int index)
    {
        yield return StartCoroutine(AssetBundleManager.instance.LoadGachaTexture(url, (texture) =>
        {
            // If the target texture has been destroyed by the time the load returns, nothing is
            // assigned.
            if (bgTexture != null)
            {
                // Each background gets its own material so that every panel keeps its own image.
                bgTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                bgTexture.mainTexture = texture;

                // Only the callback for the last table entry calls LoadBGComplete; loads for
                // earlier entries can still be finishing when it runs.
                if (index == DataManager.instance.gachaTableDictionary.Count - 1)
                {
                    LoadBGComplete();
                }
            }
        }));
    }

    /// <summary>
    /// Shows the shared frame, unlocks input and reopens the gacha stored in mGachaIndex. Each
    /// Show*Gacha method returns early when its gacha is already selected, so mGachaIndex is zeroed
    /// before the call; this also lets a list reload after an event popup return to the same tab.
    /// </summary>
    public void LoadBGComplete()
    {
        NGUITools.SetActive(gachaObject[0].gameObject, true);
        mIsEnableKey = true;
        switch (mGachaIndex)
        {
            case 1:
                mGachaIndex = 0;
                ShowCouponGacha();
                break;
            case 2:
                mGachaIndex = 0;
                ShowPreminuGacha();
                break;
            case 3:
                mGachaIndex = 0;
                ShowChoroqGacha();
                break;
            case 4:
                mGachaIndex = 0;
                ShowKiaGacha();
                break;
        }

        /// PartytrackData
        if (DataManager.instance.tutorial == 0)
        {
            // Tracking event sent only while DataManager.instance.tutorial is 0.
            PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_CARD_PURCHASE);
        }

        // Start Tutorial
        if (DataManager.instance.tutorial == (int)player_tutorial_info_key.TUTORIAL_GACHA)
        {
            // The gacha tutorial starts at step 120 with every tutorial object hidden.
            NGUITools.SetActive(panelTutorial.gameObject, true);
            foreach (GameObject item in tutorialObject)
            {
                NGUITools.SetActive(item, false);
            }
            mIsTutorialEnableKey = false;
            mIsTutorialComplete = true;
            GameManager.tutorialIndex = 120;
            ShowTutorialComment();
        }
    }

    /// <summary>
    /// Check Every event
    /// </summary>
    public void CheckEvent()
    {
        // Each Toggle
        for (int i = 0; i < toggleGacha.Length; i++)
        {
            // Toggle i reads table entry i + 1. ICON 0 clears the badge, 1 shows the event badge
            // with its label, and ICON_NEW shows the new badge without a label; any other value
            // leaves the badge as it was.
            tellalix.protocol.game_gacha_info info = DataManager.instance.gachaTableDictionary[(short)(i + 1)];
            int icon = info.GetPropTable((short)game_gacha_info_key.ICON);
            UISprite eventIcon = toggleGacha[i].gameObject.transform.Find("Icon").GetComponent<UISprite>();
            UILabel eventLabel = eventIcon.gameObject.transform.Find("Label").GetComponent<UILabel>();

            if (icon == 0)
            {
                eventIcon.spriteName = string.Empty;
                NGUITools.SetActive(eventLabel.gameObject, false);
            }
            else if (icon == 1)
            {
                // Event
                eventIcon.spriteName = "add_gm_promotion";
                NGUITools.SetActive(eventLabel.gameObject, true);
            }
            else if (icon == (int)game_gacha_info_value.ICON_NEW)
            {
                // New
                eventIcon.spriteName = "mn_new";
                NGUITools.SetActive(eventLabel.gameObject, false);
            }
        }
    }

    /// <summary>
    /// Forces the toggle values back to the selected gacha, so that a rejected tab click does not
    /// leave the clicked toggle on.
    /// </summary>
    private void InitToggleState()
    {
        for (int i = 0; i < toggleGacha.Length; i++)
        {
            if (mGachaIndex - 1 == i)
            {
                toggleGacha[i].value = true;
            }
            else
            {
                toggleGacha[i].value = false;
            }
        }
    }


    /// <summary>
    /// Show Coupon Gacha Detail
    /// </summary>
    public void ShowCouponGacha()
    {
        // Rejected while input is locked or when this gacha is already shown; in both cases the
        // toggles are reset to match mGachaIndex.
        if (mIsEnableKey == false || mGachaIndex == (short)player_gacha_info_key.GACHA_COUPON)
        {
            InitToggleState();
            return;
        }
        mIsEnableKey = false;
        mGachaIndex = (short)player_gacha_info_key.GACHA_COUPON;
        // The catalogue button is hidden for the first two tabs and shown for the third and
        // fourth.
        NGUITools.SetActive(btnCatalogue.gameObject, false);
        ChangeToggleState();
        ShowGachaDetail();
    }

    /// <summary>
    /// Show Preminu Gacha Detail
    /// </summary>
    public void ShowPreminuGacha()
    {
        // Same pattern as the coupon tab, for the second gacha.
        if (mIsEnableKey == false || mGachaIndex == (short)player_gacha_info_key.GACHA_PREMIUM)
        {
            InitToggleState();
            return;
        }
        mIsEnableKey = false;
        mGachaIndex = (short)player_gacha_info_key.GACHA_PREMIUM;
        NGUITools.SetActive(btnCatalogue.gameObject, false);
        ChangeToggleState();
        ShowGachaDetail();
    }

    /// <summary>
    /// Show Choroq Gacha Detail
    /// </summary>
    public void ShowChoroqGacha()
    {
        // Same pattern, and the catalogue button becomes visible for this gacha.
        if (mIsEnableKey == false || mGachaIndex == (short)player_gacha_info_key.GACHA_CHOROQ)
        {
            InitToggleState();
            return;
        }
        mIsEnableKey = false;
        mGachaIndex = (short)player_gacha_info_key.GACHA_CHOROQ;
        NGUITools.SetActive(btnCatalogue.gameObject, true);
        ChangeToggleState();
        ShowGachaDetail();
    }

    /// <summary>
    /// Show Kia Gacha Detail
    /// </summary>
    public void ShowKiaGacha()
    {
        // Same pattern as the third tab, for the fourth gacha.
        if (mIsEnableKey == false || mGachaIndex == (short)player_gacha_info_key.GACHA_KIA)
        {
            InitToggleState();
            return;
        }
        mIsEnableKey = false;
        mGachaIndex = (short)player_gacha_info_key.GACHA_KIA;
        NGUITools.SetActive(btnCatalogue.gameObject, true);
        ChangeToggleState();
        ShowGachaDetail();
    }

    /// <summary>
    /// Builds the view for mGachaIndex from its table entry: clover and lucky widgets, grade icons,
    /// the per-gacha panel, pay icon and price, and the event banner. It ends by entering
    /// STATE_GACHA_MAIN and unlocking input, so the first load and every tab switch finish here.
    /// </summary>
    private void ShowGachaDetail()
    {
        mGachaInfo = DataManager.instance.gachaTableDictionary[mGachaIndex];
        // Cached for RefreshLuckyPoint; ShowGachaResult later replaces it with the value from the
        // draw reply.
        mCurLuckyPoint = mGachaInfo.GetPropTable((short)game_gacha_info_key.CUR_LUCKY_POINTS); ;

        // With CLOVER_REQ 3, a player holding 5 clovers sees the clover widget and one holding 2
        // does not; CLOVER_REQ 0 always hides it.
        if(mGachaInfo.GetPropTable((short)game_gacha_info_key.CLOVER_REQ) > 0 &&
           playerDataManager.GetPlayerClover() >= mGachaInfo.GetPropTable((short)game_gacha_info_key.CLOVER_REQ))
        {
            NGUITools.SetActive(cloverObject, true);
        }
        else
        {
            NGUITools.SetActive(cloverObject, false);
        }

        // The coupon gacha has no lucky meter.
        if (mGachaIndex == (short)player_gacha_info_key.GACHA_COUPON)
        {
            NGUITools.SetActive(luckyObject, false);
        }
        else
        {
            NGUITools.SetActive(luckyObject, true);
            RefreshLuckyPoint();
        }

        List<int> enableGrade = new List<int>();

        // Copies the gacha's grade list into ints for ChangeEnableGrade.
        for (int i = 0; i < mGachaInfo.GetGradeList().Length; i++ )
        {
            enableGrade.Add((int)mGachaInfo.GetGradeList(i));
        }

        ChangeEnableGrade(enableGrade);

        // gachaObject[0] is left as it is; among the others only the selected gacha's panel is
        // shown.
        for (int i = 1; i < gachaObject.Length; i++)
        {
            if (i == mGachaIndex)
            {
                NGUITools.SetActive(gachaObject[i].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(gachaObject[i].gameObject, false);
            }
        }

        UISprite iconGacha = gachaObject[(int)mGachaIndex].transform.Find("Button/Icon").GetComponent<UISprite>();
        UILabel labelGacha = gachaObject[(int)mGachaIndex].transform.Find("Button/Icon/Label-Price").GetComponent<UILabel>();

        // Pay type selects the coin, trophy, clover or coupon icon; any other value clears the
        // sprite.
        switch(mGachaInfo.GetPropTable((short)game_gacha_info_key.BTN_PAY_TYPE))
        {
            case (short)game_gacha_info_value.PAY_TYPE_COUPON_TICKET:   // Coupon
                iconGacha.spriteName = "comm_class_coupon";
                break;            
            case (short)game_gacha_info_value.PAY_TYPE_TROPHY:          // Trophy
                iconGacha.spriteName = "comm_class_cup";
                break;
            case (short)game_gacha_info_value.PAY_TYPE_CLOVER:          // Clover
                iconGacha.spriteName = "comm_class_clover";
                break;
            case (short)game_gacha_info_value.PAY_TYPE_COIN:            // Coin
                iconGacha.spriteName = "comm_class_coin";
                break;
            default:
                iconGacha.spriteName = string.Empty;
                break;
        }

        labelGacha.text = string.Format("{0:n0}", mGachaInfo.GetPropTable((short)game_gacha_info_key.COST));
        
        GameObject eventObj = gachaObject[0].transform.Find("UI-Event").gameObject;
        UISprite eventIcon = eventObj.transform.Find("Icon").GetComponent<UISprite>();
        UILabel eventLabel = eventIcon.gameObject.transform.Find("Label").GetComponent<UILabel>();

        // The banner appears for ICON 1 (event) or ICON_NEW and shows the table's event text; for
        // other values it is hidden.
        if (mGachaInfo.GetPropTable((short)game_gacha_info_key.ICON) == 1)
        {
            NGUITools.SetActive(eventObj, true);
            // Event
            eventIcon.spriteName = "add_gm_promotion";
            NGUITools.SetActive(eventLabel.gameObject, true);
            UILabel eventText = eventObj.transform.Find("Label-Event").GetComponent<UILabel>();
            eventText.text = mGachaInfo.GetTextTable((short)game_gacha_info_text_key.EVENT_TEXT);
        }
        else if (mGachaInfo.GetPropTable((short)game_gacha_info_key.ICON) == (int)game_gacha_info_value.ICON_NEW)
        {
            NGUITools.SetActive(eventObj, true);
            // New
            eventIcon.spriteName = "mn_new";
            NGUITools.SetActive(eventLabel.gameObject, false);
            UILabel eventText = eventObj.transform.Find("Label-Event").GetComponent<UILabel>();
            eventText.text = mGachaInfo.GetTextTable((short)game_gacha_info_text_key.EVENT_TEXT);
        }
        else
        {
            NGUITools.SetActive(eventObj, false);
        }

        mGachaState = GachaState.STATE_GACHA_MAIN;
        mIsEnableKey = true;

        // Input is unlocked just above, and the screen blocker is lifted here once the view is
        // complete.
        RequestErrorHandler.instance.SetDisableScreen(false);
        LoadMenuManager.instance.DestroyBeforeMenu(AtlasGacha.name);

    }

    /// <summary>
    /// Shows one icon per lucky point, up to seven, and hides every shine; e.g. 3 points show icons
    /// 0 to 2. Any running shine loop is cancelled first, and only a full meter of exactly 7 starts
    /// a new one.
    /// </summary>
    private void RefreshLuckyPoint()
    {
        NGUITools.SetActive(luckyObject, true);
        CancelInvoke("ShowDiamondEffect");
        diamondEffectIdx = 0;
        for (int i = 0; i < 7; i++)
        {
            UISprite diamondEffect = luckyIcon[i].gameObject.transform.Find("Shine").GetComponent<UISprite>();
            NGUITools.SetActive(diamondEffect.gameObject, false);
            if (mCurLuckyPoint > i)
            {
                NGUITools.SetActive(luckyIcon[i].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(luckyIcon[i].gameObject, false);
            }
        }

        if (mCurLuckyPoint == 7)
        {
            ShowDiamondEffect();
        }
    }
    /// <summary>
    /// Replays the shine on one icon every 0.25 seconds, moving from 0 through 6 and back to 0, so
    /// a full round takes 1.75 seconds. The loop re-arms itself, and only the CancelInvoke in
    /// RefreshLuckyPoint stops it.
    /// </summary>
    private void ShowDiamondEffect()
    {
        UISprite diamondEffect = luckyIcon[diamondEffectIdx].gameObject.transform.Find("Shine").GetComponent<UISprite>();
        NGUITools.SetActive(diamondEffect.gameObject, true);
        // Reset before Play so that the tween starts over even if the previous round had not
        // ended.
        diamondEffect.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
        diamondEffect.gameObject.GetComponent<TweenAlpha>().Play(true);
        diamondEffectIdx++;
        if (diamondEffectIdx > 6)
        {
            diamondEffectIdx = 0;
        }
        Invoke("ShowDiamondEffect", 0.25f);
    }

    /// <summary>
    /// Requests a draw after checking the balance for the coupon and trophy pay types; other pay
    /// types go to the server without a check here. Input stays locked until a reply handler or
    /// popup button releases it.
    /// </summary>
    public void StartGacha()
    {
        if (mIsEnableKey == false)
        {
            return;
        }
        mIsEnableKey = false;

        // During the first gacha tutorial the coupon draw only works once the tutorial has reached
        // its button step. It then skips the cost check and tracking, and the coupon label drops
        // to 0 at once.
        if (mGachaIndex == (short)player_gacha_info_key.GACHA_COUPON && DataManager.instance.tutorial == (int)player_tutorial_info_key.TUTORIAL_GACHA)    // 初回チュートリアルを見ているとき
        {
            // Before that step the press is ignored and the lock is released again.
            if (mIsTutorialEnableKey == false)
            {
                mIsEnableKey = true;
                return;
            }

            WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.PAY);

            mIsTutorialEnableKey = false;
            labelGachaPoint.text = string.Format("{0:n0}", 0);
            NGUITools.SetActive(panelTutorial.gameObject, false);
            
            gachaDataManager.RequestStartGacha(mGachaIndex, mGachaInfo.GetPropTable((short)game_gacha_info_key.CURRENT_EVENT_ID));
            return;
        }

        // Example: COST 10 with 8 coupons opens the insufficient-coupon popup and returns with
        // input still locked; that popup's button goes through PushSinglePopupBtn, which unlocks
        // it.
        if(mGachaInfo.GetPropTable((short)game_gacha_info_key.BTN_PAY_TYPE) == (short)game_gacha_info_value.PAY_TYPE_COUPON_TICKET)
        {
            if (mGachaInfo.GetPropTable((short)game_gacha_info_key.COST) > playerDataManager.GetPlayerGachaPoint())
            {
                popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_INSUFFICIENT_COUPON_TITLE"), Localization.Localize("POPUP_INSUFFICIENT_COUPON"), Localization.Localize("OK"), (int)PopupUIManager.Button.NONE);
                return;
            }
        }
        else if(mGachaInfo.GetPropTable((short)game_gacha_info_key.BTN_PAY_TYPE) == (short)game_gacha_info_value.PAY_TYPE_TROPHY)
        {
            // A trophy shortage opens a popup typed POPUP_TYPE_INSUFFICIENT_GEM, whose button
            // opens the trophy shop in PushSinglePopupBtn.
            if (mGachaInfo.GetPropTable((short)game_gacha_info_key.COST) > playerDataManager.GetPlayerStar())
            {
                popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_INSUFFICIENT_GEM_TITLE"), Localization.Localize("POPUP_INSUFFICIENT_GEM_DESC"), Localization.Localize("OK"), (int)PopupUIManager.PopupType.POPUP_TYPE_INSUFFICIENT_GEM);
                return;
            }
        }


        /// PartytrackData
        if (DataManager.instance.tutorial == 0)
        {
            // One first-purchase tracking event per gacha index 1 to 4.
            switch(mGachaIndex)
            {
                // Coupon
                case 1:
                    PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_COUPON_BUY);
                    break;

                //Coupon_Exclusive
                case 2:
                    PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_PREMIUM_COUPON_BUY);
                    break;

                //Coupon_Choroq30
                case 3:
                    PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_CHOROQ_COUPON_BUY);
                    break;

                //Coupon_Kia15
                case 4:
                    PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_KIA_COUPON_BUY);
                    break;
            }
        }

        // Sends the index with the table's CURRENT_EVENT_ID; the reply arrives through
        // ShowGachaResult or ShowErrorResult.
        gachaDataManager.RequestStartGacha(mGachaIndex, mGachaInfo.GetPropTable((short)game_gacha_info_key.CURRENT_EVENT_ID));
    }

    /// <summary>
    /// Open Trophy Shop
    /// </summary>
    public void OpenTrophyShop()
    {
        // Input stays locked until the shop's close event calls CloseShop.
        if (mIsEnableKey == false)
        {
            return;
        }
        mIsEnableKey = false;
        shopUIManager.OpenTrophyShop();
    }

    /// <summary>
    /// Close the Shop
    /// </summary>
    public void CloseShop()
    {
        // The shop may have changed the balances, so the labels are refreshed before input is
        // unlocked.
        RefreshPlayerInfo();
        mIsEnableKey = true;
    }

    /// <summary>
    /// Close Popup
    /// </summary>
    /// <param name="popupType"></param>
    private void PushPopupCloseBtn(int popupType)
    {
        // For the two event popups, closing reloads the gacha list from scratch: panels are
        // hidden, the last result is cleared, and the list reply rebuilds the view through
        // ShowGachaList and LoadBGComplete. Any other popup just unlocks input.
        if (popupType == (int)PopupUIManager.PopupType.POPUP_TYPE_GACHA_NO_EVENT_DESC ||
            popupType == (int)PopupUIManager.PopupType.POPUP_TYPE_GACHA_EVENT_EXPIRED_DESC)
        {
            for (int i = 0; i < gachaObject.Length; i++)
            {
                NGUITools.SetActive(gachaObject[i], false);
            }
            mResultCardNo = 0;
            gachaDataManager.RequestGachaList();
        }
        else
        {
            mIsEnableKey = true;
        }
    }

    /// <summary>
    /// Single Popup Button pressed
    /// </summary>
    /// <param name="popupType"></param>
    private void PushSinglePopupBtn(int popupType)
    {
        // The trophy-shortage popup unlocks input and opens the trophy shop; while the shop is
        // open BackEvent ignores the back key, and CloseShop refreshes the labels. Event popups
        // reload the list as in PushPopupCloseBtn.
        if (popupType == (int)PopupUIManager.PopupType.POPUP_TYPE_INSUFFICIENT_GEM)
        {
            mIsEnableKey = true;
            shopUIManager.OpenTrophyShop();
        }
        else if (popupType == (int)PopupUIManager.PopupType.POPUP_TYPE_GACHA_NO_EVENT_DESC ||
                 popupType == (int)PopupUIManager.PopupType.POPUP_TYPE_GACHA_EVENT_EXPIRED_DESC)
        {
            for (int i = 0; i < gachaObject.Length; i++)
            {
                NGUITools.SetActive(gachaObject[i], false);
            }
            mResultCardNo = 0;
            gachaDataManager.RequestGachaList();
        }
        else
        {
            mIsEnableKey = true;
        }
    }

    /// <summary>
    /// Double Popup Left Button pressed
    /// </summary>
    /// <param name="popupType"></param>
    private void PushChoosePopupLeftBtn(int popupType)
    {
        // The choose popups opened here put CANCEL on the left, so this just unlocks input.
        mIsEnableKey = true;
    }

    /// <summary>
    /// Double Popup Right Button pressed
    /// </summary>
    /// <param name="popupType"></param>
    private void PushChoosePopupRightBtn(int popupType)
    {
        // OK on the over-limit confirmation continues into StartOverLimit; input stays locked on
        // that path.
        if (popupType == (int)PopupUIManager.PopupType.POPUP_TYPE_OVERLIMIT_ENABLE_DESC)
        {
            StartOverLimit();
        }
        else
        {
            mIsEnableKey = true;
        }
    }

    /// <summary>
    /// Back Event
    /// </summary>
    public void BackEvent()
    {
        // Ignored while input is locked, before the view is ready (STATE_NONE) and while the shop
        // is open. An open sorting panel is closed first and consumes the key press.
        if (mIsEnableKey == false || mGachaState == GachaState.STATE_NONE || shopUIManager.isOpenShop)
        {
            return;
        }

        if (panelSorting.gameObject.activeSelf)
        {
            CloseSortingMenu();
            return;
        }

        switch (mGachaState)
        {
            // Main state
            case GachaState.STATE_GACHA_MAIN:
                // Set before leaving so that further back presses during exit are ignored.
                mGachaState = GachaState.STATE_NONE;
                // Delegates are removed before leaving the screen. In the garage limit tutorial
                // the early return puts the main state and the delegates back.
                RemoveAllDelegate();

                // Returns to whichever screen opened this one: the garage, the mission stage, or
                // otherwise the main menu.
                if (garageUIManager != null)
                {
                    if (DataManager.instance.tutorial == (int)player_tutorial_info_key.TUTORIAL_LIMIT)
                    {
                        // When returning to the garage during the limit tutorial, the back key
                        // only works once step 125 or 126 has handed over control; until then the
                        // screen stays.
                        if (mIsTutorialEnableKey == false)
                        {
                            mGachaState = GachaState.STATE_GACHA_MAIN;
                            AddAllDelegate();
                            return;
                        }
                        mIsTutorialEnableKey = false;
                        NGUITools.SetActive(panelTutorial.gameObject, false);
                    }

                    ResumeGarageUI();
                }
                else if (uiMissionStage != null)
                {
                    ResumeMissionStage();
                }
                else
                {
                    StartCoroutine(CloseUI());
                }
                break;
            // Gacha Browizing
            case GachaState.STATE_GACHA_ANIM:
            case GachaState.STATE_GACHA_MAKE_ANIM:
            case GachaState.STATE_GACHA_OVERLIMIT_ANIM:
                SkipAnimation();
                break;
            // Result New Car
            case GachaState.STATE_GACHA_NEW_CARD:
                ConfirmNewGachaResult();
                break;
            // Result Old Car
            case GachaState.STATE_GACHA_EXIST_CARD:
                CloseGachaResult();
                break;
            // Tears down the catalogue list and restores the frame and the selected gacha panel,
            // the same visibility that ShowGachaDetail sets.
            case GachaState.STATE_GACHA_CATALOGUE:
                mIsEnableKey = false;
                gachaScrollList.RemoveScrollList();
                NGUITools.SetActive(panelCatalogue.gameObject, false);
                NGUITools.SetActive(gachaObject[0], true);
                for (int i = 1; i < gachaObject.Length; i++)
                {
                    if (i == mGachaIndex)
                    {
                        NGUITools.SetActive(gachaObject[i], true);
                    }
                    else
                    {
                        NGUITools.SetActive(gachaObject[i], false);
                    }
                }
                mGachaState = GachaState.STATE_GACHA_MAIN;
                mIsEnableKey = true;
                break;
            // Leaving the coin shop clears its new badge in GachaDataManager, then restores the
            // gacha view in the same way as the catalogue case.
            case GachaState.STATE_GACHA_COIN_SHOP:
                mIsEnableKey = false;
                GachaDataManager.instance.isCoinShopNeedNewBtn = false;
                coinShopScrollList.RemoveScrollList();
                NGUITools.SetActive(newCoinIcon, GachaDataManager.instance.isCoinShopNeedNewBtn);
                NGUITools.SetActive(panelCoinShop.gameObject, false);
                NGUITools.SetActive(gachaObject[0], true);
                for (int i = 1; i < gachaObject.Length; i++)
                {
                    if (i == mGachaIndex)
                    {
                        NGUITools.SetActive(gachaObject[i], true);
                    }
                    else
                    {
                        NGUITools.SetActive(gachaObject[i], false);
                    }
                }
                mGachaState = GachaState.STATE_GACHA_MAIN;
                mIsEnableKey = true;
                break;
        }

    }

    /// <summary>
    /// Resumes the suspended mission stage, clears the static reference so that a later instance
    /// searches again, destroys this screen and unloads the atlas texture loaded at start.
    /// </summary>
    void ResumeMissionStage()
    {
        uiMissionStage.ResumeView();
        uiMissionStage = null;
        NGUITools.Destroy(this.gameObject);
        Resources.UnloadAsset(AtlasGacha.spriteMaterial.mainTexture);
        AtlasGacha.spriteMaterial.mainTexture = null;
    }

    /// <summary>
    /// Garage counterpart of ResumeMissionStage, with the same teardown order.
    /// </summary>
    void ResumeGarageUI()
    {
        garageUIManager.ResumeView();
        garageUIManager = null;
        NGUITools.Destroy(this.gameObject);
        Resources.UnloadAsset(AtlasGacha.spriteMaterial.mainTexture);
        AtlasGacha.spriteMaterial.mainTexture = null;
    }

    /// <summary>
    /// Used when neither a garage nor a mission stage opened this screen; it hands this object and
    /// the atlas to LoadMenuManager.LoadUI for the Main asset in the UIMain bundle.
    /// </summary>
    IEnumerator CloseUI()
    {
        string bundleName = "UIMain";
        string assetName = "Main";
        yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, this.gameObject, AtlasGacha));

        yield return null;
    }

    #region ShowGachaResult

    /// <summary>
    /// Show Gacha Result
    /// </summary>
    /// <param name="result"></param>
    /// <param name="cardNo"></param>
    public void ShowGachaResult(int result, int cardNo, int luckyPoint)
    {
        // Event start and end replies open popups typed so that their button reloads the gacha
        // list.
        if (result == (short)game_gacha_exec_result.EVENT_STARTED)
        {
            popupUIManager.OpenSinglePopup(string.Empty, "Event Start", Localization.Localize("OK"), (int)PopupUIManager.PopupType.POPUP_TYPE_GACHA_NO_EVENT_DESC);
            return;
        }
        else if (result == (short)game_gacha_exec_result.EVENT_FINISHED)
        {
            popupUIManager.OpenSinglePopup(string.Empty, "Event Finshed", Localization.Localize("OK"), (int)PopupUIManager.PopupType.POPUP_TYPE_GACHA_EVENT_EXPIRED_DESC);
            return;
        }

        // A result of 1 is the success path; any other value leaves the screen as it is.
        if (result == 1)
        {
            isOpenGoldCurtain = false;

            mResultCardNo = cardNo;
            mCurLuckyPoint = luckyPoint;

            // Writes the returned lucky points back into the cached table entry, so that switching
            // tabs shows the new value.
            mGachaInfo.SetPropTable((short)game_gacha_info_key.CUR_LUCKY_POINTS, mCurLuckyPoint);
            RefreshPlayerInfo();
            if (mGachaIndex != (short)player_gacha_info_key.GACHA_COUPON)
            {
                RefreshLuckyPoint();
            }

            NGUITools.SetActive(panelGachaEffect.gameObject, true);
            NGUITools.SetActive(particleObj.gameObject, false);
            particleObj.Stop();
            // Brings the reveal camera forward; the start label waits for the first SkipAnimation
            // call to begin the animation.
            effectCarmera[0].depth = 1;
            labelStart.SetActive(true);

            InitGachaAnimation();
            NGUITools.SetActive(uiEffectObj[0],true);
        }
    }

    /// <summary>
    /// Resets what the previous reveal changed: background alpha, the car info parts and the four
    /// curtain scales.
    /// </summary>
    private void InitGachaAnimation()
    {
        foreach (UITexture t in gachaAniBGTexture)
        {
            t.alpha = 1f;
        }

        GameObject carInfoObj = uiEffectObj[0].transform.Find("UI-ObjectParts").gameObject;
        carInfoObj.SetActive(true);

        curtainAnimation[0].transform.localScale = new Vector3(1f, 1f, 1f);
        curtainAnimation[1].transform.localScale = new Vector3(1f, 1f, 1f);
        curtainAnimation[2].transform.localScale = new Vector3(1f, 1f, 1f);
        curtainAnimation[3].transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// Hides every effect layer and sends both effect cameras back.
    /// </summary>
    private void CloseGachaEffect()
    {
        for (int i = 0; i < uiEffectObj.Length; i++)
        {
            NGUITools.SetActive(uiEffectObj[i], false);
        }

        effectCarmera[0].depth = -1;
        effectCarmera[1].depth = -1;
        NGUITools.SetActive(particleObj.gameObject, false);
        particleObj.Stop();
        NGUITools.SetActive(panelGachaEffect.gameObject, false);
    }

    /// <summary>
    /// Skip Animation
    /// </summary>
    public void SkipAnimation()
    {
        // Acts on the first live step in this order: the start label begins the animation, while
        // the curtain reveal, the high-grade shine and the build shine are each cut short and jump
        // to the step that follows them.
        if(labelStart.activeSelf)
        {
            labelStart.SetActive(false);
            StartGachaAnimation();
        }
        else if (isRunGachaAni)
        {
            mIsEnableKey = false;
            ClearGachaAnimation();
        }
        else if (isRunGachaShineAni)
        {
            mIsEnableKey = false;
            GachaHighAnimationFinish();
        }
        else if (isRunEtcAni)
        {
            mIsEnableBuy = false;
            ShineCarAnimationFinish();
        }
        
    }

    /// <summary>
    /// Clear Gacha Animation
    /// </summary>
    private void ClearGachaAnimation()
    {
        // Skip version of GachaAnimationFinish: wherever the curtain sequence is, it detaches both
        // curtain handlers, stops the sparkle particles and the background flash, and joins
        // WaitDisable. The flag check turns a second call, or a stop event after the skip, into a
        // no-op.
        if (isRunGachaAni == false)
        {
            return;
        }
        isRunGachaAni = false;

        if (gachaShineHandler != null)
        {
            gachaShineHandler.stopAnimation -= GachaShineAnimationFinish;
            gachaShineHandler.stopParticle -= GachaShineStopParticle;
        }
        gachaShineHandler = null;

        if (gachaHandler != null)
        {
            gachaHandler.stopAnimation -= GachaAnimationFinish;
        }
        gachaHandler = null;

        shineParticleObj[0].gameObject.SetActive(false);
        shineParticleObj[1].gameObject.SetActive(false);

        isRunGachaShineAni = false;

        NGUITools.SetActive(uiEffectObj[9], false);
        effectCarmera[0].depth = -1;
        StartCoroutine(WaitDisable());
    }

    /// <summary>
    /// Opens the first pair of curtains with sparkle particles, sound and the white flash, then
    /// subscribes to the shine animation's stop events, whose handler drives the next step.
    /// </summary>
    public void StartGachaAnimation()
    {
        curtainAnimation[0].Play();    // Gate_Door_L
        curtainAnimation[1].Play();    // Gate_Door_R

        // 星のキラキラエフェクト
        shineParticleObj[0].gameObject.SetActive(true);
        shineParticleObj[1].gameObject.SetActive(true);

        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.GET_CREW_LIGHT);

        //白のエフェクト
        NGUITools.SetActive(uiEffectObj[1], true);

        // A grade above 3, e.g. 4, also opens the gold curtains later and shows the background
        // flash.
        int grade = GarageDataManager.GetCarGrade((short)mResultCardNo);
        if (grade > 3)
        {
            isOpenGoldCurtain = true;
            //白の背景エフェクト
            NGUITools.SetActive(uiEffectObj[9], true);
        }

        if (gachaShineHandler == null)
        {
            gachaShineHandler = gachaShineAnimation.GetComponent<GachaAnimationHandler>();
        }

        gachaShineHandler.stopAnimation += GachaShineAnimationFinish;
        gachaShineHandler.stopParticle += GachaShineStopParticle;
        // The car icon is loaded from the CarIcon bundle under the card number as its name.
        StartCoroutine(LoadCarIcon(targetCarTexture, mResultCardNo.ToString()));

        // 車ランクに応じた背景の星設定
        for (int i = 0; i < carGradeObj.Length; i++)
        {
            // One background star per grade: grade 3 activates carGradeObj 0, 1 and 2.
            if (grade - 1 >= i)
            {
                carGradeObj[i].SetActive(true);
            }
            else
            {
                carGradeObj[i].SetActive(false);
            }
        }

        isRunGachaAni = true;
        mGachaState = GachaState.STATE_GACHA_ANIM;
    }

    /// <summary>
    /// Stop event for the sparkle particles, raised by the shine animation handler.
    /// </summary>
    public void GachaShineStopParticle()
    {
        shineParticleObj[0].gameObject.SetActive(false);
        shineParticleObj[1].gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs on each stop event of the shine animation. With the gold curtain pending, the first
    /// call plays curtains 2 and 3 and clears the flag while staying subscribed, so the next stop
    /// event takes the other branch and starts the alpha animation.
    /// </summary>
    public void GachaShineAnimationFinish()
    {
        WrtSoundEffect.UISoundEffectPlayer.StopClip(WrtSoundEffect.EffectName.GET_CREW_LIGHT);

        NGUITools.SetActive(uiEffectObj[1], false);
        if (isOpenGoldCurtain)
        {
            curtainAnimation[2].Play();
            curtainAnimation[3].Play();

            // 星のキラキラエフェクト
            shineParticleObj[0].gameObject.SetActive(true);
            shineParticleObj[1].gameObject.SetActive(true);

            //白のエフェクト
            NGUITools.SetActive(uiEffectObj[1], true);
            
            isOpenGoldCurtain = false;
        }
        else
        {
            NGUITools.SetActive(uiEffectObj[9], false);
            ShowCurtainAlphaAnimation();
        }
    }

    /// <summary>
    /// Moves the subscription from the shine handler to the main animation handler before playing,
    /// so that from here on only GachaAnimationFinish reacts.
    /// </summary>
    public void ShowCurtainAlphaAnimation()
    {
        if (gachaShineHandler != null)
        {
            gachaShineHandler.stopAnimation -= GachaShineAnimationFinish;
            gachaShineHandler.stopParticle -= GachaShineStopParticle;
        }

        gachaShineHandler = null;

        if (gachaHandler == null)
        {
            gachaHandler = gachaAnimation.GetComponent<GachaAnimationHandler>();
        }
        gachaHandler.stopAnimation += GachaAnimationFinish;
        gachaAnimation.Play();
    }

    /// <summary>
    /// Natural end of the curtain sequence; it does the same cleanup as ClearGachaAnimation, and
    /// the flag keeps the two from both running.
    /// </summary>
    public void GachaAnimationFinish()
    {
        if (isRunGachaAni == false)
        {
            return;
        }
        isRunGachaAni = false;

        if (gachaHandler != null)
        {
            gachaHandler.stopAnimation -= GachaAnimationFinish;
        }
        gachaHandler = null;

        NGUITools.SetActive(uiEffectObj[9],false);
        effectCarmera[0].depth = -1;
        StartCoroutine(WaitDisable());
    }

    /// <summary>
    /// Hides the reveal layers at the end of the current frame, then decides how the card is
    /// revealed.
    /// </summary>
    IEnumerator WaitDisable()
    {
        yield return new WaitForEndOfFrame();

        NGUITools.SetActive(uiEffectObj[0],false);
        NGUITools.SetActive(uiEffectObj[1],false);

        // In the build and over-limit states nothing more happens here; only the draw flow goes on
        // to the card reveal.
        if (mGachaState != GachaState.STATE_GACHA_MAKE_ANIM &&
            mGachaState != GachaState.STATE_GACHA_OVERLIMIT_ANIM)
        {
            // Shows the card face and sets mIsNewCard, which ShowDustAndCarInfo needs later.
            ShowGachaCard(false);

            int grade = GarageDataManager.GetCarGrade((short)mResultCardNo);
            // Diamond grade and above plays the high-card shine and waits for its stop event;
            // lower grades play star dust and show the details after a fixed 1.5 seconds.
            if (grade >= (int)player_car_grade_value.GD_DIAMOND)
            {
                // HighCar
                if (gachaHighCardHandler == null)
                {
                    gachaHighCardHandler = gachaHighCardAnimation.GetComponent<GachaAnimationHandler>();
                }
                gachaHighCardHandler.stopAnimation += GachaHighAnimationFinish;
                effectCarmera[1].depth = 1;
                NGUITools.SetActive(uiEffectObj[4], true);

                WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.CAR_BUY_LAYSPR);
                isRunGachaShineAni = true;
            }
            else
            {
                // Bronze Silver
                NGUITools.SetActive(uiEffectObj[3], true);

                WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.STAR_DUST);

                foreach (ParticleSystem item in starParticleObj)
                {
                    item.Play();
                }
                Invoke("ShowDustAndCarInfo", 1.5f);
            }
        }
    }

    /// <summary>
    /// Final reveal step for both grade paths: it shows the details and the result buttons, tints
    /// the particles by grade and unlocks input.
    /// </summary>
    private void ShowDustAndCarInfo()
    {
        // Show Car image and Info
        ShowGachaCard(true);

        if (mIsNewCard)
        {
            // Start New Car Animation
            ShowNewCardBtn();
        }
        else
        {
            // Start Exist Car Animation
            ShowExistCardBtn(true);
        }

        int grade = GarageDataManager.GetCarGrade((short)mResultCardNo);
        // The particle tint is cyan for diamond, yellow for red diamond and white for every other
        // grade.
        switch(grade)
        {
            case (int)player_car_grade_value.GD_DIAMOND:
                // Diamond
                particleObj.startColor = new Color(0.0f, 1.0f, 1.0f);
                break;
            case (int)player_car_grade_value.GD_RED_DIAMOND:
                // Red diamond
                particleObj.startColor = new Color(1.0f, 1.0f, 0.0f);
                break;

            default:
                // Other
                particleObj.startColor = new Color(1.0f, 1.0f, 1.0f);
                break;
        }
        NGUITools.SetActive(particleObj.gameObject, true);
        particleObj.Play();
        mIsEnableKey = true;
    }

    /// <summary>
    /// Natural or skipped end of the high-card shine; the flag makes the second of the two calls a
    /// no-op.
    /// </summary>
    public void GachaHighAnimationFinish()
    {
        if (isRunGachaShineAni == false)
        {
            return;
        }
        isRunGachaShineAni = false;

        if (gachaHighCardHandler != null)
        {
            gachaHighCardHandler.stopAnimation -= GachaHighAnimationFinish;
        }
        gachaHighCardHandler = null;

        effectCarmera[1].depth = -1;
        StartCoroutine(WaitDisable2());
    }

    /// <summary>
    /// Hides the shine layer at the end of the frame, then shows the details as the lower grades
    /// do.
    /// </summary>
    IEnumerator WaitDisable2()
    {
        yield return new WaitForEndOfFrame();
        NGUITools.SetActive(uiEffectObj[4],false);

        ShowDustAndCarInfo();
    }

    /// <summary>
    /// Card numbers keep the car in the tens and above and the variant in the last digit: for 1234,
    /// both variants share 1230 and add NORMAL_VER or SPECIAL_VER. Without detail it shows the card
    /// face and sets mIsNewCard; with detail it fills in the name, stats and type labels.
    /// </summary>
    public void ShowGachaCard(bool isShowDetail)
    {
        tellalix.protocol.game_car_info gameCarInfo = garageDataManager.GetGameCarInfo((short)mResultCardNo);
        int normalCardNo = (mResultCardNo / 10 * 10) + (int)player_car_no_value.NORMAL_VER;
        int specialCardNo = (mResultCardNo / 10 * 10) + (int)player_car_no_value.SPECIAL_VER;
        int grade = GarageDataManager.GetCarGrade((short)mResultCardNo);

        if (!isShowDetail)
        {
            // A card counts as new only when neither variant of the car is owned.
            NGUITools.SetActive(uiEffectObj[2], true);

            // Check is the Card New or Exist
            if (garageDataManager.IsExistCar((short)normalCardNo) == false &&
                garageDataManager.IsExistCar((short)specialCardNo) == false)
            {
                mIsNewCard = true;
            }
            else
            {
                mIsNewCard = false;
            }

            // Card Type
            UISprite cardType = uiEffectObj[2].transform.Find("CardType").GetComponent<UISprite>();
            if (mResultCardNo % 10 == (int)player_car_no_value.SPECIAL_VER)
            {
                cardType.spriteName = "card_special";
            }
            else
            {
                cardType.spriteName = "card_normal";
            }

            // Card Grade
            UISprite gradeType = uiEffectObj[2].transform.Find("Grade").GetComponent<UISprite>();
            // The grade sprite name is offset by one: grade 3 uses popup_c2.
            gradeType.spriteName = string.Format("popup_c{0}", grade - 1);
        }
        else
        {
            // Card Info Effect
            string modelKey = string.Empty;
            NGUITools.SetActive(uiEffectObj[7],true);

            // Card Name
            UILabel cardName = uiEffectObj[7].transform.Find("Label-CardName").GetComponent<UILabel>();
            // The name always comes from the normal variant's number.
            cardName.text = Localization.Localize(GarageDataManager.GetCarName((short)normalCardNo));

            // Show Card Info
            int level = 0;
            int levelProgress = 0;
            tellalix.protocol.player_car_info playerCarInfo = garageDataManager.GetPlayerCarInfo((short)mResultCardNo);
            Dictionary<short, tellalix.protocol.game_car_level_stat_info> statDic = gameCarInfo.GetLevelStatTableInfo().GetLevelStatTable();
            int maxLevel = garageDataManager.GetFullMaxLevel((short)mResultCardNo);

            // An unowned car is shown at its full max level, with the level bar full.
            if (playerCarInfo != null)
            {
                level = playerCarInfo.GetPropTable((short)player_car_info_key.CAR_LEVEL);
                levelProgress = playerCarInfo.GetPropTable((short)player_car_info_key.CAR_LEVEL_PROGRESS);
            }
            else
            {
                level = maxLevel;
                levelProgress = maxLevel;
            }
            // The stat table must contain an entry for this level, or the lookup throws.
            tellalix.protocol.game_car_level_stat_info targetInfo = statDic[(short)level];
            // Level bar: progress 15 of max level 30 gives 0.5.
            sliderCarInfo[0].value = (float)levelProgress / (float)maxLevel;
            // The speed bar divides the raw value by 12 and then by 291.66666, so a raw 1750 gives
            // about 0.5. The label uses the same division by 12 times kpm_to_mph: 1750 shows 146,
            // or 91 in miles.
            sliderCarInfo[1].value = targetInfo.GetPropTable((short)game_car_level_stat_info_key.RACE_TOP_SPEED) / 12f / 291.66666f;
            // Handling is shown raw and its bar is handling / 100.
            sliderCarInfo[2].value = targetInfo.GetPropTable((short)game_car_level_stat_info_key.RACE_HANDLING) / 100f;
            labelCarInfo[0].text = string.Format("{0:n0}", maxLevel);
            labelCarInfo[1].text = string.Format("{0:n0}", targetInfo.GetPropTable((short)game_car_level_stat_info_key.RACE_TOP_SPEED) * kpm_to_mph / 12f);
            labelCarInfo[2].text = string.Format("{0:n0}", targetInfo.GetPropTable((short)game_car_level_stat_info_key.RACE_HANDLING));

            // Stat
            int maxStat = (targetInfo.GetPropTable((short)game_car_level_stat_info_key.RACE_MAX_HP)
                          + targetInfo.GetPropTable((short)game_car_level_stat_info_key.RACE_MAX_ENGINE)
                          + targetInfo.GetPropTable((short)game_car_level_stat_info_key.RACE_MAX_HEAT)) / 3;

            // Both values average three stats with integer division and then subtract 100. Max
            // stats of 161, 170 and 180 give 511 / 3 = 170, shown as 70 with the bar at 70 / 120,
            // about 0.58. Growth uses a scale of 150.
            int growthStat = (targetInfo.GetPropTable((short)game_car_level_stat_info_key.RACE_HP_GR_RATE)
                             + targetInfo.GetPropTable((short)game_car_level_stat_info_key.RACE_ENGINE_GR_RATE)
                             + targetInfo.GetPropTable((short)game_car_level_stat_info_key.RACE_HEAT_GR_RATE)) / 3;
            labelCarInfo[3].text = string.Format("{0:n0}", maxStat - 100);
            sliderCarInfo[3].value = (maxStat - 100) / 120f;
            labelCarInfo[4].text = string.Format("{0:n0}", growthStat - 100);
            sliderCarInfo[4].value = (growthStat - 100) / 150f;

            // Car Type
            List<int> typeList = new List<int>();

            // Up to four type flags are collected in the fixed order street, street rain, offroad,
            // offroad rain.
            if (gameCarInfo.GetPropTable((short)game_car_info_key.STREET_TYPE) == 1)
            {
                typeList.Add((int)player_car_type.STREET);
            }
            if (gameCarInfo.GetPropTable((short)game_car_info_key.RAIN_TYPE_ST) == 1)
            {
                typeList.Add((int)player_car_type.STREET_RAIN);
            }
            if (gameCarInfo.GetPropTable((short)game_car_info_key.OFFROAD_TYPE) == 1)
            {
                typeList.Add((int)player_car_type.OFFROAD);
            }
            if (gameCarInfo.GetPropTable((short)game_car_info_key.RAIN_TYPE_OFF) == 1)
            {
                typeList.Add((int)player_car_type.OFFROAD_RAIN);
            }

            // Both icons start at the sprite for -1 and are replaced by the flagged types. The
            // first type sets icon 0 and a single-road model key; each later one sets icon 1 and
            // the combined key, the rain version if that later type is a rain type. With street
            // and offroad set, the key becomes ON_OFF_ROAD.
            carTypeIcon[0].spriteName = GarageDataManager.GetCarTypeIconSpriteName(-1);
            carTypeIcon[1].spriteName = GarageDataManager.GetCarTypeIconSpriteName(-1);
            for (int i = 0; i < typeList.Count; i++)
            {
                if (i == 0)
                {
                    carTypeIcon[0].spriteName = GarageDataManager.GetCarTypeIconSpriteName(typeList[i]);
                    switch (typeList[i])
                    {
                        case (int)player_car_type.STREET:
                            modelKey = "ONROAD";
                            break;
                        case (int)player_car_type.STREET_RAIN:
                            modelKey = "ONROAD_RAIN";
                            break;
                        case (int)player_car_type.OFFROAD:
                            modelKey = "OFFROAD";
                            break;
                        case (int)player_car_type.OFFROAD_RAIN:
                            modelKey = "OFFROAD_RAIN";
                            break;
                    }
                }
                else
                {
                    carTypeIcon[1].spriteName = GarageDataManager.GetCarTypeIconSpriteName(typeList[i]);
                    if (typeList[i] == (int)player_car_type.STREET_RAIN || typeList[i] == (int)player_car_type.OFFROAD_RAIN)
                    {
                        modelKey = "ON_OFF_ROAD_RAIN";
                    }
                    else
                    {
                        modelKey = "ON_OFF_ROAD";
                    }
                }
            }
            UILabel cardModelKey = uiEffectObj[7].transform.Find("Label-CardType").GetComponent<UILabel>();
            cardModelKey.text = Localization.Localize(modelKey);

            // Card Accele
            UILabel cardAccele = uiEffectObj[7].transform.Find("Label-CardAcceleType").GetComponent<UILabel>();
            // The acceleration label uses the same stat entry as the bars above.
            SetAccelType(cardAccele, targetInfo);
        }
    }

    /// <summary>
    /// Labels the car by the largest of its three growth rates. Ties go first to the middle rate,
    /// then to the bottom one: rates 120, 150 and 150 give ACCELTYPE_INFO2, while 150, 120 and 150
    /// give ACCELTYPE_INFO1.
    /// </summary>
    private void SetAccelType(UILabel label, tellalix.protocol.game_car_level_stat_info info)
    {
        List<int> accelList = new List<int>();

        int bottomAccele = info.GetPropTable((short)game_car_level_stat_info_key.RACE_HP_GR_RATE);
        int middleAccele = info.GetPropTable((short)game_car_level_stat_info_key.RACE_ENGINE_GR_RATE);
        int topAccele = info.GetPropTable((short)game_car_level_stat_info_key.RACE_HEAT_GR_RATE);

        accelList.Add(bottomAccele);
        accelList.Add(middleAccele);
        accelList.Add(topAccele);

        for (int i = 0; i < 3; i++ )
        {
        }

        // 大きい順で並び替える
        accelList.Sort();

        // List.Sort is ascending, so index 2 holds the largest rate.
        int type = accelList[2];

        string accelStr = string.Empty;
        if (type == middleAccele)
        {
            accelStr = "ACCELTYPE_INFO2";
        }
        else if (type == bottomAccele)
        {
            accelStr = "ACCELTYPE_INFO1";
        }
        else
        {
            accelStr = "ACCELTYPE_INFO3";
        }
        label.text = Localization.Localize(accelStr);
    }

    public void ShowNewCardBtn()
    {
        mGachaState = GachaState.STATE_GACHA_NEW_CARD;
        mIsEnableKey = true;
        NGUITools.SetActive(uiEffectObj[5], false);
        NGUITools.SetActive(uiEffectObj[6], true);
        
        if (DataManager.instance.tutorial == (int)player_tutorial_info_key.TUTORIAL_GACHA)    // 初回チュートリアルを見るときだけ
        {
            NGUITools.SetActive(panelTutorial.gameObject, true);
            foreach (GameObject item in tutorialObject)
            {
                NGUITools.SetActive(item, false);
            }
            mIsTutorialEnableKey = false;
            mIsTutorialComplete = true;
            GameManager.tutorialIndex = 123;
            ShowTutorialComment();
        }
    }

    /// <summary>
    /// isShowOverLimit is true only straight after a draw reveal; the new-card confirmation and the
    /// post-build path pass false and always show the normal panel.
    /// </summary>
    private void ShowExistCardBtn(bool isShowOverLimit)
    {

        mGachaState = GachaState.STATE_GACHA_EXIST_CARD;
        NGUITools.SetActive(uiEffectObj[5], true);
        NGUITools.SetActive(uiEffectObj[6], false);

        if (isShowOverLimit == false)
        {
            NGUITools.SetActive(objNormalGetCard, true);
            NGUITools.SetActive(objOverLimitGetCard, false);
        }
        else
        {
            // -1 means over-limit is not possible; any other value is kept as the cost for the
            // popups and StartOverLimit.
            mOverLimitCost = garageDataManager.IsEnableOverLimit((short)mResultCardNo, mEngineerStateInfo);
            if (mOverLimitCost == -1)
            {
                // 通常ビルド
                NGUITools.SetActive(objNormalGetCard, true);
                NGUITools.SetActive(objOverLimitGetCard, false);
            }
            else
            {
                // オーバーリミット可能
                NGUITools.SetActive(objNormalGetCard, false);
                NGUITools.SetActive(objOverLimitGetCard, true);
            }
        }

        // Show again button
        if (mGachaInfo.GetPropTable((short)game_gacha_info_key.BTN_PAY_TYPE) == (short)game_gacha_info_value.PAY_TYPE_COUPON_TICKET)
        {
            // The again button appears only when another draw is affordable for the coupon and
            // trophy pay types; e.g. COST 10 with 9 coupons hides it. Other pay types always show
            // it.
            if (mGachaInfo.GetPropTable((short)game_gacha_info_key.COST) > playerDataManager.GetPlayerGachaPoint())
            {
                NGUITools.SetActive(btnAgain.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(btnAgain.gameObject, true);
            }
        }
        else if (mGachaInfo.GetPropTable((short)game_gacha_info_key.BTN_PAY_TYPE) == (short)game_gacha_info_value.PAY_TYPE_TROPHY)
        {
            if (mGachaInfo.GetPropTable((short)game_gacha_info_key.COST) > playerDataManager.GetPlayerStar())
            {
                NGUITools.SetActive(btnAgain.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(btnAgain.gameObject, true);
            }
        }
        else
        {
            NGUITools.SetActive(btnAgain.gameObject, true);
        }

        // For Tutorial
        mIsEnableKey = true;
        if (DataManager.instance.tutorial == (int)player_tutorial_info_key.TUTORIAL_LIMIT)
        {
            NGUITools.SetActive(panelTutorial.gameObject, true);
            foreach (GameObject item in tutorialObject)
            {
                NGUITools.SetActive(item, false);
            }
            mIsTutorialEnableKey = false;
            mIsTutorialComplete = true;
            GameManager.tutorialIndex = 125;
            ShowTutorialComment();
        }
    }

    /// <summary>
    /// Close Non-Overlimit
    /// </summary>
    public void CloseNonOverLimit()
    {
        // Swaps the result back from the over-limit panel to the normal one without changing any
        // data.
        NGUITools.SetActive(objNormalGetCard, true);
        NGUITools.SetActive(objOverLimitGetCard, false);
    }

    /// <summary>
    /// Overlimit Car
    /// </summary>
    public void OverLimitCar()
    {
        // Chooses the owned variant as the over-limit target, the normal one before the special
        // one, and opens a popup. Grade 1 cars get a refusal. With no over-limit left, only a
        // special draw onto an owned normal car may still proceed. Otherwise the confirmation text
        // depends on whether a special draw targets the normal car. Only the choose popups lead on
        // to StartOverLimit through their right button.
        if (mIsEnableKey == false)
        {
            return;
        }
        mIsEnableKey = false;


        // Same digit arithmetic as ShowGachaCard: both numbers share the drawn card's tens and
        // above.
        int normalCarNo = (mResultCardNo / 10 * 10) + (int)player_car_no_value.NORMAL_VER;  // ノーマルカーNo.
        int specialCarNo = (mResultCardNo / 10 * 10) + (int)player_car_no_value.SPECIAL_VER;  // スペシャルカーNo.
        mTargetCarNo = 0;

        // Check the Overlimitable Car
        if (garageDataManager.IsExistCar((short)normalCarNo))
        {
            mTargetCarNo = normalCarNo;
        }
        else if (garageDataManager.IsExistCar((short)specialCarNo))
        {
            mTargetCarNo = specialCarNo;
        }

        int grade = GarageDataManager.GetCarGrade((short)mTargetCarNo);
        int overLimitCount = garageDataManager.GetCarEnableOverLimit((short)mTargetCarNo);

        if (grade != 1)
        {
            if (overLimitCount == 0)
            {
                if (mTargetCarNo == normalCarNo && specialCarNo == mResultCardNo)
                {
                    // Unique Enable
                    string message = string.Format(Localization.Localize("POPUP_OVERLIMIT_UNIQUE_MAX_DESC"), mOverLimitCost);
                    popupUIManager.OpenChoosePopup(Localization.Localize("POPUP_OVERLIMIT_TITLE"), message, Localization.Localize("CANCEL"), Localization.Localize("OK"), (int)PopupUIManager.PopupType.POPUP_TYPE_OVERLIMIT_ENABLE_DESC);
                }
                else
                {
                    popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_OVERLIMIT_TITLE"), Localization.Localize("POPUP_OVERLIMIT_MAX_DISABLE_DESC"), Localization.Localize("OK"), (int)PopupUIManager.Button.NONE);
                }
            }
            else
            {
                string message = string.Empty;

                if (specialCarNo == mResultCardNo)
                {
                    if (mTargetCarNo == normalCarNo)
                    {
                        // Special Car
                        message = string.Format(Localization.Localize("POPUP_OVERLIMIT_UNIQUE_DESC"), mOverLimitCost);
                    }
                    else
                    {
                        // Normal Car
                        message = string.Format(Localization.Localize("POPUP_OVERLIMIT_DESC"), mOverLimitCost);
                    }
                }
                else
                {
                    message = string.Format(Localization.Localize("POPUP_OVERLIMIT_DESC"), mOverLimitCost);
                }

                popupUIManager.OpenChoosePopup(Localization.Localize("POPUP_OVERLIMIT_TITLE"), message, Localization.Localize("CANCEL"), Localization.Localize("OK"), (int)PopupUIManager.PopupType.POPUP_TYPE_OVERLIMIT_ENABLE_DESC);
            }
        }
        else
        {
            popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_OVERLIMIT_TITLE"), Localization.Localize("POPUP_OVERLIMIT_DISABLE_DESC"), Localization.Localize("OK"), (int)PopupUIManager.Button.NONE);
        }
    }

    private void StartOverLimit()
    {
        // Compares the cost stored by ShowExistCardBtn or PurchaseCoinShopResult with the coin
        // balance; on a shortage the popup's button unlocks input through PushSinglePopupBtn.
        if (mOverLimitCost > playerDataManager.GetPlayerCoin())
        {
            mIsEnableKey = false;
                popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_INSUFFICIENT_COIN_TITLE"), Localization.Localize("POPUP_INSUFFICIENT_COIN_DESC"), Localization.Localize("OK"), (int)PopupUIManager.Button.NONE);
        }
        else
        {
            isRunGachaAni = false;
            isRunGachaShineAni = false;
            
            NGUITools.SetActive(particleObj.gameObject, false);
            particleObj.Stop();

            NGUITools.SetActive(uiEffectObj[5], false);
            NGUITools.SetActive(uiEffectObj[7], false);
            // In a coin-shop result the shop's result buttons are hidden as well.
            if (mGachaState == GachaState.STATE_GACHA_COIN_SHOP)
            {
                NGUITools.SetActive(uiEffectObj[10], false);
            }

            int specialCarNo = (mResultCardNo / 10 * 10) + (int)player_car_no_value.SPECIAL_VER;
            int normalCarNo = (mResultCardNo / 10 * 10) + (int)player_car_no_value.NORMAL_VER;
            
            // mResultCardNoがスペシャルカーNo
            if (mResultCardNo == specialCarNo)
            {
                // The two flags follow the drawn card's variant digit: special gives (false,
                // true), normal gives (false, false), and any other digit gives (true, false). The
                // reply arrives in ShowOverLimitCarResult.
                gachaDataManager.StartOverLimiteCar((short)mTargetCarNo, mOverLimitCost, false, true);
            }
            else if (mResultCardNo == normalCarNo)
            {
                gachaDataManager.StartOverLimiteCar((short)mTargetCarNo, mOverLimitCost, false, false);
            }
            else
            {
                gachaDataManager.StartOverLimiteCar((short)mTargetCarNo, mOverLimitCost, true, false);
            }
        }
    }

    /// <summary>
    /// Shows the gained variant of the target car: the server flag selects the special or the
    /// normal digit on mTargetCarNo's base. It then enters the over-limit state and starts the
    /// white flash, which ends with the unique mark animating in.
    /// </summary>
    private void ShowOverLimitCarResult(bool isUseUniqueCard)
    {
        mIsUniqueCard = isUseUniqueCard;

        int gainCarNo;
        if (mIsUniqueCard)
        {
            // Use Unique Car No.
            gainCarNo = ((mTargetCarNo / 10) * 10) + (int)player_car_no_value.SPECIAL_VER;
        }
        else
        {
            // Use Normal Car No.
            gainCarNo = ((mTargetCarNo / 10) * 10) + (int)player_car_no_value.NORMAL_VER;
        }
        mGachaState = GachaState.STATE_GACHA_OVERLIMIT_ANIM;
        ShowCarInfo(gainCarNo, false);    // Show Car Image and Car Limit State
        StartWhiteEffect();    // White Effect
    }

    public void CloseGachaResult()
    {
        mGachaState = GachaState.STATE_GACHA_MAIN;
        CloseGachaEffect();

        if (DataManager.instance.tutorial == (int)player_tutorial_info_key.TUTORIAL_LIMIT)
        {
            NGUITools.SetActive(panelTutorial.gameObject, true);
            foreach (GameObject item in tutorialObject)
            {
                NGUITools.SetActive(item, false);
            }
            mIsTutorialEnableKey = false;
            mIsTutorialComplete = true;
            GameManager.tutorialIndex = 126;
            ShowTutorialComment();
        }

        mIsEnableKey = true;
    }

    #endregion

    #region Build

    /// <summary>
    /// Start to Build Car
    /// </summary>
    public void StartBuildCar()
    {
        if (DataManager.instance.tutorial == (int)player_tutorial_info_key.TUTORIAL_GACHA)    // 初回チュートリアルを見るときだけ
        {
            if (mIsTutorialEnableKey == false)
            {
                return;
            }

            mIsTutorialEnableKey = false;
            NGUITools.SetActive(panelTutorial.gameObject, false);
        }

        if (mIsEnableKey == false)
        {
            return;
        }
        mIsEnableKey = false;
        // Clearing the run flags keeps SkipAnimation from acting on reveal steps that are already
        // over.
        isRunGachaAni = false;

        isRunGachaShineAni = false;
        foreach (ParticleSystem starParticle in starParticleObj)
        {
            starParticle.Stop();
        }
        NGUITools.SetActive(particleObj.gameObject, false);
        particleObj.Stop();
        NGUITools.SetActive(uiEffectObj[3], false);
        NGUITools.SetActive(uiEffectObj[6], false);
        NGUITools.SetActive(uiEffectObj[7], false);
        // In a coin-shop result the shop's result buttons are hidden before the build.
        if (mGachaState == GachaState.STATE_GACHA_COIN_SHOP)
        {
            NGUITools.SetActive(uiEffectObj[10], false);
        }
        gachaDataManager.RequestBuildCard((short)mResultCardNo);
    }

    /// <summary>
    /// Show Build Car Result
    /// </summary>
    private void ShowBuildCarResult()
    {
        // Build reply: the build card is prepared for mResultCardNo and the white flash runs in
        // build mode.
        mGachaState = GachaState.STATE_GACHA_MAKE_ANIM;
        // Show Uniqueness Image
        ShowCarInfo(mResultCardNo, true);    // Show Car Image and Car Limit State
        StartWhiteEffect();    // White Effect
    }

    /// <summary>
    /// Start White Effect
    /// </summary>
    private void StartWhiteEffect()
    {
        // Resets both flash tweens and fades buildEffect[0] in; the sequence continues in
        // ReverseWhiteEffect and then EndWhiteEffect.
        buildEffect[0].alpha = 0;
        buildEffect[1].alpha = 1;
        buildEffect[0].gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
        buildEffect[1].gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
        NGUITools.SetActive(buildEffect[0].gameObject, true);
        buildEffect[0].gameObject.GetComponent<TweenAlpha>().Play(true);

        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.CAR_BUY_LAYACC);
     }

    /// <summary>
    /// Reverse white effect : Overlimit
    /// </summary>
    public void ReverseWhiteEffect()
    {
        // Behind the full flash it swaps the card face for the build card (layer 8) and starts
        // fading buildEffect[1] out. In over-limit mode the unique mark is hidden and reset so
        // EndWhiteEffect can animate it in; in build mode the static mark shows.
        NGUITools.SetActive(buildEffect[0].gameObject, false);
        NGUITools.SetActive(uiEffectObj[2], false);
        NGUITools.SetActive(uiEffectObj[8],true);
        if (mGachaState == GachaState.STATE_GACHA_OVERLIMIT_ANIM)
        {
            // UniqueMark
            NGUITools.SetActive(uniqueIconEffect[0].gameObject, false);
            NGUITools.SetActive(uniqueIconEffect[1].gameObject, false);
            uniqueIconEffect[1].alpha = 0;
            uniqueIconEffect[1].gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
            uniqueIconEffect[1].gameObject.GetComponent<TweenScale>().ResetToBeginning();
        }
        else 
        {
            NGUITools.SetActive(uniqueIconEffect[0].gameObject, true);
            NGUITools.SetActive(uniqueIconEffect[1].gameObject, false);
        }
        NGUITools.SetActive(buildEffect[1].gameObject, true);
        buildEffect[1].gameObject.GetComponent<TweenAlpha>().Play(true);
    }

    /// <summary>
    /// End White Effect
    /// </summary>
    public void EndWhiteEffect()
    {
        // After the fade-out a build continues into the shine animation, while an over-limit plays
        // the unique mark's fade and scale.
        NGUITools.SetActive(buildEffect[1].gameObject, false);
        if (mGachaState == GachaState.STATE_GACHA_MAKE_ANIM)
        {
            // Start Shine Car animation
            StartShineEffect();
        }
        else
        {
            NGUITools.SetActive(uniqueIconEffect[1].gameObject, true);
            uniqueIconEffect[1].gameObject.GetComponent<TweenAlpha>().Play(true);
            uniqueIconEffect[1].gameObject.GetComponent<TweenScale>().PlayForward();
        }
    }

    /// <summary>
    /// Start the Shine animation
    /// </summary>
    public void StartShineEffect()
    {
        // Reuses the high-card animation and its handler for the build shine; the isRunEtcAni
        // check stops a repeated call from subscribing twice.
        if (isRunEtcAni == true)
        {
            return;
        }
        if (gachaMakeCardHandler == null)
        {
            gachaMakeCardHandler = gachaHighCardAnimation.GetComponent<GachaAnimationHandler>();
        }

        gachaMakeCardHandler.stopAnimation += ShineCarAnimationFinish;

        isRunEtcAni = true;
        effectCarmera[1].depth = 1;
        NGUITools.SetActive(uiEffectObj[4], true);

        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.CAR_BUY_LAYSPR);
    }

    /// <summary>
    /// Natural or skipped end of the build shine; the flag makes a second call a no-op.
    /// </summary>
    private void ShineCarAnimationFinish()
    {
        if (isRunEtcAni == false)
        {
            return;
        }
        isRunEtcAni = false;

        if (gachaMakeCardHandler != null)
        {
            gachaMakeCardHandler.stopAnimation -= ShineCarAnimationFinish;
        }

        gachaMakeCardHandler = null;
        StartCoroutine(WaitDisable3());
    }

    /// <summary>
    /// After the build shine it either returns to the coin-shop result with only coinResultBtn[1]
    /// shown, or shows the car details and the existing-card buttons without the over-limit check.
    /// </summary>
    IEnumerator WaitDisable3()
    {
        yield return new WaitForEndOfFrame();
        NGUITools.SetActive(uiEffectObj[4],false);

        if (mIsOpenCoinShopEffect)
        {
            uiEffectObj[7].SetActive(true);
            uiEffectObj[10].SetActive(true);
            coinResultBtn[0].gameObject.SetActive(false);
            coinResultBtn[1].gameObject.SetActive(true);
            coinResultBtn[2].gameObject.SetActive(false);
            coinResultBtn[3].gameObject.SetActive(false);
            mGachaState = GachaState.STATE_GACHA_COIN_SHOP;
        }
        else
        {
            ShowGachaCard(true);
            ShowExistCardBtn(false);
        }

        NGUITools.SetActive(particleObj.gameObject, true);
        particleObj.Play();
        mIsEnableKey = true;
    }

    /// <summary>
    /// Prepares the build or over-limit card for carNo: the wing sprite follows the variant digit,
    /// the grade sprite uses grade - 1, and three slots show the over-limit count. With a maximum
    /// of 2 and a count of 1, slots 1 and 2 appear, only slot 1 is checked, and slot 3 is hidden.
    /// </summary>
    private void ShowCarInfo(int carNo, bool isBuild)
    {
        if (carNo % 10 == (int)player_car_no_value.SPECIAL_VER)
        {
            uniqueIconEffect[1].spriteName = uniqueIconEffect[0].spriteName = "grge_sell_count_wing_sp";
        }
        else
        {
            uniqueIconEffect[1].spriteName = uniqueIconEffect[0].spriteName = "grge_sell_count_wing_nm";
        }

        int grade = GarageDataManager.GetCarGrade((short)carNo);
        int maxOverLimit = garageDataManager.GetCarMaxOverLimitCount((short)carNo);
        int overLimitCount = garageDataManager.GetCarOverLimitCount((short)carNo);
        UISprite gradeType = uiEffectObj[8].transform.Find("Grade").GetComponent<UISprite>();
        gradeType.spriteName = string.Format("popup_c{0}", grade - 1);
        for(int i = 0; i < 3; i++)
        {
            string path = string.Format("UI-OverLimit/OverLimit{0}", (i+1));
            GameObject obj = uiEffectObj[8].transform.Find(path).gameObject;
            UISprite checkSprite = obj.transform.Find("Checkmark").GetComponent<UISprite>();
            if (maxOverLimit >= i + 1)
            {
                NGUITools.SetActive(obj, true);
                if (overLimitCount >= i + 1)
                {
                    NGUITools.SetActive(checkSprite.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(checkSprite.gameObject, false);
                }
            }
            else
            {
                NGUITools.SetActive(obj, false);
            }
        }
    }

    /// <summary>
    /// Confirming a new card moves to the existing-card buttons with the normal panel.
    /// </summary>
    public void ConfirmNewGachaResult()
    {
        ShowExistCardBtn(false);
    }

    /// <summary>
    /// Start Bonus Gacha
    /// </summary>
    public void StartBonusGacha()
    {
        if (mIsEnableKey == false)
        {
            return;
        }
        mIsEnableKey = false;
        CloseGachaResult();
        // CloseGachaResult unlocked input, so it is locked again before the new draw request.
        mIsEnableKey = false;
        gachaDataManager.RequestStartGacha(mGachaIndex, mGachaInfo.GetPropTable((short)game_gacha_info_key.CURRENT_EVENT_ID));
    }
    #endregion
    /// <summary>
    /// Loads a car icon from the CarIcon bundle and gives the target texture its own material,
    /// skipping the assignment if the texture was destroyed meanwhile.
    /// </summary>
    private IEnumerator LoadCarIcon(UITexture carTexture, string fileName)
    {
        yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("CarIcon", fileName, (texture) =>
        {
            if (carTexture != null)
            {
                carTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                carTexture.mainTexture = texture;
            }
        }));
    }

    /// <summary>
    /// Error Results
    /// </summary>
    /// <param name="resultCode"></param>
    public void ShowErrorResult(int resultCode)
    {
        // Handler for error replies and failed coin purchases: it unlocks input and shows the code
        // through the ERROR_CODE format, e.g. code 5 fills its {0} with 5.
        mIsEnableKey = true;
        string title = string.Empty;
        string desc = string.Empty;

        title = Localization.Localize("ERROR_POPUP_TITLE");
        desc = string.Format(Localization.Localize("ERROR_CODE"), resultCode);
        popupUIManager.OpenSinglePopup(title, desc, Localization.Localize("OK"), (int)PopupUIManager.Button.NONE);
    }

    /// <summary>
    /// Open Car Collection
    /// </summary>
    public void OpenCarCollection()
    {
        // Records the last card in GarageDataManager for the collection screen, detaches every
        // event and loads the collection UI; ResumeView attaches them again when control returns.
        if (mIsEnableKey == false)
        {
            return;
        }
        
        garageDataManager.mCollectionCarFromGacha = mResultCardNo;
        NGUITools.SetActive(uiEffectObj[3], false);
        NGUITools.SetActive(uiEffectObj[4], false);
        mIsEnableKey = false;
        RemoveAllDelegate();

        StartCoroutine(SuspendUI());
    }

    private IEnumerator SuspendUI()
    {
        yield return StartCoroutine(LoadMenuManager.instance.LoadUI("UICarCollection", "CarCollection", this.gameObject, null, null, false, null));
    }

    /// <summary>
    /// Resume UI
    /// </summary>
    public void ResumeView()
    {
        // Counterpart of OpenCarCollection: reactivates this screen, attaches the events again and
        // unlocks input.
        NGUITools.SetActive(this.gameObject, true);
        AddAllDelegate();
        mIsEnableKey = true;
    }

    /// <summary>
    /// Suspend UI
    /// </summary>
    public void SuspendView()
    {
        // Locks input before hiding, so that nothing is handled while another screen is on top.
        mIsEnableKey = false;
        NGUITools.SetActive(this.gameObject, false);
    }

    /// <summary>
    /// Open Catalogue
    /// </summary>
    public void ShowCatalogue()
    {
        // Switches to the catalogue state, titles it with the tab's localized name in parentheses,
        // hides every gacha panel and loads the filtered list; input stays locked until the list
        // reports completion.
        if (mIsEnableKey == false)
        {
            return;
        }
        mIsEnableKey = false;
        mGachaState = GachaState.STATE_GACHA_CATALOGUE;

        NGUITools.SetActive(panelCatalogue.gameObject, true);

        string gachaName = string.Empty;
        switch (mGachaIndex)
        {
            case 1:
                gachaName = Localization.Localize("TITLE_COUPON");
                break;
            case 2:
                gachaName = Localization.Localize("TITLE_PREMIUM");
                break;
            case 3:
                gachaName = Localization.Localize("TITLE_CHOROQ");
                break;
            case 4:
                gachaName = Localization.Localize("TITLE_KIA");
                break;
        }
        labelCatalogueTitle.text = string.Format(Localization.Localize("TITLE_CATALOGUE") + "(" + gachaName + ")");

        for (int i = 0; i < gachaObject.Length; i++)
        {
            NGUITools.SetActive(gachaObject[i].gameObject, false);
        }

        ShowCatalogueList();
    }

    private void ShowCatalogueList()
    {
        // Asks GachaDataManager for this gacha's cards filtered by the grade and type lists, then
        // waits for the list's completion event before unlocking.
        List<short> carList = gachaDataManager.GetCarList(mGachaInfo.GetCardList(), filterList, specList, mGachaIndex);

        gachaScrollList.scrollListComplete += new GachaScrollList.ScrollListComplete(ShowScrollComplete);
        gachaScrollList.ShowGachaCatalogueScrollList(carList);

    }

    /// <summary>
    /// One-shot handler: it detaches itself, so each list load unlocks input exactly once.
    /// </summary>
    private void ShowScrollComplete()
    {
        gachaScrollList.scrollListComplete -= new GachaScrollList.ScrollListComplete(ShowScrollComplete);
        mIsEnableKey = true;
    }

    /// <summary>
    /// Open Catalogue Sorting Menu
    /// </summary>
    public void OpenSortingMenu()
    {
        // Turns on each grade toggle Toggle-Grade1 to 5 and type toggle Toggle-Type1 to 4 whose
        // number is in the saved list, so reopening the panel shows the last saved filter and
        // drops unsaved changes.
        NGUITools.SetActive(panelSorting.gameObject, true);

        for (int i = 0; i < 5; i++)
        {
            string toggleObj = string.Format("CarSorting/Toggle-Grade{0}", i + 1);
            UIToggle toggle = panelSorting.gameObject.transform.Find(toggleObj).GetComponent<UIToggle>();
            toggle.value = false;
            foreach (int item in filterList)
            {
                if (item == i + 1)
                {
                    toggle.value = true;
                    break;
                }
            }
        }

        for (int i = 0; i < 4; i++)
        {
            string toggleObj = string.Format("CarSorting/Toggle-Type{0}", i + 1);
            UIToggle toggle = panelSorting.gameObject.transform.Find(toggleObj).GetComponent<UIToggle>();
            toggle.value = false;
            foreach (int item in specList)
            {
                if (item == i + 1)
                {
                    toggle.value = true;
                    break;
                }
            }
        }


    }

    /// <summary>
    /// Save Car Sorting and Reflect
    /// </summary>
    public void SaveCarSorting()
    {
        // Rebuilds both lists from the toggles, e.g. only grades 4 and 5 checked gives filterList
        // {4,5}, and reloads the catalogue with input locked until it finishes.
        filterList.Clear();
        specList.Clear();

        for (int i = 0; i < 5; i++)
        {
            string toggleObj = string.Format("CarSorting/Toggle-Grade{0}", i + 1);
            UIToggle toggle = panelSorting.gameObject.transform.Find(toggleObj).GetComponent<UIToggle>();
            if (toggle.value)
            {
                filterList.Add(i + 1);
            }
        }

        for (int i = 0; i < 4; i++)
        {
            string toggleObj = string.Format("CarSorting/Toggle-Type{0}", i + 1);
            UIToggle toggle = panelSorting.gameObject.transform.Find(toggleObj).GetComponent<UIToggle>();
            if (toggle.value)
            {
                specList.Add(i + 1);
            }
        }

        CloseSortingMenu();

        mIsEnableKey = false;
        ShowCatalogueList();


    }

    /// <summary>
    /// Close Car Sorting Menu
    /// </summary>
    public void CloseSortingMenu()
    {
        // Only hides the panel; unsaved toggle changes are discarded by the next OpenSortingMenu.
        NGUITools.SetActive(panelSorting.gameObject, false);
    }

    /// <summary>
    /// Open Coin Shop
    /// </summary>
    public void OpenCoinShop()
    {
        // Locks input; ShowCoinShopScrollComplete unlocks it once the list is built.
        if (mIsEnableKey == false)
        {
            return;
        }
        mIsEnableKey = false;

        ShowCoinShopList();
    }

    private void ShowCoinShopList()
    {
        // Also used by CloseCoinShopEffect to return after a purchase. Both shop buttons start
        // disabled and grey, and the detail trigger is cleared, until a card is selected in
        // SelectCardInShop.
        mGachaState = GachaState.STATE_GACHA_COIN_SHOP;

        NGUITools.SetActive(panelCoinShop.gameObject, true);

        UILabel lb = btnCoinShop[0].gameObject.transform.Find("Label").GetComponent<UILabel>();
        UILabel lb02 = btnCoinShop[1].gameObject.transform.Find("Label").GetComponent<UILabel>();
        btnCoinShop[0].isEnabled = false;
        btnCoinShop[1].isEnabled = false;
        lb.color = new Color(0.5f, 0.5f, 0.5f);
        lb02.color = new Color(0.5f, 0.5f, 0.5f);
        
        // Select CardInfo initialize 
        CarDetailInfoScrollItemTrigger carInfo = selectCardInfoObj.GetComponent<CarDetailInfoScrollItemTrigger>();
        carInfo.carNo = carInfo.carLv = 0;
        carInfo.type = UICarInfoPopupManager.infoType.CATALOG;

        labelCoinShopGold.text = string.Format("{0:n0}", playerDataManager.GetPlayerCoin());

        for (int i = 0; i < gachaObject.Length; i++)
        {
            NGUITools.SetActive(gachaObject[i].gameObject, false);
        }

        // coinshopScrollListの初期化・表示         
        coinShopScrollList.scrollListComplete += new GachaScrollList.ScrollListComplete(ShowCoinShopScrollComplete);
        coinShopScrollList.ShowGachaCoinShopScrollList(gachaDataManager.coinShopInfoDic);
    }

    /// <summary>
    /// One-shot handler: it detaches itself, marks new entries while the badge flag is set and
    /// unlocks input.
    /// </summary>
    private void ShowCoinShopScrollComplete()
    {
        coinShopScrollList.scrollListComplete -= new GachaScrollList.ScrollListComplete(ShowCoinShopScrollComplete);

        if (GachaDataManager.instance.isCoinShopNeedNewBtn)
        {
            coinShopScrollList.SetNewIcon();
        }

        mIsEnableKey = true;
    }

    /// <summary>
    /// Ignored while input is locked. Enables the first button and sets the buy button from
    /// isEnableBuy, greying its label when false. Card number 0 clears the detail trigger and
    /// returns without storing a card, price or index; otherwise they are stored for PurchaseCard
    /// and the trigger shows the card at level 0.
    /// </summary>
    public void SelectCardInShop(int index, int cardNo, int cardPrice, bool isEnableBuy)
    {
        if (mIsEnableKey == false)
        {
            return;
        }

        // Open CarDetailInfo-Popup
        CarDetailInfoScrollItemTrigger carInfoTrigger = selectCardInfoObj.GetComponent<CarDetailInfoScrollItemTrigger>();        
        mIsEnableBuy = isEnableBuy;

        UILabel lb = btnCoinShop[0].gameObject.transform.Find("Label").GetComponent<UILabel>();
        UILabel lb02 = btnCoinShop[1].gameObject.transform.Find("Label").GetComponent<UILabel>();
        lb.color = new Color(1.0f, 1.0f, 1.0f);

        if (cardNo == 0)
        {
            //non data
            btnCoinShop[0].isEnabled = true;
            btnCoinShop[1].isEnabled = mIsEnableBuy;
            if (mIsEnableBuy) lb02.color = new Color(1.0f, 1.0f, 1.0f);
            else lb02.color = new Color(0.5f, 0.5f, 0.5f);
            carInfoTrigger.carNo = carInfoTrigger.carLv = 0;            
            return;
        }

        btnCoinShop[0].isEnabled = true;
        btnCoinShop[1].isEnabled = mIsEnableBuy;
        if (mIsEnableBuy) lb02.color = new Color(1.0f, 1.0f, 1.0f);
        else lb02.color = new Color(0.5f, 0.5f, 0.5f);

        mCoinShopCardNo = cardNo;
        mCoinShopCardPrice = cardPrice;
        mSelectCoinShopIndex = index;

        //Show CarDetailInfoPopup
        carInfoTrigger.carLv = 0;
        carInfoTrigger.carNo = (short)cardNo;
    }

    /// <summary>
    /// Locks input and disables the buy button while the request is pending.
    /// </summary>
    public void PurchaseCard()
    {
        if (mIsEnableKey == false)
        {
            return;
        }
        mIsEnableKey = false;
        btnCoinShop[1].isEnabled = false;
        
        // Example: price 500 with 300 coins restores the buy button and shows the shortage popup,
        // whose button unlocks input.
        if (mCoinShopCardPrice > playerDataManager.GetPlayerCoin())
        {
            btnCoinShop[1].isEnabled = mIsEnableBuy;
            popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_INSUFFICIENT_COIN_TITLE"), Localization.Localize("POPUP_INSUFFICIENT_COIN_DESC"), Localization.Localize("OK"), (int)PopupUIManager.Button.NONE);
            return;
        }
        else
        {
            // The reply is passed straight to PurchaseCoinShopResult as a callback.
            gachaDataManager.RequestCoinShopBuyItem(mSelectCoinShopIndex, (short)mCoinShopCardNo, mCoinShopCardPrice, PurchaseCoinShopResult);
            return;
        }
    }

    /// <summary>
    /// On success it builds the result view directly, without the curtain reveal: no start label,
    /// particles running, the shine camera forward, then the card details and face. The details are
    /// filled before the face, and the face sets mIsNewCard, which selects the buttons below.
    /// </summary>
    private void PurchaseCoinShopResult(int result, int cardNo)
    {
        if (result == (int)CoinShopBuyResult.SUCCESS)
        {
            // Success
            mResultCardNo = cardNo;
            int normalCarNo = (cardNo / 10 * 10) + (int)player_car_no_value.NORMAL_VER;  // ノーマルカーNo.
            int specialCarNo = (cardNo / 10 * 10) + (int)player_car_no_value.SPECIAL_VER;  // スペシャルカーNo.

            coinShopScrollList.RemoveScrollList();
            NGUITools.SetActive(panelGachaEffect.gameObject, true);
            labelStart.SetActive(false);
            NGUITools.SetActive(particleObj.gameObject, true);

            particleObj.Play();
            StartCoroutine(LoadCarIcon(targetCarTexture, mResultCardNo.ToString()));

            effectCarmera[1].depth = 1;

            // ディスプレイ表示(showEffectCard含む)
            ShowGachaCard(true);
            ShowGachaCard(false);
            uiEffectObj[10].SetActive(true);

            // Button sets: a new card shows 0 and 2; an owned car with no over-limit left on
            // either variant shows only 1; otherwise 0 and 3 are shown and the over-limit cost is
            // computed for StartOverLimit.
            if (mIsNewCard)
            {
                coinResultBtn[0].gameObject.SetActive(true);
                coinResultBtn[1].gameObject.SetActive(false);
                coinResultBtn[2].gameObject.SetActive(true);
                coinResultBtn[3].gameObject.SetActive(false);
            }

            // Overlimit check
            else if (garageDataManager.GetCarEnableOverLimit((short)normalCarNo) == 0 &&  garageDataManager.GetCarEnableOverLimit((short)specialCarNo) == 0)
            {
                coinResultBtn[0].gameObject.SetActive(false);
                coinResultBtn[1].gameObject.SetActive(true);
                coinResultBtn[2].gameObject.SetActive(false);
                coinResultBtn[3].gameObject.SetActive(false);

            }
            else
            {
                mOverLimitCost = garageDataManager.IsEnableOverLimit((short)mResultCardNo, mEngineerStateInfo);
                coinResultBtn[0].gameObject.SetActive(true);
                coinResultBtn[1].gameObject.SetActive(false);
                coinResultBtn[2].gameObject.SetActive(false);
                coinResultBtn[3].gameObject.SetActive(true);
            }

            // Marks the coin-shop result as open so that a later build returns to these buttons in
            // WaitDisable3.
            mIsOpenCoinShopEffect = true;
            mIsEnableKey = true;
        }
        else
        {
            //error result
            ShowErrorResult(result);
        }
    }

    /// <summary>
    /// Hides the result layers and the effect panel, then reopens the shop list, which is built
    /// again because it was removed at purchase.
    /// </summary>
    public void CloseCoinShopEffect()
    {
        if (mIsEnableKey == false)
        {
            return;
        }
        mIsEnableKey = false;

        //Hide All Anim
        uiEffectObj[2].SetActive(false);
        uiEffectObj[7].SetActive(false);
        uiEffectObj[8].SetActive(false);
        uiEffectObj[10].SetActive(false);
        particleObj.Stop();
        effectCarmera[1].depth = -1;
        panelGachaEffect.gameObject.SetActive(false);
        mIsOpenCoinShopEffect = false;
        ShowCoinShopList();
    }
}
