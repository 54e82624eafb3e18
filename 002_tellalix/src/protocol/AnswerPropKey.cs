namespace revolt.common.net
{
    /// <summary>
    /// Keys of the lobby login answer props.
    /// </summary>
    public enum AnswerPropKey
    {
        kAnswerPropKeyLsSessionId = 1,
    }
}
