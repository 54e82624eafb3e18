/*
 * Runs an options screen with three tabs (common, controls and sound). It loads values from
 * GameSettings, AuthConnector and a native plugin into NGUI widgets and writes edits back. Slider,
 * mute and control-mode handlers write GameSettings at once. Flip, MPH, push and language are
 * applied only when the screen closes, and a language change is first sent to the server. A shared
 * enableClick flag stops Question, Close and Unregister from starting while another of them, or
 * the unregister confirm popup, is still pending. Popup button events from the shared
 * PopupUIManager are subscribed in OnEnable and released in RemoveDelegate, and only popup type 28
 * is acted on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using tellalix.protocol;
using UnityEngine;

/// <summary>
/// Expects a child named Panel-Options, which OnEnable shows and closing hides. It also expects a
/// sibling under the same parent named Main(Clone) that carries UIMain.
/// </summary>
public class GameOptionsUIManager : MonoBehaviour
{
    public UILabel labelPlayerID;
    public UILabel labelNickname;

    public UISlider bgmSlider;
    public UISlider soundSlider;
    public UISlider sensitivitySlider;

    public UIToggle[] toggleLanguage;

    public UISprite spriteLeave;

    public UIToggle togglePush;
    public UIToggle toggleTop;
    public UIToggle toggleBehind;
    public UIToggle toggleFlip;
    public UIToggle toggleMPH;

    public Transform trQuestion;

    public Transform trPush;

    public Transform trToggleBgmMute;

    public Transform trToggleSoundMute;

    public Transform trCommon;

    public Transform trControls;

    public Transform trSound;

    public Transform trControlNext;

    public Transform trControlPre;

    public UIToggle toggleControl;

    public UIToggle toggleCommon;

    public UIToggle toggleSound;

    public Transform trTopWheelControl;

    public Transform trTopArrowControl;

    public Transform trTopSliderControl;

    public Transform trControlMode;

    private int curLanguage;
    private UILocalize localWarning;
    /// <summary>
    /// Language code picked in the common tab. SaveLocalValue computes it, ChangeCloseButton
    /// compares it with AuthConnector.languageCode, and RequestChangeLanguage sends it.
    /// </summary>
    private int currentLanguage;
    /// <summary>
    /// Push state read from the plugin when the common tab opens. SaveLocalValue calls the plugin
    /// only when the toggle differs from it.
    /// </summary>
    private bool pushEnable;
    /// <summary>
    /// Gate for Question, Close and Unregister. Each clears it on entry, and it is set again when
    /// that action or its popup finishes.
    /// </summary>
    private bool enableClick;
    /// <summary>
    /// Set once the controls tab has loaded flip and MPH into their toggles. SaveLocalValue writes
    /// those toggles back only after that.
    /// </summary>
    private bool controlChange;
    /// <summary>
    /// Colour for a control-mode arrow that still changes the mode. The arrow that would do nothing
    /// is grey: in WHEEL the previous arrow is grey, and in ARROW the next arrow is grey.
    /// </summary>
    private Color orange = new Color(1f, 0.7372549f, 0f);

    /// <summary>
    /// Static, so it is shared by every instance and looked up only by the first Awake that finds
    /// it null.
    /// </summary>
    static private PopupUIManager popupUIManager = null;

    void Awake()
    {
        // Unity runs Awake before the first OnEnable, so the manager is set before OnEnable
        // subscribes to its events.
        UIPanel mainPanel = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();

        if (popupUIManager == null)
        {
            popupUIManager = mainPanel.GetComponent<PopupUIManager>();
        }
    }

	void Start ()
	{
	}

    void OnEnable()
    {
        popupUIManager.pushSinglePopupBtn += PushSinglePopupBtn;
        popupUIManager.pushChoosePopupLeftBtn += PushChoosePopupLeftBtn;
        popupUIManager.pushChoosePopupRightBtn += PushChoosePopupRightBtn;
        popupUIManager.pushPopupCloseBtn += PushPopupCloseBtn;

        // Clicks are re-enabled each time the screen is shown, because a close left the flag
        // false.
        enableClick = true;

        // The back key goes through OnClose, and OnClose removes this handler again.
        BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;

        transform.Find("Panel-Options").gameObject.SetActive(true);
    }

    void BackEvent()
    {
        OnClose();
    }

    /// <summary>
    /// The single, left and close buttons of popup 28 only re-enable clicks. Only the right button
    /// goes on to StartUnregister, which keeps enableClick false until its server callback runs.
    /// </summary>
    public void PushSinglePopupBtn(int popupType)
    {
        if (popupType == 28)
        {
            enableClick = true;
        }
    }

    public void PushChoosePopupLeftBtn(int popupType)
    {
        if (popupType == 28)
        {
            enableClick = true;
        }
    }

    public void PushChoosePopupRightBtn(int popupType)
    {
        if (popupType == 28)
        {
            StartUnregister();
        }
    }

    public void PushPopupCloseBtn(int popupType)
    {
        if (popupType == 28)
        {
            enableClick = true;
        }
    }

    /// <summary>
    /// Writes the slider into the sensitivity that matches the current view and mode. With top view
    /// on and a mode other than WHEEL, ARROW or SLIDER, nothing is written.
    /// </summary>
    public void OnSensitivityChange()
    {
        // Top 
        if (toggleTop.value)
        {
            if (GameSettings.instance.controlMode == GameSettings.ControlMode.WHEEL)
            {
                GameSettings.instance.TopWheelSensitivity = sensitivitySlider.value;
            }
            else if (GameSettings.instance.controlMode == GameSettings.ControlMode.ARROW)
            {
                GameSettings.instance.TopArrowSensitivity = sensitivitySlider.value;
            }
            else if (GameSettings.instance.controlMode == GameSettings.ControlMode.SLIDER)
            {
                GameSettings.instance.TopSliderSensitivity = sensitivitySlider.value;
            }
        }
        //Behind
        else
        {
            GameSettings.instance.BehindSliderSensitivity = sensitivitySlider.value;
        }
    }

    /// <summary>
    /// Only WHEEL moves forward, to ARROW. In any other mode the method returns with nothing
    /// changed, so the final check runs only right after that move.
    /// </summary>
    public void OnControlNext()
    {
        if (GameSettings.instance.controlMode == GameSettings.ControlMode.WHEEL)
        {
            GameSettings.instance.controlMode = GameSettings.ControlMode.ARROW;

            trControlPre.Find("Arrow").GetComponent<UISprite>().color = orange;
            trControlNext.Find("Arrow").GetComponent<UISprite>().color = Color.gray;

            trTopWheelControl.gameObject.SetActive(false);
            trTopArrowControl.gameObject.SetActive(true);
            trTopSliderControl.gameObject.SetActive(false);
        }
		
		else
		{
			if(GameSettings.instance.controlMode == GameSettings.ControlMode.ARROW)
			{
				return;
			}
			else
			{
				return;
			}
		}

        if (GameSettings.instance.controlMode == GameSettings.ControlMode.ARROW)
        {
            sensitivitySlider.value = GameSettings.instance.TopArrowSensitivity;
        }

    }

    /// <summary>
    /// The mirror of OnControlNext: only ARROW steps back, to WHEEL, and every other mode returns
    /// unchanged. SLIDER cannot be reached or left through these two arrows.
    /// </summary>
    public void OnControlPre()
    {
		if(GameSettings.instance.controlMode == GameSettings.ControlMode.WHEEL)
		{
			return;
		}
		
        if (GameSettings.instance.controlMode == GameSettings.ControlMode.ARROW)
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
            sensitivitySlider.value = GameSettings.instance.TopWheelSensitivity;
        }

    }

    public void OnCamearaTop()
    {
		// Returns while the toggle is off, so only the toggle that became checked does any work.
		if (!toggleTop.value)
        {
            return;
        }

        // The control mode selector that the behind toggle hides is shown again. This branch reads
        // the stored viewMode, not the toggle just pressed. If the stored view is behind, the
        // slider panel and the behind sensitivity are shown.
        trControlMode.gameObject.SetActive(true);

        if (GameSettings.instance.viewMode == GameSettings.ViewMode.FRONT_VIEW)
        {
            if (GameSettings.instance.controlMode == GameSettings.ControlMode.WHEEL)
            {
                trTopWheelControl.gameObject.SetActive(true);
                trTopArrowControl.gameObject.SetActive(false);
                trTopSliderControl.gameObject.SetActive(false);
                sensitivitySlider.value = GameSettings.instance.TopWheelSensitivity;
            }
            else if (GameSettings.instance.controlMode == GameSettings.ControlMode.ARROW)
            {
                trTopWheelControl.gameObject.SetActive(false);
                trTopArrowControl.gameObject.SetActive(true);
                trTopSliderControl.gameObject.SetActive(false);
                sensitivitySlider.value = GameSettings.instance.TopArrowSensitivity;
            }
            else if (GameSettings.instance.controlMode == GameSettings.ControlMode.SLIDER)
            {
                trTopWheelControl.gameObject.SetActive(false);
                trTopArrowControl.gameObject.SetActive(false);
                trTopSliderControl.gameObject.SetActive(true);
                sensitivitySlider.value = GameSettings.instance.TopSliderSensitivity;
            }
        }
        else
        {
            trTopWheelControl.gameObject.SetActive(false);
            trTopArrowControl.gameObject.SetActive(false);
            trTopSliderControl.gameObject.SetActive(true);
            sensitivitySlider.value = GameSettings.instance.BehindSliderSensitivity;
        }
    }

    /// <summary>
    /// Hides the control-mode selector, shows only the slider panel and loads the behind
    /// sensitivity. viewMode is not written here.
    /// </summary>
    public void OnCamearaBehind()
    {
		if (!toggleBehind.value)
        {
            return;
        }

        trTopWheelControl.gameObject.SetActive(false);
        trTopArrowControl.gameObject.SetActive(false);
        trTopSliderControl.gameObject.SetActive(true);
        trControlMode.gameObject.SetActive(false);

        sensitivitySlider.value = GameSettings.instance.BehindSliderSensitivity;

    }

    /// <summary>
    /// Fills the common tab from the current login data and plugin state. Nothing is saved until
    /// the screen closes.
    /// </summary>
    public void OnCommonlTab()
    {
		if (!toggleCommon.value)
        {
			return;
		}

        trCommon.gameObject.SetActive(true);
        trControls.gameObject.SetActive(false);
        trSound.gameObject.SetActive(false);

        string playerID = AuthConnector.playerID.ToString();
        labelPlayerID.text = playerID;
        labelNickname.text = DataManager.instance.playerNickName;

        // The index order here must match the switch in SaveLocalValue. For example, code 15303
        // checks toggle 2, and toggle 2 is saved back as 15303. A code outside these eight leaves
        // every toggle as it was.
        if (AuthConnector.languageCode == 15302)
        {
            toggleLanguage[0].value = true;
        }
        else if (AuthConnector.languageCode == 15304)
        {
            toggleLanguage[1].value = true;
        }
        else if (AuthConnector.languageCode == 15303)
        {
            toggleLanguage[2].value = true;
        }
        else if (AuthConnector.languageCode == 15301)
        {
            toggleLanguage[3].value = true;
        }
        else if (AuthConnector.languageCode == 15305)
        {
            toggleLanguage[4].value = true;
        }
        else if (AuthConnector.languageCode == 15306)
        {
            toggleLanguage[5].value = true;
        }
        else if (AuthConnector.languageCode == 15307)
        {
            toggleLanguage[6].value = true;
        }
        else if (AuthConnector.languageCode == 15308)
        {
            toggleLanguage[7].value = true;
        }

        // Stored so that SaveLocalValue can tell whether the toggle was changed.
        pushEnable = CalreLorPlugin.IsAndroidPushEnabled();

        if (pushEnable)
        {
            togglePush.value = true;
        }
        else
        {
            togglePush.value = false;
        }

        trPush.gameObject.SetActive(true);
    }

    /// <summary>
    /// The music volume is saved to prefs at once. The BGM player is found by name and may be
    /// missing, in which case only the setting changes.
    /// </summary>
    public void OnBGMVolumeChange()
	{
		GameSettings.instance.user_settings_MusicVolume = bgmSlider.value;
		GameSettings.instance.SavePrefs();

		GameObject bgm = GameObject.Find("BGMPlayer");

		if(bgm != null)
		{
			bgm.GetComponent<UIBGMPlayer>().ChangeVolume();
		}

		// Keeps the mute toggle in step with the slider. A value of 0 turns mute on and any value
		// above 0 turns it off; nothing changes when they already agree.
		if(bgmSlider.value == 0 && !trToggleBgmMute.GetComponent<UIToggle>().value)
		{
			trToggleBgmMute.GetComponent<UIToggle>().value = true;
		}
		else if(bgmSlider.value > 0 && trToggleBgmMute.GetComponent<UIToggle>().value)
		{
			trToggleBgmMute.GetComponent<UIToggle>().value = false;
		}
    }

    /// <summary>
    /// Same mute sync as for music. The volume is only stored here, and the SavePrefs in
    /// SaveLocalValue persists it on close.
    /// </summary>
    public void OnSoundVolumeChange()
	{
		if(soundSlider.value == 0 && !trToggleSoundMute.GetComponent<UIToggle>().value)
		{
			trToggleSoundMute.GetComponent<UIToggle>().value = true;
		}
		else if(soundSlider.value > 0 && trToggleSoundMute.GetComponent<UIToggle>().value)
		{
			trToggleSoundMute.GetComponent<UIToggle>().value = false;
		}

		GameSettings.instance.user_settings_SoundVolume = soundSlider.value;
    }

    public void OnSoundTab()
	{
		if (!toggleSound.value)
        {
            return;
        }
		
        trCommon.gameObject.SetActive(false);
        trControls.gameObject.SetActive(false);
        trSound.gameObject.SetActive(true);
		
		// Setting a slider value raises its onChange, so the volume handlers are added only
		// afterwards, by the delayed SetOnChange.
		bgmSlider.value = GameSettings.instance.user_settings_MusicVolume;
        soundSlider.value = GameSettings.instance.user_settings_SoundVolume;

		// These only turn the mute toggles on. A toggle that was on is not cleared when the
		// setting is unmuted.
		if(GameSettings.instance.bgmMute)
		{
			trToggleBgmMute.GetComponent<UIToggle>().value = true;
		}
		if(GameSettings.instance.soundMute)
		{
			trToggleSoundMute.GetComponent<UIToggle>().value = true;
		}

        // The 0.3 second delay lets the loaded values settle before OnBGMVolumeChange and
        // OnSoundVolumeChange start reacting to slider changes.
        Invoke("SetOnChange", 0.3f);
    }

    void SetOnChange()
    {
        EventDelegate.Add(bgmSlider.onChange, OnBGMVolumeChange);
        EventDelegate.Add(soundSlider.onChange, OnSoundVolumeChange);
    }

    /// <summary>
    /// Saves at once and asks the BGM player, if found, to re-apply its volume with the new mute
    /// state.
    /// </summary>
    public void OnBGMMute()
    {
        if(trToggleBgmMute.GetComponent<UIToggle>().value)
        {
            GameSettings.instance.bgmMute = true;
        }
        else if(!trToggleBgmMute.GetComponent<UIToggle>().value)
        {
            GameSettings.instance.bgmMute = false;
        }

        GameSettings.instance.SavePrefs();

        GameObject bgmPlayer = GameObject.Find("BGMPlayer");

        if (bgmPlayer != null)
        {
            bgmPlayer.GetComponent<UIBGMPlayer>().ChangeVolume();
        }
    }

    /// <summary>
    /// Only stores the flag, and SaveLocalValue saves it on close.
    /// </summary>
    public void OnSoundMute()
    {
        if (trToggleSoundMute.GetComponent<UIToggle>().value)
        {
            GameSettings.instance.soundMute = true;
        }
        else if(!trToggleSoundMute.GetComponent<UIToggle>().value)
        {
            GameSettings.instance.soundMute = false;
        }
    }

    /// <summary>
    /// Sends currentLanguage to the server together with the player's money info.
    /// </summary>
    private void RequestChangeLanguage()
    {
        player_request_info reqInfo = new player_request_info();

        NetSender<gc_ls_player_language_set_req, gc_ls_player_language_set_ans> reqSender = new NetSender<gc_ls_player_language_set_req, gc_ls_player_language_set_ans>();

        reqSender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());

        reqInfo.SetPropTable((int)server_player_info_type.INFO_LANGUAGE, currentLanguage);

        reqSender.GetReq().SetRequestInfo(reqInfo);

        reqSender.Send((tellalix.protocol.gc_ls_player_language_set_ans ans) =>
        {
            int result = ans.GetResult();

            if (result == 1)
            {
                // Uses the code the server returns, not currentLanguage, as the active language.
                AuthConnector.languageCode = ans.GetAnswerInfo().GetPropTable((int)server_player_info_type.INFO_LANGUAGE);

                if (AuthConnector.languageCode == 15303)
                {
                    CalreLorPlugin.SetLanguage("ja");
                }
                else if (AuthConnector.languageCode == 15302)
                {
                    CalreLorPlugin.SetLanguage("ko");
                }
                else if (AuthConnector.languageCode == 15305)
                {
                    CalreLorPlugin.SetLanguage("fr");
                }
                else if (AuthConnector.languageCode == 15306)
                {
                    CalreLorPlugin.SetLanguage("de");
                }
                else if (AuthConnector.languageCode == 15307)
                {
                    CalreLorPlugin.SetLanguage("it");
                }
                else if (AuthConnector.languageCode == 15308)
                {
                    CalreLorPlugin.SetLanguage("es");
                }
                else if (AuthConnector.languageCode == 15304 || AuthConnector.languageCode == 15309)
                {
                    CalreLorPlugin.SetLanguage("zh");
                }
                else
                {
                    CalreLorPlugin.SetLanguage("en");
                }

                // Re-localises the game, then hides and shows the real-time notification so that
                // it is rebuilt in the new language.
                GameManager.instance.ChangeLanguage();

                transform.parent.Find("Main(Clone)").GetComponent<UIMain>().DisplayLeaueTooltip();
                GameObject.Find("Panel-RealTimeNotification").GetComponent<UIRealTimeNotificationManager>().HideRealTimeNotification();
                GameObject.Find("Panel-RealTimeNotification").GetComponent<UIRealTimeNotificationManager>().ShowRealTimeNotification();
            }
            else
            {
            }
        });
    }

    /// <summary>
    /// Shows only the panel that matches the stored mode and does not hide the others. If viewMode
    /// is neither front nor behind, both view toggles and the slider keep their old values.
    /// </summary>
    public void OnControlTab()
	{
		if (!toggleControl.value)
        {
            return;
        }

        trCommon.gameObject.SetActive(false);
        trControls.gameObject.SetActive(true);
        trSound.gameObject.SetActive(false);

        if (GameSettings.instance.viewMode == GameSettings.ViewMode.FRONT_VIEW)
        {
            toggleTop.value = true;

            if (GameSettings.instance.controlMode == GameSettings.ControlMode.WHEEL)
            {
                sensitivitySlider.value = GameSettings.instance.TopWheelSensitivity;
                trControlPre.Find("Arrow").GetComponent<UISprite>().color = Color.gray;
                trControlNext.Find("Arrow").GetComponent<UISprite>().color = orange;   
                trTopWheelControl.gameObject.SetActive(true);
            }
            else if (GameSettings.instance.controlMode == GameSettings.ControlMode.ARROW)
            {
                sensitivitySlider.value = GameSettings.instance.TopArrowSensitivity;
                trControlPre.Find("Arrow").GetComponent<UISprite>().color = orange;
                trControlNext.Find("Arrow").GetComponent<UISprite>().color = Color.gray;   
                trTopArrowControl.gameObject.SetActive(true);
            }
            else if (GameSettings.instance.controlMode == GameSettings.ControlMode.SLIDER)
            {
                sensitivitySlider.value = GameSettings.instance.TopSliderSensitivity;
                trTopSliderControl.gameObject.SetActive(true);
            }
        }
        else if(GameSettings.instance.viewMode == GameSettings.ViewMode.BEHIND_VIEW)
        {
            toggleBehind.value = true;
            sensitivitySlider.value = GameSettings.instance.BehindSliderSensitivity;
        }

        if(GameSettings.instance.flip == true)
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

        controlChange = true;
    }

    private void SaveLocalValue()
	{
		// Pushes the current sound volume to every active sound effect player before the prefs are
		// saved.
		foreach (var uiSoundEffectPlayer in NGUITools.FindActive<WrtSoundEffect.UISoundEffectPlayer>())
		{
			uiSoundEffectPlayer.ChangeVolume(GameSettings.instance.GetSoundPlayVol());
		}
		
		if (controlChange)
        {
            GameSettings.instance.flip = toggleFlip.value;
            GameSettings.instance.MPH = toggleMPH.value;
        }

        GameSettings.instance.SavePrefs();

        // The first checked toggle wins. If none is checked, the active language code is kept.
        currentLanguage = AuthConnector.languageCode;
        int toggleLanguageNumber = -1;

        for (int i = 0; i < toggleLanguage.Length; i++)
        {
            if (toggleLanguage[i].value)
            {
                toggleLanguageNumber = i;
                break;
            }
        }

        // Example: toggle 4 checked gives 15305. If AuthConnector.languageCode is 15302,
        // ChangeCloseButton sees the mismatch and calls RequestChangeLanguage.
        switch (toggleLanguageNumber)
        {
            case 0:
                currentLanguage = 15302;
                break;
            case 1:
                currentLanguage = 15304;
                break;
            case 2:
                currentLanguage = 15303;
                break;
            case 3:
                currentLanguage = 15301;
                break;
            case 4:
                currentLanguage = 15305;
                break;
            case 5:
                currentLanguage = 15306;
                break;
            case 6:
                currentLanguage = 15307;
                break;
            case 7:
                currentLanguage = 15308;
                break;
        }

        // Only changes the plugin state when the user flipped the toggle from what was read at
        // load time.
        if (togglePush.value != pushEnable)
        {
            CalreLorPlugin.SetAndroidPushEnabled(togglePush.value);
        }

        RemoveDelegate();

        // Hiding the panel and this object ends the screen, and OnEnable re-subscribes the next
        // time it is shown.
        transform.Find("Panel-Options").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Clicks are closed here and re-enabled by ChangeQuestionButton once the browser has been
    /// asked to open.
    /// </summary>
    public void OnQuestion()
    {
        if (!enableClick)
        {
            return;
        }

        enableClick = false;

        StartCoroutine(ChangeQuestionButton());
    }

    IEnumerator ChangeQuestionButton()
    {
        // The device model is Base64-encoded from UTF-8 and then URL-escaped. Every other value is
        // only URL-escaped.
        string deviceModel = SystemInfo.deviceModel;

        string url = "http://m.cs.helpdesk.example/FaQ?code=" + WWW.EscapeURL("YOUR_FAQ_APP_CODE") +
        "&lang=" + WWW.EscapeURL(AuthConnector.countryCode.ToLower()) +
        "&id=" + WWW.EscapeURL(AuthConnector.playerID.ToString()) +
        "&devicemodel=" + WWW.EscapeURL(Convert.ToBase64String(Encoding.UTF8.GetBytes(deviceModel))) + 
        "&os=" + WWW.EscapeURL(SystemInfo.operatingSystem) + 
        "&market=" + WWW.EscapeURL(AuthConnector.platformNo.ToString()) + 
        "&gameVersion=" + WWW.EscapeURL("1.1.1");

        Application.OpenURL(url);

        enableClick = true;

        yield break;
    }

    /// <summary>
    /// Removes the back-key handler first, so a second back press cannot run the close again.
    /// </summary>
    public void OnClose()
    {
        if (!enableClick)
        {
            return;
        }

        enableClick = false;

        BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;

        StartCoroutine(ChangeCloseButton());
    }

    IEnumerator ChangeCloseButton()
    {
        // SaveLocalValue must run first, because it sets currentLanguage, which the comparison
        // below reads.
        SaveLocalValue();

        if (AuthConnector.languageCode != currentLanguage)
        {
            // On a language change the server reply shows the tooltip, through
            // RequestChangeLanguage. Otherwise it is shown here.
            enableClick = false;
            RequestChangeLanguage();
        }
        else
        {
            transform.parent.Find("Main(Clone)").GetComponent<UIMain>().DisplayLeaueTooltip();
        }

        RemoveDelegate();

        transform.Find("Panel-Options").gameObject.SetActive(false);
        gameObject.SetActive(false);

        yield break;
    }

    void RemoveDelegate()
    {
        popupUIManager.pushSinglePopupBtn -= PushSinglePopupBtn;
        popupUIManager.pushChoosePopupLeftBtn -= PushChoosePopupLeftBtn;
        popupUIManager.pushChoosePopupRightBtn -= PushChoosePopupRightBtn;
        popupUIManager.pushPopupCloseBtn -= PushPopupCloseBtn;
    }

    /// <summary>
    /// Opens the confirm popup as type 28, so that only the handlers above react to its buttons.
    /// </summary>
    IEnumerator ChangeLeaveButton()
    {
        popupUIManager.OpenChoosePopup(Localization.Localize("POPUPTITLE_UNREGISTER"), Localization.Localize("POPUPSTRING_UNREGISTER"), Localization.Localize("CANCEL"), Localization.Localize("OK"), 28);

        yield break;
    }

    public void Unregister()
    {
        if (!enableClick)
        {
            return;
        }

        enableClick = false;

        StartCoroutine(ChangeLeaveButton());
    }

    public void StartUnregister()
    {
        // enableClick stays false until this callback runs, and it is set true at the end whatever
        // the result.
        LobbyConnector.instance.Unregister((bool ret, short code) =>
        {
            if (ret && code == (short)eErrorCode.OK)
            {
                // On success the local rank and party track files are deleted, the handlers are
                // unsubscribed and playerID is reset to 0 before ReLogin.
                RankData.DeleteAllFiles();
                Party.PartytrackData.DeleteAllFiles();

                RemoveDelegate();

                GameManager.isDirectReLogin = false;
                AuthConnector.playerID = 0;
                GameManager.instance.ReLogin();
            }
            else if (code == (short)eErrorCode.LM_SERVER_CONNECTION_FAILED)
            {
                string text;

                // Connection failures get one of two messages, depending on whether the device has
                // any network at all.
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    text = Localization.Localize("ERROR_NETWORK_DISABLED");
                }
                else
                {
                    text = Localization.Localize("ERROR_NETWORK_UNSTABLE");
                }

                RequestErrorHandler.instance.ShowUnregistRetryPopup(this, RequestErrorHandler.errorType.UNREGIST_NETWORK_DISABLE, text);
            }
            else if (code == (short)eErrorCode.LM_SERVER_WAIT_FOR_COMPLETE_TIMEOUT || code == (short)eErrorCode.AS_SERVER_WAIT_FOR_COMPLETE_TIMEOUT || code == (short)eErrorCode.AS_SERVER_RECEIVE_TIMEOUT || code == (short)eErrorCode.LM_SERVER_CONNECTION_TIEMOUT)
            {
                RequestErrorHandler.instance.ShowUnregistRetryPopup(this, RequestErrorHandler.errorType.UNREGIST_TIMEOUT, Localization.Localize("ERROR_TIMEOUT"));
            }
            else if (code == (short)eErrorCode.AS_SERVER_DESERIALIZE_FAIL || code == (short)eErrorCode.LM_SERVER_DESERIALIZE_FAIL)
            {
                RequestErrorHandler.instance.ShowUnregistRetryPopup(this, RequestErrorHandler.errorType.UNREGIST_DESERIALIZE_FAIL, Localization.Localize("ERROR_DESERIALIZE_FAIL"));
            }
			else if (code == (short)eErrorCode.AS_SERVER_UNDER_MAINTENANCE)
			{
				// Maintenance shows a system error popup instead of a retry popup. Codes not
				// matched above show nothing.
				RequestErrorHandler.instance.ShowSystemErrorPopup("ERROR_UNDER_MAINTENANCE", true);
			}
            else
            {

            }

            enableClick = true;
        });
    }
}
