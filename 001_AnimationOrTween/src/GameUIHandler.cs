/*
 * Runs one player's race HUD and what follows the finish: the pause and option panels, the result
 * request and the result screen. While the race runs, Update watches Escape to pause and resume
 * and shows the race clock, and other race code calls the public setters for speed, rank, nitro,
 * laps, remaining time and messages. RaceFinished sets the finished state and starts two
 * one-second coroutines in a chain. They hide and destroy the HUD, then show the mission rank list
 * or call RequestRaceResult. RequestRaceResult builds the result scene and sends a finish request
 * for the current mode, and the answer updates shared player data and fills the result handler.
 * The option panel reads and writes GameSettings for view mode, control mode, sensitivity, units
 * and audio, and closing it saves them and applies them to the player's car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tellalix.protocol;
using WrtSoundEffect;
using Common;

/// <summary>
/// Needs its inspector fields assigned and a scene with an object named "GameLogic", a spawn named
/// "RaceSpawn1" or "RaceSpawn_Reverse1" with at least two parent levels, and a "Car0" object for
/// the steering update. CarControllerUserInput is looked up on this same GameObject.
/// </summary>
public class GameUIHandler : MonoBehaviour
{
    /// <summary>
    /// Initial steering angle in degrees, worked out in Awake from the camera yaw and the spawn
    /// yaw. It is folded once into -180..180 and set to 0 in behind view. Start divides it by -180
    /// to get the steering position.
    /// </summary>
    float controlWheelAngle;

    /// <summary>
    /// This object's own transform, captured in Awake so its x and y scale can be set from
    /// zoomFactor.
    /// </summary>
    Transform                   ui_Root;

    /// <summary>
    /// Scene objects wired in the inspector. The inputs, minimap, flags, countdown and slider panel
    /// are destroyed by HUDKill two seconds after the finish, so nothing may use them after that.
    /// </summary>
    public GameObject           ui_display_Flags;
    public GameObject           ui_object_Inputs;
    public GameObject           goSliderPanel;
    public GameObject           ui_object_RaceCountdown;
    public GameObject           ui_object_MiniMap;

    /// <summary>
    /// The first two handlers are resolved only in InitialiseUI. UpdateControlsUI, SetFlip,
    /// SetControlScheme, the nitro methods and StartRaceCountdown all dereference them, so
    /// InitialiseUI has to run first, and that includes the call made from Start.
    /// </summary>
    UIRaceCountdownHandler      script_uiRaceCountdownHandler;
    UIUserInputs                script_uiInputHandler;
    /// <summary>
    /// Taken from this GameObject in Awake. It may be null, which Update checks, and HUDKill
    /// disables it again by lookup.
    /// </summary>
    CarControllerUserInput      carControllerUserInput;

    /// <summary>
    /// True while the option panel replaces the pause panel. With it set, Escape in Update closes
    /// the options instead of resuming the race.
    /// </summary>
    public bool                 isOptionOpen;

    UIMiniMapHandler script_uiMiniMapHandler;

    public GameObject ui_object_LapCounter;

    /// <summary>
    /// Found by the object name "GameLogic" in Awake. It supplies the camera angle, race start
    /// time, pause sounds, ghost data and the post-race flag.
    /// </summary>
    BaseGameLogic baseGameLogic;

    public  GameObject          goPause;
    public  GameObject          goOption;
    public  GameObject          goMessageWindow;
    public  Transform           trTeamSkill;
    public  Camera              hudCamera;

    /// <summary>
    /// Number of finished players seen on the last UpdateResultsList call, so that method acts only
    /// when the count changes.
    /// </summary>
    int playersFinishedLastUpdate;

    /// <summary>
    /// One-based race rank stored by UpdateRacePosition. It is sent as the ranking in the cup,
    /// league, mission and special mission requests and is passed as the current rank to the cup,
    /// league and mission result screens.
    /// </summary>
    int racePosition;

    #region UI Elements
    public UILabel labelRaceTime;
    public UILabel TotalPos;
    public UILabel CurrentPos;
    public GameObject CurrentSpeed;
    public UISlider sliderNitro;
    public UILabel remainTimeText;
    public GameObject Message;
    public UISlider sliderSensitivity;
    /// <summary>
    /// Label taken from Message in Awake. Whether its GameObject is active is how ShowMessage and
    /// WaitForMessage tell that a message is on screen.
    /// </summary>
    private UILabel messageText;
    #endregion

    /// <summary>
    /// Root of the result scene, created on the first RequestRaceResult call and reused when a
    /// retry sends the request again. popupUIManager is the manager of the popup created beneath
    /// it.
    /// </summary>
    GameObject resultGO;
    PopupUIManager popupUIManager;
    /// <summary>
    /// Lap total set by InitialiseLapCounter and used as the denominator of the lap label.
    /// </summary>
    int totalLap = 0;
    /// <summary>
    /// Set by HUDRaceFinish and cleared by InitialiseUI. While true, OnPause, OnApplicationPause
    /// and ShowMessage do nothing, and Update stops drawing the race clock.
    /// </summary>
    bool raceIsFinished = false;
    /// <summary>
    /// Copied from raceData in InitialiseUI. RequestRaceResult, SetRank, ApplyGameMode and
    /// ShowMissionRaceResult branch on it, so before InitialiseUI they see the enum's default
    /// value.
    /// </summary>
    RaceMode raceMode;
    RaceData raceData;

    #region tellalix.protocol
    /// <summary>
    /// Limited-item data from the cup, mission and special mission answers. Each is built when the
    /// answer's property table has key 24300 and is null otherwise. Both are handed to the cup,
    /// league and mission result handlers.
    /// </summary>
    game_limited_item_info limitedItemInfo;
    game_item_info limitedItemDetailInfo;          
    #endregion

    #region Tutorial
    public UIPanel panelTutorial;
    /// <summary>
    /// OpenTutorial1, OpenTutorial2 and the TutorialNext methods index entries 0 to 3, so the array
    /// needs at least four steps.
    /// </summary>
    public GameObject[] tutorialStep;      
    #endregion

    #region MissionRank
    public GameObject goMissionRank;
    /// <summary>
    /// Parent of the six rank rows. ShowMissionRankInfo finds them by the child names "1" to "6".
    /// </summary>
    public GameObject goMissionRankList;
    #endregion

    #region Option
    public UIToggle toggleTop;
    public UIToggle toggleBehind;
    public UIToggle toggleFlip;
    public UIToggle toggleMPH;
    public Transform trControlNext;
    public Transform trControlPre;
    public Transform trToggleBgmMute;
    public Transform trToggleSoundMute;
    public Transform trControls;
    public Transform trSound;
    public Transform trQuality;
    public UIToggle toggleControl;
    public UIToggle toggleSound;
    public UIToggle toggleQuality;
    public UIToggle toggleEngineSound;
    public UIToggle toggleParticle;
    public UIToggle toggleShadow;
    public Transform trTopWheelControl;
    public Transform trTopArrowControl;
    public Transform trTopSliderControl;
    public Transform trControlMode;
    public UISlider bgmSlider;
    public UISlider soundSlider;
    /// <summary>
    /// Colour for a control-mode arrow that can still be pressed, while the arrow that cannot move
    /// further is gray.
    /// </summary>
    Color orange = new Color(1.00f, 0.7372549f, 0.00f); // #FFBC00
    #endregion

    /// <summary>
    /// Rank index for each car, stored by RaceFinished. ShowMissionRankInfo adds 1 to it to pick
    /// the row a car is written into.
    /// </summary>
    private int[] currentCarToRank;

    // 사운드 초기화
    private bool needAddCallBack = false;

    /// <summary>
    /// Awake writes this into the root's x and y scale and leaves z as it was.
    /// </summary>
    private float zoomFactor = 1f;

    /// <summary>
    /// When the app is sent to the background during an unfinished race, and pausing is allowed,
    /// the game is paused. Coming back does not unpause it, so the player resumes from the pause
    /// menu.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        if (raceIsFinished == false && BaseGameLogic.pauseReady == true)
        {
            if (paused == true)
            {
                GlobalEventController.PauseGame(true);

                return;
            }
        }
    }

    // Use this for initialization
    void Awake()
    {
        // Both panels start hidden. PauseUI and OnOptionOpen show them later.
        goPause.SetActive(false);
        goOption.SetActive(false);

        // The quality tab toggle is hidden for every race, so OnQualityTab runs only if something
        // else shows it again.
        toggleQuality.gameObject.SetActive(false);

        baseGameLogic = GameObject.Find("GameLogic").GetComponent<BaseGameLogic>();
        carControllerUserInput = GetComponent<CarControllerUserInput>();
        zoomFactor = 1;

        ui_Root = transform;
        Vector3 pos = ui_Root.localScale;
        pos.x = zoomFactor;
        pos.y = zoomFactor;
        ui_Root.localScale = pos;

        // raceData is read here, before InitialiseUI, because the spawn lookup and the ClanAttack
        // check below already need it.
        raceData = RaceManager.instance.raceData;

        // In ClanAttack races the Retry entry of the pause menu is grayed, and its collider is
        // turned off so it cannot be clicked.
        if(raceData.raceMode == RaceMode.ClanAttack)
        {
            goPause.transform.Find("Retry/Label").GetComponent<UILabel>().color = Color.gray;
            goPause.transform.Find("Retry/Sprite").GetComponent<BoxCollider>().enabled = false;
        }

        // control 방향추정
        if (raceData.isReverseTrack == true)
        {
            // Reverse tracks start from a different spawn object. Both branches then use the same
            // formula, which reads the yaw of the spawn, its parent and its grandparent.
            Transform spawn = GameObject.Find("RaceSpawn_Reverse1").transform;
            // Angle = camera yaw - (spawn yaw + 90) - parent yaw - grandparent yaw. For example, a
            // camera yaw of 0 with all spawn yaws at 0 gives -90, which the negation below turns
            // into 90.
            controlWheelAngle = baseGameLogic.orgMainCameraLocalEulerAngle.y - (spawn.localEulerAngles.y + 90) - spawn.parent.localEulerAngles.y - spawn.parent.parent.localEulerAngles.y;
        }
        else
        {
            Transform spawn = GameObject.Find("RaceSpawn1").transform;
            controlWheelAngle = baseGameLogic.orgMainCameraLocalEulerAngle.y - (spawn.localEulerAngles.y + 90) - spawn.parent.localEulerAngles.y - spawn.parent.parent.localEulerAngles.y;
        }

        // The sign is flipped before the range fold, so the fold works on the negated angle.
        controlWheelAngle *= -1;

        messageText = Message.GetComponent<UILabel>();
        messageText.gameObject.SetActive(false);

        // Only one step of folding is done. For example, 270 becomes -90 and -200 becomes 160, so
        // values end up in -180..180 only for inputs within ±540.
        if (controlWheelAngle > 180)
            controlWheelAngle -= 360;
        else if (controlWheelAngle < -180)
            controlWheelAngle += 360;

        // Behind view always starts with the wheel centred, whatever the spawn orientation.
        if (GameSettings.instance.viewMode == GameSettings.ViewMode.BEHIND_VIEW) // Bedhind
        {
            controlWheelAngle = 0;
        }

        // The nitro slider copies the x scale of its grandparent, including its sign, and keeps y
        // and z at 1.
        sliderNitro.transform.localScale = new Vector3(sliderNitro.transform.parent.parent.localScale.x, 1, 1);
    }

    public void OpenTutorial1()
    {
        // Adds the TUTORIAL layer bit to the HUD camera's event mask so the tutorial widgets
        // receive clicks. Then the panel is shown on step 0.
        UICamera cam = hudCamera.GetComponent<UICamera>();
        cam.eventReceiverMask += (1 << LayerMask.NameToLayer("TUTORIAL"));
        NGUITools.SetActive(panelTutorial.gameObject, true);
        NGUITools.SetActive(tutorialStep[0], true);
        NGUITools.SetActive(tutorialStep[1], false);
        NGUITools.SetActive(tutorialStep[2], false);
        NGUITools.SetActive(tutorialStep[3], false);
    }

    /// <summary>
    /// Same setup as OpenTutorial1, but the panel opens straight on step 3 instead of step 0.
    /// </summary>
    public void OpenTutorial2()
    {
        UICamera cam = hudCamera.GetComponent<UICamera>();
        cam.eventReceiverMask += (1 << LayerMask.NameToLayer("TUTORIAL"));
        NGUITools.SetActive(panelTutorial.gameObject, true);
        NGUITools.SetActive(tutorialStep[0], false);
        NGUITools.SetActive(tutorialStep[1], false);
        NGUITools.SetActive(tutorialStep[2], false);
        NGUITools.SetActive(tutorialStep[3], true);
    }


    /// <summary>
    /// Steps run 0, then 1 through TutorialNext1, then 2 through TutorialNext2. Each method
    /// activates exactly one step object.
    /// </summary>
    public void TutorialNext1()
    {
        NGUITools.SetActive(tutorialStep[0], false);
        NGUITools.SetActive(tutorialStep[1], true);
        NGUITools.SetActive(tutorialStep[2], false);
        NGUITools.SetActive(tutorialStep[3], false);
    }

    public void TutorialNext2()
    {
        NGUITools.SetActive(tutorialStep[0], false);
        NGUITools.SetActive(tutorialStep[1], false);
        NGUITools.SetActive(tutorialStep[2], true);
        NGUITools.SetActive(tutorialStep[3], false);
    }

    /// <summary>
    /// The race countdown starts only when the tutorial is closed, so tutorial races wait on this
    /// call.
    /// </summary>
    public void TutorialComplete()
    {
        NGUITools.SetActive(panelTutorial.gameObject, false);
        baseGameLogic.StartRaceCountDown();
    }

    public void ActiveMessaeWindow(bool active)
    {
        goMessageWindow.SetActive(active);
    }

    // Use this for initialization
    void Start()
    {
        // Sets the initial steering pose from controlWheelAngle. For example, 90 becomes -0.5 and
        // -180 becomes 1, so the input range -180..180 maps to 1..-1. This needs InitialiseUI to
        // have run already.
        UpdateControlsUI(controlWheelAngle / -180f, false, false);
    }

    void Update()
    {
        // OnSoundTab sets needAddCallBack when the BGM slider has no handlers. waitFrame then
        // counts frames down, and at 0 the volume handlers are attached. The slider values
        // OnSoundTab assigns are therefore applied before the handlers exist. waitFrame is not
        // reset, so a later arming attaches on the next frame.
        if (needAddCallBack == true)
        {
            waitFrame--;
            if (waitFrame <= 0)
            {
                EventDelegate.Add(bgmSlider.onChange, OnBGMVolumeChange);
                EventDelegate.Add(soundSlider.onChange, OnSoundVolumeChange);
                needAddCallBack = false;
            }
        }

        //Check for paused
        if (Input.GetKeyDown(KeyCode.Escape) &&
            !GlobalEventController.isGamePaused &&
            BaseGameLogic.pauseReady == true
            )
        {
            // Escape pauses only when the game is not already paused and BaseGameLogic allows
            // pausing. The start sound is paused along with it.
            GlobalEventController.PauseGame(true);
            baseGameLogic.pauseStartSound();
        }
        else if (GlobalEventController.isGamePaused)
        {
            // While paused, Escape first backs out of the option panel. Only from the plain pause
            // panel does it restore the start sound volume and unpause.
            if (Input.GetKeyDown(KeyCode.Escape) &&
                BaseGameLogic.pauseReady == true)
            {
                if (isOptionOpen == true)
                {
                    OnOptionClose();
                }
                else
                {
                    baseGameLogic.ChangeStartSoundVolume();
                    GlobalEventController.PauseGame(false);
                }
            }
            else
            {
                // While paused and Escape is not pressed, the steering index is reset on every
                // frame, so steering held at pause time does not carry over on resume.
                if (carControllerUserInput != null)
                {
                    if (carControllerUserInput.enabled == true)
                    {
                        carControllerUserInput.InitSteerIndex();
                    }
                }
            }
        }
        else if (raceIsFinished == true)
        {
            UpdateResultsList();
        }
        else
        {
            // raceStartTime stays at 0 until the race starts, so the clock stays blank during the
            // countdown. For example, a start at 12.5 s with Time.time at 75.0 shows 62.5 s
            // formatted.
            if (baseGameLogic.raceStartTime._PlainValue > 0f)
            {
                labelRaceTime.text = Utils.ReturnTimeFloatAsFormattedString(Time.time - baseGameLogic.raceStartTime._PlainValue);
            }
        }
    }

    /// <summary>
    /// Counts players whose finishedPosition is above -1 and records that count. It returns early
    /// when the count is unchanged since the last call.
    /// </summary>
    void UpdateResultsList()
    {
        int numFinished = 0;
        for (int i = 0; i < raceData.numOfPlayer; i++ )
        {
            if (raceData.finishedPosition[i] > -1)
                numFinished++;
        }

        if (numFinished == playersFinishedLastUpdate)
            return;

        playersFinishedLastUpdate = numFinished;
    }

    #region UI Methods
    /// <summary>
    /// Has to run before the input, nitro, minimap and countdown methods, because it resolves their
    /// handlers. It also resets raceIsFinished and copies raceMode, which ApplyGameMode then uses.
    /// </summary>
    public void InitialiseUI()
    {
        ui_display_Flags.SetActive(false);

        script_uiRaceCountdownHandler = ui_object_RaceCountdown.GetComponent<UIRaceCountdownHandler>();
        script_uiInputHandler = ui_object_Inputs.GetComponent<UIUserInputs>();
        script_uiMiniMapHandler = ui_object_MiniMap.GetComponent<UIMiniMapHandler>();

        raceIsFinished = false;

        script_uiInputHandler.Initialise();

        raceMode = raceData.raceMode;
        
        ApplyGameMode();
    }

    /// <summary>
    /// Normal, Boss and Elimination races switch the remaining-time label to the default font from
    /// GameSettings. Other modes keep the font set in the scene.
    /// </summary>
    void ApplyGameMode() {
        if (raceMode == RaceMode.Normal ||
            raceMode == RaceMode.Boss ||
            raceMode == RaceMode.Elimination) {
            remainTimeText.trueTypeFont = GameSettings.instance.defaultFont;
        }
    }

    /// <summary>
    /// Before showing the pause panel, loads the sensitivity slider from the setting for the
    /// current view and control mode: one of three top-view values, or the behind-view value.
    /// </summary>
    public void PauseUI(){
        if (GameSettings.instance.viewMode == GameSettings.ViewMode.TOP_VIEW)
        {
            if (GameSettings.instance.controlMode == GameSettings.ControlMode.WHEEL)
            {
                sliderSensitivity.value = GameSettings.instance.TopWheelSensitivity;
            }
            else if (GameSettings.instance.controlMode == GameSettings.ControlMode.ARROW)
            {
                sliderSensitivity.value = GameSettings.instance.TopArrowSensitivity;
            }
            else if (GameSettings.instance.controlMode == GameSettings.ControlMode.SLIDER)
            {
                sliderSensitivity.value = GameSettings.instance.TopSliderSensitivity;
            }
        }
        else
        {
            sliderSensitivity.value = GameSettings.instance.BehindSliderSensitivity;
        }

        goPause.SetActive(true);

        // Every active UI sound player is set to the current sound volume, so pause-menu clicks
        // follow the settings.
        UISoundEffectPlayer[] sounds = NGUITools.FindActive<UISoundEffectPlayer>();
        foreach (UISoundEffectPlayer sound in sounds)
        {
            sound.ChangeVolume(GameSettings.instance.GetSoundPlayVol());
        }
        // During the tutorial (tutorial not 0) Retry and Race End are disabled. OnRaceEnd and
        // OnRaceRetry also return early in that state.
        if (DataManager.instance.tutorial != 0)
        {
            UIImageButton btnBack = goPause.transform.Find("Retry/Sprite").GetComponent<UIImageButton>();
            UIImageButton btnExit = goPause.transform.Find("RaceEnd/Sprite").GetComponent<UIImageButton>();

            btnBack.isEnabled = false;
            btnExit.isEnabled = false;
        }

    }

    public void UnpauseUI(){
        goPause.SetActive(false);
    }

    public void SetControlScheme() {
        script_uiInputHandler.SetControlScheme();
    }

    /// <summary>
    /// Forwards steering position and the nitro and brake states to the input handler, which needs
    /// InitialiseUI to have run.
    /// </summary>
    public void UpdateControlsUI(float steeringPosition, bool nitroDown, bool breakDown) {
        script_uiInputHandler.UpdateControls(steeringPosition, nitroDown, breakDown);
    }

    public void SetFlip(bool flip) {
        script_uiInputHandler.SetFlip(flip);
    }

    /// <summary>
    /// Racers report a zero-based position and the HUD stores a one-based one. For example, 0 is
    /// stored as 1 and shown as rank 1.
    /// </summary>
    public void UpdateRacePosition(int racePos) {
        racePosition = racePos + 1;
        SetRank(racePos + 1);
    }

    public void InitialiseLapCounter(int totalLaps)
    {
        totalLap = totalLaps;
        // The counter starts on lap 1. For example, 3 laps shows "1/3".
        ui_object_LapCounter.GetComponent<UILabel>().text = "1/" + totalLap;
    }

    public bool LapComplete(int updateLap)
    {
        // Shows the lap number as passed in. For example, 2 with a total of 3 shows "2/3".
        ui_object_LapCounter.GetComponent<UILabel>().text = updateLap + "/" + totalLap;

        bool onLastLap = false;

        return onLastLap;
    }

    #endregion

    #region RaceFinished
    public void RaceFinished(int[] currentCarToRank)
    {
        // The ambience object is looked up by name and turned off only if it exists.
        GameObject audioAmbience =  GameObject.Find ("Audio_Ambience");
        if (audioAmbience != null) {
            audioAmbience.SetActive (false);
        }

        this.currentCarToRank = currentCarToRank;
        // HUDRaceFinish sets raceIsFinished right away, so messages and pausing stop at once,
        // while the coroutine chain waits before tearing the HUD down.
        HUDRaceFinish();
        StartCoroutine(RaceFinishHandler());
    }

    IEnumerator RaceFinishHandler()
    {
        // Timeline from the finish: at 0 s the flags show centred, at 1 s they are hidden and
        // postRaceCountdownFinished is set on the game logic, and at 2 s the HUD is destroyed and
        // results begin.
        yield return new WaitForSeconds(1.0f);
        // Checked because HUDKill destroys the flags object, and Unity's null check is then true
        // for it.
        if (ui_display_Flags != null){
            ui_display_Flags.SetActive(false);
        }

        baseGameLogic.postRaceCountdownFinished = true;
        StartCoroutine(RaceFinishHandler2());
    }

    IEnumerator RaceFinishHandler2()
    {
        yield return new WaitForSeconds(1.0f);
        // The HUD objects are destroyed before the result UI is built, so nothing after this point
        // may touch inputs, minimap, flags or countdown.
        HUDKill();

        // 백버튼 사용 가능
        BackKeyEventHandler.isEnableBackKey = true;

        // Mission and special mission races show the six-row rank list first and ask for results
        // only when Next is pressed. Every other mode asks at once.
        if (GameManager.isPlayMission == true || GameManager.isPlaySpecialMission == true)
        {
            ShowMissionRankInfo();
        }
        else
        {
            RequestRaceResult();
        }
    }

    /// <summary>
    /// Registered by ShowMissionRankNextButton, so the back key acts as the Next button on the rank
    /// list.
    /// </summary>
    private void OnBackKey()
    {
        OnMissionRankNextButtonClicked();
    }

    void ShowMissionRankInfo()
    {
        // Fills exactly six rows. Cars that exist go to the row for their rank, and rows with no
        // car are blanked.
        RaceCarData[] rcd = RaceManager.instance.raceData.raceCarData;
        for (int i = 0; i < 6; ++i)
        {
            if (i < rcd.Length)   // 데이터가 있는 경우
            {
                // The row comes from the car's rank, not from its index. For example,
                // currentCarToRank[1] = 0 puts car 1 into row "1". This assumes currentCarToRank
                // has an entry for each car, with ranks 0 to 5.
                GameObject goScrollItem = goMissionRankList.transform.Find((currentCarToRank[i] + 1).ToString()).gameObject;
                GameObject goCarInfo = goScrollItem.transform.Find("CarInfo").gameObject;
                UILabel lbRank = goScrollItem.transform.Find("Label_rank").gameObject.GetComponent<UILabel>();
                UILabel lbRankTh = lbRank.transform.Find("Label_th").gameObject.GetComponent<UILabel>();
                UILabel lbName = goScrollItem.transform.Find("Label_name").gameObject.GetComponent<UILabel>();
                UISprite spName = goScrollItem.transform.Find("Sprite_name").gameObject.GetComponent<UISprite>();
                UISprite spNameOn = goScrollItem.transform.Find("Sprite_name_on").gameObject.GetComponent<UISprite>();
                UILabel lbCarLv = goCarInfo.transform.Find("Label_car_lv").gameObject.GetComponent<UILabel>();
                UISprite spGrade = goCarInfo.transform.Find("Sprite_grade").gameObject.GetComponent<UISprite>();
                UITexture txCarIcon = goCarInfo.transform.Find("Texture_carIcon").gameObject.GetComponent<UITexture>();

                lbName.text = rcd[i].userName;
                lbCarLv.text = rcd[i].carLv.ToString();

                // Car index 0 gets the highlighted name sprite and the others get the plain one.
                if (i == 0)
                {
                    spName.gameObject.SetActive(false);
                    spNameOn.gameObject.SetActive(true);
                }
                else
                {
                    spName.gameObject.SetActive(true);
                    spNameOn.gameObject.SetActive(false);
                }

                // The loop variable i is shared across iterations, and the texture callback runs
                // later, after the loop has moved on. Copying it gives each callback its own
                // index.
                int index = i;
                StartCoroutine(AssetBundleManager.instance.LoadTexture("PartsCar", "parts_car_" + rcd[i].carNo.ToString(), (texture) =>
                {
                    goScrollItem.GetComponent<CarDetailInfoScrollItemTrigger>().carLv = (short)rcd[index].carLv;
                    goScrollItem.GetComponent<CarDetailInfoScrollItemTrigger>().carNo = (short)rcd[index].carNo;
                    // Each loaded icon gets a new unlit transparent material, then the icon is
                    // shown.
                    txCarIcon.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                    txCarIcon.mainTexture = texture;
                    txCarIcon.gameObject.SetActive(true);
                }));

                // Integer division of the car number picks the grade sprite. For example, carNo
                // 3005 gives grade 3 and sprite "cup_list_car_c2".
                int grade = rcd[i].carNo / 1000;
                spGrade.spriteName = "cup_list_car_c" + (grade - 1);

                goScrollItem.SetActive(true);
            }
            else
            {
                // Rows past the car count are picked by position alone, with their labels cleared
                // and the icon and grade hidden, so no stale data from the prefab shows.
                GameObject goScrollItem = goMissionRankList.transform.Find((i + 1).ToString()).gameObject;
                GameObject goCarInfo = goScrollItem.transform.Find("CarInfo").gameObject;
                UILabel lbRank = goScrollItem.transform.Find("Label_rank").gameObject.GetComponent<UILabel>();
                UILabel lbRankTh = lbRank.transform.Find("Label_th").gameObject.GetComponent<UILabel>();
                UILabel lbName = goScrollItem.transform.Find("Label_name").gameObject.GetComponent<UILabel>();
                UISprite spName = goScrollItem.transform.Find("Sprite_name").gameObject.GetComponent<UISprite>();
                UISprite spNameOn = goScrollItem.transform.Find("Sprite_name_on").gameObject.GetComponent<UISprite>();
                UILabel lbCarLv = goCarInfo.transform.Find("Label_car_lv").gameObject.GetComponent<UILabel>();
                UISprite spGrade = goCarInfo.transform.Find("Sprite_grade").gameObject.GetComponent<UISprite>();
                UITexture txCarIcon = goCarInfo.transform.Find("Texture_carIcon").gameObject.GetComponent<UITexture>();

                lbRank.text = string.Empty;
                lbRankTh.text = string.Empty;
                lbName.text = string.Empty;
                lbCarLv.text = string.Empty;

                spName.gameObject.SetActive(true);
                spNameOn.gameObject.SetActive(false);
                txCarIcon.gameObject.SetActive(false);
                spGrade.gameObject.SetActive(false);

                goScrollItem.SetActive(true);
            }
        }

        goMissionRank.SetActive(true);
    }

    public void ShowMissionRankNextButton()
    {
        // 백버튼 기능 추가
        BackKeyEventHandler.instance.onBackKeyEvent += OnBackKey;

        // Subscribes the back key and shows Next. The subscription is removed in
        // OnMissionRankNextButtonClicked, which both the button and the back key reach.
        goMissionRank.transform.Find("NextButton").gameObject.SetActive(true);
    }

    public void OnMissionRankNextButtonClicked()
    {
        // 백버튼 기능 제거
        BackKeyEventHandler.instance.onBackKeyEvent -= OnBackKey;

        // Fixed updates on the game logic are stopped before results are requested, and the rank
        // panel is hidden after the request is sent.
        baseGameLogic.StopFixedUpdate();
        RequestRaceResult();
        goMissionRank.SetActive(false);
    }

    /// <summary>
    /// Sets the named layer on the transform and every descendant, depth-first, so the whole popup
    /// hierarchy is on one layer rather than only its root.
    /// </summary>
    void ChangeLayersRecursively(Transform trans, string name)
    {
        trans.gameObject.layer = LayerMask.NameToLayer(name);
        foreach (Transform child in trans)
        {
            ChangeLayersRecursively(child, name);
        }
    }

    public void RequestRaceResult()
    {
        // A testbed launch skips the server and goes back to the initial scene.
        if(GameSettings.instance.testBedLaunched)
        {
            TransitionManager.instance.TransitionRaceToInitial();
        }
        else
        {
            // The screen is blocked until the answer arrives. Each Send callback below unblocks it
            // as its first step.
            RequestErrorHandler.instance.SetDisableScreen(true);

            // The result root and its popup are built once, then reused by OnRetryRaceFinish, so
            // the popup handlers stay attached to one manager.
            if (resultGO == null)
            {
                resultGO = Instantiate(Resources.Load("Race/RaceResult"), new Vector3(-500, 0, 0), Quaternion.identity) as GameObject;
                GameObject popupPrefab = Resources.Load("Popup/Panel-Popup", typeof(GameObject)) as GameObject;
                // The popup is parented under the result scene's camera and renamed. It is then
                // moved to the RaceResult layer so it sits with the rest of the result UI.
                GameObject tempPopup = NGUITools.AddChild(resultGO.transform.Find("UI Root/Camera").gameObject, popupPrefab);
                tempPopup.name = "Panel-Popup";

                ChangeLayersRecursively(tempPopup.transform, "RaceResult");
                popupUIManager = tempPopup.GetComponent<PopupUIManager>();
            }

            // NGUITools.AddChild places an instantiated copy under the panel, and Unity names a
            // copy "<name>(Clone)". That is why the Show* methods look for "League(Clone)",
            // "Mission(Clone)" and so on, while the instances named here stay at the scene root.
            GameObject resultType = null;
            switch (raceMode)
            {
                case RaceMode.League:
                    {
                        resultType = Instantiate(Resources.Load("Race/League"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        resultType.name = "League";

                        GameObject raceRankChange = Instantiate(Resources.Load("Race/LeagueRaceRankChange"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        raceRankChange.name = "LeagueRaceRankChange";

                        GameObject rankChange = Instantiate(Resources.Load("Race/LeagueRankChange"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        rankChange.name = "LeagueRankChange";

                        NGUITools.AddChild(resultGO.transform.Find("UI Root/Camera/Panel").gameObject, resultType);
                        NGUITools.AddChild(resultGO.transform.Find("UI Root/Camera/Panel").gameObject, rankChange);
                        NGUITools.AddChild(resultGO.transform.Find("UI Root/Camera/Panel").gameObject, raceRankChange);

                        RequestLeagueRaceResult();
                        break;
                    }
                case RaceMode.Normal:
                case RaceMode.Elimination:
                case RaceMode.TimeExtend:
                case RaceMode.Boss:
                case RaceMode.Reverse:
                    {
                        resultType = Instantiate(Resources.Load("Race/Mission"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        resultType.name = "Mission";
                        NGUITools.AddChild(resultGO.transform.Find("UI Root/Camera/Panel").gameObject, resultType);

                        // A Mission result layout is used by several modes, but the request
                        // depends on the GameManager flags: stage missions first, then special
                        // missions. If neither flag is set, no request is sent.
                        if (GameManager.isPlayMission == true)
                        {
                            RequestMissionRaceResult();
                        }
                        else if (GameManager.isPlaySpecialMission == true)
                        {
                            RequestSpecialMissionRaceResult();
                        }

                        break;
                    }
                case RaceMode.Cup:
                    {
                        resultType = Instantiate(Resources.Load("Race/Cup"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        resultType.name = "Cup";
                        GameObject rankChange = Instantiate(Resources.Load("Race/CupRankChange"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        rankChange.name = "CupRankChange";
                        NGUITools.AddChild(resultGO.transform.Find("UI Root/Camera/Panel").gameObject, resultType);
                        NGUITools.AddChild(resultGO.transform.Find("UI Root/Camera/Panel").gameObject, rankChange);

                        RequestCupRaceResult();
                        break;
                    }
                case RaceMode.ClanMission:
                    {
                        resultType = Instantiate(Resources.Load("Race/ClanMission"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        resultType.name = "ClanMission";
                        NGUITools.AddChild(resultGO.transform.Find("UI Root/Camera/Panel").gameObject, resultType);
                        RequestClanMissionRaceResult();
                        break;
                    }
                case RaceMode.ClanRecord:
                    {
                        resultType = Instantiate(Resources.Load("Race/ClanRecord"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        resultType.name = "ClanRecord";
                        NGUITools.AddChild(resultGO.transform.Find("UI Root/Camera/Panel").gameObject, resultType);
                        RequestClanRecordResult();
                        break;
                    }
                case RaceMode.ClanAttack:
                    {
                        resultType = Instantiate(Resources.Load("Race/ClanAttack"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        resultType.name = "ClanAttack";
                        NGUITools.AddChild(resultGO.transform.Find("UI Root/Camera/Panel").gameObject, resultType);
                        RequestClanAttackResult();
                        break;
                    }
                case RaceMode.ClanDefence:
                    {
                        resultType = Instantiate(Resources.Load("Race/ClanDefence"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        resultType.name = "ClanDefence";
                        NGUITools.AddChild(resultGO.transform.Find("UI Root/Camera/Panel").gameObject, resultType);
                        RequestClanDefenceResult();
                        break;
                    }
                // Modes with no result screen leave straight for the main scene.
                default:
                    {
                        TransitionManager.instance.TransitionRaceToMain();
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Detaches both handlers from both popup events. Removing a delegate that was never added does
    /// nothing in C#, so this can run whichever pair was attached.
    /// </summary>
    void RemovePopupDelegate()
    {
        popupUIManager.pushSinglePopupBtn -= OnReturnToMain;
        popupUIManager.pushSinglePopupBtn -= OnRetryRaceFinish;
        popupUIManager.pushPopupCloseBtn -= OnReturnToMain;
        popupUIManager.pushPopupCloseBtn -= OnRetryRaceFinish;
    }

    /// <summary>
    /// Handlers are removed before acting, so a popup opened later does not also trigger this
    /// choice.
    /// </summary>
    public void OnReturnToMain(int popupType)
    {
        RemovePopupDelegate();
        TransitionManager.instance.TransitionRaceToMain();
    }

    /// <summary>
    /// A retry runs the whole RequestRaceResult again: it reuses resultGO, adds another result
    /// prefab for the mode and resends the finish request.
    /// </summary>
    public void OnRetryRaceFinish(int popupType)
    {
        RemovePopupDelegate();
        RequestRaceResult();
    }

    /// <summary>
    /// Single-button popup. Only the button is wired, to OnReturnToMain, not the close event.
    /// </summary>
    public void OpenCupEnd()
    {
        var title = Localization.Localize("CUI_POPUP_TITLE"); // (Invalid Cup)
        var desc = string.Format(Localization.Localize("CUI_POPUP_INVALID_CUP_NO"));
        popupUIManager.pushSinglePopupBtn += OnReturnToMain;
        popupUIManager.OpenSinglePopup(title, desc, Localization.Localize("OK"), 1);
    }

    public void OpenLeagueEnd()
    {
        var title = Localization.Localize("TITLE_LEAGUE");
        var desc = string.Format(Localization.Localize("LUI_LEAGUE_END"));
        popupUIManager.pushSinglePopupBtn += OnReturnToMain;
        popupUIManager.OpenSinglePopup(title, desc, Localization.Localize("OK"), 1);
    }

    /// <summary>
    /// Special-mission state is cleared and the jump to the special mission main is flagged before
    /// the popup, so leaving through OnReturnToMain lands there.
    /// </summary>
    public void OpenSpecialMissionEnd()
    {
        // 특수 임무 애니메이션 초기화
        GameManager.needSpecialMissionAnimation = false;
        GameManager.isPlaySpecialMission = false;
        GameManager.goToSpecialMissionMain = true;

        var title = Localization.Localize("SUI_TITLE");
        var desc = string.Format(Localization.Localize("SUI_POPUP_INVALID_MISSION_NO"));

        popupUIManager.pushSinglePopupBtn += OnReturnToMain;
        popupUIManager.OpenSinglePopup(title, desc, Localization.Localize("OK"), 1);
    }

    public void ShowRaceErrorResult(int result)
    {
        string title = string.Empty;
        string desc = string.Empty;
        // Known result codes send both the OK button and the close button to the main scene. Any
        // other code shows the code in a generic error and retries the request instead.
        if (result == 23601)
        {
            title = Localization.Localize("COMISSION_TITLE");
            desc = Localization.Localize("COMISSION_POPUP_ENDMISSION");
            popupUIManager.pushSinglePopupBtn += OnReturnToMain;
            popupUIManager.pushPopupCloseBtn += OnReturnToMain;
        }
        else if(result == 23602)
        {
            // Same title, message and handlers as the branch above.
            title = Localization.Localize("COMISSION_TITLE");
            desc = Localization.Localize("COMISSION_POPUP_ENDMISSION");
            popupUIManager.pushSinglePopupBtn += OnReturnToMain;
            popupUIManager.pushPopupCloseBtn += OnReturnToMain;
        }
        else if(result == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_MATCH_PHASE_CHANGE)
        {
            // Both clan phase errors clear the attack, defence and record flags and set goClanner,
            // so the main scene heads to the clan screen.
            title = Localization.Localize("CLAN_CLANBATTLE_RACE"); // "Clan Battle";
            desc = Localization.Localize("CLAN_CLANBATTLE_PHASECHANGE2"); // "Sorry! The battle time is over.";
            popupUIManager.pushSinglePopupBtn += OnReturnToMain;
            popupUIManager.pushPopupCloseBtn += OnReturnToMain;
            // 클랜 메인으로 이동 처리
            GameManager.isPlayClanMatchAttack = false;
            GameManager.isPlayClanMatchDefence = false;
            GameManager.isPlayClanMatchRecord = false;
            GameManager.goClanner = true;
        }
        else if(result == 23521)
        {
            title = Localization.Localize("CLAN_CLANBATTLE_RACE"); // "Clan Battle";
            desc = Localization.Localize("CLAN_CLANBATTLE_PHASECHANGE1"); // "Sorry! Battle time has not yet come.";
            popupUIManager.pushSinglePopupBtn += OnReturnToMain;
            popupUIManager.pushPopupCloseBtn += OnReturnToMain;
            // 클랜 메인으로 이동 처리
            GameManager.isPlayClanMatchAttack = false;
            GameManager.isPlayClanMatchDefence = false;
            GameManager.isPlayClanMatchRecord = false;
            GameManager.goClanner = true;
        }
        else if(result == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_BAN)
        {
            // The ban branch also clears the clan mission flag but does not set goClanner.
            desc = Localization.Localize("CLAN_BAN_POPUP_DESC"); // "You can no longer play game because violation of terms of use"
            title = Localization.Localize("CLAN_CLANBATTLE_RACE"); // "Clan Battle";
            popupUIManager.pushSinglePopupBtn += OnReturnToMain;
            popupUIManager.pushPopupCloseBtn += OnReturnToMain;
            // 클랜 메인으로 이동 처리
            GameManager.isPlayClanMatchAttack = false;
            GameManager.isPlayClanMatchDefence = false;
            GameManager.isPlayClanMatchRecord = false;
            GameManager.isPlayClanMission = false;
        }
        else
        {
            // For example, a result of 500 formats the ERROR_CODE text with 500, and OK or close
            // runs OnRetryRaceFinish.
            title = Localization.Localize("ERROR_POPUP_TITLE");
            desc = string.Format(Localization.Localize("ERROR_CODE"), result);
            popupUIManager.pushSinglePopupBtn += OnRetryRaceFinish;
            popupUIManager.pushPopupCloseBtn += OnRetryRaceFinish;
        }

        popupUIManager.OpenSinglePopup(title, desc, Localization.Localize("OK"), 1);
    }//

    void ShowCupRaceResult(int oldMoney, int newMoney, float lastRaceTime, int result, int change_rank_condition, player_cup_class_rank_table_info rank_table)
    {
        // Relies on RequestRaceResult having added the Cup prefab under the result panel.
        GameObject cupResultGO = resultGO.transform.Find("UI Root/Camera/Panel/Cup(Clone)").gameObject;
        cupResultGO.SetActive(true);
        // Rank comes from racePosition, the one-based value set by UpdateRacePosition.
        int currentRank = racePosition;
        CupResultHandler scriptCupResult = cupResultGO.GetComponent<CupResultHandler>();
        // Times are passed in seconds: the player's own race time, and the answer's last time
        // divided by 1000 by the caller. The reward is the coin difference, so 1200 before and
        // 1500 after gives 300.
        scriptCupResult.SetResult(currentRank, raceData.raceTime[0]._PlainValue, lastRaceTime, newMoney - oldMoney, rank_table, change_rank_condition, limitedItemInfo, limitedItemDetailInfo);
    }

    public void RequestCupRaceResult()
    {
        // Every finish request below follows one pattern: a NetSender built for the mode, the
        // current money info attached, property ids paired with local values, optional ghost data,
        // then Send with a callback for the answer.
        NetSender<gc_ls_player_cup_race_finish_req, gc_ls_player_cup_race_finish_ans> sender = new NetSender<gc_ls_player_cup_race_finish_req, gc_ls_player_cup_race_finish_ans>();
        gc_ls_player_cup_race_finish_req req = sender.GetReq();
        req.SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        player_request_info request_info = req.GetRequestInfo();

        int classNo = raceData.classNo;
        int cupNo = raceData.cupNo;
        int carNo = raceData.carNo;
        int lap = raceData.numOfLap;
        // The race time is sent in whole milliseconds, truncated by the cast. For example, 83.4567
        // s becomes 83456.
        int time = (int)(raceData.raceTime[0]._PlainValue * 1000);

        // 차량 정보 해더에 포함
        player_car_info carInfo = null;
        // The car entry is looked up by carNo cast to short. The played count read from it is sent
        // in the request.
        if (DataManager.instance.playerCarDictionary.ContainsKey(((short)carNo)))
        {
            carInfo = DataManager.instance.playerCarDictionary[((short)carNo)];
        }
        int played_count = carInfo.GetPropTable((short)324);

        request_info.SetPropTable((short)396, classNo);
        request_info.SetPropTable((short)531, cupNo);
        request_info.SetPropTable((short)303, carNo);
        request_info.SetPropTable((short)324, played_count);
        request_info.SetPropTable((short)360, lap);
        request_info.SetPropTable((short)361, time);
        request_info.SetPropTable((short)363, racePosition);
        request_info.SetPropTable((short)732, RaceManager.raceServerKey);
        req.SetRequestInfo(request_info);
        // Ghost data is the byte array from the game logic. The ghost table also gets the player's
        // one-based start position.
        req.GetGhostTableInfo().SetGhostInfo(baseGameLogic.convertByteArray());
        req.GetGhostTableInfo().SetPropTable((short)363, raceData.startPosition[0]+1);

        sender.Send((answer) =>
        {
            int player_result = answer.GetResult();
            RequestErrorHandler.instance.SetDisableScreen(false);
            // A result of 1 means success. The cup reset branch and the error popup handle every
            // other result.
            if (player_result == 1)
            {
                Dictionary<short, int> itemCnt = new Dictionary<short, int>(answer.GetAnswerInfo().GetPropTable());
                // Limited items are taken only when the answer's property table has key 24300.
                // Otherwise both fields are cleared, so no earlier race's items show.
                if (itemCnt.ContainsKey((short)24300))
                {
                    limitedItemInfo = new game_limited_item_info(answer.GetLimitedItemInfo());
                    limitedItemDetailInfo = new game_item_info(answer.GetLimitedItemInfo().GetItemInfo());

                }
                else
                {
                    limitedItemInfo = null;
                    limitedItemDetailInfo = null;
                }

                // The old coin count has to be read before UpdatePlayerMoneyInfo overwrites it, or
                // the reward difference would be 0.
                int oldMoney = DataManager.instance.playerCoin;
                int newMoney = answer.GetMoneyInfo().GetPropTable((short)315);
                int _last_plr_result = answer.GetAnswerInfo().GetPropTable((short)362);
                int change_rank_condition = answer.GetAnswerInfo().GetPropTable((short)409);
                player_cup_class_rank_table_info rank_table = answer.GetRankTable();

                DataManager.instance.UpdatePlayerMoneyInfo(answer.GetMoneyInfo().GetPropTable());

                // An empty last race time is shown as 0.
                if (Util.IsEmptyRaceTime(_last_plr_result))
                {
                    _last_plr_result = 0;
                }

                ShowCupRaceResult(oldMoney, newMoney, (float)_last_plr_result / 1000.0f, player_result, change_rank_condition, rank_table);
            }
            else if (player_result == (int)CupManager.CupErrorCode.ERROR_CODE_INVALID_CUP_NO)
            {
                // Clears the challenge flag and the class selection before the popup, so the
                // player does not return to a cup that no longer exists.
                GameManager.isPlayChallenge = false;
                CupManager.instance.SelectClassNo = -1;

                OpenCupEnd();
            }
            else
            {
                ShowRaceErrorResult(player_result);
            }
        });
    }

    // 클랜 매치 수비결과 요청
    public void RequestClanDefenceResult()
    {
        // Defence requests carry the season, the selected track and entry, and the defence race
        // number. No ghost data is sent.
        NetSender<gc_ls_player_clan_match_defence_race_finish_req, gc_ls_player_clan_match_defence_race_finish_ans> sender = new NetSender<gc_ls_player_clan_match_defence_race_finish_req, gc_ls_player_clan_match_defence_race_finish_ans>();
        gc_ls_player_clan_match_defence_race_finish_req req = sender.GetReq();
        req.SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        player_request_info request_info = req.GetRequestInfo();
        int seasonNo = ClanManager.instance.mClanMatchSeason;
        int carNo = raceData.carNo;
        int lap = raceData.numOfLap;
        int time = (int)(raceData.raceTime[0]._PlainValue * 1000);
        player_car_info carInfo = null;
        if (DataManager.instance.playerCarDictionary.ContainsKey(((short)carNo)))
        {
            carInfo = DataManager.instance.playerCarDictionary[((short)carNo)];
        }
        int played_count = carInfo.GetPropTable((short)324);

        request_info.SetPropTable((short)15124, seasonNo);
        request_info.SetPropTable((short)411, ClanManager.instance.mSelectTrackUniqueNo);
        request_info.SetPropTable((short)412, ClanManager.instance.mSelectUniqueNo);
        request_info.SetPropTable((short)303, carNo);
        request_info.SetPropTable((short)324, played_count);
        request_info.SetPropTable((short)360, lap);
        request_info.SetPropTable((short)361, time);
        request_info.SetPropTable((short)564, ClanManager.instance.mSelectDefenceRaceNo);
        request_info.SetPropTable((short)732, RaceManager.raceServerKey);

        req.SetRequestInfo(request_info);

        sender.Send((answer) =>
            {
                gc_ls_player_clan_match_defence_race_finish_ans ans =answer;
                int player_result = ans.GetResult();
                RequestErrorHandler.instance.SetDisableScreen(false);
                if (player_result == 1)
                {
                    // The score from the answer goes to the defence screen with the coin
                    // difference, read before the money update.
                    int score = ans.GetAnswerInfo().GetPropTable((short)15125);

                    int oldMoney = DataManager.instance.playerCoin;
                    int newMoney = ans.GetMoneyInfo().GetPropTable((short)315);

                    DataManager.instance.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());

                    ShowClanDefenceResult(oldMoney, newMoney, score);
                }
                else
                {
                    ShowRaceErrorResult(player_result);
                }
            });
    }//

    void ShowClanDefenceResult(int oldMoney, int newMoney, int result)
    {
        GameObject resultGO_clanDefence = resultGO.transform.Find("UI Root/Camera/Panel/ClanDefence(Clone)").gameObject;
        resultGO_clanDefence.SetActive(true);

        ClanDefenceResultHandler scriptResult = resultGO_clanDefence.GetComponent<ClanDefenceResultHandler>();
        // The race time is passed here in milliseconds as a float, not in seconds.
        scriptResult.SetResult(result, raceData.raceTime[0]._PlainValue * 1000, newMoney - oldMoney);
    }

    // 클랜 매치 공격결과 요청
    public void RequestClanAttackResult()
    {
        // Same as the defence request, but with the attack race number, ghost data and the start
        // position.
        NetSender<gc_ls_player_clan_match_attack_race_finish_req, gc_ls_player_clan_match_attack_race_finish_ans> sender = new NetSender<gc_ls_player_clan_match_attack_race_finish_req, gc_ls_player_clan_match_attack_race_finish_ans>();
        gc_ls_player_clan_match_attack_race_finish_req req = sender.GetReq();
        req.SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        player_request_info request_info = req.GetRequestInfo();
        int seasonNo = ClanManager.instance.mClanMatchSeason;
        int carNo = raceData.carNo;
        int lap = raceData.numOfLap;
        int time = (int)(raceData.raceTime[0]._PlainValue * 1000);
        player_car_info carInfo = null;
        if (DataManager.instance.playerCarDictionary.ContainsKey(((short)carNo)))
        {
            carInfo = DataManager.instance.playerCarDictionary[((short)carNo)];
        }
        int played_count = carInfo.GetPropTable((short)324);

        request_info.SetPropTable((short)15124, seasonNo);
        request_info.SetPropTable((short)411, ClanManager.instance.mSelectTrackUniqueNo);
        request_info.SetPropTable((short)412, ClanManager.instance.mSelectUniqueNo);
        request_info.SetPropTable((short)303, carNo);
        request_info.SetPropTable((short)324, played_count);
        request_info.SetPropTable((short)360, lap);
        request_info.SetPropTable((short)361, time);
        request_info.SetPropTable((short)564, ClanManager.instance.mSelectAttackRaceNo);
        request_info.SetPropTable((short)732, RaceManager.raceServerKey);

        req.SetRequestInfo(request_info);

        req.GetGhostTableInfo().SetGhostInfo(baseGameLogic.convertByteArray());
        req.GetGhostTableInfo().SetPropTable((short)363, raceData.startPosition[0]+1);

        sender.Send((answer) =>
            {
                gc_ls_player_clan_match_attack_race_finish_ans ans = answer;
                int player_result = ans.GetResult();
                RequestErrorHandler.instance.SetDisableScreen(false);
                if (player_result == 1)
                {
                    int score = ans.GetAnswerInfo().GetPropTable((short)15125);

                    int oldMoney = DataManager.instance.playerCoin;
                    int newMoney = ans.GetMoneyInfo().GetPropTable((short)315);

                    DataManager.instance.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());

                    // The answer also carries the remaining chance count, which goes to the attack
                    // result screen.
                    int remainChance = ans.GetAnswerInfo().GetPropTable((short)533);

                    ShowClanAttackResult(oldMoney, newMoney, score, remainChance);
                }
                else
                {
                    ShowRaceErrorResult(player_result);
                }
            });
    }//

    void ShowClanAttackResult(int oldMoney, int newMoney, int result, int remainChance)
    {
        GameObject resultGO_clanAttack = resultGO.transform.Find("UI Root/Camera/Panel/ClanAttack(Clone)").gameObject;
        resultGO_clanAttack.SetActive(true);
        ClanAttackResultHandler scriptResult = resultGO_clanAttack.GetComponent<ClanAttackResultHandler>();
        scriptResult.SetResult(result, raceData.raceTime[0]._PlainValue * 1000, newMoney - oldMoney, remainChance);
    }//

    // 클랜매치 기록전 결과 요청
    public void RequestClanRecordResult()
    {
        // Record requests use the track number from raceData and send ghost data without a start
        // position.
        NetSender<gc_ls_player_clan_match_record_race_finish_req, gc_ls_player_clan_match_record_race_finish_ans> sender = new NetSender<gc_ls_player_clan_match_record_race_finish_req, gc_ls_player_clan_match_record_race_finish_ans>();
        gc_ls_player_clan_match_record_race_finish_req req = sender.GetReq();
        req.SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        player_request_info request_info = req.GetRequestInfo();
        int seasonNo = ClanManager.instance.mClanMatchSeason;
        int trackNo = RaceManager.instance.raceData.trackUniqNo;
        int carNo = raceData.carNo;
        int lap = raceData.numOfLap;
        int time = (int)(raceData.raceTime[0]._PlainValue * 1000);
        player_car_info carInfo = null;
        if (DataManager.instance.playerCarDictionary.ContainsKey(((short)carNo)))
        {
            carInfo = DataManager.instance.playerCarDictionary[((short)carNo)];
        }
        int played_count = carInfo.GetPropTable((short)324);

        request_info.SetPropTable((short)15124, seasonNo);
        request_info.SetPropTable((short)411, trackNo);
        request_info.SetPropTable((short)303, carNo);
        request_info.SetPropTable((short)324, played_count);
        request_info.SetPropTable((short)360, lap);
        request_info.SetPropTable((short)361, time);
        request_info.SetPropTable((short)732, RaceManager.raceServerKey);

        req.SetRequestInfo(request_info);

        req.GetGhostTableInfo().SetGhostInfo(baseGameLogic.convertByteArray());

        sender.Send((answer) =>
            {
                gc_ls_player_clan_match_record_race_finish_ans ans = answer;
                int player_result = ans.GetResult();
                RequestErrorHandler.instance.SetDisableScreen(false);
                if (player_result == 1)
                {
                    int oldMoney = DataManager.instance.playerCoin;
                    int newMoney = ans.GetMoneyInfo().GetPropTable((short)315);
                    // The last race time stays in milliseconds here, matching the millisecond race
                    // time that ShowClanRecordResult passes.
                    int _last_plr_result = ans.GetAnswerInfo().GetPropTable((short)362);

                    DataManager.instance.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());

                    if (Util.IsEmptyRaceTime(_last_plr_result))
                    {
                        _last_plr_result = 0;
                    }

                    ShowClanRecordResult(oldMoney, newMoney, _last_plr_result);
                }
                else
                {
                    ShowRaceErrorResult(player_result);
                }
            });
    }//

    void ShowClanRecordResult(int oldMoney, int newMoney, float lastRaceTime)
    {
        GameObject resultGO_mission = resultGO.transform.Find("UI Root/Camera/Panel/ClanRecord(Clone)").gameObject;
        resultGO_mission.SetActive(true);
        ClanRecordResultHandler scriptResult = resultGO_mission.GetComponent<ClanRecordResultHandler>();
        scriptResult.SetResult(newMoney - oldMoney, raceData.raceTime[0]._PlainValue * 1000, lastRaceTime);
    }//

    public void RequestLeagueRaceResult()
    {
        NetSender<gc_ls_player_league_race_finish_req, gc_ls_player_league_race_finish_ans> sender = new NetSender<gc_ls_player_league_race_finish_req, gc_ls_player_league_race_finish_ans>();
        gc_ls_player_league_race_finish_req req = sender.GetReq();
        req.SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        player_request_info request_info = req.GetRequestInfo();

        // The league group number is added only when LeagueProgress is 1.
        if (LeagueManager.instance.LeagueProgress == 1)
        {
            int groupNo = LeagueManager.instance.leagueInfo.GetPropTable((short)306);
            request_info.SetPropTable((short)306, groupNo);
        }

        int raceNo = raceData.raceNo;
        int trackNo = RaceManager.instance.raceData.trackUniqNo;
        int carNo = raceData.carNo;
        int lap = raceData.numOfLap;
        int time = (int)(raceData.raceTime[0]._PlainValue * 1000);
        int ranking = racePosition;

        player_car_info carInfo = null;
        if (DataManager.instance.playerCarDictionary.ContainsKey(((short)carNo)))
        {
            carInfo = DataManager.instance.playerCarDictionary[((short)carNo)];
        }
        int played_count = carInfo.GetPropTable((short)324);

        request_info.SetPropTable((short)307, raceNo);
        request_info.SetPropTable((short)411, trackNo);
        request_info.SetPropTable((short)303, carNo);
        request_info.SetPropTable((short)324, played_count);
        request_info.SetPropTable((short)360, lap);
        request_info.SetPropTable((short)361, time);
        request_info.SetPropTable((short)363, ranking);
        request_info.SetPropTable((short)732, RaceManager.raceServerKey);
        req.SetRequestInfo(request_info);
        req.GetGhostTableInfo().SetGhostInfo(baseGameLogic.convertByteArray());
        req.GetGhostTableInfo().SetPropTable((short)363, raceData.startPosition[0]+1);

        sender.Send((answer) =>
        {
            gc_ls_player_league_race_finish_ans ans = answer;
            int player_result = ans.GetResult();
            RequestErrorHandler.instance.SetDisableScreen(false);
            if (player_result == 1)
            {
                // A positive achievement key from the answer is sent to the achievement manager.
                int achiveNo = ans.GetAnswerInfo().GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ACHIEVE_KEY);
                if (achiveNo > 0)
                {
                    GoogleAchieveManager.SendAchievement(achiveNo);
                }

                // Coins and coupons are both read before the updates below, so both reward
                // differences are worked out against the old values.
                int oldMoney = DataManager.instance.playerCoin;
                int newMoney = ans.GetMoneyInfo().GetPropTable((short)315);
                int oldCoupon = DataManager.instance.playerCoupon;
                int newCoupon = ans.GetMoneyInfo().GetPropTable((short)320);
                int lastRaceTimes = ans.GetAnswerInfo().GetPropTable((short)362);
                int change_rank_condition = ans.GetAnswerInfo().GetPropTable((short)409);
                trackNo = ans.GetAnswerInfo().GetPropTable((short)411);

                player_league_race_rank_table_info race_rank_table = ans.GetRaceRankTableInfo();
                player_league_rank_table_info rank_table = ans.GetRankTableInfo();

                // Level, money, car and league rank data are all updated before the result screen
                // opens.
                DataManager.instance.UpdatePlayerLevelInfo(ans.GetLevelInfo().GetPropTable());
                DataManager.instance.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
                DataManager.instance.UpdatePlayerCarInfoDic(ans.GetCarTableInfo().GetCarTable());
                LeagueManager.instance.UpdateLeageuRankTable(rank_table);

                // An empty last race time becomes 0 and is then converted to seconds for the
                // result screen.
                if (Util.IsEmptyRaceTime(lastRaceTimes))
                {
                    lastRaceTimes = 0;
                }

                ShowLeagueRaceResult(oldMoney, newMoney, oldCoupon, newCoupon, (float)lastRaceTimes / 1000.0f, change_rank_condition, race_rank_table, rank_table);
            }
            else if (player_result == (int)ActionResult.RESULT_LEAGUE_ALREADY_FINISHED)
            {
                // 챌린지 게임 모드 종료
                // 오픈 팝업
                LeagueManager.instance.UpdateLeagueProgress(ans.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_LAST_COMPLTED_LEAGUE_NO));
                // The league has already ended: progress moves to the last completed league
                // number, and league data is reloaded before the end popup.
                StartCoroutine(LeagueManager.instance.ReloadLeagueData(OnReloadLeagueData));
            }
            else
            {
                ShowRaceErrorResult(player_result);
            }
        });
    }

    public void OnReloadLeagueData(int result)
    {
        // Only a result of 1 unblocks the screen, clears the league flag and opens the end popup.
        // Any other result starts the reload again with this same callback, so it repeats until a
        // reload returns 1.
        if (result == 1)
        {
            RequestErrorHandler.instance.SetDisableScreen(false);
            GameManager.isPlayLeague = false;
            OpenLeagueEnd();
        }
        else
        {
            StartCoroutine(LeagueManager.instance.ReloadLeagueData(OnReloadLeagueData));
        }
    }

    void ShowLeagueRaceResult(int oldMoney, int newMoney, int oldCoupon, int newCoupon, float lastRaceTime, int change_rank_condition, player_league_race_rank_table_info race_rank_table, player_league_rank_table_info rank_table)
    {
        // Like the cup screen, but with coupon difference, race rank table and league rank table.
        // It shows whatever limited-item fields were last set.
        GameObject leagueResultGO = resultGO.transform.Find("UI Root/Camera/Panel/League(Clone)").gameObject;
        leagueResultGO.SetActive(true);
        int currentRank = racePosition;

        LeagueResultHandler scriptCupResult = leagueResultGO.GetComponent<LeagueResultHandler>();
        scriptCupResult.SetResult(currentRank, raceData.raceTime[0]._PlainValue, lastRaceTime, newMoney - oldMoney, newCoupon - oldCoupon, race_rank_table, rank_table, change_rank_condition, limitedItemInfo, limitedItemDetailInfo);
    }

    public void RequestClanMissionRaceResult()
    {
        NetSender<gc_ls_player_clan_mission_race_finish_req, gc_ls_player_clan_mission_race_finish_ans> sender = new NetSender<gc_ls_player_clan_mission_race_finish_req, gc_ls_player_clan_mission_race_finish_ans>();
        gc_ls_player_clan_mission_race_finish_req req = sender.GetReq();
        req.SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        player_request_info request_info = req.GetRequestInfo();

        // The clan mission request sends the selected mission, car number and level, completed
        // laps, race time in milliseconds, the server key and the clan's lose count.
        int missionNo = ClanMissionManager.instance.mSelectMissionNo;
        int carNo = raceData.carNo;
        int carLv = raceData.carLv;
        int lap = raceData.racedLap;    // FS가 러닝타임에 따라 만들어지므로, completed lap 사용
        int racedTime = (int)(raceData.raceTime[0]._PlainValue * 1000);

        request_info.SetPropTable((short)305, missionNo);
        request_info.SetPropTable((short)303, carNo);
        request_info.SetPropTable((short)324, carLv);
        request_info.SetPropTable((short)360, lap);
        request_info.SetPropTable((short)361, racedTime);
        request_info.SetPropTable((short)732, RaceManager.raceServerKey);
        request_info.SetPropTable((short)15152, ClanMissionManager.instance.mClanLoseCount);

        req.SetRequestInfo(request_info);

        sender.Send((ans) =>
        {
            int player_result = ans.GetResult();
            RequestErrorHandler.instance.SetDisableScreen(false);
            if (player_result == 1)
            {
                // Success is when the answer value at key 606 equals 1. The bonus popup flag is
                // stored on ClanMissionManager for later screens.
                int isSuccess = ans.GetAnswerInfo().GetPropTable((short)606);
                int alreadyCleared = ans.GetAnswerInfo().GetPropTable((short)372);
                ClanMissionManager.instance.mOpenBonusPopup = ans.GetAnswerInfo().GetPropTable((short)15153);
                // The target time shown next to the player's comes from the clan mission's stored
                // race info, not from the answer.
                int conditionRaceTime = ClanMissionManager.instance.mRaceInfo.GetPropTable((short)361);

                // Only money is updated. No level, car or card data is applied for clan missions.
                DataManager.instance.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());

                bool success = isSuccess == 1 ? true : false;
                ShowClanMissionRaceResult(success, alreadyCleared, conditionRaceTime, racedTime);
            }
            else
            {
                ShowRaceErrorResult(player_result);
            }
        });
    }

    public void RequestMissionRaceResult()
    {
        NetSender<gc_ls_player_stage_race_finish_req, gc_ls_player_stage_race_finish_ans> sender = new NetSender<gc_ls_player_stage_race_finish_req, gc_ls_player_stage_race_finish_ans>();
        gc_ls_player_stage_race_finish_req req = sender.GetReq();
        req.SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        player_request_info request_info = req.GetRequestInfo();

        // The mission number is read from the current stage table, and the race and race-mode
        // numbers come from raceData.
        int missionNo = StageManager.instance.player_stage_current_table.GetPropTable((short)605);
        int raceNo = raceData.raceNo;
        int raceModeNo = raceData.raceModeNo;
        int carNo = raceData.carNo;
        int lap = raceData.racedLap;    // FS가 러닝타임에 따라 만들어지므로, completed lap 사용
        int carLv = raceData.carLv;
        int racedTime = (int)(raceData.raceTime[0]._PlainValue * 1000);
        int ranking = racePosition;

        request_info.SetPropTable((short)601, missionNo);
        request_info.SetPropTable((short)307, raceNo);
        request_info.SetPropTable((short)211, raceModeNo);
        request_info.SetPropTable((short)303, carNo);
        request_info.SetPropTable((short)360, lap);
        request_info.SetPropTable((short)324, carLv);
        request_info.SetPropTable((short)361, racedTime);
        request_info.SetPropTable((short)363, ranking);
        request_info.SetPropTable((short)732, RaceManager.raceServerKey);

        req.SetRequestInfo(request_info);

        sender.Send((ans) =>
        {
            int player_result = ans.GetResult();
            RequestErrorHandler.instance.SetDisableScreen(false);
            if (player_result == 1)
            {
                // An achievement key above 0 is sent to the achievement manager.
                int achiveNo = ans.GetAnswerInfo().GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ACHIEVE_KEY);
                if (achiveNo > 0)
                {
                    GoogleAchieveManager.SendAchievement(achiveNo);
                }

                Dictionary<short, int> itemCnt = new Dictionary<short, int>(ans.GetAnswerInfo().GetPropTable());
                if (itemCnt.ContainsKey((short)24300))
                {
                    limitedItemInfo = new game_limited_item_info(ans.GetLimitedItemInfo());
                    limitedItemDetailInfo = new game_item_info(ans.GetLimitedItemInfo().GetItemInfo());

                }
                else
                {
                    limitedItemInfo = null;
                    limitedItemDetailInfo = null;
                }

                // The answer also sets the tutorial state, the stage rank and the clan mission
                // key. PauseUI and the race buttons use the tutorial state in later races.
                DataManager.instance.tutorial = ans.GetAnswerInfo().GetPropTable((short)761);
                StageManager.instance.curStageRank = ans.GetAnswerInfo().GetPropTable((short)504);
                StageManager.instance.clanMissionKey = ans.GetAnswerInfo().GetPropTable((short)618);

                player_stage_table_info stageInfo = new player_stage_table_info(ans.GetStageTableInfo());
                player_stage_current_table_info stageCurrentInfo = ans.GetStageCurTableInfo();

                player_world_rank_table_info worldRankInfo = ans.GetTopRankTableInfo();
                player_world_rank_table_info worldSurroundRankInfo = ans.GetSurroundRankTableInfo();

                // 이전 진행상태 갖고 있기
                PlayerDataManager.instance.old_gameLeagueProgress = PlayerDataManager.instance.game_league_progress;
                // The league, cup and clan progress values are copied into the old_ fields before
                // the answer overwrites them, so later screens can compare old with new.
                PlayerDataManager.instance.old_gameCupProgress = PlayerDataManager.instance.game_cup_progress;
                PlayerDataManager.instance.old_gameClanProgress = PlayerDataManager.instance.game_clan_progress;

                // 진행 상태 업데이트
                PlayerDataManager.instance.game_league_progress = ans.GetAnswerInfo().GetPropTable((short)623);
                PlayerDataManager.instance.game_cup_progress = ans.GetAnswerInfo().GetPropTable((short)624);
                PlayerDataManager.instance.game_clan_progress = ans.GetAnswerInfo().GetPropTable((short)625);

                int expCardValue = 0;
                // Adds up the experience of every exp card in the answer's card table. For
                // example, two exp cards worth 50 and 100 give 150, and other cards add nothing.
                if (ans.GetCardTableInfo().GetCardTable().Count > 0)
                {
                    foreach (KeyValuePair<short, player_card_info> card in ans.GetCardTableInfo().GetCardTable())
                    {
                        if (GarageDataManager.IsExpCard(card.Key))
                        {
                            expCardValue += GarageDataManager.GetExpValue(card.Key);
                        }
                    }
                }

                bool first_clear = false;
                player_stage_current_info old_stage_info;
                // The stage entry for this race has to be read before
                // UpdatePlayerStageCurrentTable replaces it. If it is missing, the callback
                // returns with the screen already unblocked and no result shown.
                if (!StageManager.instance.player_stage_current_table.GetStageCurrentTable((short)raceNo, out old_stage_info))
                {
                    return;
                }

                int old_clear_cnt = old_stage_info.GetPropTable((short)606);
                player_stage_current_info new_stage_info;
                stageCurrentInfo.GetStageCurrentTable((short)raceNo, out new_stage_info);
                int new_clear_cnt = 0;
                if (new_stage_info != null)
                {
                    new_clear_cnt = new_stage_info.GetPropTable((short)606);
                }
                // First clear means the clear count went up. For example, old 0 and new 1 is true,
                // while 2 and 2 is false. A missing new entry counts as 0.
                if (new_clear_cnt > old_clear_cnt)
                {
                    first_clear = true;
                }

                // Level, experience and coins are all read before the DataManager updates below.
                int oldLv = DataManager.instance.playerLv;
                int newLv = ans.GetLevelInfo().GetPropTable((short)313);
                int oldExp = DataManager.instance.playerExp;
                int newExp = ans.GetLevelInfo().GetPropTable((short)312);
                int oldCoin = DataManager.instance.playerCoin;
                int newCoin = ans.GetMoneyInfo().GetPropTable((short)315);

                int oldCoupon = DataManager.instance.playerCoupon;
                int newCoupon = ans.GetMoneyInfo().GetPropTable((short)320);
                int comboPercent = ans.GetAnswerInfo().GetPropTable((short)748);

                // The coupon difference from this race is stored for later screens before the
                // money update.
                StageManager.instance.playerMissionStageClearRewardCouponDiff = newCoupon - oldCoupon;

                DataManager.instance.UpdatePlayerLevelInfo(ans.GetLevelInfo().GetPropTable());
                DataManager.instance.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
                DataManager.instance.UpdatePlayerCarInfoDic(ans.GetCarTableInfo().GetCarTable());
                DataManager.instance.UpdatePlayerCardInfoDic(ans.GetCardTableInfo().GetCardTable());
                // Stage tables and world ranks are replaced only after the old stage entry has
                // been read above.
                StageManager.instance.UpdatePlayerStageCurrentTable(stageCurrentInfo);
                StageManager.instance.UpdatePlayerStageTable(stageInfo);
                StageManager.instance.UpdatePlayerStageRaceWorldRankTable(worldRankInfo, worldSurroundRankInfo);

                // A level of 0 or less in the answer means no level data, so the old level is
                // kept. A real rise fires a level_up event through the plugin.
                if (newLv <= 0)
                {
                    newLv = oldLv;
                }
                else if (newLv > oldLv)
                {
                    CalreLorPlugin.CreateEvent(string.Empty, "level_up", "user_level", newLv);
                }

                int lackTime = ans.GetAnswerInfo().GetPropTable((short)617);
                // The combo percentage read earlier is stored as the player's bonus coin
                // percentage.
                PlayerDataManager.instance.bonusCoinPercentage = comboPercent;

                ShowMissionRaceResult(first_clear, oldLv, newLv, oldExp, newExp, oldCoin, newCoin, lackTime, expCardValue);
            }
            else
            {
                ShowRaceErrorResult(player_result);
            }
        });
    }

    public void RequestSpecialMissionRaceResult()
    {
        NetSender<gc_ls_player_mission_race_finish_req, gc_ls_player_mission_race_finish_ans> sender = new NetSender<gc_ls_player_mission_race_finish_req, gc_ls_player_mission_race_finish_ans>();
        gc_ls_player_mission_race_finish_req req = sender.GetReq();
        req.SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        player_request_info request_info = req.GetRequestInfo();

        // Special mission requests send the selected mission and its difficulty along with the
        // usual race fields.
        int missionNo = StageManager.instance.selectedSpecialMissionNo;
        int missionDifficultyNo = StageManager.instance.selectedSpecialMissionDifficultyNo;
        int raceNo = raceData.raceNo;
        int carNo = raceData.carNo;
        int lap = raceData.racedLap;    // FS가 러닝타임에 따라 만들어지므로, completed lap 사용
        int carLv = raceData.carLv;
        int racedTime = (int)(raceData.raceTime[0]._PlainValue * 1000);
        int ranking = racePosition;

        request_info.SetPropTable((short)305, missionNo);
        request_info.SetPropTable((short)307, raceNo);
        request_info.SetPropTable((short)201, missionDifficultyNo);
        request_info.SetPropTable((short)303, carNo);
        request_info.SetPropTable((short)360, lap);
        request_info.SetPropTable((short)324, carLv);
        request_info.SetPropTable((short)361, racedTime);
        request_info.SetPropTable((short)363, ranking);
        request_info.SetPropTable((short)732, RaceManager.raceServerKey);

        req.SetRequestInfo(request_info);

        sender.Send((ans) =>
        {
            int player_result = ans.GetResult();
            RequestErrorHandler.instance.SetDisableScreen(false);
            if (player_result == 1)
            {
                int achiveNo = ans.GetAnswerInfo().GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ACHIEVE_KEY);
                if (achiveNo > 0)
                {
                    GoogleAchieveManager.SendAchievement(achiveNo);
                }

                // Limited items follow the same key-24300 rule as the cup and stage answers.
                Dictionary<short, int> itemCnt = new Dictionary<short, int>(ans.GetAnswerInfo().GetPropTable());
                if (itemCnt.ContainsKey((short)24300))
                {
                    limitedItemInfo = new game_limited_item_info(ans.GetLimitedItemInfo());
                    limitedItemDetailInfo = new game_item_info(ans.GetLimitedItemInfo().GetItemInfo());

                }
                else
                {
                    limitedItemInfo = null;
                    limitedItemDetailInfo = null;
                }


                bool first_clear = false;
                // Here a first clear is any positive value at key 606 in the answer. No comparison
                // with older stage data is made.
                if (ans.GetAnswerInfo().GetPropTable((short)606) > 0)
                {
                    first_clear = true;
                }
                int oldLv = DataManager.instance.playerLv;
                int newLv = ans.GetLevelInfo().GetPropTable((short)313);
                int oldExp = DataManager.instance.playerExp;
                int newExp = ans.GetLevelInfo().GetPropTable((short)312);
                int oldCoin = DataManager.instance.playerCoin;
                int newCoin = ans.GetMoneyInfo().GetPropTable((short)315);
                int lackTime = ans.GetAnswerInfo().GetPropTable((short)617);

                // 보상 관련 처리
                int clearRewardItemType = ans.GetAnswerInfo().GetPropTable((short)694);
                int clearRewardItemCount = ans.GetAnswerInfo().GetPropTable((short)695);

                StageManager.instance.clanMissionKey = ans.GetAnswerInfo().GetPropTable((short)618);
                StageManager.instance.curStageRank = ans.GetAnswerInfo().GetPropTable((short)504);

                int oldCoupon = DataManager.instance.playerCoupon;
                int newCoupon = ans.GetMoneyInfo().GetPropTable((short)320);

                // When the clear reward type is 320, the reward count is taken off the coupon
                // difference. For example, old 20, new 50 and reward 10 stores 20. Any other
                // reward type stores the full difference.
                if (clearRewardItemType == 320)
                {
                    StageManager.instance.playerMissionStageClearRewardCouponDiff = (newCoupon - oldCoupon) - clearRewardItemCount;
                }
                else
                {
                    StageManager.instance.playerMissionStageClearRewardCouponDiff = newCoupon - oldCoupon;
                }
                StageManager.instance.spMissionBonusItemType = clearRewardItemType;
                StageManager.instance.spMissionBonusItemCount = clearRewardItemCount;

                int expCardValue = 0;
                if (ans.GetCardTableInfo().GetCardTable().Count > 0)
                {
                    foreach (KeyValuePair<short, player_card_info> card in ans.GetCardTableInfo().GetCardTable())
                    {
                        if (GarageDataManager.IsExpCard(card.Key))
                        {
                            expCardValue += GarageDataManager.GetExpValue(card.Key);
                        }
                    }
                }

                DataManager.instance.UpdatePlayerLevelInfo(ans.GetLevelInfo().GetPropTable());
                DataManager.instance.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
                DataManager.instance.UpdatePlayerCarInfoDic(ans.GetCarTableInfo().GetCarTable());
                DataManager.instance.UpdatePlayerCardInfoDic(ans.GetCardTableInfo().GetCardTable());

                //special mission 트로피 레벨업 trigger
                player_mission_progress_info old_progress_info = null;
                // The old progress entry has to be read before UpdateSpecialMissionProgressTable
                // replaces it.
                StageManager.instance.specialMissionProgressTable.GetProgressTable((short)missionNo, out old_progress_info);
                int needTrophyCount = StageManager.instance.specialMissionTable.GetMissionTable()[(short)missionNo].GetPropTable((short)744);
                // The trophy animation plays only if an old entry exists, the value at key 742
                // went up, and the new value is within the mission's needed count. For example,
                // old 2, new 3 and needed 5 plays it, while new 6 does not.
                if (old_progress_info != null && (old_progress_info.GetPropTable((short)742) < ans.GetProgressInfo().GetPropTable((short)742)) && ans.GetProgressInfo().GetPropTable((short)742) <= needTrophyCount)
                {
                    StageManager.instance.needSPMTrophyAnimation = true;
                }
                else
                {
                    StageManager.instance.needSPMTrophyAnimation = false;
                }
                StageManager.instance.UpdateSpecialMissionProgressTable(missionNo, ans.GetProgressInfo());

                // A level of 0 or less falls back to the old level. Unlike the stage path, no
                // level-up event is sent here.
                if (newLv <= 0)
                {
                    newLv = oldLv;
                }

                // Old progress values are kept before they are overwritten, as in the stage
                // mission path.
                PlayerDataManager.instance.old_gameLeagueProgress = PlayerDataManager.instance.game_league_progress;
                PlayerDataManager.instance.old_gameCupProgress = PlayerDataManager.instance.game_cup_progress;
                PlayerDataManager.instance.old_gameClanProgress = PlayerDataManager.instance.game_clan_progress;

                // 진행 상태 업데이트
                PlayerDataManager.instance.game_league_progress = ans.GetAnswerInfo().GetPropTable((short)623);
                PlayerDataManager.instance.game_cup_progress = ans.GetAnswerInfo().GetPropTable((short)624);
                PlayerDataManager.instance.game_clan_progress = ans.GetAnswerInfo().GetPropTable((short)625);

                int bonusPercent = ans.GetAnswerInfo().GetPropTable((short)748);
                PlayerDataManager.instance.bonusCoinPercentage = bonusPercent;
                // The first-clear flag is passed as the success argument of the shared mission
                // result screen.
                ShowMissionRaceResult(first_clear, oldLv, newLv, oldExp, newExp, oldCoin, newCoin, lackTime, expCardValue);
            }
            else if (player_result == 23201)
            {
                // 특수 임무 종료 처리
                OpenSpecialMissionEnd();
            }
            else
            {
                ShowRaceErrorResult(player_result);
            }
        });
    }

    void ShowMissionRaceResult(bool success, int oldLv, int newLv, int oldExp, int newExp, int oldCoin, int newCoin, int lackTime, int expCardValue)
    {
        GameObject resultGO_mission = resultGO.transform.Find("UI Root/Camera/Panel/Mission(Clone)").gameObject;
        resultGO_mission.SetActive(true);
        int currentRank = racePosition;
        MissionResultHandler scriptResult = resultGO_mission.GetComponent<MissionResultHandler>();

        // Experience thresholds come from the level table. A new experience of 0 uses the old
        // level's threshold for all three values. Otherwise the table needs entries for newLv and
        // newLv + 1.
        int tempOldMaxExp = DataManager.instance.gamePlayerLevelInfo[((short)oldLv)].GetPropTable((short)312);
        int tempNewCurrMaxExp = 0, tempNewNextMaxExp = 0;
        if (newExp == 0)
        {
            tempNewCurrMaxExp = tempOldMaxExp;
            tempNewNextMaxExp = tempOldMaxExp;
        }
        else
        {
            tempNewCurrMaxExp = DataManager.instance.gamePlayerLevelInfo[((short)newLv)].GetPropTable((short)312);
            tempNewNextMaxExp = DataManager.instance.gamePlayerLevelInfo[((short)(newLv + 1))].GetPropTable((short)312);
        }

        int numOfLap = raceData.numOfLap;
        int missionParam = 0;
        // Only Normal and Boss pass their first mission parameter. Other modes pass 0.
        switch (raceMode)
        {
            case RaceMode.Normal: missionParam = raceData.missionParams[0]; break;
            case RaceMode.Boss: missionParam = raceData.missionParams[0]; break;
        }
        scriptResult.SetResult(raceMode, success, currentRank, raceData.racedLap,
                               oldLv, newLv, oldExp, newExp, tempOldMaxExp, tempNewCurrMaxExp, tempNewNextMaxExp,
                               newCoin - oldCoin, numOfLap, missionParam, limitedItemInfo, limitedItemDetailInfo, lackTime, expCardValue);
    }

    void ShowClanMissionRaceResult(bool success, int coin, int conditionRaceTime, int resultRaceTime)
    {
        GameObject resultGO_clanmission = resultGO.transform.Find("UI Root/Camera/Panel/ClanMission(Clone)").gameObject;
        resultGO_clanmission.SetActive(true);
        ClanMissionResultHandler scriptResult = resultGO_clanmission.GetComponent<ClanMissionResultHandler>();
        scriptResult.SetResult(success, coin, conditionRaceTime, resultRaceTime);
    }

    /// <summary>
    /// Runs at the moment of finishing: input is disabled, the minimap hidden, and the flags moved
    /// to (0, 4) and shown. Later coroutine steps hide and destroy them.
    /// </summary>
    void HUDRaceFinish()
    {
        raceIsFinished = true;
        script_uiInputHandler.Disable();
        ui_object_MiniMap.SetActive(false);
        Vector3 pos = ui_display_Flags.transform.localPosition;
        pos.x = 0;
        pos.y = 4;
        ui_display_Flags.transform.localPosition = pos;
        ui_display_Flags.SetActive(true);
    }

    void HUDKill()
    {
        // The car input is turned off before the HUD objects go, so it stops reading controls that
        // no longer exist.
        if (gameObject.GetComponent<CarControllerUserInput>() != null)
        {
            gameObject.GetComponent<CarControllerUserInput>().enabled = false;
        }

        Destroy(ui_object_Inputs);
        Destroy(ui_object_MiniMap);
        Destroy(ui_display_Flags);
        Destroy(ui_object_RaceCountdown);
        Destroy(goSliderPanel);
        // Unused assets are unloaded and a garbage collection is forced after the HUD is dropped.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    #endregion

    // ----------------------------------------------
    public void ActiveTeamSkill(bool active)
    {
        // Activating slides the team skill banner to x = -203 over 0.5 s, and when it arrives the
        // label flashes. Deactivating slides it back to x = -750 and starts the nitro gauge
        // flashing.
        Vector3 pos;
        if (active)
        {
            pos = new Vector3(-203, -230, 0);
        }
        else
        {
            pos = new Vector3(-750, -230, 0);
            AnimateNitro(true);

        }

        TweenPosition tp = TweenPosition.Begin(trTeamSkill.gameObject, 0.5f, pos);
        if(active)
        {
            // The finish callback is added as one-shot, so each activation triggers one flash
            // sequence. ChangeTeamSkillSprite ends by calling ActiveTeamSkill(false).
            EventDelegate.Add(tp.onFinished, OnTeamSkillTweenFinish, true);
        }
    }

    // 텍스쳐 준비
    public IEnumerator PrepareManager()
    {
        // Loads the crew icon for the manager number in the player's crew set. The texture is
        // checked for null when the load finishes, because the banner may have been destroyed by
        // then.
        UITexture texManager = trTeamSkill.Find("Texture").GetComponent<UITexture>();

        int managerNo = DataManager.instance.playerCrewSetInfo.GetPropTable((short)691);
        string assetString = CrewDataManager.instance.GetCrewTextureNameString(managerNo);

        yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("CrewIcon", assetString, (texture) =>
        {
            if (texManager != null)
            {
                texManager.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                texManager.mainTexture = texture;
            }
        }));
    }

    public void OnTeamSkillTweenFinish()
    {
        StartCoroutine(ChangeTeamSkillSprite());
    }

    /// <summary>
    /// Flips the label sprite six times at 0.2 s each, 1.2 s in all, then slides the banner away.
    /// </summary>
    IEnumerator ChangeTeamSkillSprite()
    {
        float sec = 0.2f;
        trTeamSkill.Find("Label/Sprite").GetComponent<UISprite>().spriteName = "ig_event_on";
        yield return new WaitForSeconds(sec);
        trTeamSkill.Find("Label/Sprite").GetComponent<UISprite>().spriteName = "ig_event";
        yield return new WaitForSeconds(sec);
        trTeamSkill.Find("Label/Sprite").GetComponent<UISprite>().spriteName = "ig_event_on";
        yield return new WaitForSeconds(sec);
        trTeamSkill.Find("Label/Sprite").GetComponent<UISprite>().spriteName = "ig_event";
        yield return new WaitForSeconds(sec);
        trTeamSkill.Find("Label/Sprite").GetComponent<UISprite>().spriteName = "ig_event_on";
        yield return new WaitForSeconds(sec);
        trTeamSkill.Find("Label/Sprite").GetComponent<UISprite>().spriteName = "ig_event";
        yield return new WaitForSeconds(sec);
        ActiveTeamSkill(false);
    }

    // ----------------------------------------------

    // Race Begin
    public void StartRaceCountdown()
    {
        // Needs InitialiseUI to have resolved the countdown handler.
        script_uiRaceCountdownHandler.StartCountdown();
    }

    // Minimap
    public void InitialiseMiniMap(int map)
    {
        // Minimap calls go to the handler resolved in InitialiseUI. HUDKill destroys the minimap
        // object after the finish.
        script_uiMiniMapHandler.Initialise(map);
    }

    public void LinkCarToMiniMap(int car, Transform tf, bool local)
    {
        script_uiMiniMapHandler.LinkCarToMiniMap(car, tf, local);
    }

    // Fire Nitros
    public void FireNitro()
    {
        // The nitro calls go to the input handler, which is disabled at the finish and destroyed
        // two seconds later.
        script_uiInputHandler.FireNitro();
    }

    public void AddNitro()
    {
        script_uiInputHandler.AddNitro();
    }

    public void SetAvailableNitros(int nitros)
    {
        script_uiInputHandler.SetAvailableNitros(nitros);
    }

    public void SetMaxNitros(int maxNitros)
    {
        script_uiInputHandler.SetMaxNitros(maxNitros);
    }


    // Speed
    public void SetSpeed(float s)
    {
        // The label may be missing from the scene, and then nothing is shown.
        if (CurrentSpeed == null)
        {
            return;
        }

        if (!GameSettings.instance.MPH)
        {
            // Speed is scaled by 100, floored, then divided by 12 with integer division. For
            // example, s = 30 gives 3000 / 12 = 250 km/h.
            int speedValue = Mathf.FloorToInt(s * 100);
            speedValue = speedValue / 12;
            CurrentSpeed.GetComponent<UILabel>().text = speedValue + " km/h";
        }
        else
        {
            // MPH applies the km-to-mile factor before the same steps. For example, s = 30 gives
            // floor(1864.11) = 1864, and 1864 / 12 = 155 MPH.
            int speedValue = Mathf.FloorToInt(s * 100 * 0.62137f);
            speedValue = speedValue / 12;
            CurrentSpeed.GetComponent<UILabel>().text = speedValue + " MPH";
        }
    }

    // Player position
    public void SetPlayerCount(int current, int total)
    {
        // Only the total is shown, as "/total". SetRank compares against this exact text in
        // Elimination races.
        if (TotalPos == null)
        {
            return;
        }

        TotalPos.GetComponent<UILabel>().text = "/" + total;
    }

    public void SetRank(int racePos)
    {
        // Ranks outside 1 to 8 are ignored, and the label keeps its last value.
        if (racePos <= 0 || racePos > 8)
        {
            return;
        }

        CurrentPos.text = racePos.ToString();

        if (raceMode == RaceMode.Normal || raceMode == RaceMode.Boss)
        {
            // In Normal and Boss races the first mission parameter is the worst rank still
            // allowed. For example, with 3, rank 4 shows the red warning and rank 3 clears it.
            int missionRank = raceData.missionParams[0];

            if (missionRank < racePos)
            {
                remainTimeText.color = Color.red;
                remainTimeText.text = Localization.Localize("MIG_ELIMINATION_WARNING");
                CurrentPos.color = Color.red;
            }
            else
            {
                remainTimeText.text = string.Empty;
                CurrentPos.color = Color.white;
            }
        }
        else if (raceMode == RaceMode.Elimination)
        {
            // In Elimination races the warning shows when the rank equals the total shown. For
            // example, "/6" with rank 6 means last place.
            if (TotalPos.GetComponent<UILabel>().text == "/" + racePos.ToString())
            {
                remainTimeText.color = Color.red;
                remainTimeText.text = Localization.Localize("MIG_ELIMINATION_WARNING");
                CurrentPos.color = Color.red;
            }
            else
            {
                remainTimeText.text = string.Empty;
                CurrentPos.color = Color.white;
            }
        }


    }

    public void AnimateNitro(bool active)
    {
        if (active == true)
        {
            // Started by name so that StopCoroutine with the same name can stop it. Unity stops
            // only coroutines started that way by name.
            StartCoroutine("SpriteChange");
        }
        else
        {
            // Stopping also puts back the normal gauge background, because the loop may stop on
            // the team skill sprite.
            StopCoroutine("SpriteChange");
            sliderNitro.transform.Find("Background").GetComponent<UISprite>().spriteName = "hud_nitro_gauge_bg";
        }
    }

    /// <summary>
    /// Swaps the gauge background between the team skill and normal sprites every 0.3 s until
    /// AnimateNitro(false) stops it.
    /// </summary>
    IEnumerator SpriteChange()
    {
        bool skillSprite = true;
        while (true)
        {
            if (skillSprite)
            {
                sliderNitro.transform.Find("Background").GetComponent<UISprite>().spriteName = "hud_nitro_gauge_team_skill";
                skillSprite = false;
            }
            else
            {
                sliderNitro.transform.Find("Background").GetComponent<UISprite>().spriteName = "hud_nitro_gauge_bg";
                skillSprite = true;
            }

            yield return new WaitForSeconds(0.3f);
        }
    }

    // Nitro
    public void InitNitro(float nitroVol)
    {
        // UISlider values run from 0 to 1.
        sliderNitro.value = nitroVol;
    }

    public void SetNitro(float nitroVol)
    {
        sliderNitro.value = nitroVol;
    }

    // Remain time
    public void SetRemainTime(float time)
    {
        // The remaining time is split into minutes, seconds and hundredths. For example, 125.678
        // gives 2, 5 and floor(12567.8 % 100) = 67, shown as " 02:05:67".
        int minutes = Mathf.FloorToInt(time / 60);
        int seconds = Mathf.FloorToInt(time % 60);
        int fraction = Mathf.FloorToInt((time * 100) % 100);

        // Unity's bool check on the label is false once it is destroyed, so a missing label is
        // skipped.
        if (remainTimeText)
        {
            remainTimeText.text = " " + string.Format("{0}:{1}:{2}", minutes.ToString("00"), seconds.ToString("00"), fraction.ToString("00"));
        }
    }

    public void HideRemainTime()
    {
        if (remainTimeText)
        {
            remainTimeText.gameObject.SetActive(false);
        }
    }

    // Message
    int waitFrame = 10;

    /// <summary>
    /// The short overload never queues anything while the race is finished, and it always sends the
    /// message as non-skippable.
    /// </summary>
    public void ShowMessage(string message, float time)
    {
        if (raceIsFinished == true)
            return;

        ShowMessage(message, time, false);
    }

    public void ShowMessage(string message, float time, bool skippable, Color? color = null)
    {
        if (messageText == null || raceIsFinished == true)
            return;

        // With no message on screen, the new one is shown in white or in the given colour, and its
        // hide timer starts. With one already showing, a non-skippable message waits its turn and
        // a skippable one is dropped.
        if (! messageText.gameObject.activeSelf)
        {
            messageText.gameObject.SetActive(true);
            messageText.text = message;
            messageText.color = color.HasValue ? color.Value : Color.white;

            StartCoroutine(HideMessage(time));
        }
        else if (!skippable)
        {
            StartCoroutine(WaitForMessage(message, time));
        }
    }

    IEnumerator WaitForMessage(string message, float time)
    {
        if (messageText == null)
        {
            yield return null;
        }

        // Checks every 0.1 s until the label is gone or hidden, then shows the message through the
        // short overload. A queued message therefore comes back non-skippable and in white.
        while (messageText && messageText.gameObject.activeSelf)
        {
            yield return new WaitForSeconds(0.1f);
        }

        // If several messages are waiting, the first to run takes the label and the rest see it
        // active and wait again.
        ShowMessage(message, time);
    }

    public IEnumerator HideMessage(float time)
    {
        if (messageText == null || raceIsFinished == true)
        {
            yield return null;
        }

        // After the given time the text is cleared and the label hidden, which frees the label for
        // queued messages.
        yield return new WaitForSeconds(time);
        messageText.text = string.Empty;
        messageText.gameObject.SetActive(false);
    }

    void EndRaceResultsList()
    {

    }

    public void OnPause()
    {
        // Pause button handler. It uses the same guard as OnApplicationPause and also pauses the
        // start sound.
        if (raceIsFinished == false && BaseGameLogic.pauseReady == true)
        {
            GlobalEventController.PauseGame(true);

            baseGameLogic.pauseStartSound();
        }
    }

    public void OnPauseClose(GameObject goButton)
    {
        ChangeCloseButton(goButton);
    }

    /// <summary>
    /// Restores the start sound volume before unpausing. This matches the Escape-resume path in
    /// Update.
    /// </summary>
    void ChangeCloseButton(GameObject goButton)
    {
        baseGameLogic.ChangeStartSoundVolume();
        GlobalEventController.PauseGame(false);
    }

    public void OnRaceEnd(GameObject goButton)
    {
        // Disabled during the tutorial, matching the buttons PauseUI disables.
        if (DataManager.instance.tutorial != 0)
            return;

        // Unpauses before leaving the scene and clears any pending mission or special mission
        // animation flags.
        GlobalEventController.PauseGame(false);

        if (GameManager.needMissionAnimation == true)
        {
            GameManager.needMissionAnimation = false;
        }

        if (GameManager.needSpecialMissionAnimation == true)
        {
            GameManager.needSpecialMissionAnimation = false;
        }

        // Stat test races go back to the initial scene, and every other mode goes to the main
        // scene.
        if (raceMode == RaceMode.StatTest)
        {
            TransitionManager.instance.TransitionRaceToInitial();
        }
        else
        {
            TransitionManager.instance.TransitionRaceToMain();
        }
    }

    public void OnRaceRetry(GameObject goButton)
    {
        if (DataManager.instance.tutorial != 0)
            return;

        GlobalEventController.PauseGame(false);
        if (GameManager.needMissionAnimation == true)
        {
            GameManager.needMissionAnimation = false;
        }

        if (GameManager.needSpecialMissionAnimation == true)
        {
            GameManager.needSpecialMissionAnimation = false;
        }

        // A retry leaves through the main scene with isRaceRetry set.
        GameManager.isRaceRetry = true;
        TransitionManager.instance.TransitionRaceToMain();
    }
    /// <summary>
    /// The option panel replaces the pause panel. isOptionOpen tells Update that Escape should come
    /// back here instead of resuming.
    /// </summary>
    public void OnOptionOpen(GameObject goButton)
    {
        goPause.SetActive(false);
        goOption.SetActive(true);

        isOptionOpen = true;
    }

    public void OnSensitivityChange()
    {
        // Saves the slider into the sensitivity for the view chosen by the top toggle and for the
        // current control mode. Behind view has a single sensitivity.
        if (toggleTop.value == true)
        {
            if (GameSettings.instance.controlMode == GameSettings.ControlMode.WHEEL)
            {
                GameSettings.instance.TopWheelSensitivity = sliderSensitivity.value;
            }
            else if (GameSettings.instance.controlMode == GameSettings.ControlMode.ARROW)
            {
                GameSettings.instance.TopArrowSensitivity = sliderSensitivity.value;
            }
            else if (GameSettings.instance.controlMode == GameSettings.ControlMode.SLIDER)
            {
                GameSettings.instance.TopSliderSensitivity = sliderSensitivity.value;
            }
        }
        else
        {
            GameSettings.instance.BehindSliderSensitivity = sliderSensitivity.value;

        }
    }

    public void OnControlNext()
    {
        // Next moves only from WHEEL to ARROW. Any other mode returns at once, so these buttons
        // never reach SLIDER.
        if (GameSettings.instance.controlMode == GameSettings.ControlMode.WHEEL)
        {
            GameSettings.instance.controlMode = GameSettings.ControlMode.ARROW;

            // The arrow that can still be pressed is orange and the end it reached is gray. Only
            // the arrow control panel is shown.
            trControlPre.Find("Arrow").GetComponent<UISprite>().color = orange;
            trControlNext.Find("Arrow").GetComponent<UISprite>().color = Color.gray;
            trTopWheelControl.gameObject.SetActive(false);
            trTopArrowControl.gameObject.SetActive(true);
            trTopSliderControl.gameObject.SetActive(false);

        }
        else
        {
            return;
        }

        // After the switch the mode is always ARROW, so the slider loads the arrow sensitivity.
        if (GameSettings.instance.controlMode == GameSettings.ControlMode.ARROW)
        {
            sliderSensitivity.value = GameSettings.instance.TopArrowSensitivity;
        }
    }

    public void OnControlPre()
    {
        // Previous moves only from ARROW back to WHEEL. Sprite colours and panels are the mirror
        // of OnControlNext.
        if (GameSettings.instance.controlMode == GameSettings.ControlMode.WHEEL)
        {
            return;
        }
        else if (GameSettings.instance.controlMode == GameSettings.ControlMode.ARROW)
        {
            GameSettings.instance.controlMode = GameSettings.ControlMode.WHEEL;

            trControlPre.Find("Arrow").GetComponent<UISprite>().color = Color.gray;
            trControlNext.Find("Arrow").GetComponent<UISprite>().color = orange;
            trTopWheelControl.gameObject.SetActive(true);
            trTopArrowControl.gameObject.SetActive(false);
            trTopSliderControl.gameObject.SetActive(false);
        }
        else
        {
            return;
        }

        if (GameSettings.instance.controlMode == GameSettings.ControlMode.WHEEL)
        {
            sliderSensitivity.value = GameSettings.instance.TopWheelSensitivity;
        }
    }

    public void OnCamearaTop()
    {
        // Toggle callbacks fire on both check and uncheck, so the unchecked call returns.
        if (toggleTop.value == false)
        {
            return;
        }

        // The control mode picker that the behind toggle hides is shown again.
        trControlMode.gameObject.SetActive(true);

        // The panel shown follows the saved GameSettings view and control mode, not the toggle
        // that was just checked.
        if (GameSettings.instance.viewMode == GameSettings.ViewMode.TOP_VIEW)
        {
            if (GameSettings.instance.controlMode == GameSettings.ControlMode.WHEEL)
            {
                trTopWheelControl.gameObject.SetActive(true);
                trTopArrowControl.gameObject.SetActive(false);
                trTopSliderControl.gameObject.SetActive(false);
                sliderSensitivity.value = GameSettings.instance.TopWheelSensitivity;
            }
            else if (GameSettings.instance.controlMode == GameSettings.ControlMode.ARROW)
            {
                trTopWheelControl.gameObject.SetActive(false);
                trTopArrowControl.gameObject.SetActive(true);
                trTopSliderControl.gameObject.SetActive(false);
                sliderSensitivity.value = GameSettings.instance.TopArrowSensitivity;
            }
            else if (GameSettings.instance.controlMode == GameSettings.ControlMode.SLIDER)
            {
                trTopWheelControl.gameObject.SetActive(false);
                trTopArrowControl.gameObject.SetActive(false);
                trTopSliderControl.gameObject.SetActive(true);
                sliderSensitivity.value = GameSettings.instance.TopSliderSensitivity;
            }
        }
        else
        {
            trTopWheelControl.gameObject.SetActive(false);
            trTopArrowControl.gameObject.SetActive(false);
            trTopSliderControl.gameObject.SetActive(true);
            sliderSensitivity.value = GameSettings.instance.BehindSliderSensitivity;
        }
    }

    public void OnCamearaBehind()
    {
        if (toggleBehind.value == false)
        {
            return;
        }

        trTopWheelControl.gameObject.SetActive(false);
        trTopArrowControl.gameObject.SetActive(false);
        trTopSliderControl.gameObject.SetActive(true);
        // Behind view has only the slider control, so the control mode picker is hidden. The top
        // toggle's handler shows it again.
        trControlMode.gameObject.SetActive(false);
        sliderSensitivity.value = GameSettings.instance.BehindSliderSensitivity;
    }

    public void OnBGMMute()
    {
        if (trToggleBgmMute.GetComponent<UIToggle>().value == true)
        {
            GameSettings.instance.bgmMute = true;
        }
        else if (trToggleBgmMute.GetComponent<UIToggle>().value == false)
        {
            GameSettings.instance.bgmMute = false;
        }

        // The mute choice is saved right away, and then the main camera's music volume is applied.
        GameSettings.instance.SavePrefs();

        GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");

        if (camera != null)
        {
            AudioHandler audioHandler = camera.GetComponent<AudioHandler>();

            if (audioHandler != null)
            {
                audioHandler.changeMusicVolume(GameSettings.instance.GetMusicPlayVol());
            }
        }
    }

    /// <summary>
    /// Sound mute is not saved here. It is saved when the options close, and the new volume is
    /// pushed to every active UI sound player and audio handler.
    /// </summary>
    public void OnSoundMute()
    {
        if (trToggleSoundMute.GetComponent<UIToggle>().value == true)
        {
            GameSettings.instance.soundMute = true;
        }
        else if (trToggleSoundMute.GetComponent<UIToggle>().value == false)
        {
            GameSettings.instance.soundMute = false;
        }

        UISoundEffectPlayer[] sounds = NGUITools.FindActive<UISoundEffectPlayer>();
        foreach (UISoundEffectPlayer sound in sounds)
        {
            sound.ChangeVolume(GameSettings.instance.GetSoundPlayVol());
        }

        AudioHandler[] audioHandlers = NGUITools.FindActive<AudioHandler>();
        foreach (AudioHandler audioHandler in audioHandlers)
        {
            audioHandler.changeSoundVolume(GameSettings.instance.GetSoundPlayVol());
        }
    }

    public void OnOptionClose()
    {
        // The steering range comes from the top wheel maximum and minimum, whatever the current
        // mode.
        float origWheelDefaultSensitivity = GameSettings.instance.topWheelSensitivityMax;
        float origWheelMinimumSensitivity = GameSettings.instance.topWheelSensitivityMin;
        // Flip and units are copied from the toggles when the panel closes, and flip is applied to
        // the input handler.
        GameSettings.instance.flip = toggleFlip.value;
        GameSettings.instance.MPH = toggleMPH.value;
        SetFlip(GameSettings.instance.flip);

        GameObject player = GameObject.Find("Car0");

        if (player != null)
        {
            // Steer speed = slider × (max − min) + min. For example, min 2, max 6 and slider 0.25
            // give 3. Nothing happens if no "Car0" exists.
            player.GetComponent<CarBaseLogic>().CarSteerSpeed = sliderSensitivity.value * (origWheelDefaultSensitivity - origWheelMinimumSensitivity) + origWheelMinimumSensitivity;
        }

        // Saves all settings changed in the panel, then goes back to the pause panel and resyncs
        // the UI sound volume.
        GameSettings.instance.SavePrefs();
        goPause.SetActive(true);
        goOption.SetActive(false);
        isOptionOpen = false;

        UISoundEffectPlayer[] sounds = NGUITools.FindActive<UISoundEffectPlayer>();
        foreach (UISoundEffectPlayer sound in sounds)
        {
            sound.ChangeVolume(GameSettings.instance.GetSoundPlayVol());
        }
    }

    public void OnQualityItem()
    {
        // Copies the chosen quality name into the popup's Current label.
        UIPopupList popup = goOption.transform.Find("Quality/QualityLevel").GetComponent<UIPopupList>();
        goOption.transform.Find("Quality/QualityLevel/Current").GetComponent<UILabel>().text = popup.value;
    }

    public void OnQualityTab()
    {
        if (toggleQuality.value == false)
        {
            return;
        }

        trControls.gameObject.SetActive(false);
        trSound.gameObject.SetActive(false);
        trQuality.gameObject.SetActive(true);

        // Shows the target frame rate, then rebuilds the quality list from QualitySettings.names.
        // The list is cleared first so repeated visits do not add duplicates.
        goOption.transform.Find("Quality/Input/Value").GetComponent<UILabel>().text = Application.targetFrameRate.ToString();
        UIPopupList popup = goOption.transform.Find("Quality/QualityLevel").GetComponent<UIPopupList>();
        popup.items.Clear();
        string[] strs = QualitySettings.names;

        for (int i = 0; i < strs.Length; i++)
        {
            popup.items.Add(strs[i]);
        }

        // The current quality level indexes the names array to select its entry.
        popup.value = strs[QualitySettings.GetQualityLevel()];

        toggleEngineSound.value = GameSettings.instance.enableEngineSound;
        toggleParticle.value = GameSettings.instance.enableParticle;
        toggleShadow.value = GameSettings.instance.enableShadow;
    }

    public void OnBGMVolumeChange()
    {
        // The volume is stored and applied to the main camera's music at once.
        GameSettings.instance.user_settings_MusicVolume = bgmSlider.value;

        GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");

        if (camera != null)
        {
            AudioHandler audioHandler = camera.GetComponent<AudioHandler>();

            if (audioHandler != null)
            {
                audioHandler.changeMusicVolume(bgmSlider.value);
            }
        }

        // Keeps the mute toggle in step with the slider: 0 checks it and any value above 0
        // unchecks it. Each setting is written only when it changes.
        if (bgmSlider.value == 0 && trToggleBgmMute.GetComponent<UIToggle>().value == false)
        {
            trToggleBgmMute.GetComponent<UIToggle>().value = true;
        }
        else if (bgmSlider.value > 0 && trToggleBgmMute.GetComponent<UIToggle>().value == true)
        {
            trToggleBgmMute.GetComponent<UIToggle>().value = false;
        }

        GameSettings.instance.SavePrefs();
    }

    public void OnControlTab()
    {
        if (toggleControl.value == false)
        {
            return;
        }

        trControls.gameObject.SetActive(true);
        trSound.gameObject.SetActive(false);
        trQuality.gameObject.SetActive(false);

        // Sets up the controls tab from the saved settings. Top view sets the top toggle, arrow
        // colours, slider and control panel for the control mode. Behind view sets the behind
        // toggle and its sensitivity.
        if (GameSettings.instance.viewMode == GameSettings.ViewMode.TOP_VIEW)
        {
            toggleTop.value = true;

            if (GameSettings.instance.controlMode == GameSettings.ControlMode.WHEEL)
            {
                sliderSensitivity.value = GameSettings.instance.TopWheelSensitivity;
                trControlPre.Find("Arrow").GetComponent<UISprite>().color = Color.gray;
                trControlNext.Find("Arrow").GetComponent<UISprite>().color = orange;
                trTopWheelControl.gameObject.SetActive(true);
            }
            else if (GameSettings.instance.controlMode == GameSettings.ControlMode.ARROW)
            {
                sliderSensitivity.value = GameSettings.instance.TopArrowSensitivity;
                trControlPre.Find("Arrow").GetComponent<UISprite>().color = orange;
                trControlNext.Find("Arrow").GetComponent<UISprite>().color = Color.gray;
                trTopArrowControl.gameObject.SetActive(true);
            }
            else if (GameSettings.instance.controlMode == GameSettings.ControlMode.SLIDER)
            {
                sliderSensitivity.value = GameSettings.instance.TopSliderSensitivity;
                trTopSliderControl.gameObject.SetActive(true);
            }
        }
        else if (GameSettings.instance.viewMode == GameSettings.ViewMode.BEHIND_VIEW)
        {
            toggleBehind.value = true;
            sliderSensitivity.value = GameSettings.instance.BehindSliderSensitivity;
        }

        // Flip and units toggles are set from the saved values. OnOptionClose reads them back.
        if (GameSettings.instance.flip == true)
        {
            toggleFlip.value = true;
        }
        else
        {
            toggleFlip.value = false;
        }

        if (GameSettings.instance.MPH == true)
        {
            toggleMPH.value = true;
        }
        else
        {
            toggleMPH.value = false;
        }
    }

    public void OnSoundTab()
    {
        if (toggleSound.value == false)
        {
            return;
        }

        trControls.gameObject.SetActive(false);
        trSound.gameObject.SetActive(true);
        trQuality.gameObject.SetActive(false);

        // The sliders are loaded from the saved volumes.
        bgmSlider.value = GameSettings.instance.user_settings_MusicVolume;
        soundSlider.value = GameSettings.instance.user_settings_SoundVolume;


        // The mute toggles are checked when the saved mute is on, but are not unchecked when it is
        // off.
        if (GameSettings.instance.bgmMute == true)
        {
            trToggleBgmMute.GetComponent<UIToggle>().value = true;
        }

        if (GameSettings.instance.soundMute == true)
        {
            trToggleSoundMute.GetComponent<UIToggle>().value = true;
        }
        
        // Only the BGM slider's handler count is checked. When it is empty, Update attaches the
        // handlers for both sliders after waitFrame frames.
        if (bgmSlider.onChange.Count == 0)
        {
            needAddCallBack = true;
        }
    }

    public void OnSoundVolumeChange()
    {
        // The same mute sync as the BGM slider: 0 checks mute and a value above 0 unchecks it.
        if (soundSlider.value == 0 && trToggleSoundMute.GetComponent<UIToggle>().value == false)
        {
            trToggleSoundMute.GetComponent<UIToggle>().value = true;
        }
        else if (soundSlider.value > 0 && trToggleSoundMute.GetComponent<UIToggle>().value == true)
        {
            trToggleSoundMute.GetComponent<UIToggle>().value = false;
        }

        GameSettings.instance.user_settings_SoundVolume = soundSlider.value;

        // The new volume goes to every active UI sound player and audio handler. It is saved when
        // the options close.
        UISoundEffectPlayer[] sounds = NGUITools.FindActive<UISoundEffectPlayer>();
        foreach (UISoundEffectPlayer sound in sounds)
        {
            sound.ChangeVolume(GameSettings.instance.GetSoundPlayVol());
        }

        AudioHandler[] audioHandlers = NGUITools.FindActive<AudioHandler>();
        foreach (AudioHandler audioHandler in audioHandlers)
        {
            audioHandler.changeSoundVolume(GameSettings.instance.GetSoundPlayVol());
        }
    }
}
