namespace PelteRa.NET.Network
{
    public static class Consts
    {
        /// <summary>
        /// First byte of every packet header; ProtocolParser refuses any other. 1, as the TypeInfos
        /// give.
        /// </summary>
        public const byte PROTOCOL_VERSION = 1;
    }
}
