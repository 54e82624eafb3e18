/*
 * Keeps per-device display state for league, cup, clan, crew, tooltip and mission screens, each in
 * a small JSON file under Application.persistentDataPath. The RankData singleton fills its tables
 * in the constructor through GameDataFormatter.DeSerialize, putting an empty object in place of
 * any file that is missing or unreadable. It then answers "what was the previous rank, point or
 * race time" and "is this button new" queries from memory. Several setters write their file at
 * once, while the rank-tracking methods only change memory and leave saving to the matching
 * Serialize method. DeleteAllFiles removes the files but leaves an existing instance's in-memory
 * tables as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.IO;
using System.Runtime.Serialization;
using UnityEngine;
using MTCryptDataType;


/// <summary>
/// Process-wide holder of the tables below. Get it through the instance property, which builds it
/// on first use so that every table is loaded before any query runs.
/// </summary>
public class RankData
{
    private static RankData m_instance;///< ランクデータのインスタンス

    /// <summary>
    /// Previous rank and point per player for the league result screen, valid only for the leagueNo
    /// and classNo stored inside it. LeagueRank clears its rankTable when either number changes.
    /// </summary>
    private LeagueRankData leagueRankData;
    /// <summary>
    /// A separate copy with the same shape, used only by the ...ForMain methods and saved to its
    /// own file, so updating one copy never changes the other.
    /// </summary>
    private LeagueRankData leagueRankDataForMain;

    /// <summary>
    /// Amateur counterpart of leagueRankData. It has no league or class numbers, so nothing in this
    /// class ever clears it.
    /// </summary>
    private AmateurLeagueRankData amateurLeagueRankData;
    private AmateurLeagueRankData amateurLeagueRankDataForMain;

    /// <summary>
    /// Both cup tables start empty on each construction, because DeSerializeCupClassRank assigns
    /// neither field.
    /// </summary>
    private CupClassRank cupClassRank;
    private CupClassRank cupClassRankInTrack;

    /// <summary>
    /// Per-race, per-player last rank, last race time and computed rank change. LeagueRaceLastRank
    /// clears raceTable when the league or class changes.
    /// </summary>
    private LeagueRaceRankData leagueRaceRankData;
    private AmateurLeagueRaceRankData amateurLeagueRaceRankData;
    private ClanData clanData;
    private CrewData crewData;
    private MainMenuButtonNewData mainMenuButtonNewData;
    private ToolTipShow toolTipData;
    private LeagueClassShow leagueClassShow;
    private MissionIsNewTrack missionIsNewTrack;

    /// <summary>
    /// Each name is a file directly under Application.persistentDataPath. Renaming one makes data
    /// already saved under the old name unreachable, and DeleteAllFiles would then skip the old
    /// file.
    /// </summary>
    private static string leagueRaceRankFileName = "LeagueRaceRank.se";
    private static string amateurLeagueRaceRankFileName = "AmateurLeagueRaceRank.se";
    private static string leagueRankFileName = "LeagueRank.se";
    private static string amateurLeagueRankFileName = "AmateurLeagueRank.se";
    private static string amateurLeagueRankForMainFileName = "AmateurLeagueRankForMain.se";
    private static string leagueRankForMainFileName = "LeagueRankForMain.se";
    private static string cupClassRankfileName = "CupClassRank.se";
    private static string cupClassRankInTrackfileName = "CupClassRankIntrack.se";
    private static string clanDataFileName = "ClanData.se";
    private static string crewDataFileName = "CrewData.se";
    private static string toolTipShowFileName = "toolTipShow.se";
    private static string mainMenuButtonNewDataFileName = "MainMenuButtonNewData.se";
    private static string leagueClassShowFileName = "LeagueClassShow.se";
    private static string missionIsNewTrackFileName = "missionIsNewTack.se";

    #region IO
    /// <summary>
    /// Deletes all fourteen backing files, one call per file-name field. Any instance already built
    /// keeps its loaded tables, and its next Serialize call writes that file again.
    /// </summary>
    public static void DeleteAllFiles()
    {
        Deletefile(leagueRaceRankFileName);
        Deletefile(leagueRankFileName);
        Deletefile(amateurLeagueRankFileName);
        Deletefile(amateurLeagueRaceRankFileName);
        Deletefile(leagueRankForMainFileName);
        Deletefile(amateurLeagueRankForMainFileName);
        Deletefile(cupClassRankfileName);
        Deletefile(cupClassRankInTrackfileName);
        Deletefile(clanDataFileName);
        Deletefile(crewDataFileName);
        Deletefile(toolTipShowFileName);
        Deletefile(mainMenuButtonNewDataFileName);
        Deletefile(leagueClassShowFileName);
        Deletefile(missionIsNewTrackFileName);
    }

    /// <summary>
    /// Exceptions from File.Delete are swallowed per file, so one failure does not stop
    /// DeleteAllFiles from trying the remaining files. File.Delete does not throw for a file that
    /// does not exist.
    /// </summary>
    private static void Deletefile(string fileName)
    {
        string filePath = Application.persistentDataPath + "/" + fileName;

        try
        {
            //ファイルを削除する 
            File.Delete(filePath);
        }
        catch (System.Exception)
        {
            return;
        }
    }

    #endregion

    /// <summary>
    /// Each DeSerialize call returns null when its file is absent or fails to parse, and the null
    /// check that follows it replaces that with an empty object. Every field is therefore non-null
    /// once the constructor finishes, and the other members dereference them without checks.
    /// </summary>
    public RankData()
    {
        DeSerializeLeagueRank();
        if (leagueRankData == null)
        {
            leagueRankData = new LeagueRankData();
        }
        DeSerializeLeagueRaceRank();
        if (leagueRaceRankData == null)
        {
            leagueRaceRankData = new LeagueRaceRankData();
        }
        DeSerializeAmateurLeagueRank();
        if (amateurLeagueRankData == null)
        {
            amateurLeagueRankData = new AmateurLeagueRankData();
        }
        DeSerializeAmateurLeagueRaceRank();
        if (amateurLeagueRaceRankData == null)
        {
            amateurLeagueRaceRankData = new AmateurLeagueRaceRankData();
        }

        DeSerializeLeagueRankForMain();
        if (leagueRankDataForMain == null)
        {
            leagueRankDataForMain = new LeagueRankData();
        }
        DeSerializeAmateurLeagueRankForMain();
        if (amateurLeagueRankDataForMain == null)
        {
            amateurLeagueRankDataForMain = new AmateurLeagueRankData();
        }
        DeSerializeCupClassRank();
        if (cupClassRank == null)
        {
            cupClassRank = new CupClassRank();
        }
        // DeSerializeCupClassRank sets neither cup field, so both of these checks always create a
        // fresh empty table.
        if (cupClassRankInTrack == null)
        {
            cupClassRankInTrack = new CupClassRank();
        }

        DeSerializeClanData();
        if (clanData == null)
        {
            clanData = new ClanData();
        }

        DeSerializeCrewData();
        if (crewData == null)
        {
            crewData = new CrewData();
        }

        DeSerializeMainMenuButtonNewData();
        if (mainMenuButtonNewData == null)
        {
            mainMenuButtonNewData = new MainMenuButtonNewData();
        }

        DeSerializeToolTipData();
        if (toolTipData == null)
        {
            toolTipData = new ToolTipShow();
        }

        DeSerializeLeagueClassShowData();
        if (leagueClassShow == null)
        {
            leagueClassShow = new LeagueClassShow();
        }

        DeSerializeMissionIsNewTrackData();
        if (missionIsNewTrack == null)
        {
            missionIsNewTrack = new MissionIsNewTrack();
        }
    }

    /// <summary>
    /// List of tooltips already shown. Membership of a TIP in tipHash means "shown", and duplicates
    /// do no harm because only Contains is used to read it.
    /// </summary>
    public class ToolTipShow
    {
        public enum TIP
        {
            CHARGE_GAS,
            LEAGUE,
            CLAN_CREATE,
            CLAN,
            CLAN_MISSION,
            CHALLENGE
        }
        public List<TIP> tipHash = new List<TIP>();
    }

    [Serializable]
    public class MissionIsNewTrack
    {
        /// <summary>
        /// Keys are track numbers as strings. The value true means the track is still marked new,
        /// false means it has been seen, and a missing key reads as not new.
        /// </summary>
        public Dictionary<string, bool> trackTable = new Dictionary<string, bool>();
    }

    [Serializable]
    public class LeagueClassShow
    {
        /// <summary>
        /// League number recorded by IsShowLeagueClass. It defaults to 0 when no file exists, so a
        /// first call with league 0 already returns true.
        /// </summary>
        public int leagueNo;
    }

    [Serializable]
    public class CupClassRank
    {
        // "ClassNo"<"PlayerID","RankValue">
        public Dictionary<string, Dictionary<string, RankValue>> classTable = new Dictionary<string, Dictionary<string, RankValue>>();

        [Serializable]
        public class RankValue
        {
            /// <summary>
            /// Cup the stored ranks belong to. CupClassRankData resets currentRank and lastRank
            /// when a different cup is reported.
            /// </summary>
            public int cupNo;
            public int currentRank;
            public int lastRank;
            public int lastRaceTime;
        }
    }

    [Serializable]
    public class AmateurLeagueRankData
    {
        public List<AmateurLeagueRankValue> rankTable = new List<AmateurLeagueRankValue>();

        [Serializable]
        public class AmateurLeagueRankValue
        {
            public long playerNo;
            public int lastRank;
            public int lastPoint;
        }

        /// <summary>
        /// Linear scan that returns the first entry whose playerNo matches. With several entries
        /// for one player, the later ones are never returned.
        /// </summary>
        public bool TryGetValue(long playerNo, out AmateurLeagueRankValue leagueRankValue)
        {
            foreach (AmateurLeagueRankValue v in rankTable)
            {
                if (v.playerNo == playerNo)
                {
                    leagueRankValue = v;
                    return true;
                }
            }
            leagueRankValue = null;
            return false;
        }

        /// <summary>
        /// The duplicate check compares references, because the class does not override equality.
        /// Passing a new object with an existing playerNo therefore adds a second entry for that
        /// player.
        /// </summary>
        public bool Add(AmateurLeagueRankValue leagueRankValue)
        {
            foreach (AmateurLeagueRankValue v in rankTable)
            {
                if (v == leagueRankValue) // コンテナ内の変数を探す
                {
                    return false;
                }
            }
            rankTable.Add(leagueRankValue);
            return true;
        }

        /// <summary>
        /// List.Remove also uses reference equality here, so only the exact stored object is
        /// removed.
        /// </summary>
        public bool Remove(AmateurLeagueRankValue leagueRankValue)
        {
            return rankTable.Remove(leagueRankValue);
        }
    }

    [Serializable]
    public class LeagueRankData
    {
        public int leagueNo;
        public int classNo;
        /// <summary>
        /// Set in memory by IsFirstClassShow. It reaches disk only when SerializeLeagueRank writes
        /// this object.
        /// </summary>
        public bool firstClassShow;
        public List<LeagueRankValue> rankTable = new List<LeagueRankValue>();

        [Serializable]
        public class LeagueRankValue
        {
            public long playerNo;
            public int lastRank;
            public int lastPoint;
        }

        public bool TryGetValue(long playerNo, out LeagueRankValue leagueRankValue)
        {
            foreach (LeagueRankValue v in rankTable)
            {
                if (v.playerNo == playerNo)
                {
                    leagueRankValue = v;
                    return true;
                }
            }
            leagueRankValue = null;
            return false;
        }

        public bool Add(LeagueRankValue leagueRankValue)
        {
            foreach (LeagueRankValue v in rankTable)
            {
                if (v == leagueRankValue) // コンテナ内の変数を探す
                {
                    return false;
                }
            }
            rankTable.Add(leagueRankValue);
            return true;
        }

        public bool Remove(LeagueRankValue leagueRankValue)
        {
            return rankTable.Remove(leagueRankValue);
        }
    }

    [Serializable]
    public class ClanData
    {
        public int clanMatchSeason;
        public int clanMemberLastVisitedTime;
    }

    [Serializable]
    public class CrewData
    {
        /// <summary>
        /// Crew ids recorded as already shown, taken from the keys of the crew dictionaries passed
        /// to the SetOldPlayer... methods.
        /// </summary>
        public List<short> playerCrewList = new List<short>();
    }

    [Serializable]
    public class MainMenuButtonNewData
    {
        public int recentLeagueNo;
        public int recentClanMissionNo;
        /// <summary>
        /// Key is the class number and value is the most recently seen cup number, both as strings.
        /// IsCupButtonNew parses the value back with int.Parse.
        /// </summary>
        public Dictionary<string, string> recentCupNoTable = new Dictionary<string, string>();
    }

    [Serializable]
    public class AmateurLeagueRaceRankData
    {
        // "RaceNo"<"ID","RankChange">
        public Dictionary<string, Dictionary<string, AmateurLeagueRaceRankValue>> raceTable = new Dictionary<string, Dictionary<string, AmateurLeagueRaceRankValue>>();

        [Serializable]
        public class AmateurLeagueRaceRankValue
        {
            public int lastRank;
            public int lastRaceTime;
            public int rankChange;
        }

    }

    [Serializable]
    public class LeagueRaceRankData
    {
        public int leagueNo;
        public int classNo;
        // "RaceNoString"<"ID","RankChange">
        public Dictionary<string, Dictionary<string, LeagueRaceRankValue>> raceTable = new Dictionary<string, Dictionary<string, LeagueRaceRankValue>>();

        [Serializable]
        public class LeagueRaceRankValue
        {
            public int lastRank;
            public int lastRaceTime;
            public int rankChange;
        }
    }

    /// <summary>
    /// True once SetToolTipShow has recorded the tip in this or an earlier session.
    /// </summary>
    public bool IsToolTipShow(ToolTipShow.TIP tip)
    {
        if (toolTipData.tipHash.Contains(tip))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Appends the tip even if it is already present and writes the file immediately.
    /// </summary>
    public void SetToolTipShow(ToolTipShow.TIP tip)
    {
        toolTipData.tipHash.Add(tip);
        SerializeToolTipData();
    }

    /// <summary>
    /// Saves at once. IsLeagueButtonNew then reports "new" only for numbers greater than this
    /// value.
    /// </summary>
    public void SetRecentLeagueNo(int no)
    {
        mainMenuButtonNewData.recentLeagueNo = no;
        SerializeMainMenuButtonNewData();
    }

    /// <summary>
    /// Strictly greater counts as new. With recentLeagueNo 3, a value of 4 returns true and 3 or
    /// lower returns false.
    /// </summary>
    public bool IsLeagueButtonNew(int no)
    {
        if (mainMenuButtonNewData.recentLeagueNo < no)
        {
            return true;
        }
        return false;
    }

    public void SetRecentClanMissionNo(int no)
    {
        mainMenuButtonNewData.recentClanMissionNo = no;
        SerializeMainMenuButtonNewData();
    }

    /// <summary>
    /// Same rule as IsLeagueButtonNew, compared against the stored clan mission number.
    /// </summary>
    public bool IsClanMissionButtonNew(int no)
    {
        if (mainMenuButtonNewData.recentClanMissionNo < no)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The remove-then-add pair overwrites any earlier cup number for the class. The table is then
    /// saved.
    /// </summary>
    public void SetRecentCupNo(int classNo, int cupNo)
    {
        if (mainMenuButtonNewData.recentCupNoTable.ContainsKey(classNo.ToString()))
        {
            mainMenuButtonNewData.recentCupNoTable.Remove(classNo.ToString());
            mainMenuButtonNewData.recentCupNoTable.Add(classNo.ToString(), cupNo.ToString());
        }
        else
        {
            mainMenuButtonNewData.recentCupNoTable.Add(classNo.ToString(), cupNo.ToString());
        }
        SerializeMainMenuButtonNewData();
    }

    /// <summary>
    /// A class with no recorded cup is always new. Otherwise the cup is new only when it is above
    /// the stored number: with "2" stored, cup 3 gives true and cup 2 gives false.
    /// </summary>
    public bool IsCupButtonNew(int classNo, int cupNo)
    {
        string buf = string.Empty;
        if (!mainMenuButtonNewData.recentCupNoTable.TryGetValue(classNo.ToString(), out buf))
        {
            return true;
        }
        if (int.Parse(buf) < cupNo)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Replaces the recorded crew list with every key of dic and then saves it. The loop reads a
    /// copy of the dictionary, so dic itself is never iterated.
    /// </summary>
    public void SetOldPlayerALLCrewInfo(Dictionary<short, tellalix.protocol.player_crew_info> dic)
    {
        //古い全表示クルーを格納
        crewData.playerCrewList.Clear();
        Dictionary<short, tellalix.protocol.player_crew_info> table = new Dictionary<short, tellalix.protocol.player_crew_info>(dic);
        foreach (var data in table)
        {
            crewData.playerCrewList.Add(data.Key);
        }
        SerializeCrewData();
    }

    /// <summary>
    /// Unlike SetOldPlayerALLCrewInfo, this does not clear the list. It appends only the crew ids
    /// whose job, as reported by CrewDataManager, equals job, then saves.
    /// </summary>
    public void SetOldPlayerCrewInfo(int job, Dictionary<short, tellalix.protocol.player_crew_info> dic)
    {
        //古い全表示クルーを格納
        Dictionary<short, tellalix.protocol.player_crew_info> table = new Dictionary<short, tellalix.protocol.player_crew_info>(dic);
        foreach (var data in table)
        {
            if (CrewDataManager.instance.GetCrewJob(data.Key) == job)
            {
                crewData.playerCrewList.Add(data.Key);
            }
        }
        SerializeCrewData();
    }

    /// <summary>
    /// Returns the live list itself, not a copy, so changes a caller makes affect later reads and
    /// are saved on the next SerializeCrewData.
    /// </summary>
    public List<short> GetOldPlayerCrewList()
    {
        return crewData.playerCrewList;
    }

    /// <summary>
    /// Zeroes both clan values and saves them. The next IsClanResultShow call with any positive
    /// season then records it and returns false.
    /// </summary>
    public void ResetClanData()
    {
        clanData.clanMatchSeason = 0;
        clanData.clanMemberLastVisitedTime = 0;
        SerializeClanData();
    }

    public int LastestClanMatchSeason
    {
        get
        {
            return clanData.clanMatchSeason;
        }
    }

    /// <summary>
    /// The setter saves immediately. The getter reads only the value in memory.
    /// </summary>
    public int ClanMemberLastVisitedTime
    {
        get
        {
            return clanData.clanMemberLastVisitedTime;
        }

        set
        {
            clanData.clanMemberLastVisitedTime = value;
            SerializeClanData();
        }
    }

    /// <summary>
    /// クランの最新シーズンかどうか
    /// </summary>
    /// <param name="matchSeason">クランマッチシーズン</param>
    public bool IsClanResultShow(int matchSeason)
    {
        // A newer season is recorded and saved, and returns false. The same or an older season
        // returns true without changing state: with 5 stored, 6 gives false and then stores 6,
        // while 5 or 4 gives true.
        if (clanData.clanMatchSeason < matchSeason)
        {
            clanData.clanMatchSeason = matchSeason;
            SerializeClanData();
            return false;
        }
        else if (clanData.clanMatchSeason == matchSeason)
        {
            return true;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Reports the rank and race time that were stored before this call, and records the current
    /// ones. A negative cup or class number passes the current values back unchanged and stores
    /// nothing. Changes stay in memory until SerializeCupClassRank.
    /// </summary>
    public void CupClassRankData(int cupNo, int classNo, long playerId, int currentRank, int currentRaceTime, out int lastRank, out int lastRaceTime)
    {
        if (cupNo >= 0 && classNo >= 0)
        {
            Dictionary<string, CupClassRank.RankValue> table = null;
            CupClassRank.RankValue rankValue = null;

            if (cupClassRank.classTable.TryGetValue(classNo.ToString(), out table))
            {
                if (table.TryGetValue(playerId.ToString(), out rankValue))
                {
                    // Switching to another cup starts over: the outputs echo the current values
                    // and the stored lastRank equals currentRank.
                    if (cupNo != rankValue.cupNo)
                    {
                        lastRank = currentRank;
                        lastRaceTime = currentRaceTime;
                        rankValue.cupNo = cupNo;
                        rankValue.currentRank = currentRank;
                        rankValue.lastRank = currentRank;
                        rankValue.lastRaceTime = currentRaceTime;
                        table.Remove(playerId.ToString());
                        table.Add(playerId.ToString(), rankValue);
                    }
                    else
                    {
                        // Same cup: the previous currentRank becomes the reported and stored
                        // lastRank. For example, stored currentRank 3 and new rank 1 output
                        // lastRank 3 and leave lastRank 3 and currentRank 1 stored. lastRaceTime
                        // is reported from the old stored time and then overwritten.
                        lastRank = rankValue.currentRank;
                        lastRaceTime = rankValue.lastRaceTime;
                        rankValue.lastRank = rankValue.currentRank;
                        rankValue.currentRank = currentRank;
                        rankValue.lastRaceTime = currentRaceTime;
                        table.Remove(playerId.ToString());
                        table.Add(playerId.ToString(), rankValue);
                    }
                }
                else
                {
                    // First record for this player in an existing class: the outputs echo the
                    // inputs, so no change is shown.
                    rankValue = new CupClassRank.RankValue();
                    rankValue.cupNo = cupNo;
                    rankValue.currentRank = currentRank;
                    rankValue.lastRank = currentRank;
                    rankValue.lastRaceTime = currentRaceTime;
                    table.Add(playerId.ToString(), rankValue);
                    lastRank = currentRank;
                    lastRaceTime = currentRaceTime;
                }
            }
            else
            {
                // First record for the class: a new inner table is created holding just this
                // player.
                rankValue = new CupClassRank.RankValue();
                rankValue.cupNo = cupNo;
                rankValue.currentRank = currentRank;
                rankValue.lastRank = currentRank;
                rankValue.lastRaceTime = currentRaceTime;
                table = new Dictionary<string, CupClassRank.RankValue>();
                table.Add(playerId.ToString(), rankValue);
                cupClassRank.classTable.Add(classNo.ToString(), table);
                lastRank = currentRank;
                lastRaceTime = currentRaceTime;
            }
        }
        else
        {
            lastRank = currentRank;
            lastRaceTime = currentRaceTime;
        }
    }

    /// <summary>
    /// Same algorithm as CupClassRankData, applied to cupClassRankInTrack, so results on this
    /// screen do not disturb the other cup table.
    /// </summary>
    public void CupClassRankDataInTrack(int cupNo, int classNo, long playerId, int currentRank,
        int currentRaceTime, out int lastRank, out int lastRaceTime)
    {
        if (cupNo >= 0 && classNo >= 0)
        {
            Dictionary<string, CupClassRank.RankValue> table = null;
            CupClassRank.RankValue rankValue = null;

            if (cupClassRankInTrack.classTable.TryGetValue(classNo.ToString(), out table))
            {
                if (table.TryGetValue(playerId.ToString(), out rankValue))
                {
                    if (cupNo != rankValue.cupNo)
                    {
                        lastRank = currentRank;
                        lastRaceTime = currentRaceTime;
                        rankValue.cupNo = cupNo;
                        rankValue.currentRank = currentRank;
                        rankValue.lastRank = currentRank;
                        rankValue.lastRaceTime = currentRaceTime;
                        table.Remove(playerId.ToString());
                        table.Add(playerId.ToString(), rankValue);
                    }
                    else
                    {
                        lastRank = rankValue.currentRank;
                        lastRaceTime = rankValue.lastRaceTime;
                        rankValue.lastRank = rankValue.currentRank;
                        rankValue.currentRank = currentRank;
                        rankValue.lastRaceTime = currentRaceTime;
                        table.Remove(playerId.ToString());
                        table.Add(playerId.ToString(), rankValue);
                    }
                }
                else
                {
                    rankValue = new CupClassRank.RankValue();
                    rankValue.cupNo = cupNo;
                    rankValue.currentRank = currentRank;
                    rankValue.lastRank = currentRank;
                    rankValue.lastRaceTime = currentRaceTime;
                    table.Add(playerId.ToString(), rankValue);
                    lastRank = currentRank;
                    lastRaceTime = currentRaceTime;
                }
            }
            else
            {
                rankValue = new CupClassRank.RankValue();
                rankValue.cupNo = cupNo;
                rankValue.currentRank = currentRank;
                rankValue.lastRank = currentRank;
                rankValue.lastRaceTime = currentRaceTime;
                table = new Dictionary<string, CupClassRank.RankValue>();
                table.Add(playerId.ToString(), rankValue);
                cupClassRankInTrack.classTable.Add(classNo.ToString(), table);
                lastRank = currentRank;
                lastRaceTime = currentRaceTime;
            }
        }
        else
        {
            lastRank = currentRank;
            lastRaceTime = currentRaceTime;
        }
    }

    /// <summary>
    /// Returns how many places a player moved. The value counts up for gains and is negative for
    /// drops. No race time for this race gives 0.
    /// </summary>
    private int GetRankChange(int currentRank, int lastRank, int raceTime, int lastRaceTime, tellalix.protocol.player_league_race_rank_table_info race_rank_table)
    {
        int rankChange = 0;
        if (!Common.Util.IsEmptyRaceTime(raceTime))
        {
            // A gain in rank, or no previous time, is counted from the server table. Only rows
            // placed below the new rank that have a recorded RACE_TIME are counted. With a
            // previous time, rows above lastRank are also skipped.
            if (currentRank < lastRank || Common.Util.IsEmptyRaceTime(lastRaceTime))
            {
                foreach (KeyValuePair<short, tellalix.protocol.player_league_race_rank_info> table in race_rank_table.GetLeagueRaceRankTable())
                {
                    if (!Common.Util.IsEmptyRaceTime(lastRaceTime))
                    {
                        // Example: currentRank 2, lastRank 5, with rows 1 to 6 all timed, counts
                        // rows 3, 4 and 5, giving 3.
                        if (table.Key > currentRank
                            && lastRank >= table.Key
                            && !Common.Util.IsEmptyRaceTime(table.Value.GetPropTable((short)tellalix.protocol.GameProp.PropName.RACE_TIME)))
                        {
                            rankChange++;
                        }
                    }
                    else if (table.Key > currentRank)
                    {
                        if (!Common.Util.IsEmptyRaceTime(table.Value.GetPropTable((short)tellalix.protocol.GameProp.PropName.RACE_TIME)))
                        {
                            rankChange++;
                        }
                    }
                }
            }
            else if (lastRank > 0)
            {
                rankChange = lastRank - currentRank;
            }
        }

        return rankChange;
    }

    /// <summary>
    /// Reads the rank change last computed by LeagueRaceLastRank. It gives 0 when the race or
    /// player has no entry.
    /// </summary>
    public int LeagueRaceRankChange(Int16 raceNo, long playerId)
    {
        Dictionary<string, LeagueRaceRankData.LeagueRaceRankValue> table = null;
        LeagueRaceRankData.LeagueRaceRankValue leagueRaceRankValue = null;
        if (leagueRaceRankData.raceTable.TryGetValue(raceNo.ToString(), out table))
        {
            if (table.TryGetValue(playerId.ToString(), out leagueRaceRankValue))
            {
                return leagueRaceRankValue.rankChange;
            }
        }
        return 0;
    }

    /// <summary>
    /// Records the player's rank and time for raceNo, computes rankChange for LeagueRaceRankChange,
    /// and outputs the rank stored before the call. A negative league or class number echoes
    /// currentRank and stores nothing. Results stay in memory until SerializeLeagueRaceRank.
    /// </summary>
    public void LeagueRaceLastRank(int leagueNo, int classNo, Int16 raceNo, long playerId, 
        int currentRank, int raceTime, tellalix.protocol.player_league_race_rank_table_info race_rank_table, 
        out int lastRank)
    {
        if (leagueNo >= 0 && classNo >= 0)
        {
            // Entering another league or class discards every race entry, so earlier ranks never
            // leak across classes.
            if (leagueRaceRankData.leagueNo != leagueNo || leagueRaceRankData.classNo != classNo)
            {
                leagueRaceRankData.leagueNo = leagueNo;
                leagueRaceRankData.classNo = classNo;
                leagueRaceRankData.raceTable.Clear();
            }

            Dictionary<string, LeagueRaceRankData.LeagueRaceRankValue> table = null;
            LeagueRaceRankData.LeagueRaceRankValue leagueRaceRankValue = null;
            if (leagueRaceRankData.raceTable.TryGetValue(raceNo.ToString(), out table))
            {
                if (table.TryGetValue(playerId.ToString(), out leagueRaceRankValue))
                {
                    lastRank = leagueRaceRankValue.lastRank;
                    int lastRaceTime = leagueRaceRankValue.lastRaceTime;

                    // When the rank is unchanged, only rankChange is zeroed. The stored race time
                    // is kept, not replaced by raceTime.
                    if (currentRank != lastRank)
                    {
                        table.Remove(playerId.ToString());
                        LeagueRaceRankData.LeagueRaceRankValue value = new LeagueRaceRankData.LeagueRaceRankValue();
                        value.lastRank = currentRank;
                        value.lastRaceTime = raceTime;
                        value.rankChange = GetRankChange(currentRank, lastRank, raceTime, lastRaceTime, race_rank_table);
                        table.Add(playerId.ToString(), value);
                    }
                    else
                    {
                        leagueRaceRankValue.rankChange = 0;
                    }
                }
                else
                {
                    LeagueRaceRankData.LeagueRaceRankValue value = new LeagueRaceRankData.LeagueRaceRankValue();
                    value.lastRank = currentRank;
                    // A player new to a race that already holds six or more players is treated as
                    // coming from rank 6. For example, a newcomer at rank 2 then gets a change
                    // counted from 6, as if there were no previous time.
                    if (table.Count >= 6)
                    {
                        lastRank = 6;
                    }
                    else
                    {
                        lastRank = currentRank;
                    }
                    value.lastRaceTime = raceTime;
                    value.rankChange = GetRankChange(currentRank, lastRank, raceTime, 0, race_rank_table);
                    table.Add(playerId.ToString(), value);
                }
            }
            else
            {
                // The first entry of a race uses the current rank as its own last rank and passes
                // 0 as the last time.
                table = new Dictionary<string, LeagueRaceRankData.LeagueRaceRankValue>();

                LeagueRaceRankData.LeagueRaceRankValue value = new LeagueRaceRankData.LeagueRaceRankValue();
                value.lastRank = currentRank;
                value.lastRaceTime = raceTime;
                value.rankChange = GetRankChange(currentRank, value.lastRank, raceTime, 0, race_rank_table);
                table.Add(playerId.ToString(), value);
                leagueRaceRankData.raceTable.Add(raceNo.ToString(), table);
                lastRank = currentRank;
            }
        }
        else
        {
            lastRank = currentRank;
        }
    }

    /// <summary>
    /// Amateur counterpart of LeagueRaceRankChange, reading amateurLeagueRaceRankData.
    /// </summary>
    public int AmateurLeagueRaceRankChange(Int16 raceNo, long playerId)
    {
        Dictionary<string, AmateurLeagueRaceRankData.AmateurLeagueRaceRankValue> table = null;
        AmateurLeagueRaceRankData.AmateurLeagueRaceRankValue rankValue = null;
        if (amateurLeagueRaceRankData.raceTable.TryGetValue(raceNo.ToString(), out table))
        {
            if (table.TryGetValue(playerId.ToString(), out rankValue))
            {
                return rankValue.rankChange;
            }
        }
        return 0;
    }

    /// <summary>
    /// Same flow as LeagueRaceLastRank without the league and class reset or the negative-number
    /// guard, so entries from any earlier race stay in place.
    /// </summary>
    public void AmateurLeagueRaceLastRank(Int16 raceNo, long playerId,
        int currentRank, int raceTime, tellalix.protocol.player_league_race_rank_table_info race_rank_table,
        out int lastRank)
    {
        Dictionary<string, AmateurLeagueRaceRankData.AmateurLeagueRaceRankValue> table = null;
        AmateurLeagueRaceRankData.AmateurLeagueRaceRankValue rankValue = null;
        if (amateurLeagueRaceRankData.raceTable.TryGetValue(raceNo.ToString(), out table))
        {
            if (table.TryGetValue(playerId.ToString(), out rankValue))
            {
                lastRank = rankValue.lastRank;
                int lastRaceTime = rankValue.lastRaceTime;

                if (currentRank != lastRank)
                {
                    table.Remove(playerId.ToString());
                    AmateurLeagueRaceRankData.AmateurLeagueRaceRankValue value = new AmateurLeagueRaceRankData.AmateurLeagueRaceRankValue();
                    value.lastRank = currentRank;
                    value.lastRaceTime = raceTime;
                    value.rankChange = GetRankChange(currentRank, lastRank, raceTime, lastRaceTime, race_rank_table);
                    table.Add(playerId.ToString(), value);
                }
                else
                {
                    rankValue.rankChange = 0;
                }
            }
            else
            {
                AmateurLeagueRaceRankData.AmateurLeagueRaceRankValue value = new AmateurLeagueRaceRankData.AmateurLeagueRaceRankValue();
                value.lastRank = currentRank;
                if (table.Count >= 6)
                {
                    lastRank = 6;
                }
                else
                {
                    lastRank = currentRank;
                }

                value.lastRaceTime = raceTime;
                value.rankChange = GetRankChange(currentRank, lastRank, raceTime, 0, race_rank_table);
                table.Add(playerId.ToString(), value);
            }
        }
        else
        {
            table = new Dictionary<string, AmateurLeagueRaceRankData.AmateurLeagueRaceRankValue>();

            AmateurLeagueRaceRankData.AmateurLeagueRaceRankValue value = new AmateurLeagueRaceRankData.AmateurLeagueRaceRankValue();
            value.lastRank = currentRank;
            value.lastRaceTime = raceTime;
            value.rankChange = GetRankChange(currentRank, value.lastRank, raceTime, 0, race_rank_table);
            table.Add(playerId.ToString(), value);
            amateurLeagueRaceRankData.raceTable.Add(raceNo.ToString(), table);
            lastRank = currentRank;
        }
    }

    /// <summary>
    /// True when leagueNo equals the recorded one. A different league is recorded, saved, and
    /// returns false, so only the first query for a new league returns false.
    /// </summary>
    public bool IsShowLeagueClass(int leagueNo)
    {
        if (leagueClassShow.leagueNo == leagueNo)
        {
            return true;
        }
        else
        {
            leagueClassShow.leagueNo = leagueNo;
            SerializeLeagueClassShowData();
            return false;
        }
    }

    /// <summary>
    /// Returns false on the first call and sets the flag, then true on later calls. The flag
    /// survives restarts only if SerializeLeagueRank runs afterwards.
    /// </summary>
    public bool IsFirstClassShow()
    {
        if (!leagueRankData.firstClassShow)
        {
            leagueRankData.firstClassShow = true;
            return false;
        }
        return leagueRankData.firstClassShow;
    }

    // クラス内の順位を記録する
    /// <summary>
    /// リーグの順位を保存する
    /// </summary>
    /// <param name="leagueNo">リーグNo</param>
    /// <param name="classNo">クラスNo</param>
    /// <param name="playerId">プレイヤーID</param>
    /// <param name="currentRank">現在の順位</param>
    /// <param name="currentPoint">現在のポイント</param>
    /// <param name="lastRank">前回の順位</param>
    /// <param name="lastPoint">前回のポイント</param>
    public void LeagueRank(int leagueNo, int classNo, long playerId, int currentRank, int currentPoint, out int lastRank, out int lastPoint)
    {
        // A negative league or class skips all bookkeeping and echoes the current values. Changes
        // made here are saved only by SerializeLeagueRank.
        if (leagueNo >= 0 && classNo >= 0)
        {
            if (leagueRankData.leagueNo != leagueNo || leagueRankData.classNo != classNo)
            {
                leagueRankData.leagueNo = leagueNo;
                leagueRankData.classNo = classNo;
                leagueRankData.rankTable.Clear();
            }
            // クラスが違ったら、作り直し

            LeagueRankData.LeagueRankValue value = null;
            // For a known player, the outputs are the values stored last time and the stored ones
            // become the current values. For example, stored rank 4 and point 100 with current
            // rank 2 and point 130 output 4 and 100, then store 2 and 130.
            if (leagueRankData.TryGetValue(playerId, out value))
            {
                lastRank = value.lastRank;
                lastPoint = value.lastPoint;
                if (currentRank != value.lastRank)
                {
                    value.lastRank = currentRank;
                }
                if (currentPoint != value.lastPoint)
                {
                    lastPoint = value.lastPoint;
                    value.lastPoint = currentPoint;
                }
            }
            else
            {
                value = new LeagueRankData.LeagueRankValue();
                value.lastRank = currentRank;
                value.lastPoint = currentPoint;
                value.playerNo = playerId;
                leagueRankData.rankTable.Add(value);
                // The check runs after the add, so it catches the seventh and later new players.
                // They report rank 6 and point 0, while the first six echo their own current
                // values.
                if (leagueRankData.rankTable.Count > 6)
                {
                    lastRank = 6;
                    lastPoint = 0;
                }
                else
                {
                    lastRank = currentRank;
                    lastPoint = currentPoint;
                }
            }
        }
        else
        {
            lastRank = currentRank;
            lastPoint = currentPoint;
        }
    }

    /// <summary>
    /// Same rule as LeagueRank without a league or class reset or a negative guard. Saving is left
    /// to SerializeAmateurLeagueRank.
    /// </summary>
    public void AmateurLeagueRank(long playerId, int currentRank, int currentPoint, out int lastRank, out int lastPoint)
    {
        AmateurLeagueRankData.AmateurLeagueRankValue value = null;
        if (amateurLeagueRankData.TryGetValue(playerId, out value))
        {
            lastRank = value.lastRank;
            lastPoint = value.lastPoint;
            if (currentRank != value.lastRank)
            {
                value.lastRank = currentRank;
            }
            if (currentPoint != value.lastPoint)
            {
                lastPoint = value.lastPoint;
                value.lastPoint = currentPoint;
            }
        }
        else
        {
            value = new AmateurLeagueRankData.AmateurLeagueRankValue();
            value.lastRank = currentRank;
            value.lastPoint = currentPoint;
            value.playerNo = playerId;
            amateurLeagueRankData.rankTable.Add(value);
            if (amateurLeagueRankData.rankTable.Count > 6)
            {
                lastRank = 6;
                lastPoint = 0;
            }
            else
            {
                lastRank = currentRank;
                lastPoint = currentPoint;
            }
        }
    }

    /// <summary>
    /// A read-only check: it stores no point, so the same point keeps returning true until
    /// LeagueRankForMain records it. An unknown player counts as having 0 points, so a current
    /// point of 0 gives false. It does clear the table in memory when the league or class changes.
    /// </summary>
    public bool IsPointChangedForMain(int leagueNo, int classNo, long playerId, int currentPoint)
    {
        int lastPoint = 0;

        if (leagueNo >= 0 && classNo >= 0)
        {
            if (leagueRankDataForMain.leagueNo != leagueNo || leagueRankDataForMain.classNo != classNo)
            {
                leagueRankDataForMain.leagueNo = leagueNo;
                leagueRankDataForMain.classNo = classNo;
                leagueRankDataForMain.rankTable.Clear();
            }

            LeagueRankData.LeagueRankValue value = null;
            if (leagueRankDataForMain.TryGetValue(playerId, out value))
            {
                lastPoint = value.lastPoint;
            }
            else
            {
                lastPoint = 0;
            }

            if (currentPoint == lastPoint)
            {
                return false;
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Records only points. A new entry keeps the default lastRank 0, and its first call echoes
    /// currentPoint as lastPoint.
    /// </summary>
    public void AmateurLeagueRankForMain(long playerId, int currentPoint, out int lastPoint)
    {
        AmateurLeagueRankData.AmateurLeagueRankValue value = null;
        if (amateurLeagueRankDataForMain.TryGetValue(playerId, out value))
        {
            lastPoint = value.lastPoint;
            if (currentPoint != value.lastPoint)
            {
                lastPoint = value.lastPoint;
                value.lastPoint = currentPoint;
            }
        }
        else
        {
            value = new AmateurLeagueRankData.AmateurLeagueRankValue();
            value.lastPoint = currentPoint;
            value.playerNo = playerId;
            // The Add helper rejects only the same object. A new object is always appended here,
            // because TryGetValue found no entry for this playerNo.
            amateurLeagueRankDataForMain.Add(value);
            lastPoint = currentPoint;
        }
    }

    /// <summary>
    /// Like LeagueRank but on the ForMain copy. A new player always echoes the current rank and
    /// point, with no cap at rank 6.
    /// </summary>
    public void LeagueRankForMain(int leagueNo, int classNo, long playerId, int currentRank, int currentPoint, out int lastRank, out int lastPoint)
    {
        if (leagueNo >= 0 && classNo >= 0)
        {
            if (leagueRankDataForMain.leagueNo != leagueNo || leagueRankDataForMain.classNo != classNo)
            {
                leagueRankDataForMain.leagueNo = leagueNo;
                leagueRankDataForMain.classNo = classNo;
                leagueRankDataForMain.rankTable.Clear();
            }

            LeagueRankData.LeagueRankValue value = null;
            if (leagueRankDataForMain.TryGetValue(playerId, out value))
            {
                lastRank = value.lastRank;
                lastPoint = value.lastPoint;
                if (currentRank != value.lastRank)
                {
                    value.lastRank = currentRank;
                }
                if (currentPoint != value.lastPoint)
                {
                    lastPoint = value.lastPoint;
                    value.lastPoint = currentPoint;
                }
            }
            else
            {
                value = new LeagueRankData.LeagueRankValue();
                value.lastRank = currentRank;
                value.lastPoint = currentPoint;
                value.playerNo = playerId;
                leagueRankDataForMain.Add(value);
                lastRank = currentRank;
                lastPoint = currentPoint;
            }
        }
        else
        {
            lastRank = currentRank;
            lastPoint = currentPoint;
        }
    }

    /// <summary>
    /// Marks each track number not seen before as new. Known tracks keep their flag, so a track
    /// already marked seen stays seen. Nothing is saved here; the next SetMissionIsNewTrackTable
    /// call writes these additions too.
    /// </summary>
    public void UpdateMissionIsNewTrackTable(Dictionary<Int16, tellalix.protocol.game_track_info> table)
    {
        if (missionIsNewTrack == null) { return; }
        if (missionIsNewTrack.trackTable == null) { return; }
        foreach (var k in table)
        {
            var trackNo = k.Key.ToString();
            if (!missionIsNewTrack.trackTable.ContainsKey(trackNo))
            {
                missionIsNewTrack.trackTable.Add(trackNo, true);
            }
        }
    }

    /// <summary>
    /// Stores false for the track whether or not it was listed before, then saves the whole table.
    /// </summary>
    public void SetMissionIsNewTrackTable(int trackNo)
    {
        if (missionIsNewTrack == null) { return; }
        if (missionIsNewTrack.trackTable == null) { return; }

        missionIsNewTrack.trackTable.Remove(trackNo.ToString());
        missionIsNewTrack.trackTable.Add(trackNo.ToString(), false);
        SerializeMissionIsNewTrackData();
    }

    /// <summary>
    /// An unknown track reads as not new, because TryGetValue leaves isNew false.
    /// </summary>
    public bool GetMissionIsNewTrackTable(int trackNo)
    {
        if (missionIsNewTrack == null) { return false; }
        if (missionIsNewTrack.trackTable == null) { return false; }

        bool isNew = false;

        missionIsNewTrack.trackTable.TryGetValue(trackNo.ToString(), out isNew);
        return isNew;
    }

    /// <summary>
    /// Builds the instance on first access, which also loads every saved table from disk.
    /// </summary>
    public static RankData instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new RankData();
                return m_instance;
            }
            return m_instance;
        }
    }

    /// <summary>
    /// リーグクラス情報をデシリアライズ
    /// </summary>
    public void DeSerializeLeagueClassShowData()
    {
        leagueClassShow = GameDataFormatter.DeSerialize<RankData.LeagueClassShow>(leagueClassShowFileName) as RankData.LeagueClassShow;
    }

    /// <summary>
    /// リーグクラス情報をシリアライズ
    /// </summary>
    public void SerializeLeagueClassShowData()
    {
        GameDataFormatter.Serialize(leagueClassShowFileName, leagueClassShow);
    }

    /// <summary>
    /// ミッション最新トラック情報をデシリアライズ
    /// </summary>
    public void DeSerializeMissionIsNewTrackData()
    {
        missionIsNewTrack = GameDataFormatter.DeSerialize<RankData.MissionIsNewTrack>(missionIsNewTrackFileName) as RankData.MissionIsNewTrack;
    }

    /// <summary>
    /// ミッション最新トラック情報をシリアライズ
    /// </summary>
    public void SerializeMissionIsNewTrackData()
    {
        GameDataFormatter.Serialize(missionIsNewTrackFileName, missionIsNewTrack);
    }

    /// <summary>
    /// ツールチップ表示情報をデシリアライズ
    /// </summary>
    public void DeSerializeToolTipData()
    {
        toolTipData = GameDataFormatter.DeSerialize<RankData.ToolTipShow>(toolTipShowFileName) as RankData.ToolTipShow;
    }

    /// <summary>
    /// ツールチップ表示情報をシリアライズ
    /// </summary>
    public void SerializeToolTipData()
    {
        GameDataFormatter.Serialize(toolTipShowFileName, toolTipData);
    }

    /// <summary>
    /// メインメニューボタン表示情報をデシリアライズ
    /// </summary>
    public void DeSerializeMainMenuButtonNewData()
    {
        mainMenuButtonNewData = GameDataFormatter.DeSerialize<RankData.MainMenuButtonNewData>(mainMenuButtonNewDataFileName) as RankData.MainMenuButtonNewData;
    }

    /// <summary>
    /// メインメニューボタン表示情報をシリアライズ
    /// </summary>
    public void SerializeMainMenuButtonNewData()
    {
        GameDataFormatter.Serialize(mainMenuButtonNewDataFileName, mainMenuButtonNewData);
    }

    /// <summary>
    /// クルー情報をデシリアライズ
    /// </summary>
    public void DeSerializeCrewData()
    {
        crewData = GameDataFormatter.DeSerialize<RankData.CrewData>(crewDataFileName) as RankData.CrewData;
    }

    /// <summary>
    /// クルー情報をシリアライズ
    /// </summary>
    public void SerializeCrewData()
    {
        GameDataFormatter.Serialize(crewDataFileName, crewData);

    }

    /// <summary>
    /// クラン結果表示情報をデシリアライズ
    /// </summary>
    public void DeSerializeClanData()
    {
        clanData = GameDataFormatter.DeSerialize<RankData.ClanData>(clanDataFileName) as RankData.ClanData;
    }

    /// <summary>
    /// クラン結果表示情報をシリアライズ
    /// </summary>
    public void SerializeClanData()
    {
        GameDataFormatter.Serialize(clanDataFileName, clanData);
    }

    /// <summary>
    /// アマチュアリーグの順位情報をシリアライズ
    /// </summary>
    public void SerializeAmateurLeagueRank()
    {
        GameDataFormatter.Serialize(amateurLeagueRankFileName, amateurLeagueRankData);
    }
    /// <summary>
    /// アマチュアリーグの順位情報をデシリアライズ
    /// </summary>
    public void DeSerializeAmateurLeagueRank()
    {
        amateurLeagueRankData = GameDataFormatter.DeSerialize<RankData.AmateurLeagueRankData>(amateurLeagueRankFileName) as RankData.AmateurLeagueRankData;
    }

    /// <summary>
    /// リーグの順位情報をシリアライズ
    /// </summary>
    public void SerializeLeagueRank()
    {
        GameDataFormatter.Serialize(leagueRankFileName, leagueRankData);
    }
    /// <summary>
    /// リーグの順位情報をデシリアライズ
    /// </summary>
    public void DeSerializeLeagueRank()
    {
        leagueRankData = GameDataFormatter.DeSerialize<RankData.LeagueRankData>(leagueRankFileName) as RankData.LeagueRankData;
    }

    /// <summary>
    /// リーグの順位情報をシリアライズ
    /// </summary>
    public void SerializeLeagueRankForMain()
    {
        GameDataFormatter.Serialize(leagueRankForMainFileName, leagueRankDataForMain);
    }
    /// <summary>
    /// リーグの順位情報をデシリアライズ
    /// </summary>
    public void DeSerializeLeagueRankForMain()
    {
        leagueRankDataForMain = GameDataFormatter.DeSerialize<RankData.LeagueRankData>(leagueRankForMainFileName) as RankData.LeagueRankData;
    }

    public void DeSerializeAmateurLeagueRankForMain()
    {
        amateurLeagueRankDataForMain = GameDataFormatter.DeSerialize<RankData.AmateurLeagueRankData>(amateurLeagueRankForMainFileName) as RankData.AmateurLeagueRankData;
    }

    /// <summary>
    /// アマチュアリーグの順位情報をシリアライズ
    /// </summary>
    public void SerializeAmateurLeagueRankForMain()
    {
        GameDataFormatter.Serialize(amateurLeagueRankForMainFileName, amateurLeagueRankDataForMain);
    }

    /// <summary>
    /// リーグレース順位情報をシリアライズ
    /// </summary>
    public void SerializeLeagueRaceRank()
    {
        GameDataFormatter.Serialize(leagueRaceRankFileName, leagueRaceRankData);
    }
    /// <summary>
    /// リーグレース順位情報をデシリアライズ
    /// </summary>
    public void DeSerializeLeagueRaceRank()
    {
        leagueRaceRankData = GameDataFormatter.DeSerialize<RankData.LeagueRaceRankData>(leagueRaceRankFileName) as RankData.LeagueRaceRankData;
    }

    /// <summary>
    /// アマチュアリーグレース順位情報をシリアライズ
    /// </summary>
    public void SerializeAmateurLeagueRaceRank()
    {
        GameDataFormatter.Serialize(amateurLeagueRaceRankFileName, amateurLeagueRaceRankData);
    }
    /// <summary>
    /// アマチュアリーグレース順位情報をデシリアライズ
    /// </summary>
    public void DeSerializeAmateurLeagueRaceRank()
    {
        amateurLeagueRaceRankData = GameDataFormatter.DeSerialize<RankData.AmateurLeagueRaceRankData>(amateurLeagueRaceRankFileName) as RankData.AmateurLeagueRaceRankData;
    }

    /// <summary>
    /// カップ順位情報をシリアライズ
    /// </summary>
    public void SerializeCupClassRank()
    {
        GameDataFormatter.Serialize(cupClassRankfileName, cupClassRank);
        GameDataFormatter.Serialize(cupClassRankInTrackfileName, cupClassRankInTrack);
    }

    /// <summary>
    /// Its empty body leaves both cup fields as they are. The constructor then creates them empty,
    /// so saved cup files are written by SerializeCupClassRank but not read back here.
    /// </summary>
    public void DeSerializeCupClassRank()
    {
    }


    /// <summary>
    /// Converts objects to and from JSON files in Application.persistentDataPath using JsonFx.
    /// Every read or write opens and closes the whole file.
    /// </summary>
    public class GameDataFormatter
    {
        /// <summary>
        /// FileMode.Create truncates any existing file before the JSON is written. If JsonFx throws
        /// SerializationException, the exception is swallowed and the file is left empty. A later
        /// DeSerialize of that file then fails and falls back to a fresh object.
        /// </summary>
        public static void Serialize(string fileName, object obj)
        {
            string path = Application.persistentDataPath + "/" + fileName;

            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                try
                {
                    string json = JsonFx.Json.JsonWriter.Serialize(obj);
                    byte[] bDat = System.Text.Encoding.UTF8.GetBytes(json);
                    //文字列をbyte型配列からファイルに書き込む
                    fs.Write(bDat, 0, bDat.Length);
                }
                catch (SerializationException)
                {
                }
                fs.Close();
            }
        }

        /// <summary>
        /// Returns null when the file does not exist or when any exception occurs while reading or
        /// parsing. Callers cast the result with as and treat null as "start empty".
        /// </summary>
        public static object DeSerialize<T>(string fileName)
        {
            object deserialize = null;
            string path = Application.persistentDataPath + "/" + fileName;

            if (!File.Exists(path))
            {
                return deserialize;
            }

            using (FileStream fs = new FileStream(path, FileMode.Open))
            {
                try
                {
                    // The whole file is read into one buffer sized from the stream length before
                    // it is decoded and parsed.
                    byte[] bDat = new byte[fs.Length];
                    fs.Read(bDat, 0, (int)fs.Length);
                    string json = System.Text.Encoding.Default.GetString(bDat);
                    //指定されたジェネリック型にキャスト
                    deserialize = JsonFx.Json.JsonReader.Deserialize<T>(json);
                }
                catch (System.Exception)
                {
                    return null;
                }
                fs.Close();
            }
            return deserialize;
        }
    }
}
