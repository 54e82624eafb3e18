// Stand-in for the game's servers: the gem shop's products, one for each gem store code, each giving
// the gems its code names (gem_30: 30 gems), and the limited offer, the last store code.
using tellalix.protocol;

public static partial class GameTables
{
    public static readonly game_shop_product_table_info GemProducts = MakeGemProducts();

    static game_shop_product_table_info MakeGemProducts()
    {
        game_shop_product_table_info table = new game_shop_product_table_info();
        for (int i = 0; i < StoreCodes.Length - 1; i++)
        {
            game_shop_product_info product = GameServer.Props(new game_shop_product_info(),
                (int)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_SHOP_REQ_PRODUCT_NO, i + 1,
                (int)ItemId.GEM, int.Parse(StoreCodes[i].Substring("gem_".Length)));
            product.SetTextTable((short)MT17DataTypes.TEXT_TABLE_TYPE_ENUM.TEXT_SHOP_REQ_ITUNES_NO, StoreCodes[i]);
            table.SetInfoTable((short)(i + 1), product);
        }
        return table;
    }

    /// <summary>
    /// The limited offer: the last store product, for 10,000 coins and 5 coupons.
    /// </summary>
    public static game_limited_item_info LimitedOffer()
    {
        game_limited_item_info offer = GameServer.Props(new game_limited_item_info(), (int)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_SHOP_REQ_PRODUCT_NO, StoreCodes.Length);
        offer.SetTextTable((short)MT17DataTypes.TEXT_TABLE_TYPE_ENUM.TEXT_SHOP_REQ_ITUNES_NO, StoreCodes[StoreCodes.Length - 1]);
        offer.GetItemInfo().SetItemTable((short)ItemId.COIN, 10000);
        offer.GetItemInfo().SetItemTable((short)ItemId.EVENT_COUPON, 5);
        return offer;
    }
}
