/// <summary>
/// The switches of the client's content sheet. The real notice board is not in use.
/// </summary>
public class XlsDatas
{
    public class ContentsSheet
    {
        public bool NOTICE_BOARD_REAL = false;
    }

    private static XlsDatas m_instance = null;

    public ContentsSheet Contents = new ContentsSheet();

    public static XlsDatas instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new XlsDatas();
            return m_instance;
        }
    }
}
