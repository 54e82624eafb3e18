/*
 * Drives the mission map screen: it loads the mission atlas texture, requests the special mission
 * table, and the response callback sets up the map. That callback works out the player's highest
 * stage, the stage to highlight and the map area to show, then tweens the map texture to that
 * area. When a tween ends, the matching OnEnlargeArea handler draws one icon per stage, places the
 * pulsing circle and, after one second, plays the open animation for StageManager.newStageNo. A
 * stage click runs a server open request and then a stage info request before LoadUI swaps
 * screens. The clickEnable flag is shared by every input handler and stays false while a request,
 * animation or popup is pending.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using tellalix.protocol;

using WrtSoundEffect;

public class UIMission : MonoBehaviour
{
    /// <summary>
    /// Large map texture; the three area views are reached by tweening its position, not by
    /// swapping textures.
    /// </summary>
    public UITexture texMap;
    /// <summary>
    /// Pressed-state sprite that BackButtonEffect shows for 0.3 seconds before it leaves the
    /// screen.
    /// </summary>
    public UISprite m_spBackButtonPressed;
    /// <summary>
    /// Activated on every area tween and every area-end handler, so it is visible whenever an area
    /// is shown.
    /// </summary>
    public GameObject panelEnlargeTop;
    public GameObject panel;
    public GameObject goStageList;
    public GameObject goLeague;
    public GameObject goSpecialMission;
    public UISprite m_spSpecialMissionButtonPressed;
    public GameObject goStageArea1;
    public GameObject goStageArea2;
    public GameObject goStageArea3;
    public GameObject goCircle;
    /// <summary>
    /// Set at the end of the stage scan in OnRecieveSpecialMission. Stages above it draw locked,
    /// the equal stage draws as current, and lower stages draw as cleared. For example,
    /// playerMaxStageNo 7 with a nonzero cleared count gives 8.
    /// </summary>
    int enablePlayerMaxStageNo = 1; // Player 최대 오픈 스테이지
    GameObject panelPopup;
    public UIAtlas atlasMission;
    public UIAtlas atlasCommon;
    /// <summary>
    /// These four objects are the pressed images of the compass arrows; each Transition coroutine
    /// shows its own for 0.3 seconds.
    /// </summary>
    public GameObject m_goCompasPressed_1to2;
    public GameObject m_goCompasPressed_2to1;
    public GameObject m_goCompasPressed_2to3;
    public GameObject m_goCompasPressed_3to2;
    /// <summary>
    /// Prefab instanced under a stage icon by SetRankState, only for an achievement count of 1.
    /// </summary>
    public GameObject m_goSrankParticle;
    /// <summary>
    /// Holds the latest position tween started by a TransitionArea method.
    /// </summary>
    TweenPosition twPos;

    /// <summary>
    /// Read from the player stage table for the stage chosen as playerMaxStageNo; zero means that
    /// stage is not cleared yet, which keeps enablePlayerMaxStageNo equal to it.
    /// </summary>
    int playerMaxStageCompleteCount; // Max 스테이지 완료 카운트
    /// <summary>
    /// Highest stage key up to 500 that passes the state test in OnRecieveSpecialMission; 0 after
    /// the scan is replaced by stage 1.
    /// </summary>
    short playerMaxStageNo; // 플레이어 최대 스테이지
    PlayerDataManager playerMgrInstance;
    /// <summary>
    /// Being static, it is shared by every UIMission instance and is only looked up while it is
    /// still null.
    /// </summary>
    static ShopUIManager shopUIManager = null;
    
    /// <summary>
    /// Gate checked by every click and back handler; it is cleared before any request, transition
    /// popup or screen load and set again by popup callbacks, request failures or the end of the
    /// new-stage animation.
    /// </summary>
    bool clickEnable = false;

    /// <summary>
    /// Set from the clicked icon's name in OnStageClick and read by RequestPlayerStageOpen,
    /// OnStageOpen and the popup path. The variable of the same name inside OnRecieveSpecialMission
    /// is a separate local, so that method does not change this field.
    /// </summary>
    int targetStageNo;

    /// <summary>
    /// Animation played over a newly opened stage; its callbacks swap the icon sprite and end the
    /// open sequence.
    /// </summary>
    public NewStageOpenAnimationHandler aniNewStageNormal;

    /// <summary>
    /// Found in OnRecieveSpecialMission, so popups, error messages and RemovePopupDelegate need
    /// that callback to have run first.
    /// </summary>
    PopupUIManager popUiMgr;
    /// <summary>
    /// Display state of one icon. It chooses the sprite and label style, and only non-DISABLED
    /// icons receive a collider and click handler.
    /// </summary>
    enum stageState
    {
        DISABLED = 0,
        CURRENT,
        CLEARED
    };

    /// <summary>
    /// Duration for transitions the user triggers; the first area shown on entry uses 0.01 seconds
    /// instead so the map appears at once.
    /// </summary>
    float tweenDuration = 0.5f;


    // 스테이지 게임오브젝트 맵 지도 위치
    public static Dictionary<int, Vector2> stageAreaPos = new Dictionary<int, Vector2>()
    {
        // area 1
        {1, new Vector2(430, 130)},
        {2, new Vector2(299, -35)},
        {3, new Vector2(477, -85)},
        {4, new Vector2(268, -240)},
        {5, new Vector2(50, -111)},
        {6, new Vector2(100, 115)},
        {7, new Vector2(-135, 35)},
        {8, new Vector2(-170, -235)},
        {9, new Vector2(-370, -100)},
        {10, new Vector2(-390, 150)},
        // area 2
        {11, new Vector2(-190, -240)},
        {12, new Vector2(-440, -205)},
        {13, new Vector2(-430, 100)},
        {14, new Vector2(-185, 190)},
        {15, new Vector2(-195, -35)},
        {16, new Vector2(40, 60)},
        {17, new Vector2(330, 160)},
        {18, new Vector2(265, -30)},
        {19, new Vector2(95, -185)},
        {20, new Vector2(350, -200)},
        // area 3
        {21, new Vector2(-405, -190)},
        {22, new Vector2(-472, 78)},
        {23, new Vector2(-330, 185)},
        {24, new Vector2(-110, 160)},
        {25, new Vector2(165, 140)},
        {26, new Vector2(370, 55)},
        {27, new Vector2(225, -110)},
        {28, new Vector2(17, -50)},
        {29, new Vector2(-220, -80)},
        {30, new Vector2(-145, -260)},
        {31, new Vector2(440f, -14f)},
        {32, new Vector2(441, 161)},
    
        // 튜토리얼
        {101, new Vector2(430, 130)},
        {102, new Vector2(299, 16)},

        {501, new Vector2(-36, 75)},
        {502, new Vector2(-350, -101)},
        {503, new Vector2(-340, -108)},
        {504, new Vector2(301, -109)},
    };

    /// <summary>
    /// Stage to highlight. It starts as the server's current stage and OnRecieveSpecialMission may
    /// move it to the next stage; DrawCircle places the ring on it.
    /// </summary>
    int availableStageNo;

    #region TUTORIAL
    /// <summary>
    /// Tutorial overlay parts. tutorialObject is indexed at 0, 1, 2 and 4, so the array needs at
    /// least five entries; entry 2 also serves as the parent of the tutorial stage icons.
    /// </summary>
    public UIPanel     panelTutorial;
    public GameObject[] tutorialObject;
    public UILabel     labelTutorial;

    /// <summary>
    /// Localized text of the current tutorial step, written to labelTutorial in one assignment.
    /// </summary>
    string fullComment = string.Empty;
    /// <summary>
    /// True once the current step's text is shown; a second SkipTutorialComment call then moves to
    /// the next step.
    /// </summary>
    bool   mIsTutorialSkip;
    /// <summary>
    /// ShowTutorialComment only runs while this is true; it is cleared when a step starts and set
    /// once that step's text is shown.
    /// </summary>
    bool   mIsTutorialComplete;
    /// <summary>
    /// Once true, stage clicks pass the tutorial check in OnStageClick and ShowTutorialComment
    /// stops showing further steps.
    /// </summary>
    bool   mIsTutorialEnableKey;
    
    /// <summary>
    /// Dim layer behind the tutorial; SkipTutorialComment sets it almost transparent (0.01) on the
    /// first step of each pair and 0.7 on the second.
    /// </summary>
    public UISprite tutorialDimBG; 
    #endregion

    /// <summary>
    /// Waits for the mission atlas texture before asking for the special mission table, so the map
    /// built in OnRecieveSpecialMission always draws with a textured atlas.
    /// </summary>
    IEnumerator LoadAtlas()
    {
        yield return StartCoroutine(LoadAtalsTexture(atlasMission, "MissionAtlas"));

        StageManager.instance.RequestSpecialMissionTableInfo(OnRecieveSpecialMission);
    }

    /// <summary>
    /// Assigns the loaded texture to the atlas material inside the loader's callback; the yield
    /// finishes when the AssetBundleManager coroutine does.
    /// </summary>
    IEnumerator LoadAtalsTexture(UIAtlas atlas, string fileName)
    {

        yield return StartCoroutine(AssetBundleManager.instance.LoadAtlasTexture("UIAtlasTexture", fileName, delegate(Texture2D texture)
        {
            atlas.spriteMaterial.mainTexture = texture;
        }));
    }

    // Use this for initialization
    void Start()
    {
        // The whole screen setup starts from this coroutine; nothing is drawn until the special
        // mission response arrives.
        StartCoroutine(LoadAtlas());
    }

    /// <summary>
    /// Hardware back key handler hooked in AddPopupDelegate; it leaves for the main screen like
    /// OnBack but skips the pressed-button flash.
    /// </summary>
    void OnBackKey()
    {
        if (clickEnable == false)
            return;

        clickEnable = false;
        StartCoroutine(LoadUI("UIMain", "Main"));
    }

    /// <summary>
    /// Builds the screen once the special mission table arrives; result is not checked. It scans
    /// the player stages for the highest reached stage, picks the stage to highlight, derives
    /// enablePlayerMaxStageNo, chooses the map area and starts its tween, then sets up the tutorial
    /// overlay when the tutorial flag is 2 or 3.
    /// </summary>
    void OnRecieveSpecialMission(int result)
    {
        // Resets the special mission flag so the screen is treated as the normal map.
        StageManager.instance.isSpecialMission = false;
        panel.SetActive(true);

        // Panel-Popup must be a sibling under this object's parent; the delegates hooked next let
        // popup buttons call back into this screen.
        panelPopup = transform.parent.Find("Panel-Popup").gameObject;

        popUiMgr = panelPopup.GetComponent<PopupUIManager>();
        AddPopupDelegate();

        // Panel-Shop is found by a scene-wide search; its ShopUIManager is cached only on the
        // first instance.
        UIPanel panelShopUI = GameObject.Find("Panel-Shop").GetComponent<UIPanel>();
        if (shopUIManager == null)
        {
            shopUIManager = panelShopUI.GetComponent<ShopUIManager>();
        }
        Dictionary<short, player_stage_info> playerStageTable = StageManager.instance.player_stage_table.GetStageTable();
        // Keeps the highest key up to 500 whose stage state passes the test. With the tutorial
        // flag set, only stages in the default state count; otherwise only stages not in the
        // default state count. Example: normal stages 1 to 7 all non-default gives
        // playerMaxStageNo 7 and stage 7's cleared count.
        foreach (KeyValuePair<short, player_stage_info> playerStageInfo in playerStageTable)
        {
            if (playerStageInfo.Key > 500) // 통상 미션에 한해서 작동
                continue;

            game_stage_info stage_info = null;
            StageManager.instance.stage_table.GetStageTable(playerStageInfo.Key, out stage_info);
            // Every player stage key up to 500 is expected to exist in stage_table, since
            // GetPropTable is called on the result directly.
            int state = stage_info.GetPropTable(STAGE_INFO_PROP.STAGE_INFO_STATE);
            
            if(DataManager.instance.tutorial != 0)
            {
                if(state == (int)STAGE_STATE.STAGE_STATE_DEFAULT && playerStageInfo.Key > playerMaxStageNo)
                {
                    playerMaxStageNo = playerStageInfo.Key;
                    playerMaxStageCompleteCount = playerStageInfo.Value.GetPropTable(PLAYER_STAGE_PROP.PLAYER_STAGE_CURED_COUNT);
                }
            }
            else
            {
                if(state != (int)STAGE_STATE.STAGE_STATE_DEFAULT && playerStageInfo.Key > playerMaxStageNo)
                {
                    playerMaxStageNo = playerStageInfo.Key;
                    playerMaxStageCompleteCount = playerStageInfo.Value.GetPropTable(PLAYER_STAGE_PROP.PLAYER_STAGE_CURED_COUNT);
                }
            }
            
        }

        // The server's current stage. Zero or less skips the cleared-count and race-count lookups
        // below, leaving both counts at zero.
        availableStageNo = StageManager.instance.player_stage_current_table.GetPropTable(PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_CURRENT_NO);
        int availiableStageCompleteCount = 0;
        int availiableOpenMultiRaceCount = 0;
        player_stage_info availiablePlayerStageinfo = null;
        if (availableStageNo > 0)
        {
            if (playerStageTable.TryGetValue((short)availableStageNo, out availiablePlayerStageinfo))
            {
                availiableStageCompleteCount = availiablePlayerStageinfo.GetPropTable(PLAYER_STAGE_PROP.PLAYER_STAGE_CURED_COUNT);
            }


            
            // Adds up the remaining multi-race count over every entry in the current-stage table;
            // any nonzero total keeps the highlight on the current stage further down.
            foreach (KeyValuePair<short, player_stage_current_info> currentPlayerStageinfo in StageManager.instance.player_stage_current_table.GetStageCurrentTable())
            {
                int curruntRaceCount = currentPlayerStageinfo.Value.GetPropTable(PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_MULTI_RACE_COUNT);
                availiableOpenMultiRaceCount += curruntRaceCount;
            }
        }

        // Local only; it shadows the field and is used just to decide availableStageNo below.
        int targetStageNo = 0;

        // Next stage for each current stage. Any value below 30, including 0, maps to value + 1,
        // and 30 stays 30. The values 501 to 504 map to 9, 16, 26 and 32, and 101 maps to 102. For
        // example, current stage 7 gives 8. Values not listed here, such as 31, leave the target
        // at 0.
        if (availableStageNo < 30) // 마지막 스테이지가 아니라면 다음 스테이지를 개방해 놓는다.(클리어 해도 됨. 트리거일 뿐이다.)
        {
            targetStageNo = availableStageNo + 1;
        }
        else if (availableStageNo == 30)
        {
            targetStageNo = availableStageNo;
        }
        else if (availableStageNo == 501)
        {
            targetStageNo = 9;
        }
        else if (availableStageNo == 502)
        {
            targetStageNo = 16;
        }
        else if (availableStageNo == 503)
        {
            targetStageNo = 26;
        }
        else if (availableStageNo == 504)
        {
            targetStageNo = 32;
        }
        else if (availableStageNo == 101)
        {
            targetStageNo = 102;
        }
        else if (availableStageNo == 102)
        {
            // Leaving the second tutorial stage outside the tutorial restarts the normal track at
            // stage 1 with no progress counted.
            if(DataManager.instance.tutorial == 0)
            {
                targetStageNo = 1;
                playerMaxStageNo = 0;
                playerMaxStageCompleteCount = 0;
            }
        }

        // Shows the login guide only when the guide is enabled, the current stage has been cleared
        // exactly once and the target is 4, which happens when the current stage is 3.
        if (GameSettings.instance.isOpenLoginGuide && availiableStageCompleteCount == 1 && targetStageNo == 4)
        {
            GameManager.instance.ShowLogInGuidePage();
        }

        // Leftover multi-races keep the highlight where it is. Otherwise, if the target has no
        // player record, the highlight moves there only when the current stage is cleared; if the
        // target has a record that is not cleared, the highlight moves there and the cleared count
        // is reset. Example: current 5, cleared once, no record for 6 gives availableStageNo 6.
        if (availiableOpenMultiRaceCount > 0)
        {
        }
        //존재하지 않는 스테이지인 경우는 클리어 처리해서 다음 스테이지를 개방해둔다.
        else if (playerStageTable.TryGetValue((short)targetStageNo, out availiablePlayerStageinfo) == false )
        {
            if (availiableStageCompleteCount > 0)
            {
                availableStageNo = targetStageNo;
            }
        }
        else
        {
            //클리어 되지 않았다면 개방 요청을 묶는다.
            if (availiablePlayerStageinfo.GetPropTable(PLAYER_STAGE_PROP.PLAYER_STAGE_CURED_COUNT) == 0)
            {
                availableStageNo = targetStageNo;
                availiableStageCompleteCount = 0;
            }
        }

        //  플레이어가 클리어 한 스테이지가 없으면 알에서 시작
        if (playerMaxStageNo == 0)
        {
            // With nothing reached, stage 1 is treated as the player's top stage, and its cleared
            // count is used when a record exists.
            playerMaxStageNo = 1;

            if (playerStageTable.TryGetValue(playerMaxStageNo, out availiablePlayerStageinfo))
            {
                playerMaxStageCompleteCount = availiablePlayerStageinfo.GetPropTable(PLAYER_STAGE_PROP.PLAYER_STAGE_CURED_COUNT);
            }
        }

        // 열려 있는 스테이지
        if (playerMaxStageCompleteCount > 0) 
        {
            enablePlayerMaxStageNo = playerMaxStageNo + 1;
        }
        else
        {
            enablePlayerMaxStageNo = playerMaxStageNo;
        }

        //처음 처리
        if (playerMgrInstance == null)
        {
            playerMgrInstance = DataManager.instance.playerManager;
        }

        // && binds tighter than || inside each IsInArea check. If none matches, such as 0 or 31,
        // StageManager keeps the area it already held.
        if (IsInArea1(availableStageNo))
            StageManager.instance.MissionEnlargeStage = StageManager.MissionEnlargeState.Area1;
        else if (IsInArea2(availableStageNo))
            StageManager.instance.MissionEnlargeStage = StageManager.MissionEnlargeState.Area2;
        else if (IsInArea3(availableStageNo))
            StageManager.instance.MissionEnlargeStage = StageManager.MissionEnlargeState.Area3;
        
        // A pending new stage is cleared if the player already has a record for it, if it is a
        // tutorial stage, or if it is above 30. Otherwise it stays pending and clicks stay locked
        // until OnNewNormalStageTweenEnd.
        if (StageManager.instance.newStageNo > 0)   // 새로운 스테이지가 있을 경우
        {
            int tmpStateNo = StageManager.instance.newStageNo;
            player_stage_info player_stage_no = null;
            bool hasIndex = StageManager.instance.player_stage_table.GetStageTable((short)tmpStateNo, out player_stage_no);

            if (hasIndex == true) // 이미 인덱스가 있는 스테이지는 그냥 오픈 시킨다.
            {
                StageManager.instance.newStageNo = 0;
            }
            else if (tmpStateNo == 101 || tmpStateNo == 102 || tmpStateNo > 30 ) // 애초에 오지 말아야함.
            {
                StageManager.instance.newStageNo = 0;
            }
            else // Normal Stage 이어야 함.
            {
                clickEnable = false;
                // 스테이지 오픈 연출
            }
        }

        // The 0.01 second tween makes the first area appear almost at once; icons are drawn only
        // in the OnEnlargeArea handler when it finishes. A None area starts no tween, so no icons
        // or circle are drawn.
        switch (StageManager.instance.MissionEnlargeStage)
        {
            case StageManager.MissionEnlargeState.Area1:
                panelEnlargeTop.SetActive(true);
                TransitionArea1(0.01f);
                break;
            case StageManager.MissionEnlargeState.Area2:
                panelEnlargeTop.SetActive(true);
                TransitionArea2(0.01f);  
                break;
            case StageManager.MissionEnlargeState.Area3:
                panelEnlargeTop.SetActive(true);
                TransitionArea3(0.01f);
                break;
            
        }

        // Clicks are enabled here only when no stage-open animation is pending; otherwise
        // OnNewNormalStageTweenEnd enables them.
        if (StageManager.instance.newStageNo > 0) // 스테이지 개방시엔 아무행동도 하지 못하게 만든다.
        {
            
        }
        else
            clickEnable = true;
        // Frees the previous menu, passing this screen's atlas name.
        LoadMenuManager.instance.DestroyBeforeMenu(atlasMission.name);
        // The first-mission-enter event is sent only when the tutorial flag is 0.
        if (DataManager.instance.tutorial == 0 )
            PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_MISSION_ENTER);

        // TUTORIAL
        if (DataManager.instance.tutorial == 3)
        {
            // Tutorial Area Stage ///// 1면 2면중 2면을 클리어 한 Data입니다 ///////////////////////////////////////////////////////////////////////////////////
            NGUITools.SetActive(panelTutorial.gameObject, true);

            foreach (GameObject childObj in tutorialObject)
            {
                NGUITools.SetActive(childObj, false);
            }

            GameManager.tutorialIndex = 107;
            mIsTutorialEnableKey = false;
            mIsTutorialComplete = true;
            ShowTutorialComment();
        }
        else if (DataManager.instance.tutorial == 2)
        {
            // Tutorial Area Stage ///// 1면 2면중 1면을 클리어 한 Data입니다 ///////////////////////////////////////////////////////////////////////////////////
            NGUITools.SetActive(panelTutorial.gameObject, true);

            foreach (GameObject childObj in tutorialObject)
            {
                NGUITools.SetActive(childObj, false);
            }

            GameManager.tutorialIndex = 114;
            mIsTutorialEnableKey = false;
            mIsTutorialComplete = true;
            ShowTutorialComment();
        }

        
    }

    #region TUTORIAL
    /// <summary>
    /// Starts one tutorial step: it builds the localization key from the step index (107 gives
    /// "TUTODIAL_107"), clears the label and shows the full text 0.1 seconds later through
    /// LoadString. It returns at once when keys are already enabled or the previous step has not
    /// finished.
    /// </summary>
    public void ShowTutorialComment()
    {
        if (mIsTutorialEnableKey == true || mIsTutorialComplete == false) return;

        mIsTutorialComplete = false;
        mIsTutorialSkip = false;
        NGUITools.SetActive(tutorialObject[0], false);

        string comment_id = string.Format("TUTODIAL_{0}", GameManager.tutorialIndex);

        fullComment = Localization.Localize(comment_id);

        labelTutorial.text = string.Empty;

        // The first step of each pair also shows tutorialObject[2], which holds the tutorial stage
        // icons.
        switch(GameManager.tutorialIndex)
        {
            case 107:
            case 114:
                NGUITools.SetActive(tutorialObject[2], true);
                break;
        }

        Invoke("LoadString", 0.1f);

    }

    /// <summary>
    /// Runs from the delayed Invoke. It does nothing when the step was already skipped and
    /// completed; otherwise it shows the text and finishes the step through SkipTutorialComment.
    /// </summary>
    void LoadString()
    {
        if (mIsTutorialSkip == true && mIsTutorialComplete == true)
            return;

        labelTutorial.text = fullComment;
        SkipTutorialComment();
        
    }

    /// <summary>
    /// The first call for a step shows the full text and applies that step's effect. Steps 107 and
    /// 114 advance the index to 108 and 115; steps 108 and 115 dim the view to 0.7, enable stage
    /// clicks and show tutorialObject[1] or [4]. A second call schedules TutorialCommentComplete
    /// for 0.2 seconds later. Trace: step 107 shows, then the index becomes 108; the next call
    /// starts step 108, which turns on the key flag.
    /// </summary>
    public void SkipTutorialComment()
    {
        if (mIsTutorialSkip == false)
        {
            mIsTutorialSkip = true;
            // Cancels any pending LoadString so the text is not written a second time.
            CancelInvoke("LoadString");

            labelTutorial.text = fullComment;

            switch (GameManager.tutorialIndex)
            {
                case 107:
                case 114:
                    tutorialDimBG.alpha = 0.01f;
                    NGUITools.SetActive(tutorialObject[0], true);
                    GameManager.tutorialIndex++;
                    break;

                case 108: 
                    tutorialDimBG.alpha = 0.7f;
                    mIsTutorialEnableKey = true;
                    NGUITools.SetActive(tutorialObject[1], true);
                    break;

                case 115:
                    mIsTutorialEnableKey = true;
                    tutorialDimBG.alpha = 0.7f;
                    NGUITools.SetActive(tutorialObject[4], true);
                    break;
            }

            mIsTutorialComplete = true;
        }
        else
        {
            Invoke("TutorialCommentComplete", 0.2f);
        }
    }
    /// <summary>
    /// Starts the next step only when the current one has finished; the CancelInvoke drops any
    /// duplicate pending calls.
    /// </summary>
    void TutorialCommentComplete()
    {
        if (mIsTutorialComplete == false)
            return;

        CancelInvoke("TutorialCommentComplete");
        ShowTutorialComment();
    }
    #endregion

    /// <summary>
    /// The special mission button appears only when the table has entries and the tutorial flag is
    /// 0; only the area 3 handler calls this.
    /// </summary>
    void EnableSpecialMission()
    {
        if (StageManager.instance.specialMissionTable.GetMissionTable().Count > 0)
        {
            if (DataManager.instance.tutorial == 0)
                goSpecialMission.SetActive(true);
        }
    }

    /// <summary>
    /// Shows the new-area notice once: NewAreaOpen is reset so it is not shown again, and clicks
    /// stay locked until the popup's OK reaches OnPopOk.
    /// </summary>
    void OpenNewAreaPopUp()
    {
        string message = string.Empty;
        
        message = Localization.Localize("MUI_NEW_AREA_OPEN");

        popUiMgr.OpenSinglePopup(Localization.Localize("TITLE_MISSION"), message, Localization.Localize("OK"), (int)PopupUIManager.SinglePopupButtonCase.CASE_CLOSE);
        StageManager.instance.NewAreaOpen = StageManager.MissionEnlargeState.None;
        clickEnable = false;
    }

    void OpenRewardPopUp()
    {
        
    }

    #region MapArea
    /// <summary>
    /// Walks the whole stage table, not only stages 1 to 10; DrawStageInfo drops entries whose type
    /// it does not handle. In tutorial flags 2 and 3 only default-state stages are drawn, under
    /// tutorialObject[2]. Otherwise only stages above 10 in the OPEN state are skipped.
    /// </summary>
    void DrawStageArea1()
    {
        goStageArea1.SetActive(true);
        

        int stage_type;
        int stage_no;
        foreach (KeyValuePair<short, game_stage_info> stage_info in StageManager.instance.stage_table.GetStageTable())
        {
            stage_type = stage_info.Value.GetPropTable(STAGE_INFO_PROP.STAGE_INFO_STATE);
            stage_no = stage_info.Key;
            
            // 튜토리얼
            if( DataManager.instance.tutorial == 3 || DataManager.instance.tutorial == 2)
            {
                if (stage_type == (int)STAGE_STATE.STAGE_STATE_DEFAULT)
                {
                    DrawStageInfo(tutorialObject[2], stage_info, stage_type, stage_no);
                }
            }
            else
            {
                if(stage_no > 10 && stage_type == (int)STAGE_STATE.STAGE_STATE_OPEN) // 숨겨진 스테이지
                    continue;
                DrawStageInfo(goStageArea1, stage_info, stage_type, stage_no);
            }
        }
    }

    /// <summary>
    /// Skips only stages outside 11 to 20 that are in the OPEN state; every other entry in the
    /// table goes to DrawStageInfo.
    /// </summary>
    void DrawStageArea2()
    {
        goStageArea2.SetActive(true);

        int stage_type;
        int stage_no;
        foreach (KeyValuePair<short, game_stage_info> stage_info in StageManager.instance.stage_table.GetStageTable())
        {
            stage_type = stage_info.Value.GetPropTable(STAGE_INFO_PROP.STAGE_INFO_STATE);
            stage_no = stage_info.Key;

            if ((stage_no > 20 || stage_no < 11) && stage_type == (int)STAGE_STATE.STAGE_STATE_OPEN) // Hidden stage
                continue;

            DrawStageInfo(goStageArea2, stage_info, stage_type, stage_no);
        }
    }

    /// <summary>
    /// Same as area 2, with the range 21 to 30.
    /// </summary>
    void DrawStageArea3()
    {
        goStageArea3.SetActive(true);

        

        int stage_type;
        int stage_no;
        foreach (KeyValuePair<short, game_stage_info> stage_info in StageManager.instance.stage_table.GetStageTable())
        {
            stage_type = stage_info.Value.GetPropTable(STAGE_INFO_PROP.STAGE_INFO_STATE);
            stage_no = stage_info.Key;

            if ((stage_no > 30 || stage_no < 21) && stage_type == (int)STAGE_STATE.STAGE_STATE_OPEN) // Hidden stage
                continue;

            DrawStageInfo(goStageArea3, stage_info, stage_type, stage_no);
        }
    }

    /// <summary>
    /// Creates one icon under goStageArea. The child is named with the stage number, which
    /// OnStageClick parses and StageOpenSpriteChange looks up. Its sprite and label are named
    /// StageIcon and StageName for the later lookups. The state comes from enablePlayerMaxStageNo;
    /// with 8, stage 9 is DISABLED, 8 is CURRENT and 3 is CLEARED.
    /// </summary>
    void DrawStageInfo(GameObject goStageArea, KeyValuePair<short, game_stage_info> stage_info, int stage_type, int stage_no)
    {
        stageState state = stageState.DISABLED;
        GameObject goStage = NGUITools.AddChild(goStageArea);
        goStage.name = stage_info.Key.ToString();

        UISprite spStage = NGUITools.AddWidget<UISprite>(goStage);
        spStage.name = "StageIcon";

        UILabel label = NGUITools.AddWidget<UILabel>(goStage);
        label.name = "StageName";
        label.trueTypeFont = GameSettings.instance.defaultFont;
        label.overflowMethod = UILabel.Overflow.ResizeFreely;
        label.depth = 7;
        label.fontSize = 20;
        label.color = Color.black;

        // Any type other than 1 or 2, or type 2 outside the tutorial, returns here and leaves the
        // new child without a position, atlas or click handler.
        if (stage_type == 1) // 일반 스테이지이면
        {
            goStage.transform.localPosition = new Vector3(stageAreaPos[stage_no].x, stageAreaPos[stage_no].y, 0f);
            label.text = stage_no.ToString();

            if (enablePlayerMaxStageNo < stage_no)
            {
                state = stageState.DISABLED;
                label.gameObject.SetActive(false);
            }
            else if (enablePlayerMaxStageNo == stage_no)
            {
                state = stageState.CURRENT;
                label.color = ColorManager.color_5;
                label.fontSize = 35;
                label.gameObject.SetActive(true);
            }
            else
            {
                state = stageState.CLEARED;
                label.color = ColorManager.color_1;
                label.fontSize = 20;
                label.gameObject.SetActive(true);
            }
        }
        else if (stage_type == 2) // 튜토리얼이면
        {
            if(DataManager.instance.tutorial == 3 || DataManager.instance.tutorial == 2)
            {
                goStage.transform.localPosition = new Vector3(stageAreaPos[stage_no].x, stageAreaPos[stage_no].y, 0f);
                 if (stage_no == 101)
                     label.text = "A";
                 else if (stage_no == 102)
                     label.text = "B";
                
                // Tutorial flag 3 makes stage A (101) current and hides B; flag 2 shows A as
                // cleared and B as current.
                if(DataManager.instance.tutorial == 3)
                {
                    if(stage_no == 101)
                    {
                        state = stageState.CURRENT;
                        label.color = ColorManager.color_5;
                        label.fontSize = 35;
                        label.depth = 204;
                        label.gameObject.SetActive(true);
                    }
                    else
                    {
                        state = stageState.DISABLED;
                        label.gameObject.SetActive(false);
                    }
                }
                else if(DataManager.instance.tutorial == 2)
                {
                    if(stage_no == 101)
                    {
                        state = stageState.CLEARED;
                        label.color = ColorManager.color_1;
                        label.fontSize = 20;
                        label.gameObject.SetActive(true);
                    }
                    else
                    {
                        state = stageState.CURRENT;
                        label.color = ColorManager.color_5;
                        label.fontSize = 35;
                        label.depth = 204;
                        label.gameObject.SetActive(true);
                    }
                }
            }
            else
                return;
        }
        else
            return;

        // The DISABLED, CURRENT and CLEARED states map to the lock, unlock and clear sprites;
        // cleared labels move to the icon's corner at (-43, 35).
        spStage.atlas = atlasMission;
        if (state == stageState.DISABLED)
        {

            spStage.spriteName = "ms_map_lock";
            label.gameObject.SetActive(false);
        }
        else if (state == stageState.CURRENT)
        {
            spStage.spriteName = "ms_map_unlock";
            label.transform.localPosition = new Vector3(0f, 0f, 0f);
            label.gameObject.SetActive(true);
            // While a new stage is pending, the current icon is drawn locked with its label
            // hidden, so StageOpenSpriteChange can reveal it during the open animation.
            if (StageManager.instance.newStageNo > 0) // 새로운 스테이지가 있을 경우
            {
                spStage.spriteName = "ms_map_lock";
                label.gameObject.SetActive(false);
            }
        }
        else
        {
            spStage.spriteName = "ms_map_clear";
            label.transform.localPosition = new Vector3(-43f, 35f, 0f);
            label.gameObject.SetActive(true);
        }

        // A nonzero achievement count from the player's record adds the rank badge and dots;
        // stages with no record get neither.
        player_stage_info stage_no_info = null;
        StageManager.instance.player_stage_table.GetStageTable((short)stage_no, out stage_no_info);
        if (stage_no_info != null)
        {
            int achieveCount = stage_no_info.GetPropTable(PLAYER_STAGE_PROP.PLAYER_STAGE_ARCHIVMENT_COUNT);

            if (achieveCount > 0)
            {
                SetRankState(goStage, achieveCount, stage_info.Key);
            }
        }
        spStage.MakePixelPerfect();
        spStage.depth = 5;
        // The highlighted tutorial stage is raised to depth 203, and its label was set to 204
        // above.
        if(DataManager.instance.tutorial == 3 && stage_no == 101)
        {
            spStage.depth = 203;
        }
        else if(DataManager.instance.tutorial == 2 && stage_no == 102)
        {
            spStage.depth = 203;
        }

        // Only non-locked icons get a collider, click sound, press tint and a UIButtonMessage that
        // calls OnStageClick with the icon object.
        if (state != stageState.DISABLED)
        {
            NGUITools.AddWidgetCollider(goStage);

            UISoundEffectPlayer selectSound = NGUITools.AddMissingComponent<UISoundEffectPlayer>(goStage);
            selectSound.effectName = WrtSoundEffect.EffectName.BASIC;
            selectSound.ChangeClip(WrtSoundEffect.EffectName.BASIC);

            UIButtonMessage button = NGUITools.AddMissingComponent<UIButtonMessage>(goStage);
            button.target = gameObject;
            button.functionName = "OnStageClick";

            UIButton uiButton = NGUITools.AddMissingComponent<UIButton>(goStage);
            uiButton.tweenTarget = spStage.gameObject;
            uiButton.pressed = new Color(0.5f, 0.5f, 0.5f); 
            uiButton.hover = new Color(1f, 1f, 1f);
        }
    }

    #endregion

    /// <summary>
    /// Locks clicks and opens the reward notice; CASE_REWARD routes its button to OnPopOk, which
    /// unlocks them again.
    /// </summary>
    void OpenSpecialRewardBeforePopup(GameObject target)
    {
        clickEnable = false;
        UISoundEffectPlayer.PlayClip(EffectName.BASIC);

        string message = string.Format(Localization.Localize("MUI_SPECIAL_CAR_REWARD_BEFOR"), "2", "3", Localization.Localize("CAR_NAME_3051"));
        popUiMgr.OpenSinglePopup(Localization.Localize("MUI_SPECIAL_REWARD"), message, Localization.Localize("OK"),(int)PopupUIManager.SinglePopupButtonCase.CASE_REWARD);
    }

    /// <summary>
    /// Adds five dots along y = -39, at x from -37 to 39 in steps of 19, plus a rank badge. Counts
    /// 2 to 5 show 4, 3, 2 and 1 dots with badges ms_rank_1 to ms_rank_4. Count 1 hides all dots
    /// and the badge, swaps the icon to add_ms_map_clear_s and adds the particle. A count above 5
    /// leaves all five dots visible and the badge without a sprite name.
    /// </summary>
    void SetRankState(GameObject goStage, int achieveCount, int stageIndex)
    {
        UISprite spFailFlagPresetOneFirst = NGUITools.AddWidget<UISprite>(goStage);
        UISprite spFailFlagPresetOneSecond = NGUITools.AddWidget<UISprite>(goStage);
        UISprite spFailFlagPresetOneThird = NGUITools.AddWidget<UISprite>(goStage);
        UISprite spFailFlagPresetOneFourth = NGUITools.AddWidget<UISprite>(goStage);
        UISprite spFailFlagPresetOneFifth = NGUITools.AddWidget<UISprite>(goStage);
        UISprite spRank = NGUITools.AddWidget<UISprite>(goStage);
        spRank.name = "SpriteRank";
        spRank.atlas = atlasCommon;
        spFailFlagPresetOneFifth.atlas = spFailFlagPresetOneFourth.atlas = spFailFlagPresetOneThird.atlas = spFailFlagPresetOneSecond.atlas = spFailFlagPresetOneFirst.atlas = atlasMission;
        spFailFlagPresetOneFifth.spriteName = spFailFlagPresetOneFourth.spriteName = spFailFlagPresetOneThird.spriteName = spFailFlagPresetOneSecond.spriteName = spFailFlagPresetOneFirst.spriteName = "ms_map_clear_dot";
        spFailFlagPresetOneFifth.depth = spFailFlagPresetOneFourth.depth = spFailFlagPresetOneThird.depth = spFailFlagPresetOneSecond.depth = spFailFlagPresetOneFirst.depth = 7;
        spFailFlagPresetOneFirst.transform.localPosition = new Vector3(-37f, -39f, 0f);
        spFailFlagPresetOneSecond.transform.localPosition = new Vector3(-18f, -39f, 0f);
        spFailFlagPresetOneThird.transform.localPosition = new Vector3(1f, -39f, 0f);
        spFailFlagPresetOneFourth.transform.localPosition = new Vector3(20f, -39f, 0f);
        spFailFlagPresetOneFifth.transform.localPosition = new Vector3(39f, -39f, 0f);
        switch (achieveCount)
        {
            case 0:
                break;
            case 1:
                spFailFlagPresetOneFirst.gameObject.SetActive(false);
                spFailFlagPresetOneSecond.gameObject.SetActive(false);
                spFailFlagPresetOneThird.gameObject.SetActive(false);
                spFailFlagPresetOneFourth.gameObject.SetActive(false);
                spFailFlagPresetOneFifth.gameObject.SetActive(false);
                spRank.spriteName = "ms_rank_0";
                spRank.gameObject.SetActive(false);

                goStage.transform.Find("StageIcon").GetComponent<UISprite>().spriteName = "add_ms_map_clear_s";
                // Every RenderQueueModifier in the particle is pointed at the stage icon sprite.
                GameObject goSrankParticle = NGUITools.AddChild(goStage.transform.Find("StageIcon").gameObject, m_goSrankParticle);
                goSrankParticle.transform.localPosition = new Vector3(73.0f, 10.0f);
                goSrankParticle.GetComponent<RenderQueueModifier>().m_target = goStage.transform.Find("StageIcon").GetComponent<UISprite>();
                foreach (RenderQueueModifier renderQueueModifier in goSrankParticle.GetComponentsInChildren<RenderQueueModifier>())
                {
                    renderQueueModifier.m_target = goStage.transform.Find("StageIcon").GetComponent<UISprite>();
                }

                break;
            case 2:
                spFailFlagPresetOneFirst.gameObject.SetActive(true);
                spFailFlagPresetOneSecond.gameObject.SetActive(true);
                spFailFlagPresetOneThird.gameObject.SetActive(true);
                spFailFlagPresetOneFourth.gameObject.SetActive(true);
                spFailFlagPresetOneFifth.gameObject.SetActive(false);
                spRank.spriteName = "ms_rank_1";
                break;
            case 3:
                spFailFlagPresetOneFirst.gameObject.SetActive(true);
                spFailFlagPresetOneSecond.gameObject.SetActive(true);
                spFailFlagPresetOneThird.gameObject.SetActive(true);
                spFailFlagPresetOneFourth.gameObject.SetActive(false);
                spFailFlagPresetOneFifth.gameObject.SetActive(false);
                spRank.spriteName = "ms_rank_2";
                break;
            case 4:
                spFailFlagPresetOneFirst.gameObject.SetActive(true);
                spFailFlagPresetOneSecond.gameObject.SetActive(true);
                spFailFlagPresetOneThird.gameObject.SetActive(false);
                spFailFlagPresetOneFourth.gameObject.SetActive(false);
                spFailFlagPresetOneFifth.gameObject.SetActive(false);
                spRank.spriteName = "ms_rank_3";
                break;
            case 5:
                spFailFlagPresetOneFirst.gameObject.SetActive(true);
                spFailFlagPresetOneSecond.gameObject.SetActive(false);
                spFailFlagPresetOneThird.gameObject.SetActive(false);
                spFailFlagPresetOneFourth.gameObject.SetActive(false);
                spFailFlagPresetOneFifth.gameObject.SetActive(false);
                spRank.spriteName = "ms_rank_4";
                
                break;
        }
        // The badge sits at depth 6, between the icon (5) and the dots (7), at a fixed 85 by 96
        // size.
        spRank.transform.localPosition = new Vector3(0f, 0f, 0f);
        spRank.width = 85;
        spRank.height = 96;
        spRank.depth = 6;
        spFailFlagPresetOneFirst.MakePixelPerfect();
        spFailFlagPresetOneSecond.MakePixelPerfect();
        spFailFlagPresetOneThird.MakePixelPerfect();
        spFailFlagPresetOneFourth.MakePixelPerfect();
        spFailFlagPresetOneFifth.MakePixelPerfect();
    }

    /// <summary>
    /// Parsed as (1 to 10) or 501 or 101 or 102, which places both tutorial stages in area 1.
    /// </summary>
    bool IsInArea1(int stageNo)
    {
        if (stageNo >= 1 && stageNo <= 10 || stageNo == 501 || stageNo == 101 || stageNo == 102)
        {
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Parsed as (11 to 20) or 502.
    /// </summary>
    bool IsInArea2(int stageNo)
    {
        if (stageNo >= 11 && stageNo <= 20 || stageNo == 502)
        {
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Parsed as (21 to 30) or 503 or 504.
    /// </summary>
    bool IsInArea3(int stageNo)
    {
        if (stageNo >= 21 && stageNo <= 30 || stageNo == 503 || stageNo == 504)
        {
            return true;
        }
        else
            return false;
    }

    #region Circle
    /// <summary>
    /// Places and pulses the ring on the highlighted stage. It returns while a new stage is
    /// pending, when no area is shown, or when availableStageNo is positive but not in the shown
    /// area. With availableStageNo at 0 or below, StageManager.stageNo is used. The (1, -1) offset
    /// is applied, so stage 8 lands at (-169, -236).
    /// </summary>
    void DrawCircle()
    {

        if(StageManager.instance.newStageNo > 0)
        {
            return;
        }

        Dictionary<int, Vector2> stageAreaPos = UIMission.stageAreaPos; 
        float x = 1;
        float y = -1; // 스테이지 중앙이 너무 높길래 offset을 줬다.
        
        goCircle.transform.localScale = new Vector3(1f, 1f, 1f);
        switch (StageManager.instance.MissionEnlargeStage)
        {
            case StageManager.MissionEnlargeState.Area1:
                if (availableStageNo > 0 && IsInArea1(availableStageNo) == false)
                {
                    return;
                }
                break;
            case StageManager.MissionEnlargeState.Area2:
                if (availableStageNo > 0 && IsInArea2(availableStageNo) == false)
                {
                    return;
                }
                break;
            case StageManager.MissionEnlargeState.Area3:
                if (availableStageNo > 0 && IsInArea3(availableStageNo) == false)
                {
                    return;
                }
                break;
            default:
                return;
        }
        if (availableStageNo > 0)
        {
            goCircle.transform.localPosition = new Vector3(stageAreaPos[availableStageNo].x + x, stageAreaPos[availableStageNo].y + y, 0f);
        }
        else
        {
           int currentStage = StageManager.instance.stageNo;
           goCircle.transform.localPosition = new Vector3(stageAreaPos[currentStage].x + x, stageAreaPos[currentStage].y + y, 0f);
        }

        // AddMissingComponent reuses tweens left by earlier calls, so each call replays the same
        // scale and alpha tweens forward.
        goCircle.transform.FindChild("Circle1").gameObject.SetActive(true);
        TweenScale tweenScale = NGUITools.AddMissingComponent<TweenScale>(goCircle.transform.FindChild("Circle1").gameObject);
        TweenAlpha tweenAlpha = NGUITools.AddMissingComponent<TweenAlpha>(goCircle.transform.FindChild("Circle1").gameObject);

        tweenScale.PlayForward();
        tweenAlpha.PlayForward();
    }

    #endregion

    // Update is called once per frame
    void Update()
    {
    }

    #region Button

    /// <summary>
    /// Public counterpart of OnBackKey, with the same gate, plus a pressed-button flash before
    /// leaving.
    /// </summary>
    public void OnBack()
    {
        if (clickEnable == false)
            return;

        clickEnable = false;

        StartCoroutine(BackButtonEffect());
    }

    /// <summary>
    /// Shows the pressed sprite for 0.3 seconds and waits another 0.3 seconds before loading the
    /// main screen.
    /// </summary>
    IEnumerator BackButtonEffect()
    {
        m_spBackButtonPressed.gameObject.SetActive(true);
        
        yield return new WaitForSeconds(0.3f);
        
        m_spBackButtonPressed.gameObject.SetActive(false);
        
        yield return new WaitForSeconds(0.3f);

        StartCoroutine(LoadUI("UIMain", "Main"));
    }

    /// <summary>
    /// Passing true only turns the stage list back on. The league button, special mission button
    /// and ring stay hidden until other code shows them again.
    /// </summary>
    public void EnableAllArea(bool enable)
    {
        if(enable == true)
        {
            goStageList.SetActive(true);
        }
        else
        {
            goLeague.SetActive(false);
            goSpecialMission.SetActive(false);
            goStageList.SetActive(false);
            goCircle.transform.FindChild("Circle1").gameObject.SetActive(false);
        }
    }

    void DestroyCircle()
    {
        goCircle.transform.FindChild("Circle1").gameObject.SetActive(false);
    }

    public void OnTransitionArea1To2()
    {
        StartCoroutine(TransitionEffect1To2());
    }

    /// <summary>
    /// Flashes the compass for 0.3 seconds, waits 0.3 seconds, then hides the arrow and area 1. It
    /// destroys every area 1 icon so a later redraw does not duplicate them, hides the ring and
    /// tweens to area 2, whose end handler draws its icons.
    /// </summary>
    public IEnumerator TransitionEffect1To2()
    {
        m_goCompasPressed_1to2.SetActive(true);

        yield return new WaitForSeconds(0.3f);

        m_goCompasPressed_1to2.SetActive(false);

        yield return new WaitForSeconds(0.3f);

        panel.transform.Find("TransitionArea1To2").gameObject.SetActive(false);
        goStageArea1.SetActive(false);
        foreach (Transform childTransform in goStageArea1.transform)
        {
            Destroy(childTransform.gameObject);
        }
        DestroyCircle();

        TransitionArea2(tweenDuration);
    }

    public void OnTransitionArea2To1()
    {
        StartCoroutine(TransitionEffect2To1());
    }

    /// <summary>
    /// Hides both area 2 arrows before leaving; otherwise it follows the same steps as the 1-to-2
    /// transition.
    /// </summary>
    public IEnumerator TransitionEffect2To1()
    {
        m_goCompasPressed_2to1.SetActive(true);

        yield return new WaitForSeconds(0.3f);

        m_goCompasPressed_2to1.SetActive(false);

        yield return new WaitForSeconds(0.3f);

        panel.transform.Find("TransitionArea2To1").gameObject.SetActive(false);
        panel.transform.Find("TransitionArea2To3").gameObject.SetActive(false);
        goStageArea2.SetActive(false);
        foreach (Transform childTransform in goStageArea2.transform)
        {
            Destroy(childTransform.gameObject);
        }
        DestroyCircle();

        TransitionArea1(tweenDuration);
    }

    public void OnTransitionArea2To3()
    {
        StartCoroutine(TransitionEffect2To3());
    }

    /// <summary>
    /// Same steps as 2-to-1, with area 3 as the destination.
    /// </summary>
    public IEnumerator TransitionEffect2To3()
    {
        m_goCompasPressed_2to3.SetActive(true);

        yield return new WaitForSeconds(0.3f);

        m_goCompasPressed_2to3.SetActive(false);

        yield return new WaitForSeconds(0.3f);

        panel.transform.Find("TransitionArea2To3").gameObject.SetActive(false);
        panel.transform.Find("TransitionArea2To1").gameObject.SetActive(false);
        goStageArea2.SetActive(false);
        foreach (Transform childTransform in goStageArea2.transform)
        {
            Destroy(childTransform.gameObject);
        }
        DestroyCircle();

        TransitionArea3(tweenDuration);
    }

    public void OnTransitionArea3To2()
    {
        StartCoroutine(TransitionEffect3To2());
    }

    /// <summary>
    /// Same steps, leaving area 3 for area 2.
    /// </summary>
    public IEnumerator TransitionEffect3To2()
    {
        m_goCompasPressed_3to2.SetActive(true);

        yield return new WaitForSeconds(0.3f);

        m_goCompasPressed_3to2.SetActive(false);

        yield return new WaitForSeconds(0.3f);

        panel.transform.Find("TransitionArea3To2").gameObject.SetActive(false);
        goStageArea3.SetActive(false);
        foreach (Transform childTransform in goStageArea3.transform)
        {
            Destroy(childTransform.gameObject);
        }
        DestroyCircle();

        TransitionArea2(tweenDuration);
    }
    #endregion

    /// <summary>
    /// Records the area in StageManager and tweens the map to (600, 360); area 2 uses (600, -360)
    /// and area 3 uses (-600, -360). The end handler is registered one-shot, so it runs once per
    /// tween. The special mission button is hidden until the area 3 handler decides again.
    /// </summary>
    public void TransitionArea1(float twDuration = 0.5f)
    {
        StageManager.instance.MissionEnlargeStage = StageManager.MissionEnlargeState.Area1;
        twPos = TweenPosition.Begin(texMap.gameObject, twDuration, new Vector3(600f, 360f, 0f));
        EventDelegate.Add(twPos.onFinished, OnEnlargeArea1End, true);
        texMap.gameObject.SetActive(true);
        goSpecialMission.SetActive(false);
    }

    public void TransitionArea2( float twDuration = 0.5f)
    {
        StageManager.instance.MissionEnlargeStage = StageManager.MissionEnlargeState.Area2;
        twPos = TweenPosition.Begin(texMap.gameObject, twDuration, new Vector3(600f, -360f, 0f));
        EventDelegate.Add(twPos.onFinished, OnEnlargeArea2End, true);
        texMap.gameObject.SetActive(true);
        goSpecialMission.SetActive(false);
    }

    public void TransitionArea3(float twDuration = 0.5f)
    {
        StageManager.instance.MissionEnlargeStage = StageManager.MissionEnlargeState.Area3;
        twPos = TweenPosition.Begin(texMap.gameObject, twDuration, new Vector3(-600f, -360f, 0f));
        EventDelegate.Add(twPos.onFinished, OnEnlargeArea3End, true);
        texMap.gameObject.SetActive(true);
        goSpecialMission.SetActive(false);
    }

    #region OnEnlargeAreaEnd
    /// <summary>
    /// The 1-to-2 arrow shows only when enablePlayerMaxStageNo is at least 11 and the tutorial flag
    /// is 0. For example, 11 shows it and 10 hides it.
    /// </summary>
    public void OnEnlargeArea1End()
    {
        panelEnlargeTop.SetActive(true);
        DrawStageArea1();
        DrawCircle();
        StartCoroutine(DrawNewStageOpen());
        panel.transform.Find("TransitionArea2To1").gameObject.SetActive(false);
        panel.transform.Find("TransitionArea2To3").gameObject.SetActive(false);
        panel.transform.Find("TransitionArea3To2").gameObject.SetActive(false);

        if (enablePlayerMaxStageNo < 11)
        {
            panel.transform.Find("TransitionArea1To2").gameObject.SetActive(false);
        }
        else if(DataManager.instance.tutorial == 0)
        {
            panel.transform.Find("TransitionArea1To2").gameObject.SetActive(true);
        }
        else
        {
            panel.transform.Find("TransitionArea1To2").gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// The 2-to-1 arrow is always shown here; the 2-to-3 arrow needs enablePlayerMaxStageNo of at
    /// least 21.
    /// </summary>
    public void OnEnlargeArea2End()
    {
        panelEnlargeTop.SetActive(true);
        DrawStageArea2();
        DrawCircle();
        StartCoroutine(DrawNewStageOpen());
        panel.transform.Find("TransitionArea1To2").gameObject.SetActive(false);
        panel.transform.Find("TransitionArea3To2").gameObject.SetActive(false);
        panel.transform.Find("TransitionArea2To1").gameObject.SetActive(true);

        if (enablePlayerMaxStageNo < 21)
        {      
            panel.transform.Find("TransitionArea2To3").gameObject.SetActive(false);
        }
        else
        {
            panel.transform.Find("TransitionArea2To3").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Area 3 has one exit arrow back to area 2 and is the only place the special mission button
    /// can reappear.
    /// </summary>
    public void OnEnlargeArea3End()
    {
        panelEnlargeTop.SetActive(true);
        DrawStageArea3();
        DrawCircle();
        EnableSpecialMission();
        StartCoroutine(DrawNewStageOpen());
        panel.transform.Find("TransitionArea1To2").gameObject.SetActive(false);
        panel.transform.Find("TransitionArea2To1").gameObject.SetActive(false);
        panel.transform.Find("TransitionArea2To3").gameObject.SetActive(false);
        panel.transform.Find("TransitionArea3To2").gameObject.SetActive(true);
    }
    #endregion

    #region StageOpen

    /// <summary>
    /// Does nothing when no stage is pending or the stage is not in stage_table. Otherwise it hooks
    /// the sprite-swap and end callbacks, moves the animation onto the stage's map position and
    /// plays it.
    /// </summary>
    public IEnumerator newNormalStageTween()
    {
        int newStageNo = StageManager.instance.newStageNo;
        game_stage_info stageInfo = null;
        if (newStageNo == 0)
            yield break;
        
        if (StageManager.instance.stage_table.GetStageTable((short)newStageNo, out stageInfo) == true)
        {
            aniNewStageNormal.onStopAnimation += OnNewNormalStageTweenEnd;
            aniNewStageNormal.stageOpenSpriteChange += StageOpenSpriteChange;
            aniNewStageNormal.transform.localPosition = new Vector3(stageAreaPos[newStageNo].x, stageAreaPos[newStageNo].y, 0f);
            aniNewStageNormal.gameObject.SetActive(true);

            aniNewStageNormal.Play();
            
        }

    }
    /// <summary>
    /// Finds the pending stage's icon by its name in the area it belongs to, with tutorialObject[2]
    /// as the fallback. It swaps the icon to the unlocked sprite and shows the label, reversing the
    /// locked drawing from DrawStageInfo. The icon must already have been drawn there.
    /// </summary>
    public void StageOpenSpriteChange()
    {
        int newStageNo = StageManager.instance.newStageNo;
        game_stage_info stageInfo = null;
        
        if (StageManager.instance.stage_table.GetStageTable((short)newStageNo, out stageInfo) == true)
        {
            GameObject areaObj = null;

            if (IsInArea1(newStageNo))
                areaObj = goStageArea1;
            else if (IsInArea2(newStageNo))
                areaObj = goStageArea2;
            else if (IsInArea3(newStageNo))
                areaObj = goStageArea3;
            else // Tutorial
                areaObj = tutorialObject[2];

            Transform goStage = areaObj.transform.FindChild(newStageNo.ToString());
            UISprite spStage = goStage.FindChild("StageIcon").GetComponent<UISprite>();
            UILabel label = goStage.FindChild("StageName").GetComponent<UILabel>();

            spStage.spriteName = "ms_map_unlock";
            label.gameObject.SetActive(true);

        }
    }

    /// <summary>
    /// Hides the animation, re-enables clicks and redraws the ring after 0.5 seconds. newStageNo is
    /// cleared at the end of this method, so the delayed DrawCircle no longer returns early. A
    /// pending new-area notice locks clicks again and opens after 1 second.
    /// </summary>
    public void OnNewNormalStageTweenEnd()
    {
        aniNewStageNormal.gameObject.SetActive(false);
        int newStageNo = StageManager.instance.newStageNo;
        if (newStageNo == 0)
            return;

        clickEnable = true;
        Invoke("DrawCircle", 0.5f);
        if (StageManager.instance.NewAreaOpen != StageManager.MissionEnlargeState.None)
        {
            clickEnable = false;
            Invoke("OpenNewAreaPopUp", 1f);
        }
        StageManager.instance.newStageNo = 0;
    }

    #endregion

    /// <summary>
    /// The one-second delay lets the area tween and icon drawing settle before the open animation
    /// starts.
    /// </summary>
    public IEnumerator DrawNewStageOpen()
    {
        yield return new WaitForSeconds(1f);

        StartCoroutine(newNormalStageTween());
    }

#region Popup & Other btn Popup

    /// <summary>
    /// Any left or close button press, whatever its type, re-enables clicks.
    /// </summary>
    public void OnPopUpLeft(int type)
    {
        clickEnable = true;
        switch (type)
        {
            default:
                break;

            case (int)PopupUIManager.ChoosePopupLeftButtonCase.CASE_COMMENT_NOT:
                break;
        }
    }

    /// <summary>
    /// Unknown types just re-enable clicks. The stage-open case sends the open request for
    /// targetStageNo. The cup and clan cases clear both StageManager area states before leaving for
    /// those screens.
    /// </summary>
    public void OnPopUpRight(int type)
    {
        switch (type)
        {
            default:
                clickEnable = true;
                break;
            case (int)PopupUIManager.ChoosePopupRightButtonCase.CASE_PLAYER_STAGE_OPEN:
                {
                    RequestPlayerStageOpen();
                    break;
                }
            case (int)PopupUIManager.ChoosePopupRightButtonCase.CASE_OPEN_CHALLENGE_CUP:
                {
                    StageManager.instance.MissionEnlargeStage = StageManager.MissionEnlargeState.None;
                    StageManager.instance.NewAreaOpen = StageManager.MissionEnlargeState.None;
                    StartCoroutine(LoadUI("UICup", "UIChallengeCup"));
                    break;
                }
            case (int)PopupUIManager.ChoosePopupRightButtonCase.CASE_OPEN_UICLAN_NOT_JOIN:
                {
                    StageManager.instance.MissionEnlargeStage = StageManager.MissionEnlargeState.None;
                    StageManager.instance.NewAreaOpen = StageManager.MissionEnlargeState.None;
                    StartCoroutine(LoadUI("UIClan", "NonClanner"));
                    break;
                }
        }
    }

    /// <summary>
    /// Any single-button OK press re-enables clicks, which ends the lock set by the notice and
    /// reward popups.
    /// </summary>
    public void OnPopOk(int type)
    {
        clickEnable = true;
        switch (type)
        {
            default:
                break;

            case (int)PopupUIManager.SinglePopupButtonCase.CASE_SINGLE_PRIMIUM:
                break;

        }
    }

    #endregion

#region popup & delegate

    /// <summary>
    /// Mirrors AddPopupDelegate one for one. LoadUI calls it before a screen change so popup and
    /// back key events stop reaching this object.
    /// </summary>
    public void RemovePopupDelegate()
    {
        BackKeyEventHandler.instance.onBackKeyEvent -= OnBackKey;
        popUiMgr.pushPopupCloseBtn -= OnPopUpLeft;
        popUiMgr.pushChoosePopupLeftBtn -= OnPopUpLeft;
        popUiMgr.pushChoosePopupRightBtn -= OnPopUpRight;
        popUiMgr.pushSinglePopupBtn -= OnPopOk;
    }
    /// <summary>
    /// The close button and the left choice button both route to OnPopUpLeft.
    /// </summary>
    void AddPopupDelegate()
    {
        BackKeyEventHandler.instance.onBackKeyEvent += OnBackKey;
        popUiMgr.pushPopupCloseBtn += OnPopUpLeft;
        popUiMgr.pushChoosePopupLeftBtn += OnPopUpLeft;
        popUiMgr.pushChoosePopupRightBtn += OnPopUpRight;
        popUiMgr.pushSinglePopupBtn += OnPopOk;
    }

#endregion

#region REQUEST_MSG

    /// <summary>
    /// A click outside the server's current stage asks the server to open that stage first.
    /// Clicking the current stage records it in StageManager. If multi-races remain, the stage info
    /// is requested directly; otherwise the open request is sent. For example, with current stage
    /// 7, clicking 3 sends an open request for 3.
    /// </summary>
    public void OnStageClick(GameObject goStage)
    {
        if (clickEnable == false)
            return;

        // During the tutorial, clicks are ignored until a step sets mIsTutorialEnableKey.
        if(DataManager.instance.tutorial != 0 && mIsTutorialEnableKey == false)
        {
            return;
        }

        int availableStageNo = StageManager.instance.player_stage_current_table.GetPropTable(PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_CURRENT_NO);

        
        targetStageNo = int.Parse(goStage.name);

        if (availableStageNo != targetStageNo)
        {
            clickEnable = false;

            RequestPlayerStageOpen();
        }
        else
        {
            clickEnable = false;
            StageManager.instance.stageNo = (targetStageNo);
            int availiableOpenMultiRaceCount = 0;
            foreach (KeyValuePair<short, player_stage_current_info> currentPlayerStageinfo in StageManager.instance.player_stage_current_table.GetStageCurrentTable())
            {
                int curruntRaceCount = currentPlayerStageinfo.Value.GetPropTable(PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_MULTI_RACE_COUNT);
                availiableOpenMultiRaceCount += curruntRaceCount;
            }

            if (availiableOpenMultiRaceCount > 0)
            {
                StageManager.instance.RequestStageInfo(targetStageNo, OnStageInfo);
            }
            else
            {
                RequestPlayerStageOpen();
            }
        }
    }

    /// <summary>
    /// Sends the open request with the stage's state value. When the stage is missing from
    /// stage_table, no request is sent and clickEnable keeps whatever value the caller set.
    /// </summary>
    void RequestPlayerStageOpen()
    {
        game_stage_info stageInfo = null;
        if (StageManager.instance.stage_table.GetStageTable().TryGetValue((short)targetStageNo, out stageInfo))
        {
            StageManager.instance.RequestPlayerStageOpen(targetStageNo, stageInfo.GetPropTable(STAGE_INFO_PROP.STAGE_INFO_STATE), OnStageOpen);
        }
    }
    /// <summary>
    /// A result of 1 means success and chains to the stage info request. Any other code unlocks
    /// clicks and shows the code in an error popup.
    /// </summary>
    public void OnStageOpen(int result)
    {
        if (result != 1)
        {
            clickEnable = true;
            ShowErrorResult(result, false);
            return;
        }
            StageManager.instance.RequestStageInfo(targetStageNo, OnStageInfo);
    }

    /// <summary>
    /// Only after both the open and info requests succeed does it load the MissionStage screen.
    /// </summary>
    public void OnStageInfo(int result)
    {
        if (result != 1)
        {
            clickEnable = true;
            ShowErrorResult(result, false);
            return;
        }
        StartCoroutine(LoadUI("UIMission", "MissionStage"));
    }

    public void OnOkBtn(int popupType)
    {
    }

    /// <summary>
    /// The result code is formatted into the localized error text; isBack picks the popup case
    /// whose button handling goes back instead of the normal one.
    /// </summary>
    public void ShowErrorResult(int resultCode, bool isBack)
    {
        string title = Localization.Localize("ERROR_POPUP_TITLE");
        string message = string.Format(Localization.Localize("ERROR_CODE"), resultCode);

        if (isBack == true)
            popUiMgr.OpenSinglePopup(title, message, Localization.Localize("OK"), (int)PopupUIManager.SinglePopupButtonCase.CASE_BACK);
        else
            popUiMgr.OpenSinglePopup(title, message, Localization.Localize("OK"), (int)PopupUIManager.SinglePopupButtonCase.CASE_NORMAL);
    }

    #endregion


    /// <summary>
    /// Leaves for the main screen under the same click gate.
    /// </summary>
    public void OnLeague()
    {
        if (clickEnable == false)
            return;

        clickEnable = false;
        StartCoroutine(LoadUI("UIMain", "Main"));
    }

    #region 코퍼 레이티브 버튼 클릭시.
    public void OnCooperationMissionClicked()
    {
        if (clickEnable == false)
            return;

        clickEnable = false;
        // Sets the global path and race mode before loading the cooperation mission screen.
        GameManager.defaultPath = GameManager.DefaultPath.DEFAULT_PATH_MISSION;
        GameManager.raceMode = GameManager.RaceMode.RACE_NONE;
        StartCoroutine(LoadUI("UICorpMission", "CorpMission"));
    }
    #endregion

    #region 특별 미션 버튼 클릭시.
    public void OnSpecialMissionClicked()
    {
        if (clickEnable == false)
            return;

        clickEnable = false;

        StartCoroutine(SpecialMissionButtonEffect());
    }

    /// <summary>
    /// Shows the pressed sprite for 0.2 seconds, then loads the special mission screen.
    /// </summary>
    IEnumerator SpecialMissionButtonEffect()
    {
        m_spSpecialMissionButtonPressed.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.2f);

        m_spSpecialMissionButtonPressed.gameObject.SetActive(false);

        StartCoroutine(LoadUI("UIMission", "UISpecialMissionMain"));
    }
    #endregion

    /// <summary>
    /// Unhooks the popup and back key delegates and turns off the stage particles before handing
    /// this object and its atlas to LoadMenuManager.
    /// </summary>
    private IEnumerator LoadUI(string bundleName, string assetName)
    {
        RemovePopupDelegate();

        disableAllParticle();
        yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasMission));
    }

    public void OnClick(GameObject goButton)
    {
        string name = goButton.name;
    }



    #region [New Map Clear Stage Icon]

    // 스테이지 아이콘에 출력되는 파티클을 비활성화 하고 나서 로비씬으로 진입하는 코드.
    private void disableAllParticle()
    {
        // GetComponentsInChildren without includeInactive finds only active particles, so
        // particles in hidden areas or in an inactive area object are not reached.
        ParticleSystem[] s1 = goStageArea1.GetComponentsInChildren<ParticleSystem>();
        ParticleSystem[] s2 = goStageArea2.GetComponentsInChildren<ParticleSystem>();
        ParticleSystem[] s3 = goStageArea3.GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem p in s1)
        {
            p.gameObject.SetActive(false);
        }

        foreach (ParticleSystem p in s2)
        {
            p.gameObject.SetActive(false);
        }

        foreach (ParticleSystem p in s3)
        {
            p.gameObject.SetActive(false);
        }
    }
    #endregion
}
