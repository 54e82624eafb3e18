/*
 * Runs the crew scout screen. After the atlas texture loads it shows each scout's cost and bonus,
 * then asks CrewDataManager for a scout result. It then plays a long chain of NGUI tween steps:
 * the pulled card is revealed, then absorbed, levelled up or turned into coins, and finally its
 * stat changes are listed. One enableClick flag gates every button. It is cleared when a press
 * starts and set again by popup, shop and reset callbacks. Each step of the result animation
 * starts the next from a tween's onFinished or a coroutine, and the steps share m_gachaStage,
 * m_gaChaCard and the level and slider fields set at the start. Background taps go to
 * EndShowScoutResult, which speeds the tweens to their end and, once isEnded is set, resets every
 * widget.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using tellalix.protocol;

/// <summary>
/// Attached to the scout screen root. Every child reached through transform.Find by name must
/// exist, because most lookups chain .gameObject or GetComponent straight onto the result; only
/// ShowCard, StartMoveCardAnimation and EndShowScoutResult check for null first.
/// </summary>
public class UICrewSystemScout : MonoBehaviour
{
	/// <summary>
	/// Pressed-state overlays. Each button's effect coroutine shows its overlay for 0.3 s before
	/// the button's action runs.
	/// </summary>
	public UISprite m_spNormalScoutButtonPressed;
	public UISprite m_spVeteranScoutButtonPressed;
	public UISprite m_spBackButtonPressed;
	public UISprite m_spTrophyButtonPressed;
	public UISprite m_spBotBg;
	public UILabel m_lbNormalCost;
	public UILabel m_lbNormalBonus;
	public UILabel m_lbVeteranCost;
	public UILabel m_lbVeteranBonus;
	/// <summary>
	/// Shown together with the stat list and hidden again on reset. m_lbBonusValue gets its text
	/// from the chosen scout item's bonus label before the request is sent.
	/// </summary>
	public GameObject m_goBonus;
	public UILabel m_lbBonusValue;
	public UILabel m_lbCrewJob;
	public GameObject m_goRunScoutRoot;
	/// <summary>
	/// Effect objects switched on during the result: the explosion during the reveal, the twinkle
	/// during absorption and the sparkle at the end. EndOfAllAnimation or EndShowScoutResult
	/// switches them off again.
	/// </summary>
	public GameObject m_goLigthExplosion;
	public GameObject m_goTwincle;
	public GameObject m_goScreenSparkle;
	private CrewDataManager crewDataMgr;
	/// <summary>
	/// These fields are static, so once one instance has looked them up, later instances reuse the
	/// values. Init fills them only while they are null.
	/// </summary>
	private static ShopUIManager shopUIManager;
	private static PopupUIManager popupUIManager;
	/// <summary>
	/// Input gate shared by every button and the back key. It is set false when a press begins, and
	/// Init, the popup and shop callbacks and EndShowScoutResult set it true again.
	/// </summary>
	private bool enableClick;
	/// <summary>
	/// False while a result is animating. EndOfAllAnimation sets it, as does an early exit in
	/// SetCardInfo; EndShowScoutResult clears it after the reset.
	/// </summary>
	private bool isEnded = false;
	private GameObject m_leftCard;
	private GameObject m_rightCard;
	/// <summary>
	/// Holds "left" or "right", naming the card slot that gets the flip reveal. The reveal steps
	/// and SetGachaCardDepth use it to build the name Sprite_character_&lt;side&gt;_bg.
	/// </summary>
	private string m_gaChaCard;
	/// <summary>
	/// Chosen in SetCardInfo. Later steps read it to pick the badge, the step that follows the card
	/// move, and the records SetAttribInfo compares.
	/// </summary>
	private gachaState m_gachaStage;

	/// <summary>
	/// SetCardInfo assigns NEW_CARD, MAX_LEVEL_REACHED or GACHA_CARD_IS_CONSUMER. DEFAULT, set in
	/// OnScoutGachaComplete, remains when none of these applies.
	/// </summary>
	private enum gachaState
	{
		NEW_CARD,
		MAX_LEVEL_REACHED,
		DEFAULT,
		GACHA_CARD_IS_CONSUMER
	}

	/// <summary>
	/// Drive the exp bar. OnScoutGachaComplete resets them for each result, SetLevelUpInfo fills
	/// them and RunExpTimer steps them. The slider values are fractions from 0 to 1 of one level's
	/// exp range.
	/// </summary>
	private int mBeforeLvl;
	private int mAfterLvl;
	private float mBeforeTuningSlideValue;
	private float mAfterTuningSlideValue;
	/// <summary>
	/// Only SetLevelUpInfo sets this, and only when the level changes. It selects ChangeCardLevel
	/// over HideExpDetail and makes HideExpDetail play the level-up sound.
	/// </summary>
	private bool m_isLevelUp = false;

	public UILabel labelPlayerGem;
	public UILabel labelPlayerCoin;
	public UIAtlas atlasCrewSystem;
	private static PlayerDataManager playerMgrInstance = null;

	void Start()
	{
		// Init and the buttons only come alive after LoadAtlas finishes. Clicks that arrive
		// earlier meet enableClick still at its default false.
		StartCoroutine(LoadAtlas());
	}

	void Update()
	{

	}

	/// <summary>
	/// Subscribed in AddPopupDelegate and gated like the buttons. While the shop is open the key is
	/// ignored here and the gate reopened. Otherwise the screen returns to the main crew menu
	/// through LoadUI, which also unsubscribes.
	/// </summary>
	void OnBackKey()
	{
		if (!enableClick)
		{
			return;
		}

		enableClick = false;

		if (shopUIManager.isOpenShop)
		{
			enableClick = true;
			return;
		}

		StartCoroutine(LoadUI("UICrewSystem", "CrewSystemMain"));
	}

	/// <summary>
	/// Order matters. The atlas texture is assigned before Panel_top appears, and Init fills the
	/// cost labels before Panel_mid makes the scout items visible.
	/// </summary>
	IEnumerator LoadAtlas()
	{
		yield return StartCoroutine(LoadAtalsTexture(atlasCrewSystem, "CrewSystemAtlas"));
		transform.Find("Panel_top").gameObject.SetActive(true);
		Init();
		transform.Find("Panel_mid").gameObject.SetActive(true);
		yield return null;
	}

	IEnumerator LoadAtalsTexture(UIAtlas atlas, string fileName)
	{
		// The loaded texture goes onto the atlas material, so every sprite drawn from
		// atlasCrewSystem uses it.
		yield return StartCoroutine(AssetBundleManager.instance.LoadAtlasTexture("UIAtlasTexture", fileName, (texture) =>
				{
					atlas.spriteMaterial.mainTexture = texture;
				}));
	}

	/// <summary>
	/// Caches the shared managers and fills the gem and coin labels. It then subscribes to
	/// back-key, popup and shop events, fills both scout items and opens input.
	/// </summary>
	void Init()
	{
		if (playerMgrInstance == null)
		{
			playerMgrInstance = DataManager.instance.playerManager;
		}

		// Panel-Popup and Panel-Shop must be in the scene; if GameObject.Find returns null, the
		// GetComponent call that follows throws.
		var popupPanel = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();

		if (popupUIManager == null)
		{
			popupUIManager = popupPanel.GetComponent<PopupUIManager>();
		}

		// The {0:n0} format adds group separators and drops decimals, so 12345 is shown as 12,345
		// under an English culture.
		labelPlayerGem.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerStar());
		labelPlayerCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());

		var shopPanel = GameObject.Find("Panel-Shop").GetComponent<UIPanel>();

		if (shopUIManager == null)
		{
			shopUIManager = shopPanel.GetComponent<ShopUIManager>();
		}

		if (crewDataMgr == null)
		{
			crewDataMgr = CrewDataManager.instance;
		}

		// These subscriptions must be undone by RemovePopupDelegate, which LoadUI calls before
		// this screen is left.
		AddPopupDelegate();
		ShowNormalScoutItem();
		ShowVeteranScoutItem();

		enableClick = true;
		LoadMenuManager.instance.DestroyBeforeMenu(atlasCrewSystem.name);
	}

	void ShowNormalScoutItem()
	{
		// Cost and bonus use the same scout id that NormalScoutButtonEffect later puts into
		// selectedGachaType.
		m_lbNormalCost.text = string.Format("{0:n0}", crewDataMgr.GetScoutCost(10901));
		m_lbNormalBonus.text = string.Format("{0:n0}", crewDataMgr.GetScoutBonus(10901));
	}

	void ShowVeteranScoutItem()
	{
		m_lbVeteranCost.text = string.Format("{0:n0}", crewDataMgr.GetScoutCost(10902));
		m_lbVeteranBonus.text = string.Format("{0:n0}", crewDataMgr.GetScoutBonus(10902));
	}

	/// <summary>
	/// Reopens input for any single-button popup. Type 4 is the value the insufficient-gem popup in
	/// the scout effects passes, and it opens the shop.
	/// </summary>
	public void PushSinglePopupBtn(int popupType)
	{
		enableClick = true;

		switch (popupType)
		{
		case 4:
			OpenGemShop();
			break;

		default:
			break;
		}
	}

	public void PushChoosePopupLeftBtn(int popupType)
	{

	}

	public void PushChoosePopupRightBtn(int popupType)
	{

	}

	/// <summary>
	/// Closing a popup only reopens input.
	/// </summary>
	public void PushPopupCloseBtn(int popupType)
	{
		enableClick = true;
	}

	/// <summary>
	/// Called after a successful scout so the shown gem and coin counts match the player manager.
	/// </summary>
	public void RefreshPlayerInfo()
	{
		labelPlayerGem.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerStar());
		labelPlayerCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
	}

	/// <summary>
	/// Shared by the trophy button and by popup type 4.
	/// </summary>
	public void OpenGemShop()
	{
		shopUIManager.OpenTrophyShop();
	}

	/// <summary>
	/// Uses the same pattern as every button: leave if the gate is closed, close it, then play the
	/// pressed effect.
	/// </summary>
	public void OnBackButtonClicked()
	{
		if (!enableClick)
		{
			return;
		}

		enableClick = false;
		StartCoroutine(BackButtonEffect());
	}

	/// <summary>
	/// The gate stays closed through the menu load that follows, so the button cannot fire twice.
	/// </summary>
	private IEnumerator BackButtonEffect()
	{
		m_spBackButtonPressed.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		m_spBackButtonPressed.gameObject.SetActive(false);
		StartCoroutine(LoadUI("UICrewSystem", "CrewSystemMain"));
	}

	public void OnTrophyButtonClicked()
	{
		if (!enableClick)
		{
			return;
		}

		enableClick = false;
		StartCoroutine(TrophyButtonEffect());
	}

	/// <summary>
	/// Shows the pressed sprite for 0.3 s, then opens the shop. The gate stays closed until a shop
	/// callback reopens it.
	/// </summary>
	private IEnumerator TrophyButtonEffect()
	{
		m_spTrophyButtonPressed.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		m_spTrophyButtonPressed.gameObject.SetActive(false);
		OpenGemShop();
	}

	/// <summary>
	/// Starts the normal scout. The gate is closed here and reopened later by a popup callback or
	/// by EndShowScoutResult.
	/// </summary>
	public void OnNormalScoutButtonClicked()
	{
		if (!enableClick)
		{
			return;
		}

		enableClick = false;
		StartCoroutine(NormalScoutButtonEffect());
	}

	private IEnumerator NormalScoutButtonEffect()
	{
		m_spNormalScoutButtonPressed.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		m_spNormalScoutButtonPressed.gameObject.SetActive(false);

		// The cost is cast to int and compared with the gem count from GetPlayerStar. A cost of
		// 300 with 250 gems opens the popup and stops. A cost of 300 with 300 gems goes ahead.
		var cost = (int) crewDataMgr.GetScoutCost(10901);

		if (cost > playerMgrInstance.GetPlayerStar())
		{
			// Input stays closed until a popup button callback reopens it.
			enableClick = false;
			popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_INSUFFICIENT_GEM_TITLE"),
				Localization.Localize("POPUP_INSUFFICIENT_GEM_DESC"),
				Localization.Localize("BTN_BUY_GEM"),
				4);
			yield break;
		}

		// selectedGachaType tells the data manager which scout the request is for. The bonus text
		// is copied now so the result screen shows the matching bonus.
		crewDataMgr.selectedGachaType = 10901;
		m_lbBonusValue.text = m_lbNormalBonus.text;
		// OnScoutGachaComplete receives the request's result code.
		crewDataMgr.RequestScoutGacha(OnScoutGachaComplete);
	}

	public void OnVeteranScoutButtonClicked()
	{
		if (!enableClick)
		{
			return;
		}

		enableClick = false;
		StartCoroutine(VeteranScoutButtonEffect());
	}

	/// <summary>
	/// Same flow as the normal scout, but with id 10902 and the veteran labels.
	/// </summary>
	private IEnumerator VeteranScoutButtonEffect()
	{
		m_spVeteranScoutButtonPressed.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		m_spVeteranScoutButtonPressed.gameObject.SetActive(false);

		var cost = (int) crewDataMgr.GetScoutCost(10902);

		if (cost > playerMgrInstance.GetPlayerStar())
		{
			enableClick = false;
			popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_INSUFFICIENT_GEM_TITLE"),
				Localization.Localize("POPUP_INSUFFICIENT_GEM_DESC"),
				Localization.Localize("BTN_BUY_GEM"),
				4);
			yield break;
		}

		crewDataMgr.selectedGachaType = 10902;
		m_lbBonusValue.text = m_lbVeteranBonus.text;
		crewDataMgr.RequestScoutGacha(OnScoutGachaComplete);
	}

	/// <summary>
	/// Clears what the previous result left behind before SetCardInfo chooses new values. Only
	/// result 1 plays the animation, refreshes the gem and coin labels and sends the tracking
	/// event.
	/// </summary>
	public void OnScoutGachaComplete(int result)
	{
		m_isLevelUp = false;
		mBeforeLvl = 0;
		mAfterLvl = 0;
		mBeforeTuningSlideValue = 0.0f;
		mAfterTuningSlideValue = 0.0f;

		// SetCardInfo 메소드에서 상태를 세팅
		m_gachaStage = gachaState.DEFAULT;

		if (result == 1)
		{
			ShowGachaResult();
			RefreshPlayerInfo();
			PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_CREW_SCOUT);  // 크루 구매 log
		}
	}

	/// <summary>
	/// Hides the scout panels and fills both card slots. SetCardInfo returns the side to reveal, or
	/// an empty string when it has already ended the result. ShowCard runs only when both calls
	/// return the same value. The left call runs first, so the right call can overwrite the stage
	/// it set.
	/// </summary>
	private void ShowGachaResult()
	{
		transform.Find("Panel_top").gameObject.SetActive(false);
		transform.Find("Panel_mid").gameObject.SetActive(false);
		string afterExObj;
		afterExObj = SetCardInfo("left");

		if (afterExObj.Equals(SetCardInfo("right")))
		{
			ShowCard();
		}
	}

	/// <summary>
	/// Fills one card slot, "left" or "right", from the data manager's last scout result. It
	/// returns "left" when the pulled crew equals the consumer crew and "right" otherwise.
	/// </summary>
	private string SetCardInfo(string type)
	{
		string gachaCard = string.Empty;

		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteCardBg = goPanelRunScout.transform.Find("Sprite_character_" + type + "_bg").gameObject;
		var labelCharacterLv = goSpriteCardBg.transform.Find("Label_character_lv").GetComponent<UILabel>();
		var labelCharacterName = goSpriteCardBg.transform.Find("Label_character_name").GetComponent<UILabel>();
		var spriteCharacter = goSpriteCardBg.transform.Find("Sprite_character").GetComponent<UITexture>();
		// Cleared so the previous pull's picture is not shown while the new texture loads.
		spriteCharacter.mainTexture = null;
		var spriteCharacterFrame = goSpriteCardBg.transform.Find("Sprite_character_frame").GetComponent<UISprite>();
		var spriteCharacterGradeBg = goSpriteCardBg.transform.Find("Sprite_grad").GetComponent<UISprite>();
		var spriteCharacterBase = goSpriteCardBg.GetComponent<UISprite>();

		// 크루 가챠 카드 애니메이션의 주요 판별자(가챠 결과 비교)
		// 1. Gacha 결과
		var scoutCrew = crewDataMgr.gachaCrew;
		// 2. 흡수 카드
		var consumerCrew = crewDataMgr.consumerCrew;
		// 3. 소캣에 저장되어 있는(맥스 레벨) 카드
		var removedCrew = crewDataMgr.absorbedCrew;

		short crewNo = 0;
		int crewGrade = 0;
		short lv = 0;

		// Pulled crew equals consumer crew. The left slot shows the consumer at level 1 and sets
		// GACHA_CARD_IS_CONSUMER. The right slot shows the absorbed record if one exists;
		// otherwise it sets NEW_CARD. Because the right call runs second, a pull with no absorbed
		// record ends up as NEW_CARD.
		if (scoutCrew.Equals(consumerCrew))
		{
			gachaCard = "left";

			if (type.Equals("left"))
			{
				m_gachaStage = gachaState.GACHA_CARD_IS_CONSUMER;
				crewNo = crewDataMgr.consumerCrewNo;
				// The grade is the hundreds digit of the crew number: for 12345, 12345 % 1000 =
				// 345 and 345 / 100 = 3.
				crewGrade = (crewNo % 1000) / 100;
				lv = 1;
			}
			else if (removedCrew.GetCrewTable().Count != 0)
			{
				crewNo = crewDataMgr.absorbedCrewNo;
				crewGrade = (crewNo % 1000) / 100;
				var info = crewDataMgr.absorbedCrew.GetCrewTable()[crewNo];
				lv = (short) info.GetPropTable((short) 685);
			}
			else
			{
				m_gachaStage = gachaState.NEW_CARD;
				// The rename hides this slot from Find("Sprite_character_right_bg").
				// StartMoveCardAnimation then takes its one-card path, and EndShowScoutResult
				// restores the name.
				goSpriteCardBg.name = "NotUsed";
			}
		}
		else
		{
			// Different crews, so the right slot is the one revealed. A consumerCrewNo of 0
			// selects MAX_LEVEL_REACHED, and the left slot then shows the absorbed crew with its
			// level read from property 698. Otherwise the left slot shows the removed crew.
			gachaCard = "right";

			if (type.Equals("left"))
			{
				if (crewDataMgr.consumerCrewNo == 0)
				{
					m_gachaStage = gachaState.MAX_LEVEL_REACHED;
					crewNo = crewDataMgr.absorbedCrewNo;
					crewGrade = (crewNo % 1000) / 100;
					var info = crewDataMgr.absorbedCrew.GetCrewTable()[crewNo];
					lv = (short) info.GetPropTable((short) 698);
				}
				else
				{
					crewNo = crewDataMgr.removedCrewNo;
					crewGrade = (crewNo % 1000) / 100;
					// If any part of the removed-crew record is absent, the result ends at once.
					// isEnded is set first so that EndShowScoutResult does the full reset instead
					// of only speeding tweens, and the method returns an empty string instead of a
					// side.
					if (crewNo == 0 || crewDataMgr.removedCrewInfo == null || crewDataMgr.removedCrewInfo.GetCrewTable().Count == 0 || !crewDataMgr.removedCrewInfo.GetCrewTable().ContainsKey(crewNo))
					{
						isEnded = true;
						m_gaChaCard = gachaCard;
						EndShowScoutResult(null);
						return string.Empty;
					}
					var info = crewDataMgr.removedCrewInfo.GetCrewTable()[crewNo];
					lv = (short) info.GetPropTable((short) 685);
				}
			}
			else
			{
				crewNo = crewDataMgr.absorbedCrewNo;
				crewGrade = (crewNo % 1000) / 100;

				// Same guard for the absorbed record shown in the right slot.
				if (crewNo == 0 || crewDataMgr.absorbedCrew == null || crewDataMgr.absorbedCrew.GetCrewTable().Count == 0 || !crewDataMgr.absorbedCrew.GetCrewTable().ContainsKey(crewNo))
				{
					isEnded = true;
					m_gaChaCard = gachaCard;
					EndShowScoutResult(null);
					return string.Empty;
				}
				var info = crewDataMgr.absorbedCrew.GetCrewTable()[crewNo];
				lv = (short) info.GetPropTable((short) 685);
			}
		}

		labelCharacterLv.text = lv.ToString();
		// The name key is built from the crew number, so crew 12345 reads CREW_NAME_12345.
		labelCharacterName.text = Localization.Localize("CREW_NAME_" + crewNo.ToString());
		spriteCharacterFrame.spriteName = "cw_card_cover_0";
		crewDataMgr.SetCrewFrameColor(spriteCharacterFrame, crewGrade);
		// The grade sprite index is the grade minus one, so grade 3 selects popup_c2.
		spriteCharacterGradeBg.spriteName = "popup_c" + (crewGrade - 1).ToString();
		var textureName = crewDataMgr.GetCrewTextureNameString(crewNo);

		// Crew number 0, as in the renamed NotUsed slot, gets no texture request.
		if (crewNo != 0)
		{
			// The load is asynchronous. The null check skips the assignment if the widget has been
			// destroyed in the meantime, and each loaded texture gets a new material using the
			// named shader.
			StartCoroutine(AssetBundleManager.instance.LoadTexture("CrewIcon", textureName, (texture) =>
					{
						if (spriteCharacter != null)
						{
							spriteCharacter.material = new Material(Shader.Find("Unlit/Transparent Colored"));
							spriteCharacter.mainTexture = texture;
						}
					}));
		}

		spriteCharacterBase.spriteName = "cw_card_base";

		// Every call overwrites this field, so the second (right) call decides which card is
		// revealed.
		m_gaChaCard = gachaCard;

		return gachaCard;
	}

	/// <summary>
	/// Stacks the revealed card's widgets upward from depth: face +1, frame +2, colour +3, grade
	/// +4, name +5, both level labels +6, card back +8, white flash +10. ShowCard passes 20, giving
	/// 20 to 30; EndShowScoutResult passes 0.
	/// </summary>
	private void SetGachaCardDepth(int depth)
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteCardBg = goPanelRunScout.transform.Find("Sprite_character_" + m_gaChaCard + "_bg").gameObject;
		var goCharacter = goSpriteCardBg.transform.Find("Sprite_character").gameObject;
		var goFrame = goSpriteCardBg.transform.Find("Sprite_character_frame").gameObject;
		var goColor = goFrame.transform.Find("Sprite_color").gameObject;
		var goGrade = goSpriteCardBg.transform.Find("Sprite_grad").gameObject;
		var goName = goSpriteCardBg.transform.Find("Label_character_name").gameObject;
		var goLabel = goSpriteCardBg.transform.Find("Label_character_lv").gameObject;
		var goLabelLv = goLabel.transform.Find("Label_lv").gameObject;
		var goBack = goSpriteCardBg.transform.Find("Sprite_card_back").gameObject;
		var goWhite = goSpriteCardBg.transform.Find("Sprite_white").gameObject;

		goSpriteCardBg.GetComponent<UISprite>().depth = depth;
		goCharacter.GetComponent<UITexture>().depth = depth + 1;
		goFrame.GetComponent<UISprite>().depth = depth + 2;
		goColor.GetComponent<UISprite>().depth = depth + 3;
		goGrade.GetComponent<UISprite>().depth = depth + 4;
		goName.GetComponent<UILabel>().depth = depth + 5;
		goLabel.GetComponent<UILabel>().depth = depth + 6;
		goLabelLv.GetComponent<UILabel>().depth = depth + 6;
		goBack.GetComponent<UITexture>().depth = depth + 8;
		goWhite.GetComponent<UISprite>().depth = depth + 10;
	}

	/// <summary>
	/// First step of the reveal chain. The full-screen white fades out over 0.63 s. The card's
	/// white and the high beam then fade in, and the card back is hidden while the white is opaque.
	/// Both flashes fade out, the screen white blinks in over 0.21 s and out over 0.18 s, and
	/// EndCardOpenAnimation follows.
	/// </summary>
	private void ShowCard()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goPanelBg = transform.Find("Panel_bg").gameObject;
		var goTexture = goPanelBg.transform.Find("Texture").gameObject;
		// Makes the background tappable. UIButtonMessage sends EndShowScoutResult to this object
		// and passes the tapped object as the argument, which is why that method takes a
		// GameObject it never reads. AddMissingComponent keeps a single such component across
		// pulls.
		goTexture.GetComponent<BoxCollider>().enabled = true;

		var btnMessage = NGUITools.AddMissingComponent<UIButtonMessage>(goTexture);
		btnMessage.target = gameObject;
		btnMessage.functionName = "EndShowScoutResult";

		// A slot renamed to NotUsed stops the chain here, but the background tap has already been
		// enabled.
		if (goPanelRunScout.transform.Find("Sprite_character_" + m_gaChaCard + "_bg") == null)
		{
			return;
		}

		var goSpriteCardBg = goPanelRunScout.transform.Find("Sprite_character_" + m_gaChaCard + "_bg").gameObject;
		var goCardBack = goSpriteCardBg.transform.Find("Sprite_card_back").gameObject;
		goCardBack.SetActive(true);
		goSpriteCardBg.SetActive(true);

		SetGachaCardDepth(20);
		var goWhiteBg = goPanelRunScout.transform.Find("Sprite_white_bg").gameObject;
		goWhiteBg.SetActive(true);
		// Each step adds new tweener components, and they accumulate on these objects until
		// ForceRemoveAllTweener destroys them on reset.
		var onAlpa = goWhiteBg.AddComponent<TweenAlpha>();
		onAlpa.from = 1;
		onAlpa.to = 0;
		onAlpa.delay = 0.0f;
		onAlpa.duration = 0.63f;
		onAlpa.ResetToBeginning();
		EventDelegate.Add(onAlpa.onFinished, StartWhiteInCardBackAndHighBeam);
	}

	// 광선 초기화 관련
	private IEnumerator TurnOnLightExplosion()
	{
		// Matches the 0.24 s delay of the card white fade started alongside, so the explosion
		// appears as the card starts to glow.
		yield return new WaitForSeconds(0.24f);
		m_goLigthExplosion.SetActive(true);
	}

	/// <summary>
	/// The card white goes 0→1 from 0.24 s to 0.54 s, and the high beam 0→1 from 0.33 s to 0.54 s.
	/// Both alphas are zeroed before activation so nothing shows during the delays. Only the beam's
	/// finish moves the chain on.
	/// </summary>
	private void StartWhiteInCardBackAndHighBeam()
	{
		StartCoroutine("TurnOnLightExplosion");
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteCardBg = goPanelRunScout.transform.Find("Sprite_character_" + m_gaChaCard + "_bg").gameObject;
		var cardWhite = goSpriteCardBg.transform.Find("Sprite_white").GetComponent<UISprite>();
		cardWhite.alpha = 0;
		cardWhite.gameObject.SetActive(true);
		TweenAlpha cardWhiteTA = cardWhite.gameObject.AddComponent<TweenAlpha>();
		cardWhiteTA.from = 0.0f;
		cardWhiteTA.to = 1.0f;
		cardWhiteTA.delay = 0.24f;
		cardWhiteTA.duration = 0.3f;
		var highBeam = goPanelRunScout.transform.Find("Texture_high_beam").GetComponent<UITexture>();
		highBeam.alpha = 0;
		highBeam.gameObject.SetActive(true);
		TweenAlpha highBeamTA = highBeam.gameObject.AddComponent<TweenAlpha>();
		highBeamTA.from = 0.0f;
		highBeamTA.to = 1.0f;
		highBeamTA.delay = 0.33f;
		highBeamTA.duration = 0.21f;
		EventDelegate.Add(highBeamTA.onFinished, StartWhiteOutCardBackAndHighBeam);
		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.GET_CREW_LIGHT);
	}

	private void StartWhiteOutCardBackAndHighBeam()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteCardBg = goPanelRunScout.transform.Find("Sprite_character_" + m_gaChaCard + "_bg").gameObject;
		var cardWhite = goSpriteCardBg.transform.Find("Sprite_white").GetComponent<UISprite>();
		cardWhite.gameObject.SetActive(true);
		var goCardBack = goSpriteCardBg.transform.Find("Sprite_card_back").gameObject;
		// The card back is hidden while the white overlay is still opaque, so the card face
		// appears as the white fades over 0.51 s. The beam fades from 0.11 s to 0.51 s, and its
		// finish moves the chain on.
		goCardBack.SetActive(false);

		TweenAlpha cardWhiteTA = cardWhite.gameObject.AddComponent<TweenAlpha>();
		cardWhiteTA.from = 1.0f;
		cardWhiteTA.to = 0.0f;
		cardWhiteTA.delay = 0.0f;
		cardWhiteTA.duration = 0.51f;

		var highBeam = goPanelRunScout.transform.Find("Texture_high_beam").GetComponent<UITexture>();
		highBeam.gameObject.SetActive(true);
		TweenAlpha highBeamTA = highBeam.gameObject.AddComponent<TweenAlpha>();
		highBeamTA.from = 1.0f;
		highBeamTA.to = 0.0f;
		highBeamTA.delay = 0.11f;
		highBeamTA.duration = 0.4f;
		EventDelegate.Add(highBeamTA.onFinished, StartOnlyWhiteIn);
	}

	/// <summary>
	/// The full-screen white fades in over 0.21 s and StartOnlyWhiteOut fades it out over 0.18 s, a
	/// short flash after the face is shown.
	/// </summary>
	private void StartOnlyWhiteIn()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteCardBg = goPanelRunScout.transform.Find("Sprite_white_bg").gameObject;

		TweenAlpha onAlaph = goSpriteCardBg.gameObject.AddComponent<TweenAlpha>();
		onAlaph.from = 0;
		onAlaph.to = 1;
		onAlaph.delay = 0.0f;
		onAlaph.duration = 0.21f;
		EventDelegate.Add(onAlaph.onFinished, StartOnlyWhiteOut);
	}

	private void StartOnlyWhiteOut()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteCardBg = goPanelRunScout.transform.Find("Sprite_white_bg").gameObject;

		TweenAlpha onAlaph = goSpriteCardBg.gameObject.AddComponent<TweenAlpha>();
		onAlaph.from = 1;
		onAlaph.to = 0;
		onAlaph.delay = 0.0f;
		onAlaph.duration = 0.18f;
		EventDelegate.Add(onAlaph.onFinished, EndCardOpenAnimation);
	}

	/// <summary>
	/// The badge depends on m_gachaStage: NEW for NEW_CARD, MAX for MAX_LEVEL_REACHED, none for the
	/// other stages. Every case then moves on to the card move.
	/// </summary>
	private void EndCardOpenAnimation()
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.GET_CREW_CARD);
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var highBeam = goPanelRunScout.transform.Find("Texture_high_beam").GetComponent<UITexture>();
		highBeam.gameObject.SetActive(false);

		if (m_gachaStage == gachaState.NEW_CARD)
		{
			ShowNewEffect();
			StartMoveCardAnimation();
		}
		else if (m_gachaStage == gachaState.MAX_LEVEL_REACHED)
		{
			ShowMaxEffect();
			StartMoveCardAnimation();
		}
		else
		{
			StartMoveCardAnimation();
		}
	}

	/// <summary>
	/// The badge pops out in 0.2 s: scale 0→1, position from the origin up to y 289, alpha 0→1. Its
	/// Sprite_new_bg child gets a 1 s PingPong alpha tween.
	/// </summary>
	private void ShowMaxEffect()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goMax = goPanelRunScout.transform.Find("Sprite_max").gameObject;
		goMax.SetActive(true);
		goMax.GetComponent<UITexture>().alpha = 0;
		var goMaxPopTS = goMax.AddComponent<TweenScale>();
		goMaxPopTS.from = new Vector3(0.0f, 0.0f, 0.0f);
		goMaxPopTS.to = new Vector3(1.0f, 1.0f, 1.0f);
		goMaxPopTS.delay = 0.0f;
		goMaxPopTS.duration = 0.2f;
		var goMaxPopTP = goMax.AddComponent<TweenPosition>();
		goMaxPopTP.from = new Vector3(0, 0, 0);
		goMaxPopTP.to = new Vector3(0, 289f, 0);
		goMaxPopTP.delay = 0.0f;
		goMaxPopTP.duration = 0.2f;
		var goMaxPopTA = goMax.AddComponent<TweenAlpha>();
		goMaxPopTA.from = 0;
		goMaxPopTA.to = 1;
		goMaxPopTA.delay = 0.0f;
		goMaxPopTA.duration = 0.2f;
		var goMaxAni = goMax.transform.Find("Sprite_new_bg").gameObject.AddComponent<TweenAlpha>();
		goMaxAni.from = 0.0f;
		goMaxAni.to = 0.0f;
		goMaxAni.delay = 0;
		goMaxAni.duration = 1.0f;
		goMaxAni.style = UITweener.Style.PingPong;
		goMaxPopTS.PlayForward();
		goMaxPopTP.PlayForward();
		goMaxPopTA.PlayForward();
		goMaxAni.PlayForward();
	}

	/// <summary>
	/// Same pop as ShowMaxEffect, applied to the Sprite_new badge.
	/// </summary>
	private void ShowNewEffect()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goNew = goPanelRunScout.transform.Find("Sprite_new").gameObject;
		goNew.SetActive(true);
		goNew.GetComponent<UITexture>().alpha = 0;
		var goNewPopTS = goNew.AddComponent<TweenScale>();
		goNewPopTS.from = new Vector3(0.0f, 0.0f, 0.0f);
		goNewPopTS.to = new Vector3(1.0f, 1.0f, 1.0f);
		goNewPopTS.delay = 0.0f;
		goNewPopTS.duration = 0.2f;
		var goNewPopTP = goNew.AddComponent<TweenPosition>();
		goNewPopTP.from = new Vector3(0, 0, 0);
		goNewPopTP.to = new Vector3(0, 289f, 0);
		goNewPopTP.delay = 0.0f;
		goNewPopTP.duration = 0.2f;
		var goNewPopTA = goNew.AddComponent<TweenAlpha>();
		goNewPopTA.from = 0;
		goNewPopTA.to = 1;
		goNewPopTA.delay = 0.0f;
		goNewPopTA.duration = 0.2f;
		var goNewAni = goNew.transform.Find("Sprite_new_bg").gameObject.AddComponent<TweenAlpha>();
		goNewAni.from = 0.0f;
		goNewAni.to = 0.0f;
		goNewAni.delay = 0;
		goNewAni.duration = 1.0f;
		goNewAni.style = UITweener.Style.PingPong;
		goNewPopTS.PlayForward();
		goNewPopTP.PlayForward();
		goNewPopTA.PlayForward();
		goNewAni.PlayForward();
	}

	/// <summary>
	/// Whether Sprite_character_right_bg can be found by name decides the layout. If it cannot, the
	/// slot was renamed NotUsed, and only the left card slides to (-205, 70). Otherwise the two
	/// cards slide apart to x -205 and 205. Every slide waits 0.2 s and lasts 0.5 s, and only the
	/// left tween carries on the chain.
	/// </summary>
	private void StartMoveCardAnimation()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goLeftCardBg = goPanelRunScout.transform.Find("Sprite_character_left_bg").gameObject;
		goLeftCardBg.SetActive(true);
		GameObject goRightCardBg = null;

		if (goPanelRunScout.transform.Find("Sprite_character_right_bg") == null)
		{
			goRightCardBg = goPanelRunScout.transform.Find("NotUsed").gameObject;
			goRightCardBg.SetActive(false);
			var leftTP = goLeftCardBg.AddComponent<TweenPosition>();
			leftTP.from = goLeftCardBg.transform.localPosition;
			leftTP.to = new Vector3(-205.0f, 70.0f, 0);
			leftTP.delay = 0.2f;
			leftTP.duration = 0.5f;

			if (m_gachaStage == UICrewSystemScout.gachaState.DEFAULT)
			{
				EventDelegate.Add(leftTP.onFinished, StartConsumAnimation);
			}
			else if (m_gachaStage == UICrewSystemScout.gachaState.NEW_CARD)
			{
				EventDelegate.Add(leftTP.onFinished, StartShowAttribEffect);
			}
			else if (m_gachaStage == UICrewSystemScout.gachaState.MAX_LEVEL_REACHED)
			{
				EventDelegate.Add(leftTP.onFinished, ChangeCardToCoinAnimation);
			}

			leftTP.PlayForward();
		}
		else
		{
			goRightCardBg = goPanelRunScout.transform.Find("Sprite_character_right_bg").gameObject;
			goRightCardBg.SetActive(true);
			var leftTP = goLeftCardBg.AddComponent<TweenPosition>();
			leftTP.from = goLeftCardBg.transform.localPosition;
			leftTP.to = new Vector3(-205.0f, 70.0f, 0);
			leftTP.delay = 0.2f;
			leftTP.duration = 0.5f;
			var rightTP = goRightCardBg.AddComponent<TweenPosition>();
			rightTP.from = goRightCardBg.transform.localPosition;
			rightTP.to = new Vector3(205.0f, 70.0f, 0);
			rightTP.delay = 0.2f;
			rightTP.duration = 0.5f;

			// DEFAULT and GACHA_CARD_IS_CONSUMER absorb the right card into the left one. NEW_CARD
			// goes straight to the stat list, and MAX_LEVEL_REACHED turns the right card into
			// coins.
			if (m_gachaStage == UICrewSystemScout.gachaState.DEFAULT || m_gachaStage == UICrewSystemScout.gachaState.GACHA_CARD_IS_CONSUMER)
			{
				EventDelegate.Add(leftTP.onFinished, StartConsumAnimation);
			}
			else if (m_gachaStage == UICrewSystemScout.gachaState.NEW_CARD)
			{
				EventDelegate.Add(leftTP.onFinished, StartShowAttribEffect);
			}
			else if (m_gachaStage == UICrewSystemScout.gachaState.MAX_LEVEL_REACHED)
			{
				EventDelegate.Add(leftTP.onFinished, ChangeCardToCoinAnimation);
			}

			leftTP.PlayForward();
			rightTP.PlayForward();
		}
	}

	/// <summary>
	/// The right card's white overlay fades in over 0.7 s. At 0.9 s the card vanishes within 0.05 s
	/// while stretching threefold over 0.2 s. The stretch's finish, registered one-shot, shows the
	/// coin value.
	/// </summary>
	private void ChangeCardToCoinAnimation()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteCardBg = goPanelRunScout.transform.Find("Sprite_character_right_bg").gameObject;
		var goWhiteBg = goSpriteCardBg.transform.Find("Sprite_white").GetComponent<UISprite>();
		goWhiteBg.alpha = 0;
		goWhiteBg.gameObject.SetActive(true);
		var whiteOnAlapa = goWhiteBg.gameObject.AddComponent<TweenAlpha>();
		whiteOnAlapa.from = 0;
		whiteOnAlapa.to = 1;		// full 100%
		whiteOnAlapa.duration = 0.7f;
		whiteOnAlapa.PlayForward();
		whiteOnAlapa.ResetToBeginning();
		var cardOffAlaph = goSpriteCardBg.AddComponent<TweenAlpha>();
		cardOffAlaph.from = 1;
		cardOffAlaph.to = 0;
		cardOffAlaph.duration = 0.05f;
		cardOffAlaph.delay = 0.9f;
		cardOffAlaph.PlayForward();
		cardOffAlaph.ResetToBeginning();
		var cardSpreadWithLineTS = goSpriteCardBg.AddComponent<TweenScale>();
		cardSpreadWithLineTS.from = new Vector3(1.0f, 1.0f, 1.0f);
		cardSpreadWithLineTS.to = new Vector3(3.0f, 3.0f, 35.0f);
		cardSpreadWithLineTS.duration = 0.2f;
		cardSpreadWithLineTS.delay = 0.9f;
		cardSpreadWithLineTS.PlayForward();
		cardSpreadWithLineTS.ResetToBeginning();
		EventDelegate.Add(cardSpreadWithLineTS.onFinished, ShowGetCoinValue, true);
	}

	/// <summary>
	/// Shows a plus sign and the coin amount from the data manager, e.g. "+500". The coroutine
	/// keeps it up for 1 s, hides it, waits 0.1 s and then starts the stat list.
	/// </summary>
	private void ShowGetCoinValue()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goMaxCoin = goPanelRunScout.transform.Find("Sprite_max_coin").gameObject;
		var goMaxCoinValue = goMaxCoin.transform.Find("Label_max_coin_value").GetComponent<UILabel>();
		goMaxCoinValue.text = "+" + crewDataMgr.maxLevelCoinValue.ToString();
		goMaxCoin.SetActive(true);
		StartCoroutine("WaitInCoinValueAndCallAttib");
	}

	private IEnumerator WaitInCoinValueAndCallAttib()
	{
		yield return new WaitForSeconds(1.0f);
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteMaxCoin = goPanelRunScout.transform.Find("Sprite_max_coin").gameObject;
		goSpriteMaxCoin.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		StartShowAttribEffect();
	}

	/// <summary>
	/// SetLevelUpInfo must run first, because RunExpTimer reads the levels and slider values it
	/// stores. The right card turns solid white (overlay depth 100, alpha 1). After a 0.2 s delay
	/// it flies onto the left card's spot over 0.5 s, shrinking to nothing and spinning. The finish
	/// of the position tween starts the exp bar; the finish of the scale tween flashes the left
	/// card.
	/// </summary>
	private void StartConsumAnimation()
	{
		SetLevelUpInfo();
		ShowExpDetail();
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteCardBg = goPanelRunScout.transform.Find("Sprite_character_right_bg").gameObject;
		var goWhiteBg = goSpriteCardBg.transform.Find("Sprite_white").GetComponent<UISprite>();
		goWhiteBg.depth = 100;
		goWhiteBg.alpha = 1;
		goWhiteBg.gameObject.SetActive(true);
		var cardTP = goSpriteCardBg.AddComponent<TweenPosition>();
		cardTP.from = goSpriteCardBg.transform.localPosition;
		cardTP.to = new Vector3(-205.0f, 70.0f, 0);
		cardTP.delay = 0.2f;
		cardTP.duration = 0.5f;
		EventDelegate.Add(cardTP.onFinished, StartExpSlideEffect);
		var cardTW = goSpriteCardBg.AddComponent<TweenScale>();
		cardTW.from = goSpriteCardBg.transform.localScale;
		cardTW.to = new Vector3(0.0f, 0.0f, 0.0f);
		cardTW.delay = 0.2f;
		cardTW.duration = 0.5f;
		EventDelegate.Add(cardTW.onFinished, TwinkleLeftCard_1);
		var cardTR = goSpriteCardBg.AddComponent<TweenRotation>();
		cardTR.from = new Vector3(goSpriteCardBg.transform.localRotation.x, goSpriteCardBg.transform.localRotation.y, goSpriteCardBg.transform.localRotation.z);
		cardTR.to = new Vector3(999999.0f, 999999.0f, 0);
		cardTR.delay = 0.2f;
		cardTR.duration = 0.5f;
		cardTP.PlayForward();
		cardTW.PlayForward();
		cardTR.PlayForward();
	}

	/// <summary>
	/// The left card's white goes 0→1 in 0.07 s; TwinkleLeftCard_2 then brings it back to 0 in
	/// another 0.07 s, with the twinkle effect switched on.
	/// </summary>
	private void TwinkleLeftCard_1()
	{
		m_goTwincle.SetActive(true);
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteCardBg = goPanelRunScout.transform.Find("Sprite_character_left_bg").gameObject;
		var goWhiteBg = goSpriteCardBg.transform.Find("Sprite_white").GetComponent<UISprite>();
		goWhiteBg.alpha = 0;
		goWhiteBg.gameObject.SetActive(true);
		var whiteOnTA = goWhiteBg.gameObject.AddComponent<TweenAlpha>();
		whiteOnTA.from = 0;
		whiteOnTA.to = 1;
		whiteOnTA.duration = 0.07f;
		whiteOnTA.PlayForward();
		EventDelegate.Add(whiteOnTA.onFinished, TwinkleLeftCard_2, true);
	}

	private void TwinkleLeftCard_2()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteCardBg = goPanelRunScout.transform.Find("Sprite_character_left_bg").gameObject;
		var goWhiteBg = goSpriteCardBg.transform.Find("Sprite_white").GetComponent<UISprite>();
		var whiteOnTA = goWhiteBg.gameObject.AddComponent<TweenAlpha>();
		whiteOnTA.from = 1;
		whiteOnTA.to = 0;
		whiteOnTA.duration = 0.07f;
		whiteOnTA.PlayForward();
	}

	/// <summary>
	/// The exp panel fades in from alpha 0 over 0.6 s, and the bottom background is hidden.
	/// </summary>
	private void ShowExpDetail()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteExpBg = goPanelRunScout.transform.Find("Sprite_exp_bg").gameObject;
		goSpriteExpBg.GetComponent<UISprite>().alpha = 0;
		goSpriteExpBg.gameObject.SetActive(true);
		m_spBotBg.gameObject.SetActive(false);
		var goExpAlpha = goSpriteExpBg.gameObject.AddComponent<TweenAlpha>();
		goExpAlpha.from = 0;
		goExpAlpha.to = 1;
		goExpAlpha.duration = 0.6f;
		goExpAlpha.PlayForward();
	}

	/// <summary>
	/// Plays the level-up sound only when the level changed. It then fades the exp panel out over
	/// 0.2 s after a 0.5 s delay, and starts the stat list once through a one-shot callback.
	/// </summary>
	private void HideExpDetail()
	{
		if (m_isLevelUp)
		{
			WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.CREW_LV_UP);
		}

		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteExpBg = goPanelRunScout.transform.Find("Sprite_exp_bg").gameObject;
		var goExpAlpha = goSpriteExpBg.gameObject.AddComponent<TweenAlpha>();
		goExpAlpha.from = 1;
		goExpAlpha.to = 0;
		goExpAlpha.duration = 0.2f;
		goExpAlpha.delay = 0.5f;
		goExpAlpha.PlayForward();
		goExpAlpha.ResetToBeginning();
		EventDelegate.Add(goExpAlpha.onFinished, StartShowAttribEffect, true);
	}

	/// <summary>
	/// The loop sound is tied to this object, and RunExpTimer stops it when the bar reaches its
	/// target.
	/// </summary>
	private void StartExpSlideEffect()
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.EXP_START);
		WrtSoundEffect.UISoundEffectPlayer.PlayLoopClip(WrtSoundEffect.EffectName.EXP_LOOP, 1.0f, this.gameObject);
		StartCoroutine("RunExpTimer");
	}

	/// <summary>
	/// Moves the before slider by 0.02 each frame. Each pass takes one step, waits a frame, starts
	/// a fresh RunExpTimer and ends, so it re-reads the fields every time. Below the target level
	/// it fills to 1, resets to 0 and raises mBeforeLvl. At the target level it runs up to
	/// mAfterTuningSlideValue. For levels 3→5 from 0.5 to 0.25: about 25 frames finish level 3, 50
	/// cover level 4 and about 13 reach 0.25.
	/// </summary>
	private IEnumerator RunExpTimer()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteExpBg = goPanelRunScout.transform.Find("Sprite_exp_bg").gameObject;
		var labelExpDetail = goSpriteExpBg.transform.Find("Label_exp_detail").GetComponent<UILabel>();
		var labelLvAfter = goSpriteExpBg.transform.Find("Label_lv_after").GetComponent<UILabel>();
		var labelLvBefore = goSpriteExpBg.transform.Find("Label_lv_before").GetComponent<UILabel>();
		var sliderExpAfter = goSpriteExpBg.transform.Find("Progress_exp_after").GetComponent<UISlider>();
		var sliderExpBefore = goSpriteExpBg.transform.Find("Progress_exp_before").GetComponent<UISlider>();
		var spriteLVAni = goSpriteExpBg.transform.Find("Sprite_lv_ani").GetComponent<UISprite>();
		var labelLvUp = goSpriteExpBg.transform.Find("Label_lv_up").GetComponent<UILabel>();
		Dictionary<short, game_crew_level_info> levelTable = null;
		levelTable = crewDataMgr.gameCrewLevelInfo;
		float expectMaxExp = 0;
		float expectMinExp = 0;
		// Needs level-table entries for mBeforeLvl and mBeforeLvl + 1, since a dictionary indexer
		// throws KeyNotFoundException on an absent key. The label shows progress inside that
		// range: thresholds 100 and 250 with slider 0.5 read "75/150".
		expectMinExp = levelTable[(short) mBeforeLvl].GetPropTable((short) 686);
		expectMaxExp = levelTable[(short) (mBeforeLvl + 1)].GetPropTable((short) 686);
		labelExpDetail.text = string.Format("{0}/{1}", (int) ((expectMaxExp - expectMinExp) * mBeforeTuningSlideValue), expectMaxExp - expectMinExp);
		labelLvBefore.text = mBeforeLvl.ToString();

		if (mBeforeLvl < mAfterLvl)
		{
			// The target bar stays full while earlier levels are still being passed.
			sliderExpAfter.value = 1.0f;

			if (mBeforeTuningSlideValue >= 1.0f)
			{
				mBeforeTuningSlideValue = 0;
				sliderExpBefore.value = mBeforeTuningSlideValue;
				yield return null;
				mBeforeLvl++;
				StartCoroutine("RunExpTimer");
				yield break;
			}
			else
			{
				sliderExpBefore.value = mBeforeTuningSlideValue;
				mBeforeTuningSlideValue += 0.02f;
				yield return null;
				StartCoroutine("RunExpTimer");
				yield break;
			}
		}
		else
		{
			sliderExpAfter.value = mAfterTuningSlideValue;

			// At the end the bar is clamped to the target and the loop sound is replaced by the
			// end sound. After 0.5 s the level widgets collapse to show only the final level.
			if (mBeforeTuningSlideValue >= mAfterTuningSlideValue)
			{
				mBeforeTuningSlideValue = mAfterTuningSlideValue;
				sliderExpBefore.value = mBeforeTuningSlideValue;
				WrtSoundEffect.UISoundEffectPlayer.StopLoopClip(this.gameObject);
				WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.EXP_END);
				yield return new WaitForSeconds(0.5f);
				labelExpDetail.text = string.Empty;
				labelLvBefore.text = mAfterLvl.ToString();
				labelLvAfter.gameObject.SetActive(false);
				spriteLVAni.gameObject.SetActive(false);
				labelLvUp.gameObject.SetActive(false);

				if (m_isLevelUp)
				{
					ChangeCardLevel();
				}
				else
				{
					HideExpDetail();
				}

				yield break;
			}
			else
			{
				sliderExpBefore.value = mBeforeTuningSlideValue;
				mBeforeTuningSlideValue += 0.02f;
				yield return null;
				StartCoroutine("RunExpTimer");
				yield break;
			}
		}
	}

	/// <summary>
	/// Reached from the NEW_CARD move, the coin step or the exp panel fade. ENGINEER uses the
	/// five-row list and every other job the four-row list. Row i fades in while sliding 650 units
	/// in from the right, starting at 0.2·i s and lasting 0.3 s. With four rows the last one ends
	/// at 1.1 s, and its one-shot finish calls EndOfAllAnimation.
	/// </summary>
	private void StartShowAttribEffect()
	{
		SetAttribInfo();
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteExpBg = goPanelRunScout.transform.Find("Sprite_exp_bg").gameObject;
		goSpriteExpBg.SetActive(false);
		short crewNo = 0;

		// MAX_LEVEL_REACHED describes the absorbed crew; every other stage describes the consumer
		// crew.
		if (m_gachaStage == gachaState.MAX_LEVEL_REACHED)
		{
			crewNo = crewDataMgr.absorbedCrewNo;
		}
		else
		{
			crewNo = crewDataMgr.consumerCrewNo;
		}

		m_lbCrewJob.text = crewDataMgr.GetCrewJobString(crewDataMgr.GetCrewJob(crewNo));
		m_lbCrewJob.gameObject.SetActive(true);
		m_goBonus.SetActive(true);
		var job = (CrewDataManager.CrewJob) crewDataMgr.GetCrewJob(crewNo);
		GameObject goPanelAttrib = null;
		int attribCount = 0;

		if (job == CrewDataManager.CrewJob.ENGINEER)
		{
			goPanelAttrib = goPanelRunScout.transform.Find("AttribLabelList_type_2").gameObject;
			attribCount = 5;
		}
		else
		{
			goPanelAttrib = goPanelRunScout.transform.Find("AttribLabelList_type_1").gameObject;
			attribCount = 4;
		}

		for (int i = 1; i <= attribCount; i++)
		{
			var goAttribName = goPanelAttrib.transform.Find("Sprite_attrib_bg_" + i.ToString()).gameObject;
			goAttribName.GetComponent<UISprite>().alpha = 0;
			var attribAlphTA = goAttribName.AddComponent<TweenAlpha>();
			attribAlphTA.from = 0;
			attribAlphTA.to = 1;
			attribAlphTA.delay = 0.2f * i;
			attribAlphTA.duration = 0.3f;
			var attribPosTP = goAttribName.AddComponent<TweenPosition>();
			var goAttribPos = new Vector3(goAttribName.transform.localPosition.x + 650, goAttribName.transform.localPosition.y, 0);
			attribPosTP.from = goAttribPos;
			attribPosTP.to = goAttribName.transform.localPosition;
			attribPosTP.delay = 0.2f * i;
			attribPosTP.duration = 0.3f;

			if (i == attribCount)
			{
				EventDelegate.Add(attribPosTP.onFinished, EndOfAllAnimation, true);
			}
			else
			{
				EventDelegate.Add(attribPosTP.onFinished, EndOfAttribEffect, true);
			}

			attribAlphTA.PlayForward();
			attribPosTP.PlayForward();
		}

		// Plays the sound once per row, 0.262 s apart, alongside the row tweens.
		StartCoroutine(playStatSoundEffect(attribCount));
		goPanelAttrib.SetActive(true);
	}

	private void EndOfAttribEffect()
	{
	}

	private IEnumerator playStatSoundEffect(int cnt)
	{
		for (int i = 0; i < cnt; ++i)
		{
			WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.CREW_LV_UP);
			yield return new WaitForSeconds(0.262f);
		}
	}

	/// <summary>
	/// Marks the result finished, so the next background tap resets the screen instead of speeding
	/// up tweens.
	/// </summary>
	private void EndOfAllAnimation()
	{
		isEnded = true;
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goTSParkBotBg = goPanelRunScout.transform.Find("Sprite_touch_me_bot_bg").gameObject;
		goTSParkBotBg.SetActive(true);
		m_goScreenSparkle.SetActive(true);
		m_spBotBg.gameObject.SetActive(false);
		m_goTwincle.SetActive(false);
		m_goLigthExplosion.SetActive(false);
	}

	/// <summary>
	/// The left card's level label switches to the final level and shrinks from 12x to normal size
	/// over 0.3 s after a 0.2 s delay. HideExpDetail then runs once.
	/// </summary>
	private void ChangeCardLevel()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteCardBg = goPanelRunScout.transform.Find("Sprite_character_left_bg").gameObject;
		var labelCharacterLv = goSpriteCardBg.transform.Find("Label_character_lv").GetComponent<UILabel>();
		labelCharacterLv.text = mAfterLvl.ToString();
		labelCharacterLv.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		var goCharcterLvTS = labelCharacterLv.gameObject.AddComponent<TweenScale>();
		goCharcterLvTS.from = new Vector3(12.0f, 12.0f, 12.0f);
		goCharcterLvTS.to = new Vector3(1.0f, 1.0f, 1.0f);
		goCharcterLvTS.delay = 0.2f;
		goCharcterLvTS.duration = 0.3f;
		EventDelegate.Add(goCharcterLvTS.onFinished, HideExpDetail, true);
		goCharcterLvTS.PlayForward();
	}

	/// <summary>
	/// Compares the consumer crew record (after) with the removed crew record (before), both looked
	/// up by the data manager's crew numbers. Exp thresholds come from the level table. The exp
	/// label, both sliders and the level fields RunExpTimer uses are set for one of three cases:
	/// final level 1, unchanged level, or a level-up.
	/// </summary>
	private void SetLevelUpInfo()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteExpBg = goPanelRunScout.transform.Find("Sprite_exp_bg").gameObject;
		var labelExpDetail = goSpriteExpBg.transform.Find("Label_exp_detail").GetComponent<UILabel>();
		var labelLvAfter = goSpriteExpBg.transform.Find("Label_lv_after").GetComponent<UILabel>();
		var labelLvBefore = goSpriteExpBg.transform.Find("Label_lv_before").GetComponent<UILabel>();
		var labelLvUp = goSpriteExpBg.transform.Find("Label_lv_up").GetComponent<UILabel>();
		var sliderExpAfter = goSpriteExpBg.transform.Find("Progress_exp_after").GetComponent<UISlider>();
		var sliderExpBefore = goSpriteExpBg.transform.Find("Progress_exp_before").GetComponent<UISlider>();
		var spriteLVAni = goSpriteExpBg.transform.Find("Sprite_lv_ani").GetComponent<UISprite>();
		var absorbedCrew = crewDataMgr.consumerCrew.GetCrewTable()[crewDataMgr.consumerCrewNo];
		var removedCrew = crewDataMgr.removedCrewInfo.GetCrewTable()[crewDataMgr.removedCrewNo];
		var levelTable = crewDataMgr.gameCrewLevelInfo;
		var afterLvlToNo = absorbedCrew.GetPropTable((short) 685);
		var afterExp = absorbedCrew.GetPropTable((short) 686);
		var afterExpCriteria = levelTable[(short) afterLvlToNo].GetPropTable((short) 686);
		int beforeLvlToNo = 0;

		if (m_gachaStage == gachaState.GACHA_CARD_IS_CONSUMER)
		{
			// A pulled card equal to the consumer starts from level 1, which matches the level the
			// left card showed.
			beforeLvlToNo = 1;
		}
		else
		{
			beforeLvlToNo = removedCrew.GetPropTable((short) 685);
		}

		var beforeExp = removedCrew.GetPropTable((short) 686);
		var beforeExpCriteria = levelTable[(short) beforeLvlToNo].GetPropTable((short) 686);
		var nextExpCriteria = levelTable[(short) (afterLvlToNo + 1)].GetPropTable((short) 686);
		labelLvBefore.text = beforeLvlToNo.ToString();
		mBeforeLvl = (int) beforeLvlToNo;
		mAfterLvl = (int) afterLvlToNo;

		// Final level 1: the label shows the raw after exp. With thresholds 0 and 100 and exp
		// going 20→60, it reads "60/100(+40)" and the sliders are 0.2 and 0.6.
		if (afterLvlToNo == 1)
		{
			labelLvAfter.gameObject.SetActive(false);
			spriteLVAni.gameObject.SetActive(false);
			labelLvUp.gameObject.SetActive(false);
			// [5a99e8]…[-] is NGUI colour markup that tints the gain.
			labelExpDetail.text = string.Format("{0}/{1}[5a99e8](+{2})[-]", afterExp, nextExpCriteria - beforeExpCriteria, afterExp - beforeExp);
			sliderExpBefore.value = (float) (beforeExp - beforeExpCriteria) / (float) (nextExpCriteria - beforeExpCriteria);
			sliderExpAfter.value = (float) (afterExp - beforeExpCriteria) / (float) (nextExpCriteria - beforeExpCriteria);
			mAfterTuningSlideValue = sliderExpAfter.value;
			mBeforeTuningSlideValue = sliderExpBefore.value;
		}
		else if (beforeLvlToNo == afterLvlToNo)
		{
			labelLvAfter.gameObject.SetActive(false);
			spriteLVAni.gameObject.SetActive(false);
			labelLvUp.gameObject.SetActive(false);
			labelExpDetail.text = string.Format("{0}/{1}[5a99e8](+{2})[-]", afterExp - beforeExpCriteria, nextExpCriteria - beforeExpCriteria, afterExp - beforeExp);
			sliderExpBefore.value = (float) (beforeExp - beforeExpCriteria) / (float) (nextExpCriteria - beforeExpCriteria);
			sliderExpAfter.value = (float) (afterExp - beforeExpCriteria) / (float) (nextExpCriteria - beforeExpCriteria);
			mAfterTuningSlideValue = sliderExpAfter.value;
			mBeforeTuningSlideValue = sliderExpBefore.value;
		}
		else
		{
			// Level-up: the label and the after slider are measured in the new level's range. A
			// level 2→3 change with thresholds 100, 250 and 450 and exp 175→300 reads
			// "50/200(+125)" with a target of 0.25.
			m_isLevelUp = true;
			labelLvAfter.gameObject.SetActive(true);
			spriteLVAni.gameObject.SetActive(true);
			labelLvUp.gameObject.SetActive(true);
			labelLvAfter.text = afterLvlToNo.ToString();
			labelExpDetail.text = string.Format("{0}/{1}[5a99e8](+{2})[-]", afterExp - afterExpCriteria, nextExpCriteria - afterExpCriteria, afterExp - beforeExp);
			sliderExpBefore.value = 0.0f;
			sliderExpAfter.value = (float) (afterExp - afterExpCriteria) / (float) (nextExpCriteria - afterExpCriteria);
			mAfterTuningSlideValue = sliderExpAfter.value;
			// The starting point is the before exp's share of the span between the before and
			// after level thresholds: (175−100)/(250−100) = 0.5.
			mBeforeTuningSlideValue = (float) (beforeExp - beforeExpCriteria) / (float) (afterExpCriteria - beforeExpCriteria);
		}
	}

	/// <summary>
	/// Fills the stat rows with after values and change arrows. For MAX_LEVEL_REACHED and NEW_CARD,
	/// before and after come from the same record, so every change is zero and the change labels
	/// and arrows are blanked. Other stages compare the consumer record with the removed one. Each
	/// side's stats come from the crew's level stat table at its own level.
	/// </summary>
	private void SetAttribInfo()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		short crewNo = 0;
		player_crew_info afterCrew = null;
		player_crew_info beforeCrew = null;
		short afterIndex = 0;
		short beforeLvl = 0;
		game_crew_info crewInfo = null;
		game_crew_level_stat_table_info crewLevelStatInfo = null;
		game_crew_level_stat_info afterCrewLvStat = null;
		game_crew_level_stat_info beforeCrewLvStat = null;

		if (m_gachaStage == gachaState.MAX_LEVEL_REACHED)
		{
			crewNo = crewDataMgr.absorbedCrewNo;
			afterCrew = crewDataMgr.absorbedCrew.GetCrewTable()[crewDataMgr.absorbedCrewNo];
			beforeCrew = crewDataMgr.absorbedCrew.GetCrewTable()[crewDataMgr.absorbedCrewNo];
			afterIndex = (short) afterCrew.GetPropTable((short) 698);
			beforeLvl = (short) beforeCrew.GetPropTable((short) 698);
			crewInfo = crewDataMgr.gameCrewInfo[crewNo];
			crewLevelStatInfo = crewInfo.GetLevelStatTableInfo();
			afterCrewLvStat = crewLevelStatInfo.GetLevelStatTable()[afterIndex];
			beforeCrewLvStat = crewLevelStatInfo.GetLevelStatTable()[beforeLvl];
		}
		else if (m_gachaStage == gachaState.NEW_CARD)
		{
			crewNo = crewDataMgr.consumerCrewNo;
			afterCrew = crewDataMgr.consumerCrew.GetCrewTable()[crewDataMgr.consumerCrewNo];
			beforeCrew = crewDataMgr.consumerCrew.GetCrewTable()[crewDataMgr.consumerCrewNo];
			afterIndex = (short) afterCrew.GetPropTable((short) 685);
			beforeLvl = (short) beforeCrew.GetPropTable((short) 685);
			crewInfo = crewDataMgr.gameCrewInfo[crewNo];
			crewLevelStatInfo = crewInfo.GetLevelStatTableInfo();
			afterCrewLvStat = crewLevelStatInfo.GetLevelStatTable()[afterIndex];
			beforeCrewLvStat = crewLevelStatInfo.GetLevelStatTable()[beforeLvl];
		}
		else
		{
			crewNo = crewDataMgr.consumerCrewNo;
			afterCrew = crewDataMgr.consumerCrew.GetCrewTable()[crewDataMgr.consumerCrewNo];
			beforeCrew = crewDataMgr.removedCrewInfo.GetCrewTable()[crewDataMgr.removedCrewNo];
			afterIndex = (short) afterCrew.GetPropTable((short) 685);
			beforeLvl = (short) beforeCrew.GetPropTable((short) 685);
			crewInfo = crewDataMgr.gameCrewInfo[crewNo];
			crewLevelStatInfo = crewInfo.GetLevelStatTableInfo();
			afterCrewLvStat = crewLevelStatInfo.GetLevelStatTable()[afterIndex];
			beforeCrewLvStat = crewLevelStatInfo.GetLevelStatTable()[beforeLvl];
		}

		var job = (CrewDataManager.CrewJob) crewDataMgr.GetCrewJob(crewNo);
		GameObject goPanelAttrib = null;

		if (job == CrewDataManager.CrewJob.ENGINEER)
		{
			goPanelAttrib = goPanelRunScout.transform.Find("AttribLabelList_type_2").gameObject;
		}
		else
		{
			goPanelAttrib = goPanelRunScout.transform.Find("AttribLabelList_type_1").gameObject;
		}

		if (job == CrewDataManager.CrewJob.DRIVER)
		{
			for (int i = 1; i < 5; i++)
			{
				var goAttribName = goPanelAttrib.transform.Find("Sprite_attrib_bg_" + i.ToString()).gameObject;
				var labelAttribName = goAttribName.transform.Find("Label_attrib_" + i.ToString()).GetComponent<UILabel>();
				labelAttribName.text = Localization.Localize("CSUI_DRIVER_ATTRIB_" + i.ToString());
				var labelAttribValue = goAttribName.transform.Find("Label_attrib_value_" + i.ToString()).GetComponent<UILabel>();
				decimal attribValue = 0;
				decimal attrib = afterCrewLvStat.GetPropTable(crewDataMgr.driverStatPropValue[i - 1]);

				// Row 1, when MPH is on, is first multiplied by 0.62137, the kilometre-to-mile
				// factor. It is then divided by 12 and rounded to a whole number away from zero:
				// 600 gives 50, or 31 in MPH (600·0.62137/12 ≈ 31.07). Other rows are divided by
				// 10 and kept to one decimal, so 57 gives 5.7.
				if (i == 1)
				{
					// Unit ReWork
					if (GameSettings.instance.MPH)
					{
						attrib = (decimal) ((float) attrib * 0.62137f);
					}

					attribValue = Math.Round(attrib / 12.0m, MidpointRounding.AwayFromZero);
				}
				else
				{
					attribValue = Math.Round(attrib / 10.0m, 1, MidpointRounding.AwayFromZero);
				}

				labelAttribValue.text = "+" + string.Format("{0:0.#}", attribValue.ToString());
				decimal beforeAttribValue = 0;
				attrib = beforeCrewLvStat.GetPropTable(crewDataMgr.driverStatPropValue[i - 1]);

				if (i == 1)
				{
					// Unit ReWork
					if (GameSettings.instance.MPH)
					{
						attrib = (decimal) ((float) attrib * 0.62137f);
					}

					beforeAttribValue = Math.Round(attrib / 12.0m, MidpointRounding.AwayFromZero);
				}
				else
				{
					beforeAttribValue = Math.Round(attrib / 10.0m, 1, MidpointRounding.AwayFromZero);
				}

				var labelChangeValue = goAttribName.transform.Find("Label_attrib_change_value_" + i.ToString()).GetComponent<UILabel>();
				var spriteArrow = goAttribName.transform.Find("Sprite_arrow_" + i.ToString()).GetComponent<UISprite>();
				// With 5.7 after and 5.2 before, the row shows 0.5 in green with the increase
				// arrow. A drop shows its size in red with the decrease arrow, and no change
				// blanks both.
				var diffValue = attribValue - beforeAttribValue;
				labelChangeValue.text = string.Format("{0:0.#}", Math.Abs(diffValue));

				if (diffValue > 0)
				{
					spriteArrow.spriteName = "comm_24p_inc";
					labelChangeValue.color = new Color(0f, 197f / 255, 0f);
				}
				else if (diffValue < 0)
				{
					spriteArrow.spriteName = "comm_24p_dec";
					labelChangeValue.color = Color.red;
				}
				else
				{
					labelChangeValue.text = string.Empty;
					spriteArrow.spriteName = string.Empty;
				}
			}
		}
		else if (job == CrewDataManager.CrewJob.MECHANIC)
		{
			for (int i = 1; i < 5; i++)
			{
				var goAttribName = goPanelAttrib.transform.Find("Sprite_attrib_bg_" + i.ToString()).gameObject;
				var labelAttribName = goAttribName.transform.Find("Label_attrib_" + i.ToString()).GetComponent<UILabel>();
				labelAttribName.text = Localization.Localize("CSUI_MECHANIC_ATTRIB_" + i.ToString());
				var labelAttribValue = goAttribName.transform.Find("Label_attrib_value_" + i.ToString()).GetComponent<UILabel>();
				decimal attribValue = 0;
				decimal attrib = afterCrewLvStat.GetPropTable(crewDataMgr.mechanicStatPropValue[i - 1]);

				// Row 1 shows the raw stat value. The other rows are divided by 100 and kept to
				// one decimal, so 1250 gives 12.5.
				if (i == 1)
				{
					attribValue = (decimal) afterCrewLvStat.GetPropTable(crewDataMgr.mechanicStatPropValue[i - 1]);
				}
				else
				{
					attribValue = Math.Round(attrib / 100.0m, 1, MidpointRounding.AwayFromZero);
				}

				labelAttribValue.text = "+" + string.Format("{0:0.#}", attribValue.ToString());
				decimal beforeAttribValue = 0;
				attrib = beforeCrewLvStat.GetPropTable(crewDataMgr.mechanicStatPropValue[i - 1]);

				if (i == 1)
				{
					beforeAttribValue = (decimal) beforeCrewLvStat.GetPropTable(crewDataMgr.mechanicStatPropValue[i - 1]);
				}
				else
				{
					beforeAttribValue = Math.Round(attrib / 100m, 1, MidpointRounding.AwayFromZero);
				}

				var labelChangeValue = goAttribName.transform.Find("Label_attrib_change_value_" + i.ToString()).GetComponent<UILabel>();
				var spriteArrow = goAttribName.transform.Find("Sprite_arrow_" + i.ToString()).GetComponent<UISprite>();
				var diffValue = attribValue - beforeAttribValue;
				labelChangeValue.text = string.Format("{0:0.#}", Math.Abs(diffValue));

				if (diffValue > 0)
				{
					spriteArrow.spriteName = "comm_24p_inc";
					labelChangeValue.color = new Color(0f, 197f / 255, 0f);
				}
				else if (diffValue < 0)
				{
					spriteArrow.spriteName = "comm_24p_dec";
					labelChangeValue.color = Color.red;
				}
				else
				{
					labelChangeValue.text = string.Empty;
					spriteArrow.spriteName = string.Empty;
				}
			}
		}
		else if (job == CrewDataManager.CrewJob.ENGINEER)
		{
			// Five rows worked in float, divided by 100 to one decimal. The difference is rounded
			// again so float subtraction leftovers such as 0.2000001 do not reach the label.
			for (int i = 1; i < 6; i++)
			{
				var goAttribName = goPanelAttrib.transform.Find("Sprite_attrib_bg_" + i.ToString()).gameObject;
				var labelAttribName = goAttribName.transform.Find("Label_attrib_" + i.ToString()).GetComponent<UILabel>();
				labelAttribName.text = Localization.Localize("CSUI_ENGINEER_ATTRIB_" + i.ToString());
				var labelAttribValue = goAttribName.transform.Find("Label_attrib_value_" + i.ToString()).GetComponent<UILabel>();
				float attribValue = afterCrewLvStat.GetPropTable(crewDataMgr.engineerStatPropValue[i - 1]);
				attribValue = (float) Math.Round(attribValue / 100.0f, 1, MidpointRounding.AwayFromZero);
				labelAttribValue.text = "+" + attribValue.ToString();
				float beforeAttribValue = beforeCrewLvStat.GetPropTable(crewDataMgr.engineerStatPropValue[i - 1]);
				beforeAttribValue = (float) Math.Round(beforeAttribValue / 100.0f, 1, MidpointRounding.AwayFromZero);
				var labelChangeValue = goAttribName.transform.Find("Label_attrib_change_value_" + i.ToString()).GetComponent<UILabel>();
				var spriteArrow = goAttribName.transform.Find("Sprite_arrow_" + i.ToString()).GetComponent<UISprite>();
				var diffValue = (float) Math.Round(attribValue - beforeAttribValue, 1, MidpointRounding.AwayFromZero);
				labelChangeValue.text = Mathf.Abs(diffValue).ToString();

				if (diffValue > 0.0f)
				{
					spriteArrow.spriteName = "comm_24p_inc";
					labelChangeValue.color = new Color(0f, 197f / 255, 0f);
				}
				else if (diffValue < 0.0f)
				{
					spriteArrow.spriteName = "comm_24p_dec";
					labelChangeValue.color = Color.red;
				}
				else
				{
					labelChangeValue.text = string.Empty;
					spriteArrow.spriteName = string.Empty;
				}
			}
		}
		else if (job == CrewDataManager.CrewJob.MANAGER)
		{
			// Same arithmetic as the engineer rows, over four rows.
			for (int i = 1; i < 5; i++)
			{
				var goAttribName = goPanelAttrib.transform.Find("Sprite_attrib_bg_" + i.ToString()).gameObject;
				var labelAttribName = goAttribName.transform.Find("Label_attrib_" + i.ToString()).GetComponent<UILabel>();
				labelAttribName.text = Localization.Localize("CSUI_MANAGER_ATTRIB_" + i.ToString());
				var labelAttribValue = goAttribName.transform.Find("Label_attrib_value_" + i.ToString()).GetComponent<UILabel>();
				float attribValue = afterCrewLvStat.GetPropTable(crewDataMgr.managerStatPropValue[i - 1]);
				attribValue = (float) Math.Round(attribValue / 100.0f, 1, MidpointRounding.AwayFromZero);
				labelAttribValue.text = "+" + attribValue.ToString();
				float beforeAttribValue = beforeCrewLvStat.GetPropTable(crewDataMgr.managerStatPropValue[i - 1]);
				beforeAttribValue = (float) Math.Round(beforeAttribValue / 100.0f, 1, MidpointRounding.AwayFromZero);
				var labelChangeValue = goAttribName.transform.Find("Label_attrib_change_value_" + i.ToString()).GetComponent<UILabel>();
				var spriteArrow = goAttribName.transform.Find("Sprite_arrow_" + i.ToString()).GetComponent<UISprite>();
				var diffValue = (float) Math.Round(attribValue - beforeAttribValue, 1, MidpointRounding.AwayFromZero);
				labelChangeValue.text = Mathf.Abs(diffValue).ToString();

				if (diffValue > 0.0f)
				{
					spriteArrow.spriteName = "comm_24p_inc";
					labelChangeValue.color = new Color(0f, 197f / 255, 0f);
				}
				else if (diffValue < 0.0f)
				{
					spriteArrow.spriteName = "comm_24p_dec";
					labelChangeValue.color = Color.red;
				}
				else
				{
					labelChangeValue.text = string.Empty;
					spriteArrow.spriteName = string.Empty;
				}
			}
		}
	}

	/// <summary>
	/// Cuts the duration of every tweener on active objects under the run panel to 0.05 s. The
	/// chain then runs to its end quickly while each onFinished still fires. WaitForSeconds pauses
	/// in coroutines keep their full length, and Label_touch_me is left as it is.
	/// </summary>
	private void ForceEndAllTweener()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var allTween = goPanelRunScout.GetComponentsInChildren<UITweener>();

		foreach (UITweener baseTweenObj in allTween)
		{
			if (baseTweenObj.gameObject.name == "Label_touch_me")
			{
				continue;
			}

			baseTweenObj.duration = 0.05f;
		}
	}

	/// <summary>
	/// Includes inactive objects and destroys the tweener components, so the next pull adds fresh
	/// ones. Label_touch_me keeps its own tweeners.
	/// </summary>
	private void ForceRemoveAllTweener()
	{
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var allTween = goPanelRunScout.GetComponentsInChildren<UITweener>(true);

		foreach (UITweener baseTweenObj in allTween)
		{
			if (baseTweenObj.gameObject.name == "Label_touch_me")
			{
				continue;
			}

			Destroy(baseTweenObj);
		}
	}

	/// <summary>
	/// Serves as the background tap target while a result shows; SetCardInfo also calls it with
	/// null. Before isEnded is set it only speeds the animation along. Afterwards it resets the
	/// cards, overlays and panels to the scout screen and reopens input.
	/// </summary>
	public void EndShowScoutResult(GameObject notUse)
	{
		if (!isEnded)
		{
			// Making the levels equal sends RunExpTimer straight to its final branch on its next
			// step.
			mBeforeLvl = mAfterLvl;
			ForceEndAllTweener();
			return;
		}

		enableClick = true;
		var goPanelRunScout = transform.Find("Panel_run_scout").gameObject;
		var goSpriteLeftCardBg = goPanelRunScout.transform.Find("Sprite_character_left_bg").gameObject;
		GameObject goSpriteRightCardBg = null;

		// The right slot may still be named NotUsed from a NEW_CARD pull. The rename back lets
		// SetCardInfo find it next time.
		if (goPanelRunScout.transform.Find("Sprite_character_right_bg") != null)
		{
			goSpriteRightCardBg = goPanelRunScout.transform.Find("Sprite_character_right_bg").gameObject;
		}
		else if (goPanelRunScout.transform.Find("NotUsed") != null)
		{
			goSpriteRightCardBg = goPanelRunScout.transform.Find("NotUsed").gameObject;
			goSpriteRightCardBg.name = "Sprite_character_right_bg";
		}

		var goAttribType1 = goPanelRunScout.transform.Find("AttribLabelList_type_1").gameObject;
		var goAttribType2 = goPanelRunScout.transform.Find("AttribLabelList_type_2").gameObject;
		var goTSParkBotBg = goPanelRunScout.transform.Find("Sprite_touch_me_bot_bg").gameObject;
		var goSpriteExpBg = goPanelRunScout.transform.Find("Sprite_exp_bg").gameObject;
		var spriteNew = goPanelRunScout.transform.Find("Sprite_new").gameObject;
		var spriteMax = goPanelRunScout.transform.Find("Sprite_max").gameObject;
		var goSpriteMaxCoin = goPanelRunScout.transform.Find("Sprite_max_coin").gameObject;
		var goHighBeam = goPanelRunScout.transform.Find("Texture_high_beam").gameObject;
		var goWhiteBg = goPanelRunScout.transform.Find("Sprite_white_bg").gameObject;
		goSpriteLeftCardBg.SetActive(false);
		goSpriteLeftCardBg.transform.Find("Sprite_white").gameObject.SetActive(false);
		goSpriteLeftCardBg.transform.Find("Sprite_card_back").gameObject.SetActive(false);
		// Cards return to the centre (0, 70), undoing the slide to ±205. The right card also gets
		// back the scale, rotation and alpha changed by the absorb or coin steps.
		goSpriteLeftCardBg.transform.localPosition = new Vector3(0.0f, 70.0f, 0);

		goSpriteRightCardBg.transform.Find("Sprite_white").gameObject.SetActive(false);
		goSpriteRightCardBg.transform.Find("Sprite_card_back").gameObject.SetActive(false);
		goSpriteRightCardBg.SetActive(false);
		goSpriteRightCardBg.transform.localPosition = new Vector3(0.0f, 70.0f, 0);
		goSpriteRightCardBg.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		goSpriteRightCardBg.transform.localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);
		goSpriteRightCardBg.GetComponent<UISprite>().alpha = 1.0f;

		goAttribType1.SetActive(false);
		goAttribType2.SetActive(false);
		goTSParkBotBg.SetActive(false);
		m_goScreenSparkle.SetActive(false);
		m_spBotBg.gameObject.SetActive(false);
		goSpriteExpBg.SetActive(false);
		spriteNew.SetActive(false);
		spriteMax.SetActive(false);
		goSpriteMaxCoin.SetActive(false);
		goWhiteBg.SetActive(false);
		goHighBeam.SetActive(false);
		SetGachaCardDepth(0);

		var goPanelBg = transform.Find("Panel_bg").gameObject;
		var goTexture = goPanelBg.transform.Find("Texture").gameObject;
		// Background taps stop reaching this method until the next ShowCard.
		goTexture.GetComponent<BoxCollider>().enabled = false;
		isEnded = false;
		// Tweeners are destroyed only after the objects are hidden, so the next pull starts with
		// fresh components.
		ForceRemoveAllTweener();
		m_goBonus.SetActive(false);
		m_lbCrewJob.gameObject.SetActive(false);
		transform.Find("Panel_top").gameObject.SetActive(true);
		transform.Find("Panel_mid").gameObject.SetActive(true);
	}

	/// <summary>
	/// Shop callbacks refresh the gem and coin labels, which a purchase may change, and reopen
	/// input.
	/// </summary>
	void OnShopResult()
	{
		enableClick = true;
		labelPlayerGem.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerStar());
		labelPlayerCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
	}

	void ShopCloseButtonClicked()
	{
		labelPlayerGem.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerStar());
		labelPlayerCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
		enableClick = true;
	}

	#region Popup Method
	/// <summary>
	/// Each handler added here must be removed in RemovePopupDelegate, or events would keep calling
	/// this screen after it is left.
	/// </summary>
	void AddPopupDelegate()
	{
		BackKeyEventHandler.instance.onBackKeyEvent += OnBackKey;
		popupUIManager.pushSinglePopupBtn += PushSinglePopupBtn;
		popupUIManager.pushChoosePopupLeftBtn += PushChoosePopupLeftBtn;
		popupUIManager.pushChoosePopupRightBtn += PushChoosePopupRightBtn;
		popupUIManager.pushPopupCloseBtn += PushPopupCloseBtn;
		shopUIManager.shopBuyItemResult += OnShopResult;
		shopUIManager.shopCloseButtnClicked += ShopCloseButtonClicked;
	}

	void RemovePopupDelegate()
	{
		BackKeyEventHandler.instance.onBackKeyEvent -= OnBackKey;
		popupUIManager.pushSinglePopupBtn -= PushSinglePopupBtn;
		popupUIManager.pushChoosePopupLeftBtn -= PushChoosePopupLeftBtn;
		popupUIManager.pushChoosePopupRightBtn -= PushChoosePopupRightBtn;
		popupUIManager.pushPopupCloseBtn -= PushPopupCloseBtn;
		shopUIManager.shopBuyItemResult -= OnShopResult;
		shopUIManager.shopCloseButtnClicked -= ShopCloseButtonClicked;
	}
	#endregion

	#region Load Resource Method
	/// <summary>
	/// Unsubscribes before loading, so back-key, popup and shop events stop calling into this
	/// screen.
	/// </summary>
	IEnumerator LoadUI(string bundleName, string assetName)
	{
		RemovePopupDelegate();
		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasCrewSystem, null, true, null));
	}
	#endregion
}
