// Stand-in for the game's servers: the garage's tables and rules, part of GameTables: card prices,
// the EXP a card gives and the car level of an EXP total, as the client's garage reckons them, and
// the race items the item shop sells.
using System.Collections.Generic;
using tellalix.protocol;

public static partial class GameTables
{
    /// <summary>
    /// The race items (item number % 22600 is the item's place in the shop), their coin prices and
    /// their types (514), as the race reads them: the nitro charger, the nitro tank and the cheer.
    /// </summary>
    public static readonly short[] RaceItems = { 22601, 22602, 22603 };

    /// <summary>
    /// The clan cars a player may rent a day.
    /// </summary>
    public const int RentsPerDay = 3;

    public static game_shop_item_table_info RaceItemShop()
    {
        game_shop_item_table_info table = new game_shop_item_table_info();
        foreach (short itemNo in RaceItems)
        {
            table.SetItemTable(itemNo, GameServer.Props(new game_shop_item_info(),
                (int)ShopItemInfoPropType._CPROP_SHOP_ITEM_PRICE, (itemNo % 22600) * 100, 514, itemNo % 22600));
        }
        return table;
    }

    public static int CardPrice(short cardNo)
    {
        game_card_info card;
        return Cards.GetCardTable(cardNo, out card) ? card.GetPropTable((short)CARD_INFO.PRICE) : 0;
    }

    /// <summary>
    /// A card's tuning EXP is its price; a normal car card (ending in 1) gives twice that.
    /// </summary>
    public static int CardExp(short cardNo)
    {
        return CardPrice(cardNo) * (cardNo % 10 == (int)SUFFIX_TYPE.NORMAL ? 2 : 1);
    }

    /// <summary>
    /// The highest car level whose EXP threshold the total reaches, no higher than the cap.
    /// </summary>
    public static int CarLevel(int totalExp, int cap)
    {
        int level = 1;
        foreach (KeyValuePair<short, game_car_level_info> row in CarLevels.GetLevelTable())
        {
            if (row.Key <= cap && totalExp >= row.Value.GetPropTable((short)CARD_LEVEL_INFO.NEED_EXP) && row.Key > level)
            {
                level = row.Key;
            }
        }
        return level;
    }

    /// <summary>
    /// The car cards (ending in 1) of a grade.
    /// </summary>
    public static List<short> CarCards(int grade)
    {
        List<short> cards = new List<short>();
        foreach (short cardNo in Cards.GetCardTable().Keys)
        {
            if (cardNo % 10 == (int)SUFFIX_TYPE.NORMAL && cardNo / 1000 == grade)
            {
                cards.Add(cardNo);
            }
        }
        return cards;
    }
}
