/*
 * Keeps a lazily created single instance that holds local copies of the player's four equipped
 * crew numbers (driver, mechanic, engineer, manager) and passes DataManager's crew tables through
 * read-only properties. Crew numbers are five-digit codes, and their digits are split
 * arithmetically into rarity, job and grade, which drive the localized labels, texture names,
 * frame colors and team-skill grade. setMyCrewNo loads the local slots from the crew set info.
 * ChangeMyCrewTeam, RequestCrewSell and RequestScoutGacha send requests through NetSender, write
 * the server's answer back into DataManager on success, and then pass the result code to the
 * caller's callback. The gacha request also chooses which returned crew to show and leaves that
 * choice in public fields for the caller to read after the callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using tellalix.protocol;

/// <summary>
/// 1. 서버에서 데이터를 받아오는 순간 전역변수에 적용한다.
/// 2. 애니메이션 등의 시간을 고려하여 시간을 한번 체크한다.
/// 3. 체크된 시간을 이용해 사용자에게 값처럼 보이도록 몇가지 계산을 거쳐 만들어 낸다.
/// 4. 서버와 통신해서 어떠한 커밋이 이루어질때마다 전역변수를 서버값과 동기화 한다.
/// </summary>
public class CrewDataManager
{
    /// <summary>
    /// Job values match the job digit of a crew number (second of five digits), so a decoded digit
    /// can be compared or cast directly; subtracting 1 gives the index into gameCrewOpenLvTable.
    /// </summary>
    public enum CrewJob
    {
        DRIVER = 1,
        MECHANIC = 2,
        ENGINEER = 3,
        MANAGER = 4
    }

    /* 저장해두어야하는 전역변수
     *  크루장착
     */

    static CrewDataManager m_instance = null;
    /// <summary>
    /// Captured once in the constructor, so DataManager.instance must already exist when
    /// CrewDataManager.instance is first read; every property below reads through it at call time.
    /// </summary>
    private DataManager dataMan;
    
    #region CrewDataManager private variable
    /// <summary>
    /// The four equipped crew numbers, with 0 meaning an empty slot; they stay 0 until setMyCrewNo
    /// or ChangeMyCrewTeam writes them.
    /// </summary>
    private int m_myDriveNo = 0;
    private int m_myMechanicNo = 0;
    private int m_myEngineerNo = 0;
    private int m_myManagerNo = 0;
    /// <summary>
    /// Selects which equipped slot changeTargetCrewNo reports; it is set by the UI before a crew
    /// change.
    /// </summary>
    private CrewJob m_changeTargetCrewJob = CrewJob.DRIVER;
    /// <summary>
    /// Only returned by changeTargetCrewNo when changeTargetCrewJob holds a value outside the four
    /// named jobs.
    /// </summary>
    private int m_changeTargetCrewNo = 0; 
    #endregion

    /// <summary>
    /// Per-job lists of short property ids, kept public for other code; the engineer list has five
    /// entries and the others four.
    /// </summary>
    public short[] driverStatPropValue = { 449, 444, 445, 446 };
    public short[] mechanicStatPropValue = { 450, 458, 670, 459 };
    public short[] engineerStatPropValue = { 700, 701, 703, 704, 702 };
    public short[] managerStatPropValue = { 705, 706, 707, 708 };
    //
    // u3d crew gacha
    //
	public short selectedGachaType;
    /// <summary>
    /// Overwritten on each successful gacha with the scout table's _crew_max_get_money_value for
    /// selectedGachaType.
    /// </summary>
    public int maxLevelCoinValue;
	
    /// <summary>
    /// The crew table picked for display from the last successful gacha, either absorbedCrew or
    /// consumerCrew.
    /// </summary>
    public player_crew_table_info gachaCrew;
    public short gachaCrewNo;

    /// <summary>
    /// absorbedCrew holds the answer's absorb table and consumerCrew its received table; their
    /// numbers are the last key found in each, or 0 when only the other table has entries.
    /// </summary>
    public player_crew_table_info absorbedCrew;
    public short absorbedCrewNo;

    public player_crew_table_info consumerCrew;
    public short consumerCrewNo;

    /// <summary>
    /// Pass-through properties with no caching, so they always reflect whatever DataManager holds
    /// at the moment of the read.
    /// </summary>
    public Dictionary<short, player_crew_info> playerCrewInfo
    {
        get { return dataMan.playerCrewInfo; }
    }

    public player_crew_table_info removedCrewInfo
    {
        get { return dataMan.removedCrewInfo; }
    }

    public short removedCrewNo
    {
        get { return dataMan.removedCrewNo; }
    }
    public player_crew_set_info playerCrewSetInfo
    {
        get { return dataMan.playerCrewSetInfo; }
    }
    public Dictionary<short, game_crew_info> gameCrewInfo
    {
        get { return dataMan.gameCrewInfo; }
    }
    public Dictionary<short, game_crew_level_info> gameCrewLevelInfo
    {
        get { return dataMan.gameCrewLevelInfo; }
    }
    public int[] gameCrewOpenLvTable
    {
        get { return dataMan.gameCrewOpenLvTable; }
    }

    /// <summary>
    /// Returns the label of the highest job the level has reached, comparing playerLv against each
    /// job's open level and the next one's; e.g. with open levels {1,5,10,20}, level 7 passes the
    /// MECHANIC test (7 &gt;= 5 and 7 &lt; 10). A level below the DRIVER entry yields an empty
    /// string.
    /// </summary>
    public string EnabledCrewMember(int playerLv)
    {
        if (playerLv < gameCrewOpenLvTable[(int)CrewJob.MECHANIC - 1] && playerLv >= gameCrewOpenLvTable[(int)CrewJob.DRIVER - 1])
            return Localization.Localize("CSUI_LABEL_DRIVER");

        else if (playerLv < gameCrewOpenLvTable[(int)CrewJob.ENGINEER - 1] && playerLv >= gameCrewOpenLvTable[(int)CrewJob.MECHANIC - 1])
            return Localization.Localize("CSUI_LABEL_MECHANIC");

        else if (playerLv < gameCrewOpenLvTable[(int)CrewJob.MANAGER - 1] && playerLv >= gameCrewOpenLvTable[(int)CrewJob.ENGINEER - 1])
            return Localization.Localize("CSUI_LABEL_ENGINEER");

        else if (playerLv >= gameCrewOpenLvTable[(int)CrewJob.MANAGER - 1])
            return Localization.Localize("CSUI_LABEL_MANAGER");

        else
            return string.Empty;
    }

    /// <summary>
    /// Grades 1 to 5 each map to a fixed RGB and any other grade gives black; the three-argument
    /// Color constructor sets alpha to 1, so the target's previous alpha is replaced too.
    /// </summary>
    public void SetCrewFrameColor(UISprite target, int grade)
    {
        Color color = target.color;
        switch (grade)
        {
            case 1:
                color = new Color(1f, 1f, 1f);
                break;
            case 2:
                color = new Color(83f/255f, 140f/255f, 232f/255f);
                break;
            case 3:
                color = new Color(100f/255f, 163f/255f, 85f/255f);
                break;
            case 4:
                color = new Color(202f/255f, 103f/255f, 75f/255f);
                break;
            case 5:
                color = new Color(248f/255f, 193f/255f, 30f/255f);
                break;
            default:
                color = new Color(0f, 0f, 0f);
                break;
        }
        target.color = color;
    }

    /// <summary>
    /// Same grade-to-color mapping as the UISprite overload, applied to a UITexture.
    /// </summary>
    public void SetCrewFrameColor(UITexture target, int grade)
    {
        Color color = target.color;
        switch (grade)
        {
            case 1:
                color = new Color(1f, 1f, 1f);
                break;
            case 2:
                color = new Color(83f / 255f, 140f / 255f, 232f / 255f);
                break;
            case 3:
                color = new Color(100f / 255f, 163f / 255f, 85f / 255f);
                break;
            case 4:
                color = new Color(202f / 255f, 103f / 255f, 75f / 255f);
                break;
            case 5:
                color = new Color(248f / 255f, 193f / 255f, 30f / 255f);
                break;
            default:
                color = new Color(0f, 0f, 0f);
                break;
        }
        target.color = color;
    }

    #region CrewDataManager private set, get
    public CrewJob changeTargetCrewJob
    {
        get { return m_changeTargetCrewJob; }
        set { m_changeTargetCrewJob = value; }
    }
    /// <summary>
    /// Returns the equipped crew number for the job in changeTargetCrewJob, e.g. the mechanic slot
    /// when the job is MECHANIC, so the UI can show what the change would replace.
    /// </summary>
    public int changeTargetCrewNo
    {
        get
        {
            switch (m_changeTargetCrewJob)
            {
                case CrewJob.DRIVER:
                    return m_myDriveNo;
                case CrewJob.MECHANIC:
                    return m_myMechanicNo;
                case CrewJob.ENGINEER:
                    return m_myEngineerNo;
                case CrewJob.MANAGER:
                    return m_myManagerNo;
                default:
                    return m_changeTargetCrewNo;
            }
        }
    }
    #endregion
   

    public CrewDataManager()
    {
        dataMan = DataManager.instance;
    }

    /// <summary>
    /// Creates the instance on first read and returns that same object afterwards.
    /// </summary>
    public static CrewDataManager instance
    {
        get 
        {
            if (m_instance == null)
                m_instance = new CrewDataManager();

            return m_instance;
        }
    }

	void Start ()
    {
	}
	
	void Update ()
    {
	}

    /// <summary>
    /// 크루번호를 통해서 출력하고자하는 크루의 텍스쳐 명을 알아낸다.
    /// no + helper UI + large = 텍스쳐명
    /// </summary>
    /// <param name="crewNo">크루번호</param>
    /// <returns>텍스쳐명</returns>
    public string GetCrewTextureNameString(int crewNo)
    {
        switch (GetCrewJob(crewNo))
        {
            case 1:
                return "crew_dr_0" + (crewNo % 100) + "l";
            case 2:
                return "crew_me_0" + (crewNo % 100) + "l";
            case 3:
                return "crew_en_0" + (crewNo % 100) + "l";
            case 4:
                return "crew_ma_0" + (crewNo % 100) + "l";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Reads the four slots from the crew set info in driver, mechanic, engineer, manager order;
    /// team-skill and membership checks use these copies, so call this after the set info has been
    /// loaded.
    /// </summary>
    public void setMyCrewNo()
    {
        m_myDriveNo = dataMan.playerCrewSetInfo.GetPropTable((short)688);
        m_myMechanicNo = dataMan.playerCrewSetInfo.GetPropTable((short)689);
        m_myEngineerNo = dataMan.playerCrewSetInfo.GetPropTable((short)690);
        m_myManagerNo = dataMan.playerCrewSetInfo.GetPropTable((short)691);
    }

    /// <summary>
    /// True only when all four slots are non-zero.
    /// </summary>
    public bool IsTeamSkillEnabled()
    {
        if (m_myDriveNo == 0 || m_myMechanicNo == 0 || m_myEngineerNo == 0 || m_myManagerNo == 0)
            return false;
        return true;
    }

    /// <summary>
    /// 크루번호를 통해서 현재 크루의 직업을 알아본다.
    /// </summary>
    /// <param name="crewNo">크루 번호 5자리로 이루어짐. 직업은 5자리중 2번째 자리.</param>
    /// <returns>직업 번호 1 = 드라이버, 2 = 메카닉 , 3 = 엔지니어, 4 = 매니져</returns>
    public int GetCrewJob(int crewNo)
    {
        return (crewNo%10000) / 1000;
    }

    /// <summary>
    /// 직업에 해당하는 문자를 반환해준다.
    /// </summary>
    /// <param name="job">반환을 받고자하는 직업 번호</param>
    /// <returns>문자열</returns>
    public string GetCrewJobString(int job)
    {
        switch (job)
        {
            case 1:
                return Localization.Localize("CSUI_LABEL_DRIVER");
            case 2:
                return Localization.Localize("CSUI_LABEL_MECHANIC");
            case 3:
                return Localization.Localize("CSUI_LABEL_ENGINEER");
            case 4:
                return Localization.Localize("CSUI_LABEL_MANAGER");
            default:
                return string.Empty;
        }
    }

    public string GetCrewInfoString(int job)
    {
        switch (job)
        {
            case 1:
                return "ERROR!!";
            case 2:
                return Localization.Localize("CSUI_INFO_MECHANIC");
            case 3:
                return Localization.Localize("CSUI_INFO_ENGINEER");
            case 4:
                return Localization.Localize("CSUI_INFO_MANAGER");
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 현재 소유한 크루 내역 중에서 해당 크루가 있는지를 판별한다.
    /// </summary>
    /// <param name="crewNo">탐색하고자 검색하고자 하는 크루의 번호</param>
    /// <returns>만약 해당하는 크루번호가 존재한다면 true 그렇지 않다면 false</returns>
    public bool IsThisCrewInMyTeam(int crewNo)
    {
        if (m_myDriveNo == crewNo || m_myMechanicNo == crewNo ||
                m_myEngineerNo == crewNo || m_myManagerNo == crewNo)
        {
            return true;
        }
        return false;
    }
   

    /// <summary>
    /// 현재 크루 변경중인 타겟 값을 스트링 형태로 얻어낸다.
    /// </summary>
    /// <returns></returns>
    public string GetChangeTargetString()
    {
        switch (changeTargetCrewJob)
        {
            case CrewJob.DRIVER:
                return Localization.Localize("CSUI_LABEL_DRIVER");
            case CrewJob.MECHANIC:
                return Localization.Localize("CSUI_LABEL_MECHANIC");
            case CrewJob.ENGINEER:
                return Localization.Localize("CSUI_LABEL_ENGINEER");
            case CrewJob.MANAGER:
                return Localization.Localize("CSUI_LABEL_MANAGER");
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 크루의 적용가능한 팀스킬값을 받아온다.(하나라도 크루가 비어있다면)
    /// 비어있지 않다면 계산해서 가장 낮은 값을 채용한다.
    /// </summary>
    /// <returns></returns>
    public string GetCurrnetTeamSkillString()
    {
        if (!IsTeamSkillEnabled())
            return string.Empty;

        int driver = (m_myDriveNo % 1000) / 100;
        int mechanic = (m_myMechanicNo % 1000) / 100;
        int engineer = (m_myEngineerNo % 1000) / 100;
        int manager = (m_myManagerNo % 1000) / 100;

        int min = Mathf.Min(Mathf.Min(Mathf.Min(driver, mechanic), engineer), manager);
        switch (min)
        {
            case 1:
                return Localization.Localize("CSUI_TEAMSKILL_GRADE_1");
            case 2:
                return Localization.Localize("CSUI_TEAMSKILL_GRADE_2");
            case 3:
                return Localization.Localize("CSUI_TEAMSKILL_GRADE_3");
            case 4:
                return Localization.Localize("CSUI_TEAMSKILL_GRADE_4");
            case 5:
                return Localization.Localize("CSUI_TEAMSKILL_GRADE_5");
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// The chosen slot is overwritten locally before the request is sent, so reads see the new
    /// number as soon as this returns. All four slots are then sent together in driver, mechanic,
    /// engineer, manager order, and OnComplete receives the server's result code.
    /// </summary>
    public void ChangeMyCrewTeam(CrewJob chageCrewJob, short changedCrewNo, System.Action<int> OnComplete)
    {
        switch (chageCrewJob)
        {
            case CrewJob.DRIVER:
                m_myDriveNo = changedCrewNo;
                break;
            case CrewJob.MECHANIC:
                m_myMechanicNo = changedCrewNo;
                break;
            case CrewJob.ENGINEER:
                m_myEngineerNo = changedCrewNo;
                break;
            case CrewJob.MANAGER:
                m_myManagerNo = changedCrewNo;
                break;
            default:
                break;
        }
        int[] playerTeamNoSend = { m_myDriveNo, m_myMechanicNo, m_myEngineerNo, m_myManagerNo };

        dataMan.RequestPlayerCrewSetClientToServer(playerTeamNoSend, OnComplete);
    }

    /// <summary>
    /// 가챠할시 발생하는 코인을 게임 테이블에서 가져옴
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetScoutCost(short type)
    {
        game_scout_info scoutInfo = new game_scout_info();
        if (dataMan.gameScoutTableInfo.GetScoutTable(type, out scoutInfo))
            return scoutInfo.GetPropTable((short)game_scout_info_prop._use_money_value);
        return 0;
    }

    /// <summary>
    /// Returns the scout table's _crew_max_get_money_value for the type, or 0 when the type has no
    /// entry.
    /// </summary>
    public int GetScoutBonus(short type)
    {
        game_scout_info scoutInfo = new game_scout_info();
        if (dataMan.gameScoutTableInfo.GetScoutTable(type, out scoutInfo))
            return scoutInfo.GetPropTable((short)game_scout_info_prop._crew_max_get_money_value);
        return 0;
    }

    /// <summary>
    /// Valid numbers have rarity digit 1, job 1 to 4 and grade 1 to 5, and lie strictly between
    /// 11100 and 14600. For example 13500 gives rarity 1, job 3 and grade 5, so it is valid, while
    /// 14600 is rejected by the range check.
    /// </summary>
    public bool isValidCrewNo(short crewNo)
    {
        int rarelity = crewNo/10000;
        int job = (crewNo%10000)/1000;
        int grade = (crewNo%1000)/100;

        // crewNo 체크! (유효한 값인지...)
        if (crewNo > 11100 && crewNo < 14600)
        {
            if (rarelity == 1 && job > 0 && job <= 4 && grade > 0 && grade <= 5)
                return true;
        }
        return false;
    }

    /// <summary>
    /// 크루를 판매함. 
    /// </summary>
    /// <param name="sellCoin"></param>
    /// <param name="CrewNo"></param>
    /// <param name="OnComplete"></param>
    public void RequestCrewSell(int sellCoin, int CrewNo, System.Action<int> OnComplete)
    {
        // Sends the current money info along with the coin amount and crew number; on success the
        // money, crew table and crew set are all replaced from the answer. OnComplete runs for
        // every answer, with the result code whether or not it succeeded.
        var req = new NetSender<gc_ls_player_crew_sell_req, gc_ls_player_crew_sell_ans>();

        req.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());

        player_request_info requestInfo = new player_request_info();
        requestInfo.SetPropTable((short)player_request_info_prop._free_coin_value, sellCoin);
        requestInfo.SetPropTable((short)player_request_info_prop._crew_no, CrewNo);
        req.GetReq().SetRequestInfo(requestInfo);

        req.Send((answer) =>
        {
            var ans = answer;
            int result = ans.GetResult();
            if (result == (int)ProtocolResult.SUCCESS)
            {
                player_money_info newPlayerMoneyInfo = new player_money_info(ans.GetMoneyInfo());
                dataMan.UpdatePlayerMoneyInfo(newPlayerMoneyInfo.GetPropTable());

                player_crew_table_info newPlayerCrewTable = new player_crew_table_info(ans.GetCrewTableInfo());
                dataMan.ChangePlayerCrewTable(newPlayerCrewTable);

                // 크루판매시 crew장착 정보가 바뀔 수 있기때문에 추가함.
                player_crew_set_info newPlayerCrewSetInfo = new player_crew_set_info(ans.GetCrewSetInfo());
                dataMan.ChangePlayerCrewSetInfo(newPlayerCrewSetInfo);
            }
            OnComplete(result);
        });
    }

	/// <summary>
	/// If selectedGachaType has no scout table entry, the method returns before anything is sent
	/// and OnComplete is not called.
	/// </summary>
	public void RequestScoutGacha(Action<int> OnComplete)
	{
        var req = new NetSender<gc_ls_player_scout_run_req, gc_ls_player_scout_run_ans>();

        req.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());

        player_request_info requestInfo = new player_request_info();
        game_scout_info scoutInfo = new game_scout_info();
        if (!dataMan.gameScoutTableInfo.GetScoutTable(selectedGachaType, out scoutInfo))
            return;
        // Every request field is copied from the matching property of the selected scout entry.
        requestInfo.SetPropTable((short)player_request_info_prop._scout_add_receive_count, scoutInfo.GetPropTable((short)game_scout_info_prop._rawticket_need_count));
        requestInfo.SetPropTable((short)player_request_info_prop._add_true_rate_value, scoutInfo.GetPropTable((short)game_scout_info_prop._add_true_rate_value));
        requestInfo.SetPropTable((short)player_request_info_prop._use_money_value, scoutInfo.GetPropTable((short)game_scout_info_prop._use_money_value));
        requestInfo.SetPropTable((short)player_request_info_prop._crew_max_rental_event_value, scoutInfo.GetPropTable((short)game_scout_info_prop._crew_max_rental_event_value));
        requestInfo.SetPropTable((short)player_request_info_prop._meeting_part_no, scoutInfo.GetPropTable((short)game_scout_info_prop._meeting_part_no));

        requestInfo.SetPropTable((short)player_request_info_prop._crew_max_get_money_value, scoutInfo.GetPropTable((short)game_scout_info_prop._crew_max_get_money_value));

        req.GetReq().SetRequestInfo(requestInfo);   // RequestInfoTable

        req.Send((answer) =>
        {
            var ans = answer;
            int result = ans.GetResult();
            if (result == (int)ProtocolResult.SUCCESS)
            {
                // A positive _link_type_no in the answer is reported as an achievement; zero or
                // less skips the report.
                int value = ans.GetAnswerInfo().GetPropTable( (short)achieve_info_prop._link_type_no );
                if( value > 0 )
                {
                    GoogleAchieveManager.SendAchievement( value );
                }

                player_crew_table_info receiveCrewInfoTable = new player_crew_table_info(ans.GetCrewTableInfo());           //동료를 얻었을때 Get
                player_crew_table_info absorbedCrewInfoTable = new player_crew_table_info(ans.GetAbsorbCrewTableInfo());    //동료를 얻었을때 Absorb
                player_crew_set_info newPlayerCrewSetInfo = new player_crew_set_info(ans.GetCrewSetInfo());
                player_money_info newPlayerMoneyInfo = new player_money_info(ans.GetMoneyInfo());   // maximum count 값에 보유 코인이 도달했을때 받는 게싶아.
                
                // 초기화
                absorbedCrew = null;
                consumerCrew = null;

                absorbedCrew = new player_crew_table_info(absorbedCrewInfoTable);
                consumerCrew = new player_crew_table_info(receiveCrewInfoTable);

                // Taken from the locally looked-up scout entry, not from the server answer.
                int maxGetMoneyValue =scoutInfo.GetPropTable((short)game_scout_info_prop._crew_max_get_money_value);
                maxLevelCoinValue = maxGetMoneyValue;

                dataMan.UpdatePlayerMoneyInfo(newPlayerMoneyInfo.GetPropTable());
                // Only the received table is merged into the player's crew table here; the absorb
                // table is kept only in absorbedCrew.
                dataMan.UpdatePlayerCrewTable(receiveCrewInfoTable);

                //일단 둘 다 하나의 temp로 합쳐지게 그럼 그 temp가 크루테이블 인포가 되는거 고고.
                foreach (var key in absorbedCrew.GetCrewTable())
                {
                    absorbedCrewNo = key.Key;
                }

                foreach (var key in consumerCrew.GetCrewTable())
                {
                    consumerCrewNo = key.Key;
                }


                if (consumerCrew.GetCrewTable().Count == 0 && absorbedCrew.GetCrewTable().Count != 0)
                {
                    consumerCrewNo = 0;
                }
                else if (consumerCrew.GetCrewTable().Count != 0 && absorbedCrew.GetCrewTable().Count == 0)
                {
                    absorbedCrewNo = 0;
                }

                //temp로 합쳐지는 과정.
                if (consumerCrewNo == 0)
                {
                    gachaCrew = absorbedCrew;
                }
                else if (absorbedCrewNo == 0)
                {
                    gachaCrew = consumerCrew;
                }
                else if (absorbedCrewNo == consumerCrewNo)
                {
                    int consumerGrade = (int)consumerCrew.GetCrewTable()[consumerCrewNo].GetPropTable((short)player_crew_info_prop._game_crew_grade_no);
                    int absorbedGrade = (int)absorbedCrew.GetCrewTable()[absorbedCrewNo].GetPropTable((short)player_crew_info_prop._game_crew_grade_no);

                    if (consumerGrade < absorbedGrade)
                        gachaCrew = consumerCrew;
                    else
                        gachaCrew = absorbedCrew;
                }
                else if (removedCrewInfo.GetCrewTable().ContainsKey(absorbedCrewNo))
                {
                    gachaCrew = consumerCrew;
                }
                else
                {
                    gachaCrew = absorbedCrew;
                }

                // Builds the new crew set slot by slot: a non-zero number from the answer is kept,
                // and a 0 falls back to the current local slot. The m_my* fields are only read
                // here, not updated.
                player_crew_set_info newCrewSetInfo = new player_crew_set_info();
                int driverCrewNo = newPlayerCrewSetInfo.GetPropTable(((short)player_crew_set_info_prop._driver_crew_no));
                int mechanicCrewNo = newPlayerCrewSetInfo.GetPropTable(((short)player_crew_set_info_prop._mechanic_crew_no));
                int engineerCrewNo = newPlayerCrewSetInfo.GetPropTable(((short)player_crew_set_info_prop._engineer_crew_no));
                int managerCrewNo = newPlayerCrewSetInfo.GetPropTable(((short)player_crew_set_info_prop._manager_crew_no));

                if (driverCrewNo != 0)
                    newCrewSetInfo.SetPropTable((short)player_crew_set_info_prop._driver_crew_no, driverCrewNo);
                else
                    newCrewSetInfo.SetPropTable((short)player_crew_set_info_prop._driver_crew_no, m_myDriveNo);

                if (mechanicCrewNo != 0)
                    newCrewSetInfo.SetPropTable((short)player_crew_set_info_prop._mechanic_crew_no, mechanicCrewNo);
                else
                    newCrewSetInfo.SetPropTable((short)player_crew_set_info_prop._mechanic_crew_no, m_myMechanicNo);

                if (engineerCrewNo != 0)
                    newCrewSetInfo.SetPropTable((short)player_crew_set_info_prop._engineer_crew_no, engineerCrewNo);
                else
                    newCrewSetInfo.SetPropTable((short)player_crew_set_info_prop._engineer_crew_no, m_myEngineerNo);

                if (managerCrewNo != 0)
                    newCrewSetInfo.SetPropTable((short)player_crew_set_info_prop._manager_crew_no, managerCrewNo);
                else
                    newCrewSetInfo.SetPropTable((short)player_crew_set_info_prop._manager_crew_no, m_myManagerNo);
                
                dataMan.ChangePlayerCrewSetInfo(newCrewSetInfo);
            }
            // Called with the result code on every answer, whether or not it succeeded.
            OnComplete(result);
        });
		
	}//end of function RequestScoutGacha()
}
