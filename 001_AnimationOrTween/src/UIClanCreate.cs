/*
 * Lets the player name a new clan, choose whether it is public, choose attendance or absence, and
 * set a minimum rank, then asks the clan manager to create it. Setup waits for the clan atlas to
 * load. A single enableClick flag is shared by the back button, the create button and the error
 * popup: each action clears it, and it is set again only when the popup is dismissed or the server
 * answers. On success the clan ranking data is reset and the Clanner panel is loaded.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using MTCryptDataType;
using tellalix.commonutil;

public class UIClanCreate : MonoBehaviour
{
    /// <summary>
    /// Placeholder shown in the empty name input; OnClanCreateBtn treats a name equal to it as no
    /// name at all.
    /// </summary>
    private string initClanName = Localization.Localize("LABEL_CLANNAME_GUIDE");
    public UILabel labelClanName;
    public UILabel labelClanRank;
    public UILabel labelCoin;
    public UILabel labelClanMakeCostCoin;
    public UIToggle togglePublic;
    public UIToggle togglePrivate;
    public UIToggle toggleAttendance;
    public UIToggle toggleAbsence;
    public GameObject goPanel;
    public Transform trPanelBack;

    public UIInput inputRank;
    public UIInput inputName;

    private ClanManager clanMgr;
    private PopupUIManager popupUIManager;
	public UIAtlas atlasClan;

	private bool enableClick = false;

	/// <summary>
	/// Input filter: returning the character keeps it and returning '\0' drops it, so only
	/// characters Char.IsLetter accepts (any script, but no digits or spaces) can be typed.
	/// </summary>
	public char NameValidate(string text, int charIndex, char ch)
	{
		if (Char.IsLetter(ch))
			return ch;
		else return '\0';
	}

	/// <summary>
	/// Only digits are allowed; a '0' typed first into an empty field becomes '7', so the rank
	/// never starts with a zero.
	/// </summary>
	public char RankValidate(string text, int charIndex, char ch)
	{
		if(text == string.Empty && charIndex == 0 && ch == '0')
			return '7';
		else if(ch >= '0' && ch <= '9') 
			return ch;
		else return '\0';
	}

	//--------------------------------------------------------------------------------
	// 클랜 전용 아틀라스를 사용하는 UI는 시작 시 이 부분을 호출해주어야 함. 뿐만 아니라 
	// 시작 시 이 부분 아래쪽을 Start2로 분리시켜 대체해주어야 함.
	private void Start()
	{		
		// Start2 is passed as the callback, so all setup below runs only after the clan atlas has
		// been loaded.
		StartCoroutine(UIClanAtlasLoader.instance.LoadAtlas(Start2, atlasClan));
	}
	// Use this for initialization
	void Start2 ()
	{
		inputRank.onValidate = RankValidate;
		inputName.onValidate = NameValidate;
		// Two characters cap the typed rank at 99, which matches the upper clamp in
		// ChangeCreateButton.
		inputRank.characterLimit = 2;
		inputRank.defaultText = "7";
		inputName.defaultText = initClanName;
		inputName.characterLimit = 9;

		goPanel.SetActive(true);
		trPanelBack.gameObject.SetActive(true);

		clanMgr = ClanManager.instance;

		// 매니저 초기화 수행
		UIPanel panelPopup = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
		popupUIManager = panelPopup.GetComponent<PopupUIManager>();


        labelCoin.text = string.Format("{0:n0}", DataManager.instance.playerCoin);
		labelClanMakeCostCoin.text = string.Format("{0:n0}", DataManager.instance.clanMakeCostcoin);
		
		// 모든 준비가 완료되면 버튼 활성화
		enableClick = true;

		// 이전 씬 UIClanner.cs에 LoadMenuManager.싱글턴을 호출하는 방식으로 atlasClan 이미지들이 로드되었다면
		// 이전 씬의 아틀라스를 삭제시켜주어야 함. 클랜 UI들이 대부분 한번에 로드되므로, 대표로 UIClanCreate.cs에서 
		// 이전 씬의 아틀라스(Start() 안에 있는 Atlas_Clan)를 삭제해주도록 함. 
		// 만약 이미 이전씬 아틀라스가 언로드 되었거나, DestroyBeforeMenu를 호출하지 않도록 고쳐지게 되면 이것은 아무일도 하지 않음.
		LoadMenuManager.instance.DestroyBeforeMenu(atlasClan.name);		

		// Paired with the removal in LoadPanel, so the device back key acts like the back button
		// only while this UI is active.
		BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
	}

	void BackEvent()
	{
		OnBack();
	}
	//--------------------------------------------------------------------------------
	// Update is called once per frame
	void Update () {
	}

	private IEnumerator ChangeBackButton()
	{
		yield return StartCoroutine(LoadPanel("UIClan", "NonClanner"));
	}

	public void OnBack()
	{
		// Ignores the press while setup, a popup or a request is still pending.
		if(!enableClick) return;
		enableClick = false;

		StartCoroutine(ChangeBackButton());
	}

	private IEnumerator LoadPanel(string bundleName, string assetName)
	{
		// Popup handlers and the back-key handler are detached before the next UI is loaded, so
		// neither can call into this component afterwards.
		RemovePopupDelegate();

		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;

		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, this.gameObject, atlasClan));
	}

	public void OnClanNameSubmit()
    {
    }

	public void OnClanLimitLevelSubmit()
	{
		// Clamps the rank label to 7..99: text that doesn't parse as a short becomes "7", "5"
		// becomes "7" and "150" becomes "99".
		short level=0;	
		if(!Int16.TryParse(labelClanRank.text, out level))
		{
			labelClanRank.text = "7";
		}
		else if (level < 7) 
		{
			labelClanRank.text = "7";
		}
		else if(level > 99)
			labelClanRank.text = "99";

	}

    private IEnumerator ChangeCreateButton()
    {
        // The name is sent upper-cased with an empty welcome text, and each toggle becomes a 1 or
        // 0 short.
        string clanName = labelClanName.text.ToUpper();
        string clanWelcome = string.Empty;
        int costCoin = DataManager.instance.clanMakeCostcoin;
        short clanPublic = this.togglePublic.value ? (short)1 : (short)0;
        short clanAgresive = this.toggleAttendance.value ? (short)1 : (short)0;
        short level = 0;
		// Same clamp as OnClanLimitLevelSubmit, but here the clamped value is also kept in level
		// for the request.
		if(!Int16.TryParse(labelClanRank.text, out level))
		{
			labelClanRank.text = "7";
            level = 7;
		}
		else if (level < 7) 
		{
			labelClanRank.text = "7";
            level = 7;
		}
		else if(level > 99)
        {
			labelClanRank.text = "99";
            level = 99;
        }

		// OnClanMake receives the server's result code; enableClick stays cleared until then.
		clanMgr.RequestPlayerMakeClan(OnClanMake, clanName, clanWelcome, costCoin, clanPublic, clanAgresive, level);
        yield break;
    }

    public void OnClanCreateBtn()
    {
        if(!enableClick) return;
        enableClick = false;

        // Both checks run locally before any request; each opens an error popup whose OK
        // re-enables clicks.
        if ((this.labelClanName.text == this.initClanName) || (this.labelClanName.text == string.Empty))
        {
            ShowErrorResult(0, false, Localization.Localize("CLAN_CLANMAKING_FAIL_DESC2"));
            return;
        }

        // For example, a cost of 5000 against 4999 coins fails here.
        if (DataManager.instance.clanMakeCostcoin > DataManager.instance.playerCoin)
        {
            ShowErrorResult(0, false, string.Format(Localization.Localize("CLAN_CLANMAKING_FAIL_DESC3"), DataManager.instance.clanMakeCostcoin));
            return;
        }


        StartCoroutine(ChangeCreateButton());
    }

    private void RemovePopupDelegate()
    {
        popupUIManager.pushSinglePopupBtn -= OnOkBtn;
        popupUIManager.pushPopupCloseBtn -= OnOkBtn;
    }

    /// <summary>
    /// When message is given, it replaces the generic text that shows resultCode; isBack only picks
    /// the popup type passed to OpenSinglePopup.
    /// </summary>
    public void ShowErrorResult(int resultCode, bool isBack, string message=null)
    {
        string strPopUpTitle = Localization.Localize("ERROR_POPUP_TITLE");
        string strPopupString;
        if (message != null)
            strPopupString = message;
        else
            strPopupString = string.Format(Localization.Localize("ERROR_CODE"), resultCode);
        // OK and close both route to OnOkBtn, which detaches these handlers again.
        popupUIManager.pushSinglePopupBtn += OnOkBtn;
        popupUIManager.pushPopupCloseBtn += OnOkBtn;

        if (isBack)
            popupUIManager.OpenSinglePopup(strPopUpTitle, strPopupString, Localization.Localize("OK"), (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_BACK_SCENE);
        else
            popupUIManager.OpenSinglePopup(strPopUpTitle, strPopupString, Localization.Localize("OK"), (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_NORMAL);
    }

    public void OnOkBtn(int popupType)
    {
        // Detaching first keeps a later popup from calling this handler twice.
        RemovePopupDelegate();
        enableClick = true;
    }

    public void OnClanMake(int result)
    {
        // 1 means the clan was created.
        if(result == 1)
        {
             // 랭킹 새로고침 요청 
            RankData.instance.ResetClanData();

            StartCoroutine(LoadPanel("UIClan", "Clanner"));
        }
        else
        {
            string message = null;
            // Only these two codes get their own text; any other failure shows the generic error
            // with its code.
            if(result == 23501) message = Localization.Localize("CLAN_CLANMAKING_FAIL_DESC1");
			else if(result == 23503) message = (Localization.Localize("CLAN_INVITEMESSAGE_JOINFAIL_DESC5"));
			
            ShowErrorResult(result, false, message);
        }

        // Runs on both paths, so after a failure the create button works again.
        enableClick = true;
    }
}
