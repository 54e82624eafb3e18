/*
 * Builds the scrollable list of crew cards for one job: the job stored in
 * CrewDataManager.changeTargetCrewJob. Init caches the manager, starts the ShowCrewCard coroutine
 * and then resizes the clip area to the scale of the "Panel-Popup" object. Because the coroutine
 * waits for each icon texture before building the next card, the cards appear one at a time. Once
 * every card exists, the coroutine sorts the grid, decides whether scrolling is needed and raises
 * onListReady.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UICrewSystemCrewScrollManager : MonoBehaviour {

	public delegate void OnListReady();
	/// <summary>
	/// Raised at most once per subscription, because ShowCrewCard clears the handler list after
	/// invoking it; a listener must subscribe again before each Init.
	/// </summary>
	public event OnListReady onListReady;

	public GameObject prefCrewItem;
	private CrewDataManager crewDataMgr;
	
	void Start() {

	}

	void Update() {
	
	}
	public void Init() {

		if (crewDataMgr == null) {
			crewDataMgr = CrewDataManager.instance;			
		}

		StartCoroutine(ShowCrewCard());
		StretchScrollView ();
		
	}

	void StretchScrollView() {
		// Both scale factors come from the object named "Panel-Popup", so that object must exist
		// when Init runs.
		float a = GameObject.Find ("Panel-Popup").gameObject.transform.localScale.x;
		float b = GameObject.Find ("Panel-Popup").gameObject.transform.localScale.y;

		transform.parent.localPosition = new Vector3(0, 0, 0);
		UIPanel panel = transform.parent.GetComponent <UIPanel>();
		// Clip centre (0, -251) and size 1200x218 are scaled by the popup scale; with a scale of
		// 0.5 on both axes the region becomes (0, -125.5, 600, 109).
		panel.baseClipRegion = new Vector4(0 * a, -251 * b, 1200 * a, 218 * b);

		transform.localScale = new Vector3 (a, b, 0);
		transform.localPosition = new Vector3 (-452 * a, -251 * b, 0);
	}

	IEnumerator ShowCrewCard() {
		// Only crews whose job equals this value get a card;
		// UICrewSystemMain.OnChangeButtonClicked sets it before this screen is loaded.
		CrewDataManager.CrewJob crewIndex = crewDataMgr.changeTargetCrewJob;

		int cnt = 0;

		foreach (KeyValuePair<short, tellalix.protocol.player_crew_info> crew in crewDataMgr.playerCrewInfo) {
			if ((int)crewIndex != crewDataMgr.GetCrewJob(crew.Key))
				continue;
			
			cnt++;
			
			GameObject goCrewCard = NGUITools.AddChild(gameObject, prefCrewItem);
			// The crew key becomes the object name, and the UIGrid sorts its children by these
			// names at the end.
			goCrewCard.name = crew.Key.ToString ();

			GameObject goCharacter = goCrewCard.transform.Find ("Sprite_character_bg").gameObject;
			UILabel labelCharacterLv = goCharacter.transform.Find ("Label_character_lv").GetComponent <UILabel>();
			UILabel labelCharacterName = goCharacter.transform.Find ("Label_character_name").GetComponent <UILabel>();
			UITexture spriteCharacter = goCharacter.transform.Find ("Sprite_character").GetComponent <UITexture>();
			UISprite spriteCharacterFrame = goCharacter.transform.Find ("Sprite_character_frame").GetComponent <UISprite>();
			UISprite spriteGrad = goCharacter.transform.Find ("Sprite_grad").GetComponent <UISprite>();
			UISprite spriteCharacterBg = goCharacter.GetComponent <UISprite>();

			tellalix.protocol.player_crew_info playerCrewInfo = crewDataMgr.playerCrewInfo[crew.Key];

			// The grade is the hundreds digit of the key: key 2315 gives 2315 % 1000 = 315, and
			// 315 / 100 = 3.
			int crewGrade = ((int)crew.Key % 1000) / 100;

			labelCharacterLv.text = playerCrewInfo.GetPropTable(685).ToString();
			labelCharacterName.text = Localization.Localize ("CREW_NAME_" + crew.Key);
			crewDataMgr.SetCrewFrameColor (spriteCharacterFrame, crewGrade);
			// Grade 3 selects sprite "popup_c2".
			spriteGrad.spriteName = "popup_c" + (crewGrade - 1);
			
			string crewTextureNameString = crewDataMgr.GetCrewTextureNameString(crew.Key);

			// Yielding here finishes this card's icon before the next card is created. The
			// callback checks spriteCharacter because the card may be gone by the time the texture
			// arrives.
			yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("CrewIcon", crewTextureNameString, (Texture2D texture) => {
				if (spriteCharacter != null) {
					Material mat = new Material(GameSettings.instance.crewMaskShader);
					mat.SetTexture("_AlphaTex", GameSettings.instance.crewMaskTexture);

					spriteCharacter.material = mat;
					spriteCharacter.mainTexture = texture;
					// The object is switched off and on again after its material and texture are
					// replaced.
					spriteCharacter.gameObject.SetActive(false);
					spriteCharacter.gameObject.SetActive(true);
				}
			}));

			if(crewGrade > 3){
				spriteCharacterBg.spriteName = "cw_card_m_base";
			}
			else{
				spriteCharacterBg.spriteName = "cw_card_m_base";	
			}

			if (crewDataMgr.IsThisCrewInMyTeam(crew.Key)){
				goCharacter.transform.Find("Sprite_current_mark").gameObject.SetActive(true);
			}
			else{
				goCharacter.transform.Find("Sprite_current_mark").gameObject.SetActive(false);
			}

			// A click sends ShowSelectedCrewDetailInfo to the parent of the scroll panel, that is,
			// this object's grandparent.
			UIButtonMessage bm = goCrewCard.AddComponent<UIButtonMessage>();
			bm.target = transform.parent.parent.gameObject;
			bm.functionName = "ShowSelectedCrewDetailInfo";
		}
		
		// With fewer than five cards the scroll view is disabled, so four cards stay fixed in
		// place.
		if(cnt < 5) {
			transform.parent.GetComponent<UIScrollView>().enabled = false;
		}
		else {
			transform.parent.GetComponent<UIScrollView>().enabled = true;
		}

		gameObject.GetComponent<UIGrid>().sorted = true;
		gameObject.GetComponent<UIGrid>().Reposition ();

		if(onListReady != null) {
			onListReady();
			onListReady = null;
		}
	}
}
