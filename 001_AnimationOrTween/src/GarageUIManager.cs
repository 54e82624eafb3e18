/*
 * Drives the garage screen: Start loads the garage atlas texture in a coroutine, and only after
 * that does setup run, which caches manager singletons, finds the scroll lists and builds either
 * the garage-mode or the race-selection layout depending on GameManager.isGarageMode. mGarageState
 * records which sub-screen is showing, so that leaving for the gacha UI (SuspendUI) and coming
 * back (ResumeView, ResumeDetailView) can rebuild the right list. mIsEnableKey gates user input,
 * and delegates are removed before suspending and added again on resume. A tutorial flow steps
 * GameManager.tutorialIndex forward through ShowTutorialComment, LoadString and
 * SkipTutorialComment, which coordinate through four tutorial flags and Invoke timers.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using tellalix;
using tellalix.protocol;
public partial class GarageUIManager : MonoBehaviour
{
    private static int MAX_SELECT_TUNING_CARD_COUNT = 8;
    /// <summary>
    /// These manager references are static, so every GarageUIManager shares them; InitInstance
    /// fills each one only while it is still null, and afterwards the cached value is kept.
    /// </summary>
    private static PlayerDataManager playerMgrInstance = null;
    private static GarageDataManager garageDataManager = null;
    private static ShopUIManager shopUIManager = null;
    private static PopupUIManager popupUIManager = null;
    private static StageManager stageMgrInstance = null;
    private static LeagueManager leagueMgrInstance = null;
    private static CupManager cupMgrInstance = null;
    private static ShopDataManager shopDataManager = null;
    private static CrewDataManager crewDataManager = null;

    #region Member Variable
    /// <summary>
    /// Values 0 to 8 are garage sub-screens; STATE_GARAGE_RACE stands apart at 100 and is the state
    /// InitMainView chooses when the screen is entered from a race rather than in garage mode.
    /// </summary>
    public enum GarageState
    {
        STATE_GARAGE_MAIN = 0,
        STATE_GARAGE_CARD_LIST = 1,
        STATE_GARAGE_TUNING = 2,
        STATE_GARAGE_TUNING_DETAIL = 3,
        STATE_GARAGE_BUY_GAS = 4,
        STATE_GARAGE_PROPERTIES = 5,
        STATE_GARAGE_SKIP = 6,
        STATE_GARAGE_COMPOUND = 7,
		STATE_GARAGE_COMPOUND_DETAIL = 8,

        STATE_GARAGE_RACE = 100,
    }

    /// <summary>
    /// InitMainView overwrites this on entry, and ResumeDetailView reads it to decide which view to
    /// rebuild after returning from the gacha UI.
    /// </summary>
    private GarageState mGarageState = GarageState.STATE_GARAGE_MAIN;

    /// <summary>
    /// The material's main texture is assigned at runtime by LoadAtalsTexture; ResumeView treats a
    /// null texture as a sign that it must be loaded again.
    /// </summary>
    public UIAtlas atlasGarageV2;

    public UIPanel panelGarage;
    public UIPanel panelRaceCar;
    public UIPanel panelBottom;
    public UIPanel panelBuyItem;
    public UIPanel panelGarageInRace;
    public UIPanel panelGarageScrollView;
    public UIPanel panelSort;
    public UIPanel panelBreakResult;
    public UIPanel panelTuning;
    public UIPanel panelGasoline;
    public UIPanel panelCardList;
    public UIPanel panelPlayerCardScrollView;
    public UIPanel panelSkip;
    public UIPanel panelCompound;

    public GameObject uiGarageCarInfo;
    public GameObject uiHaveCard;
    public GameObject uiTuningCardInfo;

    #region Garage Player Info
    public UILabel labelPlayerCoin;
    public UILabel labelPlayerCoinRace;
	public UILabel[] labelCarInfo;
    public UISlider sliderCarAccel;
    public UISlider sliderCarCornering;
    public UISlider[] sliderCarInfo;
    public UIToggle btnTitleCar;
    public UISprite[] spriteCarTypeIcon;
    public GameObject objCardInfo;
    #endregion

    #region Car Sorting
    public GameObject carSorting;
    public GameObject cardSorting;

    /// <summary>
    /// Both lists are found under the "Grid" child of their scroll-view panels in InitInstance;
    /// playerCardScrollList is refilled on resume with the card filters below.
    /// </summary>
    private GarageScrollList garageScrollList;
    private GarageScrollList playerCardScrollList;

    /// <summary>
    /// InitInstance appends the values 1 to 5 to filterList and cardFilterList and 1 to 4 to the
    /// two spec lists; the card pair is passed to GetPlayerCardList when the card list is rebuilt.
    /// </summary>
    private List<int> filterList = new List<int>();
    private List<int> specList = new List<int>();
    private List<int> cardFilterList = new List<int>();
    private List<int> cardSpecList = new List<int>();
    #endregion

    #region Garage Info
    /// <summary>
    /// TuningTutorialComplete resets this to 0 before sending the tutorial tuning request.
    /// </summary>
    private short mSelectCarNo = 0;
    private long mSelectRentUserNo = 0;
    private int mCost = 0;
    /// <summary>
    /// Input gate: OpenGachaView does nothing while this is false and clears it straight away,
    /// SuspendView clears it, and ResumeDetailView sets it again for the card-list, tuning and
    /// compound-detail states and for tutorial stage 1.
    /// </summary>
    private bool mIsEnableKey = false;

    // Tutorial Setting
    public UIPanel panelTutorial;
    public GameObject[] tutorialCharacter;
    public GameObject[] tutorialObject;
    public UILabel labelTutorial;
    public UIToggle[] toggleGarage;

    private GarageUIManager garageUIManager;
    public UISprite tutorialDimBG;
    /// <summary>
    /// ShowTutorialComment proceeds only when this is true, mIsTutorialEffect is false and
    /// mIsTutorialEnableKey is false; it clears this flag while a comment is being shown, and
    /// SkipTutorialComment sets it back.
    /// </summary>
    private bool mIsTutorialComplete = true;
    private bool mIsTutorialEffect = false;
    private bool mIsTutorialEnableKey = false;
    private bool mIsTutorialSkip = false;

    /// <summary>
    /// Stays at 1 unless Start finds the MPH setting on, in which case it becomes 0.62137; for
    /// example, a value of 200 becomes about 124.3.
    /// </summary>
    private float kpm_to_mph = 1f;
    /// <summary>
    /// ShowTutorialComment builds this localized text, and LoadString or SkipTutorialComment copies
    /// it into labelTutorial.
    /// </summary>
    private string fullComment = string.Empty;
    #endregion

    #region Car Info
    private game_crew_level_stat_info mEngineerStateInfo = null;
    private game_crew_level_stat_info mManagerStateInfo = null;

    private bool mIsEnableOverLimit = false;
    #endregion

	#region Rent Info
	private bool mIsRentMode = false;
	public UIToggle[] toggleRent;
	public GameObject objRentInfo;
	public GameObject objRentOwnerInfo;
	public GameObject objMyInfo;
	public UILabel labelRentCount;
	public UILabel labelRentMaxCount;
	public UILabel labelRentUserLv;
    public UILabel labelRentUser;
	public UILabel labelEmptyCar;
	private int mEnableRentMaxCount;
    private int mEnableRentCount;
	#endregion

	#region Tuning Car
    public UISprite[] enableTuningIcon;

    private int[] mMatchingIndex = { -1, -1 };
    /// <summary>
    /// Passed to ShowCardScrollList together with the filtered card list when the card list is
    /// rebuilt on resume.
    /// </summary>
    private Dictionary<int, int> mSelectCardCountDic = new Dictionary<int, int>();
    private List<GameObject> mTableList;

    #region Break Result
    public GameObject resultItem;
    public UITable tableBreakResult;
    #endregion

    #region Gasoline
    private bool mIsUniqueCard;
    public UISlider sliderGasolineBar;
    public UILabel labelSpendValue;
    public UILabel labelSpendCoin;
    public UILabel labelCurGasolineValue;
    public UIImageButton btnStartCharge;
    public UIToggle toggleGasolineTankStatus;
    public UILabel labelGasolineTankStatus;
    public UISprite[] spriteTangGage;
    
    private int mMaxGas = 0;
    private int mCurGas = 0;
    #endregion

    #region Tuning Car Detail
    public UILabel labelTuningPlayerCoin;
    public UILabel labelTuningCost;
    public UITexture textureTuningCar;

    public UILabel labelTuningCarLvl;
    public UILabel labelTuningCurLvl;
    public UILabel labelExpLvl;
    public UILabel labelExp;
    public UISlider sliderCurExp;
    public UISlider sliderNewExp;

    private float mBeforeTuningSlideValue;
    private float mAfterTuningSlideValue;

    private int mSelectCarGrade = 0;
    private int mSelectCarTotalOverLimitCount = 0;
    private int mSelectCarCurOverLimitCount = 0;
    #endregion

    #region Tuning Expect
    private int mTuningExp = 0;

    public UISlider[] expectTuningGage;

    private int dummyExp = 0;
    private int dummyLevel = 1;

    public UISprite[] tuningUpIcon;
    public UILabel[] tuningUpGage;
    #endregion

    #region UseValue Info
    private player_car_info oldCarInfo;
    private player_car_info newCarInfo;

    private int mBeforeLvl = 0;
    private int mAfterLvl = 0;
    #endregion

    #region Tuning CardList
    public GameObject[] selectCardList;
    public UILabel labelCardListPlayerCoin;

    public UILabel labelDetailCurLvl;
    public UILabel labelDetailExpLvl;
    public UILabel labelDetailExp;
    public UISlider sliderDetailCurExp;
    public UISlider sliderDetailNewExp;
    #endregion

    #region Tuning Detail
    private int mSelectCardNo;
    public UILabel labelTuningDetailCost;

    private bool mIsNewCard = false;
    #endregion
    #endregion

    #region Compound Info
    public GameObject[] compoundViewObj;
    public GameObject[] compoundObj;
    public GameObject[] compoundCardTypeObj;
    private string strCompoundAdventige;
    public GameObject percentObj;

    private Dictionary<int, int> mCompoundCardDic = new Dictionary<int, int>();
    private int[] compoundCardNoArray = new int[3];
    private int[] compoundTypeArray = new int[3];
    private int compoundDefaultCarType = -1;
    private float[] compoundPercentArray = new float[3] { 0, 0, 0 };
    private float[] compoundPlusPercentArray = new float[3] { 0, 0, 0 };

    private int mSelectCardIndex = 0;
    private short mSelectedCompoundCard;

	public UIPanel panelCompoundResult;
    public GameObject[] objCompoundType;

    private short mCompoundResultCardNo = 0;
    private int mCompoundEffectCount = 0;

    private bool isAlphaEffectReverse = false;
    private bool isCompoundEffectSkip = false;

    public ParticleSystem compoundParticleObj;
    public Camera compoundEffectCamera;
    public Animation compoundAnimation;
	private GachaAnimationHandler compoundAniHandler;
    #endregion

    #region Compound Detail
    public GameObject[] selectDetailCardList;
    public UISprite[] spriteCompoundCardTypeIcon;
    public UILabel labelSellCardCost;
    #endregion

    #region Car Effect Info
	public UIPanel panelEffect;
	public UITexture effectCarTexture;
	public GameObject[] uiEffectObj;
    public ParticleSystem particleObj;
	public UISprite[] uniqueIconEffect;
    public UISprite[] buildEffect;

    private bool mIsBuildEffect = false;

    public Animation shineAnimation;
	private GachaAnimationHandler shineAniHandler;
	private short targetEffectCardNo;

    public Camera effectCarmera;
    public UISprite[] effectCarTypeIcon;
    public UISlider[] sliderEffectCarInfo;
    public UILabel[] labelEffectCarInfo;
	private bool isRunAnimation = false;
	private int mExpectLevel;
	#endregion

    // Player Item
    public UILabel labelPlayerItemCoin;

    #region Selection Race Item
    private game_stage_race_info mRaceInfo = null;
    private game_mission_race_info mSpecialMissionRaceInfo = null;
	private game_clan_mission_race_info mClanMissionRaceInfo = null;
    private game_cup_info mCupInfo = null;
    private game_league_race_track_info mLeagueRaceInfo = null;
    private game_clan_match_race_info mClanMatchRaceInfo = null;
	private int mChallengeLimitCarGrade = 0;

	private List<int> mTrackTypeList = new List<int>();
	private List<short> mRaceItemList = new List<short>();
    public GameObject[] raceItemObj;
    public GameObject[] selectRaceItemObj;
    public UITable tableItemList;
    public UITable tableSelectItemList;

    private List<GameObject> mItemTableList;
    private List<GameObject> mItemSelectTableList;

    public UILabel labelItemName;
    public UILabel labelItemDesc;
    public UILabel labelItemShopCurCoin;
    public UISprite focusIcon;
    public GameObject[] lockedObj;
    #endregion

    private int mSlotCount = 0;
    private int mCurRemainGas = 0;

    private bool isForceOpenGas = false;
    private bool isForceRace = false;
    #endregion


    #region Unity Delegate
    /// <summary>
    /// Nothing is set up here directly: all initialization waits inside the LoadAtlas coroutine
    /// until the atlas texture has been requested.
    /// </summary>
    void Start()
    {
        StartCoroutine(LoadAtlas());

        if (GameSettings.instance.MPH)
        {
            kpm_to_mph = 0.62137f;
        }
    }
    #endregion

    #region Garage UIManager Init
    /// <summary>
    /// The nested StartCoroutine yield holds back InitDualGarageUIManager until the texture loader
    /// coroutine has finished, so the views are built against a filled atlas.
    /// </summary>
    private IEnumerator LoadAtlas()
    {
		yield return StartCoroutine(LoadAtalsTexture(atlasGarageV2, "DualGarageV2Atlas"));

        InitDualGarageUIManager();
		yield return null;
    }

	/// <summary>
	/// Same loading sequence as LoadAtlas, but it ends in ResumeDetailView; ResumeView uses it when
	/// the atlas texture was empty on return.
	/// </summary>
	private IEnumerator LoadResumeAtlas()
	{
		yield return StartCoroutine(LoadAtalsTexture(atlasGarageV2, "DualGarageV2Atlas"));

		ResumeDetailView();
		yield return null;
	}
	
	/// <summary>
	/// Asks AssetBundleManager for the named texture from the "UIAtlasTexture" bundle and assigns
	/// it to the atlas material in the callback; the caller resumes once that loader coroutine
	/// ends.
	/// </summary>
	private IEnumerator LoadAtalsTexture(UIAtlas atlas, string fileName)
	{
		yield return StartCoroutine(AssetBundleManager.instance.LoadAtlasTexture("UIAtlasTexture", fileName, (texture) => {
			atlas.spriteMaterial.mainTexture = texture;
		}));
	}

    /// <summary>
    /// InitInstance must run first, because InitMainView reads the cached managers (for example
    /// playerMgrInstance in ShowPlayerCoin) and the scroll lists it finds.
    /// </summary>
    private void InitDualGarageUIManager()
    {
        InitInstance();
        InitMainView();
    }

    /// <summary>
    /// Ignored while input is disabled. During a tutorial (tutorial not 0) it also needs
    /// mIsTutorialEnableKey, and in stage 2 it uses up that key and plays the basic click sound
    /// before leaving.
    /// </summary>
    public void OpenGachaView()
    {
        if (!mIsEnableKey)
            return;

        mIsEnableKey = false;

        if (DataManager.instance.tutorial != 0)
        {
            if (!mIsTutorialEnableKey)
            {
                return;
            }

            if (DataManager.instance.tutorial == 2)
            {
                mIsTutorialEnableKey = false;

                // Sound
                WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.BASIC);
            }
        }

        // Delegates are removed before the screen is suspended and added back by ResumeDetailView,
        // so each removal is paired with one re-addition.
        RemoveAllDelegate();
        StartCoroutine(SuspendUI());
    }

	/// <summary>
	/// Sets the static isCollectionFromGarage flag before loading the "UIGacha" UI with this
	/// object; ResumeView clears the flag again.
	/// </summary>
	private IEnumerator SuspendUI()
	{
		GarageDataManager.isCollectionFromGarage = true;
		yield return StartCoroutine(LoadMenuManager.instance.LoadUI("UIGacha", "Gacha", gameObject, atlasGarageV2, null, false));
	}

    /// <summary>
    /// Reactivates this object and clears the gacha flag; if the atlas texture came back null it is
    /// loaded again before the view is rebuilt, otherwise the view is rebuilt at once.
    /// </summary>
    public void ResumeView()
    {
		GarageDataManager.isCollectionFromGarage = false;
		NGUITools.SetActive(gameObject, true);

		if (atlasGarageV2.spriteMaterial.mainTexture == null)
		{
			StartCoroutine(LoadResumeAtlas());
		}
		else
		{
			ResumeDetailView();
		}
    }

    /// <summary>
    /// Rebuilds the view according to mGarageState. In the card-list and tuning-detail states it
    /// reloads the player's cards with the stored filters and restores the selection counts; in
    /// tuning it only re-enables input; in compound detail it re-enables input and reselects the
    /// compound list; every other state falls back to ResetList.
    /// </summary>
    private void ResumeDetailView()
    {
		AddAllDelegate();
		
		if (mGarageState == GarageState.STATE_GARAGE_CARD_LIST || mGarageState == GarageState.STATE_GARAGE_TUNING_DETAIL)
        {
            mIsNewCard = false;

			List<short> cardList = garageDataManager.GetPlayerCardList(cardFilterList, cardSpecList);
			// The handler is subscribed before ShowCardScrollList runs so that
			// CardScrollListComplete receives this refill's completion.
			playerCardScrollList.scrollListComplete += CardScrollListComplete;
			playerCardScrollList.ShowCardScrollList(cardList, mSelectCardCountDic);

            mIsEnableKey = true;
        }
		else if (mGarageState == GarageState.STATE_GARAGE_TUNING)
        {
            mIsEnableKey = true;
        }
        // Compound
		else if (mGarageState == GarageState.STATE_GARAGE_COMPOUND_DETAIL)
		{
			mIsEnableKey = true;

			SelectCompoundCardList();
		}
        else
        {
            ResetList();
        }

        // Tutorial stage 1 resumes at step 127, with all tutorial objects hidden and the comment
        // flags reset so that ShowTutorialComment passes its guard.
        if (DataManager.instance.tutorial == 1)
        {
            mIsEnableKey = true;
            NGUITools.SetActive(panelTutorial.gameObject, true);
            foreach (var obj in tutorialObject)
            {
                NGUITools.SetActive(obj, false);
            }
            mIsTutorialEnableKey = false;
            mIsTutorialComplete = true;
            GameManager.tutorialIndex = 127;

            ShowTutorialComment();
        }
    }

    /// <summary>
    /// Disables input before the object is deactivated, so that nothing reacts to taps until
    /// ResumeDetailView enables input again.
    /// </summary>
    public void SuspendView()
    {
		mIsEnableKey = false;
		NGUITools.SetActive(gameObject, false);
    }

    private void ShowTitleCarBtn(bool isShow)
    {
        NGUITools.SetActive(btnTitleCar.gameObject, isShow);
    }

    private void ShowPlayerCoin()
    {
        // Both coin labels get the same text; "{0:n0}" adds digit grouping with no decimals, so
        // 1234567 becomes "1,234,567" in an English culture.
        labelPlayerCoin.text = labelPlayerCoinRace.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
    }

    // 랭커 차량 관련 부분
    private void InitRentToggleBtn()
    {
        // Rent mode starts off and the player's own info is shown. The two rent toggles appear
        // only in the mission, special mission and clan mission race modes when maxClanMissionNo
        // is not -1, and then the first toggle starts selected.
        mIsRentMode = false;
        NGUITools.SetActive(objRentInfo, false);
        NGUITools.SetActive(objMyInfo, true);

		if ((GameManager.raceMode == GameManager.RaceMode.RACE_MISSION || GameManager.raceMode == GameManager.RaceMode.RACE_SPECIAL_MISSION || GameManager.raceMode == GameManager.RaceMode.RACE_CLAN_MISSION)
			&& PlayerDataManager.instance.maxClanMissionNo != -1)
        {
            NGUITools.SetActive(toggleRent[0].gameObject, true);
            NGUITools.SetActive(toggleRent[1].gameObject, true);
            toggleRent[0].value = true;
            toggleRent[1].value = false;
        }
        else
        {
            NGUITools.SetActive(toggleRent[0].gameObject, false);
            NGUITools.SetActive(toggleRent[1].gameObject, false);
        }
    }
    
    /// <summary>
    /// InitCarValue and the coin display run first, then the branch on GameManager.isGarageMode
    /// picks either the garage main state or STATE_GARAGE_RACE along with the matching panel and
    /// tutorial step.
    /// </summary>
    private void InitMainView()
    {
        InitCarValue();
        ShowPlayerCoin();
        ShowTitleCarBtn(true);

        // 가라지로 진입했을 경우
        if (GameManager.isGarageMode)
        {
            mGarageState = GarageState.STATE_GARAGE_MAIN;
            toggleGarage[0].value = true;
            if (DataManager.instance.tutorial == 0) {
                PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_GARAGE_ENTER);	// 가라지 진입	(최초 1회 발송)
            }

            NGUITools.SetActive(panelGarage.gameObject, true);
            ResetList();

            NGUITools.SetActive(panelBottom.gameObject, true);
            // The "UI-Default" and "UI-CarType" children must exist under panelBottom:
            // Transform.Find returns null when they are absent, and reading .gameObject would then
            // throw.
            GameObject ui_default = panelBottom.gameObject.transform.Find("UI-Default").gameObject;
            NGUITools.SetActive(ui_default, true);
            GameObject ui_CarType = panelBottom.gameObject.transform.Find("UI-CarType").gameObject;
            ui_CarType.transform.localPosition = new Vector3(178, 20, 0);

            // In garage mode only tutorial stage 3 is handled, starting at step 110.
            if (DataManager.instance.tutorial == 3)
            {
                NGUITools.SetActive(panelTutorial.gameObject, true);
                foreach (var obj in tutorialObject)
                {
                    NGUITools.SetActive(obj, false);
                }
                mIsTutorialEnableKey = false;
                mIsTutorialComplete = true;
                GameManager.tutorialIndex = 110;

                ShowTutorialComment();
            }
        }
        else
        {
            // Race data is initialized before the race panel is shown, and the rent toggles are
            // set before ResetList rebuilds the list.
            mGarageState = GarageState.STATE_GARAGE_RACE;
            InitRaceData();
            NGUITools.SetActive(panelRaceCar.gameObject, true);

			InitRentToggleBtn();
            ResetList();

            NGUITools.SetActive(panelBottom.gameObject, true);
            GameObject ui_default = panelBottom.gameObject.transform.Find("UI-Default").gameObject;
            NGUITools.SetActive(ui_default, true);
            GameObject ui_CarType = panelBottom.gameObject.transform.Find("UI-CarType").gameObject;
            ui_CarType.transform.localPosition = new Vector3(178, 20, 0);

            // 튜토리얼
            if (DataManager.instance.tutorial == 3)
            {
                NGUITools.SetActive(panelTutorial.gameObject, true);
                foreach (var obj in tutorialObject)
                {
                    NGUITools.SetActive(obj, false);
                }
                mIsTutorialEnableKey = false;
                mIsTutorialComplete = true;
                GameManager.tutorialIndex = 110;

                ShowTutorialComment();
            }
            else if (DataManager.instance.tutorial == 2)
            {
                NGUITools.SetActive(panelTutorial.gameObject, true);
                foreach (var obj in tutorialObject)
                {
                    NGUITools.SetActive(obj, false);
                }
                mIsTutorialEnableKey = false;
                mIsTutorialComplete = true;
                GameManager.tutorialIndex = 118;

                ShowTutorialComment();
            }
            else if (DataManager.instance.tutorial == 1)
            {
                NGUITools.SetActive(panelTutorial.gameObject, true);
                foreach (var obj in tutorialObject)
                {
                    NGUITools.SetActive(obj, false);
                }
                mIsTutorialEnableKey = false;
                mIsTutorialComplete = true;

                // Keeps a nonzero index that is already in progress and only falls back to 127
                // when none has been set.
                if (GameManager.tutorialIndex == 0)
                {
                    GameManager.tutorialIndex = 127;
                }

                ShowTutorialComment();
            }
        }
    }

    /// <summary>
    /// Works only while the current step is waiting for user input. It uses up that wait, hides
    /// tutorialObject[14] (which step 214 showed), selects the dummy card and then continues to the
    /// next comment.
    /// </summary>
    public void SelectTutorialCard()
    {
        if (!mIsTutorialEnableKey)
            return;

        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.TAB);

        mIsTutorialEnableKey = false;

        NGUITools.SetActive(tutorialObject[14], false);
        SelectDummyCard();

        mIsTutorialComplete = true;
        ShowTutorialComment();
    }

    /// <summary>
    /// Setting mIsTutorialEffect blocks both ShowTutorialComment and SkipTutorialComment while the
    /// guide icon fades in. The step is set to 201 and the comment bubble stays hidden until
    /// ShowFirstTutorial shows it and clears the flag.
    /// </summary>
    private void ShowTuningTutorial()
    {
        mIsTutorialEffect = true;

        NGUITools.SetActive(panelTutorial.gameObject, true);
        foreach (var obj in tutorialObject)
        {
            NGUITools.SetActive(obj, false);
        }

        UISprite bgSprite = panelTutorial.gameObject.transform.Find("Background").GetComponent<UISprite>();
        bgSprite.alpha = 1.0f;

        NGUITools.SetActive(tutorialCharacter[0], true);
        NGUITools.SetActive(tutorialCharacter[1], false);
        GameManager.tutorialIndex = 201;

        UITexture guideIcon = tutorialCharacter[0].gameObject.transform.Find("GuideIcon").GetComponent<UITexture>();
        guideIcon.gameObject.GetComponent<TweenAlpha>().Play(true);

        UISprite commentSprite = tutorialCharacter[0].gameObject.transform.Find("CommentBG").GetComponent<UISprite>();
        NGUITools.SetActive(commentSprite.gameObject, false);
    }

    public void ShowFirstTutorial()
    {
        UISprite commentSprite = tutorialCharacter[0].gameObject.transform.Find("CommentBG").GetComponent<UISprite>();
        NGUITools.SetActive(commentSprite.gameObject, true);

        mIsTutorialEffect = false;
        mIsTutorialComplete = true;

        ShowTutorialComment();
    }

    /// <summary>
    /// Waits 0.5 seconds before AfterBrightBG continues the tutorial.
    /// </summary>
    public void BrightOpenBG()
    {
        Invoke("AfterBrightBG", 0.5f);
    }

    /// <summary>
    /// Clears the effect flag that step 203 sets in SkipTutorialComment when it starts the
    /// background fade, then resumes the comment sequence.
    /// </summary>
    public void AfterBrightBG()
    {
        CancelInvoke("AfterBrightBG");

        mIsTutorialEffect = false;
        mIsTutorialComplete = true;

        ShowTutorialComment();
    }

    /// <summary>
    /// Reached from ShowTutorialComment at step 221. It hides the tutorial panel, disables input,
    /// clears the selected car and sends the tutorial tuning request, with
    /// ShowTuningTutorialComplete as the callback.
    /// </summary>
    public void TuningTutorialComplete()
    {
        NGUITools.SetActive(panelTutorial.gameObject, false);

		mIsEnableKey = false;
        mSelectCarNo = 0;
		
        garageDataManager.RequestTutorialTuning(false, ShowTuningTutorialComplete);
    }

    /// <summary>
    /// Shows the comment for GameManager.tutorialIndex: it looks up the localized
    /// "TUTODIAL_{index}" text, picks which tutorial character is shown and the dim level, hides
    /// objects that the previous step revealed, and then schedules LoadString.
    /// </summary>
    private void ShowTutorialComment()
    {
        if (mIsTutorialEffect || mIsTutorialEnableKey || !mIsTutorialComplete)
            return;

        mIsTutorialComplete = false;
        mIsTutorialSkip = false;

        NGUITools.SetActive(tutorialObject[0], false);

        string key = string.Format("TUTODIAL_{0}", GameManager.tutorialIndex);

        // Step 221 shows no text; it ends the tuning tutorial instead.
        if (GameManager.tutorialIndex == 221)
        {
            mIsTutorialEnableKey = true;
            TuningTutorialComplete();

            return;
        }
        else if (GameManager.tutorialIndex == 201)
        {
            // Step 201's text is a format string that takes the player's nickname.
            fullComment = string.Format(Localization.Localize(key), DataManager.instance.playerNickName);
        }
        else
        {
            fullComment = Localization.Localize(key);
        }

        labelTutorial.text = string.Empty;

        // Steps in the first group show tutorialCharacter[1], and steps in the second group show
        // tutorialCharacter[0]; an index in neither group leaves the characters as they are.
        switch(GameManager.tutorialIndex)
        {
            case 110:
            case 112:
            case 118:
            case 119:
            case 127:
            case 128:
            case 129:
            case 204:
            case 209:
            case 210:
            case 211:
            case 213:
            case 214:
            case 215:
            case 219:
            case 220:
                // 209 appears in this list and in the next one, and the second check runs later,
                // so step 209 ends with alpha 0.7, not 0.01.
                if (GameManager.tutorialIndex == 112 || GameManager.tutorialIndex == 209 || GameManager.tutorialIndex == 213 || GameManager.tutorialIndex == 215 || GameManager.tutorialIndex == 210 || GameManager.tutorialIndex == 219)
                {
                    tutorialDimBG.alpha = 0.01f;
                }

                if (GameManager.tutorialIndex == 118 || GameManager.tutorialIndex == 127 || GameManager.tutorialIndex == 214 || GameManager.tutorialIndex == 209)
                {
                    tutorialDimBG.alpha = 0.7f;
                }

                // Each hide here undoes what SkipTutorialComment revealed on the step before: 118
                // showed objects 18 and 9, 127 showed object 7 (the arrow under it is hidden at
                // 129), 209 showed 17 and 212 showed 4.
                if (GameManager.tutorialIndex == 119)
                {
                    NGUITools.SetActive(tutorialObject[18], false);
                    NGUITools.SetActive(tutorialObject[9], false);
                }
                else if (GameManager.tutorialIndex == 129)
                {
                    UISprite dasIcon = tutorialObject[7].transform.Find("ArrowIcon").GetComponent<UISprite>();
                    dasIcon.gameObject.SetActive(false);
                }
                else if (GameManager.tutorialIndex == 210)
                {
                    NGUITools.SetActive(tutorialObject[17], false);
                }
                else if (GameManager.tutorialIndex == 213)
                {
                    NGUITools.SetActive(tutorialObject[4], false);
                }

                NGUITools.SetActive(tutorialCharacter[0], false);
                NGUITools.SetActive(tutorialCharacter[1], true);
                break;
            case 111:
            case 113:
            case 130:
            case 131:
            case 201:
            case 202:
            case 203:
            case 205:
            case 206:
            case 207:
            case 208:
            case 212:
            case 216:
            case 217:
            case 218:
                // Same clean-up for this group: 110 showed object 18, 127 and 129 showed 7 and 8,
                // 205 showed 3, 211 showed 11, 216 showed 5 and 217 showed 15.
                if (GameManager.tutorialIndex == 111)
                {
                    NGUITools.SetActive(tutorialObject[18], false);
                }

                if (GameManager.tutorialIndex == 113 || GameManager.tutorialIndex == 205 || GameManager.tutorialIndex == 208 || GameManager.tutorialIndex == 212 || GameManager.tutorialIndex == 216)
                {
                    tutorialDimBG.alpha = 0.7f;
                }

                if(GameManager.tutorialIndex == 130)
                {
                    NGUITools.SetActive(tutorialObject[7], false);
                    NGUITools.SetActive(tutorialObject[8], false);
                }
                else if (GameManager.tutorialIndex == 206)
                {
                    tutorialDimBG.alpha = 0.01f;
                    NGUITools.SetActive(tutorialObject[3], false);
                }
                else if (GameManager.tutorialIndex == 212)
                {
                    NGUITools.SetActive(tutorialObject[11], false);
                }
                else if (GameManager.tutorialIndex == 217)
                {
                    NGUITools.SetActive(tutorialObject[5], false);
                }
                else if (GameManager.tutorialIndex == 218)
                {
                    NGUITools.SetActive(tutorialObject[15], false);
                }

                NGUITools.SetActive(tutorialCharacter[0], true);
                NGUITools.SetActive(tutorialCharacter[1], false);
                break;
        }

        // The text appears after 0.1 seconds; if the player taps first, SkipTutorialComment
        // cancels this call and shows the text itself.
        Invoke("LoadString", 0.1f);
    }

    private void LoadString()
    {
        // Returns if a tap already completed this comment through SkipTutorialComment.
        if (mIsTutorialSkip && mIsTutorialComplete)
            return;

        labelTutorial.text = fullComment;

        SkipTutorialComment();
    }

    /// <summary>
    /// The first call for a comment shows the full text and runs that step's action: it either
    /// reveals the tap marker tutorialObject[0] and advances the index, or reveals a target object
    /// and sets mIsTutorialEnableKey so the tutorial waits for that action. For example, step 111
    /// reveals object 1, and the next comment is held back until SelectTutorialCard or a similar
    /// handler clears the key.
    /// </summary>
    public void SkipTutorialComment()
    {
        if (mIsTutorialEffect)
            return;

        if (!mIsTutorialSkip)
        {
            mIsTutorialSkip = true;
            CancelInvoke("LoadString");

            labelTutorial.text = fullComment;

            switch (GameManager.tutorialIndex)
            {
                case 110:
                    tutorialDimBG.alpha = 0.7f;
                    NGUITools.SetActive(tutorialObject[18], true);
                    NGUITools.SetActive(tutorialObject[0], true);
                    // Step 110 also raises the dim and reveals object 18, which step 111 hides
                    // again.
                    ++GameManager.tutorialIndex;
                    break;
                case 112:
                case 128:
                case 204:
                case 210:
                case 213:
                case 215:
                case 219:
                case 220:
                    NGUITools.SetActive(tutorialObject[0], true);
                    ++GameManager.tutorialIndex;
                    break;
                case 209:
                    NGUITools.SetActive(tutorialObject[0], true);
                    NGUITools.SetActive(tutorialObject[17], true);
                    ++GameManager.tutorialIndex;
                    break;
                case 211:
                    NGUITools.SetActive(tutorialObject[0], true);
                    NGUITools.SetActive(tutorialObject[11], true);
                    ++GameManager.tutorialIndex;
                    break;
                case 118:
                    NGUITools.SetActive(tutorialObject[0], true);
                    NGUITools.SetActive(tutorialObject[18], true);
                    NGUITools.SetActive(tutorialObject[9], true);
                    ++GameManager.tutorialIndex;
                    break;
                case 127:
                    NGUITools.SetActive(tutorialObject[0], true);
                    NGUITools.SetActive(tutorialObject[7], true);
                    ++GameManager.tutorialIndex;
                    break;
                case 129:
                    NGUITools.SetActive(tutorialObject[0], true);
                    NGUITools.SetActive(tutorialObject[8], true);
                    ++GameManager.tutorialIndex;
                    break;
                case 111:
                case 130:
                    NGUITools.SetActive(tutorialObject[1], true);
                    mIsTutorialEnableKey = true;
                    ++GameManager.tutorialIndex;
                    break;
                case 113:
                case 131:
                    NGUITools.SetActive(tutorialObject[2], true);
                    mIsTutorialEnableKey = true;
                    ++GameManager.tutorialIndex;
                    break;
                case 214:
                    NGUITools.SetActive(tutorialObject[14], true);
                    mIsTutorialEnableKey = true;
                    ++GameManager.tutorialIndex;
                    break;
                // Step 119 waits for input without advancing the index, so the same step is shown
                // again afterwards.
                case 119:
                    NGUITools.SetActive(tutorialObject[10], true);
                    mIsTutorialEnableKey = true;
                    break;
                case 201:
                case 202:
                case 203:
                case 206:
                case 207:
                case 217:
                    NGUITools.SetActive(tutorialObject[0], true);
                    if (GameManager.tutorialIndex == 217)
                    {
                        NGUITools.SetActive(tutorialObject[15], true);
                    }
                    ++GameManager.tutorialIndex;
                    break;
                case 205:
                    NGUITools.SetActive(tutorialObject[3], true);
                    mIsTutorialEnableKey = true;
                    ++GameManager.tutorialIndex;
                    break;
                case 208:
                    NGUITools.SetActive(tutorialObject[16], true);
                    mIsTutorialEnableKey = true;
                    ++GameManager.tutorialIndex;
                    break;
                case 212:
                    NGUITools.SetActive(tutorialObject[4], true);
                    mIsTutorialEnableKey = true;
                    ++GameManager.tutorialIndex;
                    break;
                case 216:
                    NGUITools.SetActive(tutorialObject[5], true);
                    mIsTutorialEnableKey = true;
                    ++GameManager.tutorialIndex;
                    break;
                case 218:
                    NGUITools.SetActive(tutorialObject[6], true);
                    mIsTutorialEnableKey = true;
                    ++GameManager.tutorialIndex;
                    break;
            }

            // Marks the comment as finished, so that a later tap takes one of the branches below
            // and moves on.
            mIsTutorialComplete = true;
        }
        else if (GameManager.tutorialIndex == 203)
        {
            mIsTutorialEffect = true;

            UISprite bgSprite = panelTutorial.gameObject.transform.Find("Background").GetComponent<UISprite>();
            bgSprite.gameObject.GetComponent<TweenAlpha>().Play(true);
        }
        else
        {
            // Each later tap schedules the move to the next comment 0.2 seconds later.
            Invoke("TutorialCommentComplete", 0.2f);
        }
    }

    /// <summary>
    /// Only the first scheduled call gets through: it cancels any others that repeated taps queued,
    /// and ShowTutorialComment then clears mIsTutorialComplete.
    /// </summary>
    private void TutorialCommentComplete()
    {
        if (!mIsTutorialComplete)
            return;

        CancelInvoke("TutorialCommentComplete");

        ShowTutorialComment();
    }


    /// <summary>
    /// Caches the manager singletons, reads crew stats, finds the popup and shop managers and the
    /// two scroll lists, hooks up delegates and fills the default filter lists.
    /// </summary>
    private void InitInstance()
    {
        if (playerMgrInstance == null)
        {
            playerMgrInstance = PlayerDataManager.instance;
        }

        if (shopDataManager == null)
        {
            shopDataManager = ShopDataManager.instance;
        }

        if (garageDataManager == null)
        {
            garageDataManager = GarageDataManager.instance;
        }

        if (stageMgrInstance == null)
        {
            stageMgrInstance = StageManager.instance;
        }

        if (leagueMgrInstance == null)
        {
            leagueMgrInstance = LeagueManager.instance;
        }

        if (cupMgrInstance == null)
        {
            cupMgrInstance = CupManager.instance;
        }

        if (crewDataManager == null)
        {
            crewDataManager = CrewDataManager.instance;
        }

        // Called after crewDataManager has been assigned, since it reads crew information.
        SetCrewInfo();

        // "Panel-Popup" and "Panel-Shop" must be active in the scene: GameObject.Find returns null
        // otherwise, and GetComponent would then throw. The lookups run on every call, even when
        // the managers are already cached.
        GameObject popup_object = GameObject.Find("Panel-Popup");
        UIPanel popup_panel = popup_object.GetComponent<UIPanel>();
        if (popupUIManager == null)
        {
            popupUIManager = popup_panel.GetComponent<PopupUIManager>();
        }

        // Get UIPanel shop_panel of Panel-Shop
        GameObject shop_object = GameObject.Find("Panel-Shop");
        UIPanel shop_panel = shop_object.GetComponent<UIPanel>();
        if (shopUIManager == null)
        {
            shopUIManager = shop_panel.GetComponent<ShopUIManager>();
        }

        // Garage ScrollList
        if (garageScrollList == null)
        {
            UIGrid grid = panelGarageScrollView.transform.Find("Grid").GetComponent<UIGrid>();

            garageScrollList = grid.GetComponent<GarageScrollList>();
        }

        if (playerCardScrollList == null)
        {
            UIGrid playerCardGrid = panelPlayerCardScrollView.transform.Find("Grid").GetComponent<UIGrid>();
            playerCardScrollList = playerCardGrid.GetComponent<GarageScrollList>();
        }
        // Add Delegate
        AddAllDelegate();

        // Starting from empty lists, this gives [1, 2, 3, 4, 5] for the two filter lists and [1,
        // 2, 3, 4] for the two spec lists.
        for (int i = 0; i < 5; ++i)
        {
            filterList.Add(i + 1);
            cardFilterList.Add(i + 1);
        }

        for (int i = 0; i < 4; ++i)
        {
            specList.Add(i + 1);
            cardSpecList.Add(i + 1);
        }
    }
    #endregion

}
