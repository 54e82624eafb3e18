/*
 * Serialises requests to the lobby server: one request goes out at a time, and callers that arrive
 * while one is in flight retry every 0.1 s until it finishes. ConnectionCheck makes sure the lobby
 * link is up and maps connect failures to popup events. SendToLobbyServer then sends the message,
 * waits on pendingReq and maps the answer code the same way. OnReceived stores a result code and
 * clears pendingReq, which ends the wait. The UI hooks in through the events, and the retry popup
 * receives the message, answer type, handler and callback so it can resend the same request.
 */
using UnityEngine;
using System.Collections;
using PelteRa.NET.Wave;
using tellalix.protocol;

public class LobbySender : MonoBehaviour
{
	public static LobbySender m_instance = null;

	/// <summary>
	/// isBusy covers the whole request, including result handling; pendingReq covers only the time
	/// until an answer or a timeout.
	/// </summary>
	private bool isBusy = false;
	private bool pendingReq = false;
	private IObjectBase pendingMsg = null;
	private DispatchFunction pendingDispatchFunc = null;

	/// <summary>
	/// Shared by all requests and written by OnReceived or by a timeout.
	/// </summary>
	private short serverResult = -1;
	
	#region [LOBBY SERVER METHOD]
	void Awake()
	{
		if(m_instance == null)
		{
			m_instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	public static LobbySender instance 
	{
		get
		{
			return m_instance;
		}	
	}
	#endregion

	public delegate bool IsDisabled();
	public event IsDisabled isDisabled;

	public delegate void SetDisableScreen(bool turnOn);
	public event SetDisableScreen setDisableScreen;

	public delegate void ShowSystemErrorPopup(string msg_key = "", bool needTerminate = false);
	public event ShowSystemErrorPopup showSystemErrorPopup;

	public delegate void ShowMissMatchPopup();
	public event ShowMissMatchPopup showMissMatchPopup;

	public delegate void ShowRetryPopup(IObjectBase msg, uint ansTypeId, DispatchFunction func, System.Action<bool, short> OnComplete, string popup_msg);
	public event ShowRetryPopup showRetryPopup;

	#region [Check Connect]
	public void Send(IObjectBase msg, uint ansTypeId, DispatchFunction func, System.Action<bool, short> OnComplete)
	{
		StartCoroutine(ConnectionCheck(msg, ansTypeId, func, (ret, code) => { OnComplete(ret, code); }));
	}
	
	/// <summary>
	/// Waits for a physics step and the end of the frame before checking, so repeated taps in one
	/// frame reach the check one after another. If a request is in flight or an error popup is up,
	/// it retries itself after 0.1 s; otherwise it claims the sender.
	/// </summary>
	public IEnumerator ConnectionCheck(IObjectBase msg, uint ansTypeId, DispatchFunction func, System.Action<bool, short> OnComplete)
	{
		//Anti-Mash
		yield return new WaitForFixedUpdate();
		yield return new WaitForEndOfFrame();
		
		bool isErrorPopupOn = isDisabled();

		if (!pendingReq && !isBusy && !isErrorPopupOn)
		{
			isBusy = true;
			pendingReq = true;
			pendingDispatchFunc = func;
			pendingMsg = msg;
			if (!LobbyConnector.instance.IsConnected())
			{
				LobbyConnector.instance.Connect(
				(ret, code) =>
				{
					// On a failed connect the first matching branch wins, and the retry branches
					// apply only when a retry subscriber exists. For example,
					// LM_SERVER_CONNECTION_FAILED with no subscriber falls through to the callback
					// with that code.
					if (ret && code == (short)eErrorCode.OK)
					{
						StartCoroutine(SendToLobbyServer(msg, ansTypeId, func, (ret2, code2) => { OnComplete(ret2, code2); }));
					}
					else
					{
						if (showRetryPopup != null && code == (short)eErrorCode.LM_SERVER_CONNECTION_FAILED)
						{
							// Picks between an offline message and an unstable-network message for
							// the same connect failure.
							if (Application.internetReachability == NetworkReachability.NotReachable)
							{
								showRetryPopup(msg, ansTypeId, func, (ret2, code2) => { OnComplete(ret2, code2); }, "ERROR_NETWORK_DISABLED");
							}
							else
							{
								showRetryPopup(msg, ansTypeId, func, (ret2, code2) => { OnComplete(ret2, code2); }, "ERROR_NETWORK_UNSTABLE");
							}
						}
						else if (showRetryPopup != null && (code == (short)eErrorCode.AS_SERVER_WAIT_FOR_COMPLETE_TIMEOUT || code == (short)eErrorCode.AS_SERVER_RECEIVE_TIMEOUT || 
							code == (short)eErrorCode.LM_SERVER_CONNECTION_TIEMOUT || code == (short)eErrorCode.LM_SERVER_WAIT_FOR_COMPLETE_TIMEOUT))
						{
							showRetryPopup(msg, ansTypeId, func, (ret2, code2) => { OnComplete(ret2, code2); }, "ERROR_TIMEOUT");
						}
						else if (showRetryPopup != null && (code == (short)eErrorCode.AS_SERVER_DESERIALIZE_FAIL || code == (short)eErrorCode.LM_SERVER_DESERIALIZE_FAIL))
						{
							showRetryPopup(msg, ansTypeId, func, (ret2, code2) => { OnComplete(ret2, code2); }, "ERROR_DESERIALIZE_FAIL");
						}
						else if (code == (short)eErrorCode.AS_SERVER_UNDER_MAINTENANCE)
						{
							showSystemErrorPopup("ERROR_UNDER_MAINTENANCE", true);
						}
						else if (code == (short)eErrorCode.AS_SERVER_BLOCKED_USER)
						{
							showSystemErrorPopup("ERROR_BLOCKED_PLAYER");
						}
						else if (code == (short)eErrorCode.AS_SERVER_SESSION_NOT_FOUND)
						{
							showSystemErrorPopup("ERROR_LOST_SESSION", true);
						}
						else if (code == (short)eErrorCode.AS_SERVER_APP_VERSION_MISMATCH)
						{
							showSystemErrorPopup("ERROR_CLIENT_VERSION_MISMATCH", true);
						}
						else if (showMissMatchPopup != null && code == (short)eErrorCode.LM_SERVER_VERSION_MISMATCH)
						{
							showMissMatchPopup();
						}
						else
						{
							OnComplete(ret, code);
						}
						// Released in every failure branch so that the next waiting request can go
						// ahead.
						pendingReq = false;
						isBusy = false;
					}
				});
			}
			else
			{
				StartCoroutine(SendToLobbyServer(msg, ansTypeId, func, (ret, code) => { OnComplete(ret, code); }));
			}
		}
		else
		{
			yield return new WaitForSeconds(0.1f);
			StartCoroutine(ConnectionCheck(msg, ansTypeId, func, (ret, code) => { OnComplete(ret, code); }));
		}
	}
	#endregion

	#region [Process]
	/// <summary>
	/// The dispatcher is registered before Send and removed after the wait, whether the wait ended
	/// with an answer or a timeout. StopCoroutine by name ends any earlier wait chain before a new
	/// one starts.
	/// </summary>
	private IEnumerator SendToLobbyServer(IObjectBase msg, uint ansTypeId, DispatchFunction func, System.Action<bool, short> OnComplete)
	{
		LobbyConnector.instance.connector.AddDispatcher(ansTypeId, func);
		bool ret = LobbyConnector.instance.connector.Link.Send(msg);
		
		float TIMEOUT = Common.Def.TIME_OUT;

		yield return new WaitForSeconds(0.1f);
		StopCoroutine("WaitForComplete");
		yield return StartCoroutine("WaitForComplete", TIMEOUT);
		LobbyConnector.instance.connector.RemoveDispatcher(ansTypeId);
		
		// The first matching code wins. Only the last branch lifts the disable screen and calls
		// OnComplete; the popup branches don't call it here.
		if (showRetryPopup != null && serverResult == (short)eErrorCode.LM_CLIENT_WAIT_FOR_COMPLETE_TIMEOUT)
		{
			showRetryPopup(msg, ansTypeId, func, (ret2, code2) => { OnComplete(ret2, code2); }, "ERROR_TIMEOUT");
		}
		else if (showMissMatchPopup != null && serverResult == (short)eErrorCode.LM_SERVER_VERSION_MISMATCH)
		{
			showMissMatchPopup();
		}
		else if (showSystemErrorPopup != null && serverResult == (short)eErrorCode.LM_SERVER_INTERNAL_ERROR)
		{
			showSystemErrorPopup();
		}
		else if (showRetryPopup != null && serverResult == (short)eErrorCode.LM_CLIENT_DESERIALIZE_FAIL)
		{
			showRetryPopup(msg, ansTypeId, func, (ret2, code2) => { OnComplete(ret2, code2); }, "ERROR_DESERIALIZE_FAIL");
		}
		else if (serverResult == (short)eErrorCode.AS_SERVER_UNDER_MAINTENANCE)
		{
			showSystemErrorPopup("ERROR_UNDER_MAINTENANCE", true);
		}
		else
		{
			if (setDisableScreen != null)
				setDisableScreen(false);
			OnComplete(ret, serverResult);
		}
		// Cleared on every path; by this point pendingReq has already been cleared by OnReceived
		// or by the timeout.
		isBusy = false;
	}
	
	/// <summary>
	/// Waits 0.1 s before each check and takes 100 off the remaining milliseconds. From 10000 the
	/// timeout branch is reached on the 100th check, about 10 s after the start. On timeout it
	/// drops both the auth and lobby links and clears pendingReq, so SendToLobbyServer carries on.
	/// </summary>
	private IEnumerator WaitForComplete(float remainTime)
	{
		remainTime -= 100;
		yield return new WaitForSeconds(0.1f);
		if(pendingReq)
		{
			if(remainTime > 0)
			{
				yield return StartCoroutine("WaitForComplete", remainTime);
			}
			else
			{
				AuthConnector.instance.Disconnect();
				LobbyConnector.instance.Disconnect();
				serverResult = (short)eErrorCode.LM_CLIENT_WAIT_FOR_COMPLETE_TIMEOUT;
				pendingReq = false;
			}
		}
		else
		{
			yield break;
		}
	}

	/// <summary>
	/// Clearing pendingReq here ends WaitForComplete at its next 0.1 s check.
	/// </summary>
	public void OnReceived(uint ansTypeId, short code)
	{
		serverResult = code;
		pendingReq = false;
	}
	#endregion

	//*** Destroy current game object
	void OnDestroy()
	{
		if(m_instance == this)
		{
			ReleaseSelf();
		}
	}
	
	public void ReleaseSelf()
	{
		// Stops any queued ConnectionCheck retries and any running wait before clearing the
		// singleton.
		StopAllCoroutines();
		m_instance = null;
		System.GC.Collect();
	}
}
