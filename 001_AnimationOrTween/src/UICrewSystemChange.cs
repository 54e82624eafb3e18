/*
 * Drives the screen that swaps or dismisses one crew member of a chosen job, showing the current
 * crew's stats beside a candidate's stats with per-stat differences. Start loads the atlas texture
 * and then runs Init, which fills the current-crew card and leaves clicks disabled until the crew
 * scroll list reports it is ready. Picking a list item calls ShowSelectedCrewDetailInfo, which
 * remembers the crew number and level and computes each stat difference by parsing the current
 * card's value labels. The enableClick flag serializes input: each button clears it, and the popup
 * callbacks or server results set it again. Leaving the screen goes through LoadUI, which
 * unsubscribes every popup and back-key handler first.
 */
using UnityEngine;
using System;
using System.Collections;

public class UICrewSystemChange : MonoBehaviour {

	/// <summary>
	/// Found by name under "Panel-Popup" in Init; AddPopupDelegate and RemovePopupDelegate
	/// subscribe and unsubscribe its button events.
	/// </summary>
	PopupUIManager popupUIManager;

	// widget
	public UILabel m_lbCurrentCrew;
	public UILabel m_lbSelectCrew;
		
	public UILabel labelCrewClassTitle;

	public GameObject goCurrentCrew;
	public GameObject goSelectCrew;

	public UITexture textureChangeArrowRight;
	public UITexture textureChangeArrowLeft;
	public UILabel labelButtonChange;

	public UISprite m_spChangeButtonPressed;
	public UISprite m_spFireButtonPressed;
	public UISprite m_spBackButtonPressed;

	/// <summary>
	/// Attribute list of the current-crew card, stored by SetCurrentDetailCrewEmpty or
	/// ShowCurrentDetailCrewInfo. ShowSelectedCrewDetailInfo reads its value labels to get the
	/// baseline for the differences, so one of those two must have run first.
	/// </summary>
	GameObject m_goCurrentAttribList;
	
	/// <summary>
	/// Input gate shared by every button and the back key. It starts false, becomes true in
	/// OnListReady, is cleared when an action starts and is set again by popup or result callbacks.
	/// </summary>
	bool enableClick = false;

	/// <summary>
	/// Crew number of the picked list item; 0 means an empty slot was picked or nothing has been
	/// picked yet.
	/// </summary>
	short m_selectedCrewNo;
	/// <summary>
	/// Level parsed from the picked item's level label; it indexes the level stat table and
	/// multiplies the sell price.
	/// </summary>
	short m_selectedCrewLv;
	/// <summary>
	/// Computed in FireButtonEffect and sent with the sell request in OnRightBtn, so it must be set
	/// before the confirm popup can be answered.
	/// </summary>
	int m_sellCoinValue;

	/// <summary>
	/// Set in Init from changeTargetCrewNo == 0; it chooses which localized text the change button
	/// shows after a pick.
	/// </summary>
	bool m_isCurrentCrewEmpty;

	CrewDataManager crewDataMgr;

	public UIAtlas atlasCrewSystem;
	public UICrewSystemCrewScrollManager m_crewScrollManager;

	/// <summary>
	/// Panels stay inactive until the atlas texture has arrived; LoadAtlas enables them and then
	/// calls Init.
	/// </summary>
	void Start () {
		StartCoroutine (LoadAtlas ());
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Runs only while clicks are enabled, so a back key press during a request or an open popup is
	/// ignored. It saves the same data as BackButtonEffect but skips the 0.3 second pressed effect.
	/// </summary>
	void OnBackKey() {
		if (enableClick == false) {
			return;
		}
		enableClick = false;

		// Stores the player's crew info for this job in RankData before going back to the main
		// crew screen.
		RankData.instance.SetOldPlayerCrewInfo ((int)crewDataMgr.changeTargetCrewJob, crewDataMgr.playerCrewInfo);
		StartCoroutine (LoadUI ("UICrewSystem", "CrewSystemMain"));
	}

	/// <summary>
	/// The yield on the texture load keeps the panels hidden and Init from running until the atlas
	/// material has its texture.
	/// </summary>
	IEnumerator LoadAtlas ()
	{
		yield return StartCoroutine (LoadAtalsTexture (atlasCrewSystem, "CrewSystemAtlas"));
		
		transform.Find ("Panel_top").gameObject.SetActive (true);
		transform.Find ("Panel_mid").gameObject.SetActive (true);
		transform.Find ("Panel_bg").gameObject.SetActive (true);
		transform.Find ("Panel_crew_scroll_view").gameObject.SetActive (true);

		Init ();		
		
		yield return null;
	}

	/// <summary>
	/// Loads the named texture from the "UIAtlasTexture" bundle and sets it as the atlas material's
	/// main texture inside the callback.
	/// </summary>
	IEnumerator LoadAtalsTexture (UIAtlas atlas, string fileName)
	{
		yield return StartCoroutine (AssetBundleManager.instance.LoadAtlasTexture ("UIAtlasTexture", fileName, (Texture2D texture) => {
			atlas.spriteMaterial.mainTexture = texture;
		}));
	}

	/// <summary>
	/// Sets up the screen once the atlas is ready. Delegates and the data manager must be in place
	/// before any label is filled, and onListReady is subscribed before the scroll manager's Init
	/// so the ready event is not missed.
	/// </summary>
	void Init () {
		if (popupUIManager == null) {
			// Assumes an object named "Panel-Popup" exists; Find returns null otherwise and the
			// GetComponent call throws.
			UIPanel panel = GameObject.Find ("Panel-Popup").GetComponent<UIPanel> ();
			popupUIManager = panel.GetComponent<PopupUIManager> ();
		}
		AddPopupDelegate ();

		if (crewDataMgr == null) {
			crewDataMgr = CrewDataManager.instance;
		}
		// Both headers use the same job string in their localized format.
		string jobString = crewDataMgr.GetCrewJobString((int)crewDataMgr.changeTargetCrewJob);
		m_lbCurrentCrew.text = string.Format (Localization.Localize ("CSUI_LABEL_CURRENT_CREW"), jobString);
		m_lbSelectCrew.text = string.Format (Localization.Localize ("CSUI_LABEL_SELECT_CREW"), jobString);

		// A target crew number of 0 means this job slot has no crew, so the current card shows the
		// empty layout and plain attribute names.
		if(crewDataMgr.changeTargetCrewNo == 0){
			SetCurrentDetailCrewEmpty ();
			m_isCurrentCrewEmpty = true;
		} else {
			ShowCurrentDetailCrewInfo ();
			m_isCurrentCrewEmpty = false;
		}

		// The candidate card always starts empty; it fills in only when a list item is picked.
		SetSelectDetailCrewEmpty ();

		labelCrewClassTitle.text = crewDataMgr.GetChangeTargetString ();

		// The change arrows appear only after a real crew is picked in ShowSelectedCrewDetailInfo.
		textureChangeArrowRight.gameObject.SetActive(false);
		textureChangeArrowLeft.gameObject.SetActive(false);

		m_crewScrollManager.onListReady += OnListReady;
		m_crewScrollManager.Init ();
	}

	/// <summary>
	/// The scroll list signals it is ready; only now are clicks enabled and the menu that led here
	/// destroyed.
	/// </summary>
	void OnListReady () {
		enableClick = true;
		LoadMenuManager.instance.DestroyBeforeMenu (atlasCrewSystem.name);
	}

	/// <summary>
	/// Resets the current-crew card to its empty look: sprites cleared, the empty marker shown,
	/// names and values blank. The attribute titles are still filled so the rows read as zero-value
	/// stats.
	/// </summary>
	void SetCurrentDetailCrewEmpty(){
		// attrib
		GameObject goAttribList = null;
		// Engineers use the "type_2" attribute list with five rows; every other job uses "type_1"
		// with four rows, matching the loop bounds below.
		CrewDataManager.CrewJob crewJob = crewDataMgr.changeTargetCrewJob;
		if (crewJob == CrewDataManager.CrewJob.ENGINEER) {
			goAttribList = goCurrentCrew.transform.Find ("AttribLabelList_type_2").gameObject;
		} else {
			goAttribList = goCurrentCrew.transform.Find ("AttribLabelList_type_1").gameObject;
		}

		GameObject goCharacterBg = goCurrentCrew.transform.Find ("Sprite_character_bg").gameObject;
		UILabel lbCharacterLevel = goCharacterBg.transform.Find ("Label_character_lv").GetComponent<UILabel> ();
		UILabel lbCharacterName = goCharacterBg.transform.Find ("Label_character_name").GetComponent<UILabel> ();
		UITexture spriteCharacter = goCharacterBg.transform.Find ("Sprite_character").GetComponent<UITexture> ();
		UISprite spriteCharacterFrame = goCharacterBg.transform.Find ("Sprite_character_frame").GetComponent<UISprite> ();
		UISprite spriteGrad = goCharacterBg.transform.Find ("Sprite_grad").GetComponent<UISprite> ();
		GameObject goSpriteEmpty = goCharacterBg.transform.Find ("Sprite_empty").gameObject;

		UISprite backgroundSprite = goCharacterBg.GetComponent<UISprite>();

		// character info
		backgroundSprite.spriteName = string.Empty;

		spriteCharacterFrame.spriteName = string.Empty;
		spriteGrad.spriteName = string.Empty;
		goSpriteEmpty.SetActive (true);
		spriteCharacter.mainTexture = new Texture();
		lbCharacterName.text = string.Empty;
		lbCharacterLevel.text = string.Empty;

		// button
		labelButtonChange.text = Localization.Localize ("CSUI_LABEL_CHANGE_3");

		// attrib info
		if (crewJob == CrewDataManager.CrewJob.DRIVER) {
			// Fills rows 1 to 4; each value label is left empty, and ShowSelectedCrewDetailInfo
			// reads an empty value as 0.
			for (int i = 1; i < 5; i++) {
				UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString ()).GetComponent<UILabel> ();
				attribLabel.text = Localization.Localize ("CSUI_DRIVER_ATTRIB_" + i.ToString ());
				UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString ()).GetComponent<UILabel> ();
				attribValueLabel.text = string.Empty;
			}
		} else if (crewJob == CrewDataManager.CrewJob.MECHANIC) {
			for (int i = 1; i < 5; i++) {
				UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString ()).GetComponent<UILabel> ();
				attribLabel.text = Localization.Localize ("CSUI_MECHANIC_ATTRIB_" + i.ToString ());
				UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString ()).GetComponent<UILabel> ();
				attribValueLabel.text = string.Empty;
			}
		} else if (crewJob == CrewDataManager.CrewJob.ENGINEER) {
			for (int i = 1; i < 6; i++) {
				UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString ()).GetComponent<UILabel> ();
				attribLabel.text = Localization.Localize ("CSUI_ENGINEER_ATTRIB_" + i.ToString ());
				UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString ()).GetComponent<UILabel> ();
				attribValueLabel.text = string.Empty;
			}
		} else if (crewJob == CrewDataManager.CrewJob.MANAGER) {
			for (int i = 1; i < 5; i++) {
				UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString ()).GetComponent<UILabel> ();
				attribLabel.text = Localization.Localize ("CSUI_MANAGER_ATTRIB_" + i.ToString ());
				UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString ()).GetComponent<UILabel> ();
				attribValueLabel.text = string.Empty;
			}
		}

		// Stored so ShowSelectedCrewDetailInfo compares against this card; with every value blank,
		// each difference equals the candidate's full value.
		m_goCurrentAttribList = goAttribList;

		goCharacterBg.SetActive (true);
		goAttribList.SetActive (true);
	}

	/// <summary>
	/// Resets the candidate card. It differs from SetCurrentDetailCrewEmpty by also clearing each
	/// row's change label and hiding its arrow sprite.
	/// </summary>
	void SetSelectDetailCrewEmpty(){
		// attrib
		GameObject goAttribList = null;
		CrewDataManager.CrewJob crewJob = crewDataMgr.changeTargetCrewJob;
		// Same list choice as for the current card: five rows for engineers, four for the others.
		if (crewJob == CrewDataManager.CrewJob.ENGINEER) {
			goAttribList = goSelectCrew.transform.Find ("AttribLabelList_type_2").gameObject;
		} else {
			goAttribList = goSelectCrew.transform.Find ("AttribLabelList_type_1").gameObject;
		}

		GameObject goCharacterBg = goSelectCrew.transform.Find ("Sprite_character_bg").gameObject;
		UILabel lbCharacterLevel = goCharacterBg.transform.Find ("Label_character_lv").GetComponent<UILabel> ();
		UILabel lbCharacterName = goCharacterBg.transform.Find ("Label_character_name").GetComponent<UILabel> ();
		UITexture spriteCharacter = goCharacterBg.transform.Find ("Sprite_character").GetComponent<UITexture> ();
		UISprite spriteCharacterFrame = goCharacterBg.transform.Find ("Sprite_character_frame").GetComponent<UISprite> ();
		UISprite spriteGrad = goCharacterBg.transform.Find ("Sprite_grad").GetComponent<UISprite> ();
		GameObject goSpriteEmpty = goCharacterBg.transform.Find ("Sprite_empty").gameObject;

		UISprite backgroundSprite = goCharacterBg.GetComponent<UISprite>();

		// character info
		backgroundSprite.spriteName = string.Empty;

		spriteCharacterFrame.spriteName = string.Empty;
		spriteGrad.spriteName = string.Empty;
		goSpriteEmpty.SetActive (true);
		spriteCharacter.mainTexture = new Texture ();
		lbCharacterName.text = string.Empty;
		lbCharacterLevel.text = string.Empty;

		// button
		labelButtonChange.text = Localization.Localize ("CSUI_LABEL_CHANGE_3");

		// attrib info
		if (crewJob == CrewDataManager.CrewJob.DRIVER) {
			for (int i = 1; i < 5; i++) {
				UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString ()).GetComponent<UILabel> ();
				attribLabel.text = Localization.Localize ("CSUI_DRIVER_ATTRIB_" + i.ToString ());
				UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString ()).GetComponent<UILabel> ();
				attribValueLabel.text = string.Empty;

				// The change label and arrow exist only on the candidate card; the current card
				// has value labels only.
				UILabel attribChangeValueLabel = goAttribList.transform.Find ("Label_attrib_change_value_" + i.ToString ()).GetComponent<UILabel> ();
				attribChangeValueLabel.text = string.Empty;

				goAttribList.transform.Find ("Sprite_arrow_" + i.ToString ()).gameObject.SetActive (false);
			}
		} else if (crewJob == CrewDataManager.CrewJob.MECHANIC) {
			for (int i = 1; i < 5; i++) {
				UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString ()).GetComponent<UILabel> ();
				attribLabel.text = Localization.Localize ("CSUI_MECHANIC_ATTRIB_" + i.ToString ());
				UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString ()).GetComponent<UILabel> ();
				attribValueLabel.text = string.Empty;

				UILabel attribChangeValueLabel = goAttribList.transform.Find ("Label_attrib_change_value_" + i.ToString ()).GetComponent<UILabel> ();
				attribChangeValueLabel.text = string.Empty;

				goAttribList.transform.Find ("Sprite_arrow_" + i.ToString ()).gameObject.SetActive (false);
			}
		} else if (crewJob == CrewDataManager.CrewJob.ENGINEER) {
			for (int i = 1; i < 6; i++) {
				UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString ()).GetComponent<UILabel> ();
				attribLabel.text = Localization.Localize ("CSUI_ENGINEER_ATTRIB_" + i.ToString ());
				UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString ()).GetComponent<UILabel> ();
				attribValueLabel.text = string.Empty;

				UILabel attribChangeValueLabel = goAttribList.transform.Find ("Label_attrib_change_value_" + i.ToString ()).GetComponent<UILabel> ();
				attribChangeValueLabel.text = string.Empty;

				goAttribList.transform.Find ("Sprite_arrow_" + i.ToString ()).gameObject.SetActive (false);
			}
		} else if (crewJob == CrewDataManager.CrewJob.MANAGER) {
			for (int i = 1; i < 5; i++) {
				UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString ()).GetComponent<UILabel> ();
				attribLabel.text = Localization.Localize ("CSUI_MANAGER_ATTRIB_" + i.ToString ());
				UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString ()).GetComponent<UILabel> ();
				attribValueLabel.text = string.Empty;

				UILabel attribChangeValueLabel = goAttribList.transform.Find ("Label_attrib_change_value_" + i.ToString ()).GetComponent<UILabel> ();
				attribChangeValueLabel.text = string.Empty;

				goAttribList.transform.Find ("Sprite_arrow_" + i.ToString ()).gameObject.SetActive (false);
			}
		}
		
		goCharacterBg.SetActive (true);
		goAttribList.SetActive (true);
	}

	/// <summary>
	/// Fills the current-crew card from the data manager's player and game crew tables, using the
	/// crew's level to pick the stat row. The value labels it writes are later parsed as the
	/// comparison baseline, so their "+" prefix and rounding must match what
	/// ShowSelectedCrewDetailInfo expects.
	/// </summary>
	void ShowCurrentDetailCrewInfo() {
		// attrib
		GameObject goAttribList = null;
		CrewDataManager.CrewJob crewJob = crewDataMgr.changeTargetCrewJob;
		// The target crew number is narrowed to short because the crew tables are indexed by short
		// here.
		short currentCrewNo = (short)crewDataMgr.changeTargetCrewNo;
		// The hundreds digit of the crew number selects the frame color and gradient; for example,
		// 12345 % 1000 = 345, and 345 / 100 = 3.
		int crewCoverNormal = (currentCrewNo % 1000) / 100;
		if (crewJob == CrewDataManager.CrewJob.ENGINEER) {
			goAttribList = goCurrentCrew.transform.Find ("AttribLabelList_type_2").gameObject;
		} else {
			goAttribList = goCurrentCrew.transform.Find ("AttribLabelList_type_1").gameObject;
		}

		GameObject goCharacterBg = goCurrentCrew.transform.Find ("Sprite_character_bg").gameObject;
		UILabel lbCharacterLevel = goCharacterBg.transform.Find ("Label_character_lv").GetComponent<UILabel> ();
		UILabel lbCharacterName = goCharacterBg.transform.Find ("Label_character_name").GetComponent<UILabel> ();
		UITexture spriteCharacter = goCharacterBg.transform.Find ("Sprite_character").GetComponent<UITexture> ();
		UISprite spriteCharacterFrame = goCharacterBg.transform.Find ("Sprite_character_frame").GetComponent<UISprite> ();
		UISprite spriteGrad = goCharacterBg.transform.Find ("Sprite_grad").GetComponent<UISprite> ();
		GameObject goSpriteEmpty = goCharacterBg.transform.Find ("Sprite_empty").gameObject;

		UISprite backgroundSprite = goCharacterBg.GetComponent<UISprite> ();
		
		// The player table gives this crew's level; the game table gives the per-level stat rows.
		tellalix.protocol.player_crew_info pcrewInfo = crewDataMgr.playerCrewInfo[currentCrewNo];
		short pcrewLevel = (short)pcrewInfo.GetPropTable((short)PropConstant.Ids.crew_level);

		tellalix.protocol.game_crew_info gcrewInfo = crewDataMgr.gameCrewInfo[currentCrewNo];
		tellalix.protocol.game_crew_level_stat_table_info levelStatTableInfo = gcrewInfo.GetLevelStatTableInfo ();
		// The level itself is the index into the level stat table, so a level with no row there
		// throws.
		tellalix.protocol.game_crew_level_stat_info levelBaseStat = levelStatTableInfo.GetLevelStatTable()[pcrewLevel];

		// character info
		lbCharacterLevel.text = pcrewInfo.GetPropTable((short)PropConstant.Ids.crew_level).ToString();
		lbCharacterName.text = Localization.Localize ("CREW_NAME_" + currentCrewNo.ToString ());
		
		// The frame uses one sprite name, and its color comes from SetCrewFrameColor using the
		// grade digit.
		spriteCharacterFrame.spriteName = "cw_card_cover_0";
		crewDataMgr.SetCrewFrameColor(spriteCharacterFrame, crewCoverNormal);
		// The gradient sprite index is the grade minus one; grade 3 gives "popup_c2".
		// ShowSelectedCrewDetailInfo reverses this by reading the last character of the name.
		spriteGrad.spriteName = "popup_c" + (crewCoverNormal - 1).ToString();
		goSpriteEmpty.SetActive (false);

		string crewIconTexture = crewDataMgr.GetCrewTextureNameString (currentCrewNo);
		// The icon loads asynchronously, and the callback checks that the texture widget still
		// exists before it assigns the texture and a new unlit material.
		StartCoroutine (AssetBundleManager.instance.LoadTexture ("CrewIcon", crewIconTexture, (Texture2D texture) => {
			if(spriteCharacter != null) {
				spriteCharacter.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				spriteCharacter.mainTexture = texture;
			}
		}));

		if (crewCoverNormal > 3) {
			backgroundSprite.spriteName = "cw_card_base";
		} else {
			backgroundSprite.spriteName = "cw_card_base";
		}

		// character attrib
		if (crewJob == CrewDataManager.CrewJob.DRIVER) {
			for (int i = 1; i < 5; i++) {
				UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString ()).GetComponent<UILabel> ();
				attribLabel.text = Localization.Localize ("CSUI_DRIVER_ATTRIB_" + i.ToString ());
				UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString ()).GetComponent<UILabel> ();
				// driverStatPropValue maps row i to a property id, with row 1 at index 0.
				decimal baseValue = (decimal)levelBaseStat.GetPropTable(crewDataMgr.driverStatPropValue[i-1]);
				// Row 1 is divided by 12 and rounded to a whole number, with an optional miles
				// conversion first. For example, raw 240 shows "+20"; with MPH on, 240 * 0.62137 =
				// 149.13, which divided by 12 is 12.43 and shows "+12".
				if (i == 1) {
					if (GameSettings.instance.MPH) {
						baseValue = (decimal)((float)baseValue * 0.62137f);
					}

					attribValueLabel.text = "+" + Math.Round(baseValue / 12, MidpointRounding.AwayFromZero);
				} else {
					// Other driver rows are divided by 10 and rounded to one decimal, and "0.#"
					// drops a zero decimal: raw 125 shows "+12.5" and raw 120 shows "+12".
					attribValueLabel.text = "+" + string.Format("{0:0.#}", Math.Round(baseValue / 10, 1, MidpointRounding.AwayFromZero));
				}
			}
		} else if (crewJob == CrewDataManager.CrewJob.MECHANIC) {
			for (int i = 1; i < 5; i++) {
				UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString ()).GetComponent<UILabel> ();
				attribLabel.text = Localization.Localize ("CSUI_MECHANIC_ATTRIB_" + i.ToString ());
				UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString ()).GetComponent<UILabel> ();
				decimal baseValue = (decimal)levelBaseStat.GetPropTable(crewDataMgr.mechanicStatPropValue[i-1]);
				if (i == 1) {
					// The first mechanic row shows the raw value unscaled; the other rows are
					// divided by 100 and rounded to one decimal.
					attribValueLabel.text = "+" + baseValue;
				} else {
                    attribValueLabel.text = "+" + string.Format("{0:0.#}", Math.Round(baseValue / 100, 1, MidpointRounding.AwayFromZero));
				}
			}
		} else if (crewJob == CrewDataManager.CrewJob.ENGINEER) {
			for (int i = 1; i < 6; i++) {
				UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString ()).GetComponent<UILabel> ();
				attribLabel.text = Localization.Localize ("CSUI_ENGINEER_ATTRIB_" + i.ToString ());
				UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString ()).GetComponent<UILabel> ();
				// Engineer and manager values are floats, so Math.Round works on double here and
				// the label uses the default number format instead of "0.#".
				float baseValue = levelBaseStat.GetPropTable(crewDataMgr.engineerStatPropValue[i-1]);
                attribValueLabel.text = "+" + Math.Round(baseValue / 100, 1, MidpointRounding.AwayFromZero);
			}
		} else if (crewJob == CrewDataManager.CrewJob.MANAGER) {
			for (int i = 1; i < 5; i++) {
				UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString ()).GetComponent<UILabel> ();
				attribLabel.text = Localization.Localize ("CSUI_MANAGER_ATTRIB_" + i.ToString ());
				UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString ()).GetComponent<UILabel> ();
				float baseValue = levelBaseStat.GetPropTable(crewDataMgr.managerStatPropValue[i-1]);
                attribValueLabel.text = "+" + Math.Round(baseValue / 100, 1, MidpointRounding.AwayFromZero);
			}
		}

		// Saved as the baseline list that the candidate's differences are computed against.
		m_goCurrentAttribList = goAttribList;

		// button
		labelButtonChange.text = Localization.Localize ("CSUI_LABEL_CHANGE_2");

		goAttribList.SetActive (true);
		goCharacterBg.SetActive (true);
	}

	/// <summary>
	/// Called with the list item the player picked. It copies the item's level, name, texture and
	/// grade sprite onto the candidate card, then either clears the stats for an "empty" item or
	/// shows each stat with its difference from the current card. The item name must be "empty..."
	/// or a parseable crew number.
	/// </summary>
	public void ShowSelectedCrewDetailInfo(GameObject crew) {
		// attrib
		GameObject goAttribList = null;
		CrewDataManager.CrewJob crewJob = crewDataMgr.changeTargetCrewJob;
		if (crewJob == CrewDataManager.CrewJob.ENGINEER) {
			goAttribList = goSelectCrew.transform.Find ("AttribLabelList_type_2").gameObject;
		} else {
			goAttribList = goSelectCrew.transform.Find ("AttribLabelList_type_1").gameObject;
		}

		GameObject goCharacterBg = goSelectCrew.transform.Find ("Sprite_character_bg").gameObject;
		UILabel lbCharacterLevel = goCharacterBg.transform.Find ("Label_character_lv").GetComponent<UILabel> ();
		UILabel lbCharacterName = goCharacterBg.transform.Find ("Label_character_name").GetComponent<UILabel> ();
		UITexture spriteCharacter = goCharacterBg.transform.Find ("Sprite_character").GetComponent<UITexture> ();
		UISprite spriteCharacterFrame = goCharacterBg.transform.Find ("Sprite_character_frame").GetComponent<UISprite> ();
		UISprite spriteGrad = goCharacterBg.transform.Find ("Sprite_grad").GetComponent<UISprite> ();
		GameObject goSpriteEmpty = goCharacterBg.transform.Find ("Sprite_empty").gameObject;

		UISprite backgroundSprite = goCharacterBg.GetComponent<UISprite>();

		// Level, name and texture come from the list item's widgets rather than the data tables,
		// so the level label must hold a plain integer for the parse further down.
		GameObject goSelectedCrewCharacterBg = crew.transform.Find ("Sprite_character_bg").gameObject;
		lbCharacterLevel.text = goSelectedCrewCharacterBg.transform.Find ("Label_character_lv").GetComponent<UILabel>().text;
		lbCharacterName.text = goSelectedCrewCharacterBg.transform.Find ("Label_character_name").GetComponent<UILabel>().text;
		spriteCharacter.mainTexture = goSelectedCrewCharacterBg.transform.Find ("Sprite_character").GetComponent<UITexture>().mainTexture;
		spriteCharacter.material = new Material(Shader.Find("Unlit/Transparent Colored"));	

		// The item's gradient sprite name ends in grade minus one; that last character plus one is
		// the frame color grade. "popup_c2" gives frame grade 3 and gradient "popup_c2". Only a
		// single trailing digit is read.
		string crewCoverNormal = goSelectedCrewCharacterBg.transform.Find ("Sprite_grad").GetComponent<UISprite>().spriteName;		
		spriteCharacterFrame.spriteName = "cw_card_cover_0";
		crewDataMgr.SetCrewFrameColor(spriteCharacterFrame, int.Parse (crewCoverNormal.Substring(crewCoverNormal.Length - 1)) + 1);
		spriteGrad.spriteName = "popup_c" + crewCoverNormal.Substring(crewCoverNormal.Length - 1);
		goSpriteEmpty.SetActive (false);
		backgroundSprite.spriteName = "cw_card_base";

		// get character no
		short crewNo = 0;

		// An item whose name starts with "empty" stands for no crew: the attribute list is hidden,
		// the arrows are turned off and the selection number is set to 0.
		if (crew.name.StartsWith("empty")) {

			int cnt = 0;
			if (crewJob == CrewDataManager.CrewJob.ENGINEER) {
				cnt = 6;
			} else {
				cnt = 5;
			}

			// attrib info is null
			for (int i = 1; i < cnt; i++) {
				goAttribList.gameObject.SetActive (false);
			}

			textureChangeArrowRight.gameObject.SetActive(false);
			textureChangeArrowLeft.gameObject.SetActive(false);
		
			// A selection of 0 is what FireButtonEffect and ChangeButtonEffect check to refuse a
			// fire or a driver swap.
			m_selectedCrewNo = 0;

			// The button text depends on whether the current slot is also empty.
			if (m_isCurrentCrewEmpty) {
				labelButtonChange.text = Localization.Localize ("CSUI_LABEL_CHANGE_6");
			} else {				
				labelButtonChange.text = Localization.Localize ("CSUI_LABEL_CHANGE_5");
			}
			return;

		} else {			

			// A non-empty item's GameObject name is the crew number; a non-numeric name throws
			// here.
			crewNo = (short)(int.Parse (crew.name));
            m_selectedCrewNo = crewNo;

			// The level is parsed from the text just copied off the list item and then indexes the
			// level stat table.
			m_selectedCrewLv = (short)(int.Parse(lbCharacterLevel.text));

			tellalix.protocol.game_crew_info gcrewInfo = crewDataMgr.gameCrewInfo[crewNo];
			tellalix.protocol.game_crew_level_stat_table_info levelStatTableInfo = gcrewInfo.GetLevelStatTableInfo();
			tellalix.protocol.game_crew_level_stat_info levelBaseStat = levelStatTableInfo.GetLevelStatTable()[m_selectedCrewLv];
			
			if (crewJob == CrewDataManager.CrewJob.DRIVER) {
				for (int i = 1; i < 5; i++) {
					UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString()).GetComponent<UILabel>();
					attribLabel.text = Localization.Localize("CSUI_DRIVER_ATTRIB_" + i.ToString());
					UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString()).GetComponent<UILabel>();
					decimal baseValue = (decimal)levelBaseStat.GetPropTable(crewDataMgr.driverStatPropValue [i-1]);
					if(i == 1) {
						if (GameSettings.instance.MPH) {
							baseValue = (decimal)((float)baseValue * 0.62137f);
						}
                        attribValueLabel.text = "+" + Math.Round(baseValue / 12, MidpointRounding.AwayFromZero);
					} else {
						attribValueLabel.text = "+" + string.Format("{0:0.#}", Math.Round(baseValue / 10, 1, MidpointRounding.AwayFromZero));
					}

					// The baseline comes from the current card's label text: Substring(1) drops
					// the leading "+", and an empty label from the empty layout counts as 0.
					UILabel currentAttribValueLabel = m_goCurrentAttribList.transform.Find ("Label_attrib_value_" + i.ToString()).GetComponent<UILabel>();
					decimal currentValue = 0;
					if(currentAttribValueLabel.text.Length > 0) {
						decimal.TryParse (currentAttribValueLabel.text.Substring (1), out currentValue);
					}
					// The value is recomputed with the same scaling and rounding as the label
					// above, so both sides of the difference are on the same display scale.
					baseValue = (decimal)levelBaseStat.GetPropTable(crewDataMgr.driverStatPropValue[i - 1]);
					if(i == 1) {
						if (GameSettings.instance.MPH) {
							baseValue = (decimal)((float)baseValue * 0.62137f);
						}
						baseValue = Math.Round(baseValue / 12, MidpointRounding.AwayFromZero);
					} else {
						baseValue = Math.Round(baseValue / 10, 1, MidpointRounding.AwayFromZero);
					}

					UILabel attribChangeValueLabel = goAttribList.transform.Find ("Label_attrib_change_value_" + i.ToString()).GetComponent<UILabel>();
					UISprite spriteAttribChangeValueArrow = goAttribList.transform.Find ("Sprite_arrow_" + i.ToString()).GetComponent<UISprite>();
					// For example, current "+20" and candidate 23 give 3, shown as "3" with the
					// increase arrow in green; a negative result shows its absolute value with the
					// decrease arrow in red.
					decimal result = baseValue - currentValue;

					attribChangeValueLabel.text = string.Format("{0:0.#}", Math.Abs(result));
					// Equal values clear both the text and the arrow sprite, yet the arrow object
					// is still activated below with no sprite name.
					if(result > 0) {
						spriteAttribChangeValueArrow.spriteName = "comm_24p_inc";
						attribChangeValueLabel.color = new Color(0f, 197f / 255, 0f);
					} else if(result < 0) {
						spriteAttribChangeValueArrow.spriteName = "comm_24p_dec";
						attribChangeValueLabel.color = Color.red;
					} else {
						attribChangeValueLabel.text = string.Empty;
						spriteAttribChangeValueArrow.spriteName = string.Empty;
					}
					spriteAttribChangeValueArrow.gameObject.SetActive (true);
				}
			} else if (crewJob == CrewDataManager.CrewJob.MECHANIC) {
				for (int i = 1; i < 5; i++) {
					UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString ()).GetComponent<UILabel> ();
					attribLabel.text = Localization.Localize ("CSUI_MECHANIC_ATTRIB_" + i.ToString ());
					UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString ()).GetComponent<UILabel> ();
					decimal baseValue = (decimal)levelBaseStat.GetPropTable(crewDataMgr.mechanicStatPropValue[i-1]);
					if (i == 1) {
						attribValueLabel.text = "+" + baseValue;
					} else {
						attribValueLabel.text = "+" + string.Format("{0:0.#}", Math.Round(baseValue / 100, 1, MidpointRounding.AwayFromZero));
					}

					UILabel currentAttribValueLabel = m_goCurrentAttribList.transform.Find ("Label_attrib_value_" + i.ToString()).GetComponent<UILabel>();
					decimal currentValue = 0;
					if(currentAttribValueLabel.text.Length > 0) {
						decimal.TryParse (currentAttribValueLabel.text.Substring (1), out currentValue);
					}
					baseValue = (decimal)levelBaseStat.GetPropTable(crewDataMgr.mechanicStatPropValue [i-1]);
					// The first mechanic row compares raw values, matching its unscaled label; the
					// other rows use the divided and rounded value.
					if(i != 1) {
						baseValue = Math.Round(baseValue / 100, 1, MidpointRounding.AwayFromZero);
					}


					UILabel attribChangeValueLabel = goAttribList.transform.Find ("Label_attrib_change_value_" + i.ToString()).GetComponent<UILabel>();
					UISprite spriteAttribChangeValueArrow = goAttribList.transform.Find ("Sprite_arrow_" + i.ToString()).GetComponent<UISprite>();
					decimal result = baseValue - currentValue;

					attribChangeValueLabel.text = string.Format("{0:0.#}", Math.Abs(result));
					if(result > 0) {
						spriteAttribChangeValueArrow.spriteName = "comm_24p_inc";
						attribChangeValueLabel.color = new Color(0f, 197f / 255, 0f);
					} else if(result < 0) {
						spriteAttribChangeValueArrow.spriteName = "comm_24p_dec";
						attribChangeValueLabel.color = Color.red;
					} else {
						attribChangeValueLabel.text = string.Empty;
						spriteAttribChangeValueArrow.spriteName = string.Empty;
					}
					spriteAttribChangeValueArrow.gameObject.SetActive (true);
				}
			} else if (crewJob == CrewDataManager.CrewJob.ENGINEER) {
				for (int i = 1; i < 6; i++) {
					UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString ()).GetComponent<UILabel> ();
					attribLabel.text = Localization.Localize ("CSUI_ENGINEER_ATTRIB_" + i.ToString ());
					UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString ()).GetComponent<UILabel> ();
					float baseValue = levelBaseStat.GetPropTable(crewDataMgr.engineerStatPropValue[i-1]);
					attribValueLabel.text = "+" + Math.Round(baseValue / 100.0f, 1, MidpointRounding.AwayFromZero);

					UILabel currentAttribValueLabel = m_goCurrentAttribList.transform.Find ("Label_attrib_value_" + i.ToString()).GetComponent<UILabel>();
					float currentValue = 0;
					if(currentAttribValueLabel.text.Length > 0) {
						// float.Parse is used here instead of TryParse, so a baseline label that
						// does not parse after the "+" throws.
						currentValue = float.Parse (currentAttribValueLabel.text.Substring (1));
					}
					baseValue = levelBaseStat.GetPropTable(crewDataMgr.engineerStatPropValue[i-1]);
					baseValue = (float)Math.Round(baseValue / 100.0f, 1, MidpointRounding.AwayFromZero);

					UILabel attribChangeValueLabel = goAttribList.transform.Find ("Label_attrib_change_value_" + i.ToString()).GetComponent<UILabel>();
					UISprite spriteAttribChangeValueArrow = goAttribList.transform.Find ("Sprite_arrow_" + i.ToString()).GetComponent<UISprite>();
					// Subtracting floats can leave extra digits, so the difference is rounded to
					// one decimal before it is shown and compared with zero.
					float result = (float)Math.Round(baseValue - currentValue, 1, MidpointRounding.AwayFromZero);

					attribChangeValueLabel.text = Mathf.Abs (result).ToString ();
					if(result > 0) {
						spriteAttribChangeValueArrow.spriteName = "comm_24p_inc";
						attribChangeValueLabel.color = new Color(0f, 197f / 255, 0f);
					} else if(result < 0) {
						spriteAttribChangeValueArrow.spriteName = "comm_24p_dec";
						attribChangeValueLabel.color = Color.red;
					} else {
						attribChangeValueLabel.text = string.Empty;
						spriteAttribChangeValueArrow.spriteName = string.Empty;
					}
					spriteAttribChangeValueArrow.gameObject.SetActive (true);
				}
			} else if (crewJob == CrewDataManager.CrewJob.MANAGER) {
				for (int i = 1; i < 5; i++) {
					UILabel attribLabel = goAttribList.transform.Find ("Label_attrib_" + i.ToString ()).GetComponent<UILabel> ();
					attribLabel.text = Localization.Localize ("CSUI_MANAGER_ATTRIB_" + i.ToString ());
					UILabel attribValueLabel = goAttribList.transform.Find ("Label_attrib_value_" + i.ToString ()).GetComponent<UILabel> ();
					float baseValue = levelBaseStat.GetPropTable(crewDataMgr.managerStatPropValue[i-1]);
					attribValueLabel.text = "+" + Math.Round(baseValue / 100, 1, MidpointRounding.AwayFromZero);

					UILabel currentAttribValueLabel = m_goCurrentAttribList.transform.Find ("Label_attrib_value_" + i.ToString()).GetComponent<UILabel>();
					float currentValue = 0;
					if(currentAttribValueLabel.text.Length > 0) {
						currentValue = float.Parse (currentAttribValueLabel.text.Substring (1));
					}
					baseValue = levelBaseStat.GetPropTable(crewDataMgr.managerStatPropValue[i-1]);
					baseValue = (float)Math.Round(baseValue / 100, 1, MidpointRounding.AwayFromZero);

					UILabel attribChangeValueLabel = goAttribList.transform.Find ("Label_attrib_change_value_" + i.ToString()).GetComponent<UILabel>();
					UISprite spriteAttribChangeValueArrow = goAttribList.transform.Find ("Sprite_arrow_" + i.ToString()).GetComponent<UISprite>();
					float result = (float)Math.Round(baseValue - currentValue, 1, MidpointRounding.AwayFromZero);

					attribChangeValueLabel.text = Mathf.Abs (result).ToString ();
					if(result > 0) {
						spriteAttribChangeValueArrow.spriteName = "comm_24p_inc";
						attribChangeValueLabel.color = new Color(0f, 197f / 255, 0f);
					} else if(result < 0) {
						spriteAttribChangeValueArrow.spriteName = "comm_24p_dec";
						attribChangeValueLabel.color = Color.red;
					} else {
						attribChangeValueLabel.text = string.Empty;
						spriteAttribChangeValueArrow.spriteName = string.Empty;
					}
					spriteAttribChangeValueArrow.gameObject.SetActive (true);
				}
			}

			// Marks the picked item as selected. This method does not clear the mark on a
			// previously picked item.
			crew.transform.Find("Sprite_character_bg").transform.Find ("Sprite_selected").gameObject.SetActive(true);

			if (m_isCurrentCrewEmpty) {
				labelButtonChange.text = Localization.Localize ("CSUI_LABEL_CHANGE_3");
			} else {
				labelButtonChange.text = Localization.Localize ("CSUI_LABEL_CHANGE_2");
			}

			// The change arrows show only for a real crew pick; the empty-item branch hides them.
			textureChangeArrowRight.gameObject.SetActive(true);
			textureChangeArrowLeft.gameObject.SetActive(true);
		}

		// Reached only by the non-empty branch, because the empty branch returns early with the
		// attribute list hidden.
		goAttribList.SetActive (true);
		goCharacterBg.SetActive (true);
	}

	/// <summary>
	/// A crew number the data manager rejects, which covers nothing picked, silently enables clicks
	/// again; otherwise the pressed effect and checks run in ChangeButtonEffect.
	/// </summary>
	public void OnChangeButtonClicked () {
		if (enableClick == false) {
			return;
		}
		enableClick = false;

		if (!crewDataMgr.isValidCrewNo (m_selectedCrewNo)) {
			enableClick = true;
			return;
		}
		StartCoroutine(ChangeButtonEffect());
	}

	/// <summary>
	/// After a 0.3 second pressed sprite, the player level is checked against the open level for
	/// this job, then an empty pick for a driver is refused. Both failures leave clicks off until
	/// the popup's OK handler turns them back on.
	/// </summary>
	IEnumerator ChangeButtonEffect () {
		m_spChangeButtonPressed.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		m_spChangeButtonPressed.gameObject.SetActive(false);

		int playerLv = PlayerDataManager.instance.GetPlayerLevel ();
		// The open level table is indexed by job value minus one, so the job enum's first usable
		// value must be 1.
		int crewOpenLv = crewDataMgr.gameCrewOpenLvTable[(int)crewDataMgr.changeTargetCrewJob - 1];
		if (playerLv < crewOpenLv) {
			enableClick = false;
			string msg = string.Format (Localization.Localize ("CSUI_DESC_POPUP_NOT_ENOUGH_USER_LV"), crewDataMgr.GetChangeTargetString (), crewOpenLv.ToString ());
			popupUIManager.OpenSinglePopup (Localization.Localize ("CSUI_TITLE_CREW_CHANGE"), msg, Localization.Localize ("OK"));
		} else if (crewDataMgr.changeTargetCrewJob == CrewDataManager.CrewJob.DRIVER && m_selectedCrewNo == 0) {
			enableClick = false;
			popupUIManager.OpenSinglePopup (Localization.Localize ("CSUI_TITLE_CREW_CHANGE"), Localization.Localize ("CSUI_DESC_POPUP_CANT_CHANGE_DRIVER"), Localization.Localize ("OK"));
		} else {
			// Clicks stay disabled until OnChangeComplete reloads the screen. A result other than
			// 1 reloads nothing and turns clicks back on.
			crewDataMgr.ChangeMyCrewTeam (crewDataMgr.changeTargetCrewJob, m_selectedCrewNo, OnChangeComplete);
		}
	}
	
	/// <summary>
	/// A result of 1 reloads this same change screen so both cards show the new state; any other
	/// result only enables clicks again.
	/// </summary>
	public void OnChangeComplete (int result) {
		if (result == 1) {
			StartCoroutine (LoadUI ("UICrewSystem", "CrewSystemChange"));
		} else {
			enableClick = true;
		}
	}

	/// <summary>
	/// Clears the input gate and runs the pressed effect, the validity check and the price
	/// calculation in FireButtonEffect.
	/// </summary>
	public void OnFireButtonClicked () {
		if (enableClick == false) {
			return;
		}
		enableClick = false;
		StartCoroutine(FireButtonEffect());
	}

	IEnumerator FireButtonEffect () {
		m_spFireButtonPressed.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		m_spFireButtonPressed.gameObject.SetActive(false);

		// Without a valid pick, an OK popup is shown and clicks stay off until OnOkBtn runs.
		if (!crewDataMgr.isValidCrewNo (m_selectedCrewNo)) {
			enableClick = false;
			popupUIManager.OpenSinglePopup (Localization.Localize ("CSUI_TITLE_CREW_CHANGE"), Localization.Localize ("CSUI_POPUP_CREW_FIRE_NEED_CREW_SELECT"), Localization.Localize ("OK"));
			yield break;
		}

		// The sell price is level times a rate chosen by the crew number's hundreds digit; for
		// example, level 7 with grade 3 gives 7 * 1500 = 10500. A grade outside 1 to 5 leaves the
		// price at 0.
		int grade = (m_selectedCrewNo % 1000) / 100;
		int crewLv = m_selectedCrewLv;

		m_sellCoinValue = 0;
		switch(grade){
		case 1:
			m_sellCoinValue = crewLv * 1000;
			break;
		case 2:
			m_sellCoinValue = crewLv * 1200;
			break;
		case 3:
			m_sellCoinValue = crewLv * 1500;
			break;
		case 4:
			m_sellCoinValue = crewLv * 2500;
			break;
		case 5:
			m_sellCoinValue = crewLv * 3000;
			break;
		}

		enableClick = false;
		string msg = string.Format (Localization.Localize ("CSUI_POPUP_CREW_FIRE_INFO"), m_sellCoinValue.ToString());
		// Popup type 41 ties this confirm dialog to OnRightBtn, which sends the sell request on
		// OK.
		popupUIManager.OpenChoosePopup (Localization.Localize ("CSUI_TITLE_CREW_CHANGE"), msg, Localization.Localize ("CANCEL"), Localization.Localize ("OK"), 41);
	}

	/// <summary>
	/// Called with the sell result; clicks are enabled first, and a result of 1 reloads this screen
	/// so the list no longer has the sold crew.
	/// </summary>
	void OnSellCrew (int result) {
		enableClick = true;
		if (result == 1) {
			StartCoroutine (LoadUI ("UICrewSystem", "CrewSystemChange"));
		}
	}

	/// <summary>
	/// Clears the input gate and, after a 0.3 second pressed effect, saves the old crew info and
	/// returns to the main crew screen.
	/// </summary>
	public void OnBackButtonClicked () {
		if (enableClick == false) {
			return;
		}
		enableClick = false;
		StartCoroutine(BackButtonEffect());
	}

	IEnumerator BackButtonEffect () {
		m_spBackButtonPressed.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		m_spBackButtonPressed.gameObject.SetActive(false);

		// Same RankData save as OnBackKey, done before leaving so the main screen gets this job's
		// crew info.
		CrewDataManager.CrewJob crewJob = crewDataMgr.changeTargetCrewJob;
		RankData.instance.SetOldPlayerCrewInfo ((int)crewJob, crewDataMgr.playerCrewInfo);

		StartCoroutine(LoadUI("UICrewSystem", "CrewSystemMain"));
	}

	/// <summary>
	/// Subscribes to the singleton back-key handler and the popup manager's buttons. Each
	/// subscription must be undone in RemovePopupDelegate, or the handlers stay attached after the
	/// screen is replaced.
	/// </summary>
	void AddPopupDelegate () {
		BackKeyEventHandler.instance.onBackKeyEvent += OnBackKey;			
		popupUIManager.pushSinglePopupBtn += OnOkBtn;
		popupUIManager.pushChoosePopupLeftBtn += OnLeftBtn;
		popupUIManager.pushChoosePopupRightBtn += OnRightBtn;
		popupUIManager.pushPopupCloseBtn += OnCloseBtn;
	}

	/// <summary>
	/// Mirrors AddPopupDelegate one to one; LoadUI calls it before any screen switch.
	/// </summary>
	void RemovePopupDelegate () {
		BackKeyEventHandler.instance.onBackKeyEvent -= OnBackKey;		
		popupUIManager.pushSinglePopupBtn -= OnOkBtn;
		popupUIManager.pushChoosePopupLeftBtn -= OnLeftBtn;
		popupUIManager.pushChoosePopupRightBtn -= OnRightBtn;
		popupUIManager.pushPopupCloseBtn -= OnCloseBtn;
	}

	/// <summary>
	/// The single-button popups all end here, and closing any of them enables clicks again.
	/// </summary>
	public void OnOkBtn (int popupType) {
		enableClick = true;
	}
	
	/// <summary>
	/// Only the sell confirm popup (type 41) sends a request; the right button of any other popup
	/// just enables clicks again.
	/// </summary>
	public void OnRightBtn (int popupType) {
        if (popupType == 41) {

            // These four crew numbers are never sent for sale; an OK popup of type 1 is shown
            // instead, and its OK enables clicks again.
            if (m_selectedCrewNo == 11101 || m_selectedCrewNo == 11102 || m_selectedCrewNo == 11201 || m_selectedCrewNo == 11202)
            {
                enableClick = false;
                string msg = string.Format(Localization.Localize("CSUI_CREW_SELL_ERROR_DEFAULT_CREW"));
                popupUIManager.OpenSinglePopup(Localization.Localize("CSUI_TITLE_CREW_CHANGE"), msg, Localization.Localize("OK"), 1);
            }
            else
            {
                // Clicks stay off until OnSellCrew receives the result.
                crewDataMgr.RequestCrewSell(m_sellCoinValue, m_selectedCrewNo, OnSellCrew);
            }
        } else {
			enableClick = true;
		}
	}

	/// <summary>
	/// Cancel on the sell confirm, or the left button of any other two-button popup, enables clicks
	/// again.
	/// </summary>
	public void OnLeftBtn (int popupType) {
		enableClick = true;
	}

	/// <summary>
	/// Closing a popup without choosing enables clicks again.
	/// </summary>
	public void OnCloseBtn (int popupType) {
		enableClick = true;
	}

	/// <summary>
	/// Every screen switch goes through here so the handlers are unsubscribed before
	/// LoadMenuManager loads the next UI, which is given this object and the atlas.
	/// </summary>
	IEnumerator LoadUI (string bundleName, string assetName) {
		RemovePopupDelegate ();
		
		yield return StartCoroutine (LoadMenuManager.instance.LoadUI (bundleName, assetName, gameObject, atlasCrewSystem, null));
	}
}
