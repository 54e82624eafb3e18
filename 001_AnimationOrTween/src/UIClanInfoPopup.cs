/*
 * Shows one clan's details in a popup and lets the player join that clan. Start waits for
 * UIClanAtlasLoader to load the clan atlas and then calls Start2, which fills the labels from the
 * clan_info property and text tables, shows or hides Join, and turns on clicks and the back key.
 * OnJoin sends either an invite reply, when opened from the message manager, or a plain join
 * request. OnJoinComplete then loads the Clanner panel on success or shows an error popup. The
 * error popup's OK and close handlers are registered on popupUIManager and removed again in
 * OnOkBtn, Close or LoadPanel.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class UIClanInfoPopup : MonoBehaviour
{
    /// <summary>
    /// Set in Start2, so it is null until the atlas has loaded.
    /// </summary>
    ClanManager clanMgr;
    /// <summary>
    /// Must be assigned before Start2 runs, because every label and the join request read from it.
    /// </summary>
    public tellalix.protocol.clan_info clanInfo;
    
    public GameObject goPanel;

    /// <summary>
    /// Taken from the object named "Panel-Popup" in Start2, and used to show error popups.
    /// </summary>
    private PopupUIManager popupUIManager;
    
    /// <summary>
    /// Close notifies whichever of these three is non-null.
    /// </summary>
    public UIClanRecommend uiClanRecommend;
    public UIClanRanking uiClanRanking;
    /// <summary>
    /// When non-null, OnJoin sends an invite reply instead of a join request, and OnOkBtn closes
    /// the popup.
    /// </summary>
    public MessageUIManager uiMessageManager;

    public UIAtlas atlasClan;
    
    /// <summary>
    /// Sent with the invite reply, so it only matters when uiMessageManager is set.
    /// </summary>
    public int messageNo;
    /// <summary>
    /// False until Start2 finishes. It also stays false while a join request or error popup is
    /// pending, which drops repeated taps.
    /// </summary>
    bool enableClick = false;
    
    void Start()
    {
        // Start2 is passed as the callback, so nothing below runs until the atlas is ready.
        StartCoroutine(UIClanAtlasLoader.instance.LoadAtlas(Start2, atlasClan));
    }
    
    void Start2()
    {
		goPanel.SetActive(true);

        clanMgr = ClanManager.instance;

		var windowUI = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
        popupUIManager = windowUI.GetComponent<PopupUIManager>();

        int clanOpenType = clanInfo.GetPropTable((short)RevolPropertyKey.CLAN_OPEN_TYPE);
        int clanAttendBattle = clanInfo.GetPropTable((short)RevolPropertyKey.CLAN_ATTEND_BATTLE);
        int clanRanking = clanInfo.GetPropTable((short)RevolPropertyKey.CLAN_RANKING);
        int clanBattlerType = clanInfo.GetPropTable((short)RevolPropertyKey.CLAN_BATTLER_TYPE);
        int clanMemberLvMin = clanInfo.GetPropTable((short)RevolPropertyKey.CLAN_MEMBER_LEVEL_MIN);
        int memberCount = clanInfo.GetPropTable((short)RevolPropertyKey.CLAN_MEMBER_COUNT);
        int clanMaxMember = DataManager.instance.clanMaxPlayerCount;
        int clancScore = clanInfo.GetPropTable((short)RevolPropertyKey.CLAN_SCORE);
        int clanWinStreak = clanInfo.GetPropTable((short)RevolPropertyKey.CLAN_WIN_STREAK);
        int clanWinCnt = clanInfo.GetPropTable((short)RevolPropertyKey.CLAN_WIN_CNT);
        int clanMatchCnt = clanInfo.GetPropTable((short)RevolPropertyKey.CLAN_MATCH_CNT);
        int clanLoseCnt = clanInfo.GetPropTable((short)RevolPropertyKey.CLAN_LOSE_CNT);

        string clanName = clanInfo.GetTextTable((short)RevolTextKey.CLAN_NAME);
        string clanWelcome = clanInfo.GetTextTable((short)RevolTextKey.CLAN_WELCIME);
        
        goPanel.transform.Find("ClanName").GetComponent<UILabel>().text = clanName;
		goPanel.transform.Find("ClanWelcome/Label").GetComponent<UILabel>().text = clanWelcome;
        
        goPanel.transform.Find("Point/Value").GetComponent<UILabel>().text = clancScore.ToString();
        // A ranking of 0 is shown as "-" instead of a number.
        goPanel.transform.Find("Ranking/Value").GetComponent<UILabel>().text = clanRanking == 0 ? "-" : clanRanking.ToString();
        if(clanOpenType == 1)
            goPanel.transform.Find("Public/Value").GetComponent<UILabel>().text = Localization.Localize("CLAN_OPENCLAN");
        else
            goPanel.transform.Find("Public/Value").GetComponent<UILabel>().text = Localization.Localize("CLAN_CLOSECLAN");

        if(clanBattlerType == 1)
            goPanel.transform.Find("Aggressive/Value").GetComponent<UILabel>().text = Localization.Localize("CLAN_ATTEND_CLANBATTLE2");
        else
            goPanel.transform.Find("Aggressive/Value").GetComponent<UILabel>().text = Localization.Localize("CLAN_NOTATTEND_CLANBATTLE");

        UILabel lblRecord = goPanel.transform.Find("Record/MatchCount").GetComponent<UILabel>();
        // NGUI color tags: 5 wins and 2 losses give "[ffbc00]5[-][ffffff]<win>[-]
        // [ffbc00]2[-][ffffff]<lost>[-]", with each [-] closing the color before it.
        lblRecord.text = "[ffbc00]"+ clanWinCnt.ToString() + "[-][ffffff]" + Localization.Localize("CLAN_WIN") + "[-] [ffbc00]" + clanLoseCnt.ToString() + "[-][ffffff]" + Localization.Localize("CLAN_LOST") + "[-]";
		
		// Shown as current over maximum, e.g. 12 members with a limit of 30 gives "12/30"; the
		// maximum comes from DataManager, not from the clan.
		goPanel.transform.Find("MemberCount/Sprite/Value").GetComponent<UILabel>().text = memberCount.ToString() + "/" + clanMaxMember.ToString();
		goPanel.transform.Find("LimitRank/Value/Label").GetComponent<UILabel>().text = clanMemberLvMin.ToString();

		// 가입버튼
		if(clanOpenType == 1 && !clanMgr.mHaveClan && DataManager.instance.playerLv >= clanMemberLvMin )
			goPanel.transform.Find("Join").gameObject.SetActive(true);
		else
			goPanel.transform.Find("Join").gameObject.SetActive(false);

        // Join was shown above only when the clan's open type is 1, the player has no clan, and
        // the player's level is at least the clan minimum. Clicks are accepted only from here on.
        enableClick = true;

        LoadMenuManager.instance.DestroyBeforeMenu(atlasClan.name);

        // Removed again in Close.
        BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
    }

    void BackEvent()
    {
        this.OnClose();
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Has no yield before yield break, so the request is sent at once. The reply arrives later in
    /// OnJoinComplete.
    /// </summary>
    IEnumerator ChangeJoinButton()
    {
        // Read in both branches but used only by the plain join request.
        int clanNo = clanInfo.GetPropTable((short)RevolPropertyKey.CLAN_NO);
        
        if(uiMessageManager != null)
        {
            clanMgr.RequestPlayerClanInviteReply(OnJoinComplete, this.messageNo, 0);
        }
        else
        {
            clanMgr.RequestPlayerJoinClan(OnJoinComplete, clanNo);            
        }

        yield break;
    }

    public void OnJoin()
    {
        if (!enableClick)
            return;

        enableClick = false;
        StartCoroutine(ChangeJoinButton());
    }


    /// <summary>
    /// Detaches the popup handlers and destroys the recommend and message UIs first. It then loads
    /// the new UI through LoadMenuManager, passing this object.
    /// </summary>
    IEnumerator LoadPanel(string bundleName, string assetName)
    {
        this.RemovePopupDelegate();

        if(uiClanRecommend != null)
            uiClanRecommend.Destroy();

        if(uiMessageManager != null)
            uiMessageManager.Destroy();

        yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, this.gameObject, atlasClan));
    }

    /// <summary>
    /// popUpMsg is passed in ShowErrorResult's title slot and popUpTitle in its message slot. So
    /// the generic join text becomes the title and the code-specific text the body. For an unmapped
    /// code popUpTitle stays null, and the body falls back to the ERROR_CODE text.
    /// </summary>
    public void OnJoinComplete(int result, int clanJoinRemainTime)
    {
        string popUpMsg = Localization.Localize("CLAN_JOIN_POPUP_DESC");
        string popUpTitle = null;
        
        if(result == 1) // PROTO_ERROR.SUCCESS
        {
            PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_CLAN_JOIN);
            // After a successful join the cached clan rank data is reset before the Clanner panel
            // loads. enableClick stays false on this path.
            RankData.instance.ResetClanData();
				
            this.StartCoroutine(LoadPanel("UIClan", "Clanner"));
        }
        else
        {
            // The remaining wait in seconds is turned into text by GetClanJoinRemainTime.
            if(result == 23516) // CLAN_USERINFO_ERROR_TYPE.CLAN_JOIN_FAIL_RESTTIME
                popUpTitle = string.Format(Localization.Localize("CLAN_INVITEMESSAGE_JOINFAIL_DESC3"), this.GetClanJoinRemainTime(clanJoinRemainTime));
            else if(result == 23503) // CLAN_ERRORTYPE.FULL_MEMBER
                popUpTitle = Localization.Localize("CLAN_INVITEMESSAGE_JOINFAIL_DESC5");
            else if(result == 23507) // CLAN_ERRORTYPE.ALREADY_EXISTMEMBER
                popUpTitle = Localization.Localize("CLAN_INVITEMESSAGE_JOINFAIL_DESC2");
            else if(result == 23518) // CLAN_ERRORTYPE.CLAN_JOIN_FAIL_LVMIN
                popUpTitle = Localization.Localize("CLAN_INVITEMESSAGE_JOINFAIL_DESC6");
            else if(result == 23505) // CLAN_ERRORTYPE.MAX_USERCLAN_APPLY
                popUpTitle = Localization.Localize("CLAN_INVITEMESSAGE_JOINFAIL_DESC4");

            this.ShowErrorResult(result, popUpMsg, popUpTitle);
        }
    }

    /// <summary>
    /// Uses the hours part first, then the minutes part. 5400 s gives 1h30m and the HOUR text with
    /// 1; 1800 s gives the MIN text with 30; 45 s gives MIN with 0. TimeSpan.Hours drops whole
    /// days, so 90000 s shows 1 hour.
    /// </summary>
    public string GetClanJoinRemainTime(int clanJoinRemainTime)
    {
        TimeSpan timeSpan = new TimeSpan(0, 0, clanJoinRemainTime);
        if (timeSpan.Hours > 0)
        {
            return string.Format(Localization.Localize("HOUR"), timeSpan.Hours);
        }
        else
        {

            if(timeSpan.Minutes > 0)
                return string.Format(Localization.Localize("MIN"), timeSpan.Minutes);
        }
        return string.Format(Localization.Localize("MIN"), 0);
    }

    /// <summary>
    /// Removing a handler that was never added leaves the delegate unchanged, so this runs from
    /// three paths.
    /// </summary>
    void RemovePopupDelegate()
    {
        this.popupUIManager.pushSinglePopupBtn -= OnOkBtn;
        this.popupUIManager.pushPopupCloseBtn -= OnOkBtn;
    }

    /// <summary>
    /// A null title falls back to ERROR_POPUP_TITLE, and a null message to ERROR_CODE formatted
    /// with the code.
    /// </summary>
    public void ShowErrorResult(int resultCode, string popUpTitle = null, string popUpMsg = null)
    {
        string title = string.Empty;
        string msg = string.Empty;

        if (popUpTitle != null)
            title = popUpTitle;
        else
			title = Localization.Localize("ERROR_POPUP_TITLE");

        if (popUpMsg != null)
            msg = popUpMsg;
        else
            msg = string.Format(Localization.Localize("ERROR_CODE"), resultCode);

        // Both handlers are attached before the popup opens, so OK and close each reach OnOkBtn.
        this.popupUIManager.pushSinglePopupBtn += OnOkBtn;
        this.popupUIManager.pushPopupCloseBtn += OnOkBtn;

        this.popupUIManager.OpenSinglePopup(title, msg, Localization.Localize("OK"), (int)SINGLEBTN_POPUPTYPE.ERROR_RESULT);
    }

    /// <summary>
    /// Re-enables clicks so the player can try again, and detaches both handlers so the next error
    /// attaches them fresh.
    /// </summary>
    public void OnOkBtn(int popupType)
    {
        this.enableClick = true;

        this.RemovePopupDelegate();

        if(uiMessageManager != null)
            this.Close();
    }

    /// <summary>
    /// Tells the screen that opened this popup it is closing, then detaches the back key.
    /// </summary>
    public void Close()
    {
        if(uiClanRecommend != null)
            uiClanRecommend.OnClanInfoClose();

        if(uiClanRanking != null)
            uiClanRanking.OnClanInfoClose();

        if(uiMessageManager != null)
            uiMessageManager.OnClanInfoClose();
     
        BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;

        // Unity's Destroy takes effect after the current frame's update, so the delegate removal
        // below still runs.
        Destroy(gameObject);

        this.RemovePopupDelegate();
    }

    IEnumerator ChangeCloseButton()
    {
        this.Close();
        yield break;
    }

    /// <summary>
    /// Closing goes through the same enableClick guard, so it is ignored during a pending join or
    /// error popup.
    /// </summary>
    public void OnClose()
    {
        if (!enableClick)
            return;

        enableClick = false;
        StartCoroutine(ChangeCloseButton());
    }

}
