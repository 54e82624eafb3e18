/// <summary>
/// Car type flags of game_car_info. GetCarTypeList turns them into types 0 to 3 in the order
/// DIRT, LAND, ROUNDEL, SPECIAL, the order GarageScrollList gives keys 472, 474, 473, 475.
/// </summary>
public enum TRACK_TYPE
{
	DIRT = 472,
	ROUNDEL = 473,
	LAND = 474,
	SPECIAL = 475
}
