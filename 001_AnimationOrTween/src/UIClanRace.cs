/*
 * Builds and runs a clan-battle screen with an attack tab and a defence tab, each filled from data
 * held by the shared ClanManager singleton. Start waits for the clan atlas to load and then runs
 * Start2. Start2 either shows the unavailable-player view or opens one tab. Opening a tab hides
 * the old rows, sends a match request, and in its callback either builds the rows in a coroutine
 * or shows an error popup whose OK button retries the same request. The enableClick flag blocks
 * clicks from the moment an action starts until the rows are built or an error is shown. Clicking
 * a race row copies the chosen race into ClanManager, sets static GameManager state and loads the
 * garage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tellalix.protocol;

public class UIClanRace : MonoBehaviour {
  /// <summary>
  /// Shared singleton cache, set in Start2; every tab builder and click handler reads its lists and
  /// writes the player's choice back into it.
  /// </summary>
  private ClanManager     	clanMgr;
	public GameObject       prefAttackItem;
	public GameObject       prefDefenceItem;
  public Transform        trAttackRaceInfo;
  public Transform        trDefenceRaceInfo;
  public Transform        trDefenceRaceList;
  public Transform        trPanel;
  public Transform        trPanelTop;
  public Transform        trPanelBack;
  /// <summary>
  /// Parent of the defence rows, found under goScroll in Start2; it stays null in the
  /// unavailable-player branch, where no tab is ever built.
  /// </summary>
  private Transform				trGrid;
  public GameObject       goScroll;
  /// <summary>
  /// Stays false while an action is running, from the first click until the rows are built, an
  /// error is shown, or the next screen loads. Every click handler returns at once while it is
  /// false, so a double tap cannot start two requests or two screen loads.
  /// </summary>
  private bool            enableClick;
  /// <summary>
  /// Records which tab was last requested, so that the generic error popup's OK button (OnOkBtn)
  /// retries that same request.
  /// </summary>
  private bool            isRequestAttack;
  private PopupUIManager  popupUIManager;
  public  UIAtlas			    atlasClan;
  /// <summary>
  /// Set after the defence scroll region has been rescaled by the panel scale; it stops a second
  /// rescale when the defence tab is opened again.
  /// </summary>
  private bool			      initScrollRegion;

	private void Start () {
		// Start2 is handed over as the completion callback, so no UI work runs until the clan
		// atlas has been loaded.
		StartCoroutine (UIClanAtlasLoader.instance.LoadAtlas(Start2, atlasClan));
	}
	private void Start2 () {
    clanMgr = ClanManager.instance;

    UIPanel panel = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
    popupUIManager = panel.GetComponent<PopupUIManager>();

    // A value of zero takes the branch that shows only the UnavailablePlayer message and hides the
    // info, defence, timer and tab widgets; no match request is sent and no back-key handler is
    // added there.
    if (clanMgr.mClanEntryPlayer == 0) {
      trPanel.Find("UnavailablePlayer").gameObject.SetActive(true);
      trPanel.Find("ClanInfo").gameObject.SetActive(false);
      trPanel.Find("DefenceRaceInfo").gameObject.SetActive(false);
      trPanel.Find("RemainTime").gameObject.SetActive(false);
      trPanel.Find("Tab").gameObject.SetActive(false);

      trPanelTop.gameObject.SetActive(true);
      trPanel.gameObject.SetActive(true);
      trPanelBack.gameObject.SetActive(true);
      // Clicks are enabled here only after the panels are shown, so the visible controls can be
      // used.
      enableClick = true;
			LoadMenuManager.instance.DestroyBeforeMenu(atlasClan.name);
    } else {
			trGrid = goScroll.transform.Find("UIGrid");

      // The expire time is turned into whole seconds since the Unix epoch for the sand-glass
      // clock. DateTime.Subtract ignores Kind, so mExpireTime is read as if it were UTC. The cast
      // to int wraps in unchecked code for values past int.MaxValue.
      System.DateTime expDate = clanMgr.mExpireTime.AddDays(0);
      long calTime = (long)expDate.Subtract(new System.DateTime(1970, 1, 1,0,0,0,System.DateTimeKind.Utc)).TotalSeconds;
      StartCoroutine(trPanel.Find("RemainTime/SandGlass").GetComponent<SendClockManager>().StartSendClockAnimation((int)calTime));

      // This must come before OnDefence or OnAttack, because both return at once while enableClick
      // is false; without it neither tab would be requested.
      enableClick = true;
			LoadMenuManager.instance.DestroyBeforeMenu(atlasClan.name);

      // Picks the tab to reopen after returning from a race. SelectRaceCar stores the race mode in
      // the static GameManager.raceMode, so a defence race brings the player back to the defence
      // tab. Any other state falls through to the attack tab.
      if (GameManager.isPlayClanMatchDefence || GameManager.raceMode == GameManager.RaceMode.RACE_CLAN_MATCH_DEFENCE) {
        OnDefence();
        // The one-shot flags are cleared after use, so a later visit is driven only by raceMode.
        GameManager.isPlayClanMatchDefence = false;
      } else if (GameManager.isPlayClanMatchAttack || GameManager.raceMode == GameManager.RaceMode.RACE_CLAN_MATCH_ATTACK) {
        OnAttack();
        GameManager.isPlayClanMatchAttack = false;
      } else {
        OnAttack();
      }
      // The back-key subscription is removed again in LoadPanel before any screen change, so the
      // handler is not left pointing at this screen.
      BackKeyEventHandler.instance.onBackKeyEvent += new BackKeyEventHandler.OnBackKeyEvent(BackEvent);
    }
  }

  private void BackEvent(){
    OnBack ();
  }

  private void RemovePopupDelegate () {
    // Removing a handler that was never added is a no-op for C# events, so this is safe to call
    // before every add and on every exit path.
    popupUIManager.pushSinglePopupBtn -= OnOkBtn;
    popupUIManager.pushPopupCloseBtn  -= OnOkBtn;
  }

  /// <summary>
  /// Turns a failed request's result code into a single-button popup. The two special codes get
  /// their own message and a popupType tag (38 for the ban code, 37 for the phase-change code).
  /// OnOkBtn uses that tag to leave the screen. Every other code gets a formatted code message with
  /// popupType 0, which means retry.
  /// </summary>
  public void ShowErrorResult(int resultCode) {
    string title    = Localization.Localize("ERROR_POPUP_TITLE");
    string desc     = string.Empty;
    int popupType   = 0;

    if (resultCode ==  (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_BAN) {
      desc            = Localization.Localize("CLAN_BAN_POPUP_DESC");
      popupType       = 38;
    } else if (resultCode == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_MATCH_PHASE_CHANGE) {
      desc            = Localization.Localize("CLAN_CLANBATTLE_PHASECHANGE2");
      popupType       = 37;
    } else {
      // The format string takes the numeric result code as its first argument.
      desc            = string.Format(Localization.Localize("ERROR_CODE"), resultCode);
    }

    // Both the OK and the close button retry or navigate. Any earlier handlers are removed
    // before adding, so each error leaves a single subscription per button.
    RemovePopupDelegate ();
    popupUIManager.pushSinglePopupBtn += OnOkBtn;
    popupUIManager.pushPopupCloseBtn  += OnOkBtn;
    popupUIManager.OpenSinglePopup(title, desc, Localization.Localize("OK"), popupType);
  }

  /// <summary>
  /// Receives the popupType the popup was opened with. 38 returns to the main menu and 37 returns
  /// to the clan screen. Any other value resends the last request according to isRequestAttack, and
  /// that request's callback shows a new popup again if it still fails.
  /// </summary>
  public void OnOkBtn (int popupType) {
    if (popupType == 38) {
     StartCoroutine(LoadPanel("UIMain", "Main"));
    } else if (popupType == 37) {
     StartCoroutine(LoadPanel("UIClan", "Clanner"));
    } else {
      if (isRequestAttack) {
        clanMgr.RequestClanAttackMatch(OnRequestAttack);
      } else {
        clanMgr.RequestClanDefenceMatch(OnRequestDefence);
      }
    }
  }

  /// <summary>
  /// Clears the previous defence rows and hides their scroll view before requesting attack data.
  /// enableClick stays false until SetAttackInfo finishes or OnRequestAttack shows an error.
  /// </summary>
  public void OnAttack() {
    if (enableClick == false) return;
    enableClick = false;

    goScroll.SetActive(false);
    // Only the defence grid is cleared here; the old attack rows are destroyed by SetAttackInfo
    // itself.
    clanMgr.RemoveChildren(trGrid);

    isRequestAttack = true;
    clanMgr.RequestClanAttackMatch(OnRequestAttack);
  }

  /// <summary>
  /// Mirror of OnAttack for the defence tab. Setting isRequestAttack to false makes a popup retry
  /// send the defence request.
  /// </summary>
  public void OnDefence() {
    if (enableClick == false) return;
    enableClick = false;

    goScroll.SetActive(false);
    clanMgr.RemoveChildren(trGrid);

    isRequestAttack  = false;
    clanMgr.RequestClanDefenceMatch(OnRequestDefence);
  }

  /// <summary>
  /// Coroutine that rebuilds the attack rows from mMatchAttackList, one prefab instance per entry,
  /// in list order. Each row is named by its list index because ChangeGoButton parses that name
  /// back into an index. The loop yields on each texture load, so rows fill in one after another,
  /// and enableClick is set back to true only after the last row.
  /// </summary>
  private IEnumerator SetAttackInfo() {
    trDefenceRaceInfo.gameObject.SetActive(false);
    // Both sections stay hidden while rows are rebuilt; only the attack section is shown again at
    // the end.
    trAttackRaceInfo.gameObject.SetActive(false);

    //나의 클랜 정보
    int   myClanGrade       = clanMgr.mMyAttackClanInfo.GetPropTable(15105);
    int   myClanMatchPoint  = clanMgr.mMyAttackClanInfo.GetPropTable(15126);
    string mlyClanName      = clanMgr.mMyAttackClanInfo.GetTextTable(15107);
    UILabel labelMyClanName = trPanel.Find("ClanInfo/MyClan/Name").GetComponent<UILabel>();
    UILabel labelMyScore    = trPanel.Find("ClanInfo/MyClan/Point").GetComponent<UILabel>();
    labelMyClanName.text    = mlyClanName;
    labelMyScore.text       = myClanMatchPoint.ToString();

    //상대 클랜 정보
    int   enemyClanGrade        = clanMgr.mEnemyAttackClanInfo.GetPropTable(15105);
    int   enemyClanMatchPoint   = clanMgr.mEnemyAttackClanInfo.GetPropTable(15126);
    string enemyClanName        = clanMgr.mEnemyAttackClanInfo.GetTextTable(15107);
    UILabel labelEnemyClanName  = trPanel.Find("ClanInfo/EnemyClan/Name").GetComponent<UILabel>();
    UILabel labelEnemyScore     = trPanel.Find("ClanInfo/EnemyClan/Point").GetComponent<UILabel>();
    labelEnemyClanName.text     = enemyClanName;
    labelEnemyScore.text        = enemyClanMatchPoint.ToString();

    // Rows are placed by hand from y = 80 downward in steps of 100, so three entries sit at 80,
    // -20 and -120.
    int attackItemOffsetY       = 80;
    // Lets unplayed rows (result 0) get a Go button only until one of them has exactly 3 remaining
    // chances. With results 0 (3 chances), 0, 0, only the first row gets Go and the next two show
    // the unknown placeholders. If the first has 2 chances, the second unplayed row gets Go as
    // well.
    bool enableGo               = true;
    int raceNum                 = 0;

		// Destroy takes effect at the end of the frame, so the old rows still exist briefly beside
		// the new ones, but they are no longer under trAttackRaceInfo's control once gone.
		foreach( Transform tr in trAttackRaceInfo)
		{
			Destroy(tr.gameObject);
		}

    foreach(clan_match_attack_info matchAttackInfo in clanMgr.mMatchAttackList.GetInfoList()) {
      int     carNo                 = matchAttackInfo.GetPropTable(303);
      int     carLv                 = matchAttackInfo.GetPropTable(324);
      int     raceTime              = matchAttackInfo.GetPropTable(361);
      int     clanMatchPoint        = matchAttackInfo.GetPropTable(15126);
      int     clanMatchResult       = matchAttackInfo.GetPropTable(15125);
      int     trackUniqueNo         = matchAttackInfo.GetPropTable(411);
      int     remainChance          = matchAttackInfo.GetPropTable(533);
      uint    high                  = (uint)matchAttackInfo.GetPropTable(213);
      uint    low                   = (uint)matchAttackInfo.GetPropTable(212);
      // Joins two 32-bit halves into one 64-bit number. The uint casts keep the bit pattern, so
      // negative ints do not sign-extend into the high word. For example, high 1 and low 5 give
      // 4294967301.
      long    playerNo              = ((long)high << 32) | low;
      string  nickName              = matchAttackInfo.GetTextTable(403);
      string  countryCode           = matchAttackInfo.GetTextTable(356);
      var  raceInfo                 = matchAttackInfo.GetRaceInfo();

      int   trackNo                 = raceInfo.GetPropTable(308);
      int   weather                 = raceInfo.GetPropTable(182);
      int   direction               = raceInfo.GetPropTable(191);
      int   road                    = raceInfo.GetPropTable(476);
      int   lap                     = raceInfo.GetPropTable(357);
      int   hurdle                  = raceInfo.GetPropTable(477);
      int   rewardCoin              = raceInfo.GetPropTable(372);

			GameObject goAttackItem = NGUITools.AddChild (trAttackRaceInfo.gameObject, prefAttackItem);
			Transform trAttackItem = goAttackItem.transform;

			// The row name is its list index; ChangeGoButton reads it back with int.Parse, so the
			// name and raceNum must stay in step with the list order.
			trAttackItem.name = raceNum.ToString();
			raceNum++;

		  trAttackItem.localPosition = new Vector3 (0, attackItemOffsetY, 0);

		  attackItemOffsetY -= 100;

				UITexture flagTexture           = trAttackItem.Find("Left/Flag").GetComponent<UITexture>();
        UITexture carIconTexture        = trAttackItem.Find("Car/CarIcon").GetComponent<UITexture>();
        UITexture thumbTexture          = trAttackItem.Find("Mid/Thumb").GetComponent<UITexture>();

        bool showEnemy = false;

        // Results 1 and 3 are shown as a win. Result 2 shows Go while chances remain and a loss
        // once they run out. Result 0 is handled by enableGo. Any other value leaves showEnemy
        // false, so the row gets the unknown placeholders and no button.
        if (clanMatchResult == 0) {
          //첫 도전일 경우
          if (enableGo) {
            if (remainChance == 3) enableGo = false;
            showEnemy       = true;
            Transform trGo  = trAttackItem.Find("Go");
            trGo.gameObject.SetActive(true);

            // Adds a collider, press colour, click sound and a UIButtonMessage that calls
            // OnAttackRaceClick on this object with the pressed Go button; that handler then uses
            // the button's parent row name.
            NGUITools.AddWidgetCollider (trGo.gameObject, true);
            UIButtonMessage   msg       = NGUITools.AddMissingComponent<UIButtonMessage> (trGo.gameObject);
            UIButtonColor     btnColor  = NGUITools.AddMissingComponent<UIButtonColor>   (trGo.gameObject);
            btnColor.pressed            = Color.gray;
            WrtSoundEffect.UISoundEffectPlayer sePlayer = NGUITools.AddMissingComponent<WrtSoundEffect.UISoundEffectPlayer>   (trGo.gameObject);
            sePlayer.effectName = WrtSoundEffect.EffectName.BASIC;
            msg.target                  = gameObject;
            msg.functionName            = "OnAttackRaceClick";
          } else {
            showEnemy = false;
            trAttackItem.Find("Go").gameObject.SetActive(false);
          }
        } else if (clanMatchResult == 1 || clanMatchResult == 3) {
					trAttackItem.Find("Result/Label").GetComponent<UILabel> ().text = GetMatchResult (clanMatchResult, true);
          trAttackItem.Find("Result/Sprite").GetComponent<UISprite>().spriteName   = "add_clan_icon_won";
          trAttackItem.Find("Result").GetComponent<UISprite>().spriteName = "add_clan_btn_won";
          trAttackItem.Find("Result").gameObject.SetActive(true);
          showEnemy = true;
        } else if (clanMatchResult == 2) {
          if (0 < remainChance) {
            Transform trGo  = trAttackItem.Find("Go");
            trGo.gameObject.SetActive(true);

            NGUITools.AddWidgetCollider (trGo.gameObject, true);
            UIButtonMessage   msg       = NGUITools.AddMissingComponent<UIButtonMessage> (trGo.gameObject);
            UIButtonColor     btnColor  = NGUITools.AddMissingComponent<UIButtonColor>   (trGo.gameObject);
            btnColor.pressed            = Color.gray;
            WrtSoundEffect.UISoundEffectPlayer sePlayer = NGUITools.AddMissingComponent<WrtSoundEffect.UISoundEffectPlayer>   (trGo.gameObject);
            sePlayer.effectName = WrtSoundEffect.EffectName.BASIC;
            msg.target                  = gameObject;
            msg.functionName            = "OnAttackRaceClick";
          } else {
            trAttackItem.Find("Result/Label").GetComponent<UILabel> ().text = GetMatchResult (clanMatchResult, true);
            trAttackItem.Find("Result/Sprite").GetComponent<UISprite>().spriteName = "add_clan_icon_lost";
            trAttackItem.Find("Result").GetComponent<UISprite>().spriteName = "add_clan_btn_lost";
            trAttackItem.Find("Result").gameObject.SetActive(true);
          }

          // A lost row still shows the opponent's details, whether or not a retry is available.
          showEnemy = true;
        }

        trAttackItem.Find("RemainCount/Count").GetComponent<UILabel>().text = remainChance.ToString();

        if (0 < remainChance) {
          // Turns on CountSprite1 up to CountSprite<remainChance>. A count larger than the
          // prefab's sprites skips the missing ones through the null check, and zero or a negative
          // count turns none on.
          for (int i = 1; i <= remainChance; i++) {
            Transform trCount = trAttackItem.Find("RemainCount/CountSprite"+i);
            if (trCount != null) {
              trCount.gameObject.SetActive(true);
            }
          }
        }

        trAttackItem.Find("RemainCount").gameObject.SetActive(true);
        // Points appear only when positive. Won rows (1 or 3) tint the label with a colour whose
        // 0-255 channels are scaled to Unity's 0-1 range.
        if (0 < clanMatchPoint) {
          trAttackItem.Find("Point").GetComponent<UILabel>().text = "+"+clanMatchPoint.ToString();
          if (clanMatchResult == 1 || clanMatchResult == 3)
            trAttackItem.Find("Point").GetComponent<UILabel>().color = new Color(255/255f, 204/255f, 90/255f);
          trAttackItem.Find("Point").gameObject.SetActive(true);
        }

        if (showEnemy) {
					// Integer division picks the grade sprite. Car 3105 gives grade 3, which is
					// drawn with "cup_list_car_c2".
					int carGrade = carNo / 1000;
		      trAttackItem.Find("Left/Name").GetComponent<UILabel>().text = nickName;
		      trAttackItem.Find("Car/Lv").GetComponent<UILabel>().text = carLv.ToString ();
		      trAttackItem.Find("Car/Grade").GetComponent<UISprite>().spriteName = "cup_list_car_c" + (carGrade - 1).ToString ();

	        trAttackItem.Find("Left/Name").gameObject.SetActive(true);
	        trAttackItem.Find("Car/Lv").gameObject.SetActive(true);
	        trAttackItem.Find("Car/Grade").gameObject.SetActive(true);

          UISprite spriteRoad1 = trAttackItem.Find("Mid/Road1").GetComponent<UISprite>();
          UISprite spriteRoad2 = trAttackItem.Find("Mid/Road2").GetComponent<UISprite>();
          // Roads 1 and 2 put a weather-dependent sprite in Road1 and a fixed sprite in Road2,
          // while road 3 picks both from the weather. A weather other than 1 or 2 clears the
          // sprite names, and a road value outside 1-3 leaves both road sprites untouched and
          // inactive.
          if (road == 1) {
            if (weather == 1) {
              spriteRoad1.spriteName = "comm_trac_m_info3";
            } else if (weather == 2) {
              spriteRoad1.spriteName = "comm_trac_m_info1";
            } else {
              spriteRoad1.spriteName = string.Empty;
            }
            spriteRoad1.gameObject.SetActive(true);
            spriteRoad2.spriteName = "comm_trac_m_info6";
            spriteRoad2.gameObject.SetActive(true);
          } else if (road == 2) {
            if (weather == 1) {
              spriteRoad1.spriteName = "comm_trac_m_info2";
            } else if (weather == 2) {
              spriteRoad1.spriteName = "comm_trac_m_info0";
            } else {
              spriteRoad1.spriteName = string.Empty;
            }
            spriteRoad1.gameObject.SetActive(true);
            spriteRoad2.spriteName = "comm_trac_m_info6";
            spriteRoad2.gameObject.SetActive(true);
          } else if (road == 3) {
            if (weather == 1) {
              spriteRoad1.spriteName = "comm_trac_m_info3";
              spriteRoad2.spriteName = "comm_trac_m_info2";
            } else if (weather == 2) {
              spriteRoad1.spriteName = "comm_trac_m_info1";
              spriteRoad2.spriteName = "comm_trac_m_info0";
            } else {
              spriteRoad1.spriteName = string.Empty;
              spriteRoad2.spriteName = string.Empty;
            }
            spriteRoad2.gameObject.SetActive(true);
            spriteRoad1.gameObject.SetActive(true);
          }

          // Each texture load is awaited before the next one starts, so a row's icon, flag and
          // thumbnail arrive in turn before the next row is built. The lambdas capture locals
          // declared inside this loop pass, so each callback writes to its own row.
          yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("PartsCar", "parts_car_"+carNo.ToString(), (texture) => {
            if (carIconTexture != null) {
              carIconTexture.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>().carLv = (short)carLv;
              carIconTexture.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>().carNo = (short)carNo;
              carIconTexture.material = new Material (Shader.Find ("Unlit/Transparent Colored"));
              carIconTexture.mainTexture = texture;
              carIconTexture.gameObject.SetActive(true);
            }
          }));

          yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("NationalFlag", countryCode, (texture) => {
            flagTexture.material = new Material (Shader.Find ("Unlit/Transparent Colored"));
            flagTexture.mainTexture = texture;
            flagTexture.gameObject.SetActive(true);
          }));

          yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("TrackThumbnail", "league_stage_"+trackNo.ToString()+"_s", (texture) => {
            if (thumbTexture != null) {
              thumbTexture.material = new Material (Shader.Find ("Unlit/Transparent Colored"));
              thumbTexture.mainTexture = texture;
              thumbTexture.gameObject.SetActive(true);
            }
          }));
        } else {
          trAttackItem.Find("Car/Unknown").gameObject.SetActive(true);
          trAttackItem.Find("Left/Unknown").gameObject.SetActive(true);
          trAttackItem.Find("Mid/UnknownThumb").gameObject.SetActive(true);
          trAttackItem.Find("Mid/UnknownRoad1").gameObject.SetActive(true);
          trAttackItem.Find("Mid/UnknownRoad2").gameObject.SetActive(true);
        }
    }

    // The section is shown and clicks are allowed only after every row and its textures are done.
    trAttackRaceInfo.gameObject.SetActive(true);
    enableClick = true;
  }

  /// <summary>
  /// Callback for the attack request. The timer labels, red tab sprite and panels are set even on
  /// failure, so the error popup has the screen behind it. A result of 1 starts building rows;
  /// anything else opens the error popup and re-enables clicks so another tab or the back button
  /// can be used.
  /// </summary>
  public void OnRequestAttack(int result) {
    trPanel.Find("RemainTime/Sprite/Hour").GetComponent<UILabel>().text = clanMgr.mRemainHour;
    trPanel.Find("RemainTime/Sprite/Min").GetComponent<UILabel>().text = clanMgr.mRemainMinute;

    trPanel.Find("Tab/Sprite").GetComponent<UISprite>().spriteName     = "cn_battle_red";

    trPanelTop.gameObject.SetActive(true);
    trPanelBack.gameObject.SetActive(true);
    trPanel.gameObject.SetActive(true);

    if (result == 1) {
      StartCoroutine(SetAttackInfo());
    } else {
      ShowErrorResult(result);
      enableClick = true;
    }
  }

  /// <summary>
  /// Receives the Go button; its parent is the row, whose name holds the list index used by
  /// ChangeGoButton.
  /// </summary>
  public void OnAttackRaceClick(GameObject go) {
    if (!enableClick)
      return;
    enableClick = false;

    StartCoroutine(ChangeGoButton(go.transform.parent.gameObject));
  }

  /// <summary>
  /// Copies the chosen attack entry's index and its values into ClanManager, then hands over to
  /// SelectRaceCar. int.Parse throws if the row name is not a plain integer, which would leave
  /// enableClick false.
  /// </summary>
  private IEnumerator ChangeGoButton(GameObject go) {
    clanMgr.mSelectAttackRaceNo     = int.Parse(go.name);
    clanMgr.mSelectTrackUniqueNo    = clanMgr.mMatchAttackList.GetInfoList(int.Parse(go.name)).GetPropTable(411);
    clanMgr.mSelectUniqueNo         = clanMgr.mMatchAttackList.GetInfoList(int.Parse(go.name)).GetPropTable(412);
    clanMgr.mMatchRaceInfo          = clanMgr.mMatchAttackList.GetInfoList(int.Parse(go.name)).GetRaceInfo();

    SelectRaceCar(GameManager.RaceMode.RACE_CLAN_MATCH_ATTACK);

    yield break;
  }

  /// <summary>
  /// Unlike the attack handler, the object passed here is the revenge button itself, which
  /// SetDefenceInfo renamed to the row's index.
  /// </summary>
  public void OnRevengeRaceClick(GameObject go) {
    if (!enableClick)
      return;
    enableClick = false;

    StartCoroutine(ChangeRevengeButton(go));
  }

  /// <summary>
  /// The track and race info for a revenge come from the single defence race held in ClanManager,
  /// not from the chosen entry; only the unique number is read per entry.
  /// </summary>
  private IEnumerator ChangeRevengeButton(GameObject go) {
    clanMgr.mSelectDefenceRaceNo    = int.Parse(go.name);
    clanMgr.mSelectTrackUniqueNo    = clanMgr.mDefenceTrackUniqueNo;
    clanMgr.mSelectUniqueNo         = clanMgr.mMatchDefenceList.GetInfoList(int.Parse(go.name)).GetPropTable(412);
    clanMgr.mMatchRaceInfo          = clanMgr.mDefenceRaceInfo;

    SelectRaceCar(GameManager.RaceMode.RACE_CLAN_MATCH_DEFENCE);

    yield break;
  }

  /// <summary>
  /// Sets the static GameManager state that the garage uses and that Start2 reads on return to
  /// reopen this tab, then leaves through LoadPanel.
  /// </summary>
  public void SelectRaceCar(GameManager.RaceMode raceMode) {
		GameManager.defaultPath = GameManager.DefaultPath.DEFAULT_PATH_MAIN;
    GameManager.raceMode    = raceMode;
    GameManager.isGarageMode= false;

		StartCoroutine(LoadPanel("UIDualGarage", "DualGarage"));
  }

  /// <summary>
  /// Maps a match result to a label. Result 3 means a win on attack but a loss on defence, and any
  /// value outside 0-3 returns an empty string.
  /// </summary>
  public string GetMatchResult(int matchResult, bool attack) {
    if(matchResult  == 0) {
      return Localization.Localize("CLAN_NOTHISTORY");
    } else if(matchResult == 1) {
      return Localization.Localize("CLAN_WINNING");
    } else if(matchResult == 2) {
      return Localization.Localize("CLAN_LOSING");
    } else if(matchResult == 3) {
      if (attack) {
        return Localization.Localize("CLAN_WINNING");
      } else {
        return Localization.Localize("CLAN_LOSING");
      }
    }

    return string.Empty;
  }

  /// <summary>
  /// Coroutine that fills the defence header (the defending car, track, lap count and road sprites)
  /// from ClanManager's defence fields, then builds one row per entry of mMatchDefenceList in the
  /// scroll grid. Rows are named by index for ChangeRevengeButton, and clicks are enabled only
  /// after the grid is laid out.
  /// </summary>
  private IEnumerator SetDefenceInfo() {
    trAttackRaceInfo.gameObject.SetActive(false);
    trDefenceRaceInfo.gameObject.SetActive(false);

    //나의 클랜 정보
    int   myClanGrade       = clanMgr.mMyDefenceClanInfo.GetPropTable(15105);
    int   myClanMatchPoint  = clanMgr.mMyDefenceClanInfo.GetPropTable(15126);
    string myClanName      = clanMgr.mMyDefenceClanInfo.GetTextTable(15107);
    UILabel labelMyClanName = trPanel.Find("ClanInfo/MyClan/Name").GetComponent<UILabel>();
    UILabel labelMyScore    = trPanel.Find("ClanInfo/MyClan/Point").GetComponent<UILabel>();
    labelMyClanName.text    = myClanName;
    labelMyScore.text       = myClanMatchPoint.ToString();

    //상대 클랜 정보
    int   enemyClanGrade        = clanMgr.mEnemyDefenceClanInfo.GetPropTable(15105);
    int   enemyClanMatchPoint   = clanMgr.mEnemyDefenceClanInfo.GetPropTable(15126);
    string enemyClanName        = clanMgr.mEnemyDefenceClanInfo.GetTextTable(15107);
    UILabel labelEnemyClanName  = trPanel.Find("ClanInfo/EnemyClan/Name").GetComponent<UILabel>();
    UILabel labelEnemyScore     = trPanel.Find("ClanInfo/EnemyClan/Point").GetComponent<UILabel>();
    labelEnemyClanName.text     = enemyClanName;
    labelEnemyScore.text        = enemyClanMatchPoint.ToString();

    Transform trCarIcon = trDefenceRaceInfo.Find("Car/CarIcon");
    Transform trCarName = trDefenceRaceInfo.Find("Car/Name");
    Transform trLv      = trDefenceRaceInfo.Find("Car/Lv");
    Transform trRaceTime= trDefenceRaceInfo.Find("RaceTime");
    Transform trCarGrade= trDefenceRaceInfo.Find("Car/Grade");
    UITexture carIconTexture = trCarIcon.GetComponent<UITexture>();

    // Waits for the car icon before the name, level and grade labels are filled, so those labels
    // appear after the texture arrives.
    yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("PartsCar", "parts_car_"+clanMgr.mDefenceCarNo.ToString(), (texture) => {
      if (carIconTexture != null) {
        carIconTexture.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>().carLv = (short)clanMgr.mDefenceCarLv;
        carIconTexture.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>().carNo = (short)clanMgr.mDefenceCarNo;
        carIconTexture.material = new Material (Shader.Find ("Unlit/Transparent Colored"));
        carIconTexture.mainTexture = texture;
        carIconTexture.gameObject.SetActive(true);
      }
    }));

    trCarName.GetComponent<UILabel>().text = Localization.Localize(GarageDataManager.GetCarName((short)clanMgr.mDefenceCarNo));
    trLv.GetComponent<UILabel>().text = clanMgr.mDefenceCarLv.ToString();
    int carGrade = clanMgr.mDefenceCarNo / 1000;
    trCarGrade.GetComponent<UISprite>().spriteName = "cup_list_car_c" + (carGrade - 1).ToString();
    trRaceTime.GetComponent<UILabel>().text = Common.Util.RaceTimeToString(clanMgr.mDefenceRaceTime);

    var raceInfo = clanMgr.mDefenceRaceInfo;

    int   trackUniqueNo = raceInfo.GetPropTable(411);
    int   trackNo       = raceInfo.GetPropTable(308);
    int   weather       = raceInfo.GetPropTable(182);
    int   direction     = raceInfo.GetPropTable(191);
    int   road          = raceInfo.GetPropTable(476);
    int   lap           = raceInfo.GetPropTable(357);
    int   hurdle        = raceInfo.GetPropTable(477);
    int   rewardCoin    = raceInfo.GetPropTable(372);

    Transform trLap        = trDefenceRaceInfo.Find("Track/LapCount");
    Transform trRoad1      = trDefenceRaceInfo.Find("Track/Road1");
    Transform trRoad2      = trDefenceRaceInfo.Find("Track/Road2");
    Transform trThumb      = trDefenceRaceInfo.Find("Track/Thumb");
    Transform trTrackName  = trDefenceRaceInfo.Find("Track/TrackName");
    UITexture thumbTexture = trThumb.GetComponent<UITexture>();

    yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("TrackThumbnail", "league_stage_"+trackNo.ToString()+"_s", (texture) => {
      if (thumbTexture != null) {
        thumbTexture.material = new Material (Shader.Find ("Unlit/Transparent Colored"));
        thumbTexture.mainTexture = texture;
        thumbTexture.gameObject.SetActive(true);
      }
    }));

    trLap.GetComponent<UILabel>().text = lap.ToString();
    trTrackName.GetComponent<UILabel>().text = GarageDataManager.GetTrackName(trackNo, direction, weather, hurdle);
    UISprite spriteRoad1 = trRoad1.GetComponent<UISprite>();
    UISprite spriteRoad2 = trRoad2.GetComponent<UISprite>();
    // Same road and weather sprite choice as the attack rows: roads 1 and 2 use one weather sprite
    // plus a fixed one, road 3 uses two weather sprites, and other values leave both inactive.
    if (road == 1) {
      if (weather == 1) {
        spriteRoad1.spriteName = "comm_trac_m_info3";
      } else if (weather == 2) {
        spriteRoad1.spriteName = "comm_trac_m_info1";
      } else {
        spriteRoad1.spriteName = string.Empty;
      }
      spriteRoad1.gameObject.SetActive(true);
      spriteRoad2.spriteName = "comm_trac_m_info6";
      spriteRoad2.gameObject.SetActive(true);
    } else if (road == 2) {
      if (weather == 1) {
        spriteRoad1.spriteName = "comm_trac_m_info2";
      } else if (weather == 2) {
        spriteRoad1.spriteName = "comm_trac_m_info0";
      } else {
        spriteRoad1.spriteName = string.Empty;
      }
      spriteRoad1.gameObject.SetActive(true);
      spriteRoad2.spriteName = "comm_trac_m_info6";
      spriteRoad2.gameObject.SetActive(true);
    } else if (road == 3) {
      if (weather == 1) {
        spriteRoad1.spriteName = "comm_trac_m_info3";
        spriteRoad2.spriteName = "comm_trac_m_info2";
      } else if (weather == 2) {
        spriteRoad1.spriteName = "comm_trac_m_info1";
        spriteRoad2.spriteName = "comm_trac_m_info0";
      } else {
        spriteRoad1.spriteName = string.Empty;
        spriteRoad2.spriteName = string.Empty;
      }
      spriteRoad2.gameObject.SetActive(true);
      spriteRoad1.gameObject.SetActive(true);
    }

    // Rows start at y = 200 and step down by 100 at a fixed x of 390 before the grid's Reposition
    // lays them out.
    int defenceItemOffsetY       = 200;
    int raceNum                 = 0;

    trDefenceRaceInfo.gameObject.SetActive(true);

		// 처음 한번만 스크롤이 열리는 Region을 수정해준다.
		if (!initScrollRegion)
		{
			// Scales the grid and clip region by the panel's scale. With a panel scale of 0.8, a
			// clip region of (0, 0, 800, 400) becomes (0, 0, 640, 320). Doing it a second time
			// would give 512 by 256, which is why the flag guards it.
			trGrid.localScale = new Vector3 (trPanel.localScale.x, trPanel.localScale.y, 0);
			Vector4 clipRange = goScroll.GetComponent<UIPanel>().baseClipRegion;
			goScroll.GetComponent<UIPanel>().baseClipRegion = new Vector4 (clipRange.x * trPanel.localScale.x, clipRange.y * trPanel.localScale.y, clipRange.z * trPanel.localScale.x, clipRange.w * trPanel.localScale.y);
			trGrid.localPosition = new Vector3 (trGrid.localPosition.x * trPanel.localScale.x, trGrid.localPosition.y * trPanel.localScale.y,0);
			initScrollRegion = true;
		}

    // raceNum goes up once per entry in both branches, so row names always equal list indices; the
    // revenge button takes that name before the increment.
    foreach(clan_match_defence_info defenceList in clanMgr.mMatchDefenceList.GetInfoList()) {
      int   carNo           = defenceList.GetPropTable(303);
      int   carLv           = defenceList.GetPropTable(324);
      int   clanMatchPoint  = defenceList.GetPropTable(15126);
      int   clanMatchResult = defenceList.GetPropTable(15125);
      string nickName       = defenceList.GetTextTable(403);
      string countryCode    = defenceList.GetTextTable(356);

			GameObject goDefenceItem = NGUITools.AddChild (trGrid.gameObject, prefDefenceItem);
			Transform trDefenceItem = goDefenceItem.transform;

			trDefenceItem.localPosition = new Vector3 (390, defenceItemOffsetY, 0);

		  defenceItemOffsetY -= 100;
			trDefenceItem.name = raceNum.ToString();

		  Transform trResult         = trDefenceItem.Find("Result");
      Transform trRevengeResult  = trDefenceItem.Find("RevengeResult");
      Transform trRevengeButton  = trDefenceItem.Find("RevengeButton");
      UITexture texCarIcon       = trDefenceItem.Find("Car/CarIcon").GetComponent<UITexture>();
      UITexture flagTexture      = trDefenceItem.Find("Left/Flag").GetComponent<UITexture>();

      // An unplayed defence (result 0) shows only the name and flag, with the car hidden behind
      // the Unknown sprite and no result badge.
      if (clanMatchResult == 0) {
        trResult.GetComponent<UISprite>().spriteName = string.Empty;
        trResult.gameObject.SetActive(false);

        yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("NationalFlag", countryCode, (texture) => {
          flagTexture.material = new Material (Shader.Find ("Unlit/Transparent Colored"));
          flagTexture.mainTexture = texture;
          flagTexture.gameObject.SetActive(true);
        }));

        trDefenceItem.Find("Car/Lv"    ).gameObject.SetActive(false);
        trDefenceItem.Find("Car/CarIcon").gameObject.SetActive(false);
        trDefenceItem.Find("Car/Grade" ).gameObject.SetActive(false);
        trDefenceItem.Find("Car/Unknown").gameObject.SetActive(true);

        trDefenceItem.Find("Left/Name").GetComponent<UILabel>().text = nickName;
        trDefenceItem.Find("Left/Name").gameObject.SetActive(true);
        raceNum++;
      } else {
        // Result 1 shows a win badge. Result 2 shows a loss and enables a revenge button wired to
        // OnRevengeRaceClick. Result 3 shows a loss plus the points earned by the revenge. Other
        // non-zero values get a badge with an unchanged sprite and no label text.
        if (clanMatchResult == 1) {
          trResult.GetComponent<UISprite>().spriteName = "add_clan_btn_won";
          trResult.Find("Sprite").GetComponent<UISprite>().spriteName = "add_clan_icon_won";
          trResult.Find("Label").GetComponent<UILabel>().text = GetMatchResult(clanMatchResult, false);
        } else if (clanMatchResult == 2) {
          trResult.GetComponent<UISprite>().spriteName = "add_clan_btn_lost";
          trResult.Find("Sprite").GetComponent<UISprite>().spriteName = "add_clan_icon_lost";
          trResult.Find("Label").GetComponent<UILabel>().text = GetMatchResult(clanMatchResult, false);

          // 리벤지 버튼을 활성화 시킨다.
          trRevengeButton.gameObject.SetActive(true);
					trRevengeButton.name = raceNum.ToString();
					NGUITools.AddWidgetCollider (trRevengeButton.gameObject, true);
					UIButtonMessage   msg       = NGUITools.AddMissingComponent<UIButtonMessage> (trRevengeButton.gameObject);
					UIButtonColor     btnColor  = NGUITools.AddMissingComponent<UIButtonColor>   (trRevengeButton.gameObject);
          btnColor.pressed            = Color.gray;
          WrtSoundEffect.UISoundEffectPlayer sePlayer = NGUITools.AddMissingComponent<WrtSoundEffect.UISoundEffectPlayer>   (trRevengeButton.gameObject);
          sePlayer.effectName = WrtSoundEffect.EffectName.BASIC;
					msg.target                  = gameObject;
					msg.functionName            = "OnRevengeRaceClick";
        } else if (clanMatchResult == 3) {
          trResult.GetComponent<UISprite>().spriteName = "add_clan_btn_lost";
          trResult.Find("Sprite").GetComponent<UISprite>().spriteName = "add_clan_icon_lost";
          trResult.Find("Label").GetComponent<UILabel>().text = GetMatchResult(clanMatchResult, false);
          trRevengeResult.Find("RevengePoint").GetComponent<UILabel>().text = "+"+clanMatchPoint.ToString();
          trRevengeResult.gameObject.SetActive(true);
        }

        trResult.gameObject.SetActive(true);
        raceNum++;

        trDefenceItem.Find("Left/Name").GetComponent<UILabel>().text = nickName;
        trDefenceItem.Find("Car/Lv").GetComponent<UILabel>().text = carLv.ToString ();
				// Reuses the carGrade variable from the header; the header's grade sprite is
				// already set, so overwriting it here is harmless.
				carGrade = carNo / 1000;
        trDefenceItem.Find("Car/Grade").GetComponent<UISprite>().spriteName = "cup_list_car_c" + (carGrade - 1).ToString ();

        trDefenceItem.Find("Left/Name").gameObject.SetActive(true);
        trDefenceItem.Find("Car/Lv").gameObject.SetActive(true);
        trDefenceItem.Find("Car/Grade").gameObject.SetActive(true);

        yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("PartsCar", "parts_car_"+carNo.ToString(), (texture) => {
          texCarIcon.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>().carLv = (short)carLv;
          texCarIcon.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>().carNo = (short)carNo;
          texCarIcon.material = new Material (Shader.Find ("Unlit/Transparent Colored"));
          texCarIcon.mainTexture = texture;
          texCarIcon.gameObject.SetActive(true);
        }));

        yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("NationalFlag", countryCode, (texture) => {
          flagTexture.material = new Material (Shader.Find ("Unlit/Transparent Colored"));
          flagTexture.mainTexture = texture;
          flagTexture.gameObject.SetActive(true);
        }));
      }
    }
    // The scroll view, hidden by OnDefence, is shown again only after every row exists, and
    // Reposition then lays out the grid's children.
    goScroll.SetActive(true);
		trGrid.GetComponent<UIGrid>().Reposition();

    enableClick = true;
  }

  /// <summary>
  /// Callback for the defence request. It mirrors OnRequestAttack with the blue tab sprite: result
  /// 1 builds the rows, anything else shows the error popup and re-enables clicks.
  /// </summary>
  public void OnRequestDefence(int result) {
    trPanel.Find("RemainTime/Sprite/Hour").GetComponent<UILabel>().text = clanMgr.mRemainHour;
    trPanel.Find("RemainTime/Sprite/Min").GetComponent<UILabel>().text = clanMgr.mRemainMinute;

    trPanel.Find("Tab/Sprite").GetComponent<UISprite>().spriteName     = "cn_battle_blue";

    trPanelTop.gameObject.SetActive(true);
    trPanel.gameObject.SetActive(true);
    trPanelBack.gameObject.SetActive(true);

    if (result == 1) {
      StartCoroutine(SetDefenceInfo());
    } else {
      ShowErrorResult(result);
      enableClick = true;
    }
  }

  /// <summary>
  /// Sets mBackAssetName before loading the clan detail screen so that screen can come back to this
  /// one, and removes the popup handlers first so a popup cannot call back into this screen.
  /// </summary>
  private IEnumerator ChangeClanDetailButton () {
    RemovePopupDelegate ();

    clanMgr.mBackAssetName = "ClanRace";

    yield return StartCoroutine(LoadMenuManager.instance.LoadUI("UIClan", "ClanDetail", gameObject, atlasClan, null, true, null));
  }

  public void OnClanDetail() {
    if (!enableClick)
      return;
    enableClick = false;

    StartCoroutine (ChangeClanDetailButton ());
  }

  private IEnumerator ChangeBackButton () {
    // Touch is disabled here and then re-enabled by LoadPanel before the menu loads, since
    // StartCoroutine runs LoadPanel at once up to its first yield.
    MainMenuManager.EnableTouch (false);
    yield return StartCoroutine(LoadPanel("UIClan", "Clanner"));
  }

  public void OnBack() {
    if (!enableClick)
      return;
    enableClick = false;

    StartCoroutine (ChangeBackButton ());
  }

  /// <summary>
  /// Common exit path. It removes the popup and back-key handlers so no event reaches this screen
  /// after the switch, then loads the named menu asset with this object and the clan atlas passed
  /// to LoadUI.
  /// </summary>
  private IEnumerator LoadPanel (string bundleName, string assetName) {
    RemovePopupDelegate ();
    BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
    MainMenuManager.EnableTouch (true);
    yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasClan, null, true, null));
  }
	void Update ()
  {
	}
}
