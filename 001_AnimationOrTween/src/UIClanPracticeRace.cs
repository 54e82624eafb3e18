/// <summary>
/// Shows the clan practice race: the current match track, each member's record and the player's own
/// time, and lets the player enter the race. Start waits for the clan atlas to load, then Start2
/// fills the remaining-time labels and requests the match record list. OnClanMatchRecordList either
/// builds the view with the SetMatchItem coroutine or opens an error popup whose button can retry
/// the request. SetMatchItem reads track settings from mMatchRaceInfo and one row per entry of
/// mMatchRecordList, loading textures one after another, and shows the panels only at the end. The
/// back and start buttons clear enableClick and leave through LoadPanel.
/// </summary>
public class UIClanPracticeRace : UnityEngine.MonoBehaviour
{
    private ClanManager clanMgr;

    public UIAtlas atlasClan;

    private UnityEngine.Transform trGrid;

    public UnityEngine.GameObject goScroll;

    public UnityEngine.GameObject prefRecordItem;

    public UnityEngine.Transform trRaceInfo;

    public UnityEngine.Transform trRemainTime;

    public UnityEngine.Transform trEntryCount;

    public UnityEngine.Transform trPanel;

    public UnityEngine.Transform trPanelTop;

    public UnityEngine.Transform trPanelBack;

    private PopupUIManager popupUIManager;

    private bool initScrollRegion;

    /// <summary>
    /// Text colour used for the local player's race time in their own record row.
    /// </summary>
    private UnityEngine.Color colorActiveYellow = new UnityEngine.Color(0.88235295f, 0.68235296f, 0.18039216f);

    private bool enableClick;

    private void Start()
    {
        // Setup waits until the atlas is loaded, so Start2 and everything after it can rely on
        // atlasClan.
        base.StartCoroutine(UIClanAtlasLoader.instance.LoadAtlas(new UIClanAtlasLoader.OnComplete(this.Start2), this.atlasClan));
    }

    private void Start2()
    {
        this.clanMgr = ClanManager.instance;
        UIPanel popupPanel = UnityEngine.GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
        this.popupUIManager = popupPanel.GetComponent<PopupUIManager>();
        this.trRemainTime.FindChild("Hour").GetComponent<UILabel>().text = this.clanMgr.mRemainHour;
        this.trRemainTime.FindChild("Min").GetComponent<UILabel>().text = this.clanMgr.mRemainMinute;
        this.trGrid = this.goScroll.transform.Find("UIGrid");
        // The answer arrives at OnClanMatchRecordList; no rows or track info are built before
        // then.
        this.clanMgr.RequestPlayerClanMatchRecord(new System.Action<int>(this.OnClanMatchRecordList));
    }

    private void Update()
    {
    }

    /// <summary>
    /// Unhooks the popup and back key handlers before handing this object to LoadUI, so they stop
    /// calling into this panel. Touch is turned back on here, undoing the disable in
    /// ChangeBackButton.
    /// </summary>
    private System.Collections.IEnumerator LoadPanel(string bundleName, string assetName)
    {
        this.RemovePopupDelegate();
        BackKeyEventHandler.instance.onBackKeyEvent -= this.BackEvent;
        MainMenuManager.EnableTouch(true);
        yield return base.StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, base.gameObject, this.atlasClan, null, true, null));
        yield break;
    }

    private System.Collections.IEnumerator ChangeBackButton()
    {
        MainMenuManager.EnableTouch(false);
        yield return base.StartCoroutine(this.LoadPanel("UIClan", "Clanner"));
        yield break;
    }

    public void OnBack()
    {
        // Ignores repeated presses; enableClick is set true again only by OnClanMatchRecordList.
        if (!this.enableClick)
        {
            return;
        }
        this.enableClick = false;
        base.StartCoroutine(this.ChangeBackButton());
    }

    public void OnRaceInfo()
    {
        if (!this.enableClick)
        {
            return;
        }
        this.enableClick = false;
        base.StartCoroutine(this.ChangeGoButton());
    }

    private System.Collections.IEnumerator ChangeGoButton()
    {
        this.SelectRaceCar();
        yield break;
    }

    /// <summary>
    /// Sets the static GameManager race mode and copies the match track's unique number into
    /// mSelectTrackUniqueNo; both are set before LoadPanel starts loading DualGarage.
    /// </summary>
    public void SelectRaceCar()
    {
        GameManager.defaultPath = GameManager.DefaultPath.DEFAULT_PATH_MAIN;
        GameManager.raceMode = GameManager.RaceMode.RACE_CLAN_MATCH_RECORD;
        GameManager.isGarageMode = false;
        this.clanMgr.mSelectTrackUniqueNo = this.clanMgr.mMatchRaceInfo.GetPropTable(411);
        base.StartCoroutine(this.LoadPanel("UIDualGarage", "DualGarage"));
    }

    private System.Collections.IEnumerator SetMatchItem()
    {
        // Waits for the end of the frame before reading the clip region and building rows.
        yield return new UnityEngine.WaitForEndOfFrame();
        // The flag limits the scaling to the first run; a retry through OnOkBtn runs this
        // coroutine again, and without the flag the clip region would be scaled a second time.
        if (!this.initScrollRegion)
        {
            UnityEngine.Vector4 clipRange = this.goScroll.GetComponent<UIPanel>().baseClipRegion;
            // Multiplies the clip region by trPanelTop's scale. Example: with scale 0.5, a region
            // of (0, 0, 800, 600) becomes (0, 0, 400, 300).
            this.goScroll.GetComponent<UIPanel>().baseClipRegion = new UnityEngine.Vector4(clipRange.x * this.trPanelTop.localScale.x, clipRange.y * this.trPanelTop.localScale.y, clipRange.z * this.trPanelTop.localScale.x, clipRange.w * this.trPanelTop.localScale.y);
            // Gives the grid the same x and y scale, so its rows fit the scaled clip region.
            this.trGrid.localScale = new UnityEngine.Vector3(this.trPanelTop.localScale.x, this.trPanelTop.localScale.y, 0f);
            this.initScrollRegion = true;
        }
        int trackNo = this.clanMgr.mMatchRaceInfo.GetPropTable(308);
        int weather = this.clanMgr.mMatchRaceInfo.GetPropTable(182);
        int direction = this.clanMgr.mMatchRaceInfo.GetPropTable(191);
        int road = this.clanMgr.mMatchRaceInfo.GetPropTable(476);
        int lap = this.clanMgr.mMatchRaceInfo.GetPropTable(357);
        int hurdle = this.clanMgr.mMatchRaceInfo.GetPropTable(477);
        int rewardCoin = this.clanMgr.mMatchRaceInfo.GetPropTable(372);
        // AddDays(0.0) leaves the time as it is; the span since 1970-01-01 UTC gives Unix seconds.
        // Example: 1970-01-02 00:00 UTC gives 86400. The value is cast to int for the sand-glass
        // animation.
        System.DateTime expireDatetime = this.clanMgr.mExpireTime.AddDays(0.0);
        System.TimeSpan ts = expireDatetime.Subtract(new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc));
        long closeTime = (long)ts.TotalSeconds;
        base.StartCoroutine(this.trPanel.FindChild("RemainTime/SandGlass").GetComponent<SendClockManager>().StartSendClockAnimation((int)closeTime));
        // A track number of 0 is treated as no track, and every track widget is hidden.
        if (trackNo == 0)
        {
            this.trRaceInfo.FindChild("Lap").gameObject.SetActive(false);
            this.trRaceInfo.FindChild("TrackName").gameObject.SetActive(false);
            this.trRaceInfo.FindChild("Thumb").gameObject.SetActive(false);
            this.trRaceInfo.FindChild("Road1").gameObject.SetActive(false);
            this.trRaceInfo.FindChild("Road2").gameObject.SetActive(false);
            this.trRaceInfo.FindChild("LapCount").gameObject.SetActive(false);
        }
        else
        {
            UILabel labelTrack = this.trRaceInfo.FindChild("TrackName").GetComponent<UILabel>();
            string text = GarageDataManager.GetTrackName(trackNo, direction, weather, hurdle);
            labelTrack.text = text;
            labelTrack.gameObject.SetActive(true);
            this.trRaceInfo.FindChild("LapCount").GetComponent<UILabel>().text = lap.ToString();
            UISprite spriteRoad1 = this.trRaceInfo.FindChild("Road1").GetComponent<UISprite>();
            UISprite spriteRoad2 = this.trRaceInfo.FindChild("Road2").GetComponent<UISprite>();
            // Road values 1 to 3 choose the sprites from weather 1 or 2. Roads 1 and 2 fix the
            // second sprite to info6, while road 3 takes both sprites from the weather. Example:
            // road 3 with weather 2 gives info1 and info0. Any other weather empties the names;
            // any other road value leaves both sprites unchanged.
            if (road == 1)
            {
                if (weather == 1)
                {
                    spriteRoad1.spriteName = "comm_trac_m_info3";
                }
                else if (weather == 2)
                {
                    spriteRoad1.spriteName = "comm_trac_m_info1";
                }
                else
                {
                    spriteRoad1.spriteName = string.Empty;
                }
                spriteRoad1.gameObject.SetActive(true);
                spriteRoad2.spriteName = "comm_trac_m_info6";
                spriteRoad2.gameObject.SetActive(true);
            }
            else if (road == 2)
            {
                if (weather == 1)
                {
                    spriteRoad1.spriteName = "comm_trac_m_info2";
                }
                else if (weather == 2)
                {
                    spriteRoad1.spriteName = "comm_trac_m_info0";
                }
                else
                {
                    spriteRoad1.spriteName = string.Empty;
                }
                spriteRoad1.gameObject.SetActive(true);
                spriteRoad2.spriteName = "comm_trac_m_info6";
                spriteRoad2.gameObject.SetActive(true);
            }
            else if (road == 3)
            {
                if (weather == 1)
                {
                    spriteRoad1.spriteName = "comm_trac_m_info3";
                    spriteRoad2.spriteName = "comm_trac_m_info2";
                }
                else if (weather == 2)
                {
                    spriteRoad1.spriteName = "comm_trac_m_info1";
                    spriteRoad2.spriteName = "comm_trac_m_info0";
                }
                else
                {
                    spriteRoad1.spriteName = string.Empty;
                    spriteRoad2.spriteName = string.Empty;
                }
                spriteRoad2.gameObject.SetActive(true);
                spriteRoad1.gameObject.SetActive(true);
            }
            UITexture texTrack = this.trRaceInfo.FindChild("Thumb").GetComponent<UITexture>();
            // Example: track 12 loads "league_stage_12_s". The yield waits for the load, and the
            // callback checks texTrack because the widget can be gone by then.
            yield return base.StartCoroutine(AssetBundleManager.instance.LoadTexture("TrackThumbnail", "league_stage_" + trackNo.ToString() + "_s", delegate(UnityEngine.Texture2D texture)
            {
                if (texTrack != null)
                {
                    texTrack.material = new UnityEngine.Material(UnityEngine.Shader.Find("Unlit/Transparent Colored"));
                    texTrack.mainTexture = texture;
                    texTrack.gameObject.SetActive(true);
                }
            }));
        }
        // The Start button gets a collider and a click trigger that leads to OnRaceInfo; this
        // happens whether or not a track is set.
        NGUITools.AddWidgetCollider(this.trPanel.FindChild("Start").gameObject);
        UIEventTrigger eventTrigger = NGUITools.AddMissingComponent<UIEventTrigger>(this.trPanel.FindChild("Start").gameObject);
        EventDelegate.Add(eventTrigger.onClick, new EventDelegate.Callback(this.OnRaceInfo));
        // The scroll view is hidden while rows are rebuilt; RemoveChildren clears the rows left by
        // an earlier run.
        this.goScroll.SetActive(false);
        this.clanMgr.RemoveChildren(this.trGrid);
        int myRaceTime = 0;
        int entryCount = 0;
        int count = 0;
        foreach (tellalix.protocol.clan_match_record_info info in this.clanMgr.mMatchRecordList.GetRecordList())
        {
            int carNo = info.GetPropTable(303);
            int carLv = info.GetPropTable(324);
            int clanAuthority = info.GetPropTable(15110);
            int playerLv = info.GetPropTable(313);
            int raceTime = info.GetPropTable(361);
            // trackNo is reused for each record's own track thumbnail, which is safe because the
            // panel's track info has already been set.
            trackNo = info.GetPropTable(308);
            long playerNo = info.GetPlayerNo();
            string nickName = info.GetTextTable(403);
            string countryCode = info.GetTextTable(356);
            UnityEngine.GameObject goRecord = NGUITools.AddChild(this.trGrid.gameObject, this.prefRecordItem);
            goRecord.name = count.ToString();
            ++count;
            UnityEngine.Transform trRecord = goRecord.transform;
            // Only the local player's row is highlighted and supplies myRaceTime; every other row
            // is dimmed. If no row matches, the time shown at the bottom comes from 0.
            if (AuthConnector.playerID == playerNo)
            {
                myRaceTime = info.GetPropTable(361);
                trRecord.FindChild("Left/RaceTime").GetComponent<UILabel>().color = this.colorActiveYellow;
                trRecord.FindChild("Left/Rank/Label").GetComponent<UILabel>().color = UnityEngine.Color.white;
                trRecord.FindChild("Left/Name").GetComponent<UILabel>().color = UnityEngine.Color.white;
            }
            else
            {
                trRecord.FindChild("Dim").gameObject.SetActive(true);
            }
            trRecord.FindChild("Left/RaceTime").GetComponent<UILabel>().text = Common.Util.RaceTimeToString(raceTime);
            // Counts only rows with a race time. The count is shown against the member count, e.g.
            // 7 and 20 give "7/20".
            if (!Common.Util.IsEmptyRaceTime(raceTime))
            {
                ++entryCount;
            }
            trRecord.FindChild("Left/Name").GetComponent<UILabel>().text = nickName;
            trRecord.FindChild("Left/Authority/Label").GetComponent<UILabel>().text = this.clanMgr.GetClanAuthorityString(clanAuthority);
            string authSpriteName = this.clanMgr.GetClanAuthoritySpriteName(clanAuthority);
            trRecord.FindChild("Left/Authority").GetComponent<UISprite>().spriteName = authSpriteName;
            trRecord.FindChild("Car/Lv").GetComponent<UILabel>().text = carLv.ToString();
            trRecord.FindChild("Left/Rank/Label").GetComponent<UILabel>().text = playerLv.ToString();
            UISprite spriteCarGrade = trRecord.FindChild("Car/Grade").GetComponent<UISprite>();
            // Integer division takes the thousands digit, e.g. car 3105 gives grade 3 and the
            // sprite "cup_list_car_c2".
            int carGrade = carNo / 1000;
            spriteCarGrade.spriteName = "cup_list_car_c" + (carGrade - 1).ToString();
            UITexture flagTexture = trRecord.FindChild("Left/Flag").GetComponent<UITexture>();
            UITexture carIconTexture = trRecord.FindChild("Car/CarIcon").GetComponent<UITexture>();
            UITexture trackTexture = trRecord.FindChild("Right/TrackThumb").GetComponent<UITexture>();
            // The three textures of each row load one after another, and each yield waits, so the
            // whole list fills before the panels below are shown.
            yield return base.StartCoroutine(AssetBundleManager.instance.LoadTexture("PartsCar", "parts_car_" + carNo.ToString(), delegate(UnityEngine.Texture2D texture)
            {
                if (carIconTexture != null)
                {
                    // The row's detail trigger gets the car number and level, narrowed to short.
                    carIconTexture.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>().carLv = (short)carLv;
                    carIconTexture.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>().carNo = (short)carNo;
                    carIconTexture.material = new UnityEngine.Material(UnityEngine.Shader.Find("Unlit/Transparent Colored"));
                    carIconTexture.mainTexture = texture;
                    carIconTexture.gameObject.SetActive(true);
                }
            }));
            yield return base.StartCoroutine(AssetBundleManager.instance.LoadTexture("NationalFlag", countryCode, delegate(UnityEngine.Texture2D texture)
            {
                flagTexture.material = new UnityEngine.Material(UnityEngine.Shader.Find("Unlit/Transparent Colored"));
                flagTexture.mainTexture = texture;
                flagTexture.gameObject.SetActive(true);
            }));
            yield return base.StartCoroutine(AssetBundleManager.instance.LoadTexture("TrackThumbnail", "league_stage_" + trackNo.ToString() + "_s", delegate(UnityEngine.Texture2D texture)
            {
                if (trackTexture != null)
                {
                    trackTexture.material = new UnityEngine.Material(UnityEngine.Shader.Find("Unlit/Transparent Colored"));
                    trackTexture.mainTexture = texture;
                    trackTexture.gameObject.SetActive(true);
                }
            }));
        }
        this.trEntryCount.FindChild("Value/Label").GetComponent<UILabel>().text = entryCount.ToString() + "/" + this.clanMgr.mClanMemberCount.ToString();
        this.trPanel.FindChild("Racetime").GetComponent<UILabel>().text = Common.Util.RaceTimeToString(myRaceTime);
        // Waits a frame before showing the scroll view and calling Reposition, then another frame
        // before the panels appear, so the newly added rows are laid out first.
        yield return new UnityEngine.WaitForEndOfFrame();
        this.goScroll.SetActive(true);
        this.trGrid.GetComponent<UIGrid>().Reposition();
        yield return new UnityEngine.WaitForEndOfFrame();
        this.trPanelBack.gameObject.SetActive(true);
        this.trPanel.gameObject.SetActive(true);
        yield break;
    }

    /// <summary>
    /// Runs after every record request, including retries from OnOkBtn; the back key handler is
    /// removed before it is added, so only one stays attached.
    /// </summary>
    public void OnClanMatchRecordList(int result)
    {
        // The top panel is shown for both outcomes, so an error popup appears over it.
        this.trPanelTop.gameObject.SetActive(true);
        if (result == 1)
        {
            base.StartCoroutine(this.SetMatchItem());
        }
        else
        {
            this.ShowErrorResult(result);
        }
        // Clicks are allowed right away, even while SetMatchItem is still loading rows.
        this.enableClick = true;
        LoadMenuManager.instance.DestroyBeforeMenu(this.atlasClan.name);
        BackKeyEventHandler.instance.onBackKeyEvent -= this.BackEvent;
        BackKeyEventHandler.instance.onBackKeyEvent += this.BackEvent;
    }

    private void BackEvent()
    {
        this.OnBack();
    }

    private void RemovePopupDelegate()
    {
        this.popupUIManager.pushSinglePopupBtn -= this.OnOkBtn;
        this.popupUIManager.pushPopupCloseBtn -= this.OnOkBtn;
    }

    /// <summary>
    /// Result 23521, like the phase-change error, gives popup type 37 and a return to the Clanner
    /// panel; other unlisted codes give type 0.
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
        else if (resultCode == 23521)
        {
            message = Localization.Localize("CLAN_CLANBATTLE_PHASECHANGE1");
            popupType = 37;
        }
        else
        {
            message = string.Format(Localization.Localize("ERROR_CODE"), resultCode);
        }
        // Each error replaces the handlers, so OnOkBtn is called once per press. They are
        // removed on a panel change.
        this.RemovePopupDelegate();
        this.popupUIManager.pushSinglePopupBtn += this.OnOkBtn;
        this.popupUIManager.pushPopupCloseBtn += this.OnOkBtn;
        this.popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), popupType);
    }

    /// <summary>
    /// Type 38 loads Main and type 37 loads Clanner. Any other type sends the record request again,
    /// and its answer comes back to OnClanMatchRecordList.
    /// </summary>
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
            this.clanMgr.RequestPlayerClanMatchRecord(new System.Action<int>(this.OnClanMatchRecordList));
        }
    }
}
