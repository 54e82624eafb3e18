/// <summary>
/// A result code enum that holds only SUCCESS, numbered 1.
/// </summary>
public enum ProtocolResult
{
	SUCCESS = 1
}
