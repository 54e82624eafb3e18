/// <summary>
/// The player's cup license. No answer of the server carries a license group, so the player
/// holds none (0).
/// </summary>
public class UserDataManager
{
    private static UserDataManager m_instance = null;

    public static UserDataManager instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new UserDataManager();
            return m_instance;
        }
    }

    public int GetLicenseGroupNo()
    {
        return 0;
    }
}
