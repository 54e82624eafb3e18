/// <summary>
/// Engineer table property key, 701, of the half overlimit price.
/// </summary>
public enum CmdPropEngineerTable
{
	HALF_OVERLIMIT_PRICE = 701
}
