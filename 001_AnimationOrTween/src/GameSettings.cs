/*
 * Holds game-wide settings in one object that survives scene loads: assets and tuning values set
 * in the inspector, plus user options stored in PlayerPrefs. Awake keeps the first instance and
 * measures the screen. Start, on that instance only, loads the stored options and then sets
 * per-launch light and UI defaults. SavePrefs writes the options back, and GetSoundPlayVol and
 * GetMusicPlayVol give volumes with the mute flags applied.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour {
	private static GameSettings m_instance; //! Singleton instance
	
	public bool keyboardControl = true;
	public float topWheelSensitivityMin = 1.5f;
	public float topWheelSensitivityMax = 5.5f;
	public float topArrowSensitivityMin = 0.5f;
	public float topArrowSensitivityMax = 4.5f;
	public float topSliderSensitivityMin = 3f;
	public float topSlidersensitivityMax = 7f;
	public float behindSliderSensitivityMin = 3f;
	public float behindSlidersensitivityMax = 7f;
	public float sliderControllerSensitivity = 0.2f;
	public float sliderControllerSensitivityEdge10 = 0.1f;
	public bool enableEngineSound = true;
	public bool enableParticle = true;
	public bool enableShadow = true;
	
	/// <summary>
	/// DIRECTIONAL shares WHEEL's value and FRONT_VIEW shares TOP_VIEW's, so each pair compares
	/// equal and is stored as the same int.
	/// </summary>
	public enum ControlMode { WHEEL, ARROW, SLIDER, DIRECTIONAL = WHEEL };
	public enum ViewMode { TOP_VIEW, BEHIND_VIEW, FRONT_VIEW = TOP_VIEW };
	
	public bool flip;
	public bool MPH;
	public bool bgmMute;
	public bool soundMute;
	public bool testBedLaunched;
	
	public GameObject carMockupPrefab;
	public PhysicMaterial carPhysic;
	public Shader carShader;
	public Shader crewMaskShader;
	public Texture crewMaskTexture;
	public Shader ghostCarShader;
	public Shader motionBlurShader;

	public GameObject[] pickupPrefabs;
	public AudioClip[] pickupSounds;
	public AudioClip[] engineSounds;
	public AudioClip[] crashSounds;
	public AudioClip[] skidSounds;
	public ParticleEmitter[] dustEmitters;
    public ParticleEmitter nitroBurstEmitter;
    public ParticleEmitter skidMarkEmitter;
    public GameObject prefTrailRenderer;
    public GameObject rainSand;
    public GameObject rainSand905;
    public GameObject rainSand906;
	public Font defaultFont;
    public ParticleEmitter rainAsphaltDustEmitter;

	public CarCollisionParticleHandler carCollisionParticleHandler;
	
	/// <summary>
	/// These hidden fields are filled at run time rather than in the inspector; LoadPrefs and
	/// OnStart set most of them.
	/// </summary>
	[HideInInspector]
	public bool isDroid;
	[HideInInspector]
	public float user_settings_SoundVolume;
	[HideInInspector]
	public float user_settings_MusicVolume;
	[HideInInspector]
	public float TopWheelSensitivity;
	[HideInInspector]
	public float TopSliderSensitivity;
	[HideInInspector]
	public float TopArrowSensitivity;
	[HideInInspector]
	public float BehindSliderSensitivity;
	[HideInInspector]
	public bool user_settings_AudioOn;
	[HideInInspector]
	public bool user_settings_ControlBreak;
	
	[HideInInspector]
	public ViewMode viewMode;
	[HideInInspector]
	public ControlMode controlMode;
	
	[HideInInspector]
	public bool slowHardware;
	[HideInInspector]
	public bool isHDController;
	[HideInInspector]
	public bool isPaused;
	[HideInInspector]
	public bool isOpenLoginGuide;
	
	//! Car light settings
	[HideInInspector]
	public bool realHeadlights;
	[HideInInspector]
	public int headlightShadowQuality;
	[HideInInspector]
	public float globalHeadlightRange;
	[HideInInspector]
	public float globalHeadlightWidth;
	[HideInInspector]
	public float globalHeadlightIntensity;
	[HideInInspector]
	public float globalHeadlightNonPlayerRange;
	
	private int m_screenWidth;
	private int m_screenHeight;
	private float m_screenAspect;
	private float m_screenPhysicalSize;
		
	void Awake()
	{
		// The first GameSettings becomes the instance, survives scene loads and measures the
		// screen; a later one destroys its own game object.
		if(instance == null)
		{
			m_instance = this;
			
			DontDestroyOnLoad(gameObject);
			
			OnAwake();
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	void Start()
	{
		// Only the kept instance loads prefs, so a duplicate never touches them.
		if(m_instance == this)
		{
			OnStart();
		}
	}
	
	public static GameSettings instance
	{
		get {return m_instance;}
	}
	
	public float GetSoundPlayVol()
	{
		// Mute takes priority over the stored volume: a muted sound gives 0 whatever volume is
		// stored.
		if (soundMute) 
		{
			return 0f;
		}
		return user_settings_SoundVolume;
	}
	 
	public float GetMusicPlayVol()
	{
		if (bgmMute)
		{
			return 0f;
		}
		return user_settings_MusicVolume;
	}
	 
	public int screenWidth{ get{ return m_screenWidth; }}
	public int screenHeight{get{ return m_screenHeight; }}
	public float screenAspect{get{ return m_screenAspect; }}
	public float screenPhysicalSize{get{ return m_screenPhysicalSize; }}
	
	void OnAwake()
	{
		SetScreenAspect();
	}
	
	void OnStart()
	{
		// Stored prefs are read first. The fields set after them are not kept in PlayerPrefs and
		// are reset on every launch.
		LoadPrefs();
		
		user_settings_AudioOn = true;
		user_settings_ControlBreak = true;
		slowHardware = false;
		isHDController = false;
		isPaused = false;
		isOpenLoginGuide = true;
		
		realHeadlights = true;
		headlightShadowQuality = 1;
		globalHeadlightRange = 12.0f;
		globalHeadlightWidth = 63.0f;
		globalHeadlightIntensity = 2.0f;
		globalHeadlightNonPlayerRange = 0.75f;
		
	}
	
	public void LoadPrefs()
	{
		user_settings_SoundVolume = PlayerPrefs.GetFloat("SoundVolume" , 1.0f);
		user_settings_MusicVolume = PlayerPrefs.GetFloat("MusicVolume" , 1.0f);

		TopWheelSensitivity = PlayerPrefs.GetFloat("TopWheelSensitivity",0.5f);
		TopSliderSensitivity = PlayerPrefs.GetFloat("TopSliderSensitivity",0.5f);
		TopArrowSensitivity = PlayerPrefs.GetFloat("TopArrowSensitivity",0.5f);
		BehindSliderSensitivity = PlayerPrefs.GetFloat("BehindSliderSensitivity",0.5f);

		// Stored enums are read back as ints, with TOP_VIEW and WHEEL as defaults.
		viewMode = (ViewMode)PlayerPrefs.GetInt("ViewMode", (int)ViewMode.TOP_VIEW);
		controlMode = (ControlMode)PlayerPrefs.GetInt("ControlMode" , (int)ControlMode.WHEEL);

		// A stored behind view or slider control is mapped back to top view and wheel, so a load
		// never yields those modes.
		if(viewMode == ViewMode.BEHIND_VIEW)
		{
			viewMode = ViewMode.TOP_VIEW;
		}

		if(controlMode == ControlMode.SLIDER)
		{
			controlMode = ControlMode.WHEEL;
		}

		flip = PlayerPrefs.GetInt("Flip" , 0) == 0 ? false : true;
		
		// The speed-unit default depends on the language: with language index 1, MPH defaults on,
		// otherwise off. A stored value wins either way.
		if( Localization.instance.languageIndex == 1 )
		{
			MPH = PlayerPrefs.GetInt("MPH",1) == 0 ? false : true; 
		}
		else
		{
			MPH = PlayerPrefs.GetInt("MPH" , 0) == 0 ? false : true; 
		}

		bgmMute = PlayerPrefs.GetInt("BgmMute" , 0) == 0 ? false : true;
		soundMute = PlayerPrefs.GetInt("SoundMute" , 0) == 0 ? false : true;
		
		enableEngineSound = PlayerPrefs.GetInt("enableEngineSound" , 1) == 0 ? false : true;
		enableParticle = PlayerPrefs.GetInt("enableParticle" , 1) == 0 ? false : true;
		enableShadow = PlayerPrefs.GetInt("enableShadow" , 1) == 0 ? false : true;
	}
	
	/// <summary>
	/// ViewMode is not written here, so the next LoadPrefs gets the ViewMode key's earlier value,
	/// or TOP_VIEW if there is none.
	/// </summary>
	public void SavePrefs()
	{
		PlayerPrefs.SetFloat("SoundVolume" , user_settings_SoundVolume);
		PlayerPrefs.SetFloat("MusicVolume" , user_settings_MusicVolume);
		PlayerPrefs.SetFloat("TopWheelSensitivity",TopWheelSensitivity);
		PlayerPrefs.SetFloat("TopSliderSensitivity",TopSliderSensitivity);
		PlayerPrefs.SetFloat("TopArrowSensitivity",TopArrowSensitivity);
		PlayerPrefs.SetFloat("BehindSliderSensitivity",BehindSliderSensitivity);
		PlayerPrefs.SetInt("ControlMode" , (int)controlMode);
		PlayerPrefs.SetInt("Flip" , flip ? 1 : 0);
		PlayerPrefs.SetInt("MPH" , MPH ? 1 : 0);
		PlayerPrefs.SetInt("BgmMute" , bgmMute ? 1 : 0);
		PlayerPrefs.SetInt("SoundMute" , soundMute ? 1 : 0);

		PlayerPrefs.SetInt("enableEngineSound"	, enableEngineSound ? 1 : 0);
		PlayerPrefs.SetInt("enableParticle" 	, enableParticle ? 1 : 0);
		PlayerPrefs.SetInt("enableShadow" 		, enableShadow ? 1 : 0); 
	}
	
	public void Initialise()
	{
	}
	
	void SetScreenAspect()
	{
		m_screenWidth = Screen.width;
		m_screenHeight = Screen.height;
		
		// Width is made the longer side, so the aspect is at least 1 whatever the orientation.
		if(m_screenHeight > m_screenWidth)
		{
			int tempHeight = m_screenHeight;
			m_screenHeight = m_screenWidth;
			m_screenWidth = tempHeight;
		}
		
		m_screenAspect = (float)m_screenWidth / (float)m_screenHeight;
		
		// Screen.dpi is 0 when unknown, and the size then falls back to 3.5. Otherwise it is the
		// pixel diagonal divided by dpi: 1920x1080 at 400 dpi gives about 2202.9 / 400 = 5.5.
		if(Screen.dpi > 0.0f)
		{
			m_screenPhysicalSize = Mathf.Sqrt((m_screenWidth*m_screenWidth) + (m_screenHeight*m_screenHeight)) / Screen.dpi;
		}
		else
		{
			m_screenPhysicalSize = 3.5f;
		}
	}
}
