/// <summary>
/// Cup info keys; 396 is also ClassInfo.Int_Class_No's value.
/// </summary>
public enum EN_CUP_INFO
{
	Int_Cup_Class_No = 396,
	Int_Cup_No = 531
}
