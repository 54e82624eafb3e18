/*
 * Drives the garage card screens: picking a card to see its sale price, selling it, building a car
 * from it, and choosing cards to feed into tuning. Selling and building open a confirmation popup
 * first, then send a request through garageDataManager, and the result handlers reset the card
 * list. A build success runs a chain of effects: white fade in, reverse fade, shine animation,
 * then a stat panel, with each step started by the one before or by a tween or animation event.
 * Tuning picks add up in mSelectCardCountDic, mCost and mTuningExp, and UpdateTuningGage turns
 * those totals into level and experience bars. mIsEnableKey is shared by all these paths as an
 * input lock, switched off while a request or effect is running and switched back on at its end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SBSAPI;
using DALTETECCommonData;
using tellalix.protocol;

public partial class GarageUIManager : MonoBehaviour {

    #region -- Common Method --

    /// <summary>
    /// Fills the first hidden slot of the eight selected-card slots with partsNo; the break stops
    /// after one slot, and if all eight are already shown nothing is added. Exp cards use the exp
    /// layout and the rest use the car card layout.
    /// </summary>
    void ShowSelectTuningCardList( int partsNo ) {
        for( int i=0; i<8; i++ ) {
            if( selectDetailCardList[i].activeSelf == false ) {
                NGUITools.SetActive( selectDetailCardList[i], true );

                SelectPartsItemTrigger selectPartsItemTrigger = selectDetailCardList[i].GetComponent< SelectPartsItemTrigger >();
                selectPartsItemTrigger.selectedPartNo = partsNo;
                GameObject normalObj = selectDetailCardList[i].transform.Find( "UI-CarCardInfo" ).gameObject;
                GameObject expObj = selectDetailCardList[i].transform.Find( "UI-ExpCard" ).gameObject;

                if( partsNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_10000 ||
                    partsNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_5000 ||
                    partsNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_1000 ||
                    partsNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_500 ||
                    partsNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_100 ) {
                    NGUITools.SetActive( normalObj, false );
                    NGUITools.SetActive( expObj, true );

                    UILabel label_Exp = expObj.transform.Find( "LabelExp" ).GetComponent< UILabel >();
                    // Each exp card shows a share of EXP_10000: one hundredth, one twentieth, one
                    // tenth, one half or all of it.
                    if( partsNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_100 )
                        label_Exp.text = string.Format( "{0}", TuningDataManager.EXP_10000 / 100 );
                    else if( partsNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_500 )
                        label_Exp.text = string.Format( "{0}", TuningDataManager.EXP_10000 / 20 );
                    else if( partsNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_1000 )
                        label_Exp.text = string.Format( "{0}", TuningDataManager.EXP_10000 / 10 );
                    else if( partsNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_5000 )
                        label_Exp.text = string.Format( "{0}", TuningDataManager.EXP_10000 / 2 );
                    else if( partsNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_10000 )
                        label_Exp.text = string.Format( "{0}", TuningDataManager.EXP_10000 );
                }
                else {
                    NGUITools.SetActive( normalObj, true );
                    NGUITools.SetActive( expObj, false );

                    UITexture texture = normalObj.gameObject.transform.Find( "Texture_Icon" ).GetComponent< UITexture >();
                    // The icon stays hidden until LoadPartsIcon has loaded a texture for it.
                    NGUITools.SetActive( texture.gameObject, false );

                    UISprite iconSprite = normalObj.gameObject.transform.Find( "CardTypeIcon" ).GetComponent< UISprite >();        

                    // Clears the last digit and adds 1, so any variant of a car maps to its base
                    // card, e.g. 57 -> 50 + 1 = 51; the icon and grade both come from that base
                    // number.
                    int iCarNo = (partsNo / 10 * 10) + 1;
                    string replaceStr = string.Format( "parts_car_{0}", iCarNo );
                    StartCoroutine( LoadPartsIcon( texture, replaceStr ) );            

                    // Only card numbers whose last digit is 2 get the special badge; every other
                    // card has its badge sprite cleared.
                    if( partsNo % 10 == 2 ) { // LTD
                        iconSprite.spriteName = "mini_special";
                    }
                    else {
                        iconSprite.spriteName = string.Empty;
                    }

                    int iGrade = GarageDataManager.GetCarGrade( (short)iCarNo );
                    UISprite gradeSprite = normalObj.transform.Find( "Grade" ).GetComponent< UISprite >();
                    // Grade sprites are indexed from zero, so grade 3 selects popup_c2.
                    gradeSprite.spriteName = string.Format( "popup_c{0}", iGrade - 1 );
                }

                break;
            }
        }
    }

    /// <summary>
    /// Routes a card tap by the current garage state: the card list shows the sale price, compound
    /// detail hands off to compound selection, and any other state treats the tap as a tuning pick.
    /// </summary>
    public void SelectCardItem( int cardNo ) {
        if( mIsEnableKey == false )
            return;

        // -1 is passed when no card is selected, and it is ignored.
        if( cardNo == -1 )
            return;

        if( mGarageState == GarageState.STATE_GARAGE_CARD_LIST ) {
            labelSellCardCost.text = string.Format( "{0:n0}", 0 );

            // This compares against mSelectCardNo and then writes it. When they are equal, the
            // price is not recomputed and the previous mCost is shown.
            if( mSelectCardNo != cardNo ) {
                mSelectCardNo = cardNo;
                ShowCarInfo( (short)mSelectCardNo );

                if( mEngineerStateInfo != null ) {
                    // The sale price is lowered or raised by the engineer's SALE_COIN value; with
                    // no engineer info, 0 is passed so the base price applies.
                    mCost = garageDataManager.GetCardPrice( (short)cardNo, mEngineerStateInfo.GetPropTable( (short)game_crew_level_stat_info.eProp.SALE_COIN ) );
                }
                else {
                    mCost = garageDataManager.GetCardPrice( (short)cardNo, 0 );
                }
            }
            labelSellCardCost.text = string.Format( "{0:n0}", mCost );
        }
        else if( mGarageState == GarageState.STATE_GARAGE_COMPOUND_DETAIL ) {
            SelectCompoundCard( (short)cardNo );
        }
        else {
            AddCard( cardNo );
        }
    }

    #endregion

    #region -- Sell Card Method --

    /// <summary>
    /// Needs a selected card and unlocked input. Input is locked before the popup opens, and within
    /// this file it is unlocked again in ShowSellCardResult.
    /// </summary>
    public void SellCard() {
        if( mSelectCardNo == 0 || mIsEnableKey == false )
            return;

        mIsEnableKey = false;

        string str = string.Empty;
        // Exp cards have no car name, so their popup text uses a localized exp card label instead.
        if( mSelectCardNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_10000 ||
            mSelectCardNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_5000 ||
            mSelectCardNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_1000 ||
            mSelectCardNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_500 ||
            mSelectCardNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_100 ) {
            string strPop = string.Empty;
            switch( mSelectCardNo ) {
            case TuningDataManager.SELECT_EXP_PARTS_CARD_NO_100:
                strPop = Localization.Localize( "LUI_EXP_PARTS_100" );
                break;
            case TuningDataManager.SELECT_EXP_PARTS_CARD_NO_500:
                strPop = Localization.Localize( "LUI_EXP_PARTS_500" );
                break;
            case TuningDataManager.SELECT_EXP_PARTS_CARD_NO_1000:
                strPop = Localization.Localize( "LUI_EXP_PARTS_1000" );
                break;
            case TuningDataManager.SELECT_EXP_PARTS_CARD_NO_5000:
                strPop = Localization.Localize( "LUI_EXP_PARTS_5000" );
                break;
            case TuningDataManager.SELECT_EXP_PARTS_CARD_NO_10000:
                strPop = Localization.Localize( "LUI_EXP_PARTS_10000" );
                break;
            }

            // POPUP_SELL_DESC gets the card's display name and mCost as its two arguments.
            str = string.Format( Localization.Localize( "POPUP_SELL_DESC" ), strPop, mCost );
        }
        else {
            str = string.Format( Localization.Localize( "POPUP_SELL_DESC" ), Localization.Localize( GarageDataManager.GetCarName( (short)mSelectCardNo ) ), mCost );
        }

        // The popup carries STATE_SELL_CAR so the popup manager knows the choice is about a sale.
        popupUIManager.OpenChoosePopup( Localization.Localize( "POPUP_SELL_TITLE" ), str, Localization.Localize( "CANCEL" ), Localization.Localize( "OK" ), (int)PopupState.STATE_SELL_CAR );
    }

    /// <summary>
    /// Switches the make button to its pressed sprite, unless it shows the dim sprite, so a dimmed
    /// button keeps its look while pressed.
    /// </summary>
    public void PressMakeCardChecked() {
        UISprite iconSprite = uiHaveCard.transform.Find( "Button-MakeCar/Icon" ).GetComponent<UISprite>();
        if( iconSprite.spriteName != "gage_syn_btn_make_dim" ) {
            iconSprite.spriteName = "gage_syn_btn_make_on";
        }
    }

    /// <summary>
    /// Puts back the normal sprite on release, with the same dim check as PressMakeCardChecked.
    /// </summary>
    public void ReleaseMakeCardChecked() {
        UISprite iconSprite = uiHaveCard.transform.Find( "Button-MakeCar/Icon" ).GetComponent<UISprite>();
        if( iconSprite.spriteName != "gage_syn_btn_make_dim" ) {
            iconSprite.spriteName = "gage_syn_btn_make";
        }
    }

    /// <summary>
    /// A zero mCost stops the request, so a card with no price cannot be sold.
    /// </summary>
    public void StartSellCard() {
        if( mIsEnableKey == false || mCost == 0 )
            return;

        mIsEnableKey = false;

        // The sell request takes a card-to-count map, and here it always holds a single entry: the
        // selected card with count 1.
        Dictionary< int, int > cardNoAndCountDic = new Dictionary< int, int >();
        cardNoAndCountDic.Add( mSelectCardNo, 1 );

        garageDataManager.RequestSellCard( mCost, cardNoAndCountDic );
    }

    /// <summary>
    /// Runs after a sale: it unlocks input, clears the price and any tuning selection, refreshes
    /// the coin label and reloads the card list with the new holdings.
    /// </summary>
    void ShowSellCardResult() {
        WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.PARTS_SELL );
        mIsEnableKey = true;

        mCost = 0;
        labelCardListPlayerCoin.text = string.Format( "{0:n0}", playerMgrInstance.GetPlayerCoin() );
        
        mSelectCardCountDic.Clear();

        OpenCardList( false );
    }

    #endregion

    #region -- Build Card Method --

    /// <summary>
    /// A selected card number of zero or below means nothing is selected.
    /// </summary>
    public void BuildCard() {
        if( mSelectCardNo <= 0 || mIsEnableKey == false )
            return;

        // exp item 임시 예외처리
        if( mSelectCardNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_10000 ||
            mSelectCardNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_5000 ||
            mSelectCardNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_1000 ||
            mSelectCardNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_500 ||
            mSelectCardNo == TuningDataManager.SELECT_EXP_PARTS_CARD_NO_100 ) {
            // Exp cards return before input is locked, so they leave the screen usable.
            return;
        }

        // A car can exist as a base version ending in 1 or a variant ending in 2, e.g. card 57
        // gives 51 and 52; the build is refused if the player already owns either one.
        int normalCarNo = ( mSelectCardNo / 10 * 10 ) + 1;
        int ltdCarNo = ( mSelectCardNo / 10 * 10 ) + 2;

        mIsEnableKey = false;

        if( garageDataManager.IsExistCar( (short)normalCarNo ) || garageDataManager.IsExistCar( (short)ltdCarNo ) ) {
            popupUIManager.OpenSinglePopup( Localization.Localize( "BTN_LABEL_BUILD" ), Localization.Localize( "POPUP_EXIST_CAR" ), Localization.Localize( "OK" ), (int)PopupState.STATE_DEFAULT );
            return;
        }

        string str = string.Format( Localization.Localize( "POPUP_BUILD_DESC" ), Localization.Localize( GarageDataManager.GetCarName( (short)mSelectCardNo ) ) );
        popupUIManager.OpenChoosePopup( Localization.Localize( "POPUP_BUILD_TITLE" ), str, Localization.Localize( "CANCEL" ), Localization.Localize( "OK" ), (int)PopupState.STATE_BUILD_CAR );
    }

    /// <summary>
    /// Sets up the card-face stage of the result effect for targetEffectCardNo: it shows the effect
    /// panel, stops leftover particles, hides every effect stage and shows only the first. With
    /// isBuild it also starts the white fade, which begins the effect chain.
    /// </summary>
    void SetEffectItem( bool isBuild ) {
        NGUITools.SetActive( panelEffect.gameObject, true );

        particleObj.Stop();

        foreach( GameObject obj in uiEffectObj )
            NGUITools.SetActive( obj, false );        

        NGUITools.SetActive( uiEffectObj[0].gameObject, true );

        // Texture
        int carNo = GarageDataManager.GetCarGrade( (short) targetEffectCardNo );
        string replaceStr = string.Format( "{0}", targetEffectCardNo );
        // Car icons are loaded by the card number itself, e.g. "52", unlike parts icons, which use
        // the base car number.
        StartCoroutine( LoadCarIcon( effectCarTexture, replaceStr ) );

        // Grade Sprite
        UISprite gradeSprite = uiEffectObj[ 0 ].transform.Find( "Grade" ).GetComponent< UISprite >();
        gradeSprite.spriteName = string.Format( "popup_c{0}", carNo - 1 );

        UISprite carTypeSprite = uiEffectObj[ 0 ].transform.Find( "CardType" ).GetComponent< UISprite >();
        if( (targetEffectCardNo % 10) == 2 ) {
            carTypeSprite.spriteName = "card_special";
        }
        else {
            carTypeSprite.spriteName = "card_normal";
        }

        if( isBuild ) {
            StartWhiteEffect();
        }
    }

    /// <summary>
    /// With false, shows the summary panel of level, wing sprites and over-limit pips; with true,
    /// shows the full stat panel and starts the particles. Both read the player's car for
    /// targetEffectCardNo, and the summary is only filled when that car exists.
    /// </summary>
    void ShowEffectCarInfo( bool isShowDetail ) {
        player_car_info playerCarInfo = garageDataManager.GetPlayerCarInfo( targetEffectCardNo );

        // Detail Info
        if( isShowDetail == false ) {
            NGUITools.SetActive( uiEffectObj[ 1 ], true );

            if( playerCarInfo != null ) {
                // grade
                int iGrade = GarageDataManager.GetCarGrade( targetEffectCardNo );
                UISprite gradeSprite = uiEffectObj[ 1 ].transform.Find( "Grade" ).GetComponent< UISprite >();
                gradeSprite.spriteName = string.Format( "popup_c{0}", iGrade - 1 );

                // level
                int currentMaxLevel = playerCarInfo.GetPropTable( (short) player_car_info.eProp.MAX_LEVEL_INDEX );                
                if( (targetEffectCardNo % 10) == 2 ) { // LTD
                    // Both wing sprites get the same special or normal image, picked by the card
                    // number's last digit.
                    uniqueIconEffect[ 0 ].spriteName = uniqueIconEffect[ 1 ].spriteName = "grge_sell_count_wing_sp";
                }
                else {
                    uniqueIconEffect[ 0 ].spriteName = uniqueIconEffect[ 1 ].spriteName = "grge_sell_count_wing_nm";
                }

                UILabel labelLvl = uiEffectObj[ 1 ].transform.Find( "Label-Lvl" ).GetComponent< UILabel >();
                labelLvl.text = string.Format( "{0}", currentMaxLevel );

                // overlimit
                int maxOverLimitCount = garageDataManager.GetCarMaxOverLimitCount( targetEffectCardNo );
                int overLimitCount = garageDataManager.GetCarOverLimitCount( targetEffectCardNo );
                // There are three over-limit pips: pip i is shown when the car's max count is at
                // least i+1, and checked when its current count is at least i+1. E.g. max 2, count
                // 1: pip 1 shown and checked, pip 2 shown and empty, pip 3 hidden.
                for( int i=0; i<3; i++ ) {
                    string overLimitLabel = string.Format( "UI-OverLimit/OverLimit{0}", i + 1 );
                    GameObject overLimit = uiEffectObj[ 1 ].transform.Find( overLimitLabel ).gameObject;
                    UISprite overLimitCheckmarkSprite = overLimit.transform.Find( "Checkmark" ).GetComponent< UISprite >();

                    if( maxOverLimitCount >= ( i + 1 ) ) {
                        NGUITools.SetActive( overLimit, true );

                        if( overLimitCount >= ( i + 1 ) ) {
                            NGUITools.SetActive( overLimitCheckmarkSprite.gameObject, true );
                        }
                        else {
                            NGUITools.SetActive( overLimitCheckmarkSprite.gameObject, false );
                        }
                    }
                    else {
                        NGUITools.SetActive( overLimit, false );
                    }
                }
            }
        }
        else {
            int beforeLevel = 0;
            int currentLevel = 0;
            string strType = string.Empty;

            UILabel labelName = uiEffectObj[ 3 ].transform.Find( "Label-CardName" ).GetComponent< UILabel >();
            labelName.text = Localization.Localize( GarageDataManager.GetCarName( targetEffectCardNo ) );

            game_car_info gameCarInfo = garageDataManager.GetGameCarInfo( targetEffectCardNo );
            Dictionary< short, game_car_level_stat_info > carLevelTable = gameCarInfo.GetLevelStatTableInfo().GetLevelStatTable();

            // 표시는 풀 레벨로 한다
            int maxLevel = garageDataManager.GetFullMaxLevel( targetEffectCardNo );
            
            if( playerCarInfo != null ) {
                beforeLevel = playerCarInfo.GetPropTable( (short)player_car_info.eProp.MAX_LEVEL_INDEX );
                currentLevel = playerCarInfo.GetPropTable( (short)player_car_info.eProp.FULL_MAX_LEVEL_INDEX );
            }
            else {
                // With no owned car, both levels take the full max, so the level bar is full and
                // stats come from the top level.
                beforeLevel = maxLevel;
                currentLevel = maxLevel;
            }

            // Stats are read at the current cap level (beforeLevel). The table needs an entry for
            // that level, since the Dictionary indexer throws on a missing key.
            game_car_level_stat_info calcCarLevelStatInfo = carLevelTable[ (short)beforeLevel ];

            // 레벨 최대치
            NGUITools.SetActive( uiEffectObj[ 3 ], true );
            // The level bar is currentLevel over the full max level, e.g. 30 of 40 gives 0.75.
            sliderEffectCarInfo[ 0 ].value = (float)( currentLevel / (float)maxLevel );
            sliderEffectCarInfo[ 1 ].value = (float)( ( calcCarLevelStatInfo.GetPropTable( (short)game_car_level_stat_info.eProp.SPEED_MAX ) / 12f ) / 291.66666f );
            sliderEffectCarInfo[ 2 ].value = (float)( calcCarLevelStatInfo.GetPropTable( (short)game_car_level_stat_info.eProp.ACCEL_DISPLAY ) / 100f );
            labelEffectCarInfo[ 0 ].text = string.Format( "{0:n0}", maxLevel );
            // The speed label converts with kpm_to_mph and then divides by 12; the slider above
            // uses its own divisors on the raw value.
            labelEffectCarInfo[ 1 ].text = string.Format( "{0:n0}", calcCarLevelStatInfo.GetPropTable( (short)game_car_level_stat_info.eProp.SPEED_MAX ) * kpm_to_mph / 12f );
            labelEffectCarInfo[ 2 ].text = string.Format( "{0:n0}", calcCarLevelStatInfo.GetPropTable( (short)game_car_level_stat_info.eProp.ACCEL_DISPLAY ) );

            // 평균좌석
            int temp = calcCarLevelStatInfo.GetPropTable( (short)game_car_level_stat_info.eProp.POWER_ACCEL_GRIP_ONROAD )
                            + calcCarLevelStatInfo.GetPropTable( (short)game_car_level_stat_info.eProp.POWER_ACCEL_GRIP_ONROAD_RAIN )
                            + calcCarLevelStatInfo.GetPropTable( (short)game_car_level_stat_info.eProp.POWER_ACCEL_GRIP_OFFROAD );
            // Integer average of the three road conditions, truncated, e.g. 200 + 210 + 221 = 631
            // -> 210.
            int one = temp / 3;
           
            temp = calcCarLevelStatInfo.GetPropTable( (short)game_car_level_stat_info.eProp.POWER_ACCEL_STAT_ONROAD )
                                + calcCarLevelStatInfo.GetPropTable( (short)game_car_level_stat_info.eProp.POWER_ACCEL_STAT_ONROAD_RAIN )
                                + calcCarLevelStatInfo.GetPropTable( (short)game_car_level_stat_info.eProp.POWER_ACCEL_STAT_OFFROAD );
            int two = temp / 3;
            
            // The shown value is the average minus 100, and the slider scales it by 120 (150 for
            // the second stat). E.g. 210 shows 110 and sets the slider to about 0.92.
            labelEffectCarInfo[ 3 ].text = string.Format( "{0:n0}", one - 100 );
            sliderEffectCarInfo[ 3 ].value = ( (one - 100 ) / 120f );
            labelEffectCarInfo[ 4 ].text = string.Format( "{0:n0}", two - 100 );
            sliderEffectCarInfo[ 4 ].value = ( (two - 100 ) / 150f );

            // 주행 조건
            List< int > typeList = new List< int >();
            // Road types are added in a fixed order (0 onroad, 1 rain, 2 offroad, 3 offroad rain),
            // so typeList[0] is always the lowest supported type.
            if( gameCarInfo.GetPropTable( (short)game_car_info.eProp.ROAD_TYPE_ONROAD ) == 1 )
                typeList.Add( 0 );
            if( gameCarInfo.GetPropTable( (short)game_car_info.eProp.ROAD_TYPE_RAIN ) == 1 )
                typeList.Add( 1 );
            if( gameCarInfo.GetPropTable( (short)game_car_info.eProp.ROAD_TYPE_OFFROAD ) == 1 )
                typeList.Add( 2 );
            if( gameCarInfo.GetPropTable( (short)game_car_info.eProp.ROAD_TYPE_OFFROAD_RAIN ) == 1 )
                typeList.Add( 3 );
            
            // Both type icons start from the sprite for -1, which stays in the second slot when
            // the car supports only one type.
            effectCarTypeIcon[ 0 ].spriteName = GarageDataManager.GetCarTypeIconSpriteName( -1 );
            effectCarTypeIcon[ 1 ].spriteName = GarageDataManager.GetCarTypeIconSpriteName( -1 );
            // The first type sets icon 0 and a single-type label. Any later type sets icon 1 and
            // replaces the label with a combined one that has RAIN when that type is 1 or 3. E.g.
            // [0, 2] gives ON_OFF_ROAD and [0, 1] gives ON_OFF_ROAD_RAIN; with three types the
            // last one picks the label.
            for( int i=0; i<typeList.Count; i++ ) {
                if( i == 0 ) {
                    effectCarTypeIcon[ 0 ].spriteName = GarageDataManager.GetCarTypeIconSpriteName( typeList[ i ] );
                    switch( typeList[ i ] ) {
                    case 0: strType = "ONROAD"; break; 
                    case 1: strType = "ONROAD_RAIN"; break; 
                    case 2: strType = "OFFROAD"; break; 
                    case 3: strType = "OFFROAD_RAIN"; break;
                    }
                }
                else {
                    effectCarTypeIcon[ 1 ].spriteName = GarageDataManager.GetCarTypeIconSpriteName( typeList[ i ] );
                    if( typeList[ i ] == 1 || typeList[ i ] == 3 ) {
                        strType = "ON_OFF_ROAD_RAIN";
                    }
                    else {
                        strType = "ON_OFF_ROAD";
                    }
                }
            }

            UILabel labelCardType = uiEffectObj[ 3 ].transform.Find( "Label-CardType" ).GetComponent< UILabel >();
            labelCardType.text = Localization.Localize( strType );

            // 가속타입
            UILabel labelCardAccelType = uiEffectObj[ 3 ].transform.Find( "Label-CardAcceleType" ).GetComponent< UILabel >();
            SetAccelType( labelCardAccelType, calcCarLevelStatInfo );

            NGUITools.SetActive( particleObj.gameObject, true );
            particleObj.Play();
        }        
    }
    
    /// <summary>
    /// Locks input and sends the build request for the selected card; ShowBuildCarResult handles
    /// the reply and starts the effect.
    /// </summary>
    public void StartBuild() {
        if( mIsEnableKey == false )
            return;

        mIsEnableKey = false;

        garageDataManager.RequestBuildCard( mSelectCardNo );
    }

    /// <summary>
    /// mIsBuildEffect sends the later effect steps down the build branch: shine animation after the
    /// fade, and a card list reload on close.
    /// </summary>
    void ShowBuildCarResult() {
        mIsBuildEffect = true;

        targetEffectCardNo = (short)mSelectCardNo;

        SetEffectItem( true );
    }

    #region -- Effect Method --

    /// <summary>
    /// Resets both fade overlays and their tweens to the start, then plays only the first overlay's
    /// fade. Input stays locked through the chain until the shine stage turns it back on.
    /// </summary>
    void StartWhiteEffect() {
        mIsEnableKey = false;

        buildEffect[ 0 ].alpha = 0f;
        buildEffect[ 1 ].alpha = 1f;

        buildEffect[ 0 ].gameObject.GetComponent< TweenAlpha >().ResetToBeginning();
        buildEffect[ 1 ].gameObject.GetComponent< TweenAlpha >().ResetToBeginning();

        NGUITools.SetActive( buildEffect[ 0 ].gameObject, true );
        buildEffect[ 0 ].gameObject.GetComponent< TweenAlpha >().Play( true );

        WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.CAR_BUY_LAYACC );  
    }

    /// <summary>
    /// Moves from the card face to the summary panel: it hides the first overlay and card face,
    /// shows the summary, sets up the unique icons, then plays the second overlay's fade.
    /// </summary>
    public void ReverseWhiteEffect() {
        mIsEnableKey = false;

        NGUITools.SetActive( buildEffect[ 0 ].gameObject, false );
        NGUITools.SetActive( uiEffectObj[ 0 ], false );
        ShowEffectCarInfo( false );

        // When not building, both unique icons are hidden and the second icon's alpha and scale
        // tweens are rewound, so EndWhiteEffect can play them from the start.
        if( mIsBuildEffect == false ) {
            NGUITools.SetActive( uniqueIconEffect[ 0 ].gameObject, false );
            NGUITools.SetActive( uniqueIconEffect[ 1 ].gameObject, false );
            uniqueIconEffect[ 1 ].alpha = 1f;
            uniqueIconEffect[ 1 ].gameObject.GetComponent< TweenAlpha >().ResetToBeginning();
            uniqueIconEffect[ 1 ].gameObject.GetComponent< TweenScale >().ResetToBeginning();
        }
        else {
            NGUITools.SetActive( uniqueIconEffect[ 0 ].gameObject, true );
            NGUITools.SetActive( uniqueIconEffect[ 1 ].gameObject, false );
        }

        NGUITools.SetActive( buildEffect[ 1 ].gameObject, true );
        buildEffect[ 1 ].gameObject.GetComponent< TweenAlpha >().Play( true );        
    }

    /// <summary>
    /// Ends the second fade: a build goes on to the shine animation, and any other result instead
    /// plays the second unique icon's alpha and scale tweens.
    /// </summary>
    public void EndWhiteEffect() {
        NGUITools.SetActive( buildEffect[ 1 ].gameObject, false );

        if( mIsBuildEffect ) {
            StartShineEffect();
        }
        else {
            NGUITools.SetActive( uniqueIconEffect[ 1 ].gameObject, true );
            uniqueIconEffect[ 1 ].gameObject.GetComponent< TweenAlpha >().Play( true );
            uniqueIconEffect[ 1 ].gameObject.GetComponent< TweenScale >().PlayForward();
        }
    }

    /// <summary>
    /// The handler is fetched once and cached until ShineCarAnimationFinish clears it, and its
    /// stopAnimation event calls ShineCarAnimationFinish when the animation ends. Setting the
    /// effect camera depth to 1 renders it above cameras with lower depth.
    /// </summary>
    public void StartShineEffect() {        
        if( shineAniHandler == null ) {
            shineAniHandler = shineAnimation.GetComponent< GachaAnimationHandler >();
        }

        shineAniHandler.stopAnimation += ShineCarAnimationFinish;

        effectCarmera.depth = 1f;
        NGUITools.SetActive( uiEffectObj[ 2 ], true );

        WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.CAR_BUY_LAYSPR );

        // Input is turned back on here so SkipAnimation can be triggered while the shine plays.
        mIsEnableKey = true;
        isRunAnimation = true;
    }

    /// <summary>
    /// Only works while the shine animation runs; input is locked at once so the skip cannot be
    /// triggered twice.
    /// </summary>
    public void SkipAnimation() {
        if( isRunAnimation ) {
            mIsEnableKey = false;
            ShineCarAnimationFinish();
        }
    }

    /// <summary>
    /// Both the animation event and SkipAnimation can reach this method; the isRunAnimation guard
    /// makes the second call do nothing.
    /// </summary>
    void ShineCarAnimationFinish() {
        if( isRunAnimation == false )
            return;

        isRunAnimation = false;

        if( shineAniHandler != null ) {
            shineAniHandler.stopAnimation -= ShineCarAnimationFinish;
        }

        effectCarmera.depth = -1f;
        // Dropping the cached handler makes the next StartShineEffect fetch it again and subscribe
        // fresh.
        shineAniHandler = null;

        StartCoroutine( WaitDisable() );
    }

    /// <summary>
    /// Waits until the end of the frame before showing the stat panel and hiding the shine object,
    /// then unlocks input.
    /// </summary>
    IEnumerator WaitDisable() {
        yield return new WaitForEndOfFrame();

        ShowEffectCarInfo( true );
        NGUITools.SetActive( uiEffectObj[ 2 ], false );

        mIsEnableKey = true;
    }

    /// <summary>
    /// Tears down every effect stage, puts the camera back and stops the particles. A build clears
    /// the tuning selection and price and reloads the card list, while any other result refreshes
    /// the over-limit state and info of the car in mSelectCarNo and unlocks input.
    /// </summary>
    public void CloseEffectView() {
        targetEffectCardNo = 0;

        effectCarmera.depth = -1f;

        foreach( GameObject obj in uiEffectObj )
            NGUITools.SetActive( obj, false );        

        NGUITools.SetActive( panelEffect.gameObject, false );

        particleObj.Stop();
        NGUITools.SetActive( particleObj.gameObject, false );

        // 차 빌드 후 처리
        if( mIsBuildEffect ) {
            mSelectCardCountDic.Clear();

            labelCardListPlayerCoin.text = string.Format( "{0:n0}", playerMgrInstance.GetPlayerCoin() );
		    mCost = 0;

            OpenCardList( false );
        }
        else {
            mIsEnableOverLimit = garageScrollList.ChangeOverLimitCount( (short)mSelectCarNo );
            ShowCarInfo( (short)mSelectCarNo );
            ShowPlayerCoin();

            mIsEnableKey = true;
        }
    }

    #endregion
    #endregion

    #region -- Tuning Method --

    /// <summary>
    /// Totals the counts of all picked cards, e.g. {A: 2, B: 1} gives 3;
    /// MAX_SELECT_TUNING_CARD_COUNT is checked against this total.
    /// </summary>
    public int GetSelectCardCount() {
        int selectedCardCount = 0;
        foreach( KeyValuePair< int, int > kv in mSelectCardCountDic ) {
            selectedCardCount += kv.Value;
        }

        return selectedCardCount;
    }

    /// <summary>
    /// Picks one more copy of cardNo for tuning. The copies left are what the player owns minus
    /// those already picked, and nothing is added when none are left. E.g. owning 3 with 2 picked
    /// leaves 1, so the pick raises the count to 3 and the list shows 0.
    /// </summary>
    public void AddCard( int cardNo ) {
        int restCardCount = 0;
        if( GetSelectCardCount() >= MAX_SELECT_TUNING_CARD_COUNT ) {
            popupUIManager.OpenSinglePopup( Localization.Localize( "POPUP_TUNING_TITLE" ), Localization.Localize( "DESC_SELECT_CARD_ERROR" ), Localization.Localize( "OK" ), (int)PopupState.STATE_DEFAULT );
            return;
        }

        WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.ADD_PARTS );

        if( mSelectCardCountDic.ContainsKey( cardNo ) ) {
            restCardCount = garageDataManager.GetCarCardCount( (short)cardNo ) - mSelectCardCountDic[ cardNo ];

            if( restCardCount <= 0 ) {
                return;
            }

            mSelectCardCountDic[ cardNo ]++;
        }
        else {
            restCardCount = garageDataManager.GetCarCardCount( (short)cardNo );

            if( restCardCount <= 0 ) {
                return;
            }

            mSelectCardCountDic.Add( cardNo, 1 );
        }

        // restCardCount was counted before this pick, so subtracting 1 shows what is left after
        // it.
        playerCardScrollList.ChangeItemCount( cardNo, restCardCount - 1 );

        // Cost and experience add up per copy, using the engineer's tuning cost and exp values
        // when present and 0 otherwise; RemoveCard subtracts the same amounts, so the totals only
        // match while mSelectCarNo and the engineer values stay the same.
        if( mEngineerStateInfo != null ) {
            mCost += garageDataManager.CalculateTuningCost( mSelectCarNo, (short)cardNo, mEngineerStateInfo.GetPropTable( (short)game_crew_level_stat_info.eProp.TUNING_COIN_COST ) );
            mTuningExp += garageDataManager.CalculateTuningExp( (short)cardNo, mEngineerStateInfo.GetPropTable( (short)game_crew_level_stat_info.eProp.TUNING_CAR_EXP ) );
        }
        else {
            mCost += garageDataManager.CalculateTuningCost( mSelectCarNo, (short)cardNo, 0 );
            mTuningExp += garageDataManager.CalculateTuningExp( (short)cardNo, 0 );
        }

        // In the full tuning state the list is refreshed through UpdateTuningGage instead; in
        // other states the pick also fills a slot in the selected-card row.
        if( mGarageState != GarageState.STATE_GARAGE_TUNING ) {
            ShowSelectTuningCardList( cardNo );
        }

        UpdateTuningGage();        
    }    

    /// <summary>
    /// Drops one picked copy of cardNo and gives it back to the list count, with input locked for
    /// the duration.
    /// </summary>
    public void RemoveCard( int cardNo ) {
        if( mIsEnableKey == false )
            return;

        mIsEnableKey = false;

        int cardCount = garageDataManager.GetCarCardCount( (short)cardNo ) - mSelectCardCountDic[ cardNo ];

        WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.DEL_PARTS );

        if( mSelectCardCountDic.ContainsKey( cardNo ) ) {
            mSelectCardCountDic[ cardNo ]--;

            // A key is removed when its count hits zero, so the sum and the slot rebuild never see
            // entries with zero copies.
            if( mSelectCardCountDic[ cardNo ] == 0 ) {
                mSelectCardCountDic.Remove( cardNo );

                cardCount = garageDataManager.GetCarCardCount( (short)cardNo );
            }
            else {
                cardCount = garageDataManager.GetCarCardCount( (short)cardNo ) - mSelectCardCountDic[ cardNo ];
            }

            playerCardScrollList.ChangeItemCount( cardNo, cardCount );

            if( mEngineerStateInfo != null ) {
                mCost -= garageDataManager.CalculateTuningCost( mSelectCarNo, (short)cardNo, mEngineerStateInfo.GetPropTable( (short)game_crew_level_stat_info.eProp.TUNING_COIN_COST ) );
                mTuningExp -= garageDataManager.CalculateTuningExp( (short)cardNo, mEngineerStateInfo.GetPropTable( (short)game_crew_level_stat_info.eProp.TUNING_CAR_EXP ) );
            }
            else {
                mCost -= garageDataManager.CalculateTuningCost( mSelectCarNo, (short)cardNo, 0 );
                mTuningExp -= garageDataManager.CalculateTuningExp( (short)cardNo, 0 );
            }

            // Slots are rebuilt from scratch: all eight are hidden, then one slot is filled per
            // picked copy, in the dictionary's enumeration order.
            if( mGarageState != GarageState.STATE_GARAGE_TUNING ) {
                for( int i=0; i<8; i++ ) {
                    NGUITools.SetActive( selectDetailCardList[ i ], false );
                }

                foreach( KeyValuePair< int, int > kv in mSelectCardCountDic ) {
                    for( int j=0; j<kv.Value; j++ ) {
                        ShowSelectTuningCardList( kv.Key );
                    }
                }
            }

            UpdateTuningGage();
        }

        mIsEnableKey = true;
    }

    /// <summary>
    /// Loads a car icon texture from the CarIcon asset bundle and, once it arrives, gives the
    /// UITexture a new transparent material with that texture and shows it. The null check covers a
    /// target that is gone before loading ends.
    /// </summary>
    IEnumerator LoadCarIcon( UITexture carTexture, string fileName ) {
        yield return StartCoroutine( AssetBundleManager.instance.LoadTexture( "CarIcon", fileName,
            delegate( Texture2D texture ) {
                if( carTexture != null ) {
                    carTexture.material = new Material( Shader.Find( "Unlit/Transparent Colored" ) );
                    carTexture.mainTexture = (Texture)texture;
                    NGUITools.SetActive( carTexture.gameObject, true );
                }
            } )
        );
    }

    /// <summary>
    /// Previews the result of tuning from mTuningExp and the selected car's current level and
    /// experience. It sets the expected level in mExpectLevel, the two experience bars, and
    /// mAfterTuningSlideValue for the new bar.
    /// </summary>
    public void UpdateTuningGage() {
        if( mCost == 0 )
            labelTuningDetailCost.text = labelTuningCost.text = string.Format( "{0:n0}", mCost );
        else
            labelTuningDetailCost.text = labelTuningCost.text = string.Format( "{0:n0}", mCost );
        
        player_car_info playerCarInfo = garageDataManager.GetPlayerCarInfo( mSelectCarNo );
        int beforeMaxLevel = playerCarInfo.GetPropTable( (short)player_car_info.eProp.MAX_LEVEL_INDEX );
        int beforeCurrentExp = playerCarInfo.GetPropTable( (short)player_car_info.eProp.HAVE_CAR_EXP );
        int maxCarLevelStatIndex = playerCarInfo.GetPropTable( (short)player_car_info.eProp.FULL_MAX_LEVEL_INDEX );

        // Level thresholds come from GetMinExpect; at the full max level there is no next
        // threshold, so the upper bound stays 0.
        int beforeLevelMinExp = garageDataManager.GetMinExpect( beforeMaxLevel );
        int beforeLevelMaxExp = 0;
        if( beforeMaxLevel != maxCarLevelStatIndex ) {
            beforeLevelMaxExp = garageDataManager.GetMinExpect( beforeMaxLevel + 1 );
        }

        int afterExp = mTuningExp;
        int afterCarExp = afterExp + beforeCurrentExp;

        // The expected level uses the total experience after tuning, e.g. 160 owned plus 80 added
        // gives 240.
        mExpectLevel = garageDataManager.GetExpectLevel( afterCarExp );

        // 업그레이드 불가능
        if( mExpectLevel > maxCarLevelStatIndex ) {
            // A level past the full max is clamped, and afterExp is replaced with that level's
            // threshold.
            mExpectLevel = maxCarLevelStatIndex;

            afterExp = garageDataManager.GetMinExpect( mExpectLevel );
            afterCarExp = afterExp + beforeCurrentExp;
        }

        int expectLevelMinExp = garageDataManager.GetMinExpect( mExpectLevel );
        int expectLevelMaxExp = 0;

        // Nothing picked: only the current bar is shown, as the share of the current level already
        // filled. E.g. thresholds 100 and 300 with 160 exp give 60/200 = 0.3; at the full max
        // level the bar is 0.
        if( afterExp == 0 ) {
            if( beforeMaxLevel != maxCarLevelStatIndex )  {
                float sliderValue = ((float)( beforeCurrentExp - beforeLevelMinExp )) / ((float)( beforeLevelMaxExp - beforeLevelMinExp ));
                sliderDetailCurExp.value = sliderCurExp.value = sliderValue;
            }
            else {
                float sliderValue = 0f;
                sliderDetailCurExp.value = sliderCurExp.value = sliderValue;                
            }

            float sliderValue2 = 0f;
            sliderDetailNewExp.value = sliderNewExp.value = sliderValue2;

            mAfterTuningSlideValue = 0f;

            labelExpLvl.text = labelDetailExpLvl.text = string.Empty;
            labelExp.text = string.Format( "{0} / {1}", beforeCurrentExp - beforeLevelMinExp, beforeLevelMaxExp - beforeLevelMinExp );
            labelDetailExp.text = "0";
        }
        else if( maxCarLevelStatIndex <= mExpectLevel ) {
            expectLevelMaxExp = garageDataManager.GetMinExpect( maxCarLevelStatIndex );
            expectLevelMinExp = garageDataManager.GetMinExpect( maxCarLevelStatIndex - 1 );

            labelExpLvl.text = labelDetailExpLvl.text = string.Format( "{0}", maxCarLevelStatIndex );
            labelExp.text = string.Format( "{0}/{1}[0099FF](+{2})[-]", 0, expectLevelMaxExp - expectLevelMinExp, afterExp );
            labelDetailExp.text = string.Format( "+{0:n0}", afterExp );
            sliderDetailCurExp.value = sliderCurExp.value = 0f;
            sliderDetailNewExp.value = sliderNewExp.value = 0f;
            mAfterTuningSlideValue = 0f;
        }
        else { // level up
            expectLevelMaxExp = garageDataManager.GetMinExpect( mExpectLevel + 1 );

            labelExpLvl.text = labelDetailExpLvl.text = string.Format( "{0}", mExpectLevel );
            labelExp.text = string.Format( "{0}/{1}[0099FF](+{2})[-]", afterCarExp - expectLevelMinExp, expectLevelMaxExp - expectLevelMinExp, afterExp );
            labelDetailExp.text = string.Format( "+{0:n0}", afterExp );

            // Staying on the same level puts both bars on one scale from the current threshold to
            // the next. E.g. thresholds 100 and 300, exp 160 plus 80: the old bar is 60/200 = 0.3
            // and the new bar is 140/200 = 0.7.
            if( mExpectLevel == beforeMaxLevel ) { // 기존 exp 부터 레벨 max 까지 차도록
                mAfterTuningSlideValue = ((float)( afterCarExp - beforeLevelMinExp )) / ((float)( expectLevelMaxExp - beforeLevelMinExp ));
                sliderDetailCurExp.value = sliderCurExp.value = ((float)( beforeCurrentExp - beforeLevelMinExp )) / ((float)( expectLevelMaxExp - beforeLevelMinExp ));
                sliderDetailNewExp.value = sliderNewExp.value = mAfterTuningSlideValue;
            }
            else { // max 에 도달하는 경우 새로은 level max 에서 새로운 level min 부터
                // Crossing into a higher level empties the old bar and sets the new bar within the
                // new level, e.g. 350 exp in a 300 to 600 level gives 50/300, about 0.17.
                mAfterTuningSlideValue = ((float)( afterCarExp - expectLevelMinExp )) / ((float)( expectLevelMaxExp - expectLevelMinExp ));
                sliderDetailCurExp.value = sliderCurExp.value = 0f;
                sliderDetailNewExp.value = sliderNewExp.value = mAfterTuningSlideValue;
            }
        }        
        
        if( mGarageState == GarageState.STATE_GARAGE_TUNING ) {
            ShowTuningCardList();
        }
    }    

    #endregion    

    /// <summary>
    /// Runs the stage setup that matches GameManager.raceMode; the final else catches every mode
    /// not tested above.
    /// </summary>
    void InitRaceData() {
        if( GameManager.raceMode == GameManager.RaceMode.RACE_MISSION ) {
            InitMissionStage();
        }
        else if( GameManager.raceMode == GameManager.RaceMode.RACE_SPECIAL_MISSION ) {
            InitSpecialMissionStage();
        }
        else if( GameManager.raceMode == GameManager.RaceMode.RACE_CLAN_MISSION ) {
            InitClanMissionStage();
        }
        else if( GameManager.raceMode == GameManager.RaceMode.RACE_CHALLENGE ) {
            InitChallengeStage();
        }
        else if( GameManager.raceMode == GameManager.RaceMode.RACE_LEAGUE ) {
            InitLeagueStage();
        }
        else { // RACE_CLAN_MATCH or RACE_CLAN_HUNT
            InitClanMatchStage();
        }
    }
}
