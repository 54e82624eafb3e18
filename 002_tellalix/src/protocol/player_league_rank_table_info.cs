/*
 * Maps short keys to player_league_rank_info records, which themselves hold nested race car
 * tables. Serialize writes a uint count and then each key followed by its full nested record.
 * Deserialize rebuilds a new record per key in that order. Size sums 4 bytes for the count, 2 per
 * key and Internal.Size of each record. MergeFrom, used by CopyFrom, Clone and the copy
 * constructor, stores the nested records by reference, so copies share the same records.
 */
using PelteRa.NET.Wave;
using System.Collections.Generic;
using System.IO;
namespace tellalix.protocol
{
    public class player_league_rank_table_info:IObjectBase
    {
        public player_league_rank_table_info(){}
        /// <summary>
        /// The copy shares every player_league_rank_info with the source; a change to one ranking
        /// record is seen through both tables.
        /// </summary>
        public player_league_rank_table_info(player_league_rank_table_info from){MergeFrom(from);}
        private static TypeInfo player_league_rank_table_infoTypeInfo_ = new TypeInfo(168404031u, 1, "revol.protocol.player_league_rank_table_info");
        public static TypeInfo StaticTypeInfo(){return player_league_rank_table_infoTypeInfo_;}
        public TypeInfo RuntimeTypeInfo(){return StaticTypeInfo();}
        public IObjectBase NewInstance(){return new player_league_rank_table_info();}
        public IObjectBase Clone(){return new player_league_rank_table_info(this);}
        public void Clear()
        {
            // Only drops the references; records still held elsewhere keep all three of their
            // tables.
            leagueRankTable_.Clear();
        }
        public bool Initialized()
        {
            return true;
        }
        public int Size()
        {
            // An empty table is 4 bytes, and each entry adds 2 for its key plus the full nested
            // size of its ranking record.
            int size = 0;
            size += 4;
            size += 2 * leagueRankTable_.Count;
            foreach(KeyValuePair<short, player_league_rank_info> pair in leagueRankTable_)
            {
                size += Internal.Size(pair.Value);
            }
            return size;
        }
        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((player_league_rank_table_info)from);
        }
        public void CopyFrom(player_league_rank_table_info from)
        {
            // Without this check, Clear would empty the table that MergeFrom is about to copy
            // from.
            if(from == this)
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((player_league_rank_table_info)from);
        }
        /// <summary>
        /// Matching keys are replaced by the source's record as a whole; keys only in this table
        /// stay.
        /// </summary>
        public void MergeFrom(player_league_rank_table_info from)
        {
            if(from == this)
            {
                return;
            }
            foreach(KeyValuePair<short, player_league_rank_info> pair in from.GetLeagueRankTable())
            {
                SetLeagueRankTable(pair.Key, pair.Value);
            }
        }
        public bool Serialize(Stream stream)
        {
            BinaryWriter output = new BinaryWriter(stream);
            uint sizeLeagueRankTable = (uint)leagueRankTable_.Count;
            if (!Internal.Serialize(output, sizeLeagueRankTable))
            {
                return false;
            }
            // Each key is followed at once by its nested record, and a failed write returns false
            // with earlier bytes left on the stream.
            foreach (KeyValuePair<short, player_league_rank_info> pair in leagueRankTable_)
            {
                if (!Internal.Serialize(output, pair.Key))
                {
                    return false;
                }
                if (!Internal.Serialize(output, pair.Value))
                {
                    return false;
                }
            }
            return true;
        }
        public bool Deserialize(Stream stream)
        {
            BinaryReader input = new BinaryReader(stream);
            uint sizeLeagueRankTable = 0;
            if (!Internal.Deserialize(input, out sizeLeagueRankTable))
            {
                return false;
            }
            // Reads as many key and record pairs as the count says, adding to existing entries; a
            // repeated key keeps the last record read.
            for (uint iLeagueRankTable = 0; iLeagueRankTable < sizeLeagueRankTable; iLeagueRankTable++)
            {
                short key;
                if (!Internal.Deserialize(input, out key))
                {
                    return false;
                }
                // A new record per entry stops keys from sharing one ranking object.
                player_league_rank_info value = new player_league_rank_info();
                if (!Internal.Deserialize(input, value))
                {
                    return false;
                }
                SetLeagueRankTable(key, value);
            }
            return true;
        }
        /// <summary>
        /// Returns the live dictionary, so edits through it change this table.
        /// </summary>
        public Dictionary<short, player_league_rank_info> GetLeagueRankTable()
        {
            return leagueRankTable_;
        }
        public bool GetLeagueRankTable(short key, out player_league_rank_info value)
        {
            return leagueRankTable_.TryGetValue(key, out value);
        }
        public void SetLeagueRankTable(short key, player_league_rank_info value)
        {
            leagueRankTable_[key] = value;
        }
        /// <summary>
        /// This instance field is initialized before any constructor body runs, so the copy
        /// constructor's MergeFrom can use it even though it is declared last.
        /// </summary>
        private Dictionary<short, player_league_rank_info> leagueRankTable_ = new Dictionary<short, player_league_rank_info >();
    }
}
