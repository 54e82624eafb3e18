/// <summary>
/// Lets the viewer change one clan member's rank or remove them from the clan. Start reads the
/// selected member from ClanManager, turns on the toggle for their current authority and unlocks
/// controls according to the viewer's own mClanAuthority. Closing, by OnClose or the back key, runs
/// ChangeCloseButton: it turns the chosen toggle into an authority value and sends an edit request
/// only if that value differs from the current one. OnKick sends a kick request instead. Both
/// requests report to OnEdit, which reloads the parent UIClanMember and closes on result 1, or
/// opens an error popup whose button OnOkBtn handles.
/// </summary>
public class UIClanMemberManage : UnityEngine.MonoBehaviour
{
    private ClanManager clanMgr;

    private tellalix.protocol.clan_member_info memberInfo;

    private bool enableClick;

    public UnityEngine.Transform trKick;

    private UIToggle toggleHighClanner;

    private UIToggle toggleNormalClanner;

    private UIToggle toggleSubMaster;

    private UIToggle toggleMaster;

    private int authority;

    public UIClanMember mClanMemer;

    public UnityEngine.Transform trPanel;

    private PopupUIManager popupUIManager;

    private void Start()
    {
        this.clanMgr = ClanManager.instance;
        UIPanel popupPanel = UnityEngine.GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
        this.popupUIManager = popupPanel.GetComponent<PopupUIManager>();
        // The member is looked up by mSelectClanMemberNo, so that selection must be set on
        // ClanManager before this object starts.
        this.memberInfo = this.clanMgr.mClanMemberList.GetClanMemberList(this.clanMgr.mSelectClanMemberNo);
        string textTable = this.memberInfo.GetTextTable(403);
        // Holds the member's rank as loaded; ChangeCloseButton compares the chosen toggle against
        // it to decide whether to send a request.
        this.authority = this.memberInfo.GetPropTable(15110);
        this.trPanel.FindChild("Nickname/Label").GetComponent<UILabel>().text = textTable;
        this.toggleHighClanner = this.trPanel.FindChild("HighClannerToggle").GetComponent<UIToggle>();
        this.toggleNormalClanner = this.trPanel.FindChild("NormalClannerToggle").GetComponent<UIToggle>();
        this.toggleSubMaster = this.trPanel.FindChild("SubMasterToggle").GetComponent<UIToggle>();
        this.toggleMaster = this.trPanel.FindChild("MasterToggle").GetComponent<UIToggle>();
        this.toggleHighClanner.value = false;
        this.toggleNormalClanner.value = false;
        this.toggleSubMaster.value = false;
        // Authority 1, 2 and 3 turn on the sub-master, high and normal toggles; any other value,
        // such as 0, leaves all three off.
        if (this.authority == 1)
        {
            this.toggleSubMaster.value = true;
        }
        else if (this.authority == 2)
        {
            this.toggleHighClanner.value = true;
        }
        else if (this.authority == 3)
        {
            this.toggleNormalClanner.value = true;
        }
        // For a member at 2 or 3, a viewer whose mClanAuthority is 1 gets the sub-master toggle's
        // collider and the kick button; this branch touches no other toggle.
        if (this.authority == 2 || this.authority == 3)
        {
            if (this.clanMgr.mClanAuthority == 1)
            {
                this.toggleSubMaster.GetComponent<UnityEngine.BoxCollider>().enabled = true;
                this.trKick.gameObject.SetActive(true);
            }
        }
        // A viewer with mClanAuthority 0 gets the colliders of all four toggles and the kick
        // button, whatever the member's rank.
        if (this.clanMgr.mClanAuthority == 0)
        {
            this.toggleMaster.GetComponent<UnityEngine.BoxCollider>().enabled = true;
            this.toggleSubMaster.GetComponent<UnityEngine.BoxCollider>().enabled = true;
            this.toggleHighClanner.GetComponent<UnityEngine.BoxCollider>().enabled = true;
            this.toggleNormalClanner.GetComponent<UnityEngine.BoxCollider>().enabled = true;
            this.trKick.gameObject.SetActive(true);
        }
        this.trPanel.gameObject.SetActive(true);
        // Clicks are accepted only from here on, so OnClose and OnKick do nothing before setup has
        // finished.
        this.enableClick = true;
        // Close removes this handler again, so BackEvent is not left attached to a destroyed
        // object.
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
    /// Runs after a successful edit, on cancel, or when no rank changed. It unhooks the back key
    /// and popup handlers before Destroy so that neither handler calls into a destroyed component.
    /// </summary>
    public void Close()
    {
        this.mClanMemer.OnClanMemberManageClose();
        BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
        this.RemovePopupDelegate();
        UnityEngine.Object.Destroy(base.gameObject);
    }

    public void OnClose()
    {
        // Repeated presses, or the back key while a request is pending, are ignored; only
        // OnOkBtn's plain-error branch sets enableClick true again.
        if (!this.enableClick)
        {
            return;
        }
        this.enableClick = false;
        base.StartCoroutine(this.ChangeCloseButton());
    }

    public void OnCancle()
    {
        this.Close();
    }

    /// <summary>
    /// Checks the toggles in the order master, high, normal, sub-master, and the first one that is
    /// on wins. Example: authority 2 with the high toggle on leaves changeAuthority at -1, so the
    /// panel closes with no request; with only sub-master on, 1 is sent.
    /// </summary>
    private System.Collections.IEnumerator ChangeCloseButton()
    {
        long playerNo = this.memberInfo.GetPlayerNo();
        bool master = this.toggleMaster.value;
        bool highClanner = this.toggleHighClanner.value;
        bool subMaster = this.toggleSubMaster.value;
        bool normalClanner = this.toggleNormalClanner.value;
        int changeAuthority = -1;
        if (master)
        {
            if (this.authority != 0)
            {
                changeAuthority = 0;
            }
        }
        else if (highClanner)
        {
            if (this.authority != 2)
            {
                changeAuthority = 2;
            }
        }
        else if (normalClanner)
        {
            if (this.authority != 3)
            {
                changeAuthority = 3;
            }
        }
        else if (subMaster && this.authority != 1)
        {
            changeAuthority = 1;
        }
        if (changeAuthority >= 0)
        {
            // Sends the new authority, 0 and the player number; OnKick sends -1 and 1 in the same
            // positions.
            this.clanMgr.RequestPlayerEidtClanMamber(new System.Action<int>(this.OnEdit), changeAuthority, 0, playerNo);
        }
        else
        {
            this.Close();
        }
        yield break;
    }

    public void OnKick()
    {
        if (!this.enableClick)
        {
            return;
        }
        this.enableClick = false;
        long playerNo = this.memberInfo.GetPlayerNo();
        this.clanMgr.RequestPlayerEidtClanMamber(new System.Action<int>(this.OnEdit), -1, 1, playerNo);
    }

    private void RemovePopupDelegate()
    {
        this.popupUIManager.pushSinglePopupBtn -= this.OnOkBtn;
        this.popupUIManager.pushPopupCloseBtn -= this.OnOkBtn;
    }

    /// <summary>
    /// Maps a result code to a message and a popup type. Type 38 later makes OnOkBtn load the Main
    /// panel, type 37 the Clanner panel, and type 0 just allows clicks again. Codes not listed show
    /// the number through the ERROR_CODE text.
    /// </summary>
    public void ShowErrorResult(int resultCode)
    {
        string title = Localization.Localize("ERROR_POPUP_TITLE");
        string message = string.Empty;
        int popupType = 0;
        if (resultCode == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_BAN)
        {
            message = Localization.Localize("CLAN_BAN_POPUP_DESC");
            popupType = 38;
        }
        else if (resultCode == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_MATCH_PHASE_CHANGE)
        {
            message = Localization.Localize("CLAN_CLANBATTLE_PHASECHANGE2");
            popupType = 37;
        }
        else if (resultCode == 23509)
        {
            message = Localization.Localize("CLAN_POPUP_OVERSUB");
            popupType = 0;
        }
        else
        {
            message = string.Format(Localization.Localize("ERROR_CODE"), resultCode);
        }
        // These handlers stay attached until RemovePopupDelegate runs from OnOkBtn, Close or
        // LoadPanel.
        this.popupUIManager.pushSinglePopupBtn += this.OnOkBtn;
        this.popupUIManager.pushPopupCloseBtn += this.OnOkBtn;
        this.popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), popupType);
    }

    /// <summary>
    /// Loads a prefab and, only if it loaded, destroys the member list, adds the new panel under
    /// this object's parent and destroys this object. If nothing loads, no step after the yield
    /// runs.
    /// </summary>
    private System.Collections.IEnumerator LoadPanel(string bundleName, string assetName)
    {
        UnityEngine.GameObject pref = null;
        yield return base.StartCoroutine(AssetBundleManager.instance.LoadPrefab<UnityEngine.GameObject>(bundleName, assetName, delegate(UnityEngine.GameObject result)
        {
            pref = result;
        }));
        if (pref != null)
        {
            this.mClanMemer.Destroy();
            NGUITools.AddChild(base.transform.parent.gameObject, pref);
            this.RemovePopupDelegate();
            UnityEngine.Object.Destroy(base.gameObject);
        }
        yield break;
    }

    public void OnOkBtn(int popupType)
    {
        if (popupType == 38)
        {
            base.StartCoroutine(this.LoadPanel("UIMain", "Main"));
        }
        else if (popupType == 37)
        {
            base.StartCoroutine(this.LoadPanel("UIClan", "Clanner"));
        }
        else
        {
            this.enableClick = true;
            this.RemovePopupDelegate();
        }
    }

    /// <summary>
    /// Result 1 is success; every other value goes to ShowErrorResult.
    /// </summary>
    public void OnEdit(int result)
    {
        if (result == 1)
        {
            this.mClanMemer.Reload();
            this.Close();
        }
        else
        {
            this.ShowErrorResult(result);
        }
    }
}
