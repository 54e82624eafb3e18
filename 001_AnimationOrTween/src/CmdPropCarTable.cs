/// <summary>
/// Car table property keys for the car's gasoline capacity and gasoline amount.
/// </summary>
public enum CmdPropCarTable
{
	GASOLINE_CAPACITY = 722,
	GASOLINE = 724
}
