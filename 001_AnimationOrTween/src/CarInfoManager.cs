public class CarInfoManager
{
    /// <summary>
    /// The car types a clan mission track asks for: the same numbers as the garage's track type
    /// list, GarageDataManager.GetCarTypeList and GetCarTypeIconSpriteName.
    /// </summary>
    public enum TRACK_TYPE
    {
        TRACK_TYPE_LEFT_RIGHT_HAND = 0,
        TRACK_TYPE_TAKEN_RIGHT_HAND = 1,
        TRACK_TYPE_HAND_EQUIPMENT = 2,
        TRACK_TYPE_TAKEN_LEFT_HAND = 3
    }
}
