/*
 * Runs one race scene from set-up to finish: the camera, the HUD, cars, weather, mode rules, ghost
 * playback and ghost recording. Awake places the camera on a start or reverse camera. Start
 * chooses ghost buffers by mode and launches the Init coroutine, which spawns cars, links them to
 * the HUD, shows mission, league or crew panels and then starts beginRaceCountDown. That countdown
 * sets the ready flag, which gates camera following in LateUpdate, ghost playback in Update, and
 * timing and recording in FixedUpdate. Cars report marker progress through SetCarRaceProgress,
 * which re-ranks them and triggers lap, elimination and finish handling.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Common;
using tellalix.protocol;
using MTCryptDataType;

/// <summary>
/// Unity component for the race scene. Awake reads RaceManager.instance.raceData at once, so the
/// race data must already exist when this object wakes. It also expects the scene to hold objects
/// named MPNames, Spawner, sky and the tagged car objects.
/// </summary>
public class BaseGameLogic : MonoBehaviour
{
  //---- TerrainTexutres ----
  public TerrainType baseTerrainType;

  //---- Important Objects for each Player ----
  private int numOfPlayer;

  //--- Camera ---
  private bool ready = false; // manage inital camera entry from position/angle

  private Camera mainCamera; // main camera
  /// <summary>
  /// Position the camera eases toward each frame. UpdateCamera rebuilds it in top view, and the
  /// behind-view helpers rebuild it in that view.
  /// </summary>
  private Vector3 mainCamOffset; // main camera Offset
  public Transform mainCam;
  /// <summary>
  /// Set with its X and Y partners in Awake from a point 20 units behind the camera's forward
  /// direction. UpdateCamera adds all three to the car position in top view.
  /// </summary>
  private float mainCamZOffset; // Z offset
  /// <summary>
  /// Transform of the local player's car, assigned in Init. Until then it is null, and the camera
  /// helpers return early.
  /// </summary>
  private Transform cameraTarget; // camera target
  private Vector3 carAccelDir;// Vector pointing to acceleration direction

  //---- Pickups ----
  public Transform[] nitrousSpawns;
  private Transform[] pickupSpawnPoints; // Array and number of nitrousSpawns
  private GameObject[] pickupObjects;
  private AudioClip[] pickupSounds; // AudioClips array for game UI

  /// <summary>
  /// Once three pickups have been collected, SpawnPickup stops sampling the probability table and
  /// always spawns prefab index 0.
  /// </summary>
  private int cashPickupsCollected;
  private GameObject[] bonusPickupGOs;// Array of bonus item (drawbridgeSpawns)
  private int bonusCollectCount; 
  private int numOfBonusPickup;

  //---- Racing Audio Clips ----
  // these Audio Clip for game UI
  public AudioClip raceCountdownSound;
  public AudioClip lapCompleteSound;
  public AudioClip finalLapSound;
  public AudioClip newBestLapSound;
  public AudioClip raceCompletedSound;
  public AudioClip raceWonSound;
	
	// raceStart Audio
	private StartSoundHandler startSoundHandler;
	public static bool soundState = true;
	

  //---- Race State ----
  public static bool pauseReady = false; // for calcurating Pause time.

  //-- Cameras --
  public GameObject[] startCams;
  public GameObject[] reverseCams;
  public GameObject endCam0;
  private Quaternion camRotReset;

  private float screenAspect;

  //---- Game UI information ----
  [HideInInspector]
  public static GameUIHandler gameUIHandler;
  private GameObject uiIngameGO;
	private GameObject hudGo;

  //---- Logic for lap/race timing ----
  private int numberOfAICars;
  private int playerStartPosition;
  private int localPlayerCarID;
  private int totalLaps;
  [HideInInspector]
  public bool raceFinished = false;
  private Transform carTrans;
  private CarBaseLogic localCarBaseLogic;

  // Ghost Car in Hud Map.
  public float ghostStartTime = 0f;
  /// <summary>
  /// Indexed by car number. beginRaceCountDown resets every entry to the race start time, and
  /// SetCarRaceProgress subtracts the entry from Time.time to get a lap time.
  /// </summary>
  private float[] carLapStartTime; // current lap start time

  [HideInInspector]
  public bool postRaceCountdownFinished = false;
  [HideInInspector]
  public static float directionOfCamera;
  /// <summary>
  /// Indexed by rank and kept sorted by SetCarRaceProgress. Each entry stores its own carNo and
  /// index, so the array and currentCarToRank can be rebuilt from each other.
  /// </summary>
  private CarLapInfo[] carLapInfoData; // current information 
  /// <summary>
  /// Maps a car number to its index in carLapInfoData, which is also that car's zero-based race
  /// position.
  /// </summary>
  private int[] currentCarToRank;
  private RaceMode raceMode;

  //--- Race Informaition ---
  private RaceData raceData;

  //-- Normal -
  private int numOfFinishedPlayer;
  /// <summary>
  /// Taken from missionParams[0] in Normal and Boss modes. The local car clears the mission only if
  /// its finish count is at or below this number.
  /// </summary>
  private int clearCutLine;

  //--- Elimination ---
  private float remainEliminationTime;
  private float eliminationTime;

  private int remainPlayer;

  //-- Cut Tuttle  -- 
  private int[,] cutSafePerLap;
  /// <summary>
  /// Elimination table with one row per lap and one column per rank. A cell holds the car number
  /// that completed that lap at that rank, and Init fills every cell with -1 to mean empty.
  /// </summary>
  private bool[] remainPlayerAgainstCut;
  private int fastedCutLap;
  private int numOfCutTailSurvivor;

  //--- TimeExtended ---
  private float remainExtendedTime;
  /// <summary>
  /// Copied from missionParams. Index 0 is the starting time budget and index n is the bonus added
  /// after n laps, all in milliseconds; 30000 becomes 30 seconds.
  /// </summary>
  private int[] extendedTime; // unit:msec
  private bool isTimeExtendedActive = false;// Time Extended, Rever, ClanMission
  private int rainParticleCount;
  // warining UI show
  private UILabel labelRemainTimeText;
  /// <summary>
  /// The declaration order matters: None &lt; w1 &lt; ... &lt; w10 &lt; Init. TimeExtendTimer tests
  /// thresholds with &gt;=, so starting at Init lets the first threshold reached fire its warning.
  /// </summary>
  private enum timeExtendedWarningType {None = 0, w1, w2, w3, w4, w5, w10, Init};
  private timeExtendedWarningType timeExtendedWarning = timeExtendedWarningType.Init;

  //-------------------
  private System.IO.MemoryStream replayStream = null;
  /// <summary>
  /// Receives the local car's state records from GhostSerialize. convertByteArray compresses this
  /// stream's contents.
  /// </summary>
  private System.IO.MemoryStream recordStream = null;
  private System.IO.BinaryWriter bw = null;

  /// <summary>
  /// Decoded ghost states in file order. UpdateGhostCar assumes the timestamps rise from one state
  /// to the next.
  /// </summary>
  private List<State> replayList = null;
  /// <summary>
  /// lastPauseTime and lastResumetime are static, so pause bookkeeping is shared by every instance
  /// and survives a scene reload until Awake resets firstNetworkLocalTime.
  /// </summary>
  private static double lastPauseTime = 0.0;
  private static double lastResumetime = 0.0;

  private static double pausedTime = 0.0;

  public Vector3 orgMainCameraLocalEulerAngle;

  public enum SkyTex {sky, sky_n};
  public SkyTex skyTexName;
  private bool isReverse;
  private Transform trCrewBonus;

  private GameSettings.ViewMode preViewMode;
  private GameSettings.ControlMode preControlMode;
  /// <summary>
  /// Index of the ghost state the playback is currently leaving. UpdateGhostCar interpolates
  /// between this state and the next one.
  /// </summary>
  private int ghostPlaySequence = 0;
  /// <summary>
  /// Timestamp of the first ghost state. It is paired with firstNetworkLocalTime so getNetworkTime
  /// can map local network time onto the ghost's timeline.
  /// </summary>
  private double firstNetworkTime = 0.0;
  public static double firstNetworkLocalTime = 0.0;

  // 랩정보 UI
  private Transform trLapRank;
  private UILabel label1Rank;
  private UILabel label1LapTime;
  private UILabel label2Rank;
  private UILabel label2LapTime;  
  private UILabel label3Rank;
  private UILabel label3LapTime;
  
  /// <summary>
  /// Light cyan, used for other players' rows in the lap-rank panel, while the local row is white.
  /// </summary>
  private Color rankColor = new Color(150f / 255f, 1f, 1f);

  /// <summary>
  /// Defaults for the top-view camera. Awake overwrites the X and Y offsets, and Init overwrites
  /// the Y offset, the FOV range and the zoom speed.
  /// </summary>
  private float mainCamXOffset = 8.0F;
  private float mainCamYOffset = 12.5f;
  private float mainCamMaxFOV = 70.0F;
  private float mainCamMinFOV = 45.0F;
  public float mainCamDamp = 5.0f;
  private float mainCamTargetFOV = 70.0F; // Max FOV

  private float maxZoomSpeed = 2.0f;
  private bool dynamicZoom = true;

  /// <summary>
  /// The race clock kept in an MTFloat. Start gives it a random key and routes its error callback
  /// to MemoryCorruptionDetected, and the code writes through _Value and reads through _PlainValue.
  /// </summary>
  private MTFloat raceTime = new MTFloat(0f);
  public MTFloat raceStartTime = new MTFloat(0f);

  /// <summary>
  /// Toggled with the p key in LateUpdate. It chooses between the damped and the speed-scaled
  /// behind-view follow.
  /// </summary>
  private bool behindViewCameraDynamicPos = true;	
  public float smoothAngle = 100.0f;
  private bool smoothing = true;  
  public float targetPosOffsetY = 5.0f;

  /// <summary>
  /// One ghost sample. In the binary stream it takes 37 bytes: an 8-byte double, seven 4-byte
  /// floats and a 1-byte bool.
  /// </summary>
  public struct State
  {
    public double timestamp;
    public Vector3 pos;
    public Quaternion rot;
    public bool nitro;
  }

  /// <summary>
  /// Pairs a record holder's 64-bit id with a lap time. Init stores the average seconds per lap;
  /// SetTrackLapTime scales copies of it by the laps done.
  /// </summary>
  public class AvgLapTime
  {
    public long id;
    public decimal avgTime;
    public AvgLapTime(long id, decimal avgTime)
    {
      this.id = id;
      this.avgTime = avgTime;
    }
  }

  /// <summary>
  /// Filled in Init from the league or challenge rank table. An entry is added only when the
  /// record's time is non-empty.
  /// </summary>
  private List<AvgLapTime> avgLapTimeList = new List<AvgLapTime>();
  
  /// <summary>
  /// Runs before Start. It needs raceData, the start and reverse camera arrays and mainCam to be
  /// assigned.
  /// </summary>
  private void Awake()
  {
    GameObject mpNames = GameObject.Find("MPNames");
    mpNames.transform.localScale = Vector3.one;

    firstNetworkLocalTime = 0.0;
    raceData = RaceManager.instance.raceData;

    this.isReverse = raceData.isReverseTrack;
    
    GameObject camera = null;
    if (this.isReverse)
    {
      camera = reverseCams[0]; 
    }
    else
    {
      camera = startCams[0];
    }
       
    this.orgMainCameraLocalEulerAngle = mainCam.camera.transform.localEulerAngles;
	  mainCamera = mainCam.camera;
	  camRotReset = mainCam.rotation;
	
		float magnitude = 20f;
		// The offset is the camera's backward direction scaled by 20. A camera looking straight
		// down, with forward (0,-1,0), gives an offset of (0,20,0).
		Vector3 _mainCamOffset = new Vector3(0, 0, 0) + (- mainCam.transform.forward * magnitude);
		mainCamXOffset = _mainCamOffset.x;
		mainCamYOffset = _mainCamOffset.y;
		mainCamZOffset = _mainCamOffset.z;

    // Measures the camera's heading on the ground plane against +Z and subtracts it from 90.
    // Facing +Z gives 90 and facing +X gives 0. Vector3.Angle never returns a negative value, so
    // facing -X also gives 0.
    directionOfCamera = (90 - Vector3.Angle(Vector3.Scale(mainCam.transform.forward, new Vector3(1, 0, 1)), new Vector3(0, 0, 1)));

    // Copies position, rotation and FOV from the chosen start camera. camRotReset and the offsets
    // were read first, so they still describe the scene's original main camera pose.
    mainCam.position = camera.transform.position;
    mainCam.rotation = camera.transform.rotation;
    mainCam.camera.fieldOfView = camera.camera.fieldOfView;
    
    // Snapshots the settings so LateUpdate can tell when the player changes view or control mode.
    preViewMode = GameSettings.instance.viewMode;
    preControlMode = GameSettings.instance.controlMode;
  }

  /// <summary>
  /// Shows the sky object with a texture loaded from Resources/SkyTexture. Rain, as isRain reports
  /// it, forces the rain sky over the chosen skyTexName.
  /// </summary>
  private void LoadSkyTexture()
  {
    string skyName = string.Empty;
    if (isRain())
    {
      skyName = "sky_r";
    }
    else
    {
      skyName = skyTexName.ToString();
    }

    GameObject skyObj = GameObject.Find("sky");    
    if (skyObj != null)
    {
      Texture2D skyTex = Resources.Load("SkyTexture/" + skyName, typeof(Texture2D)) as Texture2D;
      skyObj.renderer.material.mainTexture = skyTex;
      skyObj.renderer.enabled = true;
    }    
  }

  /// <summary>
  /// Hides the sky and unloads its texture, but does nothing while the view is BEHIND_VIEW. Callers
  /// switch the view to top view before calling it.
  /// </summary>
  private void UnLoadSkyTexture()
  {
    if (GameSettings.instance.viewMode == GameSettings.ViewMode.BEHIND_VIEW)
    {
      return;
    }

    string skyName = string.Empty;
    if (isRain())
    {
      skyName = "sky_r";
    }
    else
    {
      skyName = skyTexName.ToString();
    }

    GameObject skyObj = GameObject.Find("sky");
    if (skyObj != null)
    {
      Resources.UnloadAsset(skyObj.renderer.material.mainTexture);
      skyObj.renderer.material.mainTexture = null;
      skyObj.renderer.enabled = false;
    }
  }

  // Use this for initialization
  private void Start()
  { 
    // Sets the frame rate and the encrypted clocks, then picks ghost buffers by mode before any
    // race logic runs.
    Application.targetFrameRate = Def.InGameFrameRate;

    raceTime.SetCryptErrorHandler(MemoryCorruptionDetected);		
    // Each encrypted clock gets its own key, drawn from the whole int range and reinterpreted as
    // uint.
    raceTime.SetCryptKey((uint)UnityEngine.Random.Range(int.MinValue, int.MaxValue));
    raceStartTime.SetCryptErrorHandler(MemoryCorruptionDetected);		
    raceStartTime.SetCryptKey((uint)UnityEngine.Random.Range(int.MinValue, int.MaxValue));

    screenAspect = GameSettings.instance.screenAspect;
    
    raceMode = raceData.raceMode;

    // League and Cup get a replay stream and a record stream. The Clan modes get only a record
    // stream. Every other mode allocates no ghost buffers.
    switch (raceMode)
    {
      case RaceMode.League:
      case RaceMode.Cup:
        replayStream = new System.IO.MemoryStream();
        recordStream = new System.IO.MemoryStream();
        bw = new System.IO.BinaryWriter(recordStream);
        this.replayList = new List<State>();
        // replayList must exist before this call, because ghostDeserialize appends to it.
        ghostDeserialize();
        break;
      case RaceMode.ClanRecord:
      case RaceMode.ClanAttack:
      case RaceMode.ClanDefence:
        recordStream = new System.IO.MemoryStream();
        bw = new System.IO.BinaryWriter(recordStream);
        this.replayList = new List<State>();
        ghostDeserialize();	
        break;
    }

    pauseReady = false;
    soundState = true;
    // Init spans many frames, so the race is not ready when Start returns.
    StartCoroutine(Init());
  }

  /// <summary>
  /// Countdown timeline: 2 s, the countdown UI, 1 s, an optional team-skill step, the start sound
  /// and a camera snap, 3 s, then ready. After another 0.5 s the race clock starts.
  /// </summary>
  private System.Collections.IEnumerator beginRaceCountDown()
  {
    yield return new WaitForSeconds(2f);
    gameUIHandler.StartRaceCountdown();	
    yield return new WaitForSeconds(1f);
    
    // Team skill plays only when its level, volume and duration are all positive; any zero skips
    // it.
    if (raceData.teamSkillLv > 0 && raceData.teamSkillVol > 0 && raceData.teamSkillDur > 0)
    {
      yield return StartCoroutine(gameUIHandler.PrepareManager());
      
      WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.TEAM_SKILL);
      gameUIHandler.ActiveTeamSkill(true);
    }
    
		startSoundHandler.SoundTrigger();
		
    // camera effect
    GameSettings.ViewMode viewMode = GameSettings.instance.viewMode;
    switch(viewMode)
    {
      case GameSettings.ViewMode.TOP_VIEW:
        // Lerp with t = 1 returns the end point, so both branches snap the camera straight to its
        // offset instead of easing.
        mainCam.position = Vector3.Lerp(mainCam.position, mainCamOffset, 1f);
				Camera.main.fieldOfView = mainCamMinFOV;
        mainCam.rotation = camRotReset;
        break;
      default:
        float offsetDist = 12f;
        // Behind view puts the camera 12 units to the car's left (minus its right axis) and 9
        // units above it.
        mainCamOffset = cameraTarget.position - (cameraTarget.right * offsetDist);
        mainCamOffset.y = cameraTarget.position.y + 9f;        
        mainCam.position = Vector3.Lerp(mainCam.position, mainCamOffset, 1f);        
				break;
    }
    
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(1f);

    ready = true;
    
    // Ghost playback and ghost recording timestamps are measured from this moment, which is 0.5 s
    // before the race clock starts.
    ghostStartTime = Time.time;

    // SendMessage calls SetReady on the receiving object's components. Each Car-tagged object is
    // released together here.
    foreach(GameObject carObj in GameObject.FindGameObjectsWithTag("Car"))
    {
      CarBaseLogic car = carObj.GetComponent<CarBaseLogic>();
      car.SendMessage("SetReady");
    }
    
    foreach(GameObject carObj in GameObject.FindGameObjectsWithTag("GhostCar"))
    {
      CarBaseLogic car = carObj.GetComponent<CarBaseLogic>();
      car.SendMessage("TweenGhostShaderAlpha");
    }
    
    // sound play
    yield return new WaitForSeconds(0.5f);
		startSoundHandler.DestroyOneThing();
		Invoke("ActiveMessage", 0.5f);

		// raceTime in FixedUpdate is measured from this instant.
		raceStartTime._Value = Time.time;
    isTimeExtendedActive = true;

		//초기값을 다시 계산해 준다. 카운트 다운이 3초 기다리는 교람에, 거기에 대한 시간을 빼줘야 나머지 시간의 값에 오차가 없다.....
		int carNum = 0;
		while(carNum < this.numOfPlayer)
		{
			carLapStartTime[carNum] = (float)raceStartTime._PlainValue;
			carNum++;
		}
  }  

  /// <summary>
  /// Static-position follow. The blend factor is deltaTime times the car's speed: at 20 m/s and a
  /// 0.02 s frame, t = 0.4, and a stopped car gives t = 0, so the camera holds still.
  /// </summary>
  private void SetCameraBehindViewStaticPos()
  {
    if (cameraTarget == null)
    {
      return;
    }

    //Physics로 정지 상태에서 회전 시 카메라가 360 회전하는 문제 보정
    float magnitude = cameraTarget.rigidbody.velocity.magnitude;
    float currentSmooth = Time.deltaTime * magnitude;

    float offsetDist = 12f;
    mainCamOffset = cameraTarget.position - (cameraTarget.right * offsetDist);
    mainCamOffset.y = cameraTarget.position.y + 9f;
    Vector3 lerpVect = Vector3.Slerp(mainCam.position, mainCamOffset, currentSmooth);
    mainCam.position = lerpVect;
  }

  /// <summary>
  /// Damped follow. With mainCamDamp = 5 and a 0.02 s frame the camera covers 10 % of the remaining
  /// gap each frame, whatever the car's speed.
  /// </summary>
  private void SetCameraBehindViewDynamicPos()
  {
    if (cameraTarget == null)
    {
      return;
    }

    float offsetDist = 12.0f;
    mainCamOffset = cameraTarget.position - (cameraTarget.right * offsetDist);
    mainCamOffset.y = cameraTarget.position.y + 9f;

    mainCam.position = Vector3.Slerp(mainCam.position, mainCamOffset, Time.deltaTime * mainCamDamp);          
  }
  
  /// <summary>
  /// Only eases toward mainCamOffset. The offset itself is computed in UpdateCamera, which
  /// LateUpdate calls after this helper.
  /// </summary>
  private void SetCameraTopView()
	{
    mainCam.position = Vector3.Lerp(mainCam.position, mainCamOffset, Time.deltaTime * mainCamDamp);
  }

  /// <summary>
  /// Once postRaceCountdownFinished is set, it copies the end camera every frame. Screens at 1.7 or
  /// wider (16:9 is about 1.78) use a fixed 35° FOV instead of the end camera's.
  /// </summary>
  private void UpdateCamera()
  {
    if (!cameraTarget)
    {
      return;
    }

    if (postRaceCountdownFinished == true)
    {
      mainCam.position = endCam0.transform.position;
			mainCam.rotation = endCam0.transform.rotation;
			if(screenAspect >= 1.7f)
			{ 
				mainCam.camera.fieldOfView = 35f;
			}
			else
			{
				mainCam.camera.fieldOfView = endCam0.camera.fieldOfView;
			}
			mainCam.camera.farClipPlane = endCam0.camera.farClipPlane;
      return;
    }

    GameSettings.ViewMode viewMode = GameSettings.instance.viewMode;    

    // Caps speed at 15 and halves it, so the top-view camera leads the car sideways by at most 7.5
    // units.
    float velFactor = Mathf.Min(localCarBaseLogic.carCurrentSpeed, 15f) * 0.5f;

    switch(viewMode)
    {
      case GameSettings.ViewMode.TOP_VIEW:
        
        mainCamOffset = cameraTarget.transform.position + (cameraTarget.right * velFactor);
        mainCamOffset.y = cameraTarget.position.y;
        mainCamOffset.x += mainCamXOffset;
        mainCamOffset.y += mainCamYOffset;
        mainCamOffset.z += mainCamZOffset;

        // The target FOV is refreshed only every 30th frame: speed × 0.05 × (max − min) + min.
        // With Init's 30..55 range, 10 m/s gives 42.5° and 20 m/s or more gives the 55° cap.
        if (ready == true && Time.frameCount % 30 == 0)
        {
          mainCamTargetFOV = cameraTarget.rigidbody.velocity.magnitude * 0.05f * (mainCamMaxFOV - mainCamMinFOV) + mainCamMinFOV;
          if(mainCamTargetFOV > mainCamMaxFOV)
          { 
            mainCamTargetFOV = mainCamMaxFOV;
          }
        }
        
        if (ready == true && dynamicZoom == true)
        {
          // SmoothStep moves the FOV toward the target by a share of the gap that is set by
          // smoothDeltaTime, so zooming follows frame time.
          mainCamera.fieldOfView = Mathf.SmoothStep (mainCamera.fieldOfView, mainCamTargetFOV, Time.smoothDeltaTime * maxZoomSpeed);
        }
        break;
      
      case GameSettings.ViewMode.BEHIND_VIEW:
				velFactor = 12.0f;

        // s key : camera smooth (Debug Only)
        if (Input.GetKeyUp("s"))
        {
          smoothing = !smoothing;
        }

        if (smoothing == true)
        {
          Vector3 _tempTarget = cameraTarget.position;
          _tempTarget.y = _tempTarget.y + targetPosOffsetY;
          Quaternion _targetRotation = Quaternion.LookRotation(_tempTarget - mainCamera.transform.position);
          // The factor is deltaTime × smoothAngle. At 100 any frame longer than 0.01 s reaches 1,
          // because Slerp clamps its factor, and the camera then looks straight at the point 5
          // units above the car.
          mainCamera.transform.rotation = Quaternion.Slerp(mainCamera.transform.rotation, _targetRotation, Time.deltaTime * smoothAngle);

					mainCamera.fieldOfView = 60.0F;
        }
        else
        {		// default
          mainCamera.transform.LookAt(cameraTarget);
        }
        break;
    }
  }

  /// <summary>
  /// Only acts while soundState is true.
  /// </summary>
  public void ChangeStartSoundVolume()
  {
    if(soundState == true)
    {
      startSoundHandler.ChangeVolume();
    }
  }
  
  /// <summary>
  /// Camera work runs in LateUpdate so it reads car transforms after this frame's movement. Order:
  /// debug keys, view-change handling, then follow, then UpdateCamera.
  /// </summary>
  private void LateUpdate ()
  {
    if (Input.GetKeyUp("p"))
    {
      behindViewCameraDynamicPos = !behindViewCameraDynamicPos;
    }

    // The b key swaps between top and behind view. The change is then picked up by the comparison
    // below in the same frame.
    if (Input.GetKeyUp("b"))
    {
      if (GameSettings.instance.viewMode == GameSettings.ViewMode.TOP_VIEW)
      {
        GameSettings.instance.viewMode = GameSettings.ViewMode.BEHIND_VIEW;
      }
      else if (GameSettings.instance.viewMode == GameSettings.ViewMode.BEHIND_VIEW)
      {
        GameSettings.instance.viewMode = GameSettings.ViewMode.TOP_VIEW;
      }      
    }

    GameSettings.ViewMode viewMode = GameSettings.instance.viewMode;
    GameSettings.ControlMode controlMode = GameSettings.instance.controlMode;

    // A change of view or control mode rebuilds the control scheme, snaps the camera to the new
    // view's offset and loads or unloads the sky.
    if (preViewMode != viewMode || controlMode != preControlMode)
    {
      gameUIHandler.SetControlScheme();

      switch (viewMode)
      {
        case GameSettings.ViewMode.TOP_VIEW:
          // UpdateCamera runs first so mainCamOffset holds the top-view offset before the camera
          // is snapped onto it.
          UpdateCamera();
          mainCam.position = mainCamOffset;
          mainCam.rotation = camRotReset;          
          UnLoadSkyTexture();          
          break;
        case GameSettings.ViewMode.BEHIND_VIEW:
					float offsetDist = 12f;
					mainCamOffset = cameraTarget.position - (cameraTarget.right * offsetDist);
					mainCamOffset.y = cameraTarget.position.y + 9f;				
					mainCam.position = mainCamOffset;
          LoadSkyTexture();
          break;			
      }

      // Storing the new modes keeps this block from running again until the next change.
      preViewMode = viewMode;
      preControlMode = controlMode;
    }

    // Follow motion waits for ready, so the countdown camera set in beginRaceCountDown is not
    // overridden early.
    if (ready == true)
    {
      switch(viewMode)
      {
        case GameSettings.ViewMode.TOP_VIEW:
          SetCameraTopView();
          break;
        default:
          if (behindViewCameraDynamicPos == false)
          {
            SetCameraBehindViewStaticPos();
          }
          else
          {
            SetCameraBehindViewDynamicPos();
          }
          break;
      }
    }
    // Runs even before ready, so rotation, FOV and the end camera are still applied.
    UpdateCamera();
  }
  
  /// <summary>
  /// Ghost playback runs in Update, at frame rate, for the five ghost modes and stops when the race
  /// finishes.
  /// </summary>
  private void Update()
  {
    if (ready == true && raceFinished == false) 
    {
      switch (raceMode)
      {
        case RaceMode.League:
        case RaceMode.Cup:
        case RaceMode.ClanRecord:
        case RaceMode.ClanAttack:
        case RaceMode.ClanDefence:
          UpdateGhostCar();
          break;
      }
    }
  }
  
  //for statistics
  private void FixedUpdate()
  {
    // The race clock and mode logic advance each physics step only between ready and the finish.
    if (ready == true && raceFinished == false) 
    {
      raceTime._Value = Time.time - raceStartTime._PlainValue;

      switch (raceMode)
      {
        case RaceMode.TimeExtend:
        case RaceMode.Reverse:
        case RaceMode.ClanMission:
          TimeExtendTimer(); // timeextended mode logic
          break;
        case RaceMode.League:
        case RaceMode.Cup:
        case RaceMode.ClanRecord:
        case RaceMode.ClanAttack:
          // ClanDefence also plays a ghost, but it is not listed here, so that mode records
          // nothing.
          RecordCarTrans(Time.time - ghostStartTime);
          break;
      }
    }

    if (raceFinished == true)
    {
      switch (raceMode)
      {
        case RaceMode.League:
        case RaceMode.Cup:
        case RaceMode.ClanRecord:
        case RaceMode.ClanAttack:
          // After the finish, recording continues until the clock is 1 s past
          // raceData.raceTime[0]. With a stored 95 s time, recording stops once the clock passes
          // 96 s.
          if (Time.time - raceStartTime._PlainValue - raceData.raceTime[0]._PlainValue < 1f)
          {
            raceTime._Value = Time.time - raceStartTime._PlainValue;
            RecordCarTrans(Time.time - ghostStartTime);
          }
          break;
      }
    }
  }

  /// <summary>
  /// Records the network time at pause. Resume turns the gap into a time shift.
  /// </summary>
  public static void Pause()
  {
    lastPauseTime = Network.time;
  }

  /// <summary>
  /// Adds the paused span to both totals. Pausing at 100 s and resuming at 104 s adds 4 s, so
  /// getNetworkTime skips the pause.
  /// </summary>
  public static void Resume()
  {
    lastResumetime = Network.time;
    firstNetworkLocalTime += lastResumetime - lastPauseTime;
    pausedTime += lastResumetime - lastPauseTime;
  }

  /// <summary>
  /// Ties the first ghost timestamp to the current network time. It needs replayList to hold at
  /// least one state.
  /// </summary>
  public void setNetworkTime()
  {
    State tmpState = this.replayList[0];
    this.firstNetworkTime = tmpState.timestamp;
    firstNetworkLocalTime = Network.time;
  }

  /// <summary>
  /// Parses 37-byte records until the stream ends. If an exception interrupts a record, the catch
  /// swallows it and the states already added stay in replayList.
  /// </summary>
  public void ghostDeserialize()
  {
    try
    {
      this.replayStream = new System.IO.MemoryStream(this.raceData.ghostPlayTable.GetGhostInfo());
      System.IO.BinaryReader br = new System.IO.BinaryReader(this.replayStream);
      while (this.replayStream.Position < this.replayStream.Length)
      {
        double timestamp = br.ReadDouble();
        float posX = br.ReadSingle();
        float posY = br.ReadSingle();
        float posZ = br.ReadSingle();

        float rotX = br.ReadSingle();
        float rotY = br.ReadSingle();
        float rotZ = br.ReadSingle();
        float rotW = br.ReadSingle();

        bool nitro = br.ReadBoolean();

        State state = new State();
        state.timestamp = timestamp;
        state.pos = new Vector3(posX, posY, posZ);
        state.rot = new Quaternion(rotX, rotY, rotZ, rotW);
        state.nitro = nitro;
        this.replayList.Add(state);
      }
    }
    catch (System.Exception)
    {
    }
  }

  /// <summary>
  /// Returns the ghost-timeline time: the first ghost timestamp plus the network time passed since
  /// setNetworkTime, less any paused spans that Resume added.
  /// </summary>
  private double getNetworkTime()
  {
    //현재 시각
    return firstNetworkTime + (Network.time - firstNetworkLocalTime);
  }
  
  /// <summary>
  /// Moves the ghost car by interpolating between two recorded states. It returns when fewer than
  /// two states remain ahead, when the game is paused by a zero timeScale, or when no ghost object
  /// exists.
  /// </summary>
  private void UpdateGhostCar()
  {
    if (this.replayList.Count <= this.ghostPlaySequence + 1)
    {
      return;
    }

    if (Time.timeScale == 0)
    {
      return;
    }

    if (this.raceData.ghostCarGo == null)
    {
      return;
    }

    //현재 시각
    double nowTime = Time.time - this.ghostStartTime;

    State nextState = this.replayList[this.ghostPlaySequence + 1];
    State lastState = this.replayList[this.ghostPlaySequence];
    double sessionTime = nextState.timestamp - lastState.timestamp;
    float smooth = 0.0f;
    Transform carGObjTransform = this.raceData.ghostCarGo.transform;

    //다음 상태값의 현재 시각보다 작으면
    if (nowTime >= nextState.timestamp)
    {
      // 리플레이에서 해당 index를 update
      while (this.replayList.Count > this.ghostPlaySequence + 1 && this.replayList[this.ghostPlaySequence + 1].timestamp < nowTime)
      {
        this.ghostPlaySequence++;
      }

      if (this.replayList.Count <= this.ghostPlaySequence + 1)
      {
        return;
      }

      nextState = this.replayList[this.ghostPlaySequence + 1];
      lastState = this.replayList[this.ghostPlaySequence];

      if (sessionTime > 0.0001)
      {
        // Interpolation factor: with states at 1.0 s and 1.1 s and nowTime 1.05 s it is 0.5. Pairs
        // closer than 0.1 ms leave it at 0, which shows the earlier state.
        smooth = (float)((nowTime - lastState.timestamp) / sessionTime);
      }

      Vector3 lastPos = lastState.pos;
      Vector3 nextPos = nextState.pos;

      Quaternion lastRot = lastState.rot;
      Quaternion nextRot = nextState.rot;

      carGObjTransform.localPosition = Vector3.Lerp(lastPos, nextPos, smooth);
      carGObjTransform.localRotation = Quaternion.Slerp(lastRot, nextRot, smooth);
    }
    else
    {
      // nowTime is still before the next sample, so the ghost stays between the current pair. Lerp
      // clamps its factor, so a time before lastState shows lastState's pose.
      if (sessionTime > 0.0001)
      {
        smooth = (float)((nowTime - lastState.timestamp) / sessionTime);
      }

      Vector3 lastPos = lastState.pos;
      Vector3 nextPos = nextState.pos;

      Quaternion lastRot = lastState.rot;
      Quaternion nextRot = nextState.rot;

      carGObjTransform.localPosition = Vector3.Lerp(lastPos, nextPos, smooth);
      carGObjTransform.localRotation = Quaternion.Slerp(lastRot, nextRot, smooth);
    }
  }    

  /// <summary>
  /// Skips recording while timeScale is zero, so no samples are added while paused.
  /// </summary>
  private void RecordCarTrans(double race_time)
  {
    if (Time.timeScale == 0)
    {
      return;
    }
    // 레코딩 부분을 필요 없는 부분에 대한 처리...
    GhostSerialize(race_time, carTrans.localPosition, carTrans.localRotation, localCarBaseLogic.controlFireNitro);
  }
  
  /// <summary>
  /// Writes fields in exactly the order ghostDeserialize reads them. Changing one side without the
  /// other misaligns every record after the first.
  /// </summary>
  public void GhostSerialize(double timestamp, Vector3 pos, Quaternion rot, bool nitro)
  {
    bw.Write(timestamp);	
    bw.Write(pos.x);
    bw.Write(pos.y);
    bw.Write(pos.z);
    
    bw.Write(rot.x);
    bw.Write(rot.y);
    bw.Write(rot.z);
    bw.Write(rot.w);    

    bw.Write(nitro);
  }

  /// <summary>
  /// Output layout: a 4-byte int with the uncompressed length, then the BZip2 data. Closing the
  /// BZip2 stream flushes it, and ToArray still works on the closed MemoryStream.
  /// </summary>
  public byte[] convertByteArray()
  {
    MemoryStream tempStream = new System.IO.MemoryStream();
    BinaryWriter tempBw = new System.IO.BinaryWriter(tempStream);
    tempBw.Write((int)recordStream.Length);
    
    ICSharpCode.SharpZipLib.BZip2.BZip2OutputStream zipStream = new ICSharpCode.SharpZipLib.BZip2.BZip2OutputStream(tempStream);
    zipStream.Write(recordStream.ToArray(), 0, (int)recordStream.Length);
    zipStream.Close();

    return tempStream.ToArray();
  }

  /// <summary>
  /// Counts down each interval. When it runs out, the next interval is one second shorter and the
  /// car ranked last among those left is stopped. When only one car remains, the mission clears.
  /// </summary>
  private void EliminationTimer()
  {
    if(raceFinished == true)
    {
      return;
    }

    remainEliminationTime -= Time.deltaTime;
    
    if(remainEliminationTime <= 0)
    {
      // to next dead sequence
      eliminationTime --;
			remainEliminationTime = eliminationTime;
      if(remainPlayer > 1)
      {
				gameUIHandler.SetPlayerCount(remainPlayer, numOfPlayer);
        for(int i = 0;i < numOfPlayer; ++ i)
        {
          // Looks for the car whose rank index is remainPlayer − 1: with 4 cars left, the car in
          // zero-based rank 3.
          if(currentCarToRank[i] == remainPlayer - 1)
          {
            gameUIHandler.ShowMessage(Localization.Localize("MIG_CAR") + i + " " + Localization.Localize("MIG_WAS_ELIMINATED"), 1f);
			      StartCoroutine(StopCar(i));
            --remainPlayer;
            break;
          }
        }

      }
      else
      {
        raceData.missionClear = true;
        RaceFinish();
      }
    } 
    
    gameUIHandler.SetRemainTime(remainEliminationTime); 
  }

  /// <summary>
  /// Called from FixedUpdate, so deltaTime is the fixed step. Each warning moves the state one step
  /// down, so every warning shows once until a lap bonus resets it.
  /// </summary>
  private void TimeExtendTimer()
  {
    if (isTimeExtendedActive == true)
    {
      remainExtendedTime -= Time.deltaTime;

      // When time runs out the remaining time is clamped to 0, the timer is disabled and the race
      // ends as a failed mission through StopTimeExtended.
      if (remainExtendedTime <= 0)
      {
        gameUIHandler.ShowMessage(Localization.Localize("MIG_FAIL_TO_TIME_EXTEND"), 2f);
        
        remainExtendedTime = 0;
        isTimeExtendedActive = false;
        gameUIHandler.HideRemainTime();
        
        StartCoroutine(StopTimeExtended());
      }
      else if (remainExtendedTime <= 10.5f && timeExtendedWarning >= timeExtendedWarningType.w10)
      {
        gameUIHandler.ShowMessage(string.Format(Localization.Localize("MIG_SECONDS_LEFT"), 10), 2f, true, Color.red);
        timeExtendedWarning = timeExtendedWarningType.w5;
      }
      else if (remainExtendedTime <= 5.5f && timeExtendedWarning >= timeExtendedWarningType.w5)
      {
        gameUIHandler.ShowMessage(string.Format(Localization.Localize("MIG_SECONDS_LEFT"), 5), 0.9f, true, Color.red);
        timeExtendedWarning = timeExtendedWarningType.w4;
      }
      else if (remainExtendedTime <= 4.5f && timeExtendedWarning >= timeExtendedWarningType.w4)
      {
        gameUIHandler.ShowMessage(string.Format(Localization.Localize("MIG_SECONDS_LEFT"), 4), 0.8f, true, Color.red);
        timeExtendedWarning = timeExtendedWarningType.w3;
      }
      else if (remainExtendedTime <= 3.4f && timeExtendedWarning >= timeExtendedWarningType.w3)
      {
        gameUIHandler.ShowMessage(string.Format(Localization.Localize("MIG_SECONDS_LEFT"), 3), 0.7f, true, Color.red);
        timeExtendedWarning = timeExtendedWarningType.w2;
      }
      else if (remainExtendedTime <= 2.4f && timeExtendedWarning >= timeExtendedWarningType.w2)
      {
        gameUIHandler.ShowMessage(string.Format(Localization.Localize("MIG_SECONDS_LEFT"), 2), 0.6f, true, Color.red);
        timeExtendedWarning = timeExtendedWarningType.w1;
      }
      else if (remainExtendedTime <= 1.4f && timeExtendedWarning >= timeExtendedWarningType.w1)
      {
        gameUIHandler.ShowMessage(string.Format(Localization.Localize("MIG_SECONDS_LEFT"), 1), 0.5f, true, Color.red);
        timeExtendedWarning = timeExtendedWarningType.None;
      }

      gameUIHandler.SetRemainTime(remainExtendedTime); 
    }
  }


  /// <summary>
  /// Adds the bonus for the lap just completed, then resets the warning state to fit the new total.
  /// With 4 s left and a 20000 ms bonus, 24 s remain, the state becomes w10 and the 10-second
  /// warning can fire again.
  /// </summary>
  private void TimeExtendLapComplete(int lap)
  {
    if (isTimeExtendedActive == true)
    {
      remainExtendedTime += extendedTime[lap] / 1000f;
      gameUIHandler.ShowMessage(Localization.Localize("MIG_TIME_EXTENDED") + (extendedTime[lap] / 1000f) + Localization.Localize("MIG_SEC"), 2f);
      
      // reset timeExtendedWarning 
      if (remainExtendedTime > 10.5f)
      {
        timeExtendedWarning = timeExtendedWarningType.w10;
      }
      else if (remainExtendedTime > 5.5f)
      {
        timeExtendedWarning = timeExtendedWarningType.w5;
      }
      else if (remainExtendedTime > 3.5f)
      {
        timeExtendedWarning = timeExtendedWarningType.w3;
      }
      else if (remainExtendedTime > 2.5f)
      {
        timeExtendedWarning = timeExtendedWarningType.w2;
      }
      else if (remainExtendedTime > 1.5f)
      {
        timeExtendedWarning = timeExtendedWarningType.w1;
      }
      else
      {
        timeExtendedWarning = timeExtendedWarningType.None;
      }
    }
  }

  /// <summary>
  /// Called when the local car finishes in a timed mode. It stops the countdown without the failure
  /// message.
  /// </summary>
  private void TimeExtendRaceFinish()
  {
    isTimeExtendedActive = false;
    gameUIHandler.HideRemainTime();
  }

  public void StopFixedUpdate()
  {
    foreach(GameObject carObj in GameObject.FindGameObjectsWithTag("Car"))
    {
      CarBaseLogic car = carObj.GetComponent<CarBaseLogic>();
      car.StopFixedUpdate();
    }
  }

  /// <summary>
  /// Ends the race once. The raceFinished flag turns any later call into a no-op, so several finish
  /// paths can call it safely.
  /// </summary>
  private void RaceFinish()
  {
    if(raceFinished == true)
    {
      return;
    }

    raceFinished = true;

    foreach(GameObject carObj in GameObject.FindGameObjectsWithTag("Car"))
    {
      CarBaseLogic car = carObj.GetComponent<CarBaseLogic>();
      car.RaceFinish();
    }

    gameUIHandler.RaceFinished(currentCarToRank);
  }

  /// <summary>
  /// Marks the mission failed and finishes the race. The coroutine form lets it be started from
  /// inside FixedUpdate.
  /// </summary>
  private IEnumerator StopTimeExtended()
  {
    raceData.missionClear = false;
	  RaceFinish();
    yield return null;
  }

  /// <summary>
  /// lap is the laps completed. After lap n only numOfPlayer − n cars stay safe. Four players after
  /// lap 1 leave 3 safe slots; when the car at rank 2 fills the last slot, the car not recorded in
  /// that lap's row is eliminated.
  /// </summary>
  private void CheckForCutTail(int carNo, int lap, int rank)
  {
    int nRemain = this.numOfPlayer - lap;

    this.cutSafePerLap[lap - 1, rank] = carNo;

    if (rank + 1 == nRemain)
    {
      int loser = FindTailId(lap - 1, nRemain);
      if (loser >= 0 && loser < this.numOfPlayer)
      {
        gameUIHandler.ShowMessage(RaceManager.instance.raceData.raceCarData[loser].userName + " " + Localization.Localize("MIG_WAS_ELIMINATED"), 1f);

        this.remainPlayerAgainstCut[loser] = false;
        this.numOfCutTailSurvivor--;
				gameUIHandler.SetPlayerCount(remainPlayer, numOfCutTailSurvivor);
        StartCoroutine(this.StopCar(loser));
      }
    }

    // With one survivor or fewer, the finishing car's time is stored and the solo-win sequence
    // starts.
    if (this.numOfCutTailSurvivor <= 1)
    {
      this.raceData.raceTime[carNo]._Value = raceTime._PlainValue;
      StartCoroutine(this.CutTailWinAlone());
    }
  }

  /// <summary>
  /// Eliminates the tail from the row fastedCutLap − 2, allowing numOfPlayer − fastedCutLap safe
  /// cars.
  /// </summary>
  private void ForceCutTuttles()
  {
    int fastedLapRemain = this.numOfPlayer - this.fastedCutLap;
    int loser = FindTailId(this.fastedCutLap - 2, fastedLapRemain);

    if (loser >= 0 && loser < this.numOfPlayer)
    {
      gameUIHandler.ShowMessage(Localization.Localize("MIG_CAR") + loser + " " + Localization.Localize("MIG_WAS_ELIMINATED"), 1f);

      this.remainPlayerAgainstCut[loser] = false;
      this.numOfCutTailSurvivor--;      
      StartCoroutine(this.StopCar(loser));
    }
  } 

  /// <summary>
  /// Shows the win message, waits 3 s, then finishes the race as a cleared mission.
  /// </summary>
  private IEnumerator CutTailWinAlone()
  {
    gameUIHandler.ShowMessage(Localization.Localize("MIG_YOU_WIN"), 1f);
    yield return new WaitForSeconds(3f);
    raceData.missionClear = true;
    RaceFinish();
  }   

  /// <summary>
  /// Marks every car recorded in the given lap row, then returns the lowest-numbered car that is
  /// unmarked and still racing. It returns -1 when none qualifies.
  /// </summary>
  private int FindTailId(int lapIndex, int tailNo)
  {
    bool[] carStates = new bool[this.numOfPlayer];

    for (int i = 0; i < this.numOfPlayer; ++i)
    {
      if (this.cutSafePerLap[lapIndex, i] >= 0)
      {
        carStates[this.cutSafePerLap[lapIndex, i]] = true;
      }
    }
    for (int i = 0; i < this.numOfPlayer; ++i)
    {
      if (carStates[i] == false && remainPlayerAgainstCut[i] == true)
      {
        return i;
      }
    }

    return -1;
  }

  /// <summary>
  /// Car 0 ends the race as a failed mission after 1 s. Any other id hides that car, its shadow and
  /// its name tag through GameObject.Find lookups by name.
  /// </summary>
  private IEnumerator StopCar(int id)
  { 
    GameObject car = GameObject.Find("Car"+id);
    GameObject shadow = GameObject.Find("Cars_Shadows/ShadowPlane"+id);

    if(id == 0)
    {
      // ##### LocalPlayer's Car Stop!
      yield return new WaitForSeconds(1f);
      raceData.missionClear = false;
      RaceFinish();
    }
    else
    {
      shadow.SetActive(false);

      car.SetActive(false);
      GameObject goName = GameObject.Find("MPNameText"+id);
      if(goName != null)
      {
        goName.SetActive(false);
      }
    }

  }

  /// <summary>
  /// Ignored after the finish. The count feeds SpawnPickup's three-pickup rule.
  /// </summary>
  public void PickupMiniCollect()
  {
    if(raceFinished == true)
    {
      return;
    }
    
    cashPickupsCollected ++;
    bonusCollectCount ++;
  }

  /// <summary>
  /// A car is on its final lap once it has completed totalLaps − 1 laps: lap 3 of 3 after two laps.
  /// </summary>
  public bool IsFinalLap(int carNo)
  {
    int rankNow = currentCarToRank[carNo];
    return carLapInfoData[rankNow].NumLapsCompleted() == totalLaps - 1;
  }
  
  /// <summary>
  /// Receives a car's marker total and returns early after the finish, once the stored count
  /// reaches totalMarks times the lap-marker count, or once the car's laps are complete. Otherwise
  /// it re-ranks all cars and compares completed laps before and after to spot a new lap.
  /// </summary>
  public void SetCarRaceProgress(int carNo, int totalMarks)
  {
    if(raceFinished == true)
    {
      return;
    }

    int rank = currentCarToRank[carNo];
    
    if(carLapInfoData[rank].markersPassed >= totalMarks * RaceManager.instance.raceData.lapMarkerTransforms.Length)
    {
      return;
    }
    
    if(carLapInfoData[rank].NumLapsCompleted() == totalLaps)
    {
      return;
    }
    
    int laps = carLapInfoData[rank].NumLapsCompleted();
    
    carLapInfoData[rank].markersPassed = totalMarks;
    // Array.Sort orders the entries by CarLapInfo's own comparison. The loop below then rebuilds
    // the car-to-rank map and each entry's index from the new order.
    System.Array.Sort(carLapInfoData);
    for(int indexToCarId = 0; indexToCarId < this.numOfPlayer; indexToCarId ++)
    {
      currentCarToRank[carLapInfoData[indexToCarId].carNo] = indexToCarId;
      carLapInfoData[indexToCarId].index = indexToCarId;
    }
    
    UpdateRaceUIRacePosition();
    
    // The car's rank may have changed in the sort, so it is read again before its lap count is
    // checked.
    rank = currentCarToRank[carNo];
    int lapsNow = carLapInfoData[rank].NumLapsCompleted();
    
    if (lapsNow > laps)
    {
      // Lap에 진입 한 경우
      float lapTime = Time.time - this.carLapStartTime[carNo];
      if (lapTime < this.raceData.bestLapTime[carNo])
      {
        this.raceData.bestLapTime[carNo] = lapTime;
      }

      this.carLapStartTime[carNo] = Time.time;
      
      if (this.raceMode == RaceMode.Elimination)
      {
        CheckForCutTail(carNo, lapsNow, rank);	
      }

      if (carNo == this.localPlayerCarID)
      {
        // record track lap time
        SetTrackLapTime(lapsNow);

        // charge nitro
        if (this.raceData.nitroCharger)
        {
          this.localCarBaseLogic.ChargeNitro();
        }
      }
      
      // Laps before the last play the lap or final-lap sound for the local car only. Reaching
      // totalLaps finishes that car.
      if (lapsNow < this.totalLaps)
      {
        if (carNo == this.localPlayerCarID)
        {
          LocalPlayerLapComplete(lapsNow);
          if (lapsNow == this.totalLaps - 1)
          {
			AudioSource.PlayClipAtPoint(this.finalLapSound, this.mainCam.position, GameSettings.instance.GetSoundPlayVol());
          }
          else
          {
            AudioSource.PlayClipAtPoint(this.lapCompleteSound, this.mainCam.position, GameSettings.instance.GetSoundPlayVol());
          }
        }
      }
      else if (lapsNow == this.totalLaps)
      {
        RaceFinish(carNo);
      }
    }
  }

  /// <summary>
  /// Projects each record's time to the current lap by multiplying its per-lap average by the laps
  /// done, then ranks the local elapsed time among them. A 90 s three-lap record projects to 60 s
  /// after lap 2, so a local 58 s ranks above it.
  /// </summary>
  private void SetTrackLapTime(int lap)
  {
    if (GameManager.isPlayLeague || GameManager.isPlayChallenge)
    {
      if (this.avgLapTimeList.Count > 0)
      {
        // Works on copies so the scaling below never changes the stored per-lap averages.
        List<AvgLapTime> tmpList = new List<AvgLapTime>();
        foreach (AvgLapTime item in this.avgLapTimeList)
        {
          tmpList.Add(new AvgLapTime(item.id, item.avgTime));
        }

        // Id 0 marks the local entry, and IndexOf finds it by reference after the sort.
        AvgLapTime myLapTime = new AvgLapTime(0L, (decimal)raceTime._PlainValue);
        foreach (AvgLapTime item in tmpList)
        {
          item.avgTime = item.avgTime * lap;
        }
        tmpList.Add(myLapTime);
        // Sorted ascending, so index 0 is the fastest projected time.
        tmpList.Sort((t1, t2) => t1.avgTime.CompareTo(t2.avgTime));

        int myLapTimeIndex = tmpList.IndexOf(myLapTime);
        System.TimeSpan ts1 = System.TimeSpan.Zero;
        System.TimeSpan ts2 = System.TimeSpan.Zero;
        string currentRankString = "[FF0000]VS[-] ";

        // First place. A list of two means one record plus the local entry, so the third row is
        // hidden.
        if (myLapTimeIndex == 0) // 내가 1등인 경우
        {
          if (tmpList.Count == 2)
          {//자신 외에는 기록이 없는 경우 : 내가 1등
            label1Rank.text = string.Format(Localization.Localize("MIG_LAP_CURRENT_RANK"));
            label1Rank.color = Color.white;
            label1LapTime.text = Util.RaceTimeToString((int)((decimal)raceTime._PlainValue * 1000m));
            label1LapTime.color = Color.white;

            label2Rank.text = string.Format(Localization.Localize("RANKING"), (myLapTimeIndex + 1).ToString());
            label2Rank.color = rankColor;
            label2LapTime.text = Util.RaceTimeToString((int)(tmpList[1].avgTime * 1000m));
            ts1 = System.TimeSpan.FromSeconds((double)raceTime._PlainValue);
            ts2 = System.TimeSpan.FromSeconds((double)tmpList[1].avgTime);
            label2LapTime.color = rankColor;
            trLapRank.Find("3").gameObject.SetActive(false);
          }
          else if (tmpList.Count > 2)
          {//내가 1등 일 때 2등, 3등 갱신
            label1Rank.text = string.Format(Localization.Localize("MIG_LAP_CURRENT_RANK"));
            label1Rank.color = Color.white;
            label1LapTime.text = Util.RaceTimeToString((int)((decimal)raceTime._PlainValue * 1000m));
            label1LapTime.color = Color.white;

            label2Rank.text = string.Format(Localization.Localize("RANKING"), (myLapTimeIndex + 1).ToString());
            label2Rank.color = rankColor;
            label2LapTime.text = Util.RaceTimeToString((int)(tmpList[1].avgTime * 1000m));
            label2LapTime.color = rankColor;

            label3Rank.text = string.Format(Localization.Localize("RANKING"), (myLapTimeIndex + 2).ToString());
            label3Rank.color = rankColor;
            label3LapTime.text = Util.RaceTimeToString((int)(tmpList[2].avgTime * 1000m));
            label3LapTime.color = rankColor;
            trLapRank.gameObject.SetActive(true);
            ts1 = System.TimeSpan.FromSeconds((double)raceTime._PlainValue);
            ts2 = System.TimeSpan.FromSeconds((double)tmpList[1].avgTime);
          }
          currentRankString += string.Format(Localization.Localize("RANKING"), (myLapTimeIndex + 1).ToString());
        }
        else if (myLapTimeIndex > 0)
        {
          if (tmpList.Count == 2)
          {//1등, 내가 2등
            label1Rank.text = string.Format(Localization.Localize("RANKING"), myLapTimeIndex.ToString());
            label1Rank.color = rankColor;
            label1LapTime.text = Util.RaceTimeToString((int)(tmpList[myLapTimeIndex - 1].avgTime * 1000m));
            label1LapTime.color = rankColor;

            label2Rank.text = string.Format(Localization.Localize("MIG_LAP_CURRENT_RANK"));
            label2Rank.color = Color.white;
            label2LapTime.text = Util.RaceTimeToString((int)((decimal)raceTime._PlainValue * 1000m));
            label2LapTime.color = Color.white;
            trLapRank.Find("3").gameObject.SetActive(false);
            ts1 = System.TimeSpan.FromSeconds((double)raceTime._PlainValue);
            ts2 = System.TimeSpan.FromSeconds((double)tmpList[myLapTimeIndex - 1].avgTime);
          }
          else if (tmpList.Count > 2)
          {
            int label1_Index = -1, label2_Index = -1, label3_Index = -1;

            // In last place the panel shows the two entries ahead and the local one; otherwise it
            // shows one ahead, the local entry and one behind.
            if (myLapTimeIndex == tmpList.Count - 1)
            {
              //내가 전체 리스트의 꼴찌
              label1_Index = myLapTimeIndex - 2;
              label2_Index = myLapTimeIndex - 1;
              label3_Index = myLapTimeIndex;
            }
            else
            {
              //내가 전체 리스트의 중간쯤에 있는 경우
              label1_Index = myLapTimeIndex - 1;
              label2_Index = myLapTimeIndex;
              label3_Index = myLapTimeIndex + 1;
            }

            label1Rank.text = string.Format(Localization.Localize("RANKING"), (label1_Index + 1).ToString());
            label1Rank.color = rankColor;
            label1LapTime.text = Util.RaceTimeToString((int)(tmpList[label1_Index].avgTime * 1000m));
            label1LapTime.color = rankColor;

            if (myLapTimeIndex == tmpList.Count - 1)
            {
              label3Rank.text = string.Format(Localization.Localize("MIG_LAP_CURRENT_RANK"));
              label3Rank.color = Color.white;
              label3LapTime.text = Util.RaceTimeToString((int)(tmpList[label3_Index].avgTime * 1000m));
              label3LapTime.color = Color.white;

              label2Rank.text = string.Format(Localization.Localize("RANKING"), (label2_Index + 1).ToString());
              label2Rank.color = rankColor;
              label2LapTime.text = Util.RaceTimeToString((int)(tmpList[label2_Index].avgTime * 1000m));
              label2LapTime.color = rankColor;
              trLapRank.gameObject.SetActive(true);
            }
            else
            {
              label2Rank.text = string.Format(Localization.Localize("MIG_LAP_CURRENT_RANK"));
              label2Rank.color = Color.white;
              label2LapTime.text = Util.RaceTimeToString((int)(tmpList[label2_Index].avgTime * 1000m));
              label2LapTime.color = Color.white;

              label3Rank.text = string.Format(Localization.Localize("RANKING"), label3_Index.ToString());
              label3Rank.color = rankColor;
              label3LapTime.text = Util.RaceTimeToString((int)(tmpList[label3_Index].avgTime * 1000m));
              label3LapTime.color = rankColor;
              trLapRank.gameObject.SetActive(true);
            }
            ts1 = System.TimeSpan.FromSeconds((double)raceTime._PlainValue);
            ts2 = System.TimeSpan.FromSeconds((double)tmpList[myLapTimeIndex - 1].avgTime);
          }
          currentRankString += string.Format(Localization.Localize("RANKING"), myLapTimeIndex.ToString());
        }

        // Local time minus the comparison time: the entry behind when first, otherwise the entry
        // just ahead. A positive value means behind and gets a + prefix.
        System.TimeSpan ts = ts1 - ts2;
        // Formats as mm:ss.fff. The Substring then drops the last four characters, so "+00:01.234"
        // is shown as "+00:01".
        string timeDiff = string.Format("{0:mm\\:ss\\.fff}", ts);
        if (ts.TotalMilliseconds > 0)
        {
          timeDiff = "+" + timeDiff;
        }
        labelRemainTimeText.text = currentRankString + " " + "[FFAF00]" + timeDiff.Substring(0, timeDiff.Length - 4) + "[-]";
        trLapRank.gameObject.SetActive(true);
      }
      return;
    }
  }

  // 다른 창이 띄워져 StartSound가 pause 됐을 시 오디오 시작하게 하는 함수
  public void pauseStartSound()
  {
    if(soundState == true)
    {
      startSoundHandler.pauseAudio();
    }
  }

  // InitialiseUI에서 처리하던 메세지 창 활성화 부분을 레디 유아이와 싱크를 맞추기 위해 0.5 딜레이를 줌
  private void ActiveMessage()
  {
	gameUIHandler.ActiveMessaeWindow(true);
  }

	private void StartAudio()
	{
    AudioListener.volume = 1.0f;
	}

  /// <summary>
  /// Maps the five mission modes to their localization keys. Any other mode returns an empty key.
  /// </summary>
  private string GetMissionModeKey(int raceModeNo)
  {
    switch (raceModeNo)
    {
      case (int)RaceMode.Normal:
        return "MISSION_CODE_1";
      case (int)RaceMode.Elimination:
        return "MISSION_CODE_2";
      case (int)RaceMode.TimeExtend:
        return "MISSION_CODE_3";
      case (int)RaceMode.Reverse:
        return "MISSION_CODE_4";
      case (int)RaceMode.Boss:
        return "MISSION_CODE_5";
      default:
        return string.Empty;
    }
  }

  /// <summary>
  /// Polls every 0.2 s until the asset bundle manager has no pending requests, then waits 0.2 s and
  /// the end of a frame.
  /// </summary>
  private IEnumerator WaitForEndOfResourceLoading()
  {
    while (AssetBundleManager.instance.numOfPendingRequest > 0)
    {
      yield return new WaitForSeconds(0.2f);
    }

    yield return new WaitForSeconds(0.2f);
    yield return new WaitForEndOfFrame();
  }

  /// <summary>
  /// Set-up order matters. HUD first, then mode tables and lap arrays, then cars, so ranks can be
  /// linked. Loading must finish before the loading screen hides, and the crew panel comes before
  /// the countdown.
  /// </summary>
  private IEnumerator Init()
  {
    // Load in GameUI from prefab
    GameObject hud = (GameObject)Resources.Load("Hud/HUD_UI");
		// The HUD prefab is created at (-100, -100, 0).
		uiIngameGO = (GameObject)Instantiate(hud, new Vector3(-100f, -100f, 0f), Quaternion.identity);
		uiIngameGO.name = "Hud/HUD_UI";
    
    gameUIHandler = uiIngameGO.GetComponent<GameUIHandler>();
    gameUIHandler.InitialiseUI();

    gameUIHandler.SetRank(raceData.startPosition[0]);
    totalLaps = raceData.numOfLap;
    gameUIHandler.InitialiseLapCounter(totalLaps);
    raceFinished = false;
    numOfPlayer = raceData.numOfPlayer;
    GameObject[] reverseObjects;
    reverseObjects = GameObject.FindGameObjectsWithTag("ReverseObject");
    
    // Objects tagged ReverseObject show only on a reverse track; ForwardObject ones show only on a
    // forward track.
    foreach(GameObject obj in reverseObjects)
    {
      obj.SetActive(this.isReverse);
    }

    reverseObjects = GameObject.FindGameObjectsWithTag("ForwardObject");
    foreach(GameObject obj in reverseObjects)
    {
      obj.SetActive(!this.isReverse);
    }
    // initilase
    switch(raceMode)
    {
      case RaceMode.Normal:
      case RaceMode.Boss:
        numOfFinishedPlayer = 0;
        clearCutLine = raceData.missionParams[0];
        break;
      // Elimination tables are sized laps × players. Every cell starts at -1, so FindTailId treats
      // unfilled ranks as empty.
      case RaceMode.Elimination:
        // CutTuttle
        cutSafePerLap = new int[totalLaps, numOfPlayer];   
        for(int i = 0; i < totalLaps; ++ i)
        {
          for(int j = 0; j < numOfPlayer; ++j)
          {
            cutSafePerLap[i,j] = -1;
          }
        }
        this.remainPlayerAgainstCut = new bool[numOfPlayer];
        for (int i = 0; i < numOfPlayer; ++i)
        {
          remainPlayerAgainstCut[i] = true;
        }
        numOfCutTailSurvivor = numOfPlayer;
        fastedCutLap = -1;
        break;
      case RaceMode.TimeExtend:
      case RaceMode.Reverse:
      case RaceMode.ClanMission:
        extendedTime = raceData.missionParams;
        // The first mission parameter is the starting budget in milliseconds, shown at once in the
        // HUD.
        remainExtendedTime = extendedTime[0] / 1000f;

        gameUIHandler.SetRemainTime(remainExtendedTime);
        break;
      // not support Head To Head
			
    }

    carLapStartTime = new float[numOfPlayer];// current lap start time
    carLapInfoData = new CarLapInfo[numOfPlayer];
    currentCarToRank = new int[numOfPlayer];

    // Starts with rank equal to car number. The car loop below overwrites this with each car's
    // racePosition.
    for (int i = 0; i < numOfPlayer; ++i)
    {
      this.raceData.finishedPosition[i] = -1;
      carLapInfoData[i] = new CarLapInfo();
      carLapInfoData[i].markersPassed = -1;
      carLapInfoData[i].carNo = i;
      carLapInfoData[i].index = i;
      currentCarToRank[i] = i;
    }

    // Integer division pairs track numbers onto minimaps: 1 and 2 give map 1, 3 and 4 give map 2.
    // The sign is dropped, so track −3 also gives map 2.
    gameUIHandler.InitialiseMiniMap((Mathf.Abs(raceData.trackNo) - 1) / 2 + 1);
    
    dynamicZoom = true;// for camera
    
    postRaceCountdownFinished = false;

    // for camera
    maxZoomSpeed = 8.5F;
    // Overrides the field defaults for the race, so top-view zoom runs between 30° and 55° at
    // speed 8.5.
    mainCamYOffset = 18F;
    mainCamMaxFOV = 55F;
    mainCamMinFOV = 30F;
    
    // gravity
    Physics.gravity = new Vector3(0, -12.5f, 0);
    
    useGUILayout = false;

    // Spawn cars.
    GameObject spawner = GameObject.Find("Spawner");
    Spawner spawnerScript = spawner.GetComponent<Spawner>();
    // Cars must be spawned before they can be found by tag below.
    yield return StartCoroutine( spawnerScript.SpawnCars() );

    // 카트 외형 최적화를 위해 Atlas가 만들어 진 후 텍스쳐 셋팅을 해준다.
    yield return StartCoroutine(spawnerScript.AtlasGameObjectTextures());
    
    // activate if include the obstacle 
    GameObject obsObject = GameObject.FindWithTag("Obstacles");
    if(obsObject != null)
    {
      if(raceData.obstacles == 1)
      {
        obsObject.SetActive(true);
      }
      else
      {
        obsObject.SetActive(false);
      }
    }
    
    // rain particle size
    rainParticleCount = 0;
    GameObject[] rains = GameObject.FindGameObjectsWithTag("Rain");
    // for Rain particle
    foreach(GameObject rain in rains)
    {
      // Only weather 2 turns on emission. The counter counts every Rain-tagged object anyway, and
      // isRain needs both a non-zero count and weather 2.
      if(raceData.weather == 2)
      {
        rain.particleEmitter.emit = true;
      }
      rainParticleCount ++;
    }

    if(isRain())
    {
      reverseObjects = GameObject.FindGameObjectsWithTag("RainOff");
      foreach(GameObject off in reverseObjects)
      {
        off.SetActive(false);
      }
      
      reverseObjects = GameObject.FindGameObjectsWithTag("RainOn");
      foreach(GameObject on in reverseObjects)
      {
        on.SetActive(true);
      }
    }
    else
    {
      reverseObjects = GameObject.FindGameObjectsWithTag("RainOn");
      foreach(GameObject on in reverseObjects)
      {
        on.SetActive(false);
      }
    }
 
    GameObject[] carObjects = GameObject.FindGameObjectsWithTag("Car");
    foreach(GameObject carObj in carObjects)
    {
      CarBaseLogic car = carObj.GetComponent<CarBaseLogic>();
      
      // The local car becomes the camera target, the recording source and the reference for lap
      // sounds.
      car.initialiseCarData();
      // for mini map
      if(car.isLocalPlayer == true)
      {
        gameUIHandler.LinkCarToMiniMap(car.carId, carObj.transform, true);
        cameraTarget = carObj.transform;
        localPlayerCarID = car.carId;
        localCarBaseLogic = car;
        carTrans = localCarBaseLogic.transform;
      }
      else
      {
        gameUIHandler.LinkCarToMiniMap(car.carId, carObj.transform, false);
      }
      // Rank comes from each car's racePosition, and the sorted lap array stores the car at that
      // slot.
      currentCarToRank[car.carId] = car.racePosition;
      carLapInfoData[car.racePosition].carNo = car.carId;
      
      this.raceData.finishedPosition[car.carId] = -1;
    }

    // find ghost hudmap link
    int numOfCarToSetRacePosition = this.numOfPlayer;
    // int modes for ghost Car
    if (this.raceData.ghostCarGo != null)
    {
      gameUIHandler.LinkCarToMiniMap(this.raceData.ghostCarNo, this.raceData.ghostCarGo.transform, false);

      CarBaseLogic ghostCarLogic = this.raceData.ghostCarGo.GetComponent<CarBaseLogic>();
      if (this.raceMode == RaceMode.ClanAttack || this.raceMode == RaceMode.ClanDefence)
      {
        CarLapCounterHandler ghostLapCounter = this.raceData.ghostCarGo.transform.Find("LogicCollider").GetComponent<CarLapCounterHandler>();
        ghostLapCounter.Initialise();
        currentCarToRank[ghostCarLogic.carId] = 1;
        carLapInfoData[ghostCarLogic.racePosition].carNo = ghostCarLogic.carId;
      }
      else
      {
        numOfCarToSetRacePosition--;
      }
      ghostCarLogic.SetPlayerName();
    }

    // for positioning
    gameUIHandler.UpdateRacePosition(raceData.startPosition[0]);
    gameUIHandler.SetPlayerCount(remainPlayer, numOfCarToSetRacePosition);
    
    cashPickupsCollected = 0;
    
    // set sound
		GameObject startSound = (GameObject)Instantiate (Resources.Load("Sounds/StartSound"));
    // The start sound is parented to the main camera and then fetched by its clone path to get its
    // handler.
    startSound.transform.parent = Camera.main.transform;
    startSoundHandler = GameObject.Find("Main Camera/StartSound(Clone)").GetComponent<StartSoundHandler>();	
		
    // Wait for all resources to be done loading.
    yield return StartCoroutine(WaitForEndOfResourceLoading());

    //hide diff to final loading screen tranlate
    TransitionManager.instance.HideLoadingScreen();
    
    BackKeyEventHandler.isEnableBackKey = false;
    
    labelRemainTimeText = uiIngameGO.transform.Find("Camera/Anchor/Panel/MessageWindow/RemainTimeText").GetComponent<UILabel>();

    if (GameManager.isPlayMission || GameManager.isPlaySpecialMission)
    {
      uiIngameGO.transform.Find("Camera/Anchor/Panel/MissionSubject/Mode").GetComponent<UILabel>().text = Localization.Localize(GetMissionModeKey((int)raceMode));
      string modeSubject = string.Empty;
      Transform trModeSubject = uiIngameGO.transform.Find("Camera/Anchor/Panel/MissionSubject/Subject");
      int missionParamValue = 0;
      if(raceMode == RaceMode.Normal || raceMode == RaceMode.Boss)
      {
        if (GameManager.isPlayMission)
        {
          game_race_condition_table_info conditionTableInfo = null;
          // A missing condition table ends Init here, so no countdown starts.
          if (!StageManager.instance.raceConTable.GetRaceConditionTable((short)StageManager.instance.raceNo, out conditionTableInfo))
          {
            yield break;
          }
          missionParamValue = conditionTableInfo.GetConditionTable()[(short)1]; //기획 확정 : 모드 레이스에 해당하는 승리 등 순 
        }
        else if (GameManager.isPlaySpecialMission)
        {
          game_mission_info specialMissionTableInfo = null;
          game_each_race_condition_table_info spRaceConTableInfo = null;
          if (StageManager.instance.specialMissionTable.GetMissionTable((short)StageManager.instance.selectedSpecialMissionNo, out specialMissionTableInfo))
          {
            spRaceConTableInfo = specialMissionTableInfo.GetRaceConditionTable();
            missionParamValue = spRaceConTableInfo.GetRaceConditionTable()[(short)StageManager.instance.raceNo].GetConditionTable()[(short)1];
          }
        }              
      }

      modeSubject = StageManager.GetMissionModeSubject((int)raceMode, missionParamValue, totalLaps);
      trModeSubject.GetComponent<UILabel>().text = modeSubject;
      
      Transform trModeSubjectLeft = uiIngameGO.transform.Find("Camera/Anchor/Panel/MissionSubjectLeft/Subject");
      trModeSubjectLeft.GetComponent<UILabel>().text = modeSubject;
      
      uiIngameGO.transform.Find("Camera/Anchor/Panel/MissionSubject").gameObject.SetActive(true);
      uiIngameGO.transform.Find("Camera/Anchor/Panel/BG").gameObject.SetActive(true);

      // The mission card stays up for 3 s, then the compact left-hand subject replaces it.
      yield return new WaitForSeconds(3.0f);
      uiIngameGO.transform.Find("Camera/Anchor/Panel/MissionSubject").gameObject.SetActive(false);
      uiIngameGO.transform.Find("Camera/Anchor/Panel/MissionSubjectLeft").gameObject.SetActive(true);
      uiIngameGO.transform.Find("Camera/Anchor/Panel/BG").gameObject.SetActive(false);

    }
    else if (GameManager.isPlayLeague)
    {
      foreach (KeyValuePair<short, player_league_race_rank_info> item in raceData.leagueRaceRankTable.GetLeagueRaceRankTable())
      {
        int lapTime = item.Value.GetPropTable((short)361);
        uint high = (uint)item.Value.GetPropTable((short)213);
        uint low = (uint)item.Value.GetPropTable((short)212);
        // Joins two 32-bit halves into one id: high 1 and low 5 give 4294967301.
        long id = (((long)high) << 32) | low;
        if (!Util.IsEmptyRaceTime(lapTime))
        {
          // Turns a total in milliseconds into average seconds per lap: 90000 ms over 3 laps gives
          // 30 s.
          decimal avgTime = ((decimal)lapTime / 1000m) / totalLaps;
          this.avgLapTimeList.Add(new AvgLapTime(id, avgTime));
        }
      }
      // Only the league list is sorted here. SetTrackLapTime sorts its own copy, so challenge
      // order does not matter there.
      this.avgLapTimeList.Sort((t1, t2) => t1.avgTime.CompareTo(t2.avgTime));
    }
    else if (GameManager.isPlayChallenge)
    {
      foreach (KeyValuePair<short, player_cup_class_rank_info> item in raceData.cupRaceRankTable.GetRankTable())
      {
        uint high = (uint)item.Value.GetPropTable((short)213);
        uint low = (uint)item.Value.GetPropTable((short)212);
        long id = (((long)high) << 32) | low;

        int lapTime = item.Value.GetPropTable((short)361);
        if (!Util.IsEmptyRaceTime(lapTime))
        {
          decimal avgTime = ((decimal)lapTime / 1000m) / totalLaps;
          this.avgLapTimeList.Add(new AvgLapTime(id, avgTime));
        }
      }
    }
    else
    {
      yield return new WaitForSeconds(1f);
    }

    // The lap-rank labels exist only in league and challenge play, and SetTrackLapTime reads them
    // only in those modes.
    if (GameManager.isPlayLeague || GameManager.isPlayChallenge)
    {
      trLapRank = uiIngameGO.transform.Find("Camera/Anchor/Panel/LapRank");
      label1Rank = trLapRank.Find("1/Rank").GetComponent<UILabel>();
      label1LapTime = trLapRank.Find("1/LapTime").GetComponent<UILabel>();
      label2Rank = trLapRank.Find("2/Rank").GetComponent<UILabel>();
      label2LapTime = trLapRank.Find("2/LapTime").GetComponent<UILabel>();    
      label3Rank = trLapRank.Find("3/Rank").GetComponent<UILabel>();
      label3LapTime = trLapRank.Find("3/LapTime").GetComponent<UILabel>();    
    }

    if(GameSettings.instance.viewMode == GameSettings.ViewMode.TOP_VIEW)
    {
      UnLoadSkyTexture();
    }
    else
    {
      LoadSkyTexture();
    }

    // From here the pause path may treat the race as pausable. The local finish sets this back to
    // false.
    BaseGameLogic.pauseReady = true;

    // CrewBonus & TeamSkill Animation
    if (raceData.raceMode != RaceMode.StatTest)
    {      
      // StatTest skips the crew panel. Other modes wait for it before the countdown.
      yield return StartCoroutine(LoadCrew());      
    }
    
    // Tutorial values 3 and 1 open tutorial windows instead of starting the countdown.
    // StartRaceCountDown is the public way to start the same coroutine.
    if(DataManager.instance.tutorial != 3 && DataManager.instance.tutorial != 1)
    {
      StartCoroutine( beginRaceCountDown() );	
		}  
		else if(DataManager.instance.tutorial ==3)
		{
			gameUIHandler.OpenTutorial1();
		}
    else if(DataManager.instance.tutorial ==1)
    {   
      gameUIHandler.OpenTutorial2();
    }
  }
  
  /// <summary>
  /// Fills the crew panel with the car's level stats and the driver's and mechanic's bonuses. If
  /// the car's level stats can't be read, it exits without showing anything.
  /// </summary>
  private IEnumerator LoadCrew()
  {
    CrewDataManager crewDataMgr = CrewDataManager.instance;
    DataManager dataMan = DataManager.instance;
    
    player_crew_info playerCrewInfo = null;
    bool showCrewBonus = false;

    ///// 현재 차량 레벨에 대한 Origin Value Start /////
    GarageDataManager garageDataManager = GarageDataManager.instance;
    game_car_info carInfo = null;
    
    carInfo = garageDataManager.GetGameCarInfo((short)raceData.carNo);
    
    game_car_level_stat_info orgInfo = null;
    try
    {
      Dictionary<short, game_car_level_stat_info> levelStatTableDic = carInfo.GetLevelStatTableInfo().GetLevelStatTable();
      orgInfo = levelStatTableDic[(short)raceData.carLv];
    }
    catch(System.Exception)
    {
      yield break;
    }
    ///// 현재 차량 레벨에 대한 Origin Value End /////
 
    trCrewBonus = uiIngameGO.transform.Find("Camera/Anchor/PanelCrewBonus");    

    // Speed (No.449)
    int driverNo = dataMan.playerCrewSetInfo.GetPropTable((short)688);
    if(crewDataMgr.playerCrewInfo.TryGetValue((short)driverNo, out playerCrewInfo))
    {
      showCrewBonus = true;

      // 공통 부분
      short driverLv = (short)playerCrewInfo.GetPropTable((short)685);
      game_crew_info gameCrewInfo = crewDataMgr.gameCrewInfo[(short)driverNo];
      game_crew_level_stat_table_info gameCrewStateTable = gameCrewInfo.GetLevelStatTableInfo();
      game_crew_level_stat_info gameCrewStateInfo = gameCrewStateTable.GetLevelStatTable()[driverLv];
      
      // original value

      int orgSpeed3 = orgInfo.GetPropTable((short)449);
      int orgAccel1 = orgInfo.GetPropTable((short)444);
      int orgAccel2 = orgInfo.GetPropTable((short)445);
      int orgAccel3 = orgInfo.GetPropTable((short)446);
      
      // crew value
      int crewSpeed3 = gameCrewStateInfo.GetPropTable((short)449);
      int crewAccel1 = gameCrewStateInfo.GetPropTable((short)444);
      int crewAccel2 = gameCrewStateInfo.GetPropTable((short)445);
      int crewAccel3 = gameCrewStateInfo.GetPropTable((short)446);
      
      // 크루팀 속도 표시 단위와 카트 속도 단위를 맞춰줘야 한다.
      if(GameSettings.instance.MPH == true)
      {
        // 0.62137 converts km/h to mph, so the crew bonus uses the same speed unit as the display.
        crewSpeed3 = (int)(crewSpeed3 * 0.62137f);
      }

      // speed
			trCrewBonus.Find("Driver/Speed/Value").GetComponent<UILabel>().text = (orgSpeed3 / 12).ToString("n0") + "[e1ae2e]+" + System.Math.Round(((decimal)crewSpeed3 / 12), System.MidpointRounding.AwayFromZero).ToString("0.#") + "[-]";

      // accel
      trCrewBonus.Find("Driver/Accel1/Value").GetComponent<UILabel>().text = orgAccel1  + "[e1ae2e]+" + System.Math.Round((decimal)crewAccel1 / 10, 1, System.MidpointRounding.AwayFromZero).ToString("0.#") + "[-]";
      trCrewBonus.Find("Driver/Accel2/Value").GetComponent<UILabel>().text = orgAccel2 + "[e1ae2e]+" + System.Math.Round((decimal)crewAccel2 / 10, 1, System.MidpointRounding.AwayFromZero).ToString("0.#") + "[-]";
      trCrewBonus.Find("Driver/Accel3/Value").GetComponent<UILabel>().text = orgAccel3 + "[e1ae2e]+" + System.Math.Round((decimal)crewAccel3 / 10, 1, System.MidpointRounding.AwayFromZero).ToString("0.#") + "[-]";
      
      // level
      trCrewBonus.Find("Driver/Label_lv").GetComponent<UILabel>().text = driverLv.ToString();
      // name
      trCrewBonus.Find("Driver/Name").GetComponent<UILabel>().text = Localization.Localize("CREW_NAME_" + driverNo);
      
      // icon
      UITexture texDriver = trCrewBonus.Find("Driver/Texture").GetComponent<UITexture>();      
      string crewTextureNameString = CrewDataManager.instance.GetCrewTextureNameString(driverNo);      
      yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("CrewIcon", crewTextureNameString, texture =>
      {
        if (texDriver != null)
        {
          texDriver.material = new Material(Shader.Find("Unlit/Transparent Colored"));
          texDriver.mainTexture = texture;
        }
      }));

      // grade
      int driverGrade = driverNo % 1000 / 100;
      UISprite spriteGrade = trCrewBonus.Find("Driver/Texture/Grade").GetComponent<UISprite>();
      spriteGrade.spriteName = "popup_c" + (driverGrade - 1);
      
      // frame
      crewDataMgr.SetCrewFrameColor(trCrewBonus.Find("Driver/Texture/Texture_frame").GetComponent<UITexture>(), driverGrade);
    }

    // Nitro (No.450,458,459,670)
    int mechanicNo = dataMan.playerCrewSetInfo.GetPropTable((short)689);
    if(crewDataMgr.playerCrewInfo.TryGetValue((short)mechanicNo, out playerCrewInfo))
    {
      showCrewBonus = true;
      
      // 공통 부분
      short mechanicLv = (short)playerCrewInfo.GetPropTable((short)685);
      game_crew_info gameCrewInfo = crewDataMgr.gameCrewInfo[(short)mechanicNo];
      game_crew_level_stat_table_info gameCrewStateTable = gameCrewInfo.GetLevelStatTableInfo();
      game_crew_level_stat_info gameCrewStateInfo = gameCrewStateTable.GetLevelStatTable()[mechanicLv];
      
      // original value
      int orgNitroVol = orgInfo.GetPropTable((short)450);
      int orgNitroPower = carInfo.GetPropTable((short)458);
      int orgNitroCharge = carInfo.GetPropTable((short)670);
      game_car_common_info car_common_info = DataManager.instance.carCommonInfo;
      int orgNitroSpeed = car_common_info.GetPropTable((short)459);
      
      // crew value
      int crewNitroVol = gameCrewStateInfo.GetPropTable((short)450);
      int crewSpeed = gameCrewStateInfo.GetPropTable((short)459);
      int crewPow = gameCrewStateInfo.GetPropTable((short)458);
      int crewCharge = gameCrewStateInfo.GetPropTable((short)670);
      
      trCrewBonus.Find("Mechanic/NitroVol/Value").GetComponent<UILabel>().text = orgNitroVol + "[e1ae2e]+" + crewNitroVol + "[-]";
      trCrewBonus.Find("Mechanic/NitroPower/Value").GetComponent<UILabel>().text = (orgNitroPower/10) + "[e1ae2e]+" + System.Math.Round((decimal)crewPow / 100, 1, System.MidpointRounding.AwayFromZero).ToString("0.#") + "[-]";
      trCrewBonus.Find("Mechanic/NitroCharge/Value").GetComponent<UILabel>().text = (orgNitroCharge*10) + "[e1ae2e]+" + System.Math.Round((decimal)crewCharge / 100, 1, System.MidpointRounding.AwayFromZero).ToString("0.#") + "[-]";
      trCrewBonus.Find("Mechanic/NitroSpeed/Value").GetComponent<UILabel>().text = (orgNitroSpeed/10) + "[e1ae2e]+" + System.Math.Round((decimal)crewSpeed / 100, 1, System.MidpointRounding.AwayFromZero).ToString("0.#") + "[-]";

      // level
      trCrewBonus.Find("Mechanic/Label_lv").GetComponent<UILabel>().text = mechanicLv.ToString();
      // name
      trCrewBonus.Find("Mechanic/Name").GetComponent<UILabel>().text = Localization.Localize("CREW_NAME_" + mechanicNo);
      
      // icon
      UITexture texMechanic = trCrewBonus.Find("Mechanic/Texture").GetComponent<UITexture>();      
      string crewTextureNameString = CrewDataManager.instance.GetCrewTextureNameString(mechanicNo);      
      yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("CrewIcon", crewTextureNameString, texture =>
      {
        if (texMechanic != null)
        {
          texMechanic.material = new Material(Shader.Find("Unlit/Transparent Colored"));
          texMechanic.mainTexture = texture;
        }
      }));

      // grade
      int mechanicGrade = mechanicNo % 1000 / 100;
      UISprite spriteGrade = trCrewBonus.Find("Mechanic/Texture/Grade").GetComponent<UISprite>();
      spriteGrade.spriteName = "popup_c" + (mechanicGrade - 1);

      // frame
      crewDataMgr.SetCrewFrameColor(trCrewBonus.Find("Mechanic/Texture/Texture_frame").GetComponent<UITexture>(), mechanicGrade);

      trCrewBonus.Find("Mechanic").gameObject.SetActive(true);
      trCrewBonus.Find("NoMechanic").gameObject.SetActive(false);
    }

    // The tween's finish callback starts a 4.5 s timer that hides the panel. This coroutine also
    // waits 4.5 s, so the countdown starts only after the slide-in.
    if(showCrewBonus == true)
    {
      EventDelegate.Add(trCrewBonus.GetComponent<TweenPosition>().onFinished, new EventDelegate.Callback(CrewBonusFinish));
      trCrewBonus.GetComponent<TweenPosition>().duration = 0.5f;
      trCrewBonus.GetComponent<TweenPosition>().enabled = true;
      trCrewBonus.GetComponent<TweenPosition>().PlayForward();

      WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.CREW_STAT);

      yield return new WaitForSeconds(4.5f);
    }
    else
    {
      trCrewBonus.gameObject.SetActive(false);      
    }
    
    yield break;
  }
  public void CrewBonusFinish()
  {
    StartCoroutine(WaitCrewBonusShow());
  }

  private IEnumerator WaitCrewBonusShow()
  {
    yield return new WaitForSeconds(4.5f);
    trCrewBonus.gameObject.SetActive(false);
  }

  /// <summary>
  /// Public way to start the countdown from outside Init.
  /// </summary>
  public void StartRaceCountDown()
  {
    StartCoroutine( beginRaceCountDown() );	
  }

  /// <summary>
  /// Counts PickupZone1, PickupZone2 and so on until a name is missing. With no zones it falls back
  /// to nitrousSpawns. Each prefab is instantiated inactive, stacked 3.5 units apart from y = -100.
  /// </summary>
  private void initialisePickups()
  {
    int numOfPickupSets = 0;

    while(true)
    {
      // Unity's GameObject-to-bool conversion is false when Find returns null, which ends the
      // count.
      if(GameObject.Find("PickupZone"+(numOfPickupSets+1)) == true)
      {
        numOfPickupSets++;
      }
      else
      {
        break;
      }
    }

    if(numOfPickupSets > 0) 
    {

      pickupSpawnPoints = new Transform[numOfPickupSets];

      for(int nos = 0; nos < numOfPickupSets; ++nos)
      {
        pickupSpawnPoints[nos] = GameObject.Find("PickupZone"+(nos+1)).transform;
      }

    }
    else
    {
      pickupSpawnPoints = new Transform[nitrousSpawns.Length];

      for(int nS = 0; nS < nitrousSpawns.Length; ++nS)
      {
        pickupSpawnPoints[nS] = nitrousSpawns[nS];
      }

    }

    // The parent of the first spawn point is deactivated. The pickup objects are spawned
    // separately and only take their positions from these points.
    pickupSpawnPoints[0].parent.gameObject.SetActive(false); // for pickup empty object

    if(GameSettings.instance.pickupPrefabs.Length > 0)
    {
      pickupObjects = new GameObject[GameSettings.instance.pickupPrefabs.Length];
      pickupSounds = new AudioClip[GameSettings.instance.pickupSounds.Length];

      for(int nS = 0; nS < GameSettings.instance.pickupPrefabs.Length; ++nS)
      {
        pickupObjects[nS] = (GameObject)Instantiate(GameSettings.instance.pickupPrefabs[nS],(new Vector3(0.0f,-100f +(nS*3.5f),0.0f)),Quaternion.identity);
        pickupSounds[nS] = GameSettings.instance.pickupSounds[nS];
      }
    }

    for(int nS = 0; nS < pickupObjects.Length; ++nS)
    {
      pickupObjects[nS].SetActive(false);
    }
  }
  
  /// <summary>
  /// An endless cycle: pick a prefab and a location, show the pickup, wait, then hide it.
  /// Random.Range with ints excludes the maximum, so each wait is 24 or 25 s.
  /// </summary>
  private IEnumerator SpawnPickup()
  {
    initialisePickups();

    int lastLocation = -1;//to make sure that it's not spawned in the same location twice
    while(true)
    {
      int pickupToSpawn = 0;
      if(cashPickupsCollected >= 3)
      {
        pickupToSpawn = 0;
      }
      else
      {
        // The prefab index is drawn evenly from the probability table, so repeating an index in
        // the table raises its chance.
        pickupToSpawn = raceData.pickupProbability[Random.Range(0, raceData.pickupProbability.Length)];
      }

      int location = Random.Range(0, pickupSpawnPoints.Length);
      if(location == lastLocation)
      {
        // A repeated location moves two slots on: with 5 points, a repeat of 4 becomes 1.
        location = (location + 2) % pickupSpawnPoints.Length;
      }
      
      pickupObjects[pickupToSpawn].transform.position = pickupSpawnPoints[location].position; 
      pickupObjects[pickupToSpawn].SetActive(true);
      lastLocation = location;

      yield return new WaitForSeconds(Random.Range(24, 26));
      pickupObjects[pickupToSpawn].SetActive(false);
    }
  }

  /// <summary>
  /// Records a car's finish. finishedPosition is indexed by rank and holds the car number. The
  /// local car also gets its 1-based rank and sounds, and an AI controller so it keeps driving
  /// after the line.
  /// </summary>
  private void RaceFinish(int carNo)
  {
    this.raceData.finishedPosition[currentCarToRank[carNo]] = carNo;

    if (carNo == this.localPlayerCarID)
    {
      this.raceData.raceRank = currentCarToRank[carNo] + 1;

      // race completed audio clip play
      AudioSource.PlayClipAtPoint(this.raceCompletedSound, this.mainCam.position, GameSettings.instance.GetSoundPlayVol());
      
      if (this.raceData.raceRank == 1)
      {
        AudioSource.PlayClipAtPoint(this.raceWonSound, this.mainCam.position, GameSettings.instance.GetSoundPlayVol());
      }

      // Add AI Car
      this.localCarBaseLogic.AttachAIController();
      this.raceData.racedLap++;
    }

    switch(this.raceMode)
    {
      // With a cut line of 3, the local car finishing 2nd clears the mission. If other cars bring
      // the finish count to 3 before it, the mission fails and the race ends.
      case RaceMode.Normal:
      case RaceMode.Boss:
        this.numOfFinishedPlayer++;
        if(carNo == this.localPlayerCarID)
        {//내가 지정된 인원에 도착 했을 때
          if(this.numOfFinishedPlayer <= this.clearCutLine)
          {
            this.raceData.missionClear = true;
            RaceFinish();
          }
          else
          {
            this.raceData.missionClear = false;
            RaceFinish();
          }
        }
        else
        {
          if (this.numOfFinishedPlayer >= this.clearCutLine)
          {//내 이전에 다른 차량이 지정된 인원에 먼저 도착 했을 때
            this.raceData.missionClear = false;
            RaceFinish();
          }
        }
        break;
      case RaceMode.TimeExtend:
      case RaceMode.Reverse:
      case RaceMode.ClanMission:     
        if (carNo == this.localPlayerCarID)
        {
          TimeExtendRaceFinish();
        }
        break;
    }

    // local car race finish
    if(carNo == this.localPlayerCarID)
    {
      if(this.raceFinished == false)
      {
        RaceFinish();
      }
      BaseGameLogic.pauseReady = false;
    }

    // Copies the race clock into the finisher's slot, so each car's time is the clock at the
    // moment it crossed.
    this.raceData.raceTime[carNo]._Value = this.raceTime._Value;
  }

  /// <summary>
  /// Adds the timed-mode bonus before the HUD update, so the displayed remaining time includes it.
  /// </summary>
  private void LocalPlayerLapComplete(int numLapsCompleted)
  {
    if (raceMode == RaceMode.TimeExtend || raceMode == RaceMode.Reverse || raceMode == RaceMode.ClanMission)
    {
      TimeExtendLapComplete(numLapsCompleted);
    }
    raceData.racedLap++;
    // high score represented by UI
    if (gameUIHandler.LapComplete(numLapsCompleted + 1))
    {
      AudioSource.PlayClipAtPoint(newBestLapSound, mainCam.position, GameSettings.instance.GetSoundPlayVol());
    }
  }

  /// <summary>
  /// Skips the position update while the game is paused or before ready.
  /// </summary>
  private void UpdateRaceUIRacePosition()
  {
    if (GlobalEventController.isGamePaused)
    {
      return;
    }

    if (this.ready)
    {
      gameUIHandler.UpdateRacePosition(currentCarToRank[localPlayerCarID]);
    }
  }
  
  /// <summary>
  /// Rain needs both the weather value 2 and at least one Rain-tagged object in the scene.
  /// </summary>
  public bool isRain()
  {
    if(rainParticleCount > 0 && raceData.weather == 2)
    {
      return true;
    }

    return false;
  }
  
  /// <summary>
  /// Error callback for the encrypted race clocks. It shuts down the plugin sessions, quits the
  /// application and returns true.
  /// </summary>
  private bool MemoryCorruptionDetected(string errorMessage)
  {
    CalreLorPlugin.GooglePlayOnDestroy();
    CalreLorPlugin.CylarixStopSession();
    
    Application.Quit();
    return true;
  }  
}
