namespace revolt.common.net
{
    /// <summary>
    /// Keys of the lobby login and unregister request props.
    /// </summary>
    public enum RequestPropKey
    {
        kRequestPropKeyAccessToken = 1,
        kRequestPropKeySessionId = 2,
        kRequestPropKeyLsSessionId = 3,
        kRequestPropKeyFirstLogin = 4,
        kRequestPropKeyCliConstTableVer = 5,
    }
}
