/// <summary>
/// The EXP part cards a tuning can use: the same cards as ITEM_NO.EXP_*. EXP_10000 is the EXP the
/// largest one gives.
/// </summary>
public class TuningDataManager
{
    public const int SELECT_EXP_PARTS_CARD_NO_100 = (int)ITEM_NO.EXP_100;
    public const int SELECT_EXP_PARTS_CARD_NO_500 = (int)ITEM_NO.EXP_500;
    public const int SELECT_EXP_PARTS_CARD_NO_1000 = (int)ITEM_NO.EXP_1000;
    public const int SELECT_EXP_PARTS_CARD_NO_5000 = (int)ITEM_NO.EXP_5000;
    public const int SELECT_EXP_PARTS_CARD_NO_10000 = (int)ITEM_NO.EXP_10000;
    public const int EXP_10000 = 10000;
}
