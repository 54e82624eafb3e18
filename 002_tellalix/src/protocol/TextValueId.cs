namespace PTree
{
    /// <summary>
    /// Keys of the text tables of the auth requests. The platform token is 1, as the lobby
    /// unregister request writes it.
    /// </summary>
    public static class TextValueId
    {
        public const short TI_PLATFORM_TOKEN = 1;
        public const short TI_PLATFORM_UUID = 2;
        public const short TI_DEVICE_MODEL = 3;
        public const short TI_OS_VERSION = 4;
        public const short TI_COUNTRY_CODE = 5;
        public const short TI_PLAYER_NICKNAME = 6;
        public const short TI_APP_CRASH_LOG = 7;
    }
}
