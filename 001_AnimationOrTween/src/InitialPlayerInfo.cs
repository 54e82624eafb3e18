/*
 * Collects the player's nickname and registers it in two server steps. SetPlayerNickName checks
 * the text locally and sends it, and only on an OK reply does SetPlayerRegistor register the
 * player, after which GameManager is told and this object is destroyed. The enabledClick flag, set
 * by InitValue at start, blocks a second submit while a request is pending. Failed replies map to
 * retry popups, system error popups or, for any other code, a duplicate-name warning.
 */
using tellalix.protocol;
using UnityEngine;

public class InitialPlayerInfo : MonoBehaviour
{
	public GameObject uiPlayerNickName;
	public UIInput inputNickName;
	public UILabel labelNickNameWarning;
	public UILabel labelNickName;

	/// <summary>
	/// Cleared while a nickname request is out. The retry, warning and local-error paths set it
	/// back, but the system-error paths leave it cleared.
	/// </summary>
	bool enabledClick;

	void Start()
	{
		inputNickName.onValidate = NameValidate;
		InitValue();
	}

	/// <summary>
	/// Input filter: letters, digits and whitespace pass unchanged, and returning char 0 drops any
	/// other character.
	/// </summary>
	public char NameValidate (string text, int charIndex, char ch)
	{
		if (char.IsLetterOrDigit (ch) || char.IsWhiteSpace (ch)) {
			return ch;
		}
		
		return (char)0;
	}

	private void InitValue()
	{
		labelNickNameWarning.text = Localization.Localize ("ACCOUNT_NICKNAME_DESC");
		labelNickName.text = Localization.Localize ("NICKNAME_INPUT");

		enabledClick = true;
	}

	public void SetPlayerNickName()
	{
		if (enabledClick == false)
			return;

		enabledClick = false;

		// Because the text is upper-cased before the checks, the name sent is the upper-case form.
		// Whitespace gets past NameValidate, so spaces and line breaks are caught here instead.
		string nickNameText = labelNickName.text.ToUpper ();

		if (nickNameText.Contains (" ") || nickNameText.Contains ("\n")) {
			labelNickNameWarning.text = Localization.Localize ("ERROR_NICKNAME_SPACE");
			enabledClick = true;
		} else if (nickNameText.Length < 2) {
			labelNickNameWarning.text = Localization.Localize ("ERROR_NICKNAME_LENGTH");
			enabledClick = true;
		} else {
			// The entry panel is hidden before the request and shown again only on the fallback
			// branch at the end of the reply handler.
			NGUITools.SetActive (uiPlayerNickName.gameObject, false);

			AuthConnector.instance.SetRegisterNickName(nickNameText, (bool ret, short code) =>
			{
				if ( code == (short)eErrorCode.OK )
				{
					RequestErrorHandler.instance.SetDisableScreen(false);

					// On OK the second request is sent, and the nickname is stored with
					// GameManager without waiting for that reply.
					SetPlayerRegistor();
					GameManager.instance.SetCalreLorNickName(nickNameText);
				}
				else if ( code == (short)eErrorCode.LM_SERVER_CONNECTION_FAILED )
				{
					// An unreachable network and a reachable but failing one get different
					// messages in the same retry popup.
					string sMsg = "";
					if ( Application.internetReachability == NetworkReachability.NotReachable ) {
						sMsg = Localization.Localize("ERROR_NETWORK_DISABLED");
					} else {
						sMsg = Localization.Localize("ERROR_NETWORK_UNSTABLE");
					}

					RequestErrorHandler.instance.ShowInitialPlayerInfoRetryPopup(this, RequestErrorHandler.errorType.NICKNAME_NETWORK_DISABLE, sMsg);
					enabledClick = true;
				}
				else if ( code == (short)eErrorCode.AS_SERVER_WAIT_FOR_COMPLETE_TIMEOUT || code == (short)eErrorCode.AS_SERVER_RECEIVE_TIMEOUT )
				{
					RequestErrorHandler.instance.ShowInitialPlayerInfoRetryPopup(this, RequestErrorHandler.errorType.NICKNAME_TIMEOUT, Localization.Localize("ERROR_TIMEOUT"));
					enabledClick = true;
				}
				else if ( code == (short)eErrorCode.AS_SERVER_DESERIALIZE_FAIL )
				{
					RequestErrorHandler.instance.ShowInitialPlayerInfoRetryPopup(this, RequestErrorHandler.errorType.NICKNAME_DESERIALIZE_FAIL, Localization.Localize("ERROR_DESERIALIZE_FAIL"));
					enabledClick = true;
				}
				else if ( code == (short)eErrorCode.LM_SERVER_INTERNAL_ERROR )
				{
					RequestErrorHandler.instance.ShowSystemErrorPopup(string.Empty, true);
				}
				else if ( code == (short)eErrorCode.AS_SERVER_UNDER_MAINTENANCE )
				{
					RequestErrorHandler.instance.ShowSystemErrorPopup("ERROR_UNDER_MAINTENANCE",true);
				}
				else if ( code == (short)eErrorCode.AS_SERVER_APP_VERSION_MISMATCH )
				{
					RequestErrorHandler.instance.ShowSystemErrorPopup("ERROR_CLIENT_VERSION_MISMATCH",true);
				}
				else
				{
					// 닉네임 중복
					labelNickNameWarning.text = Localization.Localize ("ERROR_NICKNAME_OVERWRITE");
					// Any code not matched above lands here, which reopens the panel so the player
					// can type another name.
					NGUITools.SetActive (uiPlayerNickName.gameObject, true);
					RequestErrorHandler.instance.SetDisableScreen(false);
					enabledClick = true;
				}
				
			});
		}
	}

	public void SetPlayerRegistor()
	{
		// Uses the same error mapping as the nickname step, but with COUNTRY_ error types and no
		// enabledClick handling. A code that matches no branch leaves everything as it is.
		AuthConnector.instance.SetRegisterPlayer((bool ret, short code) =>
		{
			if ( code == (short)eErrorCode.OK )
			{
				RequestErrorHandler.instance.SetDisableScreen(false);
				
				GameManager.instance.CompletePlayerInfo();
				// Destroying the panel on OK ends this flow, so nothing here runs again.
				NGUITools.Destroy( gameObject );
			}
			else if ( code == (short)eErrorCode.LM_SERVER_CONNECTION_FAILED )
			{
				string sMsg = "";
				if ( Application.internetReachability == NetworkReachability.NotReachable ) {
					sMsg = Localization.Localize("ERROR_NETWORK_DISABLED");
				} else {
					sMsg = Localization.Localize("ERROR_NETWORK_UNSTABLE");
				}

				RequestErrorHandler.instance.ShowInitialPlayerInfoRetryPopup(this, RequestErrorHandler.errorType.COUNTRY_NETWORK_DISABLE, sMsg);
			}
			else if ( code == (short)eErrorCode.AS_SERVER_WAIT_FOR_COMPLETE_TIMEOUT || code == (short)eErrorCode.AS_SERVER_RECEIVE_TIMEOUT )
			{
				RequestErrorHandler.instance.ShowInitialPlayerInfoRetryPopup(this, RequestErrorHandler.errorType.COUNTRY_TIMEOUT, Localization.Localize("ERROR_TIMEOUT"));
			}
			else if ( code == (short)eErrorCode.AS_SERVER_DESERIALIZE_FAIL )
			{
				RequestErrorHandler.instance.ShowInitialPlayerInfoRetryPopup(this, RequestErrorHandler.errorType.COUNTRY_DESERIALIZE_FAIL, Localization.Localize("ERROR_DESERIALIZE_FAIL"));
			}
			else if ( code == (short)eErrorCode.LM_SERVER_INTERNAL_ERROR )
			{
				RequestErrorHandler.instance.ShowSystemErrorPopup(string.Empty, true);
			}
			else if ( code == (short)eErrorCode.AS_SERVER_UNDER_MAINTENANCE )
			{
				RequestErrorHandler.instance.ShowSystemErrorPopup("ERROR_UNDER_MAINTENANCE",true);
			}
			else if ( code == (short)eErrorCode.AS_SERVER_APP_VERSION_MISMATCH )
			{
				RequestErrorHandler.instance.ShowSystemErrorPopup("ERROR_CLIENT_VERSION_MISMATCH",true);
			}
		});
	}
}
