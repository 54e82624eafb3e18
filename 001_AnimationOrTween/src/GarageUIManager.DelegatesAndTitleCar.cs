using UnityEngine;
using System.Collections.Generic;
using tellalix.protocol;

public partial class GarageUIManager : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the car list of the screen and selects a car, then takes input. The garage lists
    /// the player's cars; race selection lists the cars of the race (a cup only its limit grade),
    /// the clan's cars in rent mode, and the dummy level 1 cars while the tuning tutorial runs, which
    /// it starts. The selected car stays when it is still listed; otherwise, in race selection, the
    /// first car that suits the track, then the title car, then the first car. An empty list clears
    /// the selection (-1).
    /// </summary>
    private void ResetList()
    {
        mIsEnableKey = true;

        if (mIsRentMode)
        {
            garageScrollList.ShowRentCarScrollList(garageDataManager.GetRentCarDictionary(filterList, specList), mTrackTypeList);
            return;
        }

        List<short> carList;
        if (GameManager.isGarageMode)
        {
            carList = garageDataManager.GetEnableCarList(filterList, specList);
            garageScrollList.ShowCarScrollList(carList);
        }
        else
        {
            if (GameManager.raceMode == GameManager.RaceMode.RACE_CHALLENGE)
            {
                carList = garageDataManager.GetChallengeAllCarList(filterList, specList, mChallengeLimitCarGrade);
            }
            else
            {
                carList = garageDataManager.GetEnableCarList(filterList, specList);
            }

            if (GarageDataManager.isStartTuningTutorial)
            {
                garageScrollList.ShowRaceCarDummyScollList(carList, mTrackTypeList);
                ShowTuningTutorial();
            }
            else
            {
                garageScrollList.ShowRaceCarScrollList(carList, mTrackTypeList);
            }
        }
        garageScrollList.SetTitleCar((short)DataManager.instance.titleCarNo);

        short carNo = -1;
        if (carList.Contains(mSelectCarNo))
        {
            carNo = mSelectCarNo;
        }
        else if (!GameManager.isGarageMode && garageDataManager.GetConformCar(carList, mTrackTypeList) != 0)
        {
            carNo = garageDataManager.GetConformCar(carList, mTrackTypeList);
        }
        else if (carList.Contains((short)DataManager.instance.titleCarNo))
        {
            carNo = (short)DataManager.instance.titleCarNo;
        }
        else if (carList.Count > 0)
        {
            carNo = carList[0];
        }

        SelectCar(carNo, garageScrollList.AttachCarItem(carNo));
    }

    /// <summary>
    /// Clears the car panels before a car is shown, or when none is: name, stats, gauges, road icons
    /// and the parts card.
    /// </summary>
    private void InitCarValue()
    {
        foreach (UILabel label in labelCarInfo)
        {
            label.text = string.Empty;
        }
        foreach (UISlider slider in sliderCarInfo)
        {
            slider.value = 0f;
        }
        sliderCarAccel.value = 0f;
        sliderCarCornering.value = 0f;
        spriteCarTypeIcon[0].spriteName = GarageDataManager.GetCarTypeIconSpriteName(-1);
        spriteCarTypeIcon[1].spriteName = GarageDataManager.GetCarTypeIconSpriteName(-1);
        NGUITools.SetActive(objCardInfo, false);
    }

    /// <summary>
    /// The card list is drawn: input is taken again and, in the card list, the selected card (new
    /// when OpenCardList said so) is highlighted and priced as a card tapped anew. Detaches itself,
    /// like CompoundScrollListComplete.
    /// </summary>
    private void CardScrollListComplete()
    {
        playerCardScrollList.scrollListComplete -= CardScrollListComplete;
        mIsEnableKey = true;

        if (mGarageState == GarageState.STATE_GARAGE_CARD_LIST && mSelectCardNo != 0)
        {
            int cardNo = mSelectCardNo;
            mSelectCardNo = 0;
            playerCardScrollList.AttachCardItem((short)cardNo, mIsNewCard);
            SelectCardItem(cardNo);
        }
    }

    /// <summary>
    /// Listens to the answers of the garage and shop requests and the popup's buttons. The managers
    /// outlive this screen, so RemoveAllDelegate runs when it hides and when it goes away.
    /// </summary>
    private void AddAllDelegate()
    {
        garageDataManager.overLimitResultSuccess += ShowOverLimitResult;
        garageDataManager.breakResultSuccess += ShowBreakResult;
        garageDataManager.sellCardSuccess += ShowSellCardResult;
        garageDataManager.buildCardSuccess += ShowBuildCarResult;
        garageDataManager.chargeGasolineSuccess += ShowChargeGasolineResult;
        garageDataManager.tuningResultSuccess += ShowTuningResult;
        garageDataManager.compoundResultSuccess += ShowCompoundResult;
        garageDataManager.errorResult += ShowErrorResult;

        garageDataManager.changeTitleCarSuccess += ShowTitleCar;

        shopDataManager.selectCarShopInfoResultSuccess += ShowSelectCarShopInfo;
        shopDataManager.buySlotResultSuccess += ShowBuySlotResultSuccess;
        shopDataManager.errorResult += ShowErrorResult;

        popupUIManager.pushSinglePopupBtn += PushSinglePopupBtn;
        popupUIManager.pushChoosePopupLeftBtn += UnlockAfterPopup;
        popupUIManager.pushChoosePopupRightBtn += PushChoosePopupRightBtn;
        popupUIManager.pushPopupCloseBtn += UnlockAfterPopup;
    }

    void OnDestroy()
    {
        RemoveAllDelegate();
    }

    private void RemoveAllDelegate()
    {
        garageDataManager.overLimitResultSuccess -= ShowOverLimitResult;
        garageDataManager.breakResultSuccess -= ShowBreakResult;
        garageDataManager.sellCardSuccess -= ShowSellCardResult;
        garageDataManager.buildCardSuccess -= ShowBuildCarResult;
        garageDataManager.chargeGasolineSuccess -= ShowChargeGasolineResult;
        garageDataManager.tuningResultSuccess -= ShowTuningResult;
        garageDataManager.compoundResultSuccess -= ShowCompoundResult;
        garageDataManager.errorResult -= ShowErrorResult;

        garageDataManager.changeTitleCarSuccess -= ShowTitleCar;

        shopDataManager.selectCarShopInfoResultSuccess -= ShowSelectCarShopInfo;
        shopDataManager.buySlotResultSuccess -= ShowBuySlotResultSuccess;
        shopDataManager.errorResult -= ShowErrorResult;

        popupUIManager.pushSinglePopupBtn -= PushSinglePopupBtn;
        popupUIManager.pushChoosePopupLeftBtn -= UnlockAfterPopup;
        popupUIManager.pushChoosePopupRightBtn -= PushChoosePopupRightBtn;
        popupUIManager.pushPopupCloseBtn -= UnlockAfterPopup;
    }

    /// <summary>
    /// The popups' answers: the screen locks input when it opens a popup. A confirmed break,
    /// limit-break, sale or build goes ahead, and the slot popup's button buys a slot; any other
    /// answer gives input back.
    /// </summary>
    private void PushChoosePopupRightBtn(int popupType)
    {
        mIsEnableKey = true;
        if (popupType == (int)PopupUITweenOffset.CAR_SPLIT) StartBreak();
        else if (popupType == (int)PopupUIManager.TYPE.USE_UNION_CARD) StartOverLimit();
        else if (popupType == (int)PopupState.STATE_SELL_CAR) StartSellCard();
        else if (popupType == (int)PopupState.STATE_BUILD_CAR) StartBuild();
    }

    private void PushSinglePopupBtn(int popupType)
    {
        mIsEnableKey = true;
        if (popupType == Common.PopupType.POPUP_BUY_SLOT) RequestBuySlot();
    }

    private void UnlockAfterPopup(int popupType)
    {
        mIsEnableKey = true;
    }

    /// <summary>
    /// The title car toggle: the selected car becomes the title car; the list marks it once the
    /// server has it.
    /// </summary>
    public void ChangeTitleCar()
    {
        if (!mIsEnableKey || mSelectCarNo <= 0 || mSelectCarNo == DataManager.instance.titleCarNo)
            return;

        garageDataManager.RequestChangeTitleCar(mSelectCarNo);
    }

    private void ShowTitleCar()
    {
        garageScrollList.SetTitleCar((short)DataManager.instance.titleCarNo);
        btnTitleCar.value = mSelectCarNo == DataManager.instance.titleCarNo;
    }

    /// <summary>
    /// The rent toggles of race selection: the second lists the clan's cars to rent
    /// (ShowRentCarList), the first the player's own cars.
    /// </summary>
    public void ChangeRentMode()
    {
        if (!mIsEnableKey || mIsRentMode == toggleRent[1].value)
            return;

        mIsRentMode = toggleRent[1].value;
        NGUITools.SetActive(objRentInfo, mIsRentMode);
        NGUITools.SetActive(objMyInfo, !mIsRentMode);
        if (!mIsRentMode)
        {
            ResetList();
            return;
        }

        mIsEnableKey = false;
        garageDataManager.RequestRentCarList(ShowRentCarList);
    }

    /// <summary>
    /// Takes the level stats of the engineer and the manager of the player's crew set (crew set
    /// keys 690 and 691, crew level 685); each stays null while its slot is empty.
    /// </summary>
    private void SetCrewInfo()
    {
        mEngineerStateInfo = GetCrewLevelStatInfo(crewDataManager.playerCrewSetInfo.GetPropTable((short)player_crew_set_info_prop._engineer_crew_no));
        mManagerStateInfo = GetCrewLevelStatInfo(crewDataManager.playerCrewSetInfo.GetPropTable((short)player_crew_set_info_prop._manager_crew_no));
    }

    private game_crew_level_stat_info GetCrewLevelStatInfo(int crewNo)
    {
        player_crew_info playerCrewInfo = null;
        if (!crewDataManager.playerCrewInfo.TryGetValue((short)crewNo, out playerCrewInfo))
        {
            return null;
        }

        short crewLv = (short)playerCrewInfo.GetPropTable((short)PropConstant.Ids.crew_level);
        return crewDataManager.gameCrewInfo[(short)crewNo].GetLevelStatTableInfo().GetLevelStatTable()[crewLv];
    }

    /// <summary>
    /// The answer to the end of the tuning tutorial: on success the tutorial is over and the real
    /// cars are listed again; otherwise the error is shown.
    /// </summary>
    private void ShowTuningTutorialComplete(int result)
    {
        if (result != 1)
        {
            ShowErrorResult(result);
            return;
        }

        GarageDataManager.isStartTuningTutorial = false;
        ResetList();
    }

    private void log(string message)
    {
        Debug.Log(message);
    }
}
