/// <summary>
/// Block or allow flag; a default, zero-initialized value reads as Block.
/// </summary>
public enum EN_CHECK
{
	Block = 0,
	Allow = 1
}
