/*
 * Answers garage questions and runs garage requests on top of the shared tables in DataManager.
 * Car and card numbers are decoded arithmetically: number / 1000 is the grade, the hundreds digit
 * is the brand, and the last digit is a suffix such as 1 (origin), 2 (unique or premium) or 9
 * (joker). Lookup, filter, sort and cost helpers read the player's car and card dictionaries and
 * the static game tables. Each Request or Start method builds a player_request_info, attaches the
 * current money info and sends it through NetSender. The matching handler refreshes DataManager
 * from the answer on result 1 and fires one success event; any other result goes to errorResult.
 * breakTargetCarNo and mIsUniqueCard carry state from request to answer, and the rent-car and
 * collection lookups work only after RequestRentCarList or RequestCollectionList has succeeded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DownloadData;
using tellalix.protocol;

public class GarageDataManager
{
    /// <summary>
    /// Single shared instance, created on the first read of instance and never replaced afterwards.
    /// </summary>
    private static GarageDataManager m_instance;
    /// <summary>
    /// Callback types for the success events below; each success event is raised by one result
    /// handler, after DataManager has been refreshed from the server answer.
    /// </summary>
    public delegate void ChangeTitleCarSuccess();
    /// <summary>
    /// isUseUniqueCard carries back the isUniqueCard argument given to StartOverLimiteCar, held in
    /// mIsUniqueCard until the answer arrives.
    /// </summary>
    public delegate void OverLimitResultSuccess(bool isUseUniqueCard);
    /// <summary>
    /// cardDic maps each card number whose count the break answer changed to that change, or to its
    /// full count for a card not held before.
    /// </summary>
    public delegate void BreakResultSuccess(Dictionary<short, int> cardDic);
    public delegate void SellCardSuccess();
    public delegate void BuildCardSuccess();
    public delegate void ChargeGasolineSuccess();
    public delegate void TuningResultSuccess();
    /// <summary>
    /// cardNo is the CARD_NO value read from the compound answer's answer info.
    /// </summary>
    public delegate void CompoundResultSuccess(short cardNo);
    /// <summary>
    /// errorCode is the server result code, which is any value other than 1.
    /// </summary>
    public delegate void ErrorResult(int errorCode);
    /// <summary>
    /// Every handler invokes its event directly, without a null check, so each event needs at least
    /// one subscriber before the answer it belongs to arrives; otherwise the invocation throws
    /// NullReferenceException.
    /// </summary>
    public event ChangeTitleCarSuccess changeTitleCarSuccess;
    public event OverLimitResultSuccess overLimitResultSuccess;
    public event BreakResultSuccess breakResultSuccess;
    public event SellCardSuccess sellCardSuccess;
    public event BuildCardSuccess buildCardSuccess;
    public event ChargeGasolineSuccess chargeGasolineSuccess;
    public event TuningResultSuccess tuningResultSuccess;
    public event CompoundResultSuccess compoundResultSuccess;
    public event ErrorResult errorResult;

    /// <summary>
    /// The collection's brand tabs, in the order of the gacha's brand tabs. A car's brand is the
    /// hundreds digit of its number (GetCarBrand): 2 holds the Kia cars (whose names GetCarName
    /// looks up in carNameDic), 3 the Choroq cars; the collection opens a car's tab crossed
    /// (ShowCollectionList), so a Kia car lands on the Kia tab.
    /// </summary>
    public enum Brand { BRAND_NONE = 0, BRAND_CYLARIX = 1, BRAND_CHOROQ = 2, BRAND_KIA = 3 }

    /// <summary>
    /// Road attributes, numbered as the car type list of GetCarTypeList.
    /// </summary>
    public enum CarAttrib { CARATTRIB_ONROAD = 0, CARATTRIB_ONROAD_RAIN = 1, CARATTRIB_OFFROAD = 2, CARATTRIB_OFFROAD_RAIN = 3 }

    /// <summary>
    /// Per-car name lists. The values are typed object, but each holds a string[] that
    /// GetZentemexCarName casts back, with index 0 as the default and later indices chosen by
    /// country code. Only keys whose last digit is 1 can be reached, because GetCarName and
    /// GetCardName look up the number rebuilt with suffix 1.
    /// </summary>
    private static Dictionary<short, object> carNameDic = new Dictionary<short, object> {
        {(short)CAR_NO.KM_MORNING, new string[]{ "Morning", "Picanto"}},
        {(short)CAR_NO.KM_RAY,     new string[]{ "Ray" }},
        {(short)CAR_NO.KM_PRIDE,   new string[]{ "Pride", "K2", "Rio"}},
        {(short)CAR_NO.KM_K3,      new string[]{ "K3", "Cerato", "Ceed", "Forte"}},
        {(short)CAR_NO.KM_K5,      new string[]{ "K5", "Optima"}},
        {(short)CAR_NO.KM_K7,      new string[]{ "K7", "Cadenza"}},
        {(short)CAR_NO.KM_K9,      new string[]{ "K9", "Quoris", "K900"}},
        {(short)CAR_NO.KM_SOUL,    new string[]{ "Soul"}},
        {(short)CAR_NO.KM_SPORTAGE,new string[]{ "Sportage"}},
        {(short)CAR_NO.KM_SORENTO, new string[]{ "Sorento"}},
        {(short)CAR_NO.KM_MOHAVE,  new string[]{ "Mohave", "Borrego"}},
    };

    /// <summary>
    /// User numbers of the loaded rent cars, in the enumeration order of rentCarTableDic; null
    /// until RequestRentCarList succeeds.
    /// </summary>
    public List<long> rentCarUserList
    {
        get { return mRentCarUserList; }
    }

    /// <summary>
    /// Rent car info keyed by user number, replaced as a whole by each successful
    /// RequestRentCarList; null before that.
    /// </summary>
    public Dictionary<long, player_clan_rent_car_info> rentCarTableDic
    {
        get { return mRentCarTableDic; }
    }

    DataManager dataMan;
    /// <summary>
    /// Captures DataManager.instance once, so DataManager must already exist when instance is first
    /// read; every later table lookup goes through this reference.
    /// </summary>
    public GarageDataManager()
    {
        dataMan = DataManager.instance;
    }

    /// <summary>
    /// Lazily creates the manager on first access; there is no reset, so the DataManager captured
    /// at that moment stays in use.
    /// </summary>
    public static GarageDataManager instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GarageDataManager();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// The grade is the thousands part of a number: 3211 gives 3, and any number below 1000 gives
    /// grade 0. Joker lookup, compound lists, gas cost and sorting all depend on this split.
    /// </summary>
    public static int GetCarGrade(short itemNo)
    {
        return itemNo / 1000;
    }

    /// <summary>
    /// The brand is the hundreds digit: 3211 gives 32 % 10 = 2. Brand 2 is the one GetCarName and
    /// GetCardName check before they look up carNameDic.
    /// </summary>
    public static int GetCarBrand(short itemNo)
    {
        return (itemNo / 100) % 10;
    }

    /// <summary>
    /// A card is special when its last digit is 2. For 2312, 231 * 10 + 2 = 2312 matches and gives
    /// card_special; 2315 rebuilds to 2312, does not match, and gives card_normal.
    /// </summary>
    public static string GetCardBGName(short cardNo)
    {
        int partCar = ((int)(cardNo / 10)) * 10 + 2;
        if (cardNo == partCar)
        {
            return "card_special";
        }
        return "card_normal";
    }
    /// <summary>
    /// Uses the same suffix-2 test as GetCardBGName and IsUniqueCard, here to choose the wing
    /// sprite for the sell count.
    /// </summary>
    public static string GetScrollCardIconName(short cardNo)
    {
        int partCar = ((int)(cardNo / 10)) * 10 + 2;
        if (cardNo == partCar)
        {
            return "grge_sell_count_wing_sp";
        }
        return "grge_sell_count_wing_nm";
    }

    /// <summary>
    /// Lists the track kinds a car supports as indices 0 DIRT, 1 LAND, 2 ROUNDEL and 3 SPECIAL, in
    /// that order. A property value other than exactly 1 leaves its index out, so a car with none
    /// gives an empty list. These indices feed GetCarTypeIconSpriteName and share the numbering of
    /// GetConformCar and IsMatchingRentCar, not the 1-to-4 spec numbering of the filter methods.
    /// </summary>
    public static List<int> GetCarTypeList(game_car_info info)
    {
        List<int> typeList = new List<int>();
        if (info.GetPropTable((short)TRACK_TYPE.DIRT) == 1)
        {
            typeList.Add(0);
        }
        if (info.GetPropTable((short)TRACK_TYPE.LAND) == 1)
        {
            typeList.Add(1);
        }
        if (info.GetPropTable((short)TRACK_TYPE.ROUNDEL) == 1)
        {
            typeList.Add(2);
        }
        if (info.GetPropTable((short)TRACK_TYPE.SPECIAL) == 1)
        {
            typeList.Add(3);
        }
        return typeList;
    }

    /// <summary>
    /// Maps a GetCarTypeList index to its icon: 0 gives info3, 1 gives info1, 2 gives info2 and 3
    /// gives info0. Any other value, such as -1 or 4, falls back to info6.
    /// </summary>
    public static string GetCarTypeIconSpriteName(int carType)
    {
        switch (carType)
        {
            case 0:
                return "comm_trac_m_info3";
            case 1:
                return "comm_trac_m_info1";
            case 2:
                return "comm_trac_m_info2";
            case 3:
                return "comm_trac_m_info0";
            default:
                return "comm_trac_m_info6";
        }
    }

    /// <summary>
    /// Builds the localized TRACK_NAME_&lt;trackNo&gt; text. Only reverse == 2 appends the
    /// localized TN_ADD_REVERSE text, so track 5 with reverse 2 shows the track 5 name followed by
    /// the reverse suffix, while reverse 0 or 1 shows the name alone.
    /// </summary>
    public static string GetTrackName(int trackNo, int reverse, int rain, int hurdle)
    {
        string reverseStr = string.Empty;
        if (reverse == 2)
        {
            reverseStr = Localization.Localize("TN_ADD_REVERSE");
        }
        return Localization.Localize("TRACK_NAME_" + trackNo) + reverseStr;
	}

    /// <summary>
    /// Reads mRentCarTableDic, which is null until RequestRentCarList has succeeded; a call before
    /// that throws NullReferenceException. An unknown user number returns null.
    /// </summary>
    public player_clan_rent_car_info GetRentCarInfo(long key)
    {
        if (mRentCarTableDic.ContainsKey(key))
        {
            return mRentCarTableDic[key];
        }
        return null;
    }

    /// <summary>
    /// Static game data for a car number, or null when carTableDic lacks it. GetConformCar,
    /// IsMatchingRentCar and the filter methods dereference the result directly.
    /// </summary>
    public game_car_info GetGameCarInfo(short carNo)
    {
        if (dataMan.carTableDic.ContainsKey(carNo))
        {
            return dataMan.carTableDic[carNo];
        }
        return null;
    }

    /// <summary>
    /// The player's owned car record, or null when the car is not owned.
    /// </summary>
    public player_car_info GetPlayerCarInfo(short carNo)
    {
        if (dataMan.playerCarDictionary.ContainsKey(carNo))
        {
            return dataMan.playerCarDictionary[carNo];
        }
        return null;
    }

    /// <summary>
    /// The player's card record, or null when no card with that number is held. RequestCompound,
    /// RequestTuning and RequestSellCard build their raw card tables from this record.
    /// </summary>
    public player_card_info GetPlayerCardInfo(short cardNo)
    {
        if (dataMan.playerCardDictionary.ContainsKey(cardNo))
        {
            return dataMan.playerCardDictionary[cardNo];
        }
        return null;
    }

    /// <summary>
    /// Returns a localization key, not display text, except for listed brand-2 cars. The last digit
    /// is replaced by 1, so 2315 becomes 2311. If that number's brand is 2 and carNameDic has it,
    /// the country-chosen name is returned as is. Every other case yields the key
    /// CAR_NAME_&lt;number&gt;, which this method does not localize.
    /// </summary>
    public static string GetCarName(short cardNo)
    {
        int carNo = ((int)(cardNo / 10)) * 10 + 1;
        if (GetCarBrand((short)carNo) == 2)
        {
            if (carNameDic.ContainsKey((short)carNo))
            {
                return GetZentemexCarName((short)carNo);
            }
            return "CAR_NAME_" + carNo;
        }
        return "CAR_NAME_" + carNo;
    }

    private static string GetZentemexCarName(short carNo)
    {
        // The object value is cast back to string[]; an entry stored as another type would throw
        // InvalidCastException here.
        string[] nameList = (string[])carNameDic[carNo];
        string code = AuthConnector.instance.CountryCode;
        short cylarixCountryGroup = GameManager.cylarixCountryGroup;

        // With cylarixCountryGroup 0, the first name is used for every car, whatever the country
        // code is.
        if (cylarixCountryGroup == 0)
        {
            return nameList[0];
        }

        // Each case compares AuthConnector's CountryCode against fixed lists. For example, with a
        // nonzero group a code of US returns entry 2 for KM_K9 and entry 1 for KM_MOHAVE. Every
        // index used must exist in that car's array in carNameDic, so a new case must be checked
        // against the array length there.
        switch (carNo)
        {
            case (short)CAR_NO.KM_MORNING:
                if (code == "KR" || code == "JP" || code == "CN" || code == "CL" || code == "VN" || code == "HK")
                {
                    return nameList[0];
                }
                else
                {
                    return nameList[1];
                }

            case (short)CAR_NO.KM_PRIDE:
                if (code == "KR" || code == "JP")
                {
                    return nameList[0];
                }
                else if (code == "CN")
                {
                    return nameList[1];
                }
                else
                {
                    return nameList[2];
                }

            // KM_K3 is the only case that looks at the group again. Outside the first three codes,
            // group 1 gives entry 3 for US or CA and entry 1 otherwise, and any other nonzero
            // group gives entry 2.
            case (short)CAR_NO.KM_K3:
                if (code == "KR" || code == "JP" || code == "CN")
                {
                    return nameList[0];
                }
                else if (cylarixCountryGroup == 1)
                {
                    if (code == "US" || code == "CA")
                    {
                        return nameList[3];
                    }
                    return nameList[1];
                }
                else
                {
                    return nameList[2];
                }

            case (short)CAR_NO.KM_K5:
                if (code == "KR" || code == "JP" || code == "CN")
                {
                    return nameList[0];
                }
                else
                {
                    return nameList[1];
                }

            case (short)CAR_NO.KM_K7:
                if (code == "KR" || code == "JP")
                {
                    return nameList[0];
                }
                else
                {
                    return nameList[1];
                }

            case (short)CAR_NO.KM_K9:
                if (code == "KR" || code == "JP" || code == "CN")
                {
                    return nameList[0];
                }
                else if (code == "US")
                {
                    return nameList[2];
                }
                else
                {
                    return nameList[1];
                }

            case (short)CAR_NO.KM_SOUL:
            case (short)CAR_NO.KM_SORENTO:
            case (short)CAR_NO.KM_SPORTAGE:
                return nameList[0];

            case (short)CAR_NO.KM_MOHAVE:
                if (code == "US" || code == "CA" || code == "CN")
                {
                    return nameList[1];
                }
                else
                {
                    return nameList[0];
                }

        }
        // Cars that have no case, such as KM_RAY, end here with their first name.
        return nameList[0];
    }

    /// <summary>
    /// True exactly when the last digit is 2, using the same rebuild as GetCardBGName: 4102 gives
    /// true and 4101 gives false.
    /// </summary>
    public static bool IsUniqueCard(short cardNo)
    {
        int partCar = ((int)(cardNo / 10)) * 10 + 2;
        if (partCar == cardNo)
        {
            return true;
        }
        return false;
    }

    public bool IsPartsCard(short cardNo)
    {
        // A parts card must be listed in gameCardDictionary and must not end in 1, 8 or 9. So a
        // listed 2313 counts, while 2311 and 2319 never do.
        if (!dataMan.gameCardDictionary.ContainsKey(cardNo) || cardNo % 10 == 1 || cardNo % 10 == 9 || cardNo % 10 == 8)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Only the five EXP item numbers count; IsValidCarCard and the compound and card lists use
    /// this separation.
    /// </summary>
    public static bool IsExpCard(short cardNo)
    {
        if (cardNo == (short)ITEM_NO.EXP_10000 || cardNo == (short)ITEM_NO.EXP_5000 || cardNo == (short)ITEM_NO.EXP_1000 || cardNo == (short)ITEM_NO.EXP_500 || cardNo == (short)ITEM_NO.EXP_100)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Maps each EXP item to its experience amount. Any other card gives 0, so 0 also signals a
    /// non-EXP number.
    /// </summary>
    public static int GetExpValue(short cardNo)
    {
        switch (cardNo)
        {
            case (short)ITEM_NO.EXP_10000:
                return 10000;
            case (short)ITEM_NO.EXP_5000:
                return 5000;
            case (short)ITEM_NO.EXP_1000:
                return 1000;
            case (short)ITEM_NO.EXP_500:
                return 500;
            case (short)ITEM_NO.EXP_100:
                return 100;
            default:
                return 0;
        }
    }

    /// <summary>
    /// True only for the six JOKER_GRADE item numbers. IsValidCarCard rejects these cards even
    /// though they may be listed in gameCardDictionary.
    /// </summary>
    public static bool IsJokerCard(short cardNo)
    {
        if (cardNo == (short)ITEM_NO.JOKER_GRADE1 || cardNo == (short)ITEM_NO.JOKER_GRADE2 || cardNo == (short)ITEM_NO.JOKER_GRADE3 || cardNo == (short)ITEM_NO.JOKER_GRADE4 || cardNo == (short)ITEM_NO.JOKER_GRADE5 || cardNo == (short)ITEM_NO.JOKER_GRADE6)
        {
            return true;
        }
        return false;
    }

    public static string GetJokerPartsName(short cardNo)
    {
        switch (cardNo)
        {
            case (short)ITEM_NO.JOKER_GRADE1:
            case (short)ITEM_NO.JOKER_GRADE2:
            case (short)ITEM_NO.JOKER_GRADE3:
            case (short)ITEM_NO.JOKER_GRADE4:
            case (short)ITEM_NO.JOKER_GRADE5:
            case (short)ITEM_NO.JOKER_GRADE6:
                // The grade is taken as cardNo / 1000 and placed into the localized
                // LUI_JOKER_PARTS format string.
                return string.Format(Localization.Localize("LUI_JOKER_PARTS"), (cardNo / 1000).ToString());
        }
        return string.Empty;
    }

    /// <summary>
    /// Localized label for each EXP item, or an empty string for any other number; GetExpName
    /// returns fixed unlocalized text instead.
    /// </summary>
    public static string GetExpPartsName(short cardNo)
    {
        switch (cardNo)
        {
            case (short)ITEM_NO.EXP_10000:
                return Localization.Localize("LUI_EXP_PARTS_10000");
            case (short)ITEM_NO.EXP_5000:
                return Localization.Localize("LUI_EXP_PARTS_5000");
            case (short)ITEM_NO.EXP_1000:
                return Localization.Localize("LUI_EXP_PARTS_1000");
            case (short)ITEM_NO.EXP_500:
                return Localization.Localize("LUI_EXP_PARTS_500");
            case (short)ITEM_NO.EXP_100:
                return Localization.Localize("LUI_EXP_PARTS_100");
        }
        return string.Empty;
    }

    /// <summary>
    /// Fixed, unlocalized labels; any number outside the five EXP items returns Unknown EXP.
    /// </summary>
    public static string GetExpName(short cardNo)
    {
        switch (cardNo)
        {
            case (short)ITEM_NO.EXP_10000:
                return "10,000 EXP";
            case (short)ITEM_NO.EXP_5000:
                return "5,000 EXP";
            case (short)ITEM_NO.EXP_1000:
                return "1,000 EXP";
            case (short)ITEM_NO.EXP_500:
                return "500 EXP";
            case (short)ITEM_NO.EXP_100:
                return "100 EXP";
        }
        return "Unknown EXP";
    }

    /// <summary>
    /// Engine level of an owned car, or 0 when the car is not owned; AllCarSortList uses it to
    /// order cars within a grade.
    /// </summary>
    public int GetCarLevel(short itemNo)
    {
        if (dataMan.playerCarDictionary.ContainsKey(itemNo))
        {
            return dataMan.playerCarDictionary[itemNo].GetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL);
        }
        return 0;
    }

    /// <summary>
    /// IsEnableOverLimit uses this to tell whether the player holds the origin number or the
    /// premium number.
    /// </summary>
    public bool IsExistCar(short carNo)
    {
        if (dataMan.playerCarDictionary.ContainsKey(carNo))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Count of a held card, or 0 when the card is absent. GetCarCardCount reaches the same value
    /// by reading the dictionary directly.
    /// </summary>
    public int GetCardCount(short itemNo)
    {
        player_card_info cardInfo = GetPlayerCardInfo(itemNo);
        if (cardInfo != null)
        {
            return cardInfo.GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT);
        }
        return 0;
    }

    public int GetCarCardCount(short itemNo)
    {
        if (dataMan.playerCardDictionary.ContainsKey(itemNo))
        {
            return dataMan.playerCardDictionary[itemNo].GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT);
        }
        return 0;
    }

    /// <summary>
    /// Returns the count of the first held card that ends in 9 and whose thousands part equals the
    /// car's grade. With several such cards, the dictionary's enumeration order decides; with none,
    /// the result is 0. Example: car 3211 has grade 3, so a held card 3009 with count 4 returns 4.
    /// </summary>
    public int GetJokerCardCount(short carNo)
    {
        int grade = GetCarGrade(carNo);
        int count = 0;
        foreach (KeyValuePair<short, player_card_info> pair in dataMan.playerCardDictionary)
        {
            int SuffixNo = pair.Key % 10;
            if (SuffixNo == 9)
            {
                int compareGrade = pair.Key / 1000;
                if (grade == compareGrade)
                {
                    return dataMan.playerCardDictionary[pair.Key].GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT);
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Runs the same search as GetJokerCardCount but returns the card number, or -1 when no
    /// suffix-9 card of that grade is held; StartOverLimiteCar sends this value as the card to
    /// consume.
    /// </summary>
    public short GetJokerCardNo(int grade)
    {
        foreach (KeyValuePair<short, player_card_info> pair in dataMan.playerCardDictionary)
        {
            int SuffixNo = pair.Key % 10;
            if (SuffixNo == 9)
            {
                int findGrade = pair.Key / 1000;
                if (grade == findGrade)
                {
                    return pair.Key;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// The over-limit cost is twice the card's PRICE, reduced by crewPlus in ten-thousandths. Price
    /// 1000 with crewPlus 2500 gives 2000 - 2000 * 0.25 = 1500, and the cast truncates toward zero.
    /// carNo must be a key of gameCardDictionary, or the indexer throws KeyNotFoundException.
    /// </summary>
    public int GetOverLimiteCost(short carNo, int crewPlus)
    {
        int originalPrice = dataMan.gameCardDictionary[carNo].GetPropTable((short)CARD_INFO.PRICE) * 2;
        return (int)(originalPrice - (originalPrice * (crewPlus / 10000f)));
    }

    /// <summary>
    /// Experience needed for level lvl according to carLevelTableDic, or 0 for a level that is not
    /// in the table.
    /// </summary>
    public int GetMinExpect(int lvl)
    {
        if (dataMan.carLevelTableDic.ContainsKey((short)lvl))
        {
            return dataMan.carLevelTableDic[(short)lvl].GetPropTable((short)CARD_LEVEL_INFO.NEED_EXP);
        }
        return 0;
    }

    /// <summary>
    /// The sell price is the card's PRICE raised by crewPlus in ten-thousandths: price 1000 with
    /// crewPlus 2500 gives 1000 + 250 = 1250, truncated toward zero.
    /// </summary>
    public int GetCardPrice(short cardNo, int crewPlus)
    {
        int originalPrice = dataMan.gameCardDictionary[cardNo].GetPropTable((short)CARD_INFO.PRICE);
        return (int)(originalPrice + (originalPrice * (crewPlus / 10000f)));
    }

    /// <summary>
    /// Expected experience from breaking an owned car. It takes 70% of TOTAL_EXP plus card PRICE,
    /// adds that amount times crewPlus / 10000, then rounds down to a multiple of 100 with a floor
    /// of 100. Example: total 5000, price 1000 and crewPlus 2000 give 4200 + about 840 = 5040,
    /// which becomes 5000. A car that is not owned gives 0.
    /// </summary>
    public int GetExpectBreakExp(short carNo, int crewPlus)
    {
        int exp = 0;

        if (dataMan.playerCarDictionary.ContainsKey(carNo))
        {
            player_car_info targetCarInfo = GetPlayerCarInfo(carNo);
            // 일단 레벨은 만렙이라 생각!
            int targetTotalExp = targetCarInfo.GetPropTable((short)PLAYER_CAR_INFO.TOTAL_EXP);
            // The car number is used directly as a card key, so an owned car number must also be
            // listed in gameCardDictionary.
            int targetPrice = dataMan.gameCardDictionary[carNo].GetPropTable((short)CARD_INFO.PRICE);

            int crewExp = (int)((targetTotalExp + targetPrice) * 0.7f * (crewPlus / 10000f));
            exp = (int)((targetTotalExp + targetPrice) * 0.7f + crewExp);

            // Small results are raised to 100 rather than rounded down: total plus price of 100
            // gives 70, which becomes 100.
            if (exp < 100)
            {
                exp = 100;
            }
            else
            {
                int remainder = exp % 100;
                exp -= remainder;
            }
        }
        return exp;
    }

    /// <summary>
    /// Letter of a part from the last digit, through SUFFIX_TYPE.PART_TYPE_A to PART_TYPE_E; any
    /// other last digit gives Unknown.
    /// </summary>
    public static string GetPartsName(int cardNo)
    {
        int targetNumber = cardNo % 10;

        if (targetNumber == (int)SUFFIX_TYPE.PART_TYPE_A)
        {
            return "A";
        }
        else if (targetNumber == (int)SUFFIX_TYPE.PART_TYPE_B)
        {
            return "B";
        }
        else if (targetNumber == (int)SUFFIX_TYPE.PART_TYPE_C)
        {
            return "C";
        }
        else if (targetNumber == (int)SUFFIX_TYPE.PART_TYPE_D)
        {
            return "D";
        }
        else if (targetNumber == (int)SUFFIX_TYPE.PART_TYPE_E)
        {
            return "E";
        }

        return "Unknown";
    }

    /// <summary>
    /// Localized counterpart of GetCarName, with the same suffix-1 rebuild and brand-2 lookup,
    /// except that the fallback key CAR_NAME_&lt;number&gt; goes through Localization.Localize. The
    /// int argument is cast to short for the brand check and the lookup, so a number above 32767
    /// wraps first.
    /// </summary>
    public static string GetCardName(int cardNo)
    {
        int carNo = ((int)(cardNo / 10)) * 10 + 1;
        if (GetCarBrand((short)carNo) == 2)
        {
            if (carNameDic.ContainsKey((short)carNo))
            {
                return GetZentemexCarName((short)carNo);
            }
            return Localization.Localize("CAR_NAME_" + carNo);
        }
        return Localization.Localize("CAR_NAME_" + carNo);
    }

    /// <summary>
    /// A card is a valid car card when gameCardDictionary has it and it is neither an EXP item nor
    /// a joker item.
    /// </summary>
    public bool IsValidCarCard(short cardNo)
    {
        if (IsExpCard(cardNo) || IsJokerCard(cardNo))
        {
            return false;
        }
        return dataMan.gameCardDictionary.ContainsKey(cardNo);
    }

    /// <summary>
    /// The tuning cost rises 2% per engine level above 1, then drops by crewPlus in
    /// ten-thousandths. Example: price 1000 at engine level 11 gives 1000 * 1.2 = 1200, and
    /// crewPlus 1000 removes 120, so the cost is 1080. carNo must be owned and cardNo must be
    /// listed in gameCardDictionary, or the indexers throw.
    /// </summary>
    public int CalculateTuningCost(short carNo, short cardNo, int crewPlus)
    {
        int cost = 0;
        // decimal(float) rounds to seven significant digits, so this is exactly 0.02 and the cost
        // arithmetic below stays in decimal until the final truncating cast.
        decimal percent = new decimal(0.02f);
        int engineLvl = dataMan.playerCarDictionary[carNo].GetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL);
        int originalPrice = dataMan.gameCardDictionary[cardNo].GetPropTable((short)CARD_INFO.PRICE);

        cost = (int)(originalPrice * (1 + (engineLvl - 1) * percent) - (originalPrice * (1 + (engineLvl - 1) * percent) * (decimal)(crewPlus / 10000f)));
        return cost;
    }

    /// <summary>
    /// Experience a card gives in tuning. With enginLvl at 0, the value starts at the card's PRICE,
    /// then adds the crewPlus share truncated to int. It doubles for cards whose last digit is
    /// SUFFIX_TYPE.NORMAL. Example: price 500 with crewPlus 2000 gives 500 + 100 = 600, or 1200 for
    /// a NORMAL suffix.
    /// </summary>
    public int CalculateTuningExp(short cardNo, int crewPlus)
    {
        int exp = 0;
        decimal suffix = new decimal(0.7f);
        int originalPrice = dataMan.gameCardDictionary[cardNo].GetPropTable((short)CARD_INFO.PRICE);
        int enginLvl = 0;
        exp = (int)(originalPrice + (enginLvl * suffix));
        exp += (int)(exp * (crewPlus / 10000f));

        if (cardNo % 10 == (short)SUFFIX_TYPE.NORMAL)
        {
            exp *= 2;
        }
        
        return exp;
    }

    /// <summary>
    /// Walks levels 1 to Count of carLevelTableDic and returns the level before the first one whose
    /// NEED_EXP exceeds totalExp. With NEED_EXP 0, 100 and 300 for levels 1 to 3, totalExp 150
    /// passes levels 1 and 2, stops at 3, and returns 2. The keys must run from 1 to Count without
    /// gaps, or the indexer throws KeyNotFoundException.
    /// </summary>
    public int GetExpectLevel(int totalExp)
    {
        for (short i = 1; i < (dataMan.carLevelTableDic.Count + 1); ++i)
        {
            if (totalExp < dataMan.carLevelTableDic[i].GetPropTable((short)CARD_LEVEL_INFO.NEED_EXP))
            {
                return i - 1;
            }
        }
        // When totalExp reaches the last threshold, the result is the last level.
        return dataMan.carLevelTableDic.Count;
    }

    /// <summary>
    /// Counts the level-limit keys enumerated before maxLvl in the car's limit table: keys 30, 40,
    /// 50 with maxLvl 40 give 1. A maxLvl that is not a key gives the full count. Unlike
    /// GetCarOverLimitCount, the level comes from the caller, and carNo must exist in carTableDic.
    /// </summary>
    public int GetRentCarOverLimitCount(short carNo, int maxLvl)
    {
        int overLimitCount = 0;

        game_car_info carInfo = dataMan.carTableDic[carNo];
        Dictionary<short, game_car_level_limit_info> limitDic = carInfo.GetLevelLimitTableInfo().GetLevelLimitTable();
        foreach (KeyValuePair<short, game_car_level_limit_info> pair in limitDic)
        {
            if (maxLvl == pair.Key)
            {
                return overLimitCount;
            }
            overLimitCount++;
        }
        return overLimitCount;
    }

    /// <summary>
    /// Returns the last key enumerated from the car's limit table: keys 30, 40, 50 give 50. It
    /// returns 0 when the car is not in carTableDic or the table is empty.
    /// </summary>
    public int GetFullMaxLevel(short carNo)
    {
        int fullMaxLvl = 0;
        if (dataMan.carTableDic.ContainsKey(carNo))
        {
            game_car_info carInfo = dataMan.carTableDic[carNo];
            Dictionary<short, game_car_level_limit_info> limitDic = carInfo.GetLevelLimitTableInfo().GetLevelLimitTable();
            foreach (KeyValuePair<short, game_car_level_limit_info> pair in limitDic)
            {
                fullMaxLvl = pair.Key;
            }
        }
        return fullMaxLvl;

    }

    /// <summary>
    /// One less than the number of limit-table entries, so three entries give 2 and one entry gives
    /// 0. carNo must exist in carTableDic.
    /// </summary>
    public int GetCarMaxOverLimitCount(short carNo)
    {
        game_car_info carInfo = dataMan.carTableDic[carNo];
        Dictionary<short, game_car_level_limit_info> limitDic = carInfo.GetLevelLimitTableInfo().GetLevelLimitTable();
        return limitDic.Count - 1;
    }

    /// <summary>
    /// Position of the owned car's MAX_ENGINE_LVL among the limit-table keys in enumeration order:
    /// keys 30, 40, 50 with MAX_ENGINE_LVL 50 give 2. A car that is not owned gives 0.
    /// </summary>
    public int GetCarOverLimitCount(short carNo)
    {
        int overLimitCount = 0;
        int maxLvl = 0;
        if (dataMan.playerCarDictionary.ContainsKey(carNo))
        {
            maxLvl = dataMan.playerCarDictionary[carNo].GetPropTable((short)PLAYER_CAR_INFO.MAX_ENGINE_LVL);
        }
        else
        {
            return overLimitCount;
        }

        game_car_info carInfo = dataMan.carTableDic[carNo];
        Dictionary<short, game_car_level_limit_info> limitDic = carInfo.GetLevelLimitTableInfo().GetLevelLimitTable();
        foreach (KeyValuePair<short, game_car_level_limit_info> pair in limitDic)
        {
            if (maxLvl == pair.Key)
            {
                return overLimitCount;
            }
            overLimitCount++;
        }
        return overLimitCount;
    }

    /// <summary>
    /// Returns the over-limit cost for carNo, or -1 when the over-limit is refused. Grade 1 cars
    /// are refused outright. The held car is found by checking the origin number (suffix 1) before
    /// the premium number (suffix 2). The engineer's OVER_LIMIT_DISCOUNT_RATE serves as crewPlus in
    /// every branch, or 0 when engineerInfo is null.
    /// </summary>
    public int IsEnableOverLimit(short carNo, game_crew_level_stat_info engineerInfo)
    {
        int overLimit = 0;
        int grade = GetCarGrade(carNo);
        // For carNo 3212 or 3211, origin is 3211 and premium is 3212.
        int origin = ((int)(carNo / 10)) * 10 + 1;
        int premium = ((int)(carNo / 10)) * 10 + 2;
        if (grade == 1)
        {
            return -1;
        }
     
        int originalCarNo;
        if (IsExistCar((short)origin))
        {
            originalCarNo = origin;
        }
        else if (IsExistCar((short)premium))
        {
            originalCarNo = premium;
        }
        else
        {
            return -1;
        }

        // Limit steps still open on the held car; 0 means its MAX_ENGINE_LVL has reached or passed
        // every key of the limit table.
        int enbaleCount = GetCarEnableOverLimit((short)originalCarNo);
        if (enbaleCount == 0)
        {
            // With no steps left, only holding the origin while asking about the premium gives a
            // cost. Example: carNo 3212 while 3211 is held and maxed gives the cost of card 3212;
            // if 3212 itself is held and maxed, the result is -1.
            if (originalCarNo == origin && carNo == premium)
            {
                if (engineerInfo != null)
                {
                    overLimit = GetOverLimiteCost((short)premium, engineerInfo.GetPropTable((short)GAME_CREW_LEVEL_STAT_INFO.OVER_LIMIT_DISCOUNT_RATE));
                }
                else
                {
                    overLimit = GetOverLimiteCost((short)premium, 0);
                }
            }
            else
            {
                return -1;
            }
        }
        else
        {
            // With steps left, the cost is priced on the premium card when carNo is the premium
            // number, and on the origin card for any other carNo.
            if (carNo == premium)
            {
                if (engineerInfo != null)
                {
                    overLimit = GetOverLimiteCost((short)premium, engineerInfo.GetPropTable((short)GAME_CREW_LEVEL_STAT_INFO.OVER_LIMIT_DISCOUNT_RATE));
                }
                else
                {
                    overLimit = GetOverLimiteCost((short)premium, 0);
                }
            }
            else
            {
                if (engineerInfo != null)
                {
                    overLimit = GetOverLimiteCost((short)origin, engineerInfo.GetPropTable((short)GAME_CREW_LEVEL_STAT_INFO.OVER_LIMIT_DISCOUNT_RATE));
                }
                else
                {
                    overLimit = GetOverLimiteCost((short)origin, 0);
                }
            }
        }
        return overLimit;
    }

    /// <summary>
    /// Counts limit-table keys above the owned car's MAX_ENGINE_LVL, so the result does not depend
    /// on enumeration order: keys 30, 40, 50 with MAX_ENGINE_LVL 40 give 1. A car that is not owned
    /// gives 0.
    /// </summary>
    public int GetCarEnableOverLimit(short carNo)
    {
        int overLimitCount = 0;
        int maxLvl = 0;
        if (dataMan.playerCarDictionary.ContainsKey(carNo))
        {
            maxLvl = dataMan.playerCarDictionary[carNo].GetPropTable((short)PLAYER_CAR_INFO.MAX_ENGINE_LVL);
        }
        else
        {
            return overLimitCount;
        }

        game_car_info carInfo = dataMan.carTableDic[carNo];
        Dictionary<short, game_car_level_limit_info> limitDic = carInfo.GetLevelLimitTableInfo().GetLevelLimitTable();
        foreach (KeyValuePair<short, game_car_level_limit_info> pair in limitDic)
        {
            if (maxLvl < pair.Key)
            {
                overLimitCount++;
            }
        }
        return overLimitCount;
    }

    /// <summary>
    /// Returns the first car in carList, in list order, that supports any track type in
    /// trackTypeList (numbered 0 DIRT, 1 LAND, 2 ROUNDEL, 3 SPECIAL, as in GetCarTypeList). It
    /// returns 0 when no car matches or either list is empty. Each car must be in carTableDic,
    /// because its info is read without a null check.
    /// </summary>
    public short GetConformCar(List<short> carList, List<int> trackTypeList)
    {
        foreach (short carNo in carList)
        {
            game_car_info carInfo = GetGameCarInfo(carNo);
            foreach (int type in trackTypeList)
            {
                if (type == 0 && carInfo.GetPropTable((short)TRACK_TYPE.DIRT) == 1)
                {
                    return carNo;
                }
                else if (type == 1 && carInfo.GetPropTable((short)TRACK_TYPE.LAND) == 1)
                {
                    return carNo;
                }
                else if (type == 2 && carInfo.GetPropTable((short)TRACK_TYPE.ROUNDEL) == 1)
                {
                    return carNo;
                }
                else if (type == 3 && carInfo.GetPropTable((short)TRACK_TYPE.SPECIAL) == 1)
                {
                    return carNo;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Builds the challenge list from every car in dataMan.allCarList. A car passes when it is
    /// held, its grade appears in filterList and equals maxGrade, and it supports at least one spec
    /// type. The result is ordered by AllCarSortList.
    /// </summary>
    public List<short> GetChallengeAllCarList(List<int> filterList, List<int> specList, int maxGrade)
    {
        List<short> list = new List<short>();
        foreach (short carNo in dataMan.allCarList)
        {
            short originalCarNo = carNo;
            // A number the player does not hold is replaced by number + 1 when that is held, so a
            // missing 3211 is represented by a held 3212.
            if (!dataMan.playerCarDictionary.ContainsKey(carNo))
            {
                if (dataMan.playerCarDictionary.ContainsKey((short)(carNo + 1)))
                {
                    originalCarNo = (short)(carNo + 1);
                }
            }

            if (dataMan.playerCarDictionary.ContainsKey(originalCarNo))
            {
                int grade = GetCarGrade(originalCarNo);
                // An empty filterList ends the whole search at the first held car and returns the
                // list gathered so far, which is still empty at that point.
                if (filterList.Count == 0)
                {
                    return list;
                }
                foreach (int num in filterList)
                {
                    if (num == grade)
                    {
                        // Only cars of exactly maxGrade stay, so filterList can at most confirm
                        // that one grade.
                        if (maxGrade != grade)
                        {
                            continue;
                        }

                        game_car_info carInfo = this.GetGameCarInfo(originalCarNo);
                        // Spec numbering here is 1 DIRT, 2 ROUNDEL, 3 LAND, 4 SPECIAL, unlike the
                        // 0-based order of GetCarTypeList. The break stops after the first
                        // matching spec, so each filterList entry adds a car at most once; a grade
                        // listed twice in filterList adds it twice.
                        foreach (int type in specList)
                        {
                            if (type == 1)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.DIRT) == 1)
                                {
                                    list.Add(originalCarNo);
                                    break;
                                }
                            }
                            else if (type == 2)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.ROUNDEL) == 1)
                                {
                                    list.Add(originalCarNo);
                                    break;
                                }
                            }
                            else if (type == 3)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.LAND) == 1)
                                {
                                    list.Add(originalCarNo);
                                    break;
                                }
                            }
                            else if (type == 4)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.SPECIAL) == 1)
                                {
                                    list.Add(originalCarNo);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        return AllCarSortList(list);
    }

    /// <summary>
    /// Both rent-car fields are filled together by RequestRentCarList and stay null before its
    /// first success; mRentCarUserList holds the keys of mRentCarTableDic.
    /// </summary>
    private List<long> mRentCarUserList;
    private Dictionary<long, player_clan_rent_car_info> mRentCarTableDic;
    /// <summary>
    /// Filters the loaded rent cars by grade and by spec (1 DIRT, 2 ROUNDEL, 3 LAND, 4 SPECIAL)
    /// into a new dictionary keyed by user number. Entries are added with Add, so a grade listed
    /// twice in filterList makes the second addition throw ArgumentException. mRentCarUserList must
    /// already be loaded.
    /// </summary>
    public Dictionary<long, player_clan_rent_car_info> GetRentCarDictionary(List<int> filterList, List<int> specList)
    {
        Dictionary<long, player_clan_rent_car_info> targetRentCarDic = new Dictionary<long, player_clan_rent_car_info>();

        foreach (long userNo in mRentCarUserList)
        {
            player_clan_rent_car_info info = GetRentCarInfo(userNo);
            int rentCarNo = info.GetPropTable((short)CLAN_RENT_CAR_INFO.CAR_NO);
            int grade = GetCarGrade((short)rentCarNo);
            // An empty filterList returns the empty result as soon as the first user is reached.
            if (filterList.Count == 0)
            {
                return targetRentCarDic;
            }
            foreach (int num in filterList)
            {
                if (num == grade)
                {
                    game_car_info carInfo = this.GetGameCarInfo((short)rentCarNo);
                    foreach (int type in specList)
                    {
                        if (type == 1)
                        {
                            if (carInfo.GetPropTable((short)TRACK_TYPE.DIRT) == 1)
                            {
                                targetRentCarDic.Add(userNo, info);
                                break;
                            }
                        }
                        else if (type == 2)
                        {
                            if (carInfo.GetPropTable((short)TRACK_TYPE.ROUNDEL) == 1)
                            {
                                targetRentCarDic.Add(userNo, info);
                                break;
                            }
                        }
                        else if (type == 3)
                        {
                            if (carInfo.GetPropTable((short)TRACK_TYPE.LAND) == 1)
                            {
                                targetRentCarDic.Add(userNo, info);
                                break;
                            }
                        }
                        else if (type == 4)
                        {
                            if (carInfo.GetPropTable((short)TRACK_TYPE.SPECIAL) == 1)
                            {
                                targetRentCarDic.Add(userNo, info);
                                break;
                            }
                        }
                    }
                }
            }
        }
        return targetRentCarDic;
    }

    /// <summary>
    /// Checks one loaded rent car against track types numbered like GetCarTypeList (0 DIRT, 1 LAND,
    /// 2 ROUNDEL, 3 SPECIAL). It returns false when nothing matches or the list is empty. The user
    /// number must be in the loaded rent table, because the info is dereferenced without a null
    /// check.
    /// </summary>
    public bool IsMatchingRentCar(long userNo, List<int> trackTypeList)
    {
        player_clan_rent_car_info info = GetRentCarInfo(userNo);
        int rentCarNo = info.GetPropTable((short)CLAN_RENT_CAR_INFO.CAR_NO);
        game_car_info carInfo = this.GetGameCarInfo((short)rentCarNo);

        foreach (int type in trackTypeList)
        {
            if (type == 0)
            {
                if (carInfo.GetPropTable((short)TRACK_TYPE.DIRT) == 1)
                {
                    return true;
                }
            }
            else if (type == 1)
            {
                if (carInfo.GetPropTable((short)TRACK_TYPE.LAND) == 1)
                {
                    return true;
                }
            }
            else if (type == 2)
            {
                if (carInfo.GetPropTable((short)TRACK_TYPE.ROUNDEL) == 1)
                {
                    return true;
                }
            }
            else if (type == 3)
            {
                if (carInfo.GetPropTable((short)TRACK_TYPE.SPECIAL) == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Uses the same walk as GetChallengeAllCarList without the maxGrade restriction. Every held
    /// car, or its number + 1 substitute, whose grade is in filterList and which supports a spec
    /// type is collected, then ordered by AllCarSortList.
    /// </summary>
    public List<short> GetEnableCarList(List<int> filterList, List<int> specList)
    {
        List<short> list = new List<short>();
        foreach (short carNo in dataMan.allCarList)
        {
            short originalCarNo = carNo;
            if (!dataMan.playerCarDictionary.ContainsKey(carNo))
            {
                if (dataMan.playerCarDictionary.ContainsKey((short)(carNo + 1)))
                {
                    originalCarNo = (short)(carNo + 1);
                }
            }

            if (dataMan.playerCarDictionary.ContainsKey(originalCarNo))
            {
                int grade = GetCarGrade(originalCarNo);
                if (filterList.Count == 0)
                {
                    return list;
                }
                foreach (int num in filterList)
                {
                    if (num == grade)
                    {
                        game_car_info carInfo = this.GetGameCarInfo(originalCarNo);
                        foreach (int type in specList)
                        {
                            if (type == 1)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.DIRT) == 1)
                                {
                                    list.Add(originalCarNo);
                                    break;
                                }
                            }
                            else if (type == 2)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.ROUNDEL) == 1)
                                {
                                    list.Add(originalCarNo);
                                    break;
                                }
                            }
                            else if (type == 3)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.LAND) == 1)
                                {
                                    list.Add(originalCarNo);
                                    break;
                                }
                            }
                            else if (type == 4)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.SPECIAL) == 1)
                                {
                                    list.Add(originalCarNo);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        return AllCarSortList(list);
    }

    /// <summary>
    /// Insertion sort into a new list: higher grade first and, within a grade, higher engine level
    /// first. Each car goes before the first entry of lower grade, or of equal grade and lower
    /// level; otherwise it is appended, so ties keep input order. Example: given [grade 3 level 5,
    /// grade 2 level 9], a grade 2 level 10 car passes the grade 3 entry and lands before the level
    /// 9 one.
    /// </summary>
    public List<short> AllCarSortList(List<short> list)
    {
        List<short> sort = new List<short>();
        foreach (short carNo in list)
        {
            if (sort.Count == 0)
            {
                sort.Add(carNo);
            }
            else
            {
                bool isInsert = false;
                int grade = GetCarGrade(carNo);
                for (int i = 0; i < sort.Count; ++i)
                {
                    int curGrade = GetCarGrade(sort[i]);
                    if (curGrade < grade)
                    {
                        sort.Insert(i, carNo);
                        isInsert = true;
                        break;
                    }
                    else if (curGrade == grade)
                    {
                        // curLevel is the incoming car's level and level is the existing entry's,
                        // so the newcomer moves ahead only when its level is strictly higher.
                        int curLevel = GetCarLevel(carNo);
                        int level = GetCarLevel(sort[i]);
                        if (level < curLevel)
                        {
                            sort.Insert(i, carNo);
                            isInsert = true;
                            break;
                        }
                    }
                }

                if (!isInsert)
                {
                    sort.Add(carNo);
                }
            }
        }

        return sort;
    }

    /// <summary>
    /// Collects card numbers of one grade for compounding. The listed EXP items are skipped, and so
    /// are cards whose last digit is SUFFIX_TYPE.JOKER or UNIQUE. Card counts are not checked, so
    /// held entries with count 0 are still returned.
    /// </summary>
    public List<short> GetCompoundCardList(int grade)
    {
        List<short> list = new List<short>();
        foreach (KeyValuePair<short, player_card_info> pair in dataMan.playerCardDictionary)
        {
            if (pair.Key != (short)ITEM_NO.EXP_100 && pair.Key != (short)ITEM_NO.EXP_1000 && pair.Key != (short)ITEM_NO.EXP_5000 && pair.Key != (short)ITEM_NO.EXP_500 && pair.Key != (short)ITEM_NO.EXP_100)
            {
                int findGrade = pair.Key / 1000;
                int lastNo = pair.Key % 10;
                if (findGrade == grade && lastNo != (int)SUFFIX_TYPE.JOKER && lastNo != (int)SUFFIX_TYPE.UNIQUE)
                {
                    list.Add(pair.Key);
                }
            }
        }
        // Sorts ascending by card number, so the order does not depend on the dictionary's
        // enumeration order.
        list.Sort(
            delegate (short i1, short i2)
            {
                return i1.CompareTo(i2);
            });
        return list;
    }

    /// <summary>
    /// Builds the garage card list in three blocks. First comes the EXP_100 card when its count is
    /// above 0. Next come UNIQUE-suffix cards with a count above 0, ascending and unfiltered. Last
    /// come other non-joker cards whose grade is in filterList and whose car supports a spec type
    /// (1 DIRT, 2 ROUNDEL, 3 LAND, 4 SPECIAL), also ascending and without a count check.
    /// </summary>
    public List<short> GetPlayerCardList(List<int> filterList, List<int> specList)
    {
        List<short> allList = new List<short>();
        List<short> list = new List<short>();
        List<short> jokerList = new List<short>();
        foreach (KeyValuePair<short, player_card_info> pair in dataMan.playerCardDictionary)
        {
            // The EXP_100 card is collected into jokerList, which is placed at the front of the
            // result.
            if (pair.Key == (short)ITEM_NO.EXP_100)
            {
                player_card_info info = GetPlayerCardInfo(pair.Key);
                if (info.GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT) > 0)
                {
                    jokerList.Add(pair.Key);
                }
            }

            int lastNo = pair.Key % 10;
            // UNIQUE cards bypass the grade and spec filters entirely; only their count decides
            // whether they are listed.
            if (lastNo != (int)SUFFIX_TYPE.JOKER && lastNo == (int)SUFFIX_TYPE.UNIQUE && pair.Key != (short)ITEM_NO.EXP_100)
            {
                player_card_info info = GetPlayerCardInfo(pair.Key);
                if (info.GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT) > 0)
                {
                    allList.Add(pair.Key);
                }
            }
            else if (lastNo != (int)SUFFIX_TYPE.JOKER && lastNo != (int)SUFFIX_TYPE.UNIQUE)
            {
                int findGrade = pair.Key / 1000;
                foreach (int num in filterList)
                {
                    if (num == findGrade)
                    {
                        // The card number itself is looked up in carTableDic, and its info is
                        // dereferenced directly.
                        game_car_info carInfo = this.GetGameCarInfo(pair.Key);
                        foreach (int type in specList)
                        {
                            if (type == 1)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.DIRT) == 1)
                                {
                                    list.Add(pair.Key);
                                    break;
                                }
                            }
                            else if (type == 2)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.ROUNDEL) == 1)
                                {
                                    list.Add(pair.Key);
                                    break;
                                }
                            }
                            else if (type == 3)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.LAND) == 1)
                                {
                                    list.Add(pair.Key);
                                    break;
                                }
                            }
                            else if (type == 4)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.SPECIAL) == 1)
                                {
                                    list.Add(pair.Key);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        allList.Sort(
            delegate (short i1, short i2)
            {
                return i1.CompareTo(i2);
            });

        list.Sort(
            delegate (short i1, short i2)
            {
                return i1.CompareTo(i2);
            });

        // The filtered cards follow the unique ones, and each block keeps its own ascending order.
        allList.AddRange(list);

        // When the EXP_100 card was found, it comes before both other blocks.
        if (jokerList.Count > 0)
        {
            jokerList.AddRange(allList);
            return jokerList;
        }

        return allList;
    }

    public static bool isCollectionFromGarage = false;
    public static int rentCarLevel = 0;
    /// <summary>
    /// Sends the chosen title car number, stored under CLAN_RENT_CAR_INFO.CAR_NO in the request
    /// object's own request info, and routes the answer to ChangeTitleCarResult.
    /// </summary>
    public void RequestChangeTitleCar(int carNo)
    {
        NetSender<gc_ls_player_title_car_set_req, gc_ls_player_title_car_set_ans> sender = new NetSender<gc_ls_player_title_car_set_req, gc_ls_player_title_car_set_ans>();
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        player_request_info request_info = sender.GetReq().GetRequestInfo();
        sender.GetReq().SetRequestInfo(request_info);

        request_info.SetPropTable((short)CLAN_RENT_CAR_INFO.CAR_NO, carNo);
        sender.Send(
            delegate (gc_ls_player_title_car_set_ans answer)
            {
                ChangeTitleCarResult(answer);
            });
    }

    /// <summary>
    /// On result 1, each entry of the answer info's property table is written to dataMan.titleCarNo
    /// in turn, and changeTitleCarSuccess fires once per entry, so the last value enumerated is the
    /// one that stays. Any other result goes to errorResult.
    /// </summary>
    private void ChangeTitleCarResult(gc_ls_player_title_car_set_ans ans)
    {
        int success = ans.GetResult();
        if (success == 1) // Success
        {
            Dictionary<short, int> title_car_map = new Dictionary<short, int>(ans.GetAnswerInfo().GetPropTable());
            foreach (KeyValuePair<short, int> pair in title_car_map)
            {
                dataMan.titleCarNo = pair.Value;
                this.changeTitleCarSuccess();
            }
        }
        else
        {
            this.errorResult(success);
        }
    }

    /// <summary>
    /// Holds the car being broken between StartBreakCar and its answer. A second StartBreakCar
    /// before the first answer arrives overwrites it; the handler resets it to 0 after removing the
    /// car.
    /// </summary>
    private short breakTargetCarNo;
    /// <summary>
    /// Asks the server to split an owned car into cards; BreakCarResultHandler processes the
    /// answer.
    /// </summary>
    public void StartBreakCar(short carNo)
    {
        breakTargetCarNo = carNo;
        player_request_info request = new player_request_info();
        request.SetPropTable((short)PLAYER_REQUEST_INFO.REQUEST_CAR_INFO.CAR_NO, (int)carNo);
        NetSender<gc_ls_player_car_split_req, gc_ls_player_car_split_ans> sender = new NetSender<gc_ls_player_car_split_req, gc_ls_player_car_split_ans>();
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.GetReq().SetRequestInfo(request);

        sender.Send(
            delegate (gc_ls_player_car_split_ans answer) {
                this.BreakCarResultHandler(answer);
            });
    }

    /// <summary>
    /// On success, removes the broken car locally, refreshes level and money, and works out the
    /// per-card changes before replacing the card data.
    /// </summary>
    public void BreakCarResultHandler(gc_ls_player_car_split_ans ans)
    {
        int success = ans.GetResult();
        if (success == 1)
        {
            // A positive achievement index in the answer is forwarded to GoogleAchieveManager. The
            // over-limit, compound and tuning handlers do the same.
            int idx = ans.GetAnswerInfo().GetPropTable((short)PLAYER_ANSWER_INFO.REWARD_ACHIEVIMENT_IDX);
            if (idx > 0)
            {
                GoogleAchieveManager.SendAchievement(idx);
            }
            // 차량 있으면 삭제
            if (dataMan.playerCarDictionary.ContainsKey(breakTargetCarNo))
            {
                dataMan.playerCarDictionary.Remove(breakTargetCarNo);
                breakTargetCarNo = 0;
            }
            // 파트 분해 결과 처리
            dataMan.UpdatePlayerLevelInfo(ans.GetLevelInfo().GetPropTable());
            dataMan.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
            // 카드 재료에 사용될지에 대한 정보를 가져오기 위해서 갱신하기 전에
            // answer의 카드목록과 Player의 카드목록을 비교해서 다른 것을 count 해서

            Dictionary<short, int> cardDic = new Dictionary<short, int>();
            // Compares the answer's counts with the counts still held locally. A held card going
            // from 3 to 5 is reported as 2, and a drop is reported as a negative number. A card
            // whose count did not change is left out, and a card not held before is reported with
            // its full count when nonzero. This must run before UpdatePlayerCardInfoDic, which
            // would make both sides equal.
            Dictionary<short, player_card_info> answerCardDic = new Dictionary<short, player_card_info>(ans.GetCardTableInfo().GetCardTable());
            foreach (KeyValuePair<short, player_card_info> pair in answerCardDic)
            {
                if (dataMan.playerCardDictionary.ContainsKey(pair.Key))
                {
                    int diff = pair.Value.GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT) - dataMan.playerCardDictionary[pair.Key].GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT);
                    if (diff != 0)
                    {
                        cardDic.Add(pair.Key, diff);
                    }
                }
                // 이름조차 없는 경우는 불리하게 나온 경우도 아니어서 그대로 이펙트로 던져준다.
                else
                {
                    int cardCount = pair.Value.GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT);
                    if (cardCount != 0)
                    {
                        cardDic.Add(pair.Key, cardCount);
                    }
                }
            }

            // The card table is merged here without clearing it first, unlike the over-limit,
            // compound, tuning, build and sell handlers.
            dataMan.UpdatePlayerCardInfoDic(ans.GetCardTableInfo().GetCardTable());

            breakResultSuccess(cardDic);
        }
        else
        {
            errorResult(success);
        }
    }

    /// <summary>
    /// Carries the isUniqueCard argument from StartOverLimiteCar to overLimitResultSuccess; a
    /// second call before the answer arrives overwrites it.
    /// </summary>
    private bool mIsUniqueCard;
    /// <summary>
    /// Sends an over-limit request with the cost, stored under PLAYER_ANSWER_INFO.COST, and the
    /// card to consume. That card is the joker of the car's grade when isJokerCard is set, which
    /// takes precedence over isUniqueCard. Otherwise it is the suffix-2 card, or failing that the
    /// suffix-1 card.
    /// </summary>
    public void StartOverLimiteCar(short carNo, int cost, bool isJokerCard, bool isUniqueCard)
    {
        mIsUniqueCard = isUniqueCard;
        // 조각 통합 요청
        int grade = GetCarGrade(carNo);
        player_request_info request = new player_request_info();
        request.SetPropTable((short)PLAYER_ANSWER_INFO.COST, cost);
        request.SetPropTable((short)PLAYER_REQUEST_INFO.REQUEST_CAR_INFO.CAR_NO, (int)carNo);

        if (isJokerCard)
        {
            // Car 3211 has grade 3, so the first held suffix-9 card of grade 3 is sent; with none
            // held, GetJokerCardNo's -1 is sent.
            short jokerNo = GetJokerCardNo(grade);
            request.SetPropTable((short)PLAYER_REQUEST_INFO.REQUEST_CARD_NO, (int)jokerNo);
        }
        else if (isUniqueCard)
        {
            // For car 3211, isUniqueCard sends card 3212; with neither flag set, card 3211 is
            // sent.
            short partNo = (short)(((int)(carNo / 10)) * 10 + 2);
            request.SetPropTable((short)PLAYER_REQUEST_INFO.REQUEST_CARD_NO, (int)partNo);
        }
        else
        {
            short partNo = (short)(((int)(carNo / 10)) * 10 + 1);
            request.SetPropTable((short)PLAYER_REQUEST_INFO.REQUEST_CARD_NO, (int)partNo);
        }

        NetSender<gc_ls_player_car_limit_req, gc_ls_player_car_limit_ans> sender = new NetSender<gc_ls_player_car_limit_req, gc_ls_player_car_limit_ans>();
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.GetReq().SetRequestInfo(request);

        sender.Send(
            delegate (gc_ls_player_car_limit_ans answer) {
                this.OverLimitCarResultHandler(answer);
            });
    }

    /// <summary>
    /// On success, both the car and card dictionaries are cleared and rebuilt from the answer, so
    /// anything the answer leaves out disappears locally. overLimitResultSuccess then reports the
    /// remembered unique flag.
    /// </summary>
    public void OverLimitCarResultHandler(gc_ls_player_car_limit_ans ans)
    {
        int success = ans.GetResult();
        if (success == 1) // Success
        {
            int idx = ans.GetAnswerInfo().GetPropTable((short)PLAYER_ANSWER_INFO.REWARD_ACHIEVIMENT_IDX);
            if (idx > 0)
            {
                GoogleAchieveManager.SendAchievement(idx);
            }
            dataMan.UpdatePlayerLevelInfo(ans.GetLevelInfo().GetPropTable());
            dataMan.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());

            dataMan.playerCarDictionary.Clear();
            dataMan.UpdatePlayerCarInfoDic(ans.GetCarTableInfo().GetCarTable());

            dataMan.playerCardDictionary.Clear();
            dataMan.UpdatePlayerCardInfoDic(ans.GetCardTableInfo().GetCardTable());

            overLimitResultSuccess(mIsUniqueCard);
        }
        else
        {
            errorResult(success);
        }
    }



    public int mCollectionCarFromGacha = 0;


    /// <summary>
    /// cardDic maps card number to the count to use. Each entry is sent as a new player_card_info
    /// built from the player's card record, with CARD_CNT set to that count. totalCost goes under
    /// PLAYER_ANSWER_INFO.COST.
    /// </summary>
    public void RequestCompound(Dictionary<int, int> cardDic, int totalCost)
    {
        player_request_info request = new player_request_info();
        request.SetPropTable((short)PLAYER_ANSWER_INFO.COST, totalCost);

        player_card_table_info rawTableInfo = new player_card_table_info();
        foreach (KeyValuePair<int, int> pair in cardDic)
        {
            player_card_info orgInfo = GetPlayerCardInfo((short)pair.Key);
            player_card_info info = new player_card_info(orgInfo);
            info.SetPropTable((short)PLAYER_CARD_INFO.CARD_CNT, pair.Value);
            rawTableInfo.SetCardTable((short)pair.Key, info);
        }

        NetSender<gc_ls_player_card_compound_req, gc_ls_player_card_compound_ans> sender = new NetSender<gc_ls_player_card_compound_req, gc_ls_player_card_compound_ans>();
        sender.GetReq().SetRequestInfo(request);
        sender.GetReq().SetRawCardTableInfo(rawTableInfo);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());

        sender.Send(
            delegate (gc_ls_player_card_compound_ans answer) {
                this.CompoundResultHandler(answer);
            });
    }

    /// <summary>
    /// Reads the resulting card number, refreshes level and money, replaces the card table as a
    /// whole, then passes the number to compoundResultSuccess.
    /// </summary>
    public void CompoundResultHandler(gc_ls_player_card_compound_ans ans)
    {
        int success = ans.GetResult();
        if (success == 1) // Success
        {
            int idx = ans.GetAnswerInfo().GetPropTable((short)PLAYER_ANSWER_INFO.REWARD_ACHIEVIMENT_IDX);
            if (idx > 0)
            {
                GoogleAchieveManager.SendAchievement(idx);
            }
            // The card number comes from the answer info, not from the card table, so it is
            // available even though the table is rebuilt afterwards.
            short cardNo = (short)ans.GetAnswerInfo().GetPropTable((short)PLAYER_CARD_INFO.CARD_NO);

            dataMan.UpdatePlayerLevelInfo(ans.GetLevelInfo().GetPropTable());
            dataMan.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());

            dataMan.playerCardDictionary.Clear();
            dataMan.UpdatePlayerCardInfoDic(ans.GetCardTableInfo().GetCardTable());
            compoundResultSuccess(cardNo);
        }
        else
        {
            errorResult(success);
        }
    }

    /// <summary>
    /// Builds the raw card table the same way as RequestCompound and adds the target car number;
    /// cardSlotDic maps card number to count.
    /// </summary>
    public void RequestTuning(short targetCarNo, Dictionary<int, int> cardSlotDic, int totalCost)
    {
        player_request_info request = new player_request_info();
        request.SetPropTable((short)PLAYER_ANSWER_INFO.COST, totalCost);
        request.SetPropTable((short)PLAYER_REQUEST_INFO.REQUEST_CAR_INFO.CAR_NO, (int)targetCarNo);

        player_card_table_info rawTableInfo = new player_card_table_info();
        foreach (KeyValuePair<int, int> pair in cardSlotDic)
        {

            player_card_info orgInfo = GetPlayerCardInfo((short)pair.Key);
            player_card_info info = new player_card_info(orgInfo);
            info.SetPropTable((short)PLAYER_CARD_INFO.CARD_CNT, pair.Value);
            rawTableInfo.SetCardTable((short)pair.Key, info);
        }

        NetSender<gc_ls_player_car_tune_req, gc_ls_player_car_tune_ans> sender = new NetSender<gc_ls_player_car_tune_req, gc_ls_player_car_tune_ans>();
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.GetReq().SetRequestInfo(request);
        sender.GetReq().SetRawCardTableInfo(rawTableInfo);

        sender.Send(
            delegate (gc_ls_player_car_tune_ans answer) {
                this.TuningResultHandler(answer);
            });
    }

    public static bool isStartTuningTutorial = false;
    /// <summary>
    /// Also copies the answer's TUTORIAL value into DataManager.tutorial. Cars are merged with
    /// UpdatePlayerCarInfoDic without clearing, while cards are cleared first and then rebuilt.
    /// </summary>
    public void TuningResultHandler(gc_ls_player_car_tune_ans ans)
    {
        int success = ans.GetResult();
        if (success == 1) // Success
        {
            int idx = ans.GetAnswerInfo().GetPropTable((short)PLAYER_ANSWER_INFO.REWARD_ACHIEVIMENT_IDX);
            if (idx > 0)
            {
                GoogleAchieveManager.SendAchievement(idx);
            }

            DataManager.instance.tutorial = ans.GetAnswerInfo().GetPropTable((short)PLAYER_TUTORIAL_INFO.TUTORIAL);

            dataMan.UpdatePlayerLevelInfo(ans.GetLevelInfo().GetPropTable());
            dataMan.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());

            dataMan.UpdatePlayerCarInfoDic(ans.GetCarTableInfo().GetCarTable());

            dataMan.playerCardDictionary.Clear();
            dataMan.UpdatePlayerCardInfoDic(ans.GetCardTableInfo().GetCardTable());

            tuningResultSuccess();
        }
        else
        {
            errorResult(success);
        }
    }

    /// <summary>
    /// Sends only the card number to build from; CarBuildResult applies the answer.
    /// </summary>
    public void RequestBuildCard(int cardNo)
    {
        player_request_info request = new player_request_info();

        NetSender<gc_ls_player_car_make_req, gc_ls_player_car_make_ans> sender = new NetSender<gc_ls_player_car_make_req, gc_ls_player_car_make_ans>();
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());

        request.SetPropTable((short)PLAYER_REQUEST_INFO.REQUEST_CARD_NO, cardNo);
        sender.GetReq().SetRequestInfo(request);


        sender.Send(
            delegate (gc_ls_player_car_make_ans answer) {
                this.CarBuildResult(answer);
            });
    }

    /// <summary>
    /// On success, refreshes level and money, merges the returned cars without clearing, and
    /// rebuilds the card table from scratch before buildCardSuccess fires.
    /// </summary>
    public void CarBuildResult(gc_ls_player_car_make_ans ans)
    {
        int success = ans.GetResult();

        if (success == 1)
        {
            dataMan.UpdatePlayerLevelInfo(ans.GetLevelInfo().GetPropTable());
            dataMan.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
            // 차량과 카드 목록들의 갱신이 필요하다! 차량 목록은 갱신하고 카드 목록은 필요하다면 갱신 안하고 가공으로..
            // 근데 그냥 합성도 갱신하고 그러는 추세이니 갱신하자
            foreach (KeyValuePair<short, player_car_info> pair in ans.GetCarTableInfo().GetCarTable())
            {
            }

            dataMan.UpdatePlayerCarInfoDic(ans.GetCarTableInfo().GetCarTable());

            dataMan.playerCardDictionary.Clear();
            dataMan.UpdatePlayerCardInfoDic(ans.GetCardTableInfo().GetCardTable());
            buildCardSuccess();
        }
        else
        {
            errorResult(success);
        }
    }

    /// <summary>
    /// The gas cost depends only on grade: car 3211 reads gasolineTableInfo[3]. A grade missing
    /// from the table throws KeyNotFoundException.
    /// </summary>
    public int GetExpectConsumeGas(short carNo)
    {
        int grade = GetCarGrade(carNo);
        int gas = dataMan.gasolineTableInfo[(short)grade].GetPropTable((short)game_gasoline_table_info.GASOLINE_COST);
        return gas;
    }

    /// <summary>
    /// dic maps card number to the count to sell and is sent as the same kind of raw card table as
    /// in compound and tuning. The cost goes under PLAYER_REQUEST_INFO.COST.
    /// </summary>
    public void RequestSellCard(int cost, Dictionary<int, int> dic)
    {
        player_request_info request = new player_request_info();
        NetSender<gc_ls_player_card_sell_req, gc_ls_player_card_sell_ans> sender = new NetSender<gc_ls_player_card_sell_req, gc_ls_player_card_sell_ans>();
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());


        request.SetPropTable((short)PLAYER_REQUEST_INFO.COST, cost);
        sender.GetReq().SetRequestInfo(request);

        // 보유 카드 테이블을 만들어준다.
        player_card_table_info rawTableInfo = new player_card_table_info();
        foreach (KeyValuePair<int, int> pair in dic)
        {
            player_card_info orgInfo = GetPlayerCardInfo((short)pair.Key);
            player_card_info info = new player_card_info(orgInfo);
            info.SetPropTable((short)PLAYER_CARD_INFO.CARD_CNT, pair.Value);
            rawTableInfo.SetCardTable((short)pair.Key, info);
        }

        sender.GetReq().SetRawCardTableInfo(rawTableInfo);


        sender.Send(
            delegate (gc_ls_player_card_sell_ans answer) {
                this.SellCardResultHandler(answer);
            });
    }

    /// <summary>
    /// On success, refreshes level and money, then clears and rebuilds the card table before
    /// sellCardSuccess fires.
    /// </summary>
    public void SellCardResultHandler(gc_ls_player_card_sell_ans ans)
    {
        int success = ans.GetResult();
        if (success == 1) // Success
        {
            dataMan.UpdatePlayerLevelInfo(ans.GetLevelInfo().GetPropTable());
            dataMan.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
            dataMan.playerCardDictionary.Clear();
            dataMan.UpdatePlayerCardInfoDic(ans.GetCardTableInfo().GetCardTable());

            sellCardSuccess();
        }
        else
        {
            errorResult(success);
        }
    }

    /// <summary>
    /// Loads the clan rent cars that GetRentCarInfo, GetRentCarDictionary and IsMatchingRentCar
    /// read. On success, both rent fields are discarded and rebuilt from the answer, with the user
    /// list in the table's enumeration order, and OnComplete receives the answer's FACTOR and
    /// RENT_CAR_LVL. On failure, errorResult fires, OnComplete is not called, and the earlier rent
    /// data stays in place.
    /// </summary>
    public void RequestRentCarList(Action<int, int> OnComplete)
    {
        player_request_info request = new player_request_info();

        NetSender<gc_ls_player_rent_car_table_req, gc_ls_player_rent_car_table_ans> sender = new NetSender<gc_ls_player_rent_car_table_req, gc_ls_player_rent_car_table_ans>();
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.GetReq().SetRequestInfo(request);
        sender.Send(
            delegate (gc_ls_player_rent_car_table_ans ans) {
                int success = ans.GetResult();
                if (success == 1)
                {
                    int factor = ans.GetAnswerInfo().GetPropTable((short)PLAYER_ANSWER_INFO.FACTOR);
                    int rentCarLvl = ans.GetAnswerInfo().GetPropTable((short)PLAYER_ANSWER_INFO.RENT_CAR_LVL);
                    if (mRentCarUserList != null)
                    {
                        mRentCarUserList.Clear();
                        mRentCarUserList = null;
                    }

                    if (mRentCarTableDic != null)
                    {
                        mRentCarTableDic.Clear();
                        mRentCarTableDic = null;
                    }

                    // The user list is rebuilt from the new table's keys, so the two fields always
                    // describe the same set of users.
                    mRentCarUserList = new List<long>();
                    mRentCarTableDic = new Dictionary<long, player_clan_rent_car_info>(ans.GetCarTableInfo().GetCarTable());
                    foreach (KeyValuePair<long, player_clan_rent_car_info> info in mRentCarTableDic)
                    {
                        mRentCarUserList.Add(info.Key);
                        Dictionary<short, int> debugDic = new Dictionary<short, int>(info.Value.GetPropTable());
                        foreach (KeyValuePair<short, int> pair in debugDic)
                        {

                        }
                    }
                    OnComplete(factor, rentCarLvl);
                }
                else
                {
                    errorResult(success);
                }
            });
    }

    public void RentCarListResultHandler(gc_ls_player_rent_car_table_ans ans)
    {
        // Only the failure path acts here, passing the code to errorResult.
        int success = ans.GetResult();
        if (success == 1) // Success
        {

        }
        else
        {
            errorResult(success);
        }
    }

    /// <summary>
    /// Sends the car number, the cost and tankValue; the handler then refreshes money and merges
    /// the returned cars.
    /// </summary>
    public void RequestChargeGasoline(short carNo, int cost, int tankValue)
    {
        player_request_info request = new player_request_info();
        NetSender<gc_ls_player_car_gasoline_charge_req, gc_ls_player_car_gasoline_charge_ans> sender = new NetSender<gc_ls_player_car_gasoline_charge_req, gc_ls_player_car_gasoline_charge_ans>();
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());

        request.SetPropTable((short)PLAYER_REQUEST_INFO.REQUEST_CAR_INFO.CAR_NO, (int)carNo);
        request.SetPropTable((short)PLAYER_ANSWER_INFO.COST, cost);
        request.SetPropTable((short)PLAYER_CAR_INFO.TANK_VALUE, tankValue);

        sender.GetReq().SetRequestInfo(request);

        sender.Send(
            delegate (gc_ls_player_car_gasoline_charge_ans answer) {
                this.ChargeGasolineResultHandler(answer);
            });
    }

    /// <summary>
    /// Level info is not touched here; only money and the returned cars are refreshed before
    /// chargeGasolineSuccess fires.
    /// </summary>
    public void ChargeGasolineResultHandler(gc_ls_player_car_gasoline_charge_ans ans)
    {
        int success = ans.GetResult();
        if (success == 1)
        {
            dataMan.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
            dataMan.UpdatePlayerCarInfoDic(ans.GetCarTableInfo().GetCarTable());

            chargeGasolineSuccess();
        }
        else
        {
            errorResult(success);
        }
    }


    /// <summary>
    /// Round-trip check: OnComplete runs whenever an answer arrives, whatever its result, and
    /// nothing in DataManager changes.
    /// </summary>
    public void RequestPingTest(Action OnComplete)
    {
        player_request_info request = new player_request_info();
        NetSender<gc_ls_player_ping_test_req, gc_ls_player_ping_test_ans> sender = new NetSender<gc_ls_player_ping_test_req, gc_ls_player_ping_test_ans>();
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());

        sender.GetReq().SetRequestInfo(request);

        sender.Send(
            delegate (gc_ls_player_ping_test_ans ans)
            {
                // 결과 관심없음!
                // OnComplete를 통해 응답이 왔다고 알려 주기 위해서!
                OnComplete.Invoke();
            });
    }

    /// <summary>
    /// Records the tuning tutorial choice as TUTORIAL_EX 1 for cancel or 2 otherwise. On result 1,
    /// the answer's TUTORIAL_EX and cards are merged into DataManager without clearing the card
    /// table. OnComplete receives the result code in every case, so the caller has to check for 1
    /// itself.
    /// </summary>
    public void RequestTutorialTuning(bool isCancel, Action<int> OnComplete)
    {
        player_request_info request = new player_request_info();
        // SET_ONE이 취소 버튼임! 
        if (isCancel)
        {
            request.SetPropTable((short)PLAYER_TUTORIAL_INFO.TUTORIAL_EX, 1);
        }
        else
        {
            request.SetPropTable((short)PLAYER_TUTORIAL_INFO.TUTORIAL_EX, 2);
        }

        NetSender<gc_ls_player_ext_tutorial_set_req, gc_ls_player_ext_tutorial_set_ans> sender = new NetSender<gc_ls_player_ext_tutorial_set_req, gc_ls_player_ext_tutorial_set_ans>();
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());

        sender.GetReq().SetRequestInfo(request);

        sender.Send(
            delegate (gc_ls_player_ext_tutorial_set_ans ans)
            {
                int success = ans.GetResult();
                if (success == 1)
                {
                    dataMan.tutorialEx = ans.GetAnswerInfo().GetPropTable((short)PLAYER_TUTORIAL_INFO.TUTORIAL_EX);
                    dataMan.UpdatePlayerCardInfoDic(ans.GetCardTableInfo().GetCardTable());
                }

                OnComplete.Invoke(success);
            });
    }

    // 도감 리스트를 요청하는 부분
    public void RequestCollectionList(Action<int> OnComplete)
    {
        // On success, mCollectionDic is replaced by the answer's per-brand tables. OnComplete gets
        // the result code either way, and GetCollectionCarList can only be used after a success.
        player_request_info request = new player_request_info();

        NetSender<gc_ls_player_car_collection_req, gc_ls_player_car_collection_ans> sender = new NetSender<gc_ls_player_car_collection_req, gc_ls_player_car_collection_ans>();

        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.GetReq().SetRequestInfo(request);
        sender.Send(
            delegate (gc_ls_player_car_collection_ans ans) {
                int success = ans.GetResult();
                if (success == 1)
                {
                    if (mCollectionDic != null)
                    {
                        mCollectionDic = null;
                    }

                    mCollectionDic = new Dictionary<short, player_car_collection_info>(ans.GetCarBrandCollectionInfo().GetCarBrandTable());
                }
                OnComplete(success);
            });
    }

    /// <summary>
    /// Collection tables keyed by brand category, each mapping car numbers to a stored count; null
    /// until RequestCollectionList succeeds.
    /// </summary>
    private Dictionary<short, player_car_collection_info> mCollectionDic;
    // 서버에서 받은 응답으로 가공작업을 하는 부분
    public Dictionary<short, int> GetCollectionCarList(short category, List<int> filterList, List<int> specList)
    {
        // Builds one brand category's collection view. Only origin numbers (last digit 1) are
        // kept, each valued with its stored count, or with 2 when the suffix-2 number also has a
        // nonzero value. Example: 3211 stored as 1 and 3212 stored as 1 yield 3211 with 2.
        Dictionary<short, int> targetDic = new Dictionary<short, int>();
        // category must be a key of mCollectionDic, or the indexer throws KeyNotFoundException.
        Dictionary<short, int> list = mCollectionDic[category].GetCarTable();
        foreach (KeyValuePair<short, int> pair in list)
        {
            if (pair.Key % 10 == 1)
            {
                int count = pair.Value;
                int grade = GetCarGrade(pair.Key);
                if (list.ContainsKey((short)(pair.Key + 1)))
                {
                    if (list[(short)(pair.Key + 1)] != 0)
                    {
                        count = 2;
                    }
                }

                // An empty filterList returns an empty dictionary at the first origin entry.
                if (filterList.Count == 0)
                {
                    return targetDic;
                }
                foreach (int num in filterList)
                {
                    if (num == grade)
                    {
                        game_car_info carInfo = this.GetGameCarInfo(pair.Key);
                        // Spec numbering is 1 DIRT, 2 ROUNDEL, 3 LAND, 4 SPECIAL, as in the other
                        // filters. Entries are added with Add, so a grade listed twice in
                        // filterList makes the second addition throw ArgumentException.
                        foreach (int type in specList)
                        {
                            if (type == 1)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.DIRT) == 1)
                                {
                                    targetDic.Add(pair.Key, count);
                                    break;
                                }
                            }
                            else if (type == 2)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.ROUNDEL) == 1)
                                {
                                    targetDic.Add(pair.Key, count);
                                    break;
                                }
                            }
                            else if (type == 3)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.LAND) == 1)
                                {
                                    targetDic.Add(pair.Key, count);
                                    break;
                                }
                            }
                            else if (type == 4)
                            {
                                if (carInfo.GetPropTable((short)TRACK_TYPE.SPECIAL) == 1)
                                {
                                    targetDic.Add(pair.Key, count);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        return targetDic;
    }
}
