/*
 * Holds one list entry's class data as plain get and set properties with no checks.
 * CupClassScrollItemManager.SetCupInfo writes the class and cup numbers, cost, chances, close
 * time, car-grade limit, history key and state, and the manager reads them back to choose a
 * layout.
 */
using UnityEngine;

public class CupClassScrollItemTriger : MonoBehaviour
{
    /// <summary>
    /// SetCupInfo uses the state to pick an entry's layout. A zero car-grade limit makes it use the
    /// not-joined layout whatever the state.
    /// </summary>
    public enum classState
    {
        LOCKED,                 // 보상획득
        NOT_JOINED,             // 미참가
        JOINED                  // 참가완료
    }

    private string m_className = null;
    private int m_classNum = 0;
    private int m_cupNum = 0;
    private int m_classCost = 0;
    private int m_classCostType = 0;
    private int m_classChance = 0;
    private int m_classCloseTime = 0;
    /// <summary>
    /// Zero counts as no limit: SetCupInfo then skips track and car-fit icons for a class that is
    /// not joined.
    /// </summary>
    private int m_limitCarGrade = 0;
    private classState m_state;
    /// <summary>
    /// Key into DataManager.instance.historyRankTableDic, used when the class is found in history.
    /// </summary>
    private int m_historyNum;

    public classState state
    {
        get { return m_state; }
        set { m_state = value; }
    }

    public int historyNum
    {
        get { return m_historyNum; }
        set { m_historyNum = value; }
    }
	
    public int classNum
    {
        get { return m_classNum; }
        set { m_classNum = value; }
    }

    public int cupNum
    {
        get { return m_cupNum; }
        set { m_cupNum = value; }
    }

    public string className
    {
        get { return m_className; }
        set { m_className = value; }
    }

    public int classCost
    {
        get { return m_classCost; }
        set { m_classCost = value; }
    }

    public int classCostType
    {
        get { return m_classCostType; }
        set { m_classCostType = value; }
    }

    public int classChance
    {
        get { return m_classChance; }
        set { m_classChance = value; }
    }

    public int classCloseTime
    {
        get { return m_classCloseTime; }
        set { m_classCloseTime = value; }
    }
    
    public int limitCarGrade
    {
        get { return m_limitCarGrade; }
        set { m_limitCarGrade = value; }
    }
    void Start()
	{
	
	}
	
    void Update()
	{
	
	}
}
