// Stand-in for the game's servers: the lobby's car collection, from the car table and the player's
// cars and cards.
using tellalix.protocol;

public partial class GameServer
{
    static readonly short[] BrandTabs = { (short)GarageDataManager.Brand.BRAND_CYLARIX, (short)GarageDataManager.Brand.BRAND_KIA, (short)GarageDataManager.Brand.BRAND_CHOROQ };

    /// <summary>
    /// Every car of the car table (numbers ending in 1) under its brand's tab (the hundreds digit:
    /// 1 Cylarix, 2 Kia, 3 Choroq; the tabs GarageDataManager.Brand numbers), counted 1 where the
    /// player has the car or a card of it, else 0.
    /// </summary>
    gc_ls_player_car_collection_ans Handle(gc_ls_player_car_collection_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_car_collection_ans ans = new gc_ls_player_car_collection_ans();
        for (short brand = 1; brand <= 3; brand++)
        {
            player_car_collection_info cars = new player_car_collection_info();
            foreach (short carNo in GameTables.Cars.GetCarTable().Keys)
            {
                if (carNo % 10 == (int)SUFFIX_TYPE.NORMAL && carNo / 100 % 10 == brand)
                {
                    cars.SetCarTable(carNo, player.Car(carNo) != null || player.CardCount(carNo) > 0 ? 1 : 0);
                }
            }
            ans.GetCarBrandCollectionInfo().SetCarBrandTable(BrandTabs[brand - 1], cars);
        }
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }
}
