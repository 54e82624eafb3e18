namespace PTree
{
    /// <summary>
    /// Keys of the auth server's request and answer prop tables (player_request_info,
    /// player_answer_info).
    /// </summary>
    public static class PropValueId
    {
        public const short PI_PLATFORM_NO = 1;
        public const short PI_LANGUAGE_CODE = 2;
        public const short PI_SERVER_LOCALE_CODE = 3;
        public const short PI_IS_NEW_DEVICE = 4;
        public const short PI_SESSION_KEY = 5;
        public const short PI_SESSION_ID = 6;
        public const short PI_AUTH_KEY = 7;
        public const short PI_LOBBY_SERVER_PORT = 8;
    }
}
