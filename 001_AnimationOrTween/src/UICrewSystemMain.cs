/*
 * Drives the main crew screen. Start loads the crew atlas texture, shows the top and middle panels
 * and calls Init. Init hooks the back key and runs ShowCurruntTeam, which fills the four team
 * slots, writes the per-job crew counts on the change buttons and marks jobs that have new crews.
 * Only when that coroutine ends, after every team icon has loaded, is enableClick set. Every
 * button and back-key handler checks and clears enableClick, so only one screen change can start.
 * All navigation goes through LoadUI, which unhooks the back key before handing over to
 * LoadMenuManager. A change button first stores its job in CrewDataManager.changeTargetCrewJob,
 * where the change screen reads it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tellalix.protocol;

public class UICrewSystemMain : MonoBehaviour {

	private CrewDataManager crewDataMgr;
	public GameObject goTeamList;
	public GameObject goTeamSkill;

	public UISprite m_spBackButtonPressed;
	public UISprite m_spScoutButtonPressed;
	public UISprite [] m_spChangeButtonPressed;
	public UISprite [] m_spChangeButtonNewLabel;

	public UILabel [] labelChange;

	/// <summary>
	/// Stays false until ShowCurruntTeam finishes, and each handler resets it to false so that a
	/// second tap during the 0.3 s button effect does nothing.
	/// </summary>
	private bool enableClick = false;

	public UIAtlas atlasCrewSystem;

	void Start () {
		StartCoroutine(LoadAtlas());
	}
	
	void Update () {

	}

	void OnBackKey() {
		if (!enableClick)
			return;
		
		enableClick = false;
		
		StartCoroutine (LoadUI ("UIMain", "Main"));
	}
	
	IEnumerator LoadAtlas () {
		// The atlas texture is assigned before the panels are activated, so their sprites first
		// appear with the loaded texture.
		yield return StartCoroutine(LoadAtalsTexture(atlasCrewSystem, "CrewSystemAtlas"));

		transform.Find ("Panel_top").gameObject.SetActive(true);
		transform.Find ("Panel_mid").gameObject.SetActive(true);

		Init ();

		// This runs as soon as ShowCurruntTeam reaches its first yield, so team icons may still be
		// loading.
		RequestErrorHandler.instance.SetDisableScreen (false);

		yield return null;
	}

	IEnumerator LoadAtalsTexture (UIAtlas atlas, string fileName) {
		yield return StartCoroutine(AssetBundleManager.instance.LoadAtlasTexture("UIAtlasTexture", fileName, (Texture2D texture) => {
			atlas.spriteMaterial.mainTexture = texture;
		}));
	}

	void Init() {
		// The handler is removed again in LoadUI, which keeps the back key bound only while this
		// screen is current.
		BackKeyEventHandler.instance.onBackKeyEvent += OnBackKey;

		if (crewDataMgr == null) {
			crewDataMgr = CrewDataManager.instance;			
		}
		goTeamList.SetActive (false);

		goTeamSkill.SetActive (false);

		StartCoroutine (ShowCurruntTeam());
		
		PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_CREW_ENTER);
	}

	IEnumerator ShowCurruntTeam() {
		// Both branches fill the same label and show the panel; only the text differs.
		if(crewDataMgr.IsTeamSkillEnabled()) {
			goTeamSkill.transform.Find("Label_team_skill_detail").GetComponent <UILabel>().text = crewDataMgr.GetCurrnetTeamSkillString();
			goTeamSkill.SetActive(true);
		}
		
		else {
			goTeamSkill.transform.Find("Label_team_skill_detail").GetComponent <UILabel>().text = Localization.Localize("CSUI_TEAMSKILL_GRADE_0");
			goTeamSkill.SetActive(true);
		}
		// Slots are named Sprite_1 to Sprite_4, and slot i reads its open level from
		// gameCrewOpenLvTable[i-1].
		for(int i=1; i <5; i++) {
			GameObject goCrewSlot = goTeamList.transform.Find ("Sprite_" + i).gameObject;
			GameObject goLocked = goCrewSlot.transform.Find ("Sprite_locked_bg").gameObject;
			GameObject goEmpty = goCrewSlot.transform.Find ("Sprite_empty").gameObject;
			GameObject goCrewCard = goCrewSlot.transform.Find ("Sprite_character_bg").gameObject;
			UILabel labelCharacterLv = goCrewCard.transform.Find ("Label_character_lv").GetComponent <UILabel>();
			UILabel labelCharacterName = goCrewCard.transform.Find ("Label_character_name").GetComponent <UILabel>();
			UISprite spriteCharacterFrame = goCrewCard.transform.Find ("Sprite_character_frame").GetComponent <UISprite>();
			UITexture spriteCharacter = goCrewCard.transform.Find ("Sprite_character").GetComponent <UITexture>();
			UISprite spriteCharacterBg = goCrewCard.GetComponent <UISprite>();
			UISprite spriteCharacterGrad = goCrewCard.transform.Find ("Sprite_grad").GetComponent <UISprite>();

			int playerLv = PlayerDataManager.instance.GetPlayerLevel();
			int crewOpenLv = crewDataMgr.gameCrewOpenLvTable[i-1];

			// A locked slot shows its required level and hides the card. An open slot starts as an
			// empty card box, and occupied slots are filled in the crew loop below.
			if(playerLv < crewOpenLv) {
				goEmpty.SetActive(false);
				goLocked.SetActive(true);

				UILabel labelCrewInfo = goLocked.transform.Find ("Label_crew_info").GetComponent <UILabel>();
				labelCrewInfo.text = crewDataMgr.GetCrewInfoString(i);
				goCrewCard.SetActive(false);

				goLocked.transform.Find ("Label_rank_value").GetComponent <UILabel>().text = crewOpenLv.ToString();
			}
			else {
				goEmpty.SetActive(true);
				goLocked.SetActive(false);
				
				UILabel labelCrewInfo = goEmpty.transform.Find ("Label_crew_info").GetComponent <UILabel>();
				labelCrewInfo.text = crewDataMgr.GetCrewInfoString(i);

				spriteCharacterBg.spriteName = "card_box_s";
				spriteCharacterGrad.gameObject.SetActive(false);
				spriteCharacterFrame.gameObject.SetActive(false);
				spriteCharacter.gameObject.SetActive(false);
				labelCharacterName.gameObject.SetActive(false);
				labelCharacterLv.gameObject.SetActive(false);
			}

			GameObject goChangeButton = goCrewSlot.transform.Find ("Sprite_change_button").gameObject;

			// The button message calls OnChangeButtonClicked on this object, which reads the slot
			// from the clicked button's parent name.
			UIButtonMessage bm = goChangeButton.AddComponent<UIButtonMessage>();
			bm.target = gameObject;
			bm.functionName = "OnChangeButtonClicked";
		}

		// Every job label first shows "(0)", so a job with no crews still gets a count;
		// labelChange is indexed by job number minus one.
		for(int i = 0; i < 4; i++) {
			string crewJobString = crewDataMgr.GetCrewJobString(i + 1);
			labelChange[i].gameObject.GetComponent <UILabel> ().text = crewJobString + " (0)";
		}

		int numOfDriver = 0;
		int numOfMechanic = 0;
		int numOfEngeener = 0;
		int numOfManager = 0;

		foreach (KeyValuePair<short, tellalix.protocol.player_crew_info> crew in crewDataMgr.playerCrewInfo) {
			int crewNo = crew.Key;
			// Same hundreds-digit grade rule as the scroll list: crew 1420 gives 420 / 100 = 4.
			int crewGrade = ((int)crewNo % 1000) / 100;
			int crewIndex = crewDataMgr.GetCrewJob(crewNo);

			int numOfCrew = 0;
			// The counts run as the loop goes and the label is rewritten for each crew, so three
			// drivers write "(1)", "(2)" and finally "(3)".
			switch(crewIndex) {
				case (int)CrewDataManager.CrewJob.DRIVER:
					numOfDriver++;
					numOfCrew = numOfDriver;
					break;
				case (int)CrewDataManager.CrewJob.MECHANIC:
					numOfMechanic++;
					numOfCrew = numOfMechanic;
					break;
				case (int)CrewDataManager.CrewJob.ENGINEER:
					numOfEngeener++;
					numOfCrew = numOfEngeener;
					break;
				case (int)CrewDataManager.CrewJob.MANAGER:
					numOfManager++;
					numOfCrew = numOfManager;
					break;
				default:
					break;
			}

			string crewJobString = crewDataMgr.GetCrewJobString(crewIndex);
			// Requires GetCrewJob to return 1 to 4, because the job number minus one is used as
			// the array index.
			labelChange[crewIndex-1].gameObject.GetComponent <UILabel> ().text = crewJobString + " (" + numOfCrew + ")";

			if(!crewDataMgr.IsThisCrewInMyTeam(crewNo))
				continue;

			// A team member goes into the slot whose number equals its job, so a job-2 crew fills
			// Sprite_2.
			GameObject goCrewSlot = goTeamList.transform.Find ("Sprite_" + crewIndex).gameObject;
			GameObject goEmpty = goCrewSlot.transform.Find ("Sprite_empty").gameObject;
			GameObject goCrewCard = goCrewSlot.transform.Find ("Sprite_character_bg").gameObject;

			goEmpty.SetActive(false);
			
			UILabel labelCharacterLv = goCrewCard.transform.Find ("Label_character_lv").GetComponent <UILabel>();
			UILabel labelCharacterName = goCrewCard.transform.Find ("Label_character_name").GetComponent <UILabel>();
			UISprite spriteCharacterFrame = goCrewCard.transform.Find ("Sprite_character_frame").GetComponent <UISprite>();
			UITexture spriteCharacter = goCrewCard.transform.Find ("Sprite_character").GetComponent <UITexture>();
			UISprite spriteCharacterBg = goCrewCard.GetComponent <UISprite>();
			UISprite spriteCharacterGrad = goCrewCard.transform.Find ("Sprite_grad").GetComponent <UISprite>();

			labelCharacterLv.text = crew.Value.GetPropTable(685).ToString();
			labelCharacterName.text = Localization.Localize ("CREW_NAME_" + crewNo);
			crewDataMgr.SetCrewFrameColor (spriteCharacterFrame, crewGrade);
			spriteCharacterGrad.spriteName = "popup_c" + (crewGrade - 1);

			string crewTextureNameString = crewDataMgr.GetCrewTextureNameString(crewNo);

			// The loop waits for each team icon; clicks stay disabled until the last one has
			// loaded.
			yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("CrewIcon", crewTextureNameString, (Texture2D texture) => {
				if (spriteCharacter != null) {
					spriteCharacter.material = new Material(Shader.Find("Unlit/Transparent Colored"));
					spriteCharacter.mainTexture = texture;
				}
			}));

			if(crewGrade > 3){
				spriteCharacterBg.spriteName = "cw_card_base";
			}
			else{
				spriteCharacterBg.spriteName = "cw_card_base";	
			}

			// Shows again the card parts that the open-slot branch hid.
			spriteCharacterFrame.gameObject.SetActive(true);
			spriteCharacterGrad.gameObject.SetActive(true);
			spriteCharacter.gameObject.SetActive(true);
			labelCharacterName.gameObject.SetActive(true);
			labelCharacterLv.gameObject.SetActive(true);
		}

		SetNewCrewBadge ();

		goTeamList.SetActive (true);
		
		enableClick = true;

		LoadMenuManager.instance.DestroyBeforeMenu (atlasCrewSystem.name);
	}

	void SetNewCrewBadge() {
		// A crew is new if its key is missing from RankData's old crew list; its job's badge is
		// then shown. This method only turns badges on.
		List<short> oldPlayerCrewList = RankData.instance.GetOldPlayerCrewList ();
		Dictionary<short, tellalix.protocol.player_crew_info> playerCrewInfo = crewDataMgr.playerCrewInfo;

		foreach (KeyValuePair<short, tellalix.protocol.player_crew_info> crew in playerCrewInfo) {
			if(!oldPlayerCrewList.Contains(crew.Key)){
				int crewIndex = crewDataMgr.GetCrewJob(crew.Key);
	
				switch(crewIndex) {
				case (int)CrewDataManager.CrewJob.DRIVER:
					m_spChangeButtonNewLabel[0].gameObject.SetActive(true);
					break;
				case (int)CrewDataManager.CrewJob.MECHANIC:
					m_spChangeButtonNewLabel[1].gameObject.SetActive(true);
					break;
				case (int)CrewDataManager.CrewJob.ENGINEER:
					m_spChangeButtonNewLabel[2].gameObject.SetActive(true);
					break;
				case (int)CrewDataManager.CrewJob.MANAGER:
					m_spChangeButtonNewLabel[3].gameObject.SetActive(true);
					break;
				default:
					break;
				}
			}
		}
	}

	/// <summary>
	/// The pressed sprite shows for 0.3 s before the main menu loads.
	/// </summary>
	public void OnBackButtonClicked() {
		if (!enableClick)
			return;

		enableClick = false;

		StartCoroutine (BackButtonEffect());
	}

	IEnumerator BackButtonEffect() {
		m_spBackButtonPressed.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.3f);
		
		m_spBackButtonPressed.gameObject.SetActive(false);

		StartCoroutine(LoadUI("UIMain", "Main"));
	}

	/// <summary>
	/// Same pattern as the back button, but it loads the CrewSystemScout screen.
	/// </summary>
	public void OnScoutButtonClicked() {
		if (!enableClick)
			return;

		enableClick = false;

		StartCoroutine (ScoutButtonEffect());
	}

	IEnumerator ScoutButtonEffect() {
		m_spScoutButtonPressed.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.3f);
		
		m_spScoutButtonPressed.gameObject.SetActive(false);

		StartCoroutine(LoadUI("UICrewSystem", "CrewSystemScout"));
	}

	public void OnChangeButtonClicked(GameObject target) {
		if (!enableClick)
			return;

		enableClick = false;

		// The last digit of the slot name picks the job: a button under "Sprite_3" sets ENGINEER
		// and job 3.
		string crewIndex = target.transform.parent.name;

		int job = 0;

		if (crewIndex.EndsWith("1")){
			crewDataMgr.changeTargetCrewJob = CrewDataManager.CrewJob.DRIVER;
			job = 1;
		}
		else if (crewIndex.EndsWith("2")){
			crewDataMgr.changeTargetCrewJob = CrewDataManager.CrewJob.MECHANIC;
			job = 2;
		}
		else if(crewIndex.EndsWith("3")){
			crewDataMgr.changeTargetCrewJob = CrewDataManager.CrewJob.ENGINEER;
			job = 3;
		}
		else if(crewIndex.EndsWith("4")){
			crewDataMgr.changeTargetCrewJob = CrewDataManager.CrewJob.MANAGER;
			job = 4;
		}

		StartCoroutine (ChangeButtonEffect(job));
	}

	IEnumerator ChangeButtonEffect(int job) {
		// Job 1 to 4 selects pressed sprite 0 to 3.
		m_spChangeButtonPressed[job -1].gameObject.SetActive(true);

		yield return new WaitForSeconds(0.3f);

		m_spChangeButtonPressed[job -1].gameObject.SetActive(false);
		
		// The change screen reads changeTargetCrewJob, which OnChangeButtonClicked set before this
		// effect started.
		StartCoroutine(LoadUI("UICrewSystem", "CrewSystemChange"));
	}

	IEnumerator LoadUI(string bundleName, string assetName) {
		// The back key is unhooked before the new UI loads, so this screen no longer answers it
		// during or after the switch.
		BackKeyEventHandler.instance.onBackKeyEvent -= OnBackKey;

		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasCrewSystem, null, true, null));
	}
}
