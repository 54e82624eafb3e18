/*
 * Builds and drives the main menu screen: it loads the main atlas texture, then shows the player's
 * money, level and name, the league race track, the daily attendance reward and daily quest, the
 * clan, cup and co-mission buttons, and a scripted first-run tutorial. Start runs the LoadAtlas
 * coroutine, which ends in InitInstance. InitInstance starts a chain of server calls: the league
 * rank summary answer triggers the main event polling request, and OnMainEventPolling is what sets
 * enableClick to true. Nearly every button handler checks and clears enableClick, waits 0.1 s in a
 * coroutine, then opens a popup or loads another UI through LoadUI, which unsubscribes this
 * screen's popup and back-key delegates. The screen's state lives in instance fields: the daily
 * mission counters, the clan mission number, the tooltip cycle and the tutorial flags.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Party;
using tellalix.protocol;

/// <summary>
/// MonoBehaviour placed under a camera object: Start reads transform.parent as goCamera, and
/// InitInstance looks up the scene objects "Panel-Shop" and "Panel-Popup" by name, so those objects
/// must exist when the atlas finishes loading.
/// </summary>
public class UIMain : MonoBehaviour
{
    /// <summary>
    /// Static, so the first UIMain to run InitInstance caches the shop manager, and later instances
    /// reuse it instead of looking it up again.
    /// </summary>
    static ShopUIManager shopUIManager;
    GameObject goCamera;

    public UIAtlas atlasMain;
    public GameObject m_goMissionButton;
    public GameObject goLeagueButton;
    public GameObject m_goLeagueLockButton;
    public GameObject goChallengeCup;
    public GameObject m_goChallengeCupLockButton;
    public GameObject goRankIndicatorList;
    /// <summary>
    /// Rank digit sprites for track lanes 1 to 6, filled in by CarTween and faded in by
    /// StartShowRankNumber; slot 0 is never read because the loop starts at 1.
    /// </summary>
    GameObject[] goRankNumList = new GameObject[7] { null, null, null, null, null, null, null };
    public GameObject goCarList;
    public GameObject btnCoMission;
    public GameObject m_goCoMissionLockButton;
    public GameObject m_goClanButton;
    public GameObject m_goClanButtonLock;

    public GameObject m_goBoardBtnBadge;
    public GameObject m_goGoogleLoginButton;
    public GameObject m_goAppleLoginButton;

    public GameObject m_goMoreButtonGroup;
    public GameObject m_goFriendButton;

    public GameObject m_plDailyQuest;
    public GameObject m_goRemainTime;
    public SendClockManager m_scmSandClock;
    public UILabel m_lbQuestTitle;
    public UILabel m_lbQuestReward;
    public UILabel m_lbQuestInfo;
    public UILabel m_lbQuestRemainHour;
    public UILabel m_lbQuestRemainMin;
    public UILabel m_lbQuestOkButton;
    public GameObject m_goDailyQuestMainButton;

    public UISprite m_spMessageBadge;
    public UILabel m_lbMessageBadgeCnt;
    public UISprite m_spAchieveBadge;

    public UILabel labelPlayerLv;
    public UISlider sliderPlayerExp;
    public UILabel labelPlayerGem;
    public UILabel labelPlayerCoin;
    public UILabel labelPlayerName;

    public UILabel labelFriends;
    public UILabel labelParts;
    public UILabel labelMessage;
    public UILabel labelOption;
    public UILabel labelGarage;

    /// <summary>
    /// Static cache of the player data manager, filled once in InitInstance and read by every money
    /// and level label refresh.
    /// </summary>
    static PlayerDataManager playerMgrInstance = null;

    public GameObject m_goPanelDailyReward;
    public GameObject m_goDayRewardInfoItem;
    public GameObject m_goDailyRewardBg;
    public UILabel m_lbDailyRewardTitle;
    public GameObject m_goDailyRewardPopup;
    public UILabel m_lbDailyRewardPopupTitle;
    public UILabel m_lbDailyRewardPopupDesc;

    /// <summary>
    /// Layout grid for the attendance calendar: 4 rows of 7 day cells, filled by InitDailyReward,
    /// so it places days 1 to 28.
    /// </summary>
    Vector3[,] m_vecDailyItemPosition = new Vector3[4, 7];
    /// <summary>
    /// Stays at -1 until a successful event poll stores the server value; a negative value locks
    /// the co-mission button, and ClanButtonEffect uses it to choose the non-clan screen.
    /// </summary>
    int max_clan_mission_no = -1;
    /// <summary>
    /// Daily quest progress and reward-claimed flag from the server; -1 until the first poll, reset
    /// to 0 at the start of each poll answer, and updated again after a successful reward claim.
    /// </summary>
    int m_daily_mission_count = -1;
    int m_daily_mission_reward = -1;

    game_daily_reward_table_info m_dailyRewardTable;
    game_daily_mission_info m_dailyQuestInfo;
    /// <summary>
    /// The stamp of today's attendance cell, prepared hidden by InitDailyReward and later animated
    /// by ShowDailyRewardStampAndPopup.
    /// </summary>
    GameObject m_goDailyRewardStamp;

    /// <summary>
    /// Found lazily under the parent the first time options open; OnBackKey does nothing while it
    /// is active.
    /// </summary>
    GameObject goOptions;

    // Tutorial variables
    public UIPanel panelTutorial;
    public GameObject[] tutorialCharacter;
    public GameObject[] tutorialObject;
    public UISprite tutorialBackground;
    public UILabel labelTutorial;
    public UITexture operatorIcon;
    /// <summary>
    /// Localized text of the current tutorial step, built in ShowTutorialComment and copied into
    /// labelTutorial by LoadString or SkipTutorialComment.
    /// </summary>
    private string fullComment = string.Empty;

    /// <summary>
    /// While set, an animation owns the tutorial, and taps and comment changes are ignored;
    /// mIsTutorialComplete means the current comment is fully shown and the next one may start;
    /// mIsTutorialSkip means the text has already been revealed once.
    /// </summary>
    private bool mIsTutorialEffect = false;
    private bool mIsTutorialSkip = false;
    private bool mIsTutorialComplete = false;

    public UIPanel m_plEventCodePopup;
    public UIInput m_ipCodeInput_1;
    public UIInput m_ipCodeInput_2;
    public UIInput m_ipCodeInput_3;
    public UIInput m_ipCodeInput_4;
    public UILabel m_lbEventDesc;

    public UILabel labelToolTip;
    public GameObject goOperatorToolTip;
    public GameObject m_goLeagueCloseAni;

    /// <summary>
    /// Order of the league tooltip cycle; DisplayLeaueTooltip steps through these values and wraps
    /// from Normal3 back to Rank, so general tips are placed between the rank, up/down and
    /// remaining-time tips.
    /// </summary>
    enum TooltipState
    {
        Rank = 0,
        Normal1,
        UpDown,
        Normal2,
        Remain,
        Normal3,
    }
    TooltipState tooltipState;

    /// <summary>
    /// Localization keys for the tooltip; one is picked at random for each display, and
    /// DisplayLeaueTooltip compares two of them by exact string to decide which format arguments to
    /// pass.
    /// </summary>
    List<string> rank1TipList = new List<string> { "MAIN_DIALOG_1ST_01", "MAIN_DIALOG_1ST_02" };
    List<string> rankTipList = new List<string> { "MAIN_DIALOG_NOT1ST_01", "MAIN_DIALOG_NOT1ST_02" };
    List<string> upTipList = new List<string> { "MAIN_DIALOG_UPG_01", "MAIN_DIALOG_UPG_02", "MAIN_DIALOG_UPG_03" };
    List<string> downTipList = new List<string> { "MAIN_DIALOG_DOG_01", "MAIN_DIALOG_DOG_02", "MAIN_DIALOG_DOG_03" };
    List<string> stayTipList = new List<string> { "MAIN_DIALOG_STA_01", "MAIN_DIALOG_STA_02", "MAIN_DIALOG_STA_03" };
    /// <summary>
    /// The 23 general tip keys; the Normal states draw from 0 to Count inclusive, and drawing Count
    /// moves on to the next state instead of showing a tip.
    /// </summary>
    List<string> normalTipList = new List<string> { "MAIN_DIALOG_GENERAL_01", "MAIN_DIALOG_GENERAL_02",
                                                    "MAIN_DIALOG_GENERAL_03", "MAIN_DIALOG_GENERAL_04",
                                                    "MAIN_DIALOG_GENERAL_05", "MAIN_DIALOG_GENERAL_06" ,
                                                    "MAIN_DIALOG_GENERAL_07", "MAIN_DIALOG_GENERAL_08" ,
                                                    "MAIN_DIALOG_GENERAL_09", "MAIN_DIALOG_GENERAL_10" ,
                                                    "MAIN_DIALOG_GENERAL_11", "MAIN_DIALOG_GENERAL_12" ,
                                                    "MAIN_DIALOG_GENERAL_13", "MAIN_DIALOG_GENERAL_14" ,
                                                    "MAIN_DIALOG_GENERAL_15", "MAIN_DIALOG_GENERAL_16" ,
                                                    "MAIN_DIALOG_GENERAL_17", "MAIN_DIALOG_GENERAL_18" ,
                                                    "MAIN_DIALOG_GENERAL_19", "MAIN_DIALOG_GENERAL_20" ,
                                                    "MAIN_DIALOG_GENERAL_21", "MAIN_DIALOG_GENERAL_22" ,
                                                    "MAIN_DIALOG_GENERAL_23", };

    /// <summary>
    /// Gate for every user action on this screen; it is false until OnMainEventPolling succeeds,
    /// and each handler clears it before starting its delayed effect so a double tap cannot start
    /// two transitions.
    /// </summary>
    bool enableClick = false;
    PopupUIManager popupUIManager;

    /// <summary>
    /// Set during event polling when a cup the player can enter reports a new entry;
    /// InitChallengeStatus reads it, so it has effect only because that method runs after the poll.
    /// </summary>
    bool m_needCupNewBadge;

    void Awake()
    {
    }

    void Start()
    {
        // Saved for LoadOption, which attaches loaded prefabs under this parent.
        goCamera = transform.parent.gameObject;

        // Nothing else is initialised here; panels, managers and delegates are set up only after
        // the atlas texture has loaded.
        StartCoroutine(LoadAtlas());
    }

    /// <summary>
    /// Runs once, at the end of LoadAtlas. It caches the managers, subscribes delegates, fills the
    /// static labels, starts the league request chain and, for tutorial state 3, puts the tutorial
    /// overlay into its opening animation.
    /// </summary>
    void InitInstance()
    {
        if(playerMgrInstance == null )
        {
            playerMgrInstance = DataManager.instance.playerManager;
        }

        // Both scene lookups assume the shop and popup panels exist; AddPopupDelegate below
        // subscribes to both managers, so it must run after they are assigned.
        GameObject shopObject = GameObject.Find("Panel-Shop");
        UIPanel shopPanel = shopObject.GetComponent<UIPanel>();

        if (null == shopUIManager)
        {
            shopUIManager = shopPanel.GetComponent<ShopUIManager>();
        }

        GameObject popupObj = GameObject.Find("Panel-Popup");
        UIPanel popupPanel = popupObj.GetComponent<UIPanel>();
        popupUIManager = popupPanel.GetComponent<PopupUIManager>();

        AddPopupDelegate();

        // The mission button glows until the first mission visit has been recorded; outside the
        // tutorial it also shows the new badge.
        if (PartytrackData.instance.IsItPlayedBefore(PartytrackData.Activity.FIRST_MISSION_ENTER))
        {
            m_goMissionButton.transform.Find("shine").gameObject.SetActive(false);
        }
        else if (DataManager.instance.tutorial == 0)
        {
            m_goMissionButton.transform.Find("shine").gameObject.SetActive(true);
            m_goMissionButton.transform.Find("Sprite_badge").gameObject.SetActive(true);
        }

        InitPlayerValue();
        InitLeagueStatus();
        InitClanStatus();
        InitBottomButton();

        // The login button is shown only for login type 1; Update hides it again if the type
        // changes later.
        if (CalreLorPlugin.GetLoginType() == 1)
        {
            m_goGoogleLoginButton.SetActive(true);
            m_goAppleLoginButton.SetActive(false);
        }
        else
        {
            m_goGoogleLoginButton.SetActive(false);
            m_goAppleLoginButton.SetActive(false);
        }

        // Co-mission and both badges start hidden; the event poll answer turns on the ones the
        // server reports.
        btnCoMission.SetActive(false);
        m_spAchieveBadge.gameObject.SetActive(false);
        m_spMessageBadge.gameObject.SetActive(false);

        // This event is sent every time InitInstance runs, before the tutorial state is checked.
        PartytrackPlugIn.SendEvent(PartytrackData.Activity.FIRST_TUTORIAL_START);

        // Tutorial state 3 opens the scripted introduction: mIsTutorialEffect blocks comment
        // display while the guide icon fades in, and the comment background stays hidden until
        // ShowFirstTutorial turns it on.
        if (DataManager.instance.tutorial == 3)
        {
            mIsTutorialEffect = true;
            NGUITools.SetActive(operatorIcon.gameObject, false);
            NGUITools.SetActive(panelTutorial.gameObject, true);

            foreach (GameObject g in tutorialObject)
            {
                NGUITools.SetActive(g, false);
            }

            NGUITools.SetActive(tutorialCharacter[0], false);
            NGUITools.SetActive(tutorialCharacter[1], true);

            // First comment shown will be TUTODIAL_101.
            GameManager.tutorialIndex = 101;
            UITexture commentIcon = tutorialCharacter[1].gameObject.transform.Find("GuideIcon").GetComponent<UITexture>();
            commentIcon.gameObject.GetComponent<TweenAlpha>().Play(true);
            UISprite commentBg = tutorialCharacter[1].gameObject.transform.Find("CommentBG").GetComponent<UISprite>();
            NGUITools.SetActive(commentBg.gameObject, false);
        }
        else if (DataManager.instance.tutorial == 0 && !GameManager.isShowEventPopup)
        {
            GameManager.instance.ShowEventPopup();
        }
    }

    /// <summary>
    /// Ends the opening animation: it shows the comment background, clears the effect flag and
    /// marks the step complete so ShowTutorialComment is allowed to run.
    /// </summary>
    public void ShowFirstTutorial()
    {
        UISprite commentBg = tutorialCharacter[1].gameObject.transform.Find("CommentBG").GetComponent<UISprite>();
        NGUITools.SetActive(commentBg.gameObject, true);

        mIsTutorialEffect = false;
        mIsTutorialComplete = true;

        ShowTutorialComment();
    }

    public void BrightOpenBG()
    {
        // Defers the next comment by 0.5 s so the background brightening can finish first.
        Invoke("AfterBrightBG", 0.5f);
    }

    /// <summary>
    /// Same unlock as ShowFirstTutorial, minus the background toggle; the CancelInvoke drops any
    /// duplicate pending call.
    /// </summary>
    public void AfterBrightBG()
    {
        CancelInvoke("AfterBrightBG");

        mIsTutorialEffect = false;
        mIsTutorialComplete = true;

        ShowTutorialComment();
    }

    /// <summary>
    /// Starts one tutorial comment: it resolves the text for GameManager.tutorialIndex, picks which
    /// character shows it, and schedules LoadString 0.1 s later. The guard makes it a no-op while
    /// an effect runs or before the previous comment has been completed.
    /// </summary>
    private void ShowTutorialComment()
    {
        if (mIsTutorialEffect || !mIsTutorialComplete)
        {
            return;
        }

        // Clearing both flags here means the next tap is handled as a reveal, not as an advance.
        mIsTutorialComplete = false;
        mIsTutorialSkip = false;
        NGUITools.SetActive(tutorialObject[0], false);

        string commentId = string.Format("TUTODIAL_{0}", GameManager.tutorialIndex);
        // Only step 102 takes an argument, the player's nickname, as {0} in the localized text.
        if (GameManager.tutorialIndex == 102)
        {
            fullComment = string.Format(Localization.Localize(commentId), DataManager.instance.playerNickName);
        }
        else
        {
            fullComment = Localization.Localize(commentId);
        }

        labelTutorial.text = string.Empty;

        // Steps 101, 102 and 104 use character 1, steps 105 and 106 use character 0; any other
        // index keeps the current characters.
        switch (GameManager.tutorialIndex)
        {
            case 101:
            case 102:
            case 104:
                NGUITools.SetActive(tutorialCharacter[0], false);
                NGUITools.SetActive(tutorialCharacter[1], true);

                break;

            case 105:
            case 106:
                NGUITools.SetActive(tutorialCharacter[0], true);
                NGUITools.SetActive(tutorialCharacter[1], false);

                break;
        }

        Invoke("LoadString", 0.1f);
    }

    /// <summary>
    /// Shows the prepared text and then acts as an automatic first tap by calling
    /// SkipTutorialComment, which advances the index. The guard exits if a tap has already revealed
    /// and completed this comment.
    /// </summary>
    void LoadString()
    {
        if (mIsTutorialSkip && mIsTutorialComplete)
        {
            return;
        }

        labelTutorial.text = fullComment;

        SkipTutorialComment();
    }

    /// <summary>
    /// Handles a tap on the tutorial, in two phases per comment. The first call (mIsTutorialSkip
    /// false) cancels the pending LoadString, reveals the text and advances tutorialIndex: 101 to
    /// 102, 102 to 104, 104 to 105, 105 to 106, while 106 dims the background and shows the last
    /// tutorial object. The second call moves on to the next comment. Because the index has already
    /// advanced, tutorialIndex 104 in the second phase means comment 102 was just shown.
    /// </summary>
    public void SkipTutorialComment()
    {
        if (mIsTutorialEffect)
        {
            return;
        }

        // This local shadows the tutorialBackground field and is looked up fresh under the panel's
        // "Background" child.
        UISprite tutorialBackground = panelTutorial.gameObject.transform.Find("Background").GetComponent<UISprite>();

        if (!mIsTutorialSkip)
        {
            mIsTutorialSkip = true;
            CancelInvoke("LoadString");
            labelTutorial.text = fullComment;

            switch (GameManager.tutorialIndex)
            {
                case 101:
                case 102:
                case 104:
                    NGUITools.SetActive(tutorialObject[0], true);

                    // Step 103 is skipped: 102 jumps straight to 104.
                    if (GameManager.tutorialIndex == 102)
                    {
                        GameManager.tutorialIndex = 104;
                    }
                    else
                    {
                        GameManager.tutorialIndex++;
                    }

                    break;

                case 105:
                    NGUITools.SetActive(tutorialObject[0], true);

                    GameManager.tutorialIndex++;

                    break;

                // The final step sets mIsTutorialEffect, so every later tap returns at the top of
                // this method.
                case 106:
                    tutorialBackground.alpha = 0.7f;
                    NGUITools.SetActive(tutorialObject[1], true);

                    mIsTutorialEffect = true;

                    break;
            }

            // Marks the comment complete so TutorialCommentComplete and ShowTutorialComment accept
            // the next step.
            mIsTutorialComplete = true;
        }
        else
        {
            // After comment 102 the background alpha tween plays and taps are blocked;
            // BrightOpenBG and AfterBrightBG clear the block and show comment 104.
            if (GameManager.tutorialIndex == 104)
            {
                mIsTutorialEffect = true;
                tutorialBackground.gameObject.GetComponent<TweenAlpha>().Play(true);
            }
            else
            {
                // Other steps advance after a 0.2 s pause.
                Invoke("TutorialCommentComplete", 0.2f);
            }
        }
    }

    /// <summary>
    /// Delayed advance to the next comment; it repeats the ShowTutorialComment guard so it does
    /// nothing if an effect started during the 0.2 s wait.
    /// </summary>
    private void TutorialCommentComplete()
    {
        if (mIsTutorialEffect || !mIsTutorialComplete)
        {
            return;
        }

        CancelInvoke("TutorialCommentComplete");
        ShowTutorialComment();
    }

    /// <summary>
    /// Startup sequence: it waits for the atlas texture, then activates the bottom, background and
    /// top panels, asks for new board articles and runs InitInstance. PanelMid is activated only
    /// later, by OnMainEventPolling.
    /// </summary>
    IEnumerator LoadAtlas()
    {
        yield return StartCoroutine(LoadAtalsTexture(atlasMain, "MainAtlas"));
        transform.Find("PanelBot").gameObject.SetActive(true);
        transform.Find("PanelBG").gameObject.SetActive(true);
        transform.Find("PanelTop").gameObject.SetActive(true);

        GameManager.instance.HasNewArticle();

        InitInstance();

        yield return null;
    }

    /// <summary>
    /// Waits for the asset bundle loader and assigns the loaded texture to the atlas material;
    /// every sprite that uses the atlas draws from this texture.
    /// </summary>
    IEnumerator LoadAtalsTexture(UIAtlas atlas, string fileName)
    {
        yield return StartCoroutine(AssetBundleManager.instance.LoadAtlasTexture("UIAtlasTexture", fileName, (UnityEngine.Texture2D texture) =>
        {
            atlas.spriteMaterial.mainTexture = texture;
        }));
    }

    /// <summary>
    /// Hides both login buttons every frame while the login type is not 1, undoing the visibility
    /// InitInstance set if the type changes after start.
    /// </summary>
    void Update()
    {
        if (CalreLorPlugin.GetLoginType() != 1)
        {
            if (m_goAppleLoginButton.activeSelf)
            {
                m_goAppleLoginButton.SetActive(false);
            }

            if (m_goGoogleLoginButton.activeSelf)
            {
                m_goGoogleLoginButton.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Back key handling, in priority order: it is ignored while clicks are disabled or the shop is
    /// open; otherwise it closes the topmost daily panel, does nothing while options are open, and
    /// otherwise asks whether to quit. Only one action runs per press because each branch returns.
    /// </summary>
    void OnBackKey()
    {
        if (!enableClick)
            return;

        if (shopUIManager.isOpenShop)
        {
            return;
        }

        if (m_goDailyRewardPopup.activeInHierarchy) // 일일 보상 팝업
        {
            OnDailyRewardPopupButton();
            return;
        }

        if (m_goPanelDailyReward.activeInHierarchy) // 일일 보상
        {
            DailyRewardClose();
            return;
        }

        if(m_plDailyQuest.activeInHierarchy) // 일일 퀘스트
        {
            DailyQuestClose();
            return;
        }

        if (goOptions != null)
        {
            if (goOptions.activeInHierarchy)
            {
                return;
            }
        }

        //게임 종료 처리
        popupUIManager.OpenChoosePopup(Localization.Localize("QUIT_TITLE"), Localization.Localize("QUIT_DESC"), Localization.Localize("CANCEL"), Localization.Localize("OK"), (int)DefinePopupUI.POPUP_TYPE.QUIT_APPLICATION);
    }

    /// <summary>
    /// Builds the attendance calendar for the current month. rewardCnt is the day just rewarded:
    /// earlier days are stamped and dimmed, that day gets a hidden stamp prepared for animation,
    /// and later days have no stamp. It also fills the daily quest summary and then shows the
    /// panel. It reads m_dailyQuestInfo without a null check, so it relies on a successful poll
    /// having set that field.
    /// </summary>
    void InitDailyReward(int rewardCnt)
    {
        //초기화
        for (int width = 0; width < 4; width++)
        {
            for (int height = 0; height < 7; height++)
            {
                // Cell for row r and column c sits at x = -388 + 129c, y = 172 - 92r; for example
                // day 9 (row 1, column 1) lands at (-259, 80).
                m_vecDailyItemPosition[width, height] = new Vector3(-388 + 129 * height, 172 - 92 * width, 0);
            }
        }

        // Adds the server time gap stored by the last poll so the month in the title follows
        // server time.
        long cur = Common.Util.GetCurTime() + Common.Util.timeGap;

        m_lbDailyRewardTitle.text = string.Format(Localization.Localize("ATTENDENCE_TITLE"), Common.Util.TimeFormatStringMonth(cur));

        if (null != m_dailyRewardTable)
        {
            // 아이템 미리보기 스프라이트 설정
            foreach (var item in m_dailyRewardTable.GetItemTable())
            {
                int day = item.Key;
                int itemNo = 0;
                int itemCnt = 0;

                // If a day lists several items, the last pair enumerated is the one displayed.
                foreach (var itemInfo in item.Value.GetItemTable())
                {
                    itemNo = itemInfo.Key;
                    itemCnt = itemInfo.Value;
                }

                // One cloned cell per day in the reward table; days with no table entry get no
                // cell.
                GameObject clone = NGUITools.AddChild(m_goPanelDailyReward, m_goDayRewardInfoItem);
                UILabel label_reward_cnt = clone.transform.Find("Label_reward_cnt").GetComponent<UILabel>();
                UILabel label_day_cnt = clone.transform.Find("Label_day_cnt").GetComponent<UILabel>();
                GameObject rewards = clone.transform.Find("Rewards").gameObject;
                GameObject stamp = clone.transform.Find("Sprite_reward_stamp").gameObject;
                GameObject dim = clone.transform.Find("Sprite_dim").gameObject;

                UITexture textureCarIcon = rewards.transform.Find("Texture_car_icon").GetComponent<UITexture>();
                textureCarIcon.gameObject.SetActive(false);

                if (rewardCnt > day)
                {
                    stamp.SetActive(true);
                    dim.SetActive(true);
                }
                else if (rewardCnt == day)
                {
                    stamp.transform.localScale = new Vector3(12, 12, 12);
                    TweenScale ts = NGUITools.AddMissingComponent<TweenScale>(stamp);
                    ts.from = new Vector3(12, 12, 12);
                    ts.to = new Vector3(1, 1, 1);
                    ts.duration = 0.3f;
                    ts.delay = 0.3f;

                    TweenAlpha ta = NGUITools.AddMissingComponent<TweenAlpha>(stamp);
                    ta.from = 0;
                    ta.to = 1;
                    ta.duration = 0.3f;
                    ta.delay = 0.3f;
                    EventDelegate.Add(ts.onFinished, new EventDelegate.Callback(EndOfStampAni));

                    ta.enabled = false;
                    ts.enabled = false;

                    stamp.GetComponent<UISprite>().alpha = 0;
                    m_goDailyRewardStamp = stamp;
                    dim.SetActive(true);

                    stamp.SetActive(false);
                }
                else
                {
                    stamp.SetActive(false);
                }

                label_reward_cnt.text ="x" +  itemCnt.ToString();
                label_reward_cnt.gameObject.SetActive(true);
                label_day_cnt.text = day.ToString();
                label_day_cnt.gameObject.SetActive(true);

                switch (itemNo)
                {
                    case (int)ItemId.COIN:
                        rewards.transform.Find("Sprite_reward_coin").
                                gameObject.SetActive(true);

                        break;

                    case (int)ItemId.GEM:
                        rewards.transform.Find("Sprite_reward_trophy").
                                gameObject.SetActive(true);

                        break;

                    case (int)ItemId.CARD:
                        rewards.transform.Find("Sprite_reward_clover").
                                gameObject.SetActive(true);

                        break;

                    case (int)ItemId.GASOLIN:
                        rewards.transform.Find("Sprite_reward_gasoline").
                                gameObject.SetActive(true);

                        break;

                    case (int)ItemId.EVENT_COUPON:
                        rewards.transform.Find("Sprite_reward_coupon").
                                gameObject.SetActive(true);

                        break;

                    case (int)ItemId.REWARD_SBXP_C3:
                        UISprite experience_coupon_sprite_c3 = rewards.transform.Find("Sprite_reward_exp").GetComponent<UISprite>();

                        // The four experience coupon grades share one sprite object and differ
                        // only in sprite name.
                        experience_coupon_sprite_c3.spriteName = "comm_class_c3";
                        rewards.transform.Find("Sprite_reward_exp").gameObject.SetActive(true);

                        break;

                    case (int)ItemId.REWARD_SBXP_C2:
                        UISprite experience_coupon_sprite_c2 = rewards.transform.Find("Sprite_reward_exp").GetComponent<UISprite>();

                        experience_coupon_sprite_c2.spriteName = "comm_class_c2";
                        rewards.transform.Find("Sprite_reward_exp").gameObject.SetActive(true);

                        break;

                    case (int)ItemId.REWARD_SBXP_C1:
                        UISprite experience_coupon_sprite_c1 = rewards.transform.Find("Sprite_reward_exp").GetComponent<UISprite>();

                        experience_coupon_sprite_c1.spriteName = "comm_class_c1";
                        rewards.transform.Find("Sprite_reward_exp").gameObject.SetActive(true);

                        break;

                    case (int)ItemId.REWARD_SBXP_C0:
                        UISprite experience_coupon_sprite_c0 = rewards.transform.Find("Sprite_reward_exp").GetComponent<UISprite>();

                        experience_coupon_sprite_c0.spriteName = "comm_class_c0";
                        rewards.transform.Find("Sprite_reward_exp").gameObject.SetActive(true);

                        break;

                    default:
                        // Car cards whose number ends in 1 or 2 get their icon loaded
                        // asynchronously; the grade sprite is "popup_c" plus (itemNo / 1000 - 1),
                        // so item 3021 gives car number 3 and sprite "popup_c2".
                        if (GarageDataManager.instance.IsValidCarCard((short)itemNo))
                        {
                            if ((itemNo % 10 == 1) || (itemNo % 10 == 2))
                            {
                                StartCoroutine(AssetBundleManager.instance.LoadTexture("PartsCar", "parts_car_" + itemNo.ToString(), (Texture2D texture) =>
                                {
                                    textureCarIcon.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                                    textureCarIcon.mainTexture = texture;
                                    textureCarIcon.gameObject.SetActive(true);

                                    int carNo = itemNo / 1000;
                                    UISprite carGradeSprite = textureCarIcon.transform.Find("Sprite_grade").GetComponent<UISprite>();
                                    carGradeSprite.spriteName = "popup_c" + (carNo - 1).ToString(); 
                                }));
                            }
                        }

                        break;
                }

                // Day d goes to row (d - 1) / 7 and column (d - 1) % 7, so day 1 is the top-left
                // cell and day 8 starts the second row.
                clone.transform.localPosition = m_vecDailyItemPosition[(day-1)/7, (day-1) % 7];
                clone.SetActive(true);
            }
        }

        //일일 퀘스트
        GameObject quest = m_goPanelDailyReward.transform.Find("DailyQuest").gameObject;
        UILabel label_quest_desc = quest.transform.Find("Sprite_quest_desc").transform.Find("Label_quest_desc").GetComponent<UILabel>();
        UILabel label_quest_reward = quest.transform.Find("Sprite_quest_reward").transform.Find("Label_quest_reward_cnt").GetComponent<UILabel>();

        // Quest type, goal count and coin reward come from the same property ids that
        // DailyQuestMainButtonEffect reads; types other than 1, 2 and 3 leave the description
        // empty.
        int id = m_dailyQuestInfo.GetPropTable(754);
        int count = m_dailyQuestInfo.GetPropTable(752);           
        int coin = m_dailyQuestInfo.GetPropTable(540);

        string questDesc = string.Empty;

        switch (id)
        {
            case 1:
                questDesc = string.Format(Localization.Localize("DAILY_QUEST_MISSION"), count); 
                break;

            case 2:
                questDesc = string.Format(Localization.Localize("DAILY_QUEST_LEAGUE"), count);
                break;

            case 3:
                questDesc = string.Format(Localization.Localize("DAILY_QUEST_CUP"), count); 
                break;
        }

        label_quest_desc.text = questDesc;
        // The {0:n0} format adds group separators, so 12000 coins shows as "x12,000" under an
        // English culture.
        label_quest_reward.text = "x" + string.Format("{0:n0}", coin);

        quest.SetActive(true);

        m_goPanelDailyReward.SetActive(true);
    }

    /// <summary>
    /// Callback for the stamp scale tween; it only plays the stamp sound.
    /// </summary>
    void EndOfStampAni()
    {
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.RANK_PANEL);
    }

    void OnDailyRewardCloseButtonClicked()
    {
        StartCoroutine(DailyRewardCloseButtonEffect());
    }

    /// <summary>
    /// The 0.1 s delay before closing matches the other buttons on this screen, which all wait 0.1
    /// s before acting.
    /// </summary>
    IEnumerator DailyRewardCloseButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);

        DailyRewardClose();
    }

    void DailyRewardClose()
    {
        m_goPanelDailyReward.SetActive(false);
    }

    /// <summary>
    /// Opens the daily quest popup; clicks stay disabled until the coroutine has filled the panel.
    /// </summary>
    void OnDailyQuestButtonClicked()
    {
        if (!enableClick)
            return;

        enableClick = false;

        StartCoroutine(DailyQuestMainButtonEffect());
    }
    
    /// <summary>
    /// Fills the quest popup: description by quest type, hours and minutes left until the next day,
    /// coin reward, and a title and button chosen by progress. Completed and unclaimed turns the
    /// button into a reward claim, completed and claimed appends the completed note, and anything
    /// else shows in-progress.
    /// </summary>
    IEnumerator DailyQuestMainButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);

        int id = m_dailyQuestInfo.GetPropTable(754);
        int count = m_dailyQuestInfo.GetPropTable(752);           
        int coin = m_dailyQuestInfo.GetPropTable(540);
        string questDesc = string.Empty;

        switch (id)
        {
            case 1:
                questDesc = string.Format(Localization.Localize("DAILY_QUEST_MISSION"), count); 
                break;

            case 2:
                questDesc = string.Format(Localization.Localize("DAILY_QUEST_LEAGUE"), count);
                break;

            case 3:
                questDesc = string.Format(Localization.Localize("DAILY_QUEST_CUP"), count); 
                break;
        }

        long cur = Common.Util.GetCurTime();
        int hour = 0;
        int min = 0;

        // The returned total is passed to the sand clock animation, while the out values feed the
        // hour and minute labels.
        int remainTime = Common.Util.RemainTimeToNextDay(cur, out hour, out min);

        m_lbQuestRemainHour.text = hour.ToString() + "h";
        m_lbQuestRemainMin.text = min.ToString() + "m";

        m_lbQuestReward.text = Localization.Localize("DAILY_QUEST_REWARD_COIN") + " x" + string.Format("{0:n0}", coin);

        if (m_daily_mission_count == count && m_daily_mission_reward == 0)
        {
            m_lbQuestOkButton.text = Localization.Localize("ACHIEVE_BUTTON_REWARD");
            m_lbQuestTitle.text = Localization.Localize("DAILY_QUEST_DONE");
        }
        else if (m_daily_mission_count == count && m_daily_mission_reward == 1)
        {
            m_lbQuestOkButton.text = Localization.Localize("OK");
            m_lbQuestTitle.text = Localization.Localize("DAILY_QUEST_DONE");

            m_lbQuestReward.text += " " + Localization.Localize("DAILY_QUEST_REWARD_COMPLETE");
        }
        else
        {
            m_lbQuestOkButton.text = Localization.Localize("OK");
            m_lbQuestTitle.text = Localization.Localize("DAILY_QUEST_ING");
        }
       
        StartCoroutine(m_scmSandClock.StartSendClockAnimation(remainTime));

        // Shows progress against the goal, for example " (2/3)" after the description.
        m_lbQuestInfo.text = questDesc + string.Format(" ({0}/{1})", m_daily_mission_count, count);
        m_plDailyQuest.SetActive(true);

        enableClick = true;
    }

    /// <summary>
    /// The GameObject argument is the clicked sender passed by the UI event and is ignored.
    /// </summary>
    void OnDailyQuestCloseButtonClicked(GameObject notUsed)
    {
        StartCoroutine(DailyQuestCloseButtonEffect());
    }

    IEnumerator DailyQuestCloseButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);

        DailyQuestClose();
    }

    void DailyQuestClose()
    {
        m_plDailyQuest.SetActive(false);
    }

    /// <summary>
    /// Clicks stay disabled until the reward request answers or the popup closes.
    /// </summary>
    void OnDailyQuestOkButtonClicked(GameObject notUsed)
    {
        if (!enableClick)
            return;

        enableClick = false;

        StartCoroutine(DailyQuestOkButtonEffect());
    }

    /// <summary>
    /// Claims the reward only when progress equals the goal and the reward has not been claimed;
    /// any other state just closes the popup with a click sound. On a failed claim the popup closes
    /// and an error popup with the CHECK type is shown, which leaves the player on this screen.
    /// </summary>
    IEnumerator DailyQuestOkButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);
        
        int count = m_dailyQuestInfo.GetPropTable(752);   
        
        if (m_daily_mission_count == count && m_daily_mission_reward == 0)
        {
            RequestGetDailyQuestReward((int result) =>
            {
                enableClick = true;

                if (result == 1)
                {
                    WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.REWARD);
                    // Marks the main quest button as finished after a successful claim.
                    GameObject doneButton = m_goDailyQuestMainButton.transform.Find("Sprite_state_end").gameObject;
                    doneButton.SetActive(true);
                    
                    m_plDailyQuest.SetActive(false);
                }
                else
                {
                    m_plDailyQuest.SetActive(false);
                    ShowErrorResult(result, false);
                }
            });
        }
        else
        {
            WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.BASIC);
            enableClick = true;
            m_plDailyQuest.SetActive(false);
        }
    }

    /// <summary>
    /// Sends the reward claim with the current money info. On result 1 it applies the returned
    /// money, refreshes the money labels and replaces both daily mission counters from the answer;
    /// the callback always receives the result code.
    /// </summary>
    void RequestGetDailyQuestReward(System.Action<int> OnComplete)
    {
        enableClick = false;

        NetSender<gc_ls_player_daily_mission_reward_req, gc_ls_player_daily_mission_reward_ans> sender
            = new NetSender<gc_ls_player_daily_mission_reward_req, gc_ls_player_daily_mission_reward_ans>();

        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
                
        sender.Send((gc_ls_player_daily_mission_reward_ans answer) =>
        {
            int result = answer.GetResult();

            if (1 == result)
            {
                DataManager.instance.UpdatePlayerMoneyInfo(answer.GetMoneyInfo().GetPropTable());
                RefreshPlayerInfo();
                
                m_daily_mission_reward = answer.GetAnswerInfo().GetPropTable(753);
                m_daily_mission_count = answer.GetAnswerInfo().GetPropTable(752);
            }

            OnComplete(result);
        });
    }

    /// <summary>
    /// Opens the gem shop after the usual 0.1 s delay; clicks are re-enabled by the shop close or
    /// buy callbacks (ShopCloseButtonClicked, OnShopResult).
    /// </summary>
    public void OpenGemShop()
    {
        if (!enableClick)
            return;

        enableClick = false;

        StartCoroutine(TrophyButtonEffect());
    }

    IEnumerator TrophyButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);

        shopUIManager.OpenTrophyShop();
    }

    /// <summary>
    /// Also subscribed to the shop's buy-result event, so purchases update the gem and coin labels
    /// immediately.
    /// </summary>
    public void RefreshPlayerInfo()
    {
        labelPlayerGem.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerStar());
        labelPlayerCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
    }

    void OnShopResult()
    {
        enableClick = true;

        labelPlayerGem.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerStar());
        labelPlayerCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
    }

    void ShopCloseButtonClicked()
    {
        RefreshPlayerInfo();
        enableClick = true;
    }

    /// <summary>
    /// Empty; InitInstance still calls it during setup.
    /// </summary>
    void InitBottomButton()
    {
    }

    /// <summary>
    /// A clan progress of 0 shows the lock button with the required level from the game config;
    /// otherwise the clan button is shown, glowing with a badge until the first clan visit has been
    /// recorded.
    /// </summary>
    void InitClanStatus()
    {
        if (PlayerDataManager.instance.game_clan_progress == 0)
        {
            m_goClanButton.gameObject.SetActive(false);

            m_goClanButtonLock.SetActive(true);

            int clanLimitLevel = DataManager.instance.gameConfigInfo.GetPropTable(20073);
            m_goClanButtonLock.transform.Find("Label_openLv").GetComponent<UILabel>().text = "LV." + clanLimitLevel.ToString();
        }
        else
        {
            if (PartytrackData.instance.IsItPlayedBefore(PartytrackData.Activity.FIRST_CLAN_ENTER))
            {
                m_goClanButton.transform.Find("shine").gameObject.SetActive(false);
            }
            else
            {
                m_goClanButton.transform.Find("shine").gameObject.SetActive(true);
                m_goClanButton.transform.Find("Sprite_badge").gameObject.SetActive(true);
            }

            m_goClanButton.gameObject.SetActive(true);

            m_goClanButtonLock.SetActive(false);
        }
    }

    /// <summary>
    /// Same lock and unlock pattern as the clan button for the challenge cup, plus the new-entry
    /// badge decided during event polling; it is called from OnMainEventPolling so that
    /// m_needCupNewBadge is already set.
    /// </summary>
    void InitChallengeStatus()
    {
        if( PlayerDataManager.instance.game_cup_progress == 0 )
        {
            goChallengeCup.gameObject.SetActive( false );

            m_goChallengeCupLockButton.SetActive(true);

            int cupLimitLevel = DataManager.instance.gameConfigInfo.GetPropTable(20072);
            m_goChallengeCupLockButton.transform.Find("Label_openLv").GetComponent<UILabel>().text = "LV." + cupLimitLevel.ToString();
        }
        else
        {
            if (PartytrackData.instance.IsItPlayedBefore(PartytrackData.Activity.FIRST_CUP_ENTER))
            {
                goChallengeCup.transform.Find("shine").gameObject.SetActive(false);
            }
            else
            {
                goChallengeCup.transform.Find("shine").gameObject.SetActive(true);
                goChallengeCup.transform.Find("Sprite_badge").gameObject.SetActive(true);
            }

            if (m_needCupNewBadge)
            {
                goChallengeCup.transform.Find("Sprite_badge").gameObject.SetActive(true);
            }

            goChallengeCup.gameObject.SetActive( true );

            m_goChallengeCupLockButton.SetActive(false);
        }
    }

    /// <summary>
    /// First server call of the screen; its callback continues into event polling.
    /// </summary>
    void InitLeagueStatus()
    {
        LeagueManager.instance.RequestPlayerLeagueRaceRankSummary(OnLeagueRaceRankSummary);
    }

    /// <summary>
    /// Chooses the league area from two values: the player's unlock progress and LeagueProgress.
    /// Progress 0 or 3 shows the rank indicators without racing cars, with the lock button when the
    /// league is not unlocked; 1 and 2 run the car race animation and the cycling tooltip, and 1
    /// also checks the new-league badge. Any success goes on to event polling; an already-finished
    /// league reloads its data and re-enters this method, and any other failure opens an error
    /// popup that reloads the main menu.
    /// </summary>
    void OnLeagueRaceRankSummary(int result)
    {
        if (result == 1)
        {
            if (PlayerDataManager.instance.game_league_progress == 0 &&
                    (LeagueManager.instance.LeagueProgress == 0 || LeagueManager.instance.LeagueProgress == 3))
            {
                goCarList.SetActive(false);
                goRankIndicatorList.SetActive(true);

                goRankIndicatorList.gameObject.GetComponent<TweenPosition>().enabled = false;
                goLeagueButton.SetActive(false);

                m_goLeagueLockButton.SetActive(true);
                int leagueLimitLevel = DataManager.instance.gameConfigInfo.GetPropTable(20071);
                m_goLeagueLockButton.transform.Find("Label_openLv").GetComponent<UILabel>().text = "LV." + leagueLimitLevel.ToString();

                DisplayLeaueTooltipDefault();

            }
            else if (PlayerDataManager.instance.game_league_progress != 0 &&
                     (LeagueManager.instance.LeagueProgress == 0 || LeagueManager.instance.LeagueProgress == 3 ))
            {
                goCarList.SetActive(false);
                goRankIndicatorList.SetActive(true);

                goRankIndicatorList.gameObject.GetComponent<TweenPosition>().enabled = false;
                goLeagueButton.SetActive(true);
                m_goLeagueLockButton.SetActive(false);
                goLeagueButton.transform.Find("Sprite_badge").gameObject.SetActive(true);

                DisplayLeaueTooltipDefault2();

                if (PartytrackData.instance.IsItPlayedBefore(PartytrackData.Activity.FIRST_LEAGUE_MAIN_ENTER))
                {
                    goLeagueButton.transform.Find("shine").gameObject.SetActive(false);
                }
                else
                {
                    goLeagueButton.transform.Find("shine").gameObject.SetActive(true);
                    goLeagueButton.transform.Find("Sprite_badge").gameObject.SetActive(true);
                }
            }
            else if (PlayerDataManager.instance.game_league_progress != 0 &&
                    LeagueManager.instance.LeagueProgress == 2)
            {
                goLeagueButton.SetActive(true);
                m_goLeagueLockButton.SetActive(false);

                CarTween();
                DisplayLeaueTooltip();
            }
            else if (PlayerDataManager.instance.game_league_progress != 0 &&
                    LeagueManager.instance.LeagueProgress == 1)
            {
                // 뉴 배지 처리
                int leagueId = LeagueManager.instance.leagueInfo.GetPropTable(306);

                if (RankData.instance.IsLeagueButtonNew(leagueId))
                {
                    goLeagueButton.transform.Find("Sprite_badge").gameObject.SetActive(true);
                }

                goLeagueButton.SetActive(true);
                m_goLeagueLockButton.SetActive(false);

                CarTween();
                DisplayLeaueTooltip();
            }            

            // Event polling follows every successful league summary, whichever branch ran above.
            RequestMainEventPolling(OnMainEventPolling);

            RequestErrorHandler.instance.SetDisableScreen(false);
        }
        else
        {
            if( result == (int)ActionResult.RESULT_LEAGUE_ALREADY_FINISHED )
            {
                // ReloadLeagueData receives this method as its callback, so the result is handled
                // again after the reload.
                StartCoroutine( LeagueManager.instance.ReloadLeagueData( OnLeagueRaceRankSummary ) );
            }
            else
            {
                ShowErrorResult(result, true);
            }
        }
    }

    /// <summary>
    /// Tooltip for a player without league access; the operator tooltip is shown only outside the
    /// tutorial.
    /// </summary>
    void DisplayLeaueTooltipDefault()
    {
        string contextID = string.Empty;
        string dialog = string.Empty;
        contextID = "MAIN_DIALOG_DEFAULT";
        dialog = Localization.Localize(contextID);
        labelToolTip.text = dialog;

        if (DataManager.instance.tutorial == 0)
        {
            goOperatorToolTip.SetActive(true);
        }
        else
        {
            goOperatorToolTip.SetActive(false);
        }
    }
    /// <summary>
    /// Tooltip for league progress 0 or 3, with a separate text for state 3.
    /// </summary>
    void DisplayLeaueTooltipDefault2()
    {
        string contextID = string.Empty;
        string dialog = string.Empty;
        if (LeagueManager.instance.LeagueProgress == 3)
        {
            contextID = "MAIN_DIALOG_DEFAULT3";
        }
        else
        {
            contextID = "MAIN_DIALOG_DEFAULT2";
        }

        dialog = Localization.Localize(contextID);
        labelToolTip.text = dialog;


        if (DataManager.instance.tutorial == 0)
        {
            goOperatorToolTip.SetActive(true);
        }
        else
        {
            goOperatorToolTip.SetActive(false);
        }
    }

    /// <summary>
    /// Chooses the next league tooltip text. Without league access or outside a running league it
    /// falls back to the default texts. With no recorded race time it shows a fixed prompt;
    /// otherwise it shows one text for tooltipState and then advances the state, wrapping after
    /// Normal3. A fresh Random is created for each call.
    /// </summary>
    public void DisplayLeaueTooltip()
    {
        string contextID = string.Empty;
        string dialog = string.Empty;

        if (PlayerDataManager.instance.game_league_progress == 0)
        {
            DisplayLeaueTooltipDefault();
            return;
        }

        if (LeagueManager.instance.LeagueProgress == 0 || LeagueManager.instance.LeagueProgress == 3)
        {
            DisplayLeaueTooltipDefault2();
            return;
        }

        if (Common.Util.IsEmptyRaceTime(LeagueManager.instance.leagueRaceTime))
        {
            contextID = "MAIN_DIALOG_NOTRECORD_01";
            dialog = Localization.Localize(contextID);
        }
        else
        {
            System.Random r = new System.Random();

            switch (tooltipState)
            {
                case TooltipState.Rank:
                    if (LeagueManager.instance.leagueRank == 1)
                    {
                        // Tip 01 for first place reports the lead over rank 2; if rank 2 is
                        // missing from the table, the dialog stays empty.
                        contextID = rank1TipList[r.Next(rank1TipList.Count)];

                        if (contextID == "MAIN_DIALOG_1ST_01")
                        {
                            player_league_rank_info second = null;
                            if (LeagueManager.instance.league_rank_table.GetLeagueRankTable(2, out second))
                            {
                                int secondLeaguePoint = second.GetPropTable(405);
                                dialog = string.Format(Localization.Localize(contextID), LeagueManager.instance.leaguePoint - secondLeaguePoint);
                            }
                        }
                        else
                        {
                            dialog = Localization.Localize(contextID);
                        }
                    }
                    else
                    {
                        // For other ranks, the gap is to the racer one place above; if that entry
                        // is missing, its points count as 0. For example, rank 3 with 40 points
                        // behind rank 2 with 55 gives a gap of 15.
                        contextID = rankTipList[r.Next(rankTipList.Count)];

                        int aboveUserLeaguePoint = 0;

                        player_league_rank_info aboveRankInfo = null;
                        if (LeagueManager.instance.league_rank_table.GetLeagueRankTable((short)(LeagueManager.instance.leagueRank - 1), out aboveRankInfo))
                        {
                            aboveUserLeaguePoint = aboveRankInfo.GetPropTable(405);
                        }

                        int leagueDiffPoint = aboveUserLeaguePoint - LeagueManager.instance.leaguePoint;

                        if (contextID == "MAIN_DIALOG_NOT1ST_01")
                        {
                            dialog = string.Format(Localization.Localize(contextID), LeagueManager.instance.leagueRank - 1, leagueDiffPoint);
                        }
                        else if (contextID == "MAIN_DIALOG_NOT1ST_02")
                        {
                            // 자기보다 한칸 높은 사람이 자신과 동률일때에는 동률이라는 이유로 1위라는 표현을 사용하지 않기때문에 예외처리(FRQ-44)
                            if (leagueDiffPoint == 0)
                            {
                                leagueDiffPoint = 1;
                            }

                            dialog = string.Format(Localization.Localize(contextID), leagueDiffPoint);
                        }
                    }
                    break;

                case TooltipState.Normal1:
                case TooltipState.Normal2:
                case TooltipState.Normal3:
                    // Draws 0 to 23 from a list of 23 tips; 23 means no general tip this time, so
                    // the state advances and the method calls itself, at most once in a row
                    // because Rank never recurses.
                    int tipCnt = r.Next(normalTipList.Count+1);
                    if (tipCnt >= normalTipList.Count)
                    {
                        tooltipState++;

                        if (tooltipState > TooltipState.Normal3)
                        {
                            tooltipState = TooltipState.Rank;
                        }

                        DisplayLeaueTooltip();
                        return;
                    }

                    contextID = normalTipList[tipCnt];
                    
                    dialog = Localization.Localize(contextID);
                    break;

                case TooltipState.UpDown:
                    // classRating 1, 0 and -1 pick the promotion, stay and demotion lists.
                    if (LeagueManager.instance.classRating == 1)
                    {
                        contextID = upTipList[r.Next(upTipList.Count)];
                    }
                    else if(LeagueManager.instance.classRating == 0)
                    {
                        contextID = stayTipList[r.Next(stayTipList.Count)];
                    }
                    else if(LeagueManager.instance.classRating == -1)
                    {
                        contextID = downTipList[r.Next(downTipList.Count)];
                    }

                    dialog = Localization.Localize(contextID);
                    break;

                case TooltipState.Remain:
                    contextID = "MAIN_DIALOG_TIMELIMIT_01";
                    dialog = string.Format(Localization.Localize(contextID), LeagueManager.instance.LeagueRemainString);

                    break;

                default:
                    break;
            }

            // Advances the cycle after every displayed tip: Rank, Normal1, UpDown, Normal2,
            // Remain, Normal3, then Rank again.
            tooltipState++;
            if (tooltipState > TooltipState.Normal3)
            {
                tooltipState = TooltipState.Rank;
            }
        }

        labelToolTip.text = dialog;
    }

    /// <summary>
    /// Entry point for the rank digit reveal after the cars have been placed; the delay is 1.8 s
    /// when CarTween ran with isFirstTime and 0 otherwise.
    /// </summary>
    public void OnCarTweenPosFinished(float delay)
    {
        StartCoroutine(StartShowRankNumber(delay));
    }

    /// <summary>
    /// Slides the rank indicator list in, then about 0.31 s later fades in the rank digit of each
    /// lane 1 to 6 whose sprite name is not empty, and 0.3 s after the last lane shows the operator
    /// tooltip outside the tutorial.
    /// </summary>
    IEnumerator StartShowRankNumber(float delay)
    {
        yield return new WaitForSeconds(delay);

        goRankIndicatorList.gameObject.GetComponent<TweenPosition>().enabled = true;
        goRankIndicatorList.gameObject.GetComponent<TweenPosition>().PlayForward();
        yield return new WaitForSeconds(0.01f);
        yield return new WaitForSeconds(0.3f);
        for (int i = 1; i < 7; ++i)
        {
            // CarTween clears the sprite name for racers without a race time, so those lanes get
            // no digit.
            bool needRankNum = goRankNumList[i].GetComponent<UISprite>().spriteName == string.Empty ? false : true;

            if (needRankNum)
            {
                goRankNumList[i].SetActive(true);

                TweenAlpha twAlpha = goRankNumList[i].AddComponent<TweenAlpha>();
                twAlpha.duration = 0.3f;
                twAlpha.from = 0.0f;
                twAlpha.to = 1.0f;
                twAlpha.PlayForward();
            }

            if (i == 6)
            {
                yield return new WaitForSeconds(0.3f);

                if (DataManager.instance.tutorial == 0)
                {
                    goOperatorToolTip.SetActive(true);
                }
                else
                {
                    goOperatorToolTip.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Asks the server for the main screen's event state and applies it: it sets the server time
    /// gap, badge counts, daily quest button state, co-mission button state, attendance rewards and
    /// cup badges. It sends the view mode and money info, disables clicks until the callback chain
    /// ends, and passes the attendance count, the obtained rewards (null unless rewarded today) and
    /// the result code to the callback.
    /// </summary>
    void RequestMainEventPolling(System.Action<int, game_item_info, int> OnComplete)
    {
        enableClick = false;

        NetSender<gc_ls_player_event_polling_req, gc_ls_player_event_polling_ans> sender
            = new NetSender<gc_ls_player_event_polling_req, gc_ls_player_event_polling_ans>();

        sender.GetReq().GetRequestInfo().SetPropTable(3, (int)GameSettings.instance.viewMode);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());

        sender.Send((gc_ls_player_event_polling_ans answer) =>
        {
            int result = answer.GetResult();

            int clanMissionCnt = 0;
            int achieveCnt = 0;
            int dailyRewardCnt = 0;

            // Reset before parsing, so a failed answer leaves both counters at 0 instead of their
            // previous values.
            m_daily_mission_count = 0;
            m_daily_mission_reward = 0;

            game_item_info obtainedRewards = null;
            game_cup_no_table_info refreshedCupInfo = null;

            if (1 == result)
            {
                // 서버 시간 gap 계산
                int serverTime = answer.GetAnswerInfo().GetPropTable(622);
                Common.Util.SetTimeGap(serverTime);

                dailyRewardCnt = answer.GetAnswerInfo().GetPropTable(15234);
                achieveCnt = answer.GetAnswerInfo().GetPropTable(15233);
                clanMissionCnt = answer.GetAnswerInfo().GetPropTable(15232);

                max_clan_mission_no = answer.GetAnswerInfo().GetPropTable(15231);
                PlayerDataManager.instance.maxClanMissionNo = max_clan_mission_no;

                m_daily_mission_count = answer.GetAnswerInfo().GetPropTable(752);
                m_daily_mission_reward = answer.GetAnswerInfo().GetPropTable(753);

                m_dailyQuestInfo = new game_daily_mission_info(answer.GetDailyMissionInfo());
                refreshedCupInfo = new game_cup_no_table_info(answer.GetCupNoInfo());

                CupManager.instance.t1CouponAcquireCnt = answer.GetAnswerInfo().GetPropTable(846);

                // 일일 퀘스트 일일보상 상태 갱신
                if (m_daily_mission_reward == 0 && DataManager.instance.tutorial == 0)
                {
                    int goalCount = m_dailyQuestInfo.GetPropTable(752);

                    if (m_daily_mission_count < goalCount)
                    {
                        GameObject ingButton = m_goDailyQuestMainButton.transform.Find("Sprite_state_ing").gameObject;
                        ingButton.SetActive(true);
                        m_goDailyQuestMainButton.SetActive(true);
                    }
                    else if (m_daily_mission_count == goalCount)
                    {
                        GameObject completeButton = m_goDailyQuestMainButton.transform.Find("Sprite_state_complete").gameObject;
                        completeButton.SetActive(true);
                        m_goDailyQuestMainButton.SetActive(true);
                    }
                }
                else
                {
                    GameObject endButton = m_goDailyQuestMainButton.transform.Find("Sprite_state_end").gameObject;
                    endButton.SetActive(true);
                    m_goDailyQuestMainButton.SetActive(true);
                }

                // 협동 미션 버튼 상태 갱신
                if (max_clan_mission_no < 0)
                {
                    btnCoMission.SetActive(false);
                    m_goCoMissionLockButton.SetActive(true);
                }
                else
                {
                    if (PartytrackData.instance.IsItPlayedBefore(PartytrackData.Activity.FIRST_CLAN_MISSION_ENTER))
                    {
                        btnCoMission.transform.Find("shine").gameObject.SetActive(false);
                    }
                    else
                    {
                        btnCoMission.transform.Find("shine").gameObject.SetActive(true);
                        btnCoMission.transform.Find("Sprite_badge").gameObject.SetActive(true);
                    }

                    if (max_clan_mission_no > 0)
                    {
                        btnCoMission.SetActive(true);
                        m_goCoMissionLockButton.SetActive(false);

                        //new badge event
                        if (RankData.instance.IsClanMissionButtonNew(max_clan_mission_no))
                        {
                            btnCoMission.transform.Find("Sprite_badge").gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        btnCoMission.SetActive(true);
                        m_goCoMissionLockButton.SetActive(false);
                        btnCoMission.transform.Find("Label").GetComponent<UILabel>().color = new Color(0.627451f, 0.627451f, 0.627451f, 1f);
                    }
                }

                // The reward table, money and cards are replaced only on days with an attendance
                // reward outside the tutorial; OnMainEventPolling shows the stamp only when
                // obtainedRewards is set.
                if (dailyRewardCnt > 0 && DataManager.instance.tutorial == 0)
                {
                    m_dailyRewardTable = new game_daily_reward_table_info(answer.GetDailyRewardTable());
                    DataManager.instance.UpdatePlayerMoneyInfo(answer.GetMoneyInfo().GetPropTable());
                    DataManager.instance.UpdatePlayerCardInfoDic(answer.GetCardTableInfo().GetCardTable());
                    obtainedRewards = new game_item_info(answer.GetObtainedRewards());
                }

                // refresh achievement badge icon
                if (achieveCnt > 0)
                {
                    m_spAchieveBadge.gameObject.SetActive(true);
                }
                else
                {
                    m_spAchieveBadge.gameObject.SetActive(false);
                }

                // refresh message badge icon
                if (clanMissionCnt > 0)
                {
                    m_spMessageBadge.gameObject.SetActive(true);
                    m_lbMessageBadgeCnt.text = clanMissionCnt.ToString();
                }
                else
                {
                    m_spMessageBadge.gameObject.SetActive(false);
                }

               // For each cup the server reports, the new-entry badge is considered only when the
               // player level reaches that cup's limit. Cups 1 and 5 are exclusive, split by cup
               // 3's level limit: cup 1 counts only below it and cup 5 only at or above it. A cup
               // missing from LimitLv gets limit 0, which every level passes.
               foreach(KeyValuePair<short, int> cupIdInfo in refreshedCupInfo.GetCupNoTable())
               {
                   int limitLv = 0;
                   CupManager.instance.LimitLv.TryGetValue(cupIdInfo.Key, out limitLv);
                   int limitLvT3 = 0;
                   CupManager.instance.LimitLv.TryGetValue(3, out limitLvT3);
                   int playerLevel = PlayerDataManager.instance.GetPlayerLevel();

                   if(cupIdInfo.Key == 1 && playerLevel >= limitLvT3)
                   {
                       continue;
                   }

                   if(cupIdInfo.Key == 5 && playerLevel < limitLvT3)
                   {
                       continue;
                   }

                   //new badge
                   if (playerLevel >= limitLv)
                   {
                       if (RankData.instance.IsCupButtonNew(cupIdInfo.Key, cupIdInfo.Value))
                       {
                           m_needCupNewBadge = true;
                       }
                   }
                }
            }

            // The callback runs on failure too, with 0 attendance, null rewards and the failing
            // result.
            OnComplete(dailyRewardCnt, obtainedRewards, result);
        });
    }

    /// <summary>
    /// Finishes startup after polling. On success it shows the attendance calendar and stamp
    /// animation when a reward was granted today, re-enables clicks, sets up the cup button, shows
    /// the middle panel, releases the previous menu and shows the board badge. On failure it opens
    /// a popup whose OK retries the poll, with clicks left disabled.
    /// </summary>
    void OnMainEventPolling(int dailyRewardCnt, game_item_info reward, int result)
    {
        if (1 == result)
        {
            if (dailyRewardCnt > 0 && reward != null)
            {
                InitDailyReward(dailyRewardCnt);

                // 보상 스탬프 및 정보 팝업
                int itemNo = 0;
                int itemCnt = 0;

                // As in InitDailyReward, the last item pair enumerated is the one announced.
                foreach (var itemInfo in reward.GetItemTable())
                {
                    itemNo = itemInfo.Key;
                    itemCnt = itemInfo.Value;
                }

                StartCoroutine(ShowDailyRewardStampAndPopup(itemNo, itemCnt));
            }

            enableClick = true;

            InitChallengeStatus();

            transform.Find("PanelMid").gameObject.SetActive(true);

            // The previous menu is destroyed only after polling succeeds, so a failed poll leaves
            // it loaded while the retry popup is open.
            LoadMenuManager.instance.DestroyBeforeMenu(atlasMain.name);

            if (GameManager.isNewArticle)
            {
                m_goBoardBtnBadge.SetActive(true);
            }
        }
        else
        {
            enableClick = false;

            string errorTitle = Localization.Localize("ERROR_POPUP_TITLE");
            string errorMessage = Localization.Localize("POPUP_MAIN_EVENT_POLLING_ERROR");

            this.popupUIManager.OpenSinglePopup(errorTitle, errorMessage, Localization.Localize("OK"), (int)DefinePopupUI.POPUP_TYPE.MAIN_EVENT_POLLING);
        }
    }

    /// <summary>
    /// Waits 1 s, plays the stamp prepared by InitDailyReward, waits another 1 s, then opens the
    /// reward popup naming the item and count. Car card numbers ending in 1 use the localized car
    /// name; any other valid card number uses GetExpName.
    /// </summary>
    IEnumerator ShowDailyRewardStampAndPopup(int itemNo, int itemCnt)
    {
        yield return new WaitForSeconds(1.0f);
        m_goDailyRewardStamp.SetActive(true);
        m_goDailyRewardStamp.GetComponent<TweenScale>().enabled = true;
        m_goDailyRewardStamp.GetComponent<TweenAlpha>().enabled = true;

        m_goDailyRewardStamp.GetComponent<TweenScale>().PlayForward();
        m_goDailyRewardStamp.GetComponent<TweenAlpha>().PlayForward();

        yield return new WaitForSeconds(1.0f);

        long cur = Common.Util.GetCurTime() + Common.Util.timeGap;

        string title = string.Format(Localization.Localize("ATTENDENCE_TITLE"), Common.Util.TimeFormatStringMonth(cur));
        string msg = string.Empty;
        string itemName = string.Empty;

        switch (itemNo)
        {
            case (int)ItemId.COIN:
                // Unlike the other items, the coin name is a fixed English word, not a
                // localization key.
                itemName = "Coin";
                break;

            case (int)ItemId.GEM:
                itemName = Localization.Localize("GOODS_NAME_GEM");
                break;

            case (int)ItemId.CARD:
                itemName = Localization.Localize("GOODS_NAME_CLOVER");
                break;

            case (int)ItemId.GASOLIN:
                itemName = Localization.Localize("GOODS_NAME_GASOLINE");
                break;

            case (int)ItemId.EVENT_COUPON:
                itemName = Localization.Localize("GOODS_NAME_COUPON");
                break;

            default:
                if (GarageDataManager.instance.IsValidCarCard((short)itemNo))
                {
                    if (itemNo % 10 == 1)
                    {
                        itemName = Localization.Localize(GarageDataManager.GetCarName((short)itemNo));
                    }
                    else
                    {
                        itemName = GarageDataManager.GetExpName((short)itemNo);
                    }
                }

                break;
        }

        msg = string.Format(Localization.Localize("MAIN_DAILY_POPUP_DETAIL"), itemName, itemCnt.ToString());

        m_lbDailyRewardPopupTitle.text = title;
        m_lbDailyRewardPopupDesc.text = msg;
        m_goDailyRewardPopup.SetActive(true);
    }

    /// <summary>
    /// Closing the reward popup refreshes the money labels, because the poll has already replaced
    /// the player's money with the post-reward amounts.
    /// </summary>
    public void OnDailyRewardPopupButton()
    {
        RefreshPlayerInfo();
        m_goDailyRewardPopup.SetActive(false);
    }

    /// <summary>
    /// Fades in indicators "1" to "6" over 0.5 s by adding a new TweenAlpha to each on every call.
    /// </summary>
    void RankTween()
    {
        for (int i = 0; i < 6; ++i)
        {
            GameObject goRank = goRankIndicatorList.transform.Find((i + 1).ToString()).gameObject;

            TweenAlpha tweenAlpha = goRank.AddComponent<TweenAlpha>();

            tweenAlpha.from = 0;
            tweenAlpha.to = 1;
            tweenAlpha.duration = 0.5f;

            tweenAlpha.PlayForward();
        }
    }

    /// <summary>
    /// Places the six racers on the league track and sets up their tweens. Each racer's league
    /// points are scaled to a track value, which sets the car's y position, x offset within its
    /// lane and scale. The player always uses Car_04 and indicator 4, and the other racers fill
    /// lanes 1, 2, 3, 5 and 6 in ascending player id order. Rank digits are prepared hidden for
    /// StartShowRankNumber.
    /// </summary>
    void CarTween()
    {
        SortedDictionary<long, player_league_rank_info> dicLeagueRank = new SortedDictionary<long, player_league_rank_info>();

        // Maps rank to player id: slot k - 1 holds the id of the racer in rank k.
        long[] playerIdArray = new long[6] { 0, 0, 0, 0, 0, 0 };

        int index = 1;

        string number = string.Empty;
        bool isFirstTime = true;
        int rotationNum = 0;
        // Progress 1 and 2 scale points against six per race played, so point = points ×
        // MAX_LEAGUE_POINT / (races × 6); any other progress divides by MAX_LEAGUE_POINT itself,
        // leaving point equal to the raw league points.
        if (LeagueManager.instance.LeagueProgress == 1)
        {
            rotationNum = LeagueManager.instance.leagueRaceInfo.Count * 6;
        }
        else if (LeagueManager.instance.LeagueProgress == 2)
        {
            rotationNum = LeagueManager.instance.leagueRaceInfo.Count * 6;
        }
        else
        {
            rotationNum = LeagueManager.MAX_LEAGUE_POINT;
        }

        foreach (KeyValuePair<short, player_league_rank_info> info in LeagueManager.instance.league_rank_table.GetLeagueRankTable())
        {
            uint high = (uint)info.Value.GetPropTable(213);
            uint low = (uint)info.Value.GetPropTable(212);
            // Joins the two 32-bit halves into one id: high 1 and low 5 give 4294967301, matching
            // AuthConnector.playerID for the player's own entry.
            long tempPlayerID = (long)high << 32 | (long)low;

            playerIdArray[info.Key - 1] = tempPlayerID;

            dicLeagueRank.Add(tempPlayerID, info.Value);

            // In a running league, RankData is asked whether each racer's points changed since
            // last shown; a change marks the run as first-time, which selects the delayed,
            // full-length tween.
            if (LeagueManager.instance.LeagueProgress == 1)
            {
                int leagueId = LeagueManager.instance.leagueInfo.GetPropTable(306);
                int classNo = LeagueManager.instance.classNo;
                int leaguePoint = (int)info.Value.GetPropTable(405);
                long matchingID = tempPlayerID;

                if (RankData.instance.IsPointChangedForMain(leagueId, classNo, matchingID, leaguePoint))
                {
                    isFirstTime = true;
                }
            }
        }

        // The sorted dictionary orders racers by player id, not by rank, so lane order below
        // follows ids, and rank is recovered from playerIdArray.
        foreach (KeyValuePair<long, player_league_rank_info> info in dicLeagueRank)
        {
            uint high = (uint)info.Value.GetPropTable(213);
            uint low = (uint)info.Value.GetPropTable(212);
            long tempPlayerID = (long)high << 32 | (long)low;

            bool isMe = (tempPlayerID == AuthConnector.playerID);
            int rank = 0;

            for (int i = 0; i < 6; ++i)
            {
                if (playerIdArray[i] == tempPlayerID)
                {
                    rank = i + 1;
                }
            }

            int nameNumber = info.Value.GetPropTable(361);
            float point = info.Value.GetPropTable(405) * LeagueManager.MAX_LEAGUE_POINT / rotationNum;
            float newPoint = 0f;
            long matchingID = tempPlayerID;
            int npcRank = rank;
            int leaguePoint = (int)point;
            int tempScore = 0;
            int tempRank = 0;

            if (LeagueManager.instance.LeagueProgress == 1)
            {
                int leagueId = LeagueManager.instance.leagueInfo.GetPropTable(306);
                int classNo = LeagueManager.instance.classNo;

                // RankData stores each racer's shown rank for the next visit and returns the
                // previous values; with isFirstTime cleared, tempRank becomes the start point of
                // the tween.
                RankData.instance.LeagueRankForMain(leagueId, classNo, matchingID, npcRank, leaguePoint, out tempScore, out tempRank);
                RankData.instance.SerializeLeagueRankForMain();
            }
            else if (LeagueManager.instance.LeagueProgress == 2)
            {
                RankData.instance.AmateurLeagueRankForMain(matchingID, leaguePoint, out tempRank);
                RankData.instance.SerializeAmateurLeagueRankForMain();
            }

            // With isFirstTime every car starts from track value 0 and drives to its points;
            // otherwise it starts from the value RankData returned.
            if (isFirstTime)
            {
                newPoint = 0;
            }
            else
            {
                newPoint = tempRank;
            }

            float new_Position = 0f;
            float new_Position2 = 0f;
            // The y coordinate falls about 11.17 per point from 179: point 0 gives 179 and point
            // 12 gives 45. Scale grows geometrically from 0.194 by 1.070718 per point (x) and from
            // 0.14 by 1.08537 per point (y).
            float new_Angle = -11.16667f * point + 179;
            float new_Angle2 = -11.16667f * newPoint + 179;
            float new_Scale = 0.194f * Mathf.Pow(1.070718f, point);
            float new_Scale2 = 0.194f * Mathf.Pow(1.070718f, newPoint);
            float new_Scale_y = 0.14f * Mathf.Pow(1.08537f, point);
            float new_Scale_y2 = 0.14f * Mathf.Pow(1.08537f, newPoint);
            // Drive time is point / 24 seconds, so 12 points take 0.5 s.
            float tweenDuration = 0.041666668f * point;


            if (isMe)
            {
                number = "Car_04";
                // The player's lane maps y to x as (271.125 - y) × 32 / 268; at y 179 this gives x
                // 11.
                new_Position = ((271.125f - new_Angle) * 32f) / 268f;
                new_Position2 = ((271.125f - new_Angle2) * 32f) / 268f;
                // The car is first placed at its start pose, then both tweens are given start and
                // end poses; a zero duration in the non-first case makes them jump straight to the
                // target.
                goCarList.transform.Find(number).transform.localScale = new Vector3(new_Scale2, new_Scale_y2, 1f);
                goCarList.transform.Find(number).transform.localPosition = new Vector3(new_Position2, new_Angle2, 0);
                goCarList.transform.Find(number).GetComponent<TweenPosition>().from = new Vector3(new_Position2, new_Angle2, 0);
                goCarList.transform.Find(number).GetComponent<TweenScale>().from = new Vector3(new_Scale2, new_Scale_y2, 1f);
                goCarList.transform.Find(number).GetComponent<TweenPosition>().to = new Vector3(new_Position, new_Angle, 0);
                goCarList.transform.Find(number).GetComponent<TweenScale>().to = new Vector3(new_Scale, new_Scale_y, 1f);

                if (isFirstTime)
                {
                    //숫자가 올라가기 시작할때 TweenOn
                    goCarList.transform.Find(number).GetComponent<TweenPosition>().delay = 1.0f;
                    goCarList.transform.Find(number).GetComponent<TweenScale>().delay = 1.0f;
                    goCarList.transform.Find(number).GetComponent<TweenPosition>().duration = tweenDuration;
                    goCarList.transform.Find(number).GetComponent<TweenScale>().duration = tweenDuration;
                }
                else
                {
                    goCarList.transform.Find(number).GetComponent<TweenPosition>().duration = 0f;
                    goCarList.transform.Find(number).GetComponent<TweenScale>().duration = 0f;
                }
                // Racers without a race time get an empty rank sprite, which makes
                // StartShowRankNumber skip their digit.
                if (Common.Util.IsEmptyRaceTime(nameNumber))
                {
                    goRankIndicatorList.transform.Find("4").transform.Find("FG").GetComponent<UISprite>().spriteName = string.Empty;
                    goRankNumList[4] = goRankIndicatorList.transform.Find("4").transform.Find("FG").gameObject;
                    goRankIndicatorList.transform.Find("4").transform.Find("FG").gameObject.SetActive(false);
                    goRankIndicatorList.transform.Find("4").transform.Find("BG").gameObject.SetActive(false);
                }
                else
                {
                    // The rank digit sprite name encodes the rank, for example "ranking_03_01" for
                    // third place; the player's digit is tinted orange and the opponents' green.
                    goRankIndicatorList.transform.Find("4").transform.Find("FG").GetComponent<UISprite>().spriteName = "ranking_0" + rank.ToString() + "_01";
                    goRankIndicatorList.transform.Find("4").transform.Find("FG").GetComponent<UISprite>().color = new Color(1f, 0.31764707f, 0.07450981f);
                    goRankIndicatorList.transform.Find("4").transform.Find("FG").gameObject.SetActive(false);
                    goRankNumList[4] = goRankIndicatorList.transform.Find("4").transform.Find("FG").gameObject;
                    goRankIndicatorList.transform.Find("4").transform.Find("BG").gameObject.SetActive(true);
                }
            }
            else
            {
                // Each opponent lane has its own linear x(y) mapping; for lane 1 at y 179 the x is
                // (179 - 240.2) × 162 / 268, about -37.
                switch (index)
                {
                    case 1:
                        new_Position = ((new_Angle - 240.2f) * 162f) / 268f;
                        new_Position2 = ((new_Angle2 - 240.2f) * 162f) / 268f;
                        break;

                    case 2:
                        new_Position = ((new_Angle - 236.02127f) * 94f) / 268f;
                        new_Position2 = ((new_Angle2 - 236.02127f) * 94f) / 268f;
                        break;

                    case 3:
                        new_Position = ((new_Angle - 222.2258f) * 31f) / 268f;
                        new_Position2 = ((new_Angle2 - 222.2258f) * 31f) / 268f;
                        break;
                    // Lane 4 belongs to the player, so the fourth opponent is moved to lane 5 and
                    // uses lane 5's mapping; the shared increment below then moves the last
                    // opponent to lane 6.
                    case 4:
                        index += 1;
                        new_Position = ((254.375f - new_Angle) * 96f) / 268f;
                        new_Position2 = ((254.375f - new_Angle2) * 96f) / 268f;
                        break;
                    case 5:
                        new_Position = ((254.375f - new_Angle) * 96f) / 268f;
                        new_Position2 = ((254.375f - new_Angle2) * 96f) / 268f;
                        break;

                    case 6:
                        new_Position = ((249.35f - new_Angle) * 160f) / 268f;
                        new_Position2 = ((249.35f - new_Angle2) * 160f) / 268f;
                        break;

                    default:
                        break;
                }

                number = "Car_0" + index.ToString();
                goCarList.transform.Find(number).transform.localScale = new Vector3(new_Scale2, new_Scale_y2, 1f);
                goCarList.transform.Find(number).transform.localPosition = new Vector3(new_Position2, new_Angle2, 0);
                goCarList.transform.Find(number).GetComponent<TweenPosition>().from = new Vector3(new_Position2, new_Angle2, 0);
                goCarList.transform.Find(number).GetComponent<TweenScale>().from = new Vector3(new_Scale2, new_Scale_y2, 1f);
                goCarList.transform.Find(number).GetComponent<TweenPosition>().to = new Vector3(new_Position, new_Angle, 0);
                goCarList.transform.Find(number).GetComponent<TweenScale>().to = new Vector3(new_Scale, new_Scale_y, 1f);
                if (isFirstTime)
                {
                    goCarList.transform.Find(number).GetComponent<TweenPosition>().delay = 1.0f;
                    goCarList.transform.Find(number).GetComponent<TweenScale>().delay = 1.0f;
                    goCarList.transform.Find(number).GetComponent<TweenPosition>().duration = tweenDuration;
                    goCarList.transform.Find(number).GetComponent<TweenScale>().duration = tweenDuration;
                }
                else
                {
                    goCarList.transform.Find(number).GetComponent<TweenPosition>().duration = 0.0f;
                    goCarList.transform.Find(number).GetComponent<TweenScale>().duration = 0.0f;
                }

                if (Common.Util.IsEmptyRaceTime(nameNumber))
                {
                    goRankIndicatorList.transform.Find(index.ToString()).transform.Find("FG").GetComponent<UISprite>().spriteName = string.Empty;
                    goRankNumList[index] = goRankIndicatorList.transform.Find(index.ToString()).transform.Find("FG").gameObject;
                    goRankIndicatorList.transform.Find(index.ToString()).transform.Find("FG").gameObject.SetActive(false);
                    goRankIndicatorList.transform.Find(index.ToString()).transform.Find("BG").gameObject.SetActive(false);
                }
                else
                {
                    goRankIndicatorList.transform.Find(index.ToString()).transform.Find("FG").GetComponent<UISprite>().spriteName = "ranking_0" + rank.ToString() + "_01";
                    goRankIndicatorList.transform.Find(index.ToString()).transform.Find("FG").GetComponent<UISprite>().color = new Color(0.1764706f, 1f, 0.6f);
                    goRankNumList[index] = goRankIndicatorList.transform.Find(index.ToString()).transform.Find("FG").gameObject;
                    goRankIndicatorList.transform.Find(index.ToString()).transform.Find("FG").gameObject.SetActive(false);
                    goRankIndicatorList.transform.Find(index.ToString()).transform.Find("BG").gameObject.SetActive(true);
                }

                index += 1;
            }
        }

        // The indicator list is shown but its slide tween stays disabled until StartShowRankNumber
        // enables it.
        goRankIndicatorList.gameObject.SetActive(true);
        goRankIndicatorList.gameObject.GetComponent<TweenPosition>().enabled = false;

        if (isFirstTime)
        {
            OnCarTweenPosFinished(1.8f);
        }
        else
        {
            OnCarTweenPosFinished(0.0f);
        }
    }

    /// <summary>
    /// Fills the header labels once at startup from the cached player manager; later money changes
    /// go through RefreshPlayerInfo.
    /// </summary>
    void InitPlayerValue()
    {
        labelPlayerLv.text = string.Format("{0:n0}",  playerMgrInstance.GetPlayerLevel());
        labelPlayerGem.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerStar());
        labelPlayerCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
        sliderPlayerExp.value = playerMgrInstance.GetPlayerExpSlider();

        labelPlayerName.text = DataManager.instance.playerNickName;
    }

    // 협동미션 버튼을 클릭하였을때
    public void onCooperationButtonClicked()
    {
        if (!enableClick)
            return;

        enableClick = false;

        StartCoroutine(CoMissionButtonEffect());
    }

    IEnumerator CoMissionButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);

        // Sets the clan mission screen to open on its finished-mission view, as the inline comment
        // lists the values.
        StageManager.instance.clanMissionNo = 0; // 돌아가는 화면에서의 타입이다. 0 : finishedClanMission, 1 : ongoingClanMission

        StartCoroutine(LoadUI("UIClanMission", "ClanMission"));
    }

    // 미션 버튼을 클릭하였을때
    public void onMissionButtonClicked()
    {
        if (!enableClick)
            return;

        enableClick = false;

        StartCoroutine(MissionButtonEffect());
    }

    IEnumerator MissionButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);

        StartCoroutine(LoadUI("UIMission", "Mission"));
    }

    // 개조 버튼을 클릭하였을때
    public void onGarageButtonClicked()
    {
        if (!enableClick)
            return;

        enableClick = false;

        StartCoroutine(GarageButtonEffect());
    }

    IEnumerator GarageButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);

        // The garage is told it was opened from the main menu and in garage mode before its UI
        // loads.
        GameManager.defaultPath = GameManager.DefaultPath.DEFAULT_PATH_MAIN;
        GameManager.isGarageMode = true;

        StartCoroutine(LoadUI("UIDualGarage", "DualGarage"));
    }

    // 리그 버튼을 클릭하였을때
    public void onLeagueGoButtonClicked()
    {
        if (!enableClick)
            return;

        enableClick = false;

        if (LeagueManager.instance.LeagueProgress == 0)
        {
            popupUIManager.OpenChoosePopup(Localization.Localize("TITLE_LEAGUE"), Localization.Localize("MUI_LEAGUEJOIN_AMA"),Localization.Localize("CANCEL"), Localization.Localize("OK"), (int)DefinePopupUI.POPUP_TYPE.LEAGUE_JOIN_REQUEST);
            return;
        }

        StartCoroutine(LeagueButtonEffect());
    }

    IEnumerator LeagueButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);

        // Progress 1 loads the main league asset; every other progress, including 0 after joining,
        // loads the amateur league asset.
        if (LeagueManager.instance.LeagueProgress == 1)
        {
            StartCoroutine(LoadUI("UILeague", "League"));
        }
        else
        {
            StartCoroutine(LoadUI("UILeague", "LeagueAmateur"));
        }
    }

    public void onCupButtonClicked()
    {
        if (!enableClick)
            return;

        enableClick = false;

        StartCoroutine(CupButtonEffect());
    }

    IEnumerator CupButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);

        StartCoroutine(LoadUI("UICup", "UIChallengeCup"));
    }

    // 크루 버튼을 클릭하였을때
    public void onCrewButtonClicked()
    {
        if (!enableClick)
            return;

        enableClick = false;

        StartCoroutine(CrewButtonEffect());
    }

    IEnumerator CrewButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);

        StartCoroutine(LoadUI("UICrewSystem", "CrewSystemMain"));
    }

    public void onAchievementButtonClicked()
    {
        if (!enableClick)
            return;

        enableClick = false;

        StartCoroutine(AchievementButtonEffect());
    }

    IEnumerator AchievementButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);

        StartCoroutine(LoadUI("UIAchievement", "Achievement"));
    }

    // 클랜 버튼을 클릭하였을때
    public void OnClanClick()
    {
        if (!enableClick)
            return;

        enableClick = false;

        StartCoroutine(ClanButtonEffect());
    }

    IEnumerator ClanButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);
        
        // A clan mission number of 0 or more selects the member screen, and a negative one the
        // non-member screen.
        if (max_clan_mission_no >= 0)
        {
            StartCoroutine(LoadUI("UIClan", "Clanner"));
        }
        else
        {
            StartCoroutine(LoadUI("UIClan", "NonClanner"));
        }
    }

    // 부품 버튼을 클릭하였을때
    public void onPartsButtonClicked()
    {
        if (!enableClick)
            return;

        enableClick = false;

        StartCoroutine(PartsButtonEffect());
    }

    IEnumerator PartsButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);

        GameManager.defaultPath = GameManager.DefaultPath.DEFAULT_PATH_MAIN;
        GameManager.purchasePathMode = GameManager.PurchasePath.PATH_MAIN;

        StartCoroutine(LoadUI("UIGacha", "Gacha"));
    }

    // 우편 버튼을 클릭하였을때
    public void onMessageButtonClicked()
    {
        if (!enableClick)
            return;

        enableClick = false;
        StartCoroutine(MessageButtonEffect());
    }

    IEnumerator MessageButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);

        GameManager.defaultPath = GameManager.DefaultPath.DEFAULT_PATH_MAIN;
        GameManager.purchasePathMode = GameManager.PurchasePath.PATH_MAIN;

        StartCoroutine(LoadUI("Message", "Message"));
    }

    /// <summary>
    /// Does not clear enableClick, because it only plays a sound and opens the login guide.
    /// </summary>
    public void OnGoogleLogInButtonClicked()
    {
        if (!enableClick)
            return;

        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.BASIC);

        GameManager.instance.ShowLogInGuidePage();
    }

    /// <summary>
    /// Clicks are re-enabled by the popup's left button, or stay off after the right button logs
    /// out.
    /// </summary>
    public void OnGoogleLogOutButtonClicked()
    {
        if (!enableClick)
            return;

        enableClick = false;

        popupUIManager.OpenChoosePopup(Localization.Localize("MAIN_ACCOUNT_LOGOUT_TITLE"), Localization.Localize("MAIN_ACCOUNT_LOGOUT"), Localization.Localize("CANCEL"), Localization.Localize("OK"), (int)DefinePopupUI.POPUP_TYPE.LOGOUT);
    }

    // 옵션 버튼을 클릭하였을때
    public void onOptionButtonClicked()
    {
        if (!enableClick)
            return;

        enableClick = false;

        StartCoroutine(OptionButtonEffect());
    }

    /// <summary>
    /// Closes the more-buttons group, finds the options object under the parent on first use, shows
    /// it and re-enables clicks; OnBackKey then ignores the back key while options are visible.
    /// </summary>
    IEnumerator OptionButtonEffect()
    {
        yield return new WaitForSeconds(0.1f);

        if (m_goMoreButtonGroup.activeSelf)
        {
            m_goMoreButtonGroup.SetActive(false);
        }

        GameManager.defaultPath = GameManager.DefaultPath.DEFAULT_PATH_MAIN;
        
        if (goOptions == null)
        {
            goOptions = transform.parent.Find("GameOptions").gameObject;
        }

        goOptions.SetActive(true);

        enableClick = true;
    }

    // 잠금 버튼 핸들러
    public void LockedButtonClicked(GameObject target)
    {
        if (!enableClick)
            return;

        enableClick = false;

        string buttonName = target.transform.parent.name;
        string headerMessage = string.Empty;
        string bodyMessage = string.Empty;


        if (buttonName.Equals("Co-Mission_lock"))
        {
            headerMessage = Localization.Localize("COMISSION_TITLE");
            bodyMessage = Localization.Localize("MSG_MAIN_CLANMISSIONCLS");
        }
        else if (buttonName.Equals("Cup_lock"))
        {
            headerMessage = Localization.Localize("TITLE_CHALLENGE_CUP");
            bodyMessage = Localization.Localize("MSG_MAIN_CUPCLS");
        }
        else if (buttonName.Equals("League_lock"))
        {
            headerMessage = Localization.Localize("TITLE_LEAGUE");
            bodyMessage = Localization.Localize("MSG_MAIN_LEAGUECLS");
        }
        else if (buttonName.Equals("Clan_lock"))
        {
            headerMessage = Localization.Localize("CLAN_CLAN");
            bodyMessage = Localization.Localize("MSG_MAIN_CLANCLS");
        }
        else
        {
            enableClick = true;
            return;
        }

        popupUIManager.OpenSinglePopup(headerMessage, bodyMessage, Localization.Localize("OK"), (int)DefinePopupUI.POPUP_TYPE.CHECK);
    }

    /// <summary>
    /// Loads a prefab from an asset bundle and attaches an instance under the camera object; a null
    /// result adds nothing.
    /// </summary>
    IEnumerator LoadOption(string bundleName, string assetName)
    {
        GameObject pref = null;

        yield return StartCoroutine(AssetBundleManager.instance.LoadPrefab<GameObject>(bundleName, assetName, (GameObject result) =>
        {
            pref = result;
        }));

        if (pref != null)
        {
            NGUITools.AddChild(goCamera, pref);
        }
    }

    /// <summary>
    /// Subscribes the back key, the four popup button events and the two shop events; it must stay
    /// paired with RemovePopupDelegate, which LoadUI, the error reload path and OnDestroy call.
    /// </summary>
    void AddPopupDelegate()
    {
        BackKeyEventHandler.instance.onBackKeyEvent += OnBackKey;

        this.popupUIManager.pushSinglePopupBtn += this.OnOkBtn;
        this.popupUIManager.pushPopupCloseBtn += this.OnCloseBtn;
        this.popupUIManager.pushChoosePopupLeftBtn += this.OnLeftBtn;
        this.popupUIManager.pushChoosePopupRightBtn += this.OnRightBtn;

        shopUIManager.shopBuyItemResult += RefreshPlayerInfo;
        shopUIManager.shopCloseButtnClicked += ShopCloseButtonClicked;
    }

    void OnDestroy()
    {
        RemovePopupDelegate();
    }

    /// <summary>
    /// May run more than once, through LoadUI and then OnDestroy, since removing a handler that is
    /// not subscribed does nothing for C# events.
    /// </summary>
    void RemovePopupDelegate()
    {
        BackKeyEventHandler.instance.onBackKeyEvent -= OnBackKey;

        this.popupUIManager.pushSinglePopupBtn -= this.OnOkBtn;
        this.popupUIManager.pushPopupCloseBtn -= this.OnCloseBtn;
        this.popupUIManager.pushChoosePopupLeftBtn -= this.OnLeftBtn;
        this.popupUIManager.pushChoosePopupRightBtn -= this.OnRightBtn;

        shopUIManager.shopBuyItemResult -= RefreshPlayerInfo;
        shopUIManager.shopCloseButtnClicked -= ShopCloseButtonClicked;
    }

    public void OnCloseBtn(int popupType)
    {
        enableClick = true;
    }

    /// <summary>
    /// Popup OK handler, dispatched by popup type. An error popup from ShowErrorResult reloads the
    /// main menu, unsubscribes this screen, destroys it and unloads the atlas texture. A failed
    /// event poll retries the poll and keeps clicks off until it answers. Other types re-enable
    /// clicks, and the gem shop type also refreshes the money labels.
    /// </summary>
    public void OnOkBtn(int popupType)
    {
        if (popupType == (int)DefinePopupUI.POPUP_TYPE.SHOW_ERROR) // 무조건 메인으로
        {
            MainMenuManager mainMenuManager = GameObject.Find("UI Root").GetComponent<MainMenuManager>();
            mainMenuManager.OnMainReloading();

            RemovePopupDelegate();

            NGUITools.Destroy(gameObject);
            Resources.UnloadAsset(atlasMain.spriteMaterial.mainTexture);

            atlasMain.spriteMaterial.mainTexture = null;
            Resources.UnloadUnusedAssets();
            return;
        }
        else if (popupType == (int)DefinePopupUI.POPUP_TYPE.GEM_SHOP)
        {
            labelPlayerGem.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerStar());
            labelPlayerCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
        }
        else if (popupType == (int)DefinePopupUI.POPUP_TYPE.MAIN_EVENT_POLLING)
        {
            RequestMainEventPolling(OnMainEventPolling); //재시도
            return;
        }

        enableClick = true;
    }

    public void OnLeftBtn(int popupType)
    {
        enableClick = true;
    }

    /// <summary>
    /// Right button of the choose popups: logout, league join and quit each act without re-enabling
    /// clicks, and other types re-enable them.
    /// </summary>
    public void OnRightBtn(int popupType)
    {
        if (popupType == (int)DefinePopupUI.POPUP_TYPE.LOGOUT)
        {
            enableClick = false;
            CalreLorPlugin.Logout();
        }
        else if (popupType == (int)DefinePopupUI.POPUP_TYPE.LEAGUE_JOIN_REQUEST)
        {
            StartCoroutine(LeagueButtonEffect());
        }
        else if (popupType == (int)DefinePopupUI.POPUP_TYPE.QUIT_APPLICATION)
        {
            Application.Quit();
        }
        else
        {
            enableClick = true;
        }
    }

    /// <summary>
    /// isBack selects the SHOW_ERROR type, whose OK reloads the main menu; otherwise the CHECK type
    /// only re-enables clicks through OnOkBtn. The result code is inserted into the ERROR_CODE
    /// text.
    /// </summary>
    public void ShowErrorResult(int resultCode, bool isBack)
    {
        string errorTitle = Localization.Localize("ERROR_POPUP_TITLE");
        string errorMessage = string.Format(Localization.Localize("ERROR_CODE"), resultCode);

        if (isBack)
        {
            popupUIManager.OpenSinglePopup(errorTitle, errorMessage, Localization.Localize("OK"), (int)DefinePopupUI.POPUP_TYPE.SHOW_ERROR);
        }
        else
        {
            popupUIManager.OpenSinglePopup(errorTitle, errorMessage, Localization.Localize("OK"), (int)DefinePopupUI.POPUP_TYPE.CHECK);
        }
    }

    /// <summary>
    /// Loads the target menu with this object and atlas passed to the loader, then unsubscribes
    /// this screen so it no longer handles the back key or popup events.
    /// </summary>
    IEnumerator LoadUI(string bundleName, string assetName)
    {
        yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasMain));
        RemovePopupDelegate();
    }

    // Google board
    public void ShowArticlePage()
    {
        if (!enableClick)
            return;

        enableClick = false;

        StartCoroutine(BoardButtonClickEffect());
    }

    /// <summary>
    /// Clears the new-article flag and badge before opening the board page.
    /// </summary>
    IEnumerator BoardButtonClickEffect()
    {
        yield return new WaitForSeconds(0.1f);

        GameManager.isNewArticle = false;
        m_goBoardBtnBadge.SetActive(false);
        CalreLorPlugin.ShowArticlePage(0);

        enableClick = true;
    }

    public void ShowCollection()
    {
        if (!enableClick)
            return;

        enableClick = false;

        StartCoroutine(CollectionButtonClickEffect());
    }

    IEnumerator CollectionButtonClickEffect()
    {
        yield return new WaitForSeconds(0.1f);

        StartCoroutine(LoadUI("UICarCollection", "CarCollection"));
    }

    /// <summary>
    /// Toggles the more-buttons group without disabling clicks.
    /// </summary>
    public void OnMoreButtonClicked()
    {
        if (!enableClick)
            return;

        if (m_goMoreButtonGroup.activeSelf)
        {
            m_goMoreButtonGroup.SetActive(false);
        }
        else
        {
            m_goMoreButtonGroup.SetActive(true);
        }
    }

    public void OnFriendButtonClicked()
    {
        if (!enableClick)
            return;

        enableClick = false;
        
        if (m_goMoreButtonGroup.activeSelf)
        {
            m_goMoreButtonGroup.SetActive(false);
        }

        enableClick = true;
    }

    /// <summary>
    /// Opens the coupon popup with a fresh description and four empty input fields.
    /// </summary>
    public void OnEventCodeButtonClicked()
    {
        if (!enableClick)
            return;

        if (m_goMoreButtonGroup.activeSelf)
        {
            m_goMoreButtonGroup.SetActive(false);
        }

        m_lbEventDesc.text = Localization.Localize("EVENT_CODE_DESC");

        m_ipCodeInput_1.value = string.Empty;
        m_ipCodeInput_2.value = string.Empty;
        m_ipCodeInput_3.value = string.Empty;
        m_ipCodeInput_4.value = string.Empty;

        m_plEventCodePopup.gameObject.SetActive(true);
    }

    /// <summary>
    /// Submits the coupon. Success closes the input popup and shows a confirmation, whose OK
    /// re-enables clicks through OnOkBtn. Known failure codes put an explanation in the description
    /// label and keep the popup open; any other code leaves the loading text shown.
    /// </summary>
    public void OnEventCodeOkButtonClicked()
    {
        if (!enableClick)
            return;

        m_lbEventDesc.text = Localization.Localize("LOADING");
        enableClick = false;

        RequestEventCode((int result) => 
        {
            enableClick = true;

            if (result == 1)
            {
                enableClick = false;

                string message = Localization.Localize("EVENT_CODE_SUCCESS");
                popupUIManager.OpenSinglePopup(Localization.Localize("EVENT_CODE"), message,Localization.Localize("OK"), (int)DefinePopupUI.POPUP_TYPE.NONE);
                m_plEventCodePopup.gameObject.SetActive(false);
            }
            else if (result == 23702) // destroy by finished event end date. (set by server admin)
            {
                m_lbEventDesc.text = Localization.Localize("EVENT_CODE_ERROR_EXPIRED");
            }
            else if (result == 23704) // already gain reward by this event
            {
                m_lbEventDesc.text = Localization.Localize("EVENT_CODE_ERROR_ALREADY_USED");
            }
            else if (result == 23701) // no exists event coupon code
            {
                m_lbEventDesc.text = Localization.Localize("EVENT_CODE_ERROR_NOT_EXISTS");
            }
            else if (result == 23703) // already used
            {
                m_lbEventDesc.text = Localization.Localize("EVENT_CODE_ERROR_ALREADY_TAKED");
            }
            else if (result == 23705) // already gain reward max
            {
                m_lbEventDesc.text = Localization.Localize("EVENT_CODE_ERROR_REACH_MAX_CNT");
            }
        });
    }

    public void OnEventCloseButtonClicked()
    {
        if (!enableClick)
            return;

        m_plEventCodePopup.gameObject.SetActive(false);
    }

    /// <summary>
    /// The four inputs are joined with dashes, so "1111", "2222", "3333" and "4444" are sent as
    /// "1111-2222-3333-4444", together with the current money info.
    /// </summary>
    void RequestEventCode(System.Action<int> OnComplete)
    {
        NetSender<gc_ls_player_coupon_code_req, gc_ls_player_coupon_code_ans> sender
            = new NetSender<gc_ls_player_coupon_code_req, gc_ls_player_coupon_code_ans>();

        string eventCode = m_ipCodeInput_1.value + "-" + m_ipCodeInput_2.value + "-"
                                                    + m_ipCodeInput_3.value + "-" + m_ipCodeInput_4.value;

        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.GetReq().SetTextTable(847, eventCode);
        
        sender.Send((gc_ls_player_coupon_code_ans answer) =>
            {
                int result = answer.GetResult();
                OnComplete(result);
            });        
    }
}
