namespace PelteRa.NET.Wave
{
    /// <summary>
    /// Kind of a protocol object, given as the protocol_version of a TypeInfo; NATIVE is the 1 that
    /// the other TypeInfos write as a number.
    /// </summary>
    public enum ObjectType
    {
        NATIVE = 1,
    }
}
