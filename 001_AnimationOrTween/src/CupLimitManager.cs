using System.Collections.Generic;
using tellalix.protocol;

/// <summary>
/// Whether the player is over a cup class's limits. A limit of 0 or less means none.
/// </summary>
public class CupLimitManager
{
    private static CupLimitManager m_instance = null;

    public static CupLimitManager instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new CupLimitManager();
            return m_instance;
        }
    }

    /// <summary>
    /// True when the equipped driver's grade (the hundreds digit of the crew number) is above
    /// the limit.
    /// </summary>
    public bool IsOverDriverGrade(int limitGrade)
    {
        int driverNo = DataManager.instance.playerCrewSetInfo.GetPropTable((short)688);
        return limitGrade > 0 && (driverNo % 1000) / 100 > limitGrade;
    }

    /// <summary>
    /// True when the player owns no car of the limit grade or below.
    /// </summary>
    public bool IsOverCarGrade(int limitGrade)
    {
        if (limitGrade <= 0)
            return false;
        foreach (KeyValuePair<short, player_car_info> car in DataManager.instance.playerCarDictionary)
        {
            if (GarageDataManager.GetCarGrade(car.Key) <= limitGrade)
                return false;
        }
        return true;
    }
}
