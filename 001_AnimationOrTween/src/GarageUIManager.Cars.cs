/*
 * Drives the car screens of the garage UI: the clan rent car list and detail panel, the owned car
 * detail panel with its tuning preview, the in-race garage menu, and the car split (break) flow
 * with its result table. Selection methods store the chosen car in mSelectCarNo or
 * mSelectRentUserNo and then call the matching Show method, which reads player and table data from
 * garageDataManager and writes labels, sliders and sprites. ShowCarInfo and ShowRentCarInfo reset
 * mMatchingIndex to -1 before ShowCarTypeIcon fills it, and ShowCarTypeIcon then reads it to
 * choose which match marks blink. The mIsEnableKey flag gates input: SelectCar,
 * OpenGarageMenuInRace, BreakCar and StartBreak return early while it is false, BreakCar clears
 * it, and ShowErrorResult, ShowRentCarList and CloseBreakResult can set it again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using tellalix.protocol;
using tellalix.autogen;
using tellalix.mka;

public partial class GarageUIManager : MonoBehaviour
{
    /// <summary>
    /// Stores the rent limit and the number of rents left and shows both as plain numbers. For
    /// example, curRentCount 1 with maxRentCount 3 gives mEnableRentCount 2.
    /// </summary>
    void ShowRentCarList(int curRentCount, int maxRentCount)
	{
		mEnableRentMaxCount = maxRentCount;
		mEnableRentCount = maxRentCount - curRentCount;
		
		labelRentCount.text = string.Format("{0}", mEnableRentCount);
		labelRentMaxCount.text = string.Format("{0}", mEnableRentMaxCount);

        // With no rentable cars it shows the empty-list text and re-enables input directly;
        // otherwise it clears that text and rebuilds the list through ResetList.
        if (garageDataManager.rentCarUserList.Count <= 0)
        {
            labelEmptyCar.text = Localization.Localize("CLANGARAGE_EMPTYCLANCAR");
            mIsEnableKey = true;
        }
        else
        {
            labelEmptyCar.text = string.Empty;
            ResetList();

        }
	}

    /// <summary>
    /// A userNo of -1 is treated as no user and leaves the current rent selection and panel
    /// untouched. Any other number becomes mSelectRentUserNo, and the detail panel is redrawn from
    /// that user's rent record.
    /// </summary>
    public void SelectRentCar(long userNo)
    {
        if (userNo == -1)
        {
            return;
        }

        mSelectRentUserNo = userNo;

        ShowRentCarInfo();
    }

    /// <summary>
    /// Does nothing while mIsEnableKey is false. A carNo of -1 means nothing is selected: instead
    /// of showing details, it detaches the car item from the scroll list and passes true only in
    /// the main garage state.
    /// </summary>
    public void SelectCar(short carNo, bool isEnableOverLimit)
    {
        if (mIsEnableKey == false)
        {
            return;
        }

        mSelectCarNo = carNo;
        InitCarValue();

        mIsEnableOverLimit = isEnableOverLimit;

        // The title-car toggle mirrors whether the selected car is the player's current title car
        // before the detail panel is drawn.
        if (mSelectCarNo != -1)
        {
			
            if (mSelectCarNo == DataManager.instance.titleCarNo)
            {
				btnTitleCar.value = true;	
			}
			else
			{
				btnTitleCar.value = false;	
			}
			
			ShowCarInfo(mSelectCarNo);
        }
        else
        {
            if (mGarageState == GarageState.STATE_GARAGE_MAIN)
            {
               garageScrollList.DetachCarItem(true);
            }
            else
            {
                garageScrollList.DetachCarItem(false);
            }
        }
    }

    /// <summary>
    /// Tutorial-only version of the race garage menu. It runs once for each arming of
    /// mIsTutorialEnableKey, because it clears that key itself. It marks the tutorial complete and
    /// fills the car card with fixed placeholder values instead of player data; only the icon comes
    /// from mSelectCarNo.
    /// </summary>
    public void OpenDummyGarageMenuInRace()
    {
        if (GarageDataManager.isStartTuningTutorial == true && mIsTutorialEnableKey == true)
        {
            mIsTutorialEnableKey = false;

            mIsTutorialComplete = true;

            ShowTutorialComment();


            NGUITools.SetActive(panelGarageInRace.gameObject, true);

            GameObject objInfo = uiGarageCarInfo.transform.Find("UI-CarInfo").gameObject;

            UITexture textureIcon = objInfo.transform.Find("Texture_Icon").GetComponent<UITexture>();

            string strFilePath = string.Format("{0}", mSelectCarNo);
            StartCoroutine(LoadCarIcon(textureIcon, strFilePath));

            UILabel labelLevel = objInfo.transform.Find("Label-Level").GetComponent<UILabel>();

            UISprite spriteUnique = objInfo.transform.Find("UniqueIcon").GetComponent<UISprite>();
            spriteUnique.spriteName = "grge_sell_count_wing_nm";

            // The gas bar is shown full, and the grade sprite uses index 0, the same name form the
            // real menu builds from grade - 1.
            UISlider sliderOverLimit = objInfo.transform.Find("Gas-Bar").GetComponent<UISlider>();
            sliderOverLimit.value = 1f;

            labelLevel.text = string.Format("{0}", 1);

            UISprite spriteGrade = objInfo.transform.Find("Grade").GetComponent<UISprite>();
            spriteGrade.spriteName = string.Format("popup_c{0}", 0);

			// All three over-limit slots are hidden, so the placeholder card shows no over-limit
			// steps.
			for (int i=0;i<3;i++)
			{
	            string strPath = string.Format("UI-OverLimit/OverLimit{0}", i+1);
	            GameObject objLevel = objInfo.transform.Find(strPath).gameObject;

				NGUITools.SetActive(objLevel, false);
			}

            return;
        }

    }

    /// <summary>
    /// Needs input enabled and a selected car. mSelectCarNo 0 is the no-car value that
    /// ShowBreakResult also leaves behind, so after a split this menu stays closed until another
    /// car is picked.
    /// </summary>
    public void OpenGarageMenuInRace()
    {
        if (mIsEnableKey == false || mSelectCarNo == 0)
        {
            return;
        }

        NGUITools.SetActive(panelGarageInRace.gameObject, true);

        GameObject objInfo = uiGarageCarInfo.transform.Find("UI-CarInfo").gameObject;

        UITexture textureIcon = objInfo.transform.Find("Texture_Icon").GetComponent<UITexture>();
        UILabel labelLevel = objInfo.transform.Find("Label-Level").GetComponent<UILabel>();
        UISprite spriteDeco = objInfo.transform.Find("CarDecoIcon").GetComponent<UISprite>();
        UISprite spriteUnique = objInfo.transform.Find("UniqueIcon").GetComponent<UISprite>();
        spriteUnique.spriteName = GarageDataManager.GetScrollCardIconName(mSelectCarNo);
        spriteDeco.spriteName = "grge_sell_deco";

        player_car_info playerCarInfo = garageDataManager.GetPlayerCarInfo(mSelectCarNo);

        int level = playerCarInfo.GetPropTable((short)(PropType.LEVEL));
        int exp = playerCarInfo.GetPropTable((short)(PropType.EXP));

        int maxOverLimit = garageDataManager.GetCarMaxOverLimitCount(mSelectCarNo);
        int overLimit = garageDataManager.GetCarOverLimitCount(mSelectCarNo);
        int grade = GarageDataManager.GetCarGrade(mSelectCarNo);
        int enableOverLimit = garageDataManager.GetCarEnableOverLimit(mSelectCarNo);

        // Card numbers share the car's tens block, ending in 1 for the normal card and 2 for the
        // joker card. For car 1234, the normal card is 1231 and the joker card is 1232.
        int normalCardNo = (mSelectCarNo / 10) * 10 + 1;
        int jokerCardNo = (mSelectCarNo / 10) * 10 + 2;
        int normalCardCount = garageDataManager.GetCarCardCount((short)normalCardNo);
        int jokerCardCount = garageDataManager.GetCarCardCount((short)jokerCardNo);

        int curFuel = playerCarInfo.GetPropTable((int)PropType.CAR_FUEL);
        int maxFuel = playerCarInfo.GetPropTable((int)PropType.CAR_FUEL_MAX);

        UISlider sliderOverLimit = objInfo.transform.Find("Gas-Bar").GetComponent<UISlider>();
        // The gas bar shows current fuel over maximum fuel. The refuel button is greyed out only
        // when the bar value is exactly 1.
        sliderOverLimit.value = (float)curFuel / (float)maxFuel;

        UIButton btnGasoline = panelGarageInRace.gameObject.transform.Find("UI-BaseMenu/Button-Gasoline").GetComponent<UIButton>();
        UILabel labelGasoline = btnGasoline.gameObject.transform.Find("Label").GetComponent<UILabel>();

        if (sliderOverLimit.value == 1f)
        {
            btnGasoline.isEnabled = false;
            labelGasoline.color = new Color(0.5f, 0.5f, 0.5f);
        }
        else
        {
            btnGasoline.isEnabled = true;
            labelGasoline.color = new Color(1f, 1f, 1f);
        }

        // The deco sprite starts as the plain deco and switches to the ok mark if any of the car's
        // road types appears in mTrackTypeList. The break only leaves the inner loop, but any
        // later match sets the same name, so the outcome is unchanged.
        game_car_info gameCarInfo = garageDataManager.GetGameCarInfo(mSelectCarNo);
        List<int> carTypeList = GarageDataManager.GetCarTypeList(gameCarInfo);
        
        for (int i = 0; i < mTrackTypeList.Count; i++)
        {
            foreach (int type in carTypeList)
            {
                if (mTrackTypeList[i] == type)
                {
                    spriteDeco.spriteName = "grge_sell_ok";
                    break;
                }
            }
        }

        labelLevel.text = string.Format("{0}", level);

        string strFilePath = string.Format("{0}", mSelectCarNo);
        StartCoroutine(LoadCarIcon(textureIcon, strFilePath));

        UISprite spriteGrade = objInfo.transform.Find("Grade").GetComponent<UISprite>();
        // Grades start at 1 while sprite names start at 0, so grade 3 uses "popup_c2".
        spriteGrade.spriteName = string.Format("popup_c{0}", grade - 1);

        // The final wing sprite depends only on the car number's last digit: 2 gives the special
        // wing and anything else the normal one. This replaces the name set from
        // GetScrollCardIconName above, and the joker check below compares against this final name.
        spriteUnique = objInfo.transform.Find("UniqueIcon").GetComponent<UISprite>();
        if (mSelectCarNo % 10 == 2)
        {
            spriteUnique.spriteName = "grge_sell_count_wing_sp";
        }
        else
        {
            spriteUnique.spriteName = "grge_sell_count_wing_nm";
        }

        GameObject uniqueJokerEx = objInfo.transform.Find("UniqueCarIconEx").gameObject;
        NGUITools.SetActive(uniqueJokerEx, false);

        // Each of the three slots stands for one over-limit step, and only slots up to
        // maxOverLimit are shown. Filled slots get a blue mark with their alpha tween played. Only
        // the first unfilled slot can get a recommendation, when enableOverLimit is positive:
        // orange if joker cards exist, otherwise blue if normal cards exist. Example: max 2,
        // current 1, no jokers and 3 normal cards give slot 1 filled blue, slot 2 recommended blue
        // and slot 3 hidden.
        bool isSetRecommend = false;
        for (int i = 0; i < 3; i++)
        {
            string strPath = string.Format("UI-OverLimit/OverLimit{0}", i + 1);
            GameObject objLevel = objInfo.transform.Find(strPath).gameObject;
        	objLevel.SetActive(true);
            UISprite spriteBackground = objLevel.gameObject.transform.Find("Background").GetComponent<UISprite>();
            UISprite spriteCheckMark = objLevel.gameObject.transform.Find("Checkmark").GetComponent<UISprite>();
            
            if (maxOverLimit >= i + 1)
            {
                NGUITools.SetActive(spriteBackground.gameObject, true);

                // The check mark is cleared first, so a slot that is neither filled nor
                // recommended shows no mark.
                spriteCheckMark.spriteName = string.Empty;

                if (overLimit >= i + 1)
                {
                    spriteCheckMark.spriteName = "grge_sell_count_blue";
                    spriteCheckMark.gameObject.GetComponent<TweenAlpha>().Play(false);

                    // The extra joker icon appears only at the last slot, when every allowed step
                    // is filled, the car uses the normal wing and the player still holds joker
                    // cards for it.
                    if (maxOverLimit == overLimit &&
                        overLimit == i +1 &&
                        spriteUnique.spriteName == "grge_sell_count_wing_nm" &&
                        jokerCardCount > 0)
                    {
                        NGUITools.SetActive(uniqueJokerEx, true);
                    }
                }
                else if (enableOverLimit > 0 && isSetRecommend == false)
                {
                    if (jokerCardCount > 0)
                    {
                        spriteCheckMark.spriteName = "grge_sell_count_orange";
                    }
                    else if (normalCardCount > 0)
                    {
                        spriteCheckMark.spriteName = "grge_sell_count_blue";
                    }

                    // The flag is set even when both card counts are zero. At most one slot is
                    // ever considered for a recommendation, and that slot may end up with no mark.
                    isSetRecommend = true;
                }
            }
            else
            {
                NGUITools.SetActive(objLevel, false);
            }
        }

        // Index 2 of enableTuningIcon is the race-menu level indicator. It is shown when level is
        // below the EXP property and the player card dictionary is not empty.
        if (level < exp && DataManager.instance.playerCardDictionary.Count > 0)
        {
            NGUITools.SetActive(enableTuningIcon[2].gameObject, true);
        }
        else
        {
            NGUITools.SetActive(enableTuningIcon[2].gameObject, false);
        }

    }

    public void CloseGarageMenuInRace()
    {
        NGUITools.SetActive(panelGarageInRace.gameObject, false);
    }

    /// <summary>
    /// Fills the two road-type icons and the type label for a car, and in the race garage marks
    /// which of the car's types match the current track. It expects mMatchingIndex already reset to
    /// -1, which its callers here do. Each matching slot i receives the matched type value.
    /// </summary>
    void ShowCarTypeIcon(game_car_info carInfo)
    {
        List<int> listCarType = GarageDataManager.GetCarTypeList(carInfo);

        UISprite sprite1 = panelBottom.gameObject.transform.Find("UI-CarType/Checkmark1").GetComponent<UISprite>();
        UISprite sprite2 = panelBottom.gameObject.transform.Find("UI-CarType/Checkmark2").GetComponent<UISprite>();
        NGUITools.SetActive(sprite1.gameObject, false);
        NGUITools.SetActive(sprite2.gameObject, false);

        // Both icons start from the sprite for -1, so a car with a single type leaves the second
        // icon in that state.
        spriteCarTypeIcon[0].spriteName = GarageDataManager.GetCarTypeIconSpriteName(-1);
        spriteCarTypeIcon[1].spriteName = GarageDataManager.GetCarTypeIconSpriteName(-1);

        string strTranslation = string.Empty;

        for (int i = 0; i < listCarType.Count; i++)
        {
            foreach (int type in mTrackTypeList)
            {
                if (type == listCarType[i])
                {
                    mMatchingIndex[i] = type;
                    break;
                }
            }

            // The first type picks one of four label keys. A second type overrides it with a
            // combined key that says rain when that second type is 1 or 3. For types [0, 3] the
            // label becomes ON_OFF_ROAD_RAIN. A lone first type outside 0 to 3 leaves the key
            // empty.
            if (i == 0)
            {
                spriteCarTypeIcon[0].spriteName = GarageDataManager.GetCarTypeIconSpriteName(listCarType[i]);
                switch (listCarType[i])
                {
                    case 0:
                        strTranslation = "ONROAD";
                        break;
                    case 1:
                        strTranslation = "ONROAD_RAIN";
                        break;
                    case 2:
                        strTranslation = "OFFROAD";
                        break;
                    case 3:
                        strTranslation = "OFFROAD_RAIN";
                        break;
                }
            }
            else
            {
                spriteCarTypeIcon[1].spriteName = GarageDataManager.GetCarTypeIconSpriteName(listCarType[i]);

                if (listCarType[i] == 1 || listCarType[i] == 3)
                {
                    strTranslation = "ON_OFF_ROAD_RAIN";
                }
                else
                {
                    strTranslation = "ON_OFF_ROAD";
                }
            }
        }

        labelCarInfo[1].text = Localization.Localize(strTranslation);
        // In the race state only, each matching slot's check mark is enabled and its alpha tween
        // rewound. The tweens of the matching marks are then played forward together.
        if (mGarageState == GarageState.STATE_GARAGE_RACE)
        {
            for (int i = 0; i < mMatchingIndex.Length; i++)
            {
                if (mMatchingIndex[i] != -1)
                {
                    if (i == 0)
                    {
                        NGUITools.SetActive(sprite1.gameObject, true);
                        sprite1.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
                    }
                    else
                    {
                        NGUITools.SetActive(sprite2.gameObject, true);
                        sprite2.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
                    }
                }
            }


            if (mMatchingIndex[0] != -1 && mMatchingIndex[1] != -1)
            {
                sprite1.gameObject.GetComponent<TweenAlpha>().Play(true);
                sprite2.gameObject.GetComponent<TweenAlpha>().Play(true);
            }
            else if (mMatchingIndex[0] != -1)
            {
                sprite1.gameObject.GetComponent<TweenAlpha>().Play(true);
            }
            else if (mMatchingIndex[1] != -1)
            {
                sprite2.gameObject.GetComponent<TweenAlpha>().Play(true);
            }
        }
    }

    /// <summary>
    /// Shows a clan member's rented car. It replaces mSelectCarNo with the rented car's number, so
    /// later car actions work on that car. The rented level must be a key of the car's level stat
    /// table, or the dictionary indexer throws.
    /// </summary>
    void ShowRentCarInfo()
    {
        NGUITools.SetActive(objRentOwnerInfo, true);

        mMatchingIndex[0] = -1;
        mMatchingIndex[1] = -1;

        player_clan_rent_car_info rentCarInfo = garageDataManager.GetRentCarInfo(mSelectRentUserNo);

        labelRentUserLv.text = string.Format("{0}", rentCarInfo.GetPropTable((short)PropType.USER_LEVEL));
        labelRentUser.text = string.Format("{0}", rentCarInfo.GetTextTable((short)(TextType.LOGIN_ID)));

        int carno = rentCarInfo.GetPropTable((short)PropType.CAR_NO);
        mSelectCarNo = (short)carno;

        int level = rentCarInfo.GetPropTable((short)PropType.LEVEL);
        int exp = rentCarInfo.GetPropTable((short)PropType.EXP);
		
        game_car_info gameCarInfo = garageDataManager.GetGameCarInfo((short)carno);

        labelCarInfo[0].text = Localization.Localize(GarageDataManager.GetCarName((short)(carno)));
        
        Dictionary<short, game_car_level_stat_info> dicInfo = gameCarInfo.GetLevelStatTableInfo().GetLevelStatTable();
        game_car_level_stat_info statInfo = dicInfo[(short)level];

        int maxLevel = garageDataManager.GetFullMaxLevel((short)carno);
        // The EXP bar fill is exp divided by the car's full max level value.
        sliderCarInfo[0].value = (float)exp/(float)maxLevel;
        // The speed and grip sliders use the same scaling as ShowCarInfo, so the owned and rented
        // panels read alike.
        sliderCarInfo[1].value = (statInfo.GetPropTable((int)PropType.MAX_SPEED) / 12f) / 291.66666f;
        sliderCarInfo[2].value = statInfo.GetPropTable((int)PropType.HANDLING_GRIP) / 100f;

        labelCarInfo[2].text = string.Format("{0:n0}", exp);
		labelCarInfo[3].text = string.Format("{0:n0}", (int)(statInfo.GetPropTable((int)PropType.MAX_SPEED)*kpm_to_mph/12f));
        labelCarInfo[4].text = string.Format("{0:n0}", statInfo.GetPropTable((int)PropType.HANDLING_GRIP));  

        // The rent panel shows normal and joker card counts summed, whereas ShowCarInfo shows only
        // one of the two.
        int cardCount = garageDataManager.GetCarCardCount((short)carno) + garageDataManager.GetJokerCardCount(((short)carno));
		labelCarInfo[5].text = string.Format("{0:n0}", cardCount);

        // Cornering is the integer mean of the three tire handling values, shown and scaled after
        // subtracting 100. Tires 130, 131 and 133 give 394 / 3 = 131, label 31, slider 31 / 120 ≈
        // 0.26.
        int corneringValue = (statInfo.GetPropTable((int)PropType.HANDLING_TIRE_BOTH)
                              + statInfo.GetPropTable((int)PropType.HANDLING_TIRE_FRONT)
                              + statInfo.GetPropTable((int)PropType.HANDLING_TIRE_REAR))/3;
		labelCarInfo[6].text = string.Format("{0:n0}", (corneringValue - 100));
        sliderCarCornering.value = (corneringValue - 100) / 120f;

        // Here the 100 offset is taken off inside accelValue itself, so the label and slider use
        // it directly. Gears 160, 170 and 180 give 70 and a slider of 70 / 150 ≈ 0.47.
        int accelValue = (statInfo.GetPropTable((int)PropType.CAR_ACCEL_LOW_GEAR)
                          + statInfo.GetPropTable((int)PropType.CAR_ACCEL_HIGH_GEAR)
                          + statInfo.GetPropTable((int)PropType.CAR_ACCEL_MID_GEAR)) / 3 - 100;
		labelCarInfo[7].text = string.Format("{0:n0}", accelValue);
        sliderCarAccel.value = accelValue / 150f;
		
		SetAccelType(labelCarInfo[8], statInfo);

        ShowCarTypeIcon(gameCarInfo);
    }

    /// <summary>
    /// Names the acceleration type after whichever gear has the largest value; after the ascending
    /// sort, index 2 holds that maximum. Ties go to high gear first, then low, then mid. Low 120,
    /// high 150, mid 130 gives ACCELTYPE_INFO2; low 150, mid 150, high 100 gives ACCELTYPE_INFO1.
    /// </summary>
    void SetAccelType(UILabel label, game_car_level_stat_info info)
    {
        List<int> listAccelType = new List<int>();

        int accelLow = info.GetPropTable((int)PropType.CAR_ACCEL_LOW_GEAR);
        int accelHigh = info.GetPropTable((int)PropType.CAR_ACCEL_HIGH_GEAR);
        int accelMid = info.GetPropTable((int)PropType.CAR_ACCEL_MID_GEAR);

        listAccelType.Add(accelLow);
        listAccelType.Add(accelHigh);
        listAccelType.Add(accelMid);

		listAccelType.Sort();
		
		int target = listAccelType[2];
		string strLang = string.Empty;
		if (target == accelHigh)
		{
			strLang = "ACCELTYPE_INFO2";
		}
		else if (target == accelLow)
		{
			strLang = "ACCELTYPE_INFO1";
		}
		else
		{
			strLang = "ACCELTYPE_INFO3";
		}
		
		label.text = Localization.Localize(strLang);
    }

    /// <summary>
    /// Draws the car panel for itemCarNo. In the card list state it first enables or greys the
    /// compound and make buttons; in other states it shows the card info object. Stats come from
    /// the player's car when owned and outside the tuning tutorial. Otherwise it uses level 1, with
    /// the first level limit key as EXP. In the tuning state it also previews gains at
    /// mExpectLevel.
    /// </summary>
    void ShowCarInfo(short itemCarNo)
	{

        // The owner and normal card numbers share the car's tens block, so car 2341 gives normal
        // 2341 and owner 2342.
        int ownerCardCarNo = (itemCarNo/10)*10 + 2;
        int normalCardCarNo = (itemCarNo / 10) * 10 + 1;

        if (mGarageState == GarageState.STATE_GARAGE_CARD_LIST)
        {

            UIButton btnCompoundCard = uiHaveCard.transform.Find("Button-CompoundCard").GetComponent<UIButton>();
            UIButton btnMakeCar = uiHaveCard.transform.Find("Button-MakeCar").GetComponent<UIButton>();

            UILabel label1 = btnCompoundCard.gameObject.transform.Find("Label").GetComponent<UILabel>();
            UILabel label2 = btnMakeCar.gameObject.transform.Find("Label").GetComponent<UILabel>();

            // For these listed car numbers and for 0, both buttons are greyed out.
            if (itemCarNo == 4998 || itemCarNo == 3998 || itemCarNo == 2998 || itemCarNo == 1998 || itemCarNo == 5998 || itemCarNo == 0)
            {
                btnCompoundCard.isEnabled = false;
                btnMakeCar.isEnabled = false;

                label1.color = new Color(0.5f, 0.5f, 0.5f);
                label2.color = new Color(0.5f, 0.5f, 0.5f);
            }
            else
            {
                // Compounding is allowed only below grade 5. Making a car is allowed only when
                // neither the normal nor the owner variant of the car already exists.
                if (GarageDataManager.GetCarGrade(itemCarNo) >= 5)
                {
                    btnCompoundCard.isEnabled = false;
                    
                    label1.color = new Color(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    btnCompoundCard.isEnabled = true;

                    label1.color = new Color(1f, 1f, 1f);
                }

                if (garageDataManager.IsExistCar((short)normalCardCarNo) || garageDataManager.IsExistCar((short)ownerCardCarNo))
                {
                    btnMakeCar.isEnabled = false;
                    label2.color = new Color(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    btnMakeCar.isEnabled = true;
                    label2.color = new Color(1f, 1f, 1f);
                }
               
            }   
        }
        else
        {
            NGUITools.SetActive(objCardInfo, true);
        }

        mMatchingIndex[0] = -1;
        mMatchingIndex[1] = -1;

        game_car_info gameCarInfo = garageDataManager.GetGameCarInfo(itemCarNo);

        // Without table data for the car, values are cleared through InitCarValue and nothing more
        // is drawn; the mMatchingIndex reset above still applies.
        if (gameCarInfo == null)
        {
            InitCarValue();
            return;
        }

        // These defaults are used for a car the player does not own, or during the tuning
        // tutorial. Level is 1, and EXP is the first key the level limit table enumerates.
        int level = 1;
        int exp = 20;

        Dictionary<short, game_car_level_limit_info> checkList = gameCarInfo.GetLevelLimitTableInfo().GetLevelLimitTable();

        foreach (KeyValuePair<short, game_car_level_limit_info> data in checkList)
        {
            exp = data.Key;
            break;
        }

        player_car_info playerCarInfo = garageDataManager.GetPlayerCarInfo(itemCarNo);

        // Player values replace the defaults only outside the tuning tutorial. The gas button and
        // the level and over-limit indicators are then updated for the main or race panel.
        if (playerCarInfo != null && GarageDataManager.isStartTuningTutorial == false)
        {
            level = playerCarInfo.GetPropTable((short)(PropType.LEVEL));
            exp = playerCarInfo.GetPropTable((short)(PropType.EXP));

            if (mGarageState == GarageState.STATE_GARAGE_MAIN)
            {
                int curFuel = playerCarInfo.GetPropTable((int)PropType.CAR_FUEL);
                int maxFuel = playerCarInfo.GetPropTable((int)PropType.CAR_FUEL_MAX);
                
                float ratio = (float)curFuel / (float)maxFuel;

                UIButton btnGasoline = panelGarage.gameObject.transform.Find("UI-BaseMenu/Button-Gasoline").GetComponent<UIButton>();
                UILabel labelGasoline = btnGasoline.gameObject.transform.Find("Label").GetComponent<UILabel>();

                if (ratio >= 1f)
                {
                    btnGasoline.isEnabled = false;
                    labelGasoline.color = new Color(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    btnGasoline.isEnabled = true;
                    labelGasoline.color = new Color(1f, 1f, 1f);
                }

                // In the main state, indices 0 and 1 of enableTuningIcon are the level and
                // over-limit indicators. mIsEnableOverLimit holds the value passed to the last
                // SelectCar call.
                enableTuningIcon[1].gameObject.SetActive(mIsEnableOverLimit);

                if (level < exp && DataManager.instance.playerCardDictionary.Count > 0)
                {
                    NGUITools.SetActive(enableTuningIcon[0].gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(enableTuningIcon[0].gameObject, false);
                }
            }
            else if (mGarageState == GarageState.STATE_GARAGE_RACE && !mIsRentMode)
            {
                 // In the race state outside rent mode, indices 2 and 3 play the same roles. Index
                 // 4 is shown when either of them is active, but only when
                 // DataManager.instance.tutorial is 0.
                 enableTuningIcon[3].gameObject.SetActive(mIsEnableOverLimit);
                
                if (level < exp && DataManager.instance.playerCardDictionary.Count > 0)
                {
                    NGUITools.SetActive(enableTuningIcon[2].gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(enableTuningIcon[2].gameObject, false);
                }
                
				
				if ( DataManager.instance.tutorial == 0 ){
	                if (enableTuningIcon[2].gameObject.activeSelf == true ||
	                    enableTuningIcon[3].gameObject.activeSelf == true)
	                {
	                    NGUITools.SetActive(enableTuningIcon[4].gameObject, true);
	                }
	                else
	                {
	                    NGUITools.SetActive(enableTuningIcon[4].gameObject, false);
	                }
				}
				else {
					NGUITools.SetActive(enableTuningIcon[4].gameObject, false);
				}
            }


        }

        labelCarInfo[0].text = Localization.Localize(GarageDataManager.GetCarName(itemCarNo));
        
        Dictionary<short, game_car_level_stat_info> dicInfo = gameCarInfo.GetLevelStatTableInfo().GetLevelStatTable();
        // level must exist as a key in the stat table, otherwise the indexer throws
        // KeyNotFoundException.
        game_car_level_stat_info statInfo = dicInfo[(short)level];
		
		int maxLevel = garageDataManager.GetFullMaxLevel((short)itemCarNo);
        sliderCarInfo[0].value = (float)exp/(float)maxLevel;
        sliderCarInfo[1].value = (statInfo.GetPropTable((int)PropType.MAX_SPEED) / 12f) / 291.66666f;
        sliderCarInfo[2].value = statInfo.GetPropTable((int)PropType.HANDLING_GRIP) / 100f;
		
		labelCarInfo[2].text = string.Format("{0:n0}", exp);
		labelCarInfo[3].text = string.Format("{0:n0}", (int)(statInfo.GetPropTable((int)PropType.MAX_SPEED)*kpm_to_mph/12f));
        labelCarInfo[4].text = string.Format("{0:n0}", statInfo.GetPropTable((int)PropType.HANDLING_GRIP));  

        // Unlike ShowRentCarInfo, cornering and accel are kept here as raw integer means. The 100
        // offset is removed only for display, so the tuning differences below work on the raw
        // means.
        int corneringValue = (statInfo.GetPropTable((int)PropType.HANDLING_TIRE_BOTH)
                                  + statInfo.GetPropTable((int)PropType.HANDLING_TIRE_FRONT)
                                  + statInfo.GetPropTable((int)PropType.HANDLING_TIRE_REAR)) / 3;

        int accelValue = (statInfo.GetPropTable((int)PropType.CAR_ACCEL_LOW_GEAR)
                              + statInfo.GetPropTable((int)PropType.CAR_ACCEL_HIGH_GEAR)
                              + statInfo.GetPropTable((int)PropType.CAR_ACCEL_MID_GEAR)) / 3;

        // The tuning preview compares stats at mExpectLevel, which must also be a stat table key,
        // with the current level's stats. Each gain icon, number and expect gauge is shown only
        // for a positive gain, and the gauge is zeroed otherwise.
        if (mGarageState == GarageState.STATE_GARAGE_TUNING)
        {
            if (mExpectLevel != 0)
            {
                game_car_level_stat_info tuningStatInfo = dicInfo[(short)mExpectLevel];


                NGUITools.SetActive(tuningUpIcon[1].gameObject, true);

                // The speed gain subtracts the two truncated display values, so it matches the
                // difference between the numbers on screen. For example, 120.7 and 118.2 become
                // 120 - 118 = 2.
                int speedUpValue = (int)(tuningStatInfo.GetPropTable((int)PropType.MAX_SPEED) * kpm_to_mph / 12f) -
                    (int)(statInfo.GetPropTable((int)PropType.MAX_SPEED) * kpm_to_mph / 12f);

                int handlingUpValue = tuningStatInfo.GetPropTable((int)PropType.HANDLING_GRIP) -
                    statInfo.GetPropTable((int)PropType.HANDLING_GRIP);

                if (speedUpValue > 0)
                {
                     NGUITools.SetActive(tuningUpIcon[0].gameObject, true);
                    tuningUpGage[0].text = string.Format("{0:n0}", speedUpValue);
                    expectTuningGage[0].value = (tuningStatInfo.GetPropTable((int)PropType.MAX_SPEED) / 12f) / 291.66666f;
                }
                else
                {
                    NGUITools.SetActive(tuningUpIcon[0].gameObject, false);
                    expectTuningGage[0].value = 0f;
                }

                if (handlingUpValue > 0)
                {
                    NGUITools.SetActive(tuningUpIcon[1].gameObject, true);
                    tuningUpGage[1].text = string.Format("{0:n0}", handlingUpValue);                    
                    expectTuningGage[1].value = tuningStatInfo.GetPropTable((int)PropType.HANDLING_GRIP) / 100f;
                }
                else
                {
                    NGUITools.SetActive(tuningUpIcon[1].gameObject, false);
                    expectTuningGage[1].value = 0f;
                }

                int tuningUpCorneringValue = (tuningStatInfo.GetPropTable((int)PropType.HANDLING_TIRE_BOTH)
                                  + tuningStatInfo.GetPropTable((int)PropType.HANDLING_TIRE_FRONT)
                                  + tuningStatInfo.GetPropTable((int)PropType.HANDLING_TIRE_REAR)) / 3;

                // Both cornering values are integer means taken before subtracting, so a small raw
                // gain can round to 0 and hide the icon. For example, sums of 390 and 392 both
                // give 130.
                int cornerUpValue = tuningUpCorneringValue - corneringValue;
               
                if (cornerUpValue > 0)
                {
                    NGUITools.SetActive(tuningUpIcon[2].gameObject, true);
                    tuningUpGage[2].text = string.Format("{0:n0}", cornerUpValue);                    
                    // The expect gauges use the same offsets and divisors as the current gauges:
                    // 100 and 120 for cornering, 100 and 150 for accel.
                    expectTuningGage[2].value = (tuningUpCorneringValue - 100) / 120f;
                }
                else
                {
                    NGUITools.SetActive(tuningUpIcon[2].gameObject, false);
                    expectTuningGage[2].value = 0f;
                }

                int tuningUpAccelValue = (tuningStatInfo.GetPropTable((int)PropType.CAR_ACCEL_LOW_GEAR)
                              + tuningStatInfo.GetPropTable((int)PropType.CAR_ACCEL_HIGH_GEAR)
                              + tuningStatInfo.GetPropTable((int)PropType.CAR_ACCEL_MID_GEAR)) / 3;

                int accelUpValue = tuningUpAccelValue - accelValue;
                if (accelUpValue > 0)
                {
                    NGUITools.SetActive(tuningUpIcon[3].gameObject, true);
                    tuningUpGage[3].text = string.Format("{0:n0}", accelUpValue);                    
                    expectTuningGage[3].value = (tuningUpAccelValue - 100) / 150f;
                }
                else
                {
                    NGUITools.SetActive(tuningUpIcon[3].gameObject, false);
                    expectTuningGage[3].value = 0f;
                }


            }
            else
            {
                // mExpectLevel 0 means no preview: all four gain icons are hidden and every expect
                // gauge is emptied.
                for (int i = 0; i < 4; i++)
                {
                    NGUITools.SetActive(tuningUpIcon[i].gameObject, false);                    
                }

                foreach (UISlider slider in expectTuningGage)
                {
                    slider.value = 0f;
                }                
            }

        }
        
	    // The icon always loads from the normal card's parts name, so car 2342 loads
	    // "parts_car_2341".
	    int ownerCardCount = garageDataManager.GetCarCardCount((short)ownerCardCarNo);
		int normalCardCount = garageDataManager.GetCarCardCount((short)normalCardCarNo);

		UITexture textureIcon = objCardInfo.transform.Find("Texture-Icon").GetComponent<UITexture>();
		string strFilePath = string.Format("parts_car_{0}", normalCardCarNo);
		StartCoroutine(LoadPartsIcon(textureIcon, strFilePath));

		// The count label prefers the owner card count and falls back to the normal count. Owner 0
		// with normal 4 shows "x4", and both 0 shows "x0".
		if (ownerCardCount > 0 || normalCardCount > 0)
		{
			if (ownerCardCount > 0)
			{
				labelCarInfo[5].text = string.Format("x{0:n0}", ownerCardCount);
			}
			else
			{
				labelCarInfo[5].text = string.Format("x{0:n0}", normalCardCount);
			}
		}
		else
		{
			labelCarInfo[5].text = string.Format("x{0:n0}", 0);
		}

        labelCarInfo[6].text = string.Format("{0:n0}", (corneringValue - 100));
        sliderCarCornering.value = (corneringValue - 100) / 120f;

        labelCarInfo[7].text = string.Format("{0:n0}", (accelValue - 100));
        sliderCarAccel.value = (accelValue - 100) / 150f;

		// SetAccelType receives the raw gear values, so the type follows the largest gear
		// regardless of the display offset.
		SetAccelType(labelCarInfo[8], statInfo);

        ShowCarTypeIcon(gameCarInfo);
	}

	/// <summary>
	/// Handles a failed result code. The rent no-car error is not shown as a popup; it switches to
	/// the empty rent view and re-enables input. The two split-car errors show the mission popup
	/// with the ERROR_MAIN_MISSION tween offset. Any other code shows a generic popup with the code
	/// formatted into the ERROR_CODE text.
	/// </summary>
	public void ShowErrorResult(int resultCode)
	{
		string title = string.Empty;
		string desc = string.Empty;

        if (resultCode == (int)tellalix.autogen.ERROR_CODE.CLAN_CAR_RENT_NO_SELECT_CAR)
        {
			NGUITools.SetActive(panelRaceCar.gameObject, true);
			NGUITools.SetActive(btnTitleCar.gameObject, false);
			NGUITools.SetActive(objRentInfo, true);
			NGUITools.SetActive(objRentOwnerInfo, false);
			labelEmptyCar.text = Localization.Localize("CLANGARAGE_EMPTYCLANCAR");
			
			mIsEnableKey = true;
        }
        else if (resultCode == (int)tellalix.autogen.ERROR_CODE.SPLIT_CAR_NEED_NEW_CAR ||
                resultCode == (int)tellalix.autogen.ERROR_CODE.SPLIT_CAR_MUST_HAVE_A_CAR)
        {
            title = Localization.Localize("ERROR_POPUP_TITLE");
            desc = Localization.Localize("COMISSION_POPUP_ENDMISSION");
			popupUIManager.OpenSinglePopup(title, desc, Localization.Localize("OK"), (int)PopupUITweenOffset.ERROR_MAIN_MISSION);

            return;
        }
        else
        {
            title = Localization.Localize("ERROR_POPUP_TITLE");
            desc = string.Format(Localization.Localize("ERROR_CODE"), resultCode);

            popupUIManager.OpenSinglePopup(title, desc, Localization.Localize("OK"));

            return;
        }
	}
	
	/// <summary>
	/// First step of splitting the selected car, and it locks input before asking. The title car
	/// cannot be split and only gets an info popup. Any other car gets a cancel/OK popup showing
	/// the expected EXP, with the CAR_SPLIT tween offset.
	/// </summary>
	public void BreakCar()
	{
        if (mIsEnableKey == false)
        {
            return;
        }

        mIsEnableKey = false;

        if (mSelectCarNo == DataManager.instance.titleCarNo)
        {
			popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_BREAK_TITLE"),
			                             Localization.Localize("POPUP_BREAK_TITLECAR_DISABLE_DESC"),
			                               Localization.Localize("OK"));
        }
        else
        {	
			int expectExp = 0;
			// The expected EXP uses the engineer's split property when engineer state exists, and
			// 0 otherwise.
			if (mEngineerStateInfo!=null)
			{
				expectExp = garageDataManager.GetExpectBreakExp(mSelectCarNo, mEngineerStateInfo.GetPropTable((short)(PropType.PROB_SPLIT_UP)));
			}
			else
			{
				expectExp = garageDataManager.GetExpectBreakExp(mSelectCarNo, 0);

			}

			string desc = string.Format(Localization.Localize("POPUP_BREAK_DESC"), expectExp);

			
			popupUIManager.OpenChoosePopup(Localization.Localize("POPUP_BREAK_TITLE"),
			                               desc,
				                           Localization.Localize("CANCEL"),
				                           Localization.Localize("OK"),
                                           (int)PopupUITweenOffset.CAR_SPLIT);
        }


	}

    /// <summary>
    /// Sends the split request for mSelectCarNo. It returns unless mIsEnableKey is true at call
    /// time, and BreakCar clears that flag, so it has to be set again between the popup and this
    /// call. It then locks input again and closes the race menu first when in the race state.
    /// </summary>
    void StartBreak()
    {

        if (mIsEnableKey == false)
        {
            return;
        }

        mIsEnableKey = false;

        if (mGarageState == GarageState.STATE_GARAGE_RACE)
        {
            CloseGarageMenuInRace();
        }

        garageDataManager.StartBreakCar(mSelectCarNo);
    }

    /// <summary>
    /// Shows the cards received from a split, one instantiated item per dictionary entry. The items
    /// are tracked in mTableList so CloseBreakResult can destroy them. Afterwards mSelectCarNo is
    /// cleared to 0 and the list is rebuilt.
    /// </summary>
    void ShowBreakResult(Dictionary<short, int> cardDic)
    { 
		PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_CAR_SPLIT);
		
		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.SPLIT_FINISH);

		mTableList = new List<GameObject>();
		
		NGUITools.SetActive(panelBreakResult.gameObject, true);


		float x = 0f;
		float y = 0f;

		int count = cardDic.Count;
		// The table's start position depends on the entry count: 1 to 3 entries move it left in
		// steps of 150 on one row, and 4 or 5 share a higher start. Any other count leaves it at
		// the origin.
		switch (count)
		{
			case 1:
				x = -150f;
				y = 88f;
				break;
			case 2:
				x = -300f;
				y = 88f;
				break;
			case 3:
				x = -450f;
				y = 88f;
				break;
			case 4:
			case 5:
				x = -450f;
				y = 196f;
				break;
		}

		tableBreakResult.transform.localPosition = new Vector3(x, y, 0f);

		foreach (KeyValuePair<short, int> data in cardDic)
		{
			GameObject item = Instantiate(resultItem, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
			item.transform.parent = tableBreakResult.transform;
			item.transform.localPosition = new Vector3(0f, 0f, -20f);
			item.transform.localScale = new Vector3(1f, 1f, 1f);

            UISprite sprite = item.transform.Find("BG1").GetComponent<UISprite>();

            UILabel label = sprite.gameObject.transform.Find("Label").GetComponent<UILabel>();
			UILabel count1 = item.transform.Find("Label-Count").GetComponent<UILabel>();

            // Only these five keys get a value written into the item's label; other keys keep the
            // text the prefab item carries.
            if (data.Key == 5998)
            {
                label.text = string.Format("{0}", 100);
            }
            else if (data.Key == 1998)
            {
                label.text = string.Format("{0}", 500);
            }
            else if (data.Key == 2998)
            {
                label.text = string.Format("{0}", 1000);
            }
            else if (data.Key == 3998)
            {
                label.text = string.Format("{0}", 5000);
            }
            else if (data.Key == 4998)
            {
                label.text = string.Format("{0}", 10000);
            }

			count1.text = string.Format("{0}", data.Value);

			mTableList.Add(item);
		}

		// Reposition lays the new items out in the table after all are parented, starting from the
		// offset set above.
		tableBreakResult.Reposition();
 
		mSelectCarNo = 0;

        ResetList();
    }

    /// <summary>
    /// Destroys each result item still alive, drops the list, hides the panel and re-enables input.
    /// On a second call the list is already null, so it only hides the panel and sets the key.
    /// </summary>
    public void CloseBreakResult()
    {
        if (mTableList != null)
        {
            foreach (GameObject item in mTableList)
            {
                if (item != null)
                {
                    NGUITools.Destroy(item);
                }
            }
            mTableList.Clear();
        }

        mTableList = null;
        NGUITools.SetActive(panelBreakResult.gameObject, false);

        mIsEnableKey = true;        
    }
}
