/// <summary>
/// Addresses on the content server. BASE_URL is its base address, read once from the setting
/// CONTENT_SERVER_URL: this machine unless set otherwise.
/// </summary>
public class Config
{
    public static string BASE_URL = System.Environment.GetEnvironmentVariable("CONTENT_SERVER_URL") ?? "http://127.0.0.1";

    /// <summary>
    /// The language files are BASE_URL/language/NAME.xml.
    /// </summary>
    public static string LANGUAGE_URL
    {
        get { return BASE_URL + "/language/"; }
    }

    /// <summary>
    /// The asset bundles and their list (bundle.json) are under BASE_URL/bundle/PLATFORM/.
    /// </summary>
    public static string BUNDLE_URL
    {
        get { return BASE_URL + "/bundle/Android/"; }
    }
}
