/*
 * Runs three garage flows on the shared state of this partial class: over-limiting a car with
 * cards, refilling a car's gasoline, and a scripted tuning tutorial that uses fixed dummy cars,
 * levels and cards. mIsEnableKey is the shared input lock: entry methods return early when it is
 * false and set it false before they act. mCost carries a price from the method that shows it to
 * the method that spends it. The over-limit flow goes OverLimitCar, then StartOverLimit, then
 * ShowOverLimitResult; the gasoline flow goes ChargeGasoline, StartChargeGasoline,
 * ShowChargeGasolineResult, then RunGasolineTimer. The tutorial steps are OpenDummyTuning,
 * OpenDummyCardList, SelectDummyCard, then DummyTuningCardList.
 */
using UnityEngine;
using System.Collections.Generic;

using tellalix.UTIL;
using tellalix.GAME;
using tellalix.GAME.STORY;
using tellalix.UI;
using tellalix.Http;
using tellalix.protocol;
using tellalix.UTIL.CryptData;
using POPUPUI = PopupUIManager;

public partial class GarageUIManager : MonoBehaviour {
    //초월

    public void OverLimitCar() {
        // Returns when the input lock is already taken, so a second tap cannot stack popups.
        if (!mIsEnableKey)
            return;

        // The lock is taken before any popup opens. No branch of this method sets it back to true.
        mIsEnableKey = false;

        // Related car numbers share every digit except the last. For selected car 1023, integer
        // division gives 1020, so the unique variant is 1021 and the union variant (next line) is
        // 1022.
        int uniqueCarNo = mSelectCarNo / 10 * 10 + 1;
        int unionCarNo = mSelectCarNo / 10 * 10 + 2;

        // Three card counts decide which branch runs and which car number prices the cost: cards
        // of the unique variant, joker cards for the selected car, and cards of the union variant.
        int uniqueCardCount = garageDataManager.GetCarCardCount((short)uniqueCarNo);
        int myCardCount = garageDataManager.GetJokerCardCount(mSelectCarNo);
        int unionCardCount = garageDataManager.GetCarCardCount((short)unionCarNo);

        // Grade is checked before the over-limit flag, so a grade-1 car always gets the disabled
        // popup, whatever cards the player holds.
        int carGrade = GarageDataManager.GetCarGrade(mSelectCarNo);
        // A value of 0 sends the flow to the narrower rule below. Any other value allows
        // over-limit whenever at least one of the three card counts is positive.
        int enableOverLimite = garageDataManager.GetCarEnableOverLimit(mSelectCarNo);

        // 최고 등급차 일 경우
        if (carGrade == 1) {
            // A grade-1 car gets an informational single-button popup only. mCost is not touched
            // and no follow-up action type is passed.
            string desc = Localization.Localize("POPUP_OVERLIMIT_GRADE_DISABLE_DESC");
            popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_OVERLIMIT_TITLE"), desc, Localization.Localize("OK"), (int)POPUPUI.TYPE.NONE);
        }
        else if (enableOverLimite == 0) { // 한정차 일 경우
            // With the flag at 0, over-limit is offered only when the unique variant itself is
            // selected and at least one union-variant card is owned. Every other case gets the
            // max-disabled popup.
            if (mSelectCarNo == uniqueCarNo
                && unionCardCount > 0) {

                // The engineer's HALF_OVERLIMIT_PRICE property is passed as the second cost
                // argument. Without engineer state, 0 is passed instead.
                if (mEngineerStateInfo != null) {
                    // The price is computed for the union car number, not the selected one,
                    // because a union card is what this branch consumes.
                    mCost = garageDataManager.GetOverLimiteCost((short)unionCarNo, mEngineerStateInfo.GetPropTable((short)CmdPropEngineerTable.HALF_OVERLIMIT_PRICE));
                }
                else {
                    mCost = garageDataManager.GetOverLimiteCost((short)unionCarNo, 0);
                }
                // The localized template receives the cost as its {0} argument.
                string desc = string.Format(Localization.Localize("POPUP_OVERLIMIT_UNIQUE_MAX_DESC"), mCost);
                // The USE_UNION_CARD type is what the popup reports when the player confirms.
                // Every choose popup in this method uses that type, whichever card kind priced the
                // cost.
                popupUIManager.OpenChoosePopup(Localization.Localize("POPUP_OVERLIMIT_TITLE"), desc, Localization.Localize("CANCEL"), Localization.Localize("OK"), (int)POPUPUI.TYPE.USE_UNION_CARD);
            }
            else {
                string desc = Localization.Localize("POPUP_OVERLIMIT_MAX_DISABLE_DESC");
                popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_OVERLIMIT_TITLE"), desc, Localization.Localize("OK"), (int)POPUPUI.TYPE.NONE);
            }
        }
        else {
            // Any one of the three card kinds is enough to offer over-limit here.
            if (uniqueCardCount > 0 || myCardCount > 0 || unionCardCount > 0) {
                string desc = string.Empty;

                // The priority is union cards first, then unique cards, then joker cards.
                // StartOverLimit repeats the same priority, so the cost shown here matches the
                // card kind sent to the server.
                if (unionCardCount > 0) {
                    if (mEngineerStateInfo != null) {
                        mCost = garageDataManager.GetOverLimiteCost((short)unionCarNo, mEngineerStateInfo.GetPropTable((short)CmdPropEngineerTable.HALF_OVERLIMIT_PRICE));
                    }
                    else {
                        mCost = garageDataManager.GetOverLimiteCost((short)unionCarNo, 0);
                    }

                    // Only the text differs when the unique variant is selected. The cost is the
                    // same union-car price either way.
                    if (mSelectCarNo == uniqueCarNo) {
                        desc = string.Format(Localization.Localize("POPUP_OVERLIMIT_UNIQUE_DESC"), mCost);
                    }
                    else {
                        desc = string.Format(Localization.Localize("POPUP_OVERLIMIT_DESC"), mCost);
                    }
                }
                else if (uniqueCardCount > 0) {
                    // Priced on the unique variant's number, and reached only when no union card
                    // exists.
                    if (mEngineerStateInfo != null) {
                        mCost = garageDataManager.GetOverLimiteCost((short)uniqueCarNo, mEngineerStateInfo.GetPropTable((short)CmdPropEngineerTable.HALF_OVERLIMIT_PRICE));
                    }
                    else {
                        mCost = garageDataManager.GetOverLimiteCost((short)uniqueCarNo, 0);
                    }
                    desc = string.Format(Localization.Localize("POPUP_OVERLIMIT_DESC"), mCost);
                }
                else {
                    // Neither variant has cards, so the cost is priced on the selected car itself.
                    // This branch can be reached only through a joker card.
                    if (mEngineerStateInfo != null) {
                        mCost = garageDataManager.GetOverLimiteCost(mSelectCarNo, mEngineerStateInfo.GetPropTable((short)CmdPropEngineerTable.HALF_OVERLIMIT_PRICE));
                    }
                    else {
                        mCost = garageDataManager.GetOverLimiteCost(mSelectCarNo, 0);
                    }
                    desc = string.Format(Localization.Localize("POPUP_OVERLIMIT_DESC"), mCost);
                }

                // The message text differs between branches, but the confirm popup and its action
                // type are the same in each.
                popupUIManager.OpenChoosePopup(Localization.Localize("POPUP_OVERLIMIT_TITLE"), desc, Localization.Localize("CANCEL"), Localization.Localize("OK"), (int)POPUPUI.TYPE.USE_UNION_CARD);
            }
            else {
                // None of the three counts is positive, so over-limit is refused.
                string desc = Localization.Localize("POPUP_OVERLIMIT_DISABLE_DESC");
                popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_OVERLIMIT_TITLE"), desc, Localization.Localize("OK"), (int)POPUPUI.TYPE.NONE);
            }
        }

    }

    /// <summary>
    /// Spends the mCost set by OverLimitCar. That value must still be in place when this runs,
    /// because ShowOverLimitResult and the gasoline methods reset it to 0.
    /// </summary>
    private void StartOverLimit() {
        // The coin check comes first. When coins are short, the popup opens and the method ends
        // with the lock left false.
        if (mCost > playerMgrInstance.GetPlayerCoin()) {
            mIsEnableKey = false;
            popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_INSUFFICIENT_COIN_TITLE"),
                                            Localization.Localize("POPUP_INSUFFICIENT_COIN_DESC"),
                                            Localization.Localize("OK"), (int)POPUPUI.TYPE.NONE);
        }
        else {
            // In the race garage the race menu is closed before the lock is checked, so the menu
            // closes even when the method returns on the next line.
            if (mGarageState == GarageState.STATE_GARAGE_RACE) {
                CloseGarageMenuInRace();
            }

            if (!mIsEnableKey)
                return;
            mIsEnableKey = false;

            // Same last-digit arithmetic as OverLimitCar: for car 1047 this gives 1041 and 1042.
            int uniqueCarNo = mSelectCarNo / 10 * 10 + 1;
            int unionCarNo = mSelectCarNo / 10 * 10 + 2;

            // Card counts are read again here rather than reused from OverLimitCar, so the branch
            // follows the inventory at the moment of confirmation.
            int unionCardCount = garageDataManager.GetCarCardCount((short)unionCarNo);
            int uniqueCardCount = garageDataManager.GetCarCardCount((short)uniqueCarNo);
            // The two flags mirror the card priority: a union card gives (false, true), a unique
            // card gives (false, false), and neither gives (true, false).
            if (unionCardCount > 0) {
                garageDataManager.StartOverLimiteCar(mSelectCarNo, mCost, false, true);
            }
            else if (uniqueCardCount > 0) {
                garageDataManager.StartOverLimiteCar(mSelectCarNo, mCost, false, false);
            }
            else {
                garageDataManager.StartOverLimiteCar(mSelectCarNo, mCost, true, false);
            }
        }
    }

    /// <summary>
    /// Runs when the over-limit result arrives. It resets the pending cost and effect state, then
    /// starts the reveal effect on the resulting car.
    /// </summary>
    private void ShowOverLimitResult(bool isUseUniqueCard) {
        // The particle effect is stopped before the result panel opens.
        particleObj.Stop();

        // The flag is stored in a field because later effect code reads mIsUniqueCard, not this
        // parameter.
        mIsUniqueCard = isUseUniqueCard;

        // Sends the analytics event on every successful result, not only the first one.
        PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_CAR_LIMIT_BREAK);

        // The cost is cleared so that a later StartOverLimit or gasoline charge cannot reuse this
        // price.
        mCost = 0;
        mIsBuildEffect = false;

        // When the unique card was used, the selection moves to the union variant. For example,
        // 1021 becomes 1022, so the effect and later screens show the resulting car.
        if (mIsUniqueCard) {
            mSelectCarNo = (short)(mSelectCarNo / 10 * 10 + 2);
        }

        // targetEffectCardNo fixes the car for the effect even if mSelectCarNo changes while the
        // icon coroutine is loading.
        targetEffectCardNo = mSelectCarNo;
        StartCoroutine(LoadCarIcon(effectCarTexture, targetEffectCardNo.ToString()));
        NGUITools.SetActive(panelEffect.gameObject, true);
        // Every effect object is deactivated before ReverseWhiteEffect runs, so the animation
        // starts from a cleared panel.
        foreach (GameObject uiEffect in uiEffectObj) {
            NGUITools.SetActive(uiEffect, false);
        }

        ReverseWhiteEffect();
    }

    /* 주유소 */
    public void ChargeGasoline() {
        // Opening the gas panel follows the input lock but does not take it.
        if (!mIsEnableKey) {
            return;
        }

        //툴팁보기
        if (!RankData.instance.IsToolTipShow(RankData.ToolTipShow.TIP.CHARGE_GAS))
        {
            // Finds the help component through the scene object named "UI Root" and its
            // MainMenuManager. This fails with a null reference if that object or component is
            // missing.
            UIHelp _help = GameObject.Find("UI Root").GetComponent<MainMenuManager>().uiHelp;
            _help.Show(UIHelp.HELP_TITLE.GASOLINE_CHARGE);
            // The tip is marked as shown right away, so it appears only the first time this panel
            // opens.
            RankData.instance.SetToolTipShow(RankData.ToolTipShow.TIP.CHARGE_GAS);

        }



        // Capacity and current gas are read from the server-side car properties. They are stored
        // in mMaxGas and mCurGas for StartChargeGasoline and the fill animation.
        tellalix.protocol.player_car_info selectCarInfo = garageDataManager.GetPlayerCarInfo((short)mSelectCarNo);
        int maxGas = selectCarInfo.GetPropTable((short)CmdPropCarTable.GASOLINE_CAPACITY);
        int curGas = selectCarInfo.GetPropTable((short)CmdPropCarTable.GASOLINE);
        mMaxGas = maxGas;
        mCurGas = curGas;

        // The start button is disabled exactly when the tank is already full.
        if (mMaxGas == mCurGas) {
            btnStartCharge.isEnabled = false;
        }
        else {
            btnStartCharge.isEnabled = true;
        }

        // The cost starts at 0 and becomes positive only when the player's tank stock cannot cover
        // the refill.
        mCost = 0;

        NGUITools.SetActive(panelGasoline.gameObject, true);

        // gasolinetank is the player's stock of gasoline, separate from the car's own gas.
        // oilRequire is the amount needed to fill the car to capacity.
        int gasolinetank = playerMgrInstance.GetPlayerGasolineTank();
        int oilRequire = maxGas - curGas;

        // Float division gives the fill fraction. For example, 30 of 50 gives 0.6.
        sliderGasolineBar.value = (float)curGas / (float)maxGas;
        labelCurGasolineValue.text = string.Format("{0}/{1}", curGas, maxGas);

        // The stock is shown one digit per gauge slot. It is turned into a string so each decimal
        // digit can be read on its own.
        string gasolineCount = gasolinetank.ToString();
        //Spirit 처리
        for (int j = 0; j < spriteTangGage.Length; j++) {
            // Every slot is first reset to "0". Slots above the number's digit count keep showing
            // zero.
            UILabel label = spriteTangGage[j].gameObject.transform.Find("Label").GetComponent<UILabel>();
            label.text = "0";
        }

        // Slot j gets the j-th digit from the right. For a stock of 253, slot 0 shows "3", slot 1
        // shows "5" and slot 2 shows "2". spriteTangGage needs at least as many slots as the
        // number has digits.
        for (int j = 0; j < gasolineCount.Length; j++) {
            NGUITools.SetActive(spriteTangGage[j].gameObject, true);
            UILabel label = spriteTangGage[j].gameObject.transform.Find("Label").GetComponent<UILabel>();
            label.text = string.Format("{0}", gasolineCount.Substring(gasolineCount.Length - (j + 1), 1));
        }

        if (oilRequire == 0) {
            // Shows the amount needed with thousands separators, for example 1,200.
            labelSpendValue.text = string.Format("{0:n0}", oilRequire);
        }
        else {
            labelSpendValue.text = string.Format("{0:n0}", oilRequire);
        }

        // When the stock is short, the coin cost is the shortfall less the manager's sale.
        // Otherwise the stock covers the whole refill and mCost stays 0.
        if (gasolinetank < oilRequire) {
            toggleGasolineTankStatus.value = false;
            labelGasolineTankStatus.text = Localization.Localize("GASOLINE_POPUP_DESC2");

            // The shortfall is charged in coins. For example, 300 required with 100 in stock gives
            // a cost of 200.
            mCost = (int)(oilRequire - gasolinetank);
            if (mManagerStateInfo != null) {
                // The sale property is in units of 1/10000. A value of 2500 takes 25% off, so 200
                // becomes 200 - 50 = 150, and the int cast drops any fraction.
                mCost = (int)(mCost - (mCost * (mManagerStateInfo.GetPropTable((short)CmdPropManagerTable.GASOLINE_PRICE_SALE) / 10000f)));
            }
        }
        else {
            // The toggle shows whether the stock alone covers the refill.
            toggleGasolineTankStatus.value = true;
            labelGasolineTankStatus.text = Localization.Localize("GASOLINE_POPUP_DESC1");
        }
        if (mCost == 0) {
            // The current cost is written to the coin label.
            labelSpendCoin.text = string.Format("{0:n0}", mCost);
        }
        else {
            labelSpendCoin.text = string.Format("{0:n0}", mCost);
        }
    }

    /// <summary>
    /// Sends the refill request using the mCurGas, mMaxGas and mCost that ChargeGasoline prepared.
    /// </summary>
    public void StartChargeGasoline() {
        if (!mIsEnableKey)
            return;


        // The lock is taken before the checks. The full-tank path gives it back, and the
        // coin-shortage path leaves it false.
        mIsEnableKey = false;

        // A full tank releases the lock and returns without sending a request.
        if (mCurGas == mMaxGas) {
            mIsEnableKey = true;
            return;
        }

        // The affordability check uses the player's coins at the moment of the tap. The button is
        // also disabled here, so this panel cannot retry.
        if (mCost > playerMgrInstance.GetPlayerCoin()) {
            btnStartCharge.isEnabled = false;
            popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_INSUFFICIENT_COIN_TITLE"),
                                            Localization.Localize("POPUP_INSUFFICIENT_COIN_DESC"),
                                            Localization.Localize("OK"), (int)POPUPUI.TYPE.NONE);
            return;
        }

        // Sends the car number, the coin cost and the player's current tank stock together.
        garageDataManager.RequestChargeGasoline((short)mSelectCarNo, mCost, playerMgrInstance.GetPlayerGasolineTank());
        // The button is disabled right after sending to stop duplicate requests while the reply is
        // pending.
        btnStartCharge.isEnabled = false;
    }


    /// <summary>
    /// Runs after the refill succeeds. It updates the coin and stock displays, then plays the fill
    /// animation from the old gas value up to capacity.
    /// </summary>
    private void ShowChargeGasolineResult() {
        // The cost is cleared first so the coin label below shows 0.
        mCost = 0;

        ShowPlayerCoin();
        labelSpendCoin.text = string.Format("{0:n0}", mCost);

        // The stock is read again because the refill has already used it. The digits are redrawn
        // with the same right-to-left slot layout as ChargeGasoline.
        string gasolineCount = playerMgrInstance.GetPlayerGasolineTank().ToString();
        //Spirit 처리
        for (int j = 0; j < spriteTangGage.Length; j++) {
            UILabel label = spriteTangGage[j].gameObject.transform.Find("Label").GetComponent<UILabel>();
            label.text = "0";
        }

        for (int j = 0; j < gasolineCount.Length; j++) {
            NGUITools.SetActive(spriteTangGage[j].gameObject, true);
            UILabel label = spriteTangGage[j].gameObject.transform.Find("Label").GetComponent<UILabel>();
            label.text = string.Format("{0}", gasolineCount.Substring(gasolineCount.Length - (j + 1), 1));
        }

        ResetList();
        // Input stays locked for the whole animation. RunGasolineTimer releases it when it
        // finishes.
        mIsEnableKey = false;
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.GAS_CHARGE_START);
        // Both timers start after the same 0.166 s delay, so the fill and the loop sound begin
        // together. The loop clip is played again every 1.426 s.
        Invoke("RunGasolineTimer", 0.166f);
        InvokeRepeating("PlayGasChargeSound", 0.166f, 1.426f);
    }

    /// <summary>
    /// The InvokeRepeating in ShowChargeGasolineResult calls this until RunGasolineTimer cancels
    /// it.
    /// </summary>
    private void PlayGasChargeSound() {
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.GAS_CHARGE_LOOP);
    }

    /// <summary>
    /// Fills the gauge step by step. Each call draws the current value, adds 5, and schedules
    /// itself again until capacity is reached, then clamps to capacity and ends.
    /// </summary>
    private void RunGasolineTimer() {
        // The label and slider are drawn before the increment, so the starting value is shown
        // first.
        labelCurGasolineValue.text = string.Format("{0}/{1}", mCurGas, mMaxGas);
        sliderGasolineBar.value = (float)mCurGas / (float)mMaxGas;

        if (mCurGas < mMaxGas) {
            // Going up in steps of 5 can pass capacity. With 40 of 52, the sequence is 40, 45, 50,
            // 55, and the else branch then clamps to 52.
            mCurGas += 5;
            // A 0.01 s delay in practice means about one step per frame.
            Invoke("RunGasolineTimer", 0.01f);
        }
        else {
            // Stops the step timer, then stops the loop sound and its repeat timer, before playing
            // the end sound.
            CancelInvoke("RunGasolineTimer");
            WrtSoundEffect.UISoundEffectPlayer.StopClip(WrtSoundEffect.EffectName.GAS_CHARGE_LOOP);
            CancelInvoke("PlayGasChargeSound");
            WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.GAS_CHARGE_END);

            // The lock is released before CloseChargeGasoline is called, because that method
            // returns at once while the lock is false and the panel would stay open.
            mIsEnableKey = true;

            // The clamp removes any overshoot from the last step of 5 before the final label is
            // drawn.
            mCurGas = mMaxGas;
            labelCurGasolineValue.text = string.Format("{0}/{1}", mCurGas, mMaxGas);
            CloseChargeGasoline();

            if (mGarageState == GarageState.STATE_GARAGE_RACE) {
                // In the race garage, the race menu reopens only when isForceOpenGas is false.
                if (!isForceOpenGas) {
                    OpenGarageMenuInRace();
                }
            }
        }
    }

    /// <summary>
    /// Follows the input lock, so the panel cannot be closed during the fill animation.
    /// </summary>
    public void CloseChargeGasoline() {
        if (!mIsEnableKey)
            return;

        // Clears any unspent price so it does not carry into another flow.
        mCost = 0;

        NGUITools.SetActive(panelGasoline.gameObject, false);
        // Redraws the car info so the new gas value shows.
        ShowCarInfo((short)mSelectCarNo);
    }

    /* 튜닝 */
    public void TuningCar() {
        if (!mIsEnableKey)
            return;

        // Behind the input lock, tuning only starts the info request. It does not open a panel.
        RequestTuningCarInfo();
    }

    /// <summary>
    /// Builds the tuning screen for the tutorial from fixed values (grade 1, dummyLevel, a level
    /// cap of 20, dummyExp) instead of the player's car data. It fills the same labels and sliders
    /// as the real screen and then starts the tutorial overlay.
    /// </summary>
    public void OpenDummyTuning() {
        ShowTitleCarBtn(false);

        // The state checks here and at the main-garage step must run before mGarageState is set to
        // TUNING below. After that, neither branch can match.
        if (mGarageState == GarageState.STATE_GARAGE_RACE) {
            CloseGarageMenuInRace();
            garageScrollList.RemoveScrollList();

            NGUITools.SetActive(panelRaceCar.gameObject, false);
        }
        mCost = 0;

        // Grade 1 gives the sprite name "popup_c0" below, because the sprite index is grade minus
        // 1.
        mSelectCarGrade = 1;
        int playerLevel = dummyLevel;
        int maxLevel = 20;

        if (mGarageState == GarageState.STATE_GARAGE_MAIN) {
            NGUITools.SetActive(panelGarage.gameObject, false);
            garageScrollList.RemoveScrollList();
        }
        mGarageState = GarageState.STATE_GARAGE_TUNING;
        NGUITools.SetActive(panelTuning.gameObject, true);

        labelTuningPlayerCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
        labelCardListPlayerCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
        labelTuningCost.text = string.Format("{0:n0}", mCost);
        labelTuningDetailCost.text = string.Format("{0:n0}", mCost);

        labelTuningCarLvl.text = string.Format("{0}", playerLevel);

        string carModelPath;
        carModelPath = string.Format("{0}", mSelectCarNo);
        StartCoroutine(LoadCarIcon(textureTuningCar, carModelPath));

        UISprite uniqueIcon = panelTuning.gameObject.transform.Find("UI-TargetCarInfo/UI-CarInfo/UniqueIcon").GetComponent<UISprite>();
        uniqueIcon.spriteName = "grge_sell_count_wing_nm";
        UISprite grade = panelTuning.gameObject.transform.Find("UI-TargetCarInfo/UI-CarInfo/Grade").GetComponent<UISprite>();
        grade.spriteName = string.Format("popup_c{0}", mSelectCarGrade - 1);

        // Hides the three over-limit markers, OverLimit1 to OverLimit3.
        for (int i = 0; i < 3; i++) {
            string path = string.Format("UI-TargetCarInfo/UI-CarInfo/UI-OverLimit/OverLimit{0}", i + 1);
            GameObject obj = panelTuning.gameObject.transform.Find(path).gameObject;
            NGUITools.SetActive(obj, false);
        }

        /* 현레벨 + 레벨 경험치 표시 */
        int curExp = dummyExp;
        // Progress inside a level is measured from that level's minimum exp.
        int minCurLevelExp = garageDataManager.GetMinExpect(playerLevel);
        int minNextLevelExp = 0;

        labelTuningCurLvl.text = string.Format("{0}", playerLevel);
        labelDetailCurLvl.text = string.Format("{0}", playerLevel);

        // At the level cap there is no next level, so the exp sliders and labels keep whatever
        // values they held before.
        if (playerLevel != maxLevel) {
            minNextLevelExp = garageDataManager.GetMinExpect(playerLevel + 1);

            // The fraction is (current - this level's minimum) / (next minimum - this minimum).
            // For example, a minimum of 100, a next minimum of 250 and 160 exp give 60/150 = 0.4.
            mBeforeTuningSlideValue = (float)(curExp - minCurLevelExp) / (float)(minNextLevelExp - minCurLevelExp);
            sliderCurExp.value = sliderDetailCurExp.value = mBeforeTuningSlideValue;
            sliderNewExp.value = sliderDetailNewExp.value = 0;
            labelExpLvl.text = labelDetailExpLvl.text = string.Format("{0}", playerLevel);
            labelExp.text = string.Format("{0} / {1}", curExp - minCurLevelExp, minNextLevelExp - minCurLevelExp);
        }

        // With no cards selected, the expected-level labels are cleared.
        if (mSelectCardCountDic.Count == 0) {
            labelExpLvl.text = labelDetailExpLvl.text = string.Empty;
        }
        // A "+" sign is shown only when the gain is not zero.
        if (mTuningExp == 0) {
            labelDetailExp.text = string.Format("{0:n0}", mTuningExp);
        }
        else {
            labelDetailExp.text = string.Format("+{0:n0}", mTuningExp);
        }


        // -1 marks that nothing is matched yet for both the car-card and exp-card types.
        mMatchingIndex[(int)CONST.CARD.TYPE.CAR] = -1;
        mMatchingIndex[(int)CONST.CARD.TYPE.EXP] = -1;

        /* 차량 정보 표시 */
        game_car_info carInfo = garageDataManager.GetGameCarInfo((short)mSelectCarNo);
        labelCarInfo[0].text = Localization.Localize(GarageDataManager.GetCarName((short)mSelectCarNo));
        Dictionary<short, game_car_level_stat_info> carStat = carInfo.GetLevelStatTableInfo().GetLevelStatTable();
        // The dictionary index needs the level table to have an entry for playerLevel, or it
        // throws KeyNotFoundException.
        game_car_level_stat_info carLevelStat = carStat[(short)playerLevel];

        int fullMaxLevel = garageDataManager.GetFullMaxLevel((short)mSelectCarNo);
        // The level slider shows the cap of 20 as a share of the car's full max level.
        sliderCarInfo[0].value = (float)maxLevel / (float)fullMaxLevel;
        // The speed bar divides the score by 12, then by 291.66666. The text at labelCarInfo[3]
        // converts with kpm_to_mph first and then divides by 12.
        sliderCarInfo[1].value = (carLevelStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_POWERFUL_SCORE) / 12f) / 291.66666f;
        sliderCarInfo[2].value = carLevelStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_SCORE) / 100f;

        labelCarInfo[2].text = string.Format("{0:n0}", maxLevel);
        labelCarInfo[3].text = string.Format("{0:n0}", (int)((carLevelStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_POWERFUL_SCORE) * kpm_to_mph) / 12f));
        labelCarInfo[4].text = string.Format("{0:n0}", carLevelStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_SCORE));

        // Cornering is the integer average of three scores. For example, 160, 170 and 181 give 511
        // / 3 = 170.
        int cornerScore = (carLevelStat.GetPropTable((short)CmdPropCarLevelTable.CORNER_SCORE1) +
                           carLevelStat.GetPropTable((short)CmdPropCarLevelTable.CORNER_SCORE2) +
                            carLevelStat.GetPropTable((short)CmdPropCarLevelTable.CORNER_SCORE3)) / 3;

        // Acceleration is averaged the same way from the three SPEED_POWRFULNESS scores.
        int accelScore = (carLevelStat.GetPropTable((short)CmdPropCarLevelTable.SPEED_POWRFULNESS_SCORE1) +
                        carLevelStat.GetPropTable((short)CmdPropCarLevelTable.SPEED_POWRFULNESS_SCORE2) +
                        carLevelStat.GetPropTable((short)CmdPropCarLevelTable.SPEED_POWRFULNESS_SCORE3)) / 3;


        if (mGarageState == GarageState.STATE_GARAGE_TUNING) {
            // An expected level of 0 means no exp is queued, so every preview icon is hidden and
            // every preview gauge is set to 0.
            if (mExpectLevel != 0) {
                // Preview stats come from the expected level's row, which must exist in the table.
                game_car_level_stat_info expectCarLevelStat = carStat[(short)mExpectLevel];

                NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.ACCEL].gameObject, true);
                // The speed gain is taken between two values that are each truncated to int after
                // conversion, so a small raw gain can come out as 0 and hide the icon.
                int expectCarSpeed = (int)((expectCarLevelStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_POWERFUL_SCORE) * kpm_to_mph) / 12f) -
                                    (int)((carLevelStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_POWERFUL_SCORE) * kpm_to_mph) / 12f);
                int expectCarAccel = expectCarLevelStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_SCORE) - carLevelStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_SCORE);

                if (expectCarSpeed > 0) {
                    NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.SPEED].gameObject, true);
                    tuningUpGage[(int)TUNING_GRAPH.SPEED].text = string.Format("{0:n0}", expectCarSpeed);
                    expectTuningGage[(int)TUNING_GRAPH.SPEED].value = (expectCarLevelStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_POWERFUL_SCORE) / 12f) / 291.66666f;
                }
                else {
                    NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.SPEED].gameObject, false);
                    expectTuningGage[(int)TUNING_GRAPH.SPEED].value = 0;
                }

                if (expectCarAccel > 0) {
                    NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.ACCEL].gameObject, true);
                    tuningUpGage[(int)TUNING_GRAPH.ACCEL].text = string.Format("{0:n0}", expectCarAccel);
                    expectTuningGage[(int)TUNING_GRAPH.ACCEL].value = expectCarLevelStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_SCORE) / 100f;
                }
                else {
                    NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.ACCEL].gameObject, false);
                    expectTuningGage[(int)TUNING_GRAPH.ACCEL].value = 0;
                }

                int expectCornerScore = (expectCarLevelStat.GetPropTable((short)CmdPropCarLevelTable.CORNER_SCORE1) +
                                       expectCarLevelStat.GetPropTable((short)CmdPropCarLevelTable.CORNER_SCORE2) +
                                        expectCarLevelStat.GetPropTable((short)CmdPropCarLevelTable.CORNER_SCORE3)) / 3;
                int expectCornerScoreDiff = expectCornerScore - cornerScore;
                if (expectCornerScoreDiff > 0) {
                    NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.CORNERING].gameObject, true);
                    tuningUpGage[(int)TUNING_GRAPH.CORNERING].text = string.Format("{0:n0}", expectCornerScoreDiff);
                    // Preview bars share the base bars' scales: cornering is shown as (score -
                    // 100) / 120 and acceleration as (score - 100) / 150. An average of 170 gives
                    // 70/120 ≈ 0.58.
                    expectTuningGage[(int)TUNING_GRAPH.CORNERING].value = (expectCornerScore - 100f) / 120f;
                }
                else {
                    NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.CORNERING].gameObject, false);
                    expectTuningGage[(int)TUNING_GRAPH.CORNERING].value = 0;
                }

                int expectAccelScore = (expectCarLevelStat.GetPropTable((short)CmdPropCarLevelTable.SPEED_POWRFULNESS_SCORE1) +
                            expectCarLevelStat.GetPropTable((short)CmdPropCarLevelTable.SPEED_POWRFULNESS_SCORE2) +
                            expectCarLevelStat.GetPropTable((short)CmdPropCarLevelTable.SPEED_POWRFULNESS_SCORE3)) / 3;
                int expectAccelScoreDiff = expectAccelScore - accelScore;
                if (expectAccelScoreDiff > 0) {
                    NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.ACCELERATION].gameObject, true);
                    tuningUpGage[(int)TUNING_GRAPH.ACCELERATION].text = string.Format("{0:n0}", expectAccelScoreDiff);
                    expectTuningGage[(int)TUNING_GRAPH.ACCELERATION].value = (expectAccelScore - 100f) / 150f;
                }
                else {
                    NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.ACCELERATION].gameObject, false);
                    expectTuningGage[(int)TUNING_GRAPH.ACCELERATION].value = 0;
                }
            }
            else {
                NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.SPEED].gameObject, false);
                NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.ACCEL].gameObject, false);
                NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.CORNERING].gameObject, false);
                NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.ACCELERATION].gameObject, false);
                foreach (UISlider expectParam in expectTuningGage) {
                    expectParam.value = 0;
                }
            }
        }

        // 관리가능하 파츠 카드
        UITexture managePart = objCardInfo.transform.Find("Texture-Icon").GetComponent<UITexture>();
        // The parts icon is found by the car number: "parts_car_" followed by the number.
        string carPartPath = string.Format("parts_car_{0}", mSelectCarNo);
        StartCoroutine(LoadPartsIcon(managePart, carPartPath));
        labelCarInfo[5].text = string.Format("x{0:n0}", 0);
        // The labels show the same offset by 100 that the bars use.
        labelCarInfo[6].text = string.Format("{0:n0}", cornerScore - 100f);
        sliderCarCornering.value = (cornerScore - 100f) / 120f;
        labelCarInfo[7].text = string.Format("{0:n0}", accelScore - 100f);
        sliderCarAccel.value = (accelScore - 100f) / 150f;

        SetAccelType(labelCarInfo[8], carLevelStat);

        ShowCarTypeIcon(carInfo);

        // Clears every dummy card slot before the tutorial picks cards.
        for (int i = 0; i < (int)CONST.UI.DUMMY_CAR_CARD_MAX.COUNT; i++) {
            NGUITools.SetActive(selectCardList[i], false);
        }

        // 튜토리얼 돌림
        NGUITools.SetActive(panelTutorial.gameObject, true);
        foreach (GameObject obj in tutorialObject) {
            NGUITools.SetActive(obj, false);
        }
        // The tutorial flags are set before ShowTutorialComment runs, and tutorial input starts
        // disabled.
        mIsTutorialComplete = true;
        mIsTutorialEnableKey = false;
        ShowTutorialComment();
    }

    /// <summary>
    /// Moves the tutorial to the card list. It switches to the fixed car 1021, enters the detail
    /// state, and shows a scroll list holding only card 1111.
    /// </summary>
    private void OpenDummyCardList() {
        mSelectCarNo = 1021;
        // Every other tuning panel is hidden and only the card list is shown.
        mGarageState = GarageState.STATE_GARAGE_TUNING_DETAIL;
        NGUITools.SetActive(panelTuning.gameObject, false);
        NGUITools.SetActive(panelBottom.gameObject, false);
        NGUITools.SetActive(panelCardList.gameObject, true);

        NGUITools.SetActive(uiHaveCard, false);
        NGUITools.SetActive(uiTuningCardInfo, true);

        labelCardListPlayerCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
        labelTuningDetailCost.text = string.Format("{0:n0}", 0);

        List<short> mDummyCardNo = new List<short>();
        mDummyCardNo.Add(1111);

        playerCardScrollList.ShowDummyCardScrollList(mDummyCardNo);
        // Hides the eight detail-card slots that SelectDummyCard fills later.
        for (int i = 0; i < 8; i++) {
            NGUITools.SetActive(selectDetailCardList[i], false);
        }
    }

    /// <summary>
    /// Adds dummy card 1111 and previews the exp gain from level 1 with zero base exp. It then
    /// redraws the bars and one detail slot for each selected copy.
    /// </summary>
    private void SelectDummyCard() {
        // Dictionary.Add throws ArgumentException if key 1111 is already present, so this can run
        // only once for each cleared selection.
        mSelectCardCountDic.Add(1111, 1);
        playerCardScrollList.ChangeDummuCount();
        // mTuningExp is added to, not set, so it builds up across calls.
        mTuningExp += garageDataManager.CalculateTuningExp(1111, 0);

        labelTuningCost.text = labelTuningDetailCost.text = string.Format("{0:n0}", 0);

        int playerLevel = 1;
        int minCurLevelExp = garageDataManager.GetMinExpect(playerLevel);
        int minCurExp = 0;
        // With 0 base exp, the stacked exp equals the queued gain. GetExpectLevel maps that total
        // to a level.
        int stackExp = minCurExp + mTuningExp;
        mExpectLevel = garageDataManager.GetExpectLevel(stackExp);

        int minExpectedLevelExp = garageDataManager.GetMinExpect(mExpectLevel);
        int maxExpectedLevelExp = 0;
        maxExpectedLevelExp = garageDataManager.GetMinExpect(mExpectLevel + 1);

        labelExpLvl.text = labelDetailExpLvl.text = string.Format("{0}", mExpectLevel);
        // The progress text is relative to the expected level. The gain is added in brackets, and
        // the [0099FF]...[-] tags color that part of the label.
        labelExp.text = string.Format("{0}/{1}[0099FF](+{2})[-]", stackExp - minExpectedLevelExp, maxExpectedLevelExp - minExpectedLevelExp, mTuningExp);
        labelDetailExp.text = string.Format("+{0:n0}", mTuningExp);

        // If the level does not change, both bars use the current level's range. The current bar
        // then sits at (0 - min1) / range and the new bar at (stack - min1) / range.
        if (mExpectLevel == playerLevel) {
            mAfterTuningSlideValue = (float)(stackExp - minCurLevelExp) / (float)(maxExpectedLevelExp - minCurLevelExp);
            sliderCurExp.value = sliderDetailCurExp.value = (float)(minCurExp - minCurLevelExp) / (float)(maxExpectedLevelExp - minCurLevelExp);
            sliderNewExp.value = sliderDetailNewExp.value = mAfterTuningSlideValue;
        }
        else {
            // After a level-up, the current bar is set to 0 and the new bar shows progress inside
            // the expected level.
            mAfterTuningSlideValue = (float)(stackExp - minExpectedLevelExp) / (float)(maxExpectedLevelExp - minExpectedLevelExp);
            sliderCurExp.value = sliderDetailCurExp.value = 0;
            sliderNewExp.value = sliderDetailNewExp.value = mAfterTuningSlideValue;
        }
        for (int i = 0; i < (int)CONST.UI.TUNING_MAX_CARD.COUNT; i++) {
            NGUITools.SetActive(selectDetailCardList[i], false);
        }

        int listCount = 0;
        // One slot per copy: a count of 2 for a key would use two consecutive slots. listCount
        // must stay below the slot count of selectDetailCardList.
        foreach (KeyValuePair<int, int> kvp in mSelectCardCountDic) {
            for (int i = 0; i < kvp.Value; i++) {
                NGUITools.SetActive(selectDetailCardList[listCount], true);

                GameObject carCardInfo = selectDetailCardList[listCount].transform.Find("UI-CarCardInfo").gameObject;
                GameObject expCardInfo = selectDetailCardList[listCount].transform.Find("UI-ExpCard").gameObject;
                NGUITools.SetActive(carCardInfo, true);
                NGUITools.SetActive(expCardInfo, false);

                UITexture moveCarIcon = carCardInfo.gameObject.transform.Find("Texture_Icon").GetComponent<UITexture>();
                NGUITools.SetActive(moveCarIcon.gameObject, false);

                UISprite cardType = carCardInfo.gameObject.transform.Find("CardTypeIcon").GetComponent<UISprite>();
                cardType.spriteName = "mini_normal";
                // The card's car number is mapped to its unique variant with the last-digit rule,
                // so 1111 stays 1111.
                short moveCarNo = (short)(kvp.Key / 10 * 10 + 1);
                int moveCarGrade = GarageDataManager.GetCarGrade(moveCarNo);
                UISprite grade = carCardInfo.transform.Find("Grade").GetComponent<UISprite>();
                grade.spriteName = string.Format("popup_c{0}", moveCarGrade - 1);
                string moveCarModelPath = string.Format("parts_car_{0}", moveCarNo);
                StartCoroutine(LoadPartsIcon(moveCarIcon, moveCarModelPath));
                listCount++;
            }
        }
    }

    /// <summary>
    /// Fills the dummy tuning screen after a card is picked. It compares the level-1 stats with the
    /// mExpectLevel stats to set the preview gauges, then draws the chosen cards into the card
    /// slots.
    /// </summary>
    private void DummyTuningCardList() {
        for (int i = 0; i < (int)CONST.UI.DUMMY_CAR_CARD_MAX.COUNT; i++) {
            NGUITools.SetActive(selectCardList[i], false);
        }

        game_car_info selectGarageCarInfo = garageDataManager.GetGameCarInfo(mSelectCarNo);
        Dictionary<short, game_car_level_stat_info> carStat = selectGarageCarInfo.GetLevelStatTableInfo().GetLevelStatTable();
        // The before stats are fixed at level 1 to match the tutorial's starting level. The after
        // row needs mExpectLevel to be in the table.
        game_car_level_stat_info beforeLvlStat = carStat[1];
        game_car_level_stat_info afterLvlStat = carStat[(short)mExpectLevel];

        /* tuning graph */
        NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.ACCEL].gameObject, true);
        // Same truncated, converted speed difference as in OpenDummyTuning. Only a positive gain
        // shows the icon.
        int expectCarSpeed = (int)((afterLvlStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_POWERFUL_SCORE) * kpm_to_mph) / 12f) -
                            (int)((beforeLvlStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_POWERFUL_SCORE) * kpm_to_mph) / 12f);
        int expectCarAccel = afterLvlStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_SCORE) - beforeLvlStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_SCORE);

        if (expectCarSpeed > 0) {
            NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.SPEED].gameObject, true);
            tuningUpGage[(int)TUNING_GRAPH.SPEED].text = string.Format("{0:n0}", expectCarSpeed);
            expectTuningGage[(int)TUNING_GRAPH.SPEED].value = (afterLvlStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_POWERFUL_SCORE) / 12f) / 291.66666f;
        }
        else {
            NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.SPEED].gameObject, false);
            expectTuningGage[(int)TUNING_GRAPH.SPEED].value = 0;
        }

        if (expectCarAccel > 0) {
            NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.ACCEL].gameObject, true);
            tuningUpGage[(int)TUNING_GRAPH.ACCEL].text = string.Format("{0:n0}", expectCarAccel);
            expectTuningGage[(int)TUNING_GRAPH.ACCEL].value = afterLvlStat.GetPropTable((short)CmdPropCarLevelTable.ACCEL_SCORE) / 100f;
        }
        else {
            NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.ACCEL].gameObject, false);
            expectTuningGage[(int)TUNING_GRAPH.ACCEL].value = 0;
        }

        int beforeCornerScore = (beforeLvlStat.GetPropTable((short)CmdPropCarLevelTable.CORNER_SCORE1) +
                               beforeLvlStat.GetPropTable((short)CmdPropCarLevelTable.CORNER_SCORE2) +
                                beforeLvlStat.GetPropTable((short)CmdPropCarLevelTable.CORNER_SCORE3)) / 3;

        int afterCornerScore = (afterLvlStat.GetPropTable((short)CmdPropCarLevelTable.CORNER_SCORE1) +
                                   afterLvlStat.GetPropTable((short)CmdPropCarLevelTable.CORNER_SCORE2) +
                                    afterLvlStat.GetPropTable((short)CmdPropCarLevelTable.CORNER_SCORE3)) / 3;
        // Gains are compared on the integer three-score averages, and only a positive difference
        // shows the up icon.
        int expectCornerScoreDiff = afterCornerScore - beforeCornerScore;
        if (expectCornerScoreDiff > 0) {
            NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.CORNERING].gameObject, true);
            tuningUpGage[(int)TUNING_GRAPH.CORNERING].text = string.Format("{0:n0}", expectCornerScoreDiff);
            expectTuningGage[(int)TUNING_GRAPH.CORNERING].value = (afterCornerScore - 100f) / 120f;
        }
        else {
            NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.CORNERING].gameObject, false);
            expectTuningGage[(int)TUNING_GRAPH.CORNERING].value = 0;
        }

        int beforeAccelScore = (beforeLvlStat.GetPropTable((short)CmdPropCarLevelTable.SPEED_POWRFULNESS_SCORE1) +
                        beforeLvlStat.GetPropTable((short)CmdPropCarLevelTable.SPEED_POWRFULNESS_SCORE2) +
                        beforeLvlStat.GetPropTable((short)CmdPropCarLevelTable.SPEED_POWRFULNESS_SCORE3)) / 3;

        int afterAccelScore = (afterLvlStat.GetPropTable((short)CmdPropCarLevelTable.SPEED_POWRFULNESS_SCORE1) +
                    afterLvlStat.GetPropTable((short)CmdPropCarLevelTable.SPEED_POWRFULNESS_SCORE2) +
                    afterLvlStat.GetPropTable((short)CmdPropCarLevelTable.SPEED_POWRFULNESS_SCORE3)) / 3;
        int expectAccelScoreDiff = afterAccelScore - beforeAccelScore;
        if (expectAccelScoreDiff > 0) {
            NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.ACCELERATION].gameObject, true);
            tuningUpGage[(int)TUNING_GRAPH.ACCELERATION].text = string.Format("{0:n0}", expectAccelScoreDiff);
            expectTuningGage[(int)TUNING_GRAPH.ACCELERATION].value = (afterAccelScore - 100f) / 150f;
        }
        else {
            NGUITools.SetActive(tuningUpIcon[(int)TUNING_GRAPH.ACCELERATION].gameObject, false);
            expectTuningGage[(int)TUNING_GRAPH.ACCELERATION].value = 0;
        }

        int listCount = 0;
        foreach (KeyValuePair<int, int> kvp in mSelectCardCountDic) {
            for (int i = 0; i < kvp.Value; i++) {
                NGUITools.SetActive(selectCardList[listCount], true);

                GameObject carCardInfo = selectCardList[listCount].transform.Find("UI-CardInfo").gameObject;
                // The array has three entries, but only BG0 and BG1 are looked up and hidden.
                // Index 0 is then shown as the card background.
                UISprite[] grade = new UISprite[3];
                for (int j = 0; j < 2; j++) {
                    string path = string.Format("BG{0}", j);
                    grade[j] = selectCardList[listCount].transform.Find(path).GetComponent<UISprite>();
                    NGUITools.SetActive(grade[j].gameObject, false);
                }

                int gradeIdx = 0;
                NGUITools.SetActive(grade[gradeIdx].gameObject, true);
                NGUITools.SetActive(carCardInfo, true);

                UITexture card_moveicon = carCardInfo.gameObject.transform.Find("Texture_Icon").GetComponent<UITexture>();
                NGUITools.SetActive(card_moveicon.gameObject, false);
                UISprite cardType = carCardInfo.transform.Find("CardType").GetComponent<UISprite>();
                cardType.spriteName = "card_normal";
                // Every slot shows the fixed car 1111, whatever the dictionary key is. Its grade
                // picks the "popup_c" sprite as grade minus 1.
                int moveCarNo = 1111;
                int moveCarGrade = GarageDataManager.GetCarGrade((short)moveCarNo);
                string moveCarModelPath = string.Format("{0}", moveCarNo);
                StartCoroutine(LoadCarIcon(card_moveicon, moveCarModelPath));
                UISprite grade_sprite = carCardInfo.transform.Find("Grade").GetComponent<UISprite>();
                grade_sprite.spriteName = string.Format("popup_c{0}", moveCarGrade - 1);
                listCount++;
            }
        }

    }
}
