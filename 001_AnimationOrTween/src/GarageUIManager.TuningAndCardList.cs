/*
 * Runs the garage's tuning, card-list and compound (합성) screens by switching panels, filling
 * labels and sliders, and keeping shared selection state in fields. RequestTuningCarInfo checks
 * the car's level and then calls TuningCarInfo, which draws the car, its over-limit slots and its
 * experience slider before ShowTuningCardList lays out the selected cards. StartTuning sends the
 * tuning request, or takes the tutorial dummy path, and ShowTuningResult or DummyTuningResult
 * starts a timed slider animation. That animation is driven by Invoke calls into RunTuningTimer,
 * and StopTuningSlideEffect or SkipTuningSlideEffect finish it by redrawing the tuning view.
 * OpenCompoundCard puts the chosen card in slot 0 of a three-slot compound view, and
 * ShowCompoundCard with ShowCompoundTypeIconEffect redraws each slot and its match highlights.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Checksum;
using WrtSoundEffect;
using tellalix.protocol;

public partial class GarageUIManager : MonoBehaviour {

	//----------------------------------------------------------------------------------
	// Tuning
	//----------------------------------------------------------------------------------
	void RequestTuningCarInfo() {
		// The cost is cleared first because TuningCarInfo prints mCost into both cost labels.
		mCost = 0;

		// 튜닝 가능한 차량인지 확인
		player_car_info playerCarInfo = garageDataManager.GetPlayerCarInfo(mSelectCarNo);

		int level	= playerCarInfo.GetPropTable((short)324);		// 차량 레벨
		int maxLvl  = playerCarInfo.GetPropTable((short)325);		// 최대 레벨

		// Both over-limit counts are kept in fields so the max-level branch below can pick which
		// popup text to show.
		mSelectCarTotalOverLimitCount = garageDataManager.GetCarMaxOverLimitCount(mSelectCarNo);
		mSelectCarCurOverLimitCount = garageDataManager.GetCarOverLimitCount(mSelectCarNo);

		mSelectCarGrade = GarageDataManager.GetCarGrade(mSelectCarNo);

		// A car at or above its max level cannot be tuned. DESC2 is shown when the car has
		// over-limit steps and not all of them are used, for example total 3 and current 1. DESC1
		// is shown when there are none or they are all used, for example total 0, or 3 and 3.
		if(level >= maxLvl) {
			if (mSelectCarTotalOverLimitCount != 0 && mSelectCarTotalOverLimitCount > mSelectCarCurOverLimitCount) {
				popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_TUNING_TITLE"), Localization.Localize("POPUP_TUNING_MAXLEVEL_DISABLE_DESC2"), Localization.Localize("OK"), 1);
			} else {
				popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_TUNING_TITLE"), Localization.Localize("POPUP_TUNING_MAXLEVEL_DISABLE_DESC1"), Localization.Localize("OK"), 1);
			}
		} else {
			ShowTitleCarBtn(false);

			// Coming from the race screen, that screen's menu, scroll list and car panel are torn
			// down so they do not stay under the tuning panel.
			if(mGarageState == GarageState.STATE_GARAGE_RACE) {
				CloseGarageMenuInRace();
				garageScrollList.RemoveScrollList();
				NGUITools.SetActive(panelRaceCar.gameObject, false);
			}

			TuningCarInfo();
		}
	}

	/// <summary>
	/// Goes back from the card detail to the tuning view. The state is reset to TUNING and the
	/// player card scroll list is removed before the card list panel is hidden.
	/// </summary>
	public void CloseTuningDetail() {
		mGarageState = GarageState.STATE_GARAGE_TUNING;
		playerCardScrollList.RemoveScrollList();
		
		NGUITools.SetActive(panelTuning.gameObject, true);
		NGUITools.SetActive(panelBottom.gameObject, true);
		NGUITools.SetActive(panelCardList.gameObject, false);
	}

	// 튜닝정보 조회
	void TuningCarInfo() {
		// Level and max level are read again here because this method is also called directly
		// after the slide effect ends, when the car info may have changed.
		player_car_info playerCarInfo = garageDataManager.GetPlayerCarInfo(mSelectCarNo);

		int level	= playerCarInfo.GetPropTable((short)324);
		int maxLvl  = playerCarInfo.GetPropTable((short)325);
		
		// Only from the main garage state is the garage panel and its scroll list torn down. Other
		// callers have already hidden their own panels.
		if (mGarageState == GarageState.STATE_GARAGE_MAIN) {
			NGUITools.SetActive(panelGarage.gameObject, false);
			garageScrollList.RemoveScrollList();
		}
		mGarageState = GarageState.STATE_GARAGE_TUNING;
		NGUITools.SetActive(panelTuning.gameObject, true);

		labelTuningPlayerCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
		labelCardListPlayerCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());

		// 코스트
		labelTuningCost.text = string.Format("{0:n0}", mCost);
		labelTuningDetailCost.text = string.Format("{0:n0}", mCost);
		labelTuningCarLvl.text = string.Format("{0}",level);

		string imageName = string.Format("{0}", mSelectCarNo);
		StartCoroutine(LoadCarIcon(textureTuningCar, imageName));

		// 차량 튜닝 유니크 액션 영역
		//--------------------------------------
		// 우선 유니크 윙 여부를 판단하여 유니크 아이콘 영역을 조절한다.
		UISprite uniqueCarIcon = panelTuning.gameObject.transform.Find("UI-TargetCarInfo/UI-CarInfo/UniqueIcon").GetComponent<UISprite>();
		// A car number ending in 2 gets the wing sprite, and any other ending gets the normal one.
		// The sprite name chosen here is checked again in the over-limit loop below.
		if (mSelectCarNo % 10 == 2) {
			uniqueCarIcon.spriteName = "grge_sell_count_wing_sp";
		} else {
			uniqueCarIcon.spriteName = "grge_sell_count_wing_nm";
		}
		
		// 그레이트 등급 이상의 유니크카는 기존 유니크 아이콘에 겹쳐 보이게 한다.
		GameObject uniqueCarIconEx = panelTuning.gameObject.transform.Find("UI-TargetCarInfo/UI-CarInfo/UniqueCarIconEx").gameObject;
		// The overlay starts hidden on every redraw and is only turned back on inside the loop
		// below.
		NGUITools.SetActive(uniqueCarIconEx, false);
		//--------------------------------------

		// UI-OverLimit 영역
		int maxOverCount = garageDataManager.GetCarMaxOverLimitCount(mSelectCarNo);
		int enableOverCount = garageDataManager.GetCarEnableOverLimit(mSelectCarNo);
		// Base and unique numbers share every digit but the last, which is set to 1 and 2. For
		// example car 1232 gives base 1231 and unique 1232.
		int baseCarNo = (mSelectCarNo / 10) * 10 + 1;
		int uniqueCarNo = (mSelectCarNo / 10) * 10 + 2;
		int baseCardCount = garageDataManager.GetCarCardCount((short)baseCarNo);
		int uniqueCardCount = garageDataManager.GetCarCardCount((short)uniqueCarNo);
		
		int curOverCount = garageDataManager.GetCarOverLimitCount(mSelectCarNo);
		
		UISprite uiCarGrade = panelTuning.gameObject.transform.Find("UI-TargetCarInfo/UI-CarInfo/Grade").GetComponent<UISprite>();
		// The sprite index is the grade minus one, so grade 3 uses popup_c2.
		uiCarGrade.spriteName = string.Format("popup_c{0}", mSelectCarGrade - 1);		
		
		// Set after the first unfilled slot that gets a preview mark, so at most one such slot is
		// marked.
		bool indicatorCheck = false;
		// Three fixed slots. For example max 3, current 1, enabled 1, no unique cards and 2 base
		// cards gives slot 1 filled blue, slot 2 a blue preview, and slot 3 shown with an empty
		// mark.
		for (int i = 0; i < 3; i++) {
			string indicatorPath = string.Format("UI-TargetCarInfo/UI-CarInfo/UI-OverLimit/OverLimit{0}", i + 1);
			GameObject indicator = panelTuning.gameObject.transform.Find(indicatorPath).gameObject;
			indicator.SetActive(true);
			
			UISprite background = indicator.gameObject.transform.Find("Background").GetComponent<UISprite>();
			UISprite checkMark = indicator.gameObject.transform.Find("Checkmark").GetComponent<UISprite>();
			
			// Slots beyond the car's maximum over-limit count are hidden completely.
			if (maxOverCount >= (i + 1)) {
				NGUITools.SetActive(background.gameObject, true);
				
				// 처음 시작
				checkMark.spriteName = string.Empty;
				// A slot that is already used is filled blue and plays its alpha tween.
				if (curOverCount >= (i + 1)) {
					// 소지하고 있는거
					checkMark.spriteName = "grge_sell_count_blue";
					checkMark.gameObject.GetComponent<TweenAlpha>().Play(false);
					
					// The overlay is shown only on the last slot, when all slots are used, the car
					// is not a wing car, and a card of its unique number is held.
					if (maxOverCount == curOverCount) {
						if (curOverCount == (i + 1)) {
							if (uniqueCarIcon.spriteName == "grge_sell_count_wing_nm") {
								if (uniqueCardCount > 0) {
									//--- 최대 단계 도달 차는 그레이트급 이상의 유니크 카 카드 소지 시 UI 변화
									NGUITools.SetActive(uniqueCarIconEx, true);
								}
							}
						}
					}
				}
				else if (enableOverCount > 0 && indicatorCheck == false){
					// 소지하고 있지 않은거
					if (uniqueCardCount > 0) {
						// 유니크 카드
						checkMark.spriteName = "grge_sell_count_orange";
					}
					else if (baseCardCount > 0) {
						// 기본카드
						checkMark.spriteName = "grge_sell_count_blue";
					}
					indicatorCheck = true;
				}
			}
			else {
				// 최대치가 아니면 비활성화
				NGUITools.SetActive(indicator, false);
			}
		}
		
		// 초기 리밋레벨과 슬라이드 바
		int curLevelExp = playerCarInfo.GetPropTable((short)323);			// 현재 레벨 경험치
		// The slider fraction is measured between the threshold for this level and the one for the
		// next level.
		int minExpCurrent	= garageDataManager.GetMinExpect(level);						// 현재 레벨 경험치 표에서 경험치 값 읽어오기.
		int minExpNext = 0;

		// 최종 레벨이 아니라면 경험치 슬라이드바의 값은 내부에서도 가공해야함.
		labelTuningCurLvl.text = string.Format("{0}", level);		// 튜닝할 차량 레벨
		labelDetailCurLvl.text = string.Format("{0}", level);

		// 경험치 슬라이드 설정
		if(level != maxLvl) {
			// For example with thresholds 100 and 200 and current experience 150, the fraction is
			// 50/100 = 0.5 and the label reads "50 / 100".
			minExpNext = garageDataManager.GetMinExpect(level + 1);

			mBeforeTuningSlideValue = (float)(curLevelExp - minExpCurrent) / (float)(minExpNext - minExpCurrent);
			sliderCurExp.value = mBeforeTuningSlideValue;
			sliderDetailCurExp.value = mBeforeTuningSlideValue;
			
			sliderNewExp.value = 0f;
			sliderDetailNewExp.value = 0f;

			labelExpLvl.text = string.Format("{0}", level);		// 다음 레벨
			labelExp.text = string.Format("{0} / {1}", curLevelExp - minExpCurrent, minExpNext-minExpCurrent);

			labelDetailExpLvl.text = string.Format("{0}", level);
		}
		else {
			// At max level there is no next threshold, so the slider stays at 0 and the label
			// shows the raw experience over itself.
			mBeforeTuningSlideValue = 0f;
			sliderCurExp.value = mBeforeTuningSlideValue;
			sliderDetailCurExp.value = mBeforeTuningSlideValue;
			
			sliderNewExp.value = 0f;
			sliderDetailNewExp.value = 0f;

			labelExpLvl.text = string.Format("{0}", level);
			labelExp.text = string.Format("{0} / {1}", curLevelExp, curLevelExp);

			labelDetailExpLvl.text = string.Format("{0}", level);
		}

		// With no cards selected, the level labels next to the experience bar are blanked.
		if(mSelectCardCountDic.Count == 0) {
			labelExpLvl.text = string.Empty;
			labelDetailExpLvl.text = string.Empty;
		}

		// A plus sign is added only when experience has been gained, so zero shows as "0" and not
		// "+0".
		if(mTuningExp == 0) {
			labelDetailExp.text = string.Format("{0:n0}", mTuningExp);
		} else {
			labelDetailExp.text = string.Format("+{0:n0}", mTuningExp);
		}
		
		ShowTuningCardList();
	}

	/// <summary>
	/// All eight slots are hidden, then one slot is filled for each copy of each selected card. A
	/// card with count 2 takes two slots in a row. The total of all counts must stay within the
	/// eight slots, because cardCount indexes selectCardList directly.
	/// </summary>
	void ShowTuningCardList() {
		for(int i = 0; i < 8; i++) {
			NGUITools.SetActive(selectCardList[i], false);
		}

		int cardCount = 0;
		foreach (KeyValuePair<int, int> kvp in mSelectCardCountDic) {
			for(int count = 0; count < kvp.Value; count++) {
				
				NGUITools.SetActive(selectCardList[cardCount], true);
				UnityEngine.GameObject cardInfoObj = selectCardList[cardCount].transform.Find("UI-CardInfo").gameObject;
				UISprite[] card = new UISprite[3];
				for(int i=0; i<2; i++) {
					string path = string.Format("BG{0}", i ); 
					card[i] = selectCardList[cardCount].transform.Find(path).GetComponent<UISprite>();
					NGUITools.SetActive(card[i].gameObject, false);
				}

				SelectPartsItemTrigger trigger = selectCardList[cardCount].GetComponent<SelectPartsItemTrigger>();
				trigger.selectedPartNo = kvp.Key;
				
				// These five card numbers are drawn as EXP cards with the BG1 background and a
				// localized name, and the car info is hidden. All other cards use BG0 with a car
				// icon.
				if(kvp.Key == 4998 || kvp.Key == 3998 || kvp.Key == 2998 || kvp.Key == 1998 || kvp.Key == 5998) {
					// EXP 카드
					NGUITools.SetActive(cardInfoObj, false);
					NGUITools.SetActive(card[1].gameObject, true);
					
					UILabel expLabel = card[1].gameObject.transform.Find("Label").GetComponent<UILabel>();
					expLabel.text = Localization.Localize(GarageDataManager.GetExpName((short)kvp.Key));
				}
				else {
					// 일반 카드
					NGUITools.SetActive(card[0].gameObject, true);
					NGUITools.SetActive(cardInfoObj , true);
					
					UITexture uiCarIcon = cardInfoObj.gameObject.transform.Find("Texture_Icon").GetComponent<UITexture>();
					NGUITools.SetActive(uiCarIcon.gameObject, false);
					UISprite uiCardType = cardInfoObj.transform.Find("CardType").GetComponent<UISprite>();
					uiCardType.spriteName = GarageDataManager.GetCardBGName((short)kvp.Key);
					
					// The icon is loaded from the base car number, for example card 1232 loads
					// image 1231. The icon object is deactivated before the load starts.
					int baseCarNo = (((kvp.Key / 10) * 10) + 1);
					int carGrade = GarageDataManager.GetCarGrade((short)baseCarNo);
					string imageName = string.Format("{0}", baseCarNo);
					StartCoroutine(LoadCarIcon(uiCarIcon, imageName));

					UISprite uiCarGrade = cardInfoObj.transform.Find("Grade").GetComponent<UISprite>();
					uiCarGrade.spriteName = string.Format("popup_c{0}", carGrade-1);
				}
				
				++cardCount;
			}
		}

		// The selected car's info is refreshed after every card list redraw.
		ShowCarInfo(mSelectCarNo);
	}

	/// <summary>
	/// Loads a texture from the "PartsCar" bundle. Its callback gives the target a new
	/// Unlit/Transparent Colored material and then activates it. The null check skips the target if
	/// it is gone by the time the texture arrives.
	/// </summary>
	IEnumerator LoadPartsIcon(UITexture carTexture, string fileName) {
		yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("PartsCar", fileName, delegate(Texture2D texture) {
			if (carTexture != null) {
				carTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				carTexture.mainTexture = texture;
				NGUITools.SetActive(carTexture.gameObject,true);
			}
		}));
	}

	/// <summary>
	/// Switches to the card list state. mIsNewCard keeps the passed flag, and the garage tab toggle
	/// at index 1 is turned on.
	/// </summary>
	void OpenCardList(bool isNewCard) {
		mIsNewCard = isNewCard;
				
		mGarageState = GarageState.STATE_GARAGE_CARD_LIST;
		toggleGarage[1].value = true;
		NGUITools.SetActive(panelGarage.gameObject, false);
		garageScrollList.RemoveScrollList();
		
		NGUITools.SetActive(panelBottom.gameObject, true);
		// On the bottom panel, the default buttons are hidden and the car type button is moved to
		// a fixed spot for this screen.
		UnityEngine.GameObject btnDefault = panelBottom.gameObject.transform.Find("UI-Default").gameObject;
		NGUITools.SetActive(btnDefault, false);
		
		UnityEngine.GameObject typeBtn = panelBottom.gameObject.transform.Find("UI-CarType").gameObject;
		typeBtn.transform.localPosition = new Vector3(72f, 20f, 0f);
		
		NGUITools.SetActive(panelCardList.gameObject, true);
		NGUITools.SetActive(uiHaveCard, true);
		NGUITools.SetActive(uiTuningCardInfo, false);

		labelCardListPlayerCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());

		List<short> sublist = garageDataManager.GetPlayerCardList(cardFilterList, cardSpecList);
		// When no card is selected yet, the first card of the filtered list becomes the selection.
		// An empty list leaves it at 0.
		if( mSelectCardNo == 0 && sublist.Count != 0 ) {
			mSelectCardNo = sublist[0];
		}
		// The completion handler is attached before the list is built, so it is already in place
		// when the list reports completion.
		playerCardScrollList.scrollListComplete += CardScrollListComplete;
		playerCardScrollList.ShowCardScrollList(sublist, mSelectCardCountDic);
	}

	/// <summary>
	/// Clears the cost, selected card and selected counts, so the next OpenCardList starts with
	/// nothing chosen, then returns to the main view.
	/// </summary>
	public void CloseCardList() {
		mCost = 0;
		mSelectCardNo = 0;
		mSelectCardCountDic.Clear();
		
		playerCardScrollList.RemoveScrollList();

		NGUITools.SetActive(panelCardList.gameObject, false);

		InitMainView();
	}

	public void StartTuning() {
		// mIsEnableKey blocks double presses. It is cleared here and set back when the slide
		// effect ends or is skipped, or, after an early return below, by the popup's button.
		if (!mIsEnableKey) return;
		mIsEnableKey = false;

		// In the tutorial, the empty and coin checks and the server request are skipped, and a
		// fixed dummy result is animated instead.
		if(GarageDataManager.isStartTuningTutorial) {
			NGUITools.SetActive(panelTutorial.gameObject, false);
			DummyTuningResult();
		} else {
			if (mSelectCardCountDic.Count == 0) {
				popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_TUNING_TITLE"), Localization.Localize("POPUP_TUNING_EMPTY_DISABLE_DESC"), Localization.Localize("OK"), 1);
				return;
			}
		
			if (mCost > playerMgrInstance.GetPlayerCoin()) {
				popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_INSUFFICIENT_COIN_TITLE"), Localization.Localize("POPUP_INSUFFICIENT_COIN_DESC"), Localization.Localize("OK"), 1);
				return;
			}
				
			// The level before tuning is recorded before RequestTuning so the animation can count
			// up from it. ShowTuningResult reads the level after tuning again afterwards.
			oldCarInfo = garageDataManager.GetPlayerCarInfo(mSelectCarNo);
			mBeforeLvl = oldCarInfo.GetPropTable((short)324);
			garageDataManager.RequestTuning(mSelectCarNo, mSelectCardCountDic, mCost);
		}
	}

	/// <summary>
	/// Sets a fixed result that animates from level 1 to level 3, and clears the selection the same
	/// way ShowTuningResult does.
	/// </summary>
	public void DummyTuningResult() {
		mBeforeLvl = 1;
		mAfterLvl = 3;
		mSelectCardCountDic.Clear();
		mExpectLevel = 0;
		sliderNewExp.value = 0f;
		StartTuningSlideEffect();
	}
	
	/// <summary>
	/// Reads the car info again to get the level after tuning, clears the card selection and
	/// new-experience preview, then starts the count-up animation from mBeforeLvl.
	/// </summary>
	public void ShowTuningResult() {
		//--- party Activity 기록
		PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_CAR_TUNE);

		labelTuningPlayerCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
		newCarInfo = garageDataManager.GetPlayerCarInfo(mSelectCarNo);
		mAfterLvl = newCarInfo.GetPropTable((short)324);
		
		mSelectCardCountDic.Clear();
		
		mExpectLevel = 0;
		sliderNewExp.value = 0f;
		
		StartTuningSlideEffect();
	}

	/// <summary>
	/// Shows the skip panel and plays the start sound. After one second the slider steps begin, and
	/// the gauge loop sound repeats every 0.289 seconds until a level-up or the end cancels it.
	/// </summary>
	public void StartTuningSlideEffect() {
		NGUITools.SetActive(panelSkip.gameObject, true);
		UISoundEffectPlayer.PlayClip(EffectName.EXP_START);

		Invoke("RunTuningTimer", 1.0f);
		InvokeRepeating ("PlayTuningGageSound", 1f, 0.289f);
	}

	void PlayTuningGageSound() {
		UISoundEffectPlayer.PlayClip(EffectName.EXP_LOOP);
	}

	/// <summary>
	/// Each step cancels any pending call to itself first, so only the single call scheduled below
	/// stays queued. The label shows the current fraction of the gap between this level's threshold
	/// and the next. For example a gap of 100 at fraction 0.35 reads "35/100".
	/// </summary>
	void RunTuningTimer() {
		CancelInvoke("RunTuningTimer");

		labelTuningCurLvl.text = string.Format("{0}", mBeforeLvl);
		int minExpNext = garageDataManager.GetMinExpect(mBeforeLvl + 1);
		int minExpCur = garageDataManager.GetMinExpect(mBeforeLvl);
		labelExp.text = string.Format("{0}/{1}", (int)((minExpNext - minExpCur) * mBeforeTuningSlideValue), (minExpNext - minExpCur));

		// Below the target level, the bar fills by 0.05 every 0.02 seconds, about 20 steps from
		// empty to full. When full, it plays the level-up sound, resets to 0, adds a level, and
		// restarts the timer and gauge sound after 0.1 seconds.
		if(mBeforeLvl < mAfterLvl) {
			if(mBeforeTuningSlideValue >= 1f) {
				CancelInvoke("PlayTuningGageSound");
				UISoundEffectPlayer.PlayClip(EffectName.TUNE_LEVELUP);

				mBeforeTuningSlideValue = 0f;
				sliderCurExp.value = mBeforeTuningSlideValue;

				++mBeforeLvl;
				Invoke("RunTuningTimer", 0.1f);
				InvokeRepeating ("PlayTuningGageSound", 0.1f, 0.289f);
			} else {
				sliderCurExp.value = mBeforeTuningSlideValue;
				mBeforeTuningSlideValue += 0.05f;
				Invoke("RunTuningTimer", 0.02f);
			}
		} else {
			// At the target level, the bar fills only up to mAfterTuningSlideValue, snaps to it
			// exactly, and then finishes.
			if(mBeforeTuningSlideValue >= mAfterTuningSlideValue) {
				CancelInvoke("PlayTuningGageSound");
				UISoundEffectPlayer.PlayClip(EffectName.EXP_END);

				mBeforeTuningSlideValue = mAfterTuningSlideValue;
				sliderCurExp.value = mBeforeTuningSlideValue;
				StopTuningSlideEffect();
			} else {
				sliderCurExp.value = mBeforeTuningSlideValue;
				mBeforeTuningSlideValue += 0.05f;
				Invoke("RunTuningTimer", 0.02f);
			}
		}
	}
	
	/// <summary>
	/// Cancels both scheduled calls so no step or loop sound runs after the skip. Then it jumps the
	/// slider and level straight to their final values before the same finish as
	/// StopTuningSlideEffect.
	/// </summary>
	public void SkipTuningSlideEffect() {
		CancelInvoke("RunTuningTimer");
		CancelInvoke("PlayTuningGageSound");

		NGUITools.SetActive(panelSkip.gameObject, false);
		mBeforeTuningSlideValue = mAfterTuningSlideValue;
		sliderCurExp.value = mBeforeTuningSlideValue;

		mBeforeLvl = mAfterLvl;
		labelTuningCurLvl.text = string.Format("{0}", mBeforeLvl);

		mCost = 0;
		mTuningExp = 0;
		mIsEnableKey = true;

		UISoundEffectPlayer.PlayClip(EffectName.TUNE_FINISH);

		if(GarageDataManager.isStartTuningTutorial) {
			dummyLevel = 3;
			dummyExp = 240;

			OpenDummyTuning();
		} else {
			TuningCarInfo();
		}
	}
	
	/// <summary>
	/// Clears the cost and gained experience and re-enables input. In the tutorial it sets the
	/// dummy values and opens the dummy tuning view. Otherwise it redraws the tuning view from
	/// fresh car data.
	/// </summary>
	public void StopTuningSlideEffect() {
		NGUITools.SetActive(panelSkip.gameObject, false);

		mCost = 0;
		mTuningExp = 0;
		mIsEnableKey = true;

		UISoundEffectPlayer.PlayClip(EffectName.TUNE_FINISH);

		if(GarageDataManager.isStartTuningTutorial) {
			dummyLevel = 3;
			dummyExp = 240;
			
			OpenDummyTuning();
		} else {
			TuningCarInfo();
		}
	}

	/// <summary>
	/// On press, one toggle is cleared and on release the other one is set. Which index is used
	/// depends on whether the state is MAIN.
	/// </summary>
	public void PressGarageTabList() {
		if (mGarageState == GarageState.STATE_GARAGE_MAIN) {
			toggleGarage[0].value = false;
		} else {
			toggleGarage[1].value = false;
		}
	}

	public void ReleaseGarageTabList() {
		if (mGarageState == GarageState.STATE_GARAGE_MAIN) {
			toggleGarage[1].value = true;
		} else {
		    toggleGarage[0].value = true;
		}
	}
	
	/// <summary>
	/// Opens the card list without the new-card flag.
	/// </summary>
	public void InitCardList() {
		OpenCardList(false);
	}

	//---------------- 합성
	public void OpenCompoundCard() {
		// 차량 없이 진입 시 합성 불가
		if(mSelectCardNo == 0) return;
		// There are three refusal cases. With no card selected it returns without a message. The
		// five EXP card numbers and any card of grade 5 or above get the cannot-compose popup.
		if(mSelectCardNo == 4998 || mSelectCardNo == 3998 || mSelectCardNo == 2998 || mSelectCardNo == 1998 || mSelectCardNo == 5998) {
			popupUIManager.OpenSinglePopup(Localization.Localize("DESC_COMPOSE_NC_TITLE"), Localization.Localize("DESC_COMPOSE_NC_DESC"), Localization.Localize("OK"), 1);
			return;
		}

		int baseCarGrade = GarageDataManager.GetCarGrade((short)mSelectCardNo);

		if (baseCarGrade >= 5) {
			popupUIManager.OpenSinglePopup(Localization.Localize("DESC_COMPOSE_NC_TITLE"), Localization.Localize("DESC_COMPOSE_NC_DESC"), Localization.Localize("OK"), 1);
			return;
		}

		// The key guard is checked only after the popups, and it is released at the end of this
		// method, so it only blocks re-entry while the view is being built.
		if (!mIsEnableKey) return;
		mIsEnableKey = false;
		mGarageState = GarageState.STATE_GARAGE_COMPOUND;


		// UI꼬임으로 임시방편 변경
		NGUITools.SetActive(panelBottom.gameObject, false);
		
		mCost = 0;		// 비용 초기화
		
		// 합성 조건 확인
		compoundCardNoArray[0] = mSelectCardNo;
		compoundCardNoArray[1] = 0;
		compoundCardNoArray[2] = 0;

		game_car_info carInfo = garageDataManager.GetGameCarInfo((short)mSelectCardNo);
		List<int> cartype_list = GarageDataManager.GetCarTypeList(carInfo);
		// A car with two types is given type 5, and a car with one type keeps that type.
		if(cartype_list.Count == 2) {
			compoundDefaultCarType = 5;
		} else {
			compoundDefaultCarType = cartype_list[0];
		}

		// The dictionary holds a count per card number. The effect code reads its total to tell a
		// lone slot-0 card from a filled set.
		mCompoundCardDic.Add(compoundCardNoArray[0], 1);
		
		// 카드 리스트 제거
		playerCardScrollList.RemoveScrollList();
		NGUITools.SetActive(panelCardList.gameObject, false);
		
		// 합성 화면 활성화
		NGUITools.SetActive(panelCompound.gameObject, true );
		
		UILabel goldLabelCompound = panelCompound.gameObject.transform.Find("UI-Default/UI-Gold/Label-Gold").GetComponent<UILabel>();
		goldLabelCompound.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
		
		UILabel compoundCostLabel = compoundViewObj[0].transform.Find("Label-Cost").GetComponent<UILabel>();
		compoundCostLabel.text = string.Format("{0:n0}", mCost);
		
		// Each slot is reset to no percent and type -1 (empty) before it is drawn.
		// ShowCompoundCard reads compoundCardNoArray, so that array must be set before this loop.
		for(int i = 0; i < 3; i++) {
			NGUITools.SetActive(compoundCardTypeObj[i], false);

			compoundPercentArray[i] = 0f;
			compoundPlusPercentArray[i] = 0f;

			compoundTypeArray[i] = -1;

			ShowCompoundCard(compoundObj[i], i, (short)compoundCardNoArray[i]);

		}
		mIsEnableKey = true;
	}
	
	/// <summary>
	/// Draws one slot. A nonzero carNo fills the card info, type icon, name, grade and background.
	/// A zero carNo hides them. Slots other than 0 swap their select and cancel buttons to match.
	/// Each call ends by redrawing the match effects and calling SetCompoundPercent(0), so opening
	/// the view runs that three times.
	/// </summary>
	void ShowCompoundCard(UnityEngine.GameObject obj, int index, short carNo) {
		UnityEngine.GameObject cardInfoObj = obj.transform.Find("UI-CardInfo").gameObject;
		
		if(carNo != 0) {

			//--- 카드 표시
			NGUITools.SetActive(cardInfoObj, true);
			
			game_car_info carInfo = garageDataManager.GetGameCarInfo(carNo);
			List<int> cartype_list = GarageDataManager.GetCarTypeList(carInfo);
			// A type-5 car hides the type icon group. Otherwise only the icon whose index equals
			// the car's type is shown, out of Icon0 to Icon3.
			if(cartype_list.Count == 2) {
				compoundTypeArray[index] = 5;
				NGUITools.SetActive(compoundCardTypeObj[index], false);
			} else {
				compoundTypeArray[index] = cartype_list[0];

				
				NGUITools.SetActive(compoundCardTypeObj[index], true);
				for(int i=0; i<4; i++) {
					UISprite checkbox = compoundCardTypeObj[index].transform.Find("Checkmark").GetComponent<UISprite>();
					NGUITools.SetActive(checkbox.gameObject, false);

					string sTypePath = string.Format("Icon{0}", i);
					UISprite typeIcon = compoundCardTypeObj[index].transform.Find(sTypePath).GetComponent<UISprite>();
					if(i == cartype_list[0]) {
						NGUITools.SetActive(typeIcon.gameObject, true);
					} else {
						NGUITools.SetActive(typeIcon.gameObject, false);
					}
				}
			}

			// 차량 레벨 정보
			int carGrade = GarageDataManager.GetCarGrade(carNo);
			
			// 차량 이미지
			UITexture uiCarIcon = obj.transform.Find("UI-CardInfo/Texture_Icon").GetComponent<UITexture>();
			StartCoroutine(LoadCarIcon(uiCarIcon, carNo.ToString()));
			
			// 차량 이름
			UILabel carNameLabel = obj.transform.Find("UI-CardInfo/Label-Name").GetComponent<UILabel>();
			carNameLabel.text = Localization.Localize(GarageDataManager.GetCarName(carNo));
			
			// 차량 등급
			UISprite carGradeIcon = obj.transform.Find("UI-CardInfo/Grade").GetComponent<UISprite>();
			carGradeIcon.spriteName = string.Format("popup_c{0}", carGrade-1);
			
			// 카드 종류
			UISprite cardTypeBg = obj.transform.Find("UI-CardInfo/CardType").GetComponent<UISprite>();
			
			cardTypeBg.spriteName = GarageDataManager.GetCardBGName(carNo);
			
			if(index != 0) {
				UIButton selectBtn = obj.transform.Find("Btn-Select").GetComponent<UIButton>();
				NGUITools.SetActive(selectBtn.gameObject, false);

				UIButton cancelBtn = obj.transform.Find("Btn-Cancel").GetComponent<UIButton>();
				NGUITools.SetActive(cancelBtn.gameObject, true);
			}
		} else {
			// 카드 미표시
			NGUITools.SetActive(cardInfoObj, false);
			NGUITools.SetActive(compoundCardTypeObj[index], false);

			if(index != 0) {
				UIButton selectBtn = obj.transform.Find("Btn-Select").GetComponent<UIButton>();
				NGUITools.SetActive(selectBtn.gameObject, true);

				UIButton cancelBtn = obj.transform.Find("Btn-Cancel").GetComponent<UIButton>();
				NGUITools.SetActive(cancelBtn.gameObject, false);
			}
		}

		ShowCompoundTypeIconEffect();
		SetCompoundPercent(0);
	}

	/// <summary>
	/// Drops the last digit, so cards 1231 and 1232 both give 1230. An empty slot (0) gives 0.
	/// </summary>
	int GetBaseCarNo(int cardNo) {
		return (int)(cardNo/10)*10;
	}

	/// <summary>
	/// First clears every blink background and checkmark and rewinds their tweens, so nothing from
	/// the last draw stays on screen.
	/// </summary>
	void ShowCompoundTypeIconEffect() {
		bool isSameCarNo = true;
		
		for(int i = 0; i < 3; i++) {
			UISprite bgBlink = compoundObj[i].transform.Find("BlinkBG").GetComponent<UISprite>();
			UISprite checkBox = compoundCardTypeObj[i].transform.Find("Checkmark").GetComponent<UISprite>();
			
			bgBlink.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
			checkBox.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
			
			NGUITools.SetActive(bgBlink.gameObject, false);
			NGUITools.SetActive(checkBox.gameObject, false);
		}
		
		// Empty slots compare as base 0, so with only slot 0 filled this is true only when slot 0
		// also has base 0.
		if(GetBaseCarNo(compoundCardNoArray[0]) == GetBaseCarNo(compoundCardNoArray[1])  && GetBaseCarNo(compoundCardNoArray[0]) == GetBaseCarNo(compoundCardNoArray[2])) {	// 모두 다 같은 카드라면
			isSameCarNo = true;
		} else {
			isSameCarNo = false;
		}

		int totalCardCount = 0;
		foreach (KeyValuePair<int, int> kvp in mCompoundCardDic) {
			totalCardCount += kvp.Value;
		}

		// With a total of exactly one card, that is only slot 0 filled, no highlight is shown.
		if(totalCardCount != 1) {
			bool isSameCarType = true;
			int targetCarType = -1;
			// Slot 0's type is the target, and empty slots (-1) are skipped. For example types 2,
			// 2, -1 still match, and 2, 3, -1 do not.
			for(int i = 0; i < 3; i++) {
				if(i == 0) {
					targetCarType = compoundTypeArray[i];
				} else {
					if(compoundTypeArray[i] != -1 && targetCarType != compoundTypeArray[i]) {
						isSameCarType = false;
						break;
					}
				}
			}

			// A type-5 card in slot 1 or 2 turns off the type match.
			if(compoundTypeArray[1] == 5 || compoundTypeArray[2] == 5) {
				// 유니크 카드가 하나라도 있으면 합성 불가
				isSameCarType = false;
			}

			// When all three share a base number, only the blink background is shown, not the type
			// checkmarks.
			if(isSameCarNo || (GetBaseCarNo(compoundCardNoArray[0]) == GetBaseCarNo(compoundCardNoArray[1]) && GetBaseCarNo(compoundCardNoArray[0]) == GetBaseCarNo(compoundCardNoArray[2]))) {
				isSameCarType = false;
			}


			
			// Blink is shown on all three slots for a same-car set. Checkmarks are shown only on
			// filled slots for a same-type set.
			for(int i = 0; i < 3; i++) {
				compoundPercentArray[i] = 0f;
				compoundPlusPercentArray[i] = 0f;

				UISprite bgBlink = compoundObj[i].transform.Find("BlinkBG").GetComponent<UISprite>();
				UISprite checkBox = compoundCardTypeObj[i].transform.Find("Checkmark").GetComponent<UISprite>();
				if(isSameCarNo) {
					NGUITools.SetActive(bgBlink.gameObject, true);
				}
				
				if(isSameCarType) {
					if(compoundTypeArray[i] == -1) {
						NGUITools.SetActive(checkBox.gameObject, false);
					} else {
						NGUITools.SetActive(checkBox.gameObject, true);
					}
				} else {
					NGUITools.SetActive(checkBox.gameObject, false);
				}
			}
		}
	}
}
