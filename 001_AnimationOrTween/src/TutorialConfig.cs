/// <summary>
/// The server's language codes (AuthConnector.languageCode, the server locale code).
/// </summary>
public class TutorialConfig
{
    public enum Language
    {
        ENGLISH = 15301,
        KOREAN = 15302,
        JAPANESE = 15303,
        SIMPLE_CHINESE = 15304,
        FRENCH = 15305,
        GERMAN = 15306,
        ITALIAN = 15307,
        SPANISH = 15308
    }
}
