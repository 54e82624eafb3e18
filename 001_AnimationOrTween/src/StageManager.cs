/*
 * Caches stage, race, world-rank and special-mission data in one lazily created shared instance.
 * Network request methods build a NetSender request, fill in property values (most also attach the
 * player's money info), and send it. In each answer callback, cached state is replaced with what
 * the answer carries only when the result is Def.DONE, and the result code is then passed to
 * OnComplete whether it succeeded or not. The Update methods merge or replace tables that arrive
 * from other callers. The selected-mission getters index the cached special-mission table, so
 * RequestSpecialMissionTableInfo must succeed before they are read.
 */
using Common;
using tellalix.protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain class held in a static field, so its cached tables stay alive across scenes until a
/// request or setter replaces them.
/// </summary>
public class StageManager
{

    // Singleton Attribute
	private static StageManager m_instance = null;

    // Rows shown in each list of the simple world rank panel.
    public const int WORLDRANK_COUNT = 5;

    #region Attributes

    /// <summary>
    /// Null until RequestStageInfo succeeds; after that it holds the race table from the last
    /// successful answer.
    /// </summary>
    private game_stage_race_table_info m_raceTable = null;

    /// <summary>
    /// Filled from the same RequestStageInfo answer as the race table.
    /// </summary>
    private game_each_race_position_table_info m_racePosTable = null;

    /// <summary>
    /// Replaced together with the race and position tables, so all three describe the same stage
    /// answer.
    /// </summary>
    private game_each_race_condition_table_info m_raceConTable = null;

    /// <summary>
    /// Set only by RequestStage from the constant game data; null before that call.
    /// </summary>
    private game_stage_table_info m_stage_table = null;

    /// <summary>
    /// Replaced as a whole by RequestPlayerStageOpen or the setter, and merged key by key by
    /// UpdatePlayerStageTable, which needs it to be non-null first.
    /// </summary>
    private player_stage_table_info m_player_stage_table = null;

    /// <summary>
    /// Replaced on a successful stage open, through the setter, or by
    /// UpdatePlayerStageCurrentTable.
    /// </summary>
    private player_stage_current_table_info m_player_stage_current_table = null;

    /// <summary>
    /// Both the stage-race and the special-mission ranking requests write these same two fields, so
    /// whichever answer completes last decides what the getters return.
    /// </summary>
    private player_world_rank_table_info m_playerStageRaceWorldRankInfo = null;
    private player_world_rank_table_info m_playerStageRaceSurroundWorldRankInfo = null;

    // For Clan Mission
    public int clanMissionNo = 0;
    /// <summary>
    /// Sent by RequestMakeClanMission and reset to 0 once the server creates the mission.
    /// </summary>
    public int clanMissionKey = 0;
    /// <summary>
    /// Remaining seconds the server reports for the clan mission it just created.
    /// </summary>
    public int clanMissoinRemainSec = 0;

    // For Special Mission
    public bool isSpecialMission = false;
    public bool needSPMClearAnimation = false;
    public bool needSPMTrophyAnimation = false;
    /// <summary>
    /// Filled by RequestSpecialMissionTableInfo. Every selected-mission getter indexes it, so they
    /// need it loaded first.
    /// </summary>
    private game_mission_table_info m_specialMissionTable = null;
    private player_mission_progress_table_info m_specialMissionProgressTable = null;
    /// <summary>
    /// Play count from the last successful RequestEventPolling; a failed poll leaves it unchanged.
    /// </summary>
    private int m_specialMissionEnabledCount = 0;
    /// <summary>
    /// Must be a key that exists in the mission table, because the selected-mission getters look it
    /// up directly.
    /// </summary>
    private int m_selectedSpecialMissionNo = 0;
    private int m_spMissionBonusItemCount = 0;
    private int m_spMissionBonusItemType = 0;

    // For enlarge effect
    public enum MissionEnlargeState
    {
        None = 0,
        Area1 = 1,
        Area2 = 2,
        Area3 = 3,
    }
    private MissionEnlargeState mMissionEnlargeStage = MissionEnlargeState.None;
    private MissionEnlargeState mNewAreaOpen = MissionEnlargeState.None;
    public int spMissionBonusItemCount
    {
        get 
        { 
            return m_spMissionBonusItemCount; 
        }
        set
        {
            m_spMissionBonusItemCount = value;
        }
    }
    public int spMissionBonusItemType
    {
        get
        {
            return m_spMissionBonusItemType;
        }
        set
        {
            m_spMissionBonusItemType = value;
        }
    }

    public game_mission_table_info specialMissionTable
    {
        get
        {
            return m_specialMissionTable;
        }
    }
    public player_mission_progress_table_info specialMissionProgressTable
    {
        get
        {
            return m_specialMissionProgressTable;
        }
    }

    public int specialMissionEnabledCount
    {
        get
        {
            return m_specialMissionEnabledCount;
        }
    }

    public int selectedSpecialMissionDifficultyNo
    {
        get
        {
            // Reads the DIFFICULT property of the selected mission. The number is cast to short,
            // so values above 32767 wrap to negative keys.
            return m_specialMissionTable.GetMissionTable()[(short)m_selectedSpecialMissionNo].GetPropTable((short)PropertyInfo_Game_mission.DIFFICULT);
        }
    }

    public int selectedSpecialMissionNo
    {
        get
        {
            return m_selectedSpecialMissionNo;
        }
        set
        {
            m_selectedSpecialMissionNo = value;
        }
    }

    public game_each_race_position_table_info specialMissionRacePosTable
    {
        get
        {
            // These come from the selected mission entry and are separate from the stage tables
            // that RequestStageInfo fills.
            return m_specialMissionTable.GetMissionTable()[(short)m_selectedSpecialMissionNo].GetRacePositionTable();
        }
    }

    public game_each_race_condition_table_info specialMissionRaceConTable
    {
        get
        {
            return m_specialMissionTable.GetMissionTable()[(short)m_selectedSpecialMissionNo].GetRaceConditionTable();
        }
    }

    public game_mission_info selectedSpecialMissionInfo
    {
        get
        {
            return m_specialMissionTable.GetMissionTable()[(short)m_selectedSpecialMissionNo];
        }
    }

    // Values of a mission race's condition and race tables: the race modes 1 to 5 are
    // Common.Def.STAGE_RACE_MODE_TYPE's, the drift modes follow; road and weather as the tracks give them.
    public enum MissionModeDefine { DRIFT = 6, REVOL_DRIFT = 7 }
    public enum ConditionIndexDefine { ACHIEVEMENT_NO1 = 1 }
    public enum ObstaclesAttrib { HURDLE = EN_CHECK.Allow }
    public enum RoadType { ASPHALT = 1, WET = 2, BOTH = 3 }
    /// <summary>
    /// The global:: prefix reaches the top-level WeatherType, which this nested enum of the same
    /// name would otherwise hide.
    /// </summary>
    public enum WeatherType { FINE = global::WeatherType.SUNNY, RAIN = global::WeatherType.RAINY }

    /// <summary>
    /// Normal, boss and any mode without a case format their text with rank; the elimination,
    /// time-attack and round-pace modes format with lap. For example, ELIMINATION with lap 3 gives
    /// the shared elimination text filled with "3".
    /// </summary>
    public static string GetMissionModeSubject(int raceModeNo, int rank, int lap)
    {
        switch (raceModeNo)
        {
            case (int)Common.Def.STAGE_RACE_MODE_TYPE.NORMAL:
            // Any mode number without its own case lands here and is handled exactly like NORMAL.
            default:
                return String.Format(Localization.Localize("MODE_NORMAL"), rank.ToString());
            case (int)Common.Def.STAGE_RACE_MODE_TYPE.ELIMINATION:
            case (int)Common.Def.STAGE_RACE_MODE_TYPE.TIME_ATTACK:
            case (int)Common.Def.STAGE_RACE_MODE_TYPE.ROUND_PACE:
                return String.Format(Localization.Localize("MODE_ELIMINATION_OR_TIME_ATTACK"), lap.ToString());
            case (int)Common.Def.STAGE_RACE_MODE_TYPE.BOSS:
                return String.Format(Localization.Localize("MODE_BOSS"), rank.ToString());
        }
    }
    public MissionEnlargeState NewAreaOpen
    {
        get
        {
            return mNewAreaOpen;
        }
        set
        {
            mNewAreaOpen = value;
        }
    }
    public MissionEnlargeState MissionEnlargeStage
    {
        get
        {
            return mMissionEnlargeStage;
        }
        set
        {
            mMissionEnlargeStage = value;
        }
    }
    public short StageRewardCarNo = 0;
    public bool isStageRewardCar = false;
    public int curStageRank = 0;
    public string backMission;
    public int m_NewStageNo;
    public int newStageNo
    {
        get
        {
            return m_NewStageNo;
        }
        set
        {
            m_NewStageNo = value;
        }
    }

    public game_stage_table_info stage_table
    {
        get
        {
            return this.m_stage_table;
        }
    }

    public static StageManager instance
    {
        get
        {
            // Created on the first read and never reset, so every caller shares one set of cached
            // tables.
            if (m_instance == null)
            {
                m_instance = new StageManager();
            }

            return m_instance;
        }
    }

    public player_world_rank_table_info playerStageWorldRankInfo
    {
        get
        {
            return m_playerStageRaceWorldRankInfo;
        }
    }

    public player_world_rank_table_info playerStageRaceSurroundWorldRankInfo
    {
        get
        {
            return m_playerStageRaceSurroundWorldRankInfo;
        }
    }

    #region RaceData
    /// <summary>
    /// Changed through the stageNo setter or by a successful RequestPlayerStageOpen.
    /// </summary>
    private int m_stageNo;
    private int m_raceNo;

    public int raceNo
    {
        get
        {
            return this.m_raceNo;
        }
        set
        {
            m_raceNo = value;
        }
    }

    #endregion
    /// <summary>
    /// 스테이지 번호 문자열의 접근은 StageManager.instance.stage_table 을 통해 접근이 가능합니다.
    /// </summary>
    public string stageNoString
    {
        get
        {
            // Stage numbers 501 to 504 display as "Bonus"; any other number shows as its digits,
            // for example 12 shows as "12".
            if (m_stageNo == 501 || m_stageNo == 502 || m_stageNo == 503 || m_stageNo == 504)
                return "Bonus";

            return m_stageNo.ToString();
        }
    }

    private int m_stageClearRewardCouponDiff = 0;
    public int playerMissionStageClearRewardCouponDiff
    {
        get
        {
            return m_stageClearRewardCouponDiff;
        }
        set
        {
            m_stageClearRewardCouponDiff = value;
        }
    }
    /// <summary>
    /// 스테이지 번호의 접근은 StageManager.instance.stage_table 을 통해 접근이 가능
    /// </summary>
    public int stageNo
    {
        get
        {
            return this.m_stageNo;
        }
        set
        {
            m_stageNo = value;
        }
    }

    /// <summary>
    /// 플레이어의 스테이지 진행 상황을 얻기 위해 적용.
    /// StageList에서 스테이지 번호별로 정보 호출시마다 변경.
    /// </summary>
    public player_stage_table_info player_stage_table
    {
        get
        {
            return this.m_player_stage_table;
        }
        set 
        { 
            this.m_player_stage_table = value; 
        }
    }

    /// <summary>
    /// 플레이어의 스테이지 진행 상황을 얻기 위해 적용.
    /// </summary>
    public player_stage_current_table_info player_stage_current_table 
    {
        get 
        { 
            return this.m_player_stage_current_table;
        }
        set
        {
            this.m_player_stage_current_table = value;
        }
    }

    public game_stage_race_table_info raceTable
    {
        get
        {
            return this.m_raceTable;
        }
    }

    public game_each_race_position_table_info racePosTable
    {
        get
        {
            return this.m_racePosTable;
        }
    }

    public game_each_race_condition_table_info raceConTable
    {
        get
        {
            return this.m_raceConTable;
        }
    }

    #endregion

    #region EventHandlers

    public void UpdatePlayerStageTable(player_stage_table_info stageTable)
    {
        // treeMap과 구조가 동일하다고 생각하면 됨.
        foreach (KeyValuePair<Int16, player_stage_info> smallMap in stageTable.GetStageTable())
        {
            // An existing key is removed before Add, since Add would reject a key that is still
            // present. Keys missing from stageTable are left alone, so this merges rather than
            // resets.
            if (m_player_stage_table.GetStageTable().ContainsKey(smallMap.Key))
                m_player_stage_table.GetStageTable().Remove(smallMap.Key);
            m_player_stage_table.GetStageTable().Add(smallMap.Key, new player_stage_info(smallMap.Value));
        }
    }
    
    public void UpdatePlayerStageCurrentTable(player_stage_current_table_info currentTable)
    {
        m_player_stage_current_table = null;
        m_player_stage_current_table = new player_stage_current_table_info(currentTable);
        for (Int16 i = 0; i < m_player_stage_current_table.GetStageCurrentTable().Count; i++)
        {
            int n = m_player_stage_current_table.GetStageCurrentTable()[(Int16)(i + 1)].GetPropTable((short)PropertyInfo_Player_mission_stage.DIFFICULTY_LV);
        }
    }

    #endregion

    #region Stage Requests & Handlers

    public void RequestStage(Action<int> OnComplete)
    {
        // Runs synchronously: it takes the stage table from the loaded constant data and reports
        // DONE at once, with no server call.
        this.m_stage_table = DataManager.instance.gameConstTable.GetStageTableInfo();
        OnComplete(Def.DONE);
    }

    public void RequestPlayerStageOpen(int stage_no, int stage_type, Action<int> OnComplete)
    {
        NetSender<gc_ls_player_stage_new_open_req, gc_ls_player_stage_new_open_ans> loader = new NetSender<gc_ls_player_stage_new_open_req, gc_ls_player_stage_new_open_ans>();
        loader.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        loader.GetReq().GetRequestInfo().SetPropTable((Int16)PropertyInfo_Connect_request.STAGE_NO, stage_no);
        loader.GetReq().GetRequestInfo().SetPropTable((Int16)PropertyInfo_Connect_request.STAGE_TYPE, stage_type);

        loader.Send(delegate(gc_ls_player_stage_new_open_ans ans)
        {
            int result = ans.GetResult();
            // On failure both player tables and the stage number keep their old values; OnComplete
            // still gets the error code.
            if (result == Def.DONE)
            {
                this.m_player_stage_table = null;
                this.m_player_stage_current_table = null;

                this.m_player_stage_table = new player_stage_table_info(ans.GetStageTableInfo());
                this.m_player_stage_current_table = new player_stage_current_table_info(ans.GetStageCurTableInfo());

				// The stage number is stored only after the server accepts the open.
				m_stageNo = stage_no;
            }
            OnComplete(result);
            return;
        });
    }

    public void RequestStageInfo(int stage_no, Action<int> OnComplete)
    {
        NetSender<gc_ls_game_stage_race_table_req, gc_ls_game_stage_race_table_ans> loader = new NetSender<gc_ls_game_stage_race_table_req, gc_ls_game_stage_race_table_ans>();
        loader.GetReq().GetRequestInfo().SetPropTable(601, stage_no);
        loader.Send(delegate(gc_ls_game_stage_race_table_ans ans)
        {

            int result = ans.GetResult();
            // All three race tables are replaced in the same step, so a failed request leaves the
            // previous stage's set intact.
            if (result == Def.DONE)
            {
                this.m_raceTable = null;
                this.m_racePosTable = null;
                this.m_raceConTable = null;

                this.m_raceTable = new game_stage_race_table_info(ans.GetRaceTableInfo());
                this.m_racePosTable = new game_each_race_position_table_info(ans.GetRacePositionTable());
                this.m_raceConTable = new game_each_race_condition_table_info(ans.GetRaceConditionTable());
            }
            OnComplete(result);
            return;
        });
    }

    public void UpdatePlayerStageRaceWorldRankTable(player_world_rank_table_info worldRankTable, player_world_rank_table_info surroundWorldRankTable)
    {
        // The top table is cleared first. If worldRankTable is null, the method returns before
        // touching the surround table, which keeps its old value; for example, (null, t) leaves
        // the top table null and the surround table unchanged.
        m_playerStageRaceWorldRankInfo = null;
        if (worldRankTable == null) return;
        m_playerStageRaceWorldRankInfo = new player_world_rank_table_info(worldRankTable);

        // Surround Rank Info
        m_playerStageRaceSurroundWorldRankInfo = null;
        // A null surround table leaves that field cleared while the new top table is kept.
        if (surroundWorldRankTable == null) return;
        m_playerStageRaceSurroundWorldRankInfo = new player_world_rank_table_info(surroundWorldRankTable);
    }

    public void RequestStageRaceWorldRanking(int stage_no, int race_no, Action<int> OnComplete)
    {

        NetSender<gc_ls_player_stage_race_world_rank_req, gc_ls_player_stage_race_world_rank_ans> loader = new NetSender<gc_ls_player_stage_race_world_rank_req, gc_ls_player_stage_race_world_rank_ans>();
        loader.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        loader.GetReq().GetRequestInfo().SetPropTable((Int16)PropertyInfo_Connect_request.STAGE_NO, stage_no);
        loader.GetReq().GetRequestInfo().SetPropTable((Int16)PropertyInfo_Connect_request.RACE_NO, race_no);

        loader.Send(delegate(gc_ls_player_stage_race_world_rank_ans ans)
        {
            int result = ans.GetResult();
            if (result == Def.DONE)
            {
                m_playerStageRaceWorldRankInfo = null;
                m_playerStageRaceSurroundWorldRankInfo = null;

                // Both tables are rebuilt from one answer, unlike
                // UpdatePlayerStageRaceWorldRankTable, where a null top table skips the surround
                // table.
                m_playerStageRaceWorldRankInfo = new player_world_rank_table_info(ans.GetTopRankTableInfo());
                m_playerStageRaceSurroundWorldRankInfo = new player_world_rank_table_info(ans.GetSurroundRankTableInfo());
            }

            OnComplete(result);
            return;
        });
    }

    public void RequestSPMissionRaceWorldRanking(int stage_no, Action<int> OnComplete)
    {

        NetSender<gc_ls_player_mission_race_world_rank_req, gc_ls_player_mission_race_world_rank_ans> loader = new NetSender<gc_ls_player_mission_race_world_rank_req, gc_ls_player_mission_race_world_rank_ans>();
        loader.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        // The stage number goes under the raw property key 305, not STAGE_NO as in the stage
        // ranking request.
        loader.GetReq().GetRequestInfo().SetPropTable((Int16)305, stage_no);

        loader.Send(delegate(gc_ls_player_mission_race_world_rank_ans ans)
        {
            int result = ans.GetResult();
            if (result == Def.DONE)
            {
                // Overwrites the same fields as the stage ranking request, so
                // playerStageWorldRankInfo reflects whichever ranking request completed last.
                m_playerStageRaceWorldRankInfo = null;
                m_playerStageRaceSurroundWorldRankInfo = null;

                m_playerStageRaceWorldRankInfo = new player_world_rank_table_info(ans.GetTopRankTableInfo());
                m_playerStageRaceSurroundWorldRankInfo = new player_world_rank_table_info(ans.GetSurroundRankTableInfo());
            }

            OnComplete(result);
            return;
        });
    }
    #endregion

    #region Special Mission Requests & Handlers

    public void RequestEventPolling(Action<int> OnComplete)
    {
        NetSender<gc_ls_player_event_polling_req, gc_ls_player_event_polling_ans> loader
            = new NetSender<gc_ls_player_event_polling_req, gc_ls_player_event_polling_ans>();
        loader.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());

        loader.Send(delegate(gc_ls_player_event_polling_ans ans)
        {
            int result = ans.GetResult();
            if (result == Def.DONE)
            {
                m_specialMissionEnabledCount = 0;

                m_specialMissionEnabledCount = ans.GetAnswerInfo().GetPropTable((short)PropertyInfo_Answer_ls_to_gc.PLAY_COUNT);
            }
            OnComplete(result);
            return;
        });
    }

    public void RequestSpecialMissionTableInfo(Action<int> OnComplete)
    {
        NetSender<gc_ls_player_mission_table_req, gc_ls_player_mission_table_ans> loader
            = new NetSender<gc_ls_player_mission_table_req, gc_ls_player_mission_table_ans>();
        loader.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());

        loader.Send(delegate(gc_ls_player_mission_table_ans ans)
        {
            int result = ans.GetResult();
            if (result == Def.DONE)
            {
                m_specialMissionTable = null;
                m_specialMissionProgressTable = null;

                // The mission and progress tables are replaced together, so the selected-mission
                // getters and the progress lookups read the same answer.
                m_specialMissionTable = new game_mission_table_info(ans.GetMissionTableInfo());
                m_specialMissionProgressTable = new player_mission_progress_table_info(ans.GetProgressTableInfo());
            }

            OnComplete(result);
            return;
        });
    }

    public void UpdateSpecialMissionProgressTable(int missionNo, player_mission_progress_info progressInfo)
    {
        // Stores the progress under missionNo, cast to short. The progress table must already
        // exist from RequestSpecialMissionTableInfo.
        m_specialMissionProgressTable.SetProgressTable((short)missionNo, new player_mission_progress_info(progressInfo));
    }

    #endregion

    #region Utils

    public string GetDifficultString(int diff)
    {
        // Difficulties 1 to 6 map to localized titles; 0, 7 or a negative value give an empty
        // string.
        switch (diff)
        {
            case 1:
                return Localization.Localize("SUI_TITLE_D1");
            case 2:
                return Localization.Localize("SUI_TITLE_D2");
            case 3:
                return Localization.Localize("SUI_TITLE_D3");
            case 4:
                return Localization.Localize("SUI_TITLE_D4");
            case 5:
                return Localization.Localize("SUI_TITLE_D5");
            case 6:
                return Localization.Localize("SUI_TITLE_D6");
            default:
                return string.Empty;
        }
    }

    public string GetRemainTimeString(int closeTime)
    {
        int day = Util.GetCurTimeGapDays(closeTime);
        int hour = Util.GetCurTimeGapHours(closeTime);
        int min = Util.GetCurTimeGapMinutes(closeTime);

        // Only the largest nonzero unit is shown, checked from days down; for example, day 1 with
        // hour 3 gives the day text filled with 1. When day, hour and minute are all zero or less,
        // the seconds label appears with no number.
        if (day > 0) return String.Format(Localization.Localize("LABEL_REMAIN_DAY"), day); ;
        if (hour > 0) return String.Format(Localization.Localize("LABEL_REMAIN_HOUR"), hour); ;
        if (min > 0) return String.Format(Localization.Localize("LABEL_REMAIN_MIN"), min); ;
        return Localization.Localize("LABEL_REMAIN_SEC");
    }

    public void RequestMakeClanMission(Action<int> OnComplete)
    {
        NetSender<gc_ls_player_make_clan_mission_req, gc_ls_player_make_clan_mission_ans> loader = new NetSender<gc_ls_player_make_clan_mission_req, gc_ls_player_make_clan_mission_ans>();
        loader.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        // clanMissionKey must be set before the call, because it is 0 after any earlier successful
        // request.
        loader.GetReq().GetRequestInfo().SetPropTable((short)PropertyInfo_Connect_request.CLAN_EXIST_MISSION_INDEX, clanMissionKey);

        loader.Send(delegate(gc_ls_player_make_clan_mission_ans ans)
        {
            int result = ans.GetResult();
            if (result == Def.DONE)
            {
                clanMissionNo = ans.GetAnswerInfo().GetPropTable((short)PropertyInfo_Answer_ls_to_gc.MISSION_NO);
                clanMissoinRemainSec = ans.GetAnswerInfo().GetPropTable((short)PropertyInfo_Answer_ls_to_gc.REMAIN_SEC);
                // Clearing the key on success means a repeated call sends 0 unless a new key is
                // set first.
                clanMissionKey = 0;
            }
            OnComplete(result);
            return;
        });
    }

    #endregion

    private void Start()
    {
    }

    private void Update()
    {
    }
}
