/// <summary>
/// Addresses on the content server. BASE_URL is its base address: this machine unless set
/// otherwise.
/// </summary>
public class Config
{
    public static string BASE_URL = "http://127.0.0.1";

    /// <summary>
    /// The language files are BASE_URL/language/NAME.xml.
    /// </summary>
    public static string LANGUAGE_URL
    {
        get { return BASE_URL + "/language/"; }
    }
}
