// Stand-in for the game's servers: the gem shop's products, one for each store code, each giving
// the gems its code names (gem_30: 30 gems).
using tellalix.protocol;

public static partial class GameTables
{
    public static readonly game_shop_product_table_info GemProducts = MakeGemProducts();

    static game_shop_product_table_info MakeGemProducts()
    {
        game_shop_product_table_info table = new game_shop_product_table_info();
        for (int i = 0; i < StoreCodes.Length; i++)
        {
            game_shop_product_info product = GameServer.Props(new game_shop_product_info(),
                (int)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_SHOP_REQ_PRODUCT_NO, i + 1,
                (int)ItemId.GEM, int.Parse(StoreCodes[i].Substring("gem_".Length)));
            product.SetTextTable((short)MT17DataTypes.TEXT_TABLE_TYPE_ENUM.TEXT_SHOP_REQ_ITUNES_NO, StoreCodes[i]);
            table.SetInfoTable((short)(i + 1), product);
        }
        return table;
    }
}
