/*
 * Shows the clan's member list. Start waits for the clan atlas; Start2 then finds the popup
 * manager and grid and requests the list. OnClanMemberList fills the header and starts
 * SetMemberInfo, which builds one row per member and gives some rows an edit button depending on
 * the viewer's and the member's authority. A row's edit button opens a member-manage popup for
 * that row's index, and the invite button opens an invite popup that reports back through
 * OnInvitePopupResult. Popup handlers go onto the shared PopupUIManager per popup and come off in
 * RemovePopupDelegate, and enableClick blocks a second press until the current action ends.
 */
using System.Collections;
using Common;
using tellalix.protocol;
using UnityEngine;

public class UIClanMember : MonoBehaviour
{
	private ClanManager clanMgr;

	private Transform trGrid;

	public GameObject goScroll;

	public GameObject prefMemberItem;

	public GameObject goPanel;

	public GameObject goPanelTop;

	/// <summary>
	/// False until the first list arrives; OnBack, OnInvite and OnClanMember clear it, and the
	/// popup close and result callbacks set it again.
	/// </summary>
	private bool enableClick;

	private PopupUIManager popupUIManager;

	public UIAtlas atlasClan;

	/// <summary>
	/// Keeps the clip-region scaling in SetMemberInfo to a single pass, so reloads don't scale it
	/// again.
	/// </summary>
	private bool initScrollRegion;

	private void Start()
	{
		// Setup waits for the atlas: Start2 is the loader's callback.
		StartCoroutine(UIClanAtlasLoader.instance.LoadAtlas(Start2, atlasClan));
	}

	private void Start2()
	{
		clanMgr = ClanManager.instance;
		GameObject goPopup = GameObject.Find("Panel-Popup");
		UIPanel panelPopup = goPopup.GetComponent<UIPanel>();
		popupUIManager = panelPopup.GetComponent<PopupUIManager>();
		trGrid = goScroll.transform.Find("UIGrid");
		clanMgr.RequestPlayerClanMemberList(OnClanMemberList);
	}

	private void Update()
	{
	}

	/// <summary>
	/// Unhooks the back key and popup handlers and turns touch back on, which ChangeBackButton
	/// turned off, before loading the next UI.
	/// </summary>
	private IEnumerator LoadPanel(string bundleName, string assetName)
	{
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		RemovePopupDelegate();
		MainMenuManager.EnableTouch(true);
		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, base.gameObject, atlasClan, null, true, null));
	}

	private IEnumerator ChangeBackButton()
	{
		MainMenuManager.EnableTouch(false);
		yield return StartCoroutine(LoadPanel("UIClan", "Clanner"));
	}

	public void OnBack()
	{
		if (enableClick)
		{
			enableClick = false;
			StartCoroutine(ChangeBackButton());
		}
	}

	/// <summary>
	/// Subtracts the login timestamp from Util's compensation time: whole days above zero give the
	/// day-count text, and anything less, including a future time, gives the "today" text; 50 hours
	/// ago gives 2 days.
	/// </summary>
	public string GetLastLogin(int lastLoginTime)
	{
		System.DateTime dateTime = Util.TimestampToDateTime(lastLoginTime);
		System.DateTime compensationTime = Util.GetCompensationTime();
		System.TimeSpan timeSpan = compensationTime - dateTime;
		if (timeSpan.Days > 0)
		{
			return string.Format(Localization.Localize("CLAN_REMAINTIME"), timeSpan.Days);
		}
		return Localization.Localize("CLAN_TODAY");
	}

	private IEnumerator SetMemberInfo(int lastVisitTime)
	{
		yield return new WaitForEndOfFrame();
		if (!initScrollRegion)
		{
			// Scales the scroll panel's clip region and the grid by goPanel's local scale; a scale
			// of 0.5 halves all four clip components.
			Vector4 baseClipRegion = goScroll.GetComponent<UIPanel>().baseClipRegion;
			goScroll.GetComponent<UIPanel>().baseClipRegion = new Vector4(baseClipRegion.x * goPanel.transform.localScale.x, baseClipRegion.y * goPanel.transform.localScale.y, baseClipRegion.z * goPanel.transform.localScale.x, baseClipRegion.w * goPanel.transform.localScale.y);
			trGrid.localScale = new Vector3(goPanel.transform.localScale.x, goPanel.transform.localScale.y, 0f);
			initScrollRegion = true;
		}
		// The scroll view stays hidden while rows are added and is shown only after the grid
		// repositions.
		goScroll.SetActive(false);
		int clanIndex = 0;
		foreach (clan_member_info calnMemberInfo in clanMgr.mClanMemberList.GetClanMemberList())
		{
			int carNo = calnMemberInfo.GetPropTable(555);
			int carLv = calnMemberInfo.GetPropTable(324);
			int lastLoginTime = calnMemberInfo.GetPropTable(631);
			int clanAuthority = calnMemberInfo.GetPropTable(15110);
			int playerLv = calnMemberInfo.GetPropTable(313);
			int joinTime = calnMemberInfo.GetPropTable(620);
			long playerNo = calnMemberInfo.GetPlayerNo();
			string nickName = calnMemberInfo.GetTextTable(403);
			string countryCode = calnMemberInfo.GetTextTable(356);
			GameObject goMember = NGUITools.AddChild(trGrid.gameObject, prefMemberItem);
			Transform trMember = goMember.transform;
			// The row name is its index in the member list; ChangeEditButton parses it back into
			// mSelectClanMemberNo.
			trMember.name = clanIndex.ToString();
			clanIndex++;
			trMember.Find("Left/Rank").GetComponent<UILabel>().text = playerLv.ToString();
			trMember.Find("Car/Lv").GetComponent<UILabel>().text = carLv.ToString();
			trMember.Find("Left/Authority/Label").GetComponent<UILabel>().text = clanMgr.GetClanAuthorityString(clanAuthority);
			trMember.Find("Left/Authority").GetComponent<UISprite>().spriteName = clanMgr.GetClanAuthoritySpriteName(clanAuthority);
			trMember.Find("Left/Name").GetComponent<UILabel>().text = nickName;
			trMember.Find("Left/LastLogin").GetComponent<UILabel>().text = GetLastLogin(lastLoginTime);
			// A member whose join time is later than lastVisitTime gets the "New" marker.
			if (joinTime > lastVisitTime)
			{
				trMember.Find("Left/New").gameObject.SetActive(true);
			}
			else
			{
				trMember.Find("Left/New").gameObject.SetActive(false);
			}
			// Integer division then minus one: carNo 3012 gives grade 3 and the sprite
			// "cup_list_car_c2".
			int carGrade = carNo / 1000;
			trMember.Find("Car/Grade").GetComponent<UISprite>().spriteName = "cup_list_car_c" + (carGrade - 1);
			Transform trEdit = trMember.Find("Edit");
			// Viewer authority 0 gets a clickable edit button on every row whose member authority
			// isn't 0; viewer authority 1 gets one only for members of authority 2 or 3 and dims 0
			// and 1; any other viewer sees every edit button dimmed.
			if (clanMgr.mClanAuthority == 0)
			{
				if (clanAuthority != 0)
				{
					// The collider and UIButtonMessage route a click to OnClanMember on this
					// object, passing the edit object, whose parent is the row.
					NGUITools.AddWidgetCollider(trEdit.gameObject);
					UIButtonMessage msg = NGUITools.AddMissingComponent<UIButtonMessage>(trEdit.gameObject);
					msg.target = base.gameObject;
					msg.functionName = "OnClanMember";
					UIButtonColor color = NGUITools.AddMissingComponent<UIButtonColor>(trEdit.gameObject);
					color.pressed = Color.gray;
				}
			}
			else if (clanMgr.mClanAuthority == 1)
			{
				if (clanAuthority == 0 || clanAuthority == 1)
				{
					trEdit.Find("Dim").gameObject.SetActive(true);
				}
				if (clanAuthority == 2 || clanAuthority == 3)
				{
					NGUITools.AddWidgetCollider(trEdit.gameObject);
					UIButtonMessage msg2 = NGUITools.AddMissingComponent<UIButtonMessage>(trEdit.gameObject);
					msg2.target = base.gameObject;
					msg2.functionName = "OnClanMember";
					UIButtonColor color2 = NGUITools.AddMissingComponent<UIButtonColor>(trEdit.gameObject);
					color2.pressed = Color.gray;
				}
			}
			else
			{
				trEdit.Find("Dim").gameObject.SetActive(true);
			}
			// The player's own row has its edit button dimmed; every other row has its left side
			// dimmed.
			if (playerNo == AuthConnector.playerID)
			{
				trEdit.Find("Dim").gameObject.SetActive(true);
			}
			else
			{
				trMember.Find("Left/Dim").gameObject.SetActive(true);
			}
			UITexture flagTexture = trMember.Find("Left/Flag").GetComponent<UITexture>();
			UITexture carIconTexture = trMember.Find("Car/CarIcon").GetComponent<UITexture>();
			// Each texture load is awaited before the next, so rows fill in one after another; the
			// car icon is null-checked before use.
			yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("PartsCar", "parts_car_" + carNo, delegate(Texture2D texture)
			{
				if (carIconTexture != null)
				{
					carIconTexture.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>().carLv = (short)carLv;
					carIconTexture.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>().carNo = (short)carNo;
					carIconTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
					carIconTexture.mainTexture = texture;
					carIconTexture.gameObject.SetActive(true);
				}
			}));
			yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("NationalFlag", countryCode, delegate(Texture2D texture)
			{
				flagTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				flagTexture.mainTexture = texture;
				flagTexture.gameObject.SetActive(true);
			}));
		}
		yield return new WaitForEndOfFrame();
		// Repositions the grid only once every row exists, then lets two frame ends pass before
		// showing the scroll view.
		trGrid.GetComponent<UIGrid>().repositionNow = true;
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		goScroll.SetActive(true);
		yield return new WaitForEndOfFrame();
	}

	public void OnClanMemberList(int result, int lastVisitTime)
	{
		// Both panels are shown for every result. On result 1 the header gets the limit level and
		// "count/max", so 18 of 30 reads "18/30".
		goPanel.SetActive(true);
		goPanelTop.SetActive(true);
		if (result == 1)
		{
			goPanelTop.transform.Find("LimitLevel/Sprite/Value").GetComponent<UILabel>().text = clanMgr.mClanLimitLevel.ToString();
			int clanMaxPlayerCount = DataManager.instance.clanMaxPlayerCount;
			int memberCount = clanMgr.mClanMemberList.GetClanMemberList().Length;
			goPanelTop.transform.Find("MemberCount/Sprite/Label").GetComponent<UILabel>().text = memberCount + "/" + clanMaxPlayerCount;
			// Started by name so that Reload can stop it.
			StartCoroutine("SetMemberInfo", lastVisitTime);
		}
		else
		{
			ShowErrorResult(result);
		}
		ShowClanInvite();
		enableClick = true;
		LoadMenuManager.instance.DestroyBeforeMenu(atlasClan.name);
		// Removing before adding keeps one BackEvent subscription when the list is requested
		// again.
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
	}

	private void BackEvent()
	{
		OnBack();
	}

	public void ShowClanInvite()
	{
		// Only authorities 0, 1 and 2 get the invite button, wired by UIButtonMessage to OnInvite.
		if (clanMgr.mClanAuthority == 0 || clanMgr.mClanAuthority == 1 || clanMgr.mClanAuthority == 2)
		{
			goPanelTop.transform.Find("Invite").gameObject.SetActive(true);
			NGUITools.AddWidgetCollider(goPanelTop.transform.Find("Invite").gameObject);
			UIButtonMessage msg = NGUITools.AddMissingComponent<UIButtonMessage>(goPanelTop.transform.Find("Invite").gameObject);
			msg.target = base.gameObject;
			msg.functionName = "OnInvite";
		}
		else
		{
			goPanelTop.transform.Find("Invite").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Loads the invite popup prefab, adds it under this panel's parent and hands it this component
	/// through clanMember.
	/// </summary>
	private IEnumerator ShowInvitePopup()
	{
		GameObject pref = null;
		yield return StartCoroutine(AssetBundleManager.instance.LoadPrefab("UIClan", "ClanInvitePopup", delegate(GameObject result)
		{
			pref = result;
		}));
		if (pref != null)
		{
			GameObject go = NGUITools.AddChild(base.transform.parent.gameObject, pref);
			go.GetComponent<UIClanInvitePopup>().clanMember = this;
		}
	}

	public void OnInvitePopupClose()
	{
		enableClick = true;
	}

	public void OnInvitePopupResult(int result, string nickname)
	{
		ShowClanInviteResult(result, nickname);
	}

	/// <summary>
	/// Result 1 names the invited nickname, listed codes get their own texts and others the generic
	/// error code; OK or close goes to OnInviteOk.
	/// </summary>
	public void ShowClanInviteResult(int resultCode, string nickname)
	{
		string title = Localization.Localize("CLAN_INVITEMEMBER_BTN");
		string desc = string.Empty;
		int popupType = 0;
		switch (resultCode)
		{
		case 1:
			desc = string.Format(Localization.Localize("CLAN_INVITE_SUCCESS_DESC"), nickname);
			break;
		case (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_BAN:
			desc = Localization.Localize("CLAN_BAN_POPUP_DESC");
			popupType = 38;
			break;
		case 22003:
			desc = Localization.Localize("CLAN_INVITE_FAIL_DESC1");
			break;
		case 23507:
			desc = Localization.Localize("CLAN_INVITE_FAIL_DESC3");
			break;
		case 23503:
			desc = Localization.Localize("CLAN_INVITE_FAIL_DESC2");
			break;
		case 23506:
			desc = Localization.Localize("CLAN_INVITE_FAIL_DESC4");
			break;
		case 23522:
			desc = Localization.Localize("CLAN_INVITE_FAIL_DESC5");
			break;
		default:
			desc = string.Format(Localization.Localize("ERROR_CODE"), resultCode);
			break;
		}
		popupUIManager.pushSinglePopupBtn += OnInviteOk;
		popupUIManager.pushPopupCloseBtn += OnInviteOk;
		popupUIManager.OpenSinglePopup(title, desc, Localization.Localize("OK"), popupType);
	}

	private IEnumerator ChangeInviteButton()
	{
		yield return StartCoroutine(ShowInvitePopup());
	}

	public void OnInvite()
	{
		if (enableClick)
		{
			enableClick = false;
			StartCoroutine(ChangeInviteButton());
		}
	}

	/// <summary>
	/// Detaches both the error and invite handlers, since either pair may be attached.
	/// </summary>
	private void RemovePopupDelegate()
	{
		popupUIManager.pushSinglePopupBtn -= OnOkBtn;
		popupUIManager.pushPopupCloseBtn -= OnOkBtn;
		popupUIManager.pushSinglePopupBtn -= OnInviteOk;
		popupUIManager.pushPopupCloseBtn -= OnInviteOk;
	}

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

	public void OnInviteOk(int popupType)
	{
		enableClick = true;
		RemovePopupDelegate();
	}

	/// <summary>
	/// 38 loads the main menu and 37 the clan screen; any other type detaches handlers and requests
	/// the member list again with OnClanMemberList.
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
			clanMgr.RequestPlayerClanMemberList(OnClanMemberList);
		}
	}

	/// <summary>
	/// Detaches handlers before destroying the object, then releases the atlas loaded in Start.
	/// </summary>
	public void Destroy()
	{
		RemovePopupDelegate();
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		NGUITools.Destroy(base.gameObject);
		UIClanAtlasLoader.instance.UnloadAtlas(atlasClan);
	}

	public void OnClanMemberManageClose()
	{
		enableClick = true;
	}

	public void Reload()
	{
		// Old rows are cleared first, and a build still running is stopped; otherwise the new list
		// is added next to them.
		StopCoroutine("SetMemberInfo");
		clanMgr.RemoveChildren(trGrid);
		clanMgr.RequestPlayerClanMemberList(OnClanMemberList);
	}

	private IEnumerator ChangeEditButton(GameObject goButton)
	{
		// The parent of the edit object is the row, whose name SetMemberInfo set to the member's
		// list index.
		clanMgr.mSelectClanMemberNo = int.Parse(goButton.transform.parent.name);
		GameObject pref = null;
		yield return StartCoroutine(AssetBundleManager.instance.LoadPrefab("UIClan", "ClanMemberManagePopup", delegate(GameObject result)
		{
			pref = result;
		}));
		if (pref != null)
		{
			GameObject goMemberManagePopup = NGUITools.AddChild(base.transform.parent.gameObject, pref);
			// The popup is given this component through mClanMemer.
			goMemberManagePopup.GetComponent<UIClanMemberManage>().mClanMemer = this;
		}
	}

	/// <summary>
	/// Reached through UIButtonMessage on a row's edit object; enableClick stops a second popup
	/// while one loads.
	/// </summary>
	public void OnClanMember(GameObject go)
	{
		if (enableClick)
		{
			enableClick = false;
			StartCoroutine(ChangeEditButton(go));
		}
	}
}
