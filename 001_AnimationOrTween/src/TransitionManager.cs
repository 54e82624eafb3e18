using System.Collections;
using UnityEngine;

/// <summary>
/// Persistent singleton that moves the game between its three scenes: Initial (start-up and
/// login), Main (the menus) and Race (the track). Transitions with a loading screen show it
/// through LoadingScreenController, which calls back the matching On*LoadingScreenComplete to
/// load the next scene; the next scene hides it with HideLoadingScreen once it is ready.
/// </summary>
public class TransitionManager : MonoBehaviour
{
	public const string INITIAL_SCENE = "Initial";
	public const string MAIN_SCENE = "Main";
	public const string RACE_SCENE = "Race";

	private static TransitionManager m_instance = null;

	/// <summary>
	/// Progress of the scene being loaded.
	/// </summary>
	public static float loadLevelAsyncProgress = 0f;

	/// <summary>
	/// The scene before the current one. The Initial scene, where this object lives, is first
	/// reached from Splash.
	/// </summary>
	public string prevSceneName = "Splash";

	private string curSceneName = null;

	public static TransitionManager instance
	{
		get
		{
			return m_instance;
		}
	}

	void Awake()
	{
		// Keeps one instance across scene loads; later copies destroy themselves.
		if (m_instance == null)
		{
			m_instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
			Destroy(gameObject);
	}

	void OnLevelWasLoaded(int level)
	{
		if (m_instance != this)
			return;
		if (curSceneName != null)
			prevSceneName = curSceneName;
		curSceneName = Application.loadedLevelName;
	}

	/// <summary>
	/// The loading screen stays up until MainMenuManager hides it.
	/// </summary>
	public void TransitionInitialToMain()
	{
		LoadingScreenController.instance.ShowLoadingScreen(LoadingScreenController.LoadingScreenType.InitialToMain);
		StartCoroutine(LoadLevel(MAIN_SCENE));
	}

	public void TransitionInitialToRace()
	{
		LoadingScreenController.instance.ShowLoadingScreen(LoadingScreenController.LoadingScreenType.InitialToRace);
	}

	/// <summary>
	/// type is one of the race-start loading screens (StartMission, StartLeague, StartCup,
	/// StartClanBattle, StartClanMission), which show tips and progress while the race loads.
	/// </summary>
	public void TransitionMainToRace(LoadingScreenController.LoadingScreenType type)
	{
		LoadingScreenController.instance.ShowLoadingScreen(type);
	}

	/// <summary>
	/// Leaving a race turns the back key on again, which the race turned off: a race left from its
	/// pause menu never reaches the result screens that turn it on.
	/// </summary>
	public void TransitionRaceToMain()
	{
		BackKeyEventHandler.isEnableBackKey = true;
		LoadingScreenController.instance.ShowLoadingScreen(LoadingScreenController.LoadingScreenType.RaceToMain);
	}

	/// <summary>
	/// The Initial scene has its own start screen, so no loading screen is shown.
	/// </summary>
	public void TransitionMainToInitial()
	{
		StartCoroutine(LoadLevel(INITIAL_SCENE));
	}

	public void TransitionRaceToInitial()
	{
		BackKeyEventHandler.isEnableBackKey = true;
		StartCoroutine(LoadLevel(INITIAL_SCENE));
	}

	public void OnInitialToRaceLoadingScreenComplete()
	{
		StartCoroutine(LoadLevel(RACE_SCENE));
	}

	public void OnMainToRaceLoadingScreenComplete()
	{
		StartCoroutine(LoadLevel(RACE_SCENE));
	}

	public void OnRaceToMainLoadingScreenComplete()
	{
		StartCoroutine(LoadLevel(MAIN_SCENE));
	}

	public void HideLoadingScreen(float delay = 0f)
	{
		StartCoroutine(HideLoadingScreenAfter(delay));
	}

	private IEnumerator HideLoadingScreenAfter(float delay)
	{
		yield return new WaitForSeconds(delay);
		LoadingScreenController.instance.HideLoadingScreen();
	}

	private IEnumerator LoadLevel(string sceneName)
	{
		AsyncOperation async = Application.LoadLevelAsync(sceneName);
		while (!async.isDone)
		{
			loadLevelAsyncProgress = async.progress;
			yield return null;
		}
		loadLevelAsyncProgress = async.progress;
	}
}
