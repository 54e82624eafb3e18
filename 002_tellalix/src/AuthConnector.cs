/*
 * Authenticates the player against the auth server over one PelteRa Wave connector and keeps the
 * results that the lobby step needs. Connect or either SetRegister method opens the link, installs
 * the byte key on it and calls Certify. Certify uses the static registerMode to pick the login,
 * nickname-check or registration request. Each request registers an answer handler, sets
 * pendingReq and sends, and then WaitForComplete polls until the handler clears pendingReq or time
 * runs out. The handlers write serverResult and the session fields, and the waiting coroutine
 * passes serverResult to the caller's callback.
 */
using UnityEngine;
using System.Collections;
using PelteRa.NET.Logging;
using PelteRa.NET.Wave;
using PTree;
using System.IO;
using tellalix.protocol;

public class AuthConnector : MonoBehaviour
{
	/// <summary>
	/// Chooses which request Certify sends; the field holding it is static, so it survives scene
	/// loads and new instances.
	/// </summary>
	public enum RegisterStatus
	{
		REGISTER_NONE,
		VERIFIRED_NICKNAME,
		REGISTER_PLAYER_INFO
	}

	private static AuthConnector m_instance;
	private string ip;
	private int port;
	private string crashLog;
	
	public static long playerID = 0;
	public static short platformNo = 20;
	public static string countryCode = "KR";
	public static string cylarixAccessToken = string.Empty;
	public static string deviceUniqueIdentifier = string.Empty;
	public static int languageCode = 15301;
	public static bool isUnRegisted = false;
	/// <summary>
	/// Starts at REGISTER_NONE, so Certify sends a plain login until a SetRegister method changes
	/// it.
	/// </summary>
	private static RegisterStatus registerMode = RegisterStatus.REGISTER_NONE;

	/// <summary>
	/// Filled from the registration answer and sent back in the login request under PI_SESSION_KEY,
	/// then overwritten by the login answer.
	/// </summary>
	public int asSessionKey = 0;
	
	[HideInInspector]public uint accessToken = 0;
	[HideInInspector]public uint asSessionID = 0;
	[HideInInspector]public string lobbyIp = string.Empty;
	[HideInInspector]public int lobbyPort = 0;
	
	/// <summary>
	/// Shared by all three requests: set true just before a send and cleared by the matching answer
	/// handler, while WaitForComplete polls it.
	/// </summary>
	private bool pendingReq = false;
	private string registerNickName = string.Empty;
	private string flagCode = "";
	
	private PelteRa.NET.Wave.Connector connector = new PelteRa.NET.Wave.Connector();

	/// <summary>
	/// Last result code, written by the answer handlers or by WaitForComplete on timeout and read
	/// by the requesting coroutine after its wait.
	/// </summary>
	private short serverResult = -1;

	//*** Getter & Setter
	public string CrashLog { set { crashLog = value; } }
	public string AuthIP { set { ip = value; } }
	public int AuthPort { set { port = value; } }

	/// <summary>
	/// Keeps one instance alive across scene loads; any later copy destroys its own game object.
	/// </summary>
	void Awake()
	{
		if(m_instance == null)
		{
			m_instance = this;

			deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
			// Every auth and lobby wait counts down from TIME_OUT (milliseconds).
			Common.Def.SetTimeOut(10000);
			playerID = 0;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	public static AuthConnector instance 
	{
		get
		{
			return m_instance;
		}	
	}
	
	void Start()
	{
		PelteRa.NET.Logging.Log.debugCallback_ = LogDebug;
        PelteRa.NET.Logging.Log.errorCallback_ = LogError;
        PelteRa.NET.Logging.Log.infoCallback_  = LogInfo;
	}
	
	public string CountryCode
	{
		set { countryCode = value; }
		get { return countryCode; }
	}
	
    static private void LogDebug(string message, params object[] args)
    {
    }

    static private void LogError(string message, params object[] args)
    {
    }

    static private void LogInfo(string message, params object[] args)
    {
    } 
    
	#region [AUTH_SERVER]
	/// <summary>
	/// When the link is down this also calls Disconnect, which puts a fresh connector in place, so
	/// the next ConnectAuth starts from a new link.
	/// </summary>
	public bool IsConnected()
	{
		if (connector.Connected && connector.Link != null)
		{
			return true;
		}
		else
		{
			this.Disconnect();
			return false;
		}
	}

	/// <summary>
	/// Reports OK at once when the link is up; otherwise it connects and authenticates, and the
	/// callback gets the auth result.
	/// </summary>
	public void Connect(System.Action<bool, short> OnComplete)
	{
		if (IsConnected())
		{
			OnComplete(true, (short)eErrorCode.OK);
		}
		else
		{
			ConnectAuth(ip, port, OnComplete);
		}
	}
	
	/// <summary>
	/// When the connector is already connected, the socket step and key setup are skipped and only
	/// Certify runs. A thrown exception and a failed connect both end in
	/// LM_SERVER_CONNECTION_FAILED.
	/// </summary>
	private void ConnectAuth(string ip, int port, System.Action<bool, short> OnComplete)
	{
		if(!connector.Connected)
		{
			try
			{
				if(connector.Connect(ip, port, Common.Def.TIME_OUT) == true)
				{
                    // The 64-bit key is split into eight bytes, most significant first; for
                    // example 0x0102030405060708 would become 01, 02, up to 08.
                    ulong key = Common.Def.REVOL_AUTH_CRYPTO_KEY();
                    byte[] byte_base = new byte[8];
                    byte_base[0] = (byte)((key >> 56) & 0xFF);
                    byte_base[1] = (byte)((key >> 48) & 0xFF);
                    byte_base[2] = (byte)((key >> 40) & 0xFF);
                    byte_base[3] = (byte)((key >> 32) & 0xFF);
                    byte_base[4] = (byte)((key >> 24) & 0xFF);
                    byte_base[5] = (byte)((key >> 16) & 0xFF);
                    byte_base[6] = (byte)((key >> 8) & 0xFF);
                    byte_base[7] = (byte)((key >> 0) & 0xFF);
                    // Set before Certify so that the first request already goes out under this
                    // key.
                    connector.Link.SetCryptoKey(byte_base);
					
					Certify(OnComplete);
				}
				else
				{
					OnComplete(false, (short)eErrorCode.LM_SERVER_CONNECTION_FAILED);
				}
			}
			catch (System.Exception)
			{
				OnComplete(false, (short)eErrorCode.LM_SERVER_CONNECTION_FAILED);
			}
		}
		else
		{
			//Send to auth server
			Certify(OnComplete);
		}
	}

	/// <summary>
	/// Each branch starts its own coroutine, and the callback fires only after that coroutine's
	/// wait has ended.
	/// </summary>
	public void Certify(System.Action<bool, short> OnComplete)
	{
		if (registerMode == RegisterStatus.VERIFIRED_NICKNAME)
		{
			StartCoroutine(RegisterNickNameAuth((ret, code) => { OnComplete(ret, code); }));
		}
		else if (registerMode == RegisterStatus.REGISTER_PLAYER_INFO)
		{
			StartCoroutine(RegisterPlayerAuth((ret, code) => { OnComplete(ret, code); }));
		}
		else
		{
			StartCoroutine(CertificationAuth((ret, code) => { OnComplete(ret, code); }));
		}
	}

	/// <summary>
	/// The mode is set before connecting so that Certify sends the nickname check. It stays
	/// VERIFIRED_NICKNAME after the answer until SetRegisterPlayer changes it.
	/// </summary>
	public void SetRegisterNickName(string nickName, System.Action<bool, short> OnComplete)
	{
		//set player nickName
		registerMode = RegisterStatus.VERIFIRED_NICKNAME;
		registerNickName = nickName;

		ConnectAuth(ip, port, OnComplete);
	}
	
	private IEnumerator RegisterNickNameAuth(System.Action<bool, short> OnComplete)
	{
		gc_as_player_verify_nickname_req authNickNameReq = new gc_as_player_verify_nickname_req();
		authNickNameReq.SetPlayerNo(playerID);
		authNickNameReq.SetTextTable(TextValueId.TI_PLAYER_NICKNAME, registerNickName);
		
		// Registered before Send so the answer cannot arrive with no handler in place.
		connector.AddDispatcher(gc_as_player_verify_nickname_ans.StaticTypeInfo().Id, OnCompleteSetNickName);
		pendingReq = true;	// before Send: the answer may come back on the link's thread before the next line
		bool ret = connector.Link.Send(authNickNameReq);

		float TIMEOUT = Common.Def.TIME_OUT;
		// TIME_OUT is in milliseconds; WaitForComplete counts it down by 100 at each 0.1-second
		// step.
		yield return StartCoroutine("WaitForComplete", TIMEOUT);
		
		// ret only says whether the send was accepted; the server's verdict is in serverResult.
		OnComplete(ret, serverResult);
	}

	/// <summary>
	/// Runs when the nickname answer arrives. It records the result, removes its own dispatcher so
	/// it won't catch a later answer of this type, and releases the waiting coroutine.
	/// </summary>
	private void OnCompleteSetNickName(Link link, Stream stream)
	{
		gc_as_player_verify_nickname_ans t = new gc_as_player_verify_nickname_ans();
		
		bool ret = t.Deserialize(stream);
		if (!ret)
		{
			serverResult = (short)eErrorCode.AS_SERVER_DESERIALIZE_FAIL;
		}
		else
		{
			serverResult = t.GetResult();
		}
		
		connector.RemoveDispatcher(gc_as_player_verify_nickname_ans.StaticTypeInfo().Id); 
		pendingReq = false;
	}
	
	public void SetRegisterPlayer(System.Action<bool, short> OnComplete)
	{
		registerMode = RegisterStatus.REGISTER_PLAYER_INFO;

		ConnectAuth(ip, port, OnComplete);
	}
	
	private IEnumerator RegisterPlayerAuth(System.Action<bool, short> OnComplete)
	{
		gc_as_player_register_req authCountryCodeReq = new gc_as_player_register_req();
		authCountryCodeReq.SetPlayerNo(playerID);
		authCountryCodeReq.GetRequestInfo().SetPropTable(PropValueId.PI_PLATFORM_NO, platformNo);
		authCountryCodeReq.GetRequestInfo().SetPropTable(PropValueId.PI_LANGUAGE_CODE, 39);
		authCountryCodeReq.GetRequestInfo().SetPropTable(PropValueId.PI_SERVER_LOCALE_CODE, languageCode);
		authCountryCodeReq.SetTextTable(TextValueId.TI_COUNTRY_CODE, countryCode);
		authCountryCodeReq.SetTextTable(TextValueId.TI_PLATFORM_UUID, deviceUniqueIdentifier);
		authCountryCodeReq.SetTextTable(TextValueId.TI_DEVICE_MODEL, SystemInfo.deviceModel);
		authCountryCodeReq.SetTextTable(TextValueId.TI_OS_VERSION, SystemInfo.operatingSystem);
		authCountryCodeReq.SetTextTable(TextValueId.TI_PLATFORM_TOKEN, cylarixAccessToken);
		
		connector.AddDispatcher(gc_as_player_register_ans.StaticTypeInfo().Id, OnCompleteSetCountryCode);
		pendingReq = true;	// before Send: the answer may come back on the link's thread before the next line
		bool ret = connector.Link.Send(authCountryCodeReq);

		float TIMEOUT = Common.Def.TIME_OUT;
		yield return StartCoroutine("WaitForComplete", TIMEOUT);
		// Only a successful registration returns the mode to REGISTER_NONE, so the next Certify
		// sends a normal login; after any other result the next call tries registration again.
		if (serverResult == (short)eErrorCode.OK)
		{
			registerMode = RegisterStatus.REGISTER_NONE;
		}
		OnComplete(ret, serverResult);
	}

	private void OnCompleteSetCountryCode(Link link, Stream stream)
	{
		gc_as_player_register_ans t = new gc_as_player_register_ans();
		bool ret = t.Deserialize(stream);
		if (!ret)
		{
			serverResult = (short)eErrorCode.AS_SERVER_DESERIALIZE_FAIL;
		}
		else
		{
			serverResult = t.GetResult();
		}
		// CertificationAuth later sends this key back in the login request.
		asSessionKey = t.GetAnswerInfo().GetPropTable(PropValueId.PI_SESSION_KEY);
		
		connector.RemoveDispatcher(gc_as_player_register_ans.StaticTypeInfo().Id); 
		pendingReq = false;
	}
	
	/// <summary>
	/// The platform token, device model, OS and session key go with every login. The new-device
	/// flag is added only when m_isFirstLogin is 1, and the crash log only when one was set through
	/// CrashLog.
	/// </summary>
	private IEnumerator CertificationAuth(System.Action<bool, short> OnComplete)
	{
		gc_as_player_login_req authLoginReq = new gc_as_player_login_req();
		authLoginReq.SetPlayerNo(playerID);
		authLoginReq.SetTextTable(TextValueId.TI_PLATFORM_TOKEN, cylarixAccessToken);
		authLoginReq.GetRequestInfo().SetPropTable(PropValueId.PI_PLATFORM_NO, platformNo);
		authLoginReq.GetRequestInfo().SetPropTable(PropValueId.PI_LANGUAGE_CODE, 39);
		authLoginReq.GetRequestInfo().SetPropTable(PropValueId.PI_SESSION_KEY, asSessionKey);
		authLoginReq.SetTextTable(TextValueId.TI_PLATFORM_UUID, deviceUniqueIdentifier);
		authLoginReq.SetTextTable(TextValueId.TI_DEVICE_MODEL, SystemInfo.deviceModel);
		authLoginReq.SetTextTable(TextValueId.TI_OS_VERSION, SystemInfo.operatingSystem);
		if(LobbyConnector.m_isFirstLogin == 1)
		{
			authLoginReq.GetRequestInfo().SetPropTable(PropValueId.PI_IS_NEW_DEVICE, LobbyConnector.m_isFirstLogin);
		}
		if(crashLog != null)
		{
			authLoginReq.SetTextTable(TextValueId.TI_APP_CRASH_LOG, crashLog);
		}

		connector.AddDispatcher(gc_as_player_login_ans.StaticTypeInfo().Id, OnCompleteCertification);
		pendingReq = true;	// before Send: the answer may come back on the link's thread before the next line
		bool ret = connector.Link.Send(authLoginReq);

		float TIMEOUT = Common.Def.TIME_OUT;
		yield return StartCoroutine("WaitForComplete", TIMEOUT);
		
		OnComplete(ret, serverResult);
	}

	/// <summary>
	/// Polls every 0.1 s by restarting itself, taking 100 off the remaining milliseconds before
	/// each check. Starting from 10000 it waits at most 99 times (about 9.9 s). When the count
	/// reaches 0 with the request still pending, it disconnects and sets
	/// AS_SERVER_WAIT_FOR_COMPLETE_TIMEOUT.
	/// </summary>
	private IEnumerator WaitForComplete(float remainTime)
	{
		remainTime -= 100;
		if(pendingReq)
		{
			if(remainTime > 0)
			{
				yield return new WaitForSeconds(0.1f);
				yield return StartCoroutine("WaitForComplete", remainTime);
			}
			else
			{
				instance.Disconnect();
				serverResult = (short)eErrorCode.AS_SERVER_WAIT_FOR_COMPLETE_TIMEOUT;
			}
		}
		else
		{
			yield break;
		}
	}

	/// <summary>
	/// The lobby address and port, auth key, session id and session key are stored whenever the
	/// answer deserializes, whatever its result; the server locale is stored only on OK. Clearing
	/// crashLog keeps it from being sent again.
	/// </summary>
	private void OnCompleteCertification(Link link, Stream stream)
	{
		gc_as_player_login_ans t = new gc_as_player_login_ans();
		bool ret = t.Deserialize(stream);
		if (!ret)
		{
			serverResult = (short)eErrorCode.AS_SERVER_DESERIALIZE_FAIL;
		}
		else
		{
			serverResult = t.GetResult();
			if(serverResult == (short)eErrorCode.OK)
			{
				languageCode = t.GetAnswerInfo().GetPropTable(PropValueId.PI_SERVER_LOCALE_CODE);
			}
			accessToken = (uint)t.GetAnswerInfo().GetPropTable(PropValueId.PI_AUTH_KEY);
			asSessionID = (uint)t.GetAnswerInfo().GetPropTable(PropValueId.PI_SESSION_ID);
			asSessionKey = t.GetAnswerInfo().GetPropTable(PropValueId.PI_SESSION_KEY);
			lobbyIp = t.GetLobbyIp();
			lobbyPort = t.GetAnswerInfo().GetPropTable(PropValueId.PI_LOBBY_SERVER_PORT);	
			crashLog = null;
		}

		connector.RemoveDispatcher(gc_as_player_login_ans.StaticTypeInfo().Id); 
		pendingReq = false;
	}
	#endregion//[AUTH_SERVER]

    /// <summary>
    /// Called from IsConnected and from the timeout paths of both wait loops.
    /// </summary>
    public void Disconnect()
    {
		connector.Close();

		connector = null; //! Close()만 하면 기존의 link가 체크되면서 connection을 시도하지 않게 됨
		connector = new PelteRa.NET.Wave.Connector();
	}

    //*** Destroy current game object
	void OnDestroy()
	{
		// Only the registered instance tears down the shared connector; duplicates destroyed in
		// Awake skip this.
		if(m_instance == this)
		{
			ReleaseSelf();
		}
	}

	/// <summary>
	/// Leaves both the connector and the singleton null, so instance returns null from then on.
	/// </summary>
	public void ReleaseSelf()
    {
		connector.Close();
		connector = null;
		m_instance = null;
		System.GC.Collect();
	}
}
