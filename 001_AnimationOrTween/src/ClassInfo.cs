/// <summary>
/// Keys of the class info table; 396 is also EN_CUP_INFO's class key.
/// </summary>
public enum ClassInfo
{
	Int_Class_No = 396,
	Int_Rank = 434
}
