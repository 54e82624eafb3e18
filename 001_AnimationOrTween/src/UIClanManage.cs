/*
 * Edits the player's clan settings. Start copies the ClanManager's welcome text, minimum level,
 * public flag and participation flag into the widgets. It then shows the break-up, cancel-break-up
 * or leave control and disables colliders according to mClanAuthority. OnClose calls
 * ChangeCloseButton, which reads the widgets, clamps the level to 7..99 and sends one edit request
 * only when something differs; otherwise the panel just closes. Popup handlers are added to the
 * shared PopupUIManager before each popup and detached in RemovePopupDelegate.
 */
using System;
using System.Collections;
using Common;
using UnityEngine;

public class UIClanManage : MonoBehaviour
{
	public UILabel labelClanLimit;

	public UIToggle togglePublic;

	public UIToggle togglePrivate;

	public UIToggle toggleParticipation;

	public UIToggle toggleAbsence;

	public Transform trBreakUp;

	public Transform trLeave;

	public Transform trCancleBreakUp;

	public Transform trPanel;

	public UIInput inputWelcome;

	public UIInput inputRank;

	/// <summary>
	/// Read from the break-up or leave toggle on close; when set, a successful edit leaves this
	/// screen instead of reopening the clan screen.
	/// </summary>
	private bool clanForcedFire;

	private bool cancleBreakUp;

	public UIClanner uiClanner;

	private ClanManager clanMgr;

	private PopupUIManager popupUIManager;

	private UIToggle toggleLeave;

	/// <summary>
	/// Set at the end of Start and after a plain popup OK; OnClose clears it so one close sends at
	/// most one edit request.
	/// </summary>
	private bool enableClick;

	/// <summary>
	/// Welcome-text onValidate: letters, digits, whitespace, punctuation and the listed symbols
	/// pass unchanged, and anything else returns '\0'; a character not in any of these groups, such
	/// as '€', returns '\0'.
	/// </summary>
	public char NameValidate(string text, int charIndex, char ch)
	{
		return (!char.IsLetterOrDigit(ch) && !char.IsWhiteSpace(ch) && !char.IsPunctuation(ch) && !ch.Equals('$') && !ch.Equals('^') && !ch.Equals('`') && !ch.Equals('~') && !ch.Equals('=') && !ch.Equals('+') && !ch.Equals('<') && !ch.Equals('>') && !ch.Equals('\\') && !ch.Equals('|')) ? '\0' : ch;
	}

	/// <summary>
	/// Only digits pass, and a '0' typed first into an empty field becomes '7'; typing "0" then "5"
	/// into an empty box gives "75".
	/// </summary>
	public char RankValidate(string text, int charIndex, char ch)
	{
		return (text == string.Empty && charIndex == 0 && ch == '0') ? '7' : ((ch < '0' || ch > '9') ? '\0' : ch);
	}

	private void Start()
	{
		clanMgr = ClanManager.instance;
		GameObject goPopup = GameObject.Find("Panel-Popup");
		UIPanel panelPopup = goPopup.GetComponent<UIPanel>();
		popupUIManager = panelPopup.GetComponent<PopupUIManager>();
		// toggleLeave is the "Yes" child of the leave control, and OnLeaveToggle runs on each of
		// its changes.
		toggleLeave = trLeave.Find("Yes").GetComponent<UIToggle>();
		EventDelegate.Add(toggleLeave.onChange, OnLeaveToggle);
		inputWelcome.value = clanMgr.mClanWelcome;
		labelClanLimit.text = clanMgr.mClanLimitLevel.ToString();
		inputRank.onValidate = RankValidate;
		EventDelegate.Add(inputRank.onSubmit, OnClanLimitLevelSubmit);
		inputWelcome.onValidate = NameValidate;
		// Two characters cap the rank entry at 99, the same upper bound the clamp uses on submit
		// and close.
		inputRank.characterLimit = 2;
		inputWelcome.characterLimit = 60;
		if (clanMgr.mClanPublic == 1)
		{
			togglePublic.value = true;
			togglePrivate.value = false;
		}
		else
		{
			togglePublic.value = false;
			togglePrivate.value = true;
		}
		if (clanMgr.mClanAggressive == 1)
		{
			toggleParticipation.value = true;
			toggleAbsence.value = false;
		}
		else
		{
			toggleParticipation.value = false;
			toggleAbsence.value = true;
		}
		if (clanMgr.mClanAuthority == 0)
		{
			// A positive break-up countdown means one is pending, so the cancel control is shown
			// instead of the break-up control.
			if (clanMgr.mClanBreakUpInSec > 0)
			{
				trCancleBreakUp.gameObject.SetActive(true);
			}
			else
			{
				trBreakUp.gameObject.SetActive(true);
			}
			inputRank.GetComponent<BoxCollider>().enabled = true;
		}
		else if (clanMgr.mClanAuthority == 1)
		{
			inputWelcome.GetComponent<BoxCollider>().enabled = false;
			togglePublic.GetComponent<BoxCollider>().enabled = false;
			togglePrivate.GetComponent<BoxCollider>().enabled = false;
			trLeave.gameObject.SetActive(true);
		}
		else
		{
			trLeave.gameObject.SetActive(true);
			togglePublic.GetComponent<BoxCollider>().enabled = false;
			togglePrivate.GetComponent<BoxCollider>().enabled = false;
			toggleParticipation.GetComponent<BoxCollider>().enabled = false;
			toggleAbsence.GetComponent<BoxCollider>().enabled = false;
			inputWelcome.GetComponent<BoxCollider>().enabled = false;
			trPanel.Find("ClanLimitLevel/Input").GetComponent<BoxCollider>().enabled = false;
		}
		// While a break-up is pending the welcome input is locked for every authority and its
		// label is replaced by the remaining-time text.
		if (clanMgr.mClanBreakUpInSec > 0)
		{
			inputWelcome.GetComponent<BoxCollider>().enabled = false;
			inputWelcome.transform.Find("Label").gameObject.SetActive(false);
			inputWelcome.transform.Find("RemainBreakUpTime").GetComponent<UILabel>().text = string.Format(Localization.Localize("CLAN_BREAKUP_REMAIN"), clanMgr.mRemainBreakUpTime);
			inputWelcome.transform.Find("RemainBreakUpTime").gameObject.SetActive(true);
		}
		trPanel.gameObject.SetActive(true);
		enableClick = true;
		LoadMenuManager.instance.DestroyBeforeMenu("NoAtlas");
		// Removed again in ClosePopup; the back key acts as the close button.
		BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
	}

	private void BackEvent()
	{
		OnClose();
	}

	private void Update()
	{
	}

	/// <summary>
	/// Only turning the toggle on raises the warning; OnCancleBtn turns it off again, which comes
	/// back here with false and does nothing.
	/// </summary>
	public void OnLeaveToggle()
	{
		if (toggleLeave.value)
		{
			ShowLeaveWarning();
		}
	}

	private void RemovePopupDelegate()
	{
		popupUIManager.pushChoosePopupLeftBtn -= OnCancleBtn;
		popupUIManager.pushPopupCloseBtn -= OnCancleBtn;
		popupUIManager.pushChoosePopupRightBtn -= OnOkBtn;
		popupUIManager.pushSinglePopupBtn -= OnOkBtn;
		popupUIManager.pushPopupCloseBtn -= OnOkBtn;
	}

	public void ShowLeaveWarning()
	{
		string title = Localization.Localize("CLAN_LEAVE_POPUP_TITLE");
		string desc = Localization.Localize("CLAN_LEAVE_POPUP_DESC");
		popupUIManager.pushChoosePopupLeftBtn += OnCancleBtn;
		popupUIManager.pushChoosePopupRightBtn += OnOkBtn;
		popupUIManager.pushPopupCloseBtn += OnCancleBtn;
		popupUIManager.OpenChoosePopup(title, desc, Localization.Localize("CANCEL"), Localization.Localize("OK"), 0);
	}

	/// <summary>
	/// Selects "No" and clears toggleLeave so the next close doesn't send a forced leave.
	/// </summary>
	public void OnCancleBtn(int popupType)
	{
		trLeave.Find("No").GetComponent<UIToggle>().value = true;
		RemovePopupDelegate();
		toggleLeave.value = false;
	}

	/// <summary>
	/// popupType comes from ShowErrorResult: 38 (clan ban) loads the main menu and 37 (phase
	/// change) reloads the clan screen, with LoadPanel detaching the handlers; any other type only
	/// detaches them and re-enables clicks.
	/// </summary>
	public void OnOkBtn(int popupType)
	{
		if (popupType == 38)
		{
			StartCoroutine(LoadPanel("UIMain", "Main"));
		}
		else if (popupType == 37)
		{
			StartCoroutine(LoadPanel("UIClan", "Clanner"));
		}
		else
		{
			RemovePopupDelegate();
			enableClick = true;
		}
	}

	public void OnCancel()
	{
		ClosePopup();
	}

	/// <summary>
	/// Any result other than 1 repeats the request with this method as callback, so it keeps
	/// retrying; on success it branches like OnClanEditComplete.
	/// </summary>
	public void OnRequestPlayerClan(int result)
	{
		if (result == 1)
		{
			if (clanMgr.mClanAuthority == 0 && clanForcedFire)
			{
				StartCoroutine(LoadPanel("UIClan", "Clanner"));
			}
			else if (clanForcedFire)
			{
				StartCoroutine(LoadPanel("UIMain", "Main"));
			}
			else
			{
				ClosePopup(true);
			}
		}
		else
		{
			clanMgr.RequestPlayerClan(OnRequestPlayerClan);
		}
	}

	/// <summary>
	/// Result 1 is success: with clanForcedFire, authority 0 returns to the clan screen while
	/// others clear mHaveClan and go to the main menu; otherwise the panel closes asking the clan
	/// screen to reload.
	/// </summary>
	public void OnClanEditComplete(int result)
	{
		if (result == 1)
		{
			if (clanMgr.mClanAuthority == 0 && clanForcedFire)
			{
				StartCoroutine(LoadPanel("UIClan", "Clanner"));
			}
			else if (clanForcedFire)
			{
				clanMgr.mHaveClan = false;
				StartCoroutine(LoadPanel("UIMain", "Main"));
			}
			else
			{
				ClosePopup(true);
			}
		}
		else
		{
			ShowErrorResult(result);
		}
	}

	/// <summary>
	/// The popupType set here comes back to OnOkBtn and picks where to go; unlisted codes show the
	/// generic error text with type 0.
	/// </summary>
	public void ShowErrorResult(int resultCode)
	{
		string title = Localization.Localize("ERROR_POPUP_TITLE");
		string desc = string.Empty;
		int popupType = 0;
		switch (resultCode)
		{
		case (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_BAN:
			desc = Localization.Localize("CLAN_BAN_POPUP_DESC");
			popupType = 38;
			break;
		case (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_MATCH_PHASE_CHANGE:
			desc = Localization.Localize("CLAN_CLANBATTLE_PHASECHANGE2");
			popupType = 37;
			break;
		default:
			desc = string.Format(Localization.Localize("ERROR_CODE"), resultCode);
			break;
		}
		popupUIManager.pushSinglePopupBtn += OnOkBtn;
		popupUIManager.pushPopupCloseBtn += OnOkBtn;
		popupUIManager.OpenSinglePopup(title, desc, Localization.Localize("OK"), popupType);
	}

	/// <summary>
	/// Handlers are detached and the clan screen destroyed before the next UI is loaded with this
	/// object passed to LoadUI.
	/// </summary>
	private IEnumerator LoadPanel(string bundleName, string assetName)
	{
		RemovePopupDelegate();
		if (uiClanner != null)
		{
			uiClanner.Destroy();
		}
		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, base.gameObject, null, null, true, null));
	}

	public void OnClose()
	{
		if (enableClick)
		{
			enableClick = false;
			StartCoroutine(ChangeCloseButton());
		}
	}

	/// <summary>
	/// Clamps the label into 7..99: unparsable text or values under 7 become "7", values over 99
	/// become "99", in-range values stay; "5" becomes "7".
	/// </summary>
	public void OnClanLimitLevelSubmit()
	{
		short result = 0;
		if (!short.TryParse(labelClanLimit.text, out result))
		{
			labelClanLimit.text = "7";
		}
		else if (result < 7)
		{
			labelClanLimit.text = "7";
		}
		else if (result > 99)
		{
			labelClanLimit.text = "99";
		}
	}

	private IEnumerator ChangeCloseButton()
	{
		UIToggle toggleBreakUp = trBreakUp.Find("Yes").GetComponent<UIToggle>();
		UIToggle toggleCancleBreakUp = trCancleBreakUp.Find("Yes").GetComponent<UIToggle>();
		// Authority 0 reads whichever control Start showed, the cancel toggle while a break-up is
		// pending and the break-up toggle otherwise; every other authority reads the leave toggle.
		if (clanMgr.mClanAuthority == 0)
		{
			if (trCancleBreakUp.gameObject.activeSelf)
			{
				cancleBreakUp = toggleCancleBreakUp.value;
			}
			else
			{
				clanForcedFire = toggleBreakUp.value;
			}
		}
		else
		{
			clanForcedFire = toggleLeave.value;
		}
		short clanPublic = (short)((!togglePublic.value) ? 0 : 1);
		short clanParticipation = (short)((!toggleParticipation.value) ? 0 : 1);
		bool clanWelcomeChange = false;
		// The welcome text counts as changed only if its input was editable; otherwise the
		// manager's current text is sent.
		if (inputWelcome.GetComponent<BoxCollider>().enabled && clanMgr.mClanWelcome != inputWelcome.value)
		{
			clanWelcomeChange = true;
		}
		string clanWelcome;
		if (clanWelcomeChange)
		{
			clanWelcome = inputWelcome.value;
		}
		else
		{
			clanWelcome = clanMgr.mClanWelcome;
		}
		// Same 7..99 clamp as OnClanLimitLevelSubmit, applied to both the label and the value
		// sent.
		short level = 0;
		if (!short.TryParse(labelClanLimit.text, out level))
		{
			labelClanLimit.text = "7";
			level = 7;
		}
		else if (level < 7)
		{
			labelClanLimit.text = "7";
			level = 7;
		}
		else if (level > 99)
		{
			labelClanLimit.text = "99";
			level = 99;
		}
		// A request goes out only if a field differs or a break-up cancel or forced leave is set;
		// otherwise the panel closes without a reload.
		if (clanWelcomeChange || clanMgr.mClanPublic != clanPublic || clanMgr.mClanAggressive != clanParticipation || clanMgr.mClanLimitLevel != level || cancleBreakUp || clanForcedFire)
		{
			clanMgr.RequestPlayerEditClan(OnClanEditComplete, clanWelcome, clanPublic, clanParticipation, level, cancleBreakUp, clanForcedFire);
		}
		else
		{
			ClosePopup();
		}
		yield break;
	}

	/// <summary>
	/// Tells the clan screen whether to reload, then unhooks the back key and popup handlers before
	/// destroying this panel.
	/// </summary>
	public void ClosePopup(bool reload = false)
	{
		if (uiClanner != null)
		{
			uiClanner.OnClanManageClose(reload);
		}
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		RemovePopupDelegate();
		NGUITools.Destroy(base.gameObject);
	}
}
