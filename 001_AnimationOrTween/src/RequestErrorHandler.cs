/*
 * Runs one persistent error popup with a blocking screen and three buttons: Retry, ReLogin and Ok.
 * Each Show method plays the error sound, records an errorType and any retry context, sets the
 * text, shows exactly one button and activates the object; LobbySender reaches several of these
 * through delegates hooked in Start. A Retry click starts a coroutine that closes the popup and
 * replays the failed call chosen by m_type, ReLogin restarts login, and Ok may quit the app.
 * ClosePopup leaves the blocking screen up, and SetDisableScreen decides when the screen and the
 * object go away.
 */
using UnityEngine;
using System.Collections;
using PelteRa.NET.Wave;
using tellalix.protocol;

public class RequestErrorHandler : MonoBehaviour {

	/// <summary>
	/// Set by the first instance whose Start runs; later instances destroy themselves.
	/// </summary>
	private static RequestErrorHandler m_instance = null;

	public GameObject m_goRetryBtn = null;
	public GameObject m_goReLoginBtn = null;
	public GameObject m_goOkBtn = null;

	public UILabel m_lbDesc = null;

	public GameObject m_goDisableScreen = null;
	public GameObject m_goErrorPopup = null;

	public enum errorType
	{
		LOG_IN_RETRY,
		UNREGIST_TIMEOUT,
		UNREGIST_NETWORK_DISABLE,
		UNREGIST_DESERIALIZE_FAIL,
		LOBBY_TIMEOUT,
		LOBBY_NETWORK_DISABLE,
		LOBBY_RETRY,
		NICKNAME_TIMEOUT,
		NICKNAME_DESERIALIZE_FAIL,
		NICKNAME_NETWORK_DISABLE,
		COUNTRY_TIMEOUT,
		COUNTRY_DESERIALIZE_FAIL,
		COUNTRY_NETWORK_DISABLE,
		MISMATCH_SERVER_DATA,
		TRACK_ASSET_BUNDLE_RETRY,
		SYSTEM_ERROR		
	}

	/// <summary>
	/// Written by every Show method and read only by the retry coroutine, so the reTry_ fields used
	/// there are the ones stored alongside the same type.
	/// </summary>
	private errorType m_type;

	/// <summary>
	/// Set only by ShowSystemErrorPopup; when it is true, Ok stops the plugin sessions and quits.
	/// </summary>
	private bool m_needKillApplication = false;
	/// <summary>
	/// Cleared while a retry or re-login coroutine runs, so repeated clicks in that window are
	/// ignored.
	/// </summary>
	private bool m_enableClick = true;

	public static RequestErrorHandler instance
	{
		get { return m_instance; }
	}

	// Use this for initialization
	void Start () 
	{
		if( m_instance == null )
		{
			m_instance 			= this;
			DontDestroyOnLoad( gameObject );

			// Only the surviving instance subscribes, so each LobbySender event reaches a single
			// handler from here.
			LobbySender.instance.showRetryPopup					+= ShowLobbySenderRetryPopup;
			LobbySender.instance.showMissMatchPopup				+= ShowMissMatchPopup;
			LobbySender.instance.showSystemErrorPopup			+= ShowSystemErrorPopup;
			LobbySender.instance.setDisableScreen				+= SetDisableScreen;
			LobbySender.instance.isDisabled						+= IsDisabled;

			m_goErrorPopup.SetActive( false );
			m_goDisableScreen.SetActive( false );

			// The handler starts hidden; a Show method or SetDisableScreen(true) reactivates it.
			gameObject.SetActive( false );
		}
		else Destroy( gameObject );
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Acts like a click on whichever button is visible, checking Ok, then ReLogin, then Retry;
	/// does nothing while the popup is hidden.
	/// </summary>
	public void OnBackKey()
	{
		if( !m_goErrorPopup.activeInHierarchy ) return;

		if( m_goOkBtn.activeInHierarchy )
		{
			OnOkBtnClicked();
			return;
		}

		if( m_goReLoginBtn.activeInHierarchy )
		{
			OnReLoginBtnClicked();
			return;
		}

		if( m_goRetryBtn.activeInHierarchy )
		{
			OnRetryBtnClicked();
			return;
		}
	}

	public void OnOkBtnClicked()
	{
		if( m_needKillApplication )
		{
			CalreLorPlugin.GooglePlayOnDestroy();
			CalreLorPlugin.CylarixStopSession();
			Application.Quit();
		}
		else
		{
		}
	}

	public void OnRetryBtnClicked()
	{
		StartCoroutine( OnRetryBtnClicked2() );
	}
	
	/// <summary>
	/// Each known type closes the popup, waits one fixed step and reissues its request with the
	/// stored context; MISMATCH_SERVER_DATA and SYSTEM_ERROR only wait. Example: LOBBY_RETRY
	/// resends reTry_msg through LobbySender.Send with the saved answer type, dispatch function and
	/// callback.
	/// </summary>
	IEnumerator OnRetryBtnClicked2()
	{
		if( !m_enableClick ) yield break;

		m_enableClick = false;

		switch( m_type )
		{
			case errorType.LOG_IN_RETRY :
			{
				// The popup closes before the retry runs, so a retry that fails and calls a Show
				// method reopens the popup rather than having this close hide it.
				ClosePopup();
				yield return new WaitForFixedUpdate();

				GameManager.instance.LoginRetry();
			}
			break;

			case errorType.TRACK_ASSET_BUNDLE_RETRY :
			{
				ClosePopup();
				yield return new WaitForFixedUpdate();

				TransitionManager.instance.OnMainToRaceLoadingScreenComplete();
			}
			break;

			case errorType.UNREGIST_TIMEOUT	:
			case errorType.UNREGIST_NETWORK_DISABLE :
			case errorType.UNREGIST_DESERIALIZE_FAIL :
			{
				ClosePopup();
				yield return new WaitForFixedUpdate();

				reTry_GOUM.StartUnregister();
			}
			break;

			case errorType.LOBBY_TIMEOUT :
			case errorType.LOBBY_NETWORK_DISABLE :
			case errorType.LOBBY_RETRY :
			{
 				ClosePopup();
				yield return new WaitForFixedUpdate();

				LobbySender.instance.Send( reTry_msg, reTry_ansTypeId, reTry_func, reTry_OnComplete );
			}
			break;

			case errorType.NICKNAME_TIMEOUT :
			case errorType.NICKNAME_DESERIALIZE_FAIL :
			case errorType.NICKNAME_NETWORK_DISABLE :
			{
				ClosePopup();
				yield return new WaitForFixedUpdate();

				reTry_IPI.SetPlayerNickName();
			}
			break;

			case errorType.COUNTRY_TIMEOUT :
			case errorType.COUNTRY_DESERIALIZE_FAIL :
			case errorType.COUNTRY_NETWORK_DISABLE :
			{
				ClosePopup();				
				yield return new WaitForFixedUpdate();

				reTry_IPI.SetPlayerRegistor();
			}
			break;		

			default :
			{
				yield return new WaitForFixedUpdate();
			}
			break;
		}
		
		// A second fixed step passes before clicks are accepted again.
		yield return new WaitForFixedUpdate();

		m_enableClick = true;
	}

	public void OnReLoginBtnClicked()
	{
		StartCoroutine( OnReLoginBtnClicked2() );
	}
	
	/// <summary>
	/// Clears the stored player ID and the direct re-login flag before GameManager.ReLogin. The
	/// popup is already closed, so IsDisabled is false and SetDisableScreen(false) hides the
	/// blocker and the whole handler.
	/// </summary>
	IEnumerator OnReLoginBtnClicked2()
	{
		if( !m_enableClick ) yield break;

		m_enableClick = false;

		ClosePopup();
		yield return new WaitForFixedUpdate();

		GameManager.isDirectReLogin = false;
		AuthConnector.playerID = 0;
		GameManager.instance.ReLogin();
		SetDisableScreen( false );

		m_enableClick = true;
	}


	/// <summary>
	/// Retry target for the NICKNAME and COUNTRY types, set by ShowInitialPlayerInfoRetryPopup.
	/// </summary>
	private InitialPlayerInfo 	reTry_IPI;

	public void ShowInitialPlayerInfoRetryPopup( InitialPlayerInfo info, errorType type, string desc )
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.ERROR );
		m_type = type;
		reTry_IPI = info;
		m_lbDesc.text = desc;
		m_goErrorPopup.SetActive( true );
		m_goDisableScreen.SetActive( false );

		m_goRetryBtn.SetActive(true);	
		m_goOkBtn.SetActive(false);
		m_goReLoginBtn.SetActive(false);

		gameObject.SetActive( true );
	}

	/// <summary>
	/// Retry target for the UNREGIST types.
	/// </summary>
	private GameOptionsUIManager reTry_GOUM;

	public void ShowUnregistRetryPopup( GameOptionsUIManager mgr, errorType type, string desc )
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.ERROR );
		m_type = type;
		reTry_GOUM = mgr;
		m_lbDesc.text = desc;
		m_goErrorPopup.SetActive( true );
		m_goDisableScreen.SetActive( false );

		m_goRetryBtn.SetActive(true);	
		m_goOkBtn.SetActive(false);
		m_goReLoginBtn.SetActive(false);

		gameObject.SetActive( true );
	}

	
	/// <summary>
	/// Arguments of the failed LobbySender.Send call, replayed unchanged on Retry.
	/// </summary>
	private IObjectBase 	reTry_msg;
	private uint 			reTry_ansTypeId;
	private DispatchFunction reTry_func;
	private System.Action<bool, short> reTry_OnComplete;
	
	/// <summary>
	/// Records LOBBY_RETRY whatever the failure was, and localizes popup_msg_key for the text.
	/// </summary>
	public void ShowLobbySenderRetryPopup( IObjectBase msg
									, uint ansTypeId
									, DispatchFunction func
									, System.Action<bool, short> OnComplete
									, string popup_msg_key )
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.ERROR );
		m_type = errorType.LOBBY_RETRY;
		m_lbDesc.text = Localization.Localize( popup_msg_key );

		reTry_msg = msg;
		reTry_ansTypeId = ansTypeId;
		reTry_func = func;
		reTry_OnComplete = OnComplete;

		m_goErrorPopup.SetActive( true );
		m_goDisableScreen.SetActive( false );

		m_goRetryBtn.SetActive(true);	
		m_goOkBtn.SetActive(false);
		m_goReLoginBtn.SetActive(false);

		gameObject.SetActive( true );
	}

	/// <summary>
	/// A non-empty msg is shown as given, not localized; an empty one falls back to the localized
	/// ERROR_LOG_IN_RETRY text. msg must not be null, since its Length is read.
	/// </summary>
	public void ShowLogInRetryPopup( string msg = "" )
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.ERROR );
		m_type = errorType.LOG_IN_RETRY;
		
		if (msg.Length == 0)
		{
			m_lbDesc.text = Localization.Localize( "ERROR_LOG_IN_RETRY" );
		}
		else
		{
			m_lbDesc.text = msg;
		}
		
		m_goErrorPopup.SetActive( true );
		m_goDisableScreen.SetActive( false );

		m_goRetryBtn.SetActive(true);	
		m_goOkBtn.SetActive(false);
		m_goReLoginBtn.SetActive(false);

		gameObject.SetActive( true );
	}

	/// <summary>
	/// Shows only Ok; with the default needTerminate of true, Ok quits the app. An empty msg_key
	/// falls back to ERROR_SYSTEM_ERROR.
	/// </summary>
	public void ShowSystemErrorPopup( string msg_key = "", bool needTerminate = true )
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.ERROR );
		m_type = errorType.SYSTEM_ERROR;
		
		if ( msg_key.Length == 0 )
		{
			m_lbDesc.text = Localization.Localize( "ERROR_SYSTEM_ERROR" );
		}
		else
		{
			m_lbDesc.text = Localization.Localize( msg_key );
		}

		m_needKillApplication = needTerminate;
		
		m_goErrorPopup.SetActive( true );
		m_goDisableScreen.SetActive( false );
		

		m_goRetryBtn.SetActive(false);	
		m_goOkBtn.SetActive(true);
		m_goReLoginBtn.SetActive(false);

		gameObject.SetActive( true );
	}

	/// <summary>
	/// Shows only ReLogin, since the retry coroutine has no action for this type.
	/// </summary>
	public void ShowMissMatchPopup()
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.ERROR );
		m_type = errorType.MISMATCH_SERVER_DATA;
		m_lbDesc.text = Localization.Localize( "ERROR_RE_LOGIN" );
		
		m_goErrorPopup.SetActive( true );
		m_goDisableScreen.SetActive( false );
		
		m_goRetryBtn.SetActive(false);	
		m_goOkBtn.SetActive(false);
		m_goReLoginBtn.SetActive(true);

		gameObject.SetActive( true );
	}

	/// <summary>
	/// Retry for this type reruns TransitionManager.OnMainToRaceLoadingScreenComplete.
	/// </summary>
	public void ShowAssetBundleRetryPopup( string msg_key )
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.ERROR );
		m_type = errorType.TRACK_ASSET_BUNDLE_RETRY;
		m_lbDesc.text = Localization.Localize( msg_key );
		
		m_goErrorPopup.SetActive( true );
		m_goDisableScreen.SetActive( false );
		
		m_goRetryBtn.SetActive(true);	
		m_goOkBtn.SetActive(false);
		m_goReLoginBtn.SetActive(false);

		gameObject.SetActive( true );
	}

	/// <summary>
	/// Turning on always shows the blocker and activates the handler. Turning off keeps both while
	/// the error popup is active; otherwise it hides the blocker and deactivates the whole handler.
	/// </summary>
	public void SetDisableScreen( bool turnOn )
	{
		if( turnOn )
		{
			m_goDisableScreen.SetActive( true );
			gameObject.SetActive( true );
			return;
		}

		if( IsDisabled() )
		{
			m_goDisableScreen.SetActive( true );
			gameObject.SetActive( true );
		}
		else
		{
			m_goDisableScreen.SetActive( false );	
			gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// Uses activeSelf, so the popup counts as shown even while the handler object itself is
	/// inactive.
	/// </summary>
	public bool IsDisabled()
	{
		return m_goErrorPopup.activeSelf;
	}

	/// <summary>
	/// Hides the popup but raises the blocker, so input stays blocked until SetDisableScreen(false)
	/// or a Show method lowers it.
	/// </summary>
	public void ClosePopup()
	{
		m_goErrorPopup.SetActive( false );
		m_goDisableScreen.SetActive( true );
	}
}
