/*
 * Combines three keyed tables into one record: int properties, text values and nested
 * player_league_final_race_car_info objects. The record is serialized section by section in that
 * fixed order. Each section is a uint count followed by key and value pairs. Deserialize reads the
 * sections back in the same order and builds a new nested object for every entry of the third
 * table. Size adds up the same three sections. CopyFrom, Clone and the copy constructor route
 * through MergeFrom, which copies ints and strings by value but stores the nested race car objects
 * by reference, so clones share them.
 */
using PelteRa.NET.Wave;
using System.Collections.Generic;
using System.IO;
namespace tellalix.protocol
{
    public class player_league_rank_info:IObjectBase
    {
        /// <summary>
        /// First section on the wire: int values keyed by short.
        /// </summary>
        private Dictionary<short, int> propTable_ = new Dictionary<short, int >();
        /// <summary>
        /// Second section: text values keyed by short, read and written as Unicode strings.
        /// </summary>
        private Dictionary<short, string> textTable_ = new Dictionary<short, string >();
        /// <summary>
        /// Third section: nested race car records keyed by short, held by reference.
        /// </summary>
        private Dictionary<short, player_league_final_race_car_info> raceCarTableInfo_ = new Dictionary<short, player_league_final_race_car_info >();
        public player_league_rank_info(){}
        /// <summary>
        /// A copy built here shares its race car objects with the source, so editing a nested
        /// record through either one affects both.
        /// </summary>
        public player_league_rank_info(player_league_rank_info from){MergeFrom(from);}
        private static TypeInfo player_league_rank_infoTypeInfo_ = new TypeInfo(190792623u, 1, "revol.protocol.player_league_rank_info");
        public static TypeInfo StaticTypeInfo(){return player_league_rank_infoTypeInfo_;}
        public TypeInfo RuntimeTypeInfo(){return StaticTypeInfo();}
        public IObjectBase NewInstance(){return new player_league_rank_info();}
        public IObjectBase Clone(){return new player_league_rank_info(this);}
        public void Clear()
        {
            // Clears all three tables but leaves nested race car objects themselves unchanged,
            // since only the references are dropped.
            propTable_.Clear();
            textTable_.Clear();
            raceCarTableInfo_.Clear();
        }
        public bool Initialized()
        {
            // No field is required, so this always reports true.
            return true;
        }
        public int Size()
        {
            // With 1 int, no text and 2 race car entries, the result is 4 + 6 + 4 + 0 + 4 + 4 plus
            // the two nested sizes from Internal.Size. An empty record is 12 bytes, from the three
            // counts alone.
            int size = 0;
            size += 4;
            size += 2 * propTable_.Count;
            size += 4 * propTable_.Count;
            size += 4;
            size += 2 * textTable_.Count;
            foreach(KeyValuePair<short, string> pair in textTable_)
            {
                size += Internal.SizeUnicodeString(pair.Value);
            }
            size += 4;
            size += 2 * raceCarTableInfo_.Count;
            foreach(KeyValuePair<short, player_league_final_race_car_info> pair in raceCarTableInfo_)
            {
                size += Internal.Size(pair.Value);
            }
            return size;
        }
        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((player_league_rank_info)from);
        }
        public void CopyFrom(player_league_rank_info from)
        {
            // Returning here stops Clear from emptying all three tables that MergeFrom would then
            // read from.
            if(from == this)
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((player_league_rank_info)from);
        }
        /// <summary>
        /// Each table is overlaid in turn: keys in the source replace matching entries, other
        /// entries stay.
        /// </summary>
        public void MergeFrom(player_league_rank_info from)
        {
            if(from == this)
            {
                return;
            }
            foreach(KeyValuePair<short, int> pair in from.GetPropTable())
            {
                SetPropTable(pair.Key, pair.Value);
            }
            foreach(KeyValuePair<short, string> pair in from.GetTextTable())
            {
                SetTextTable(pair.Key, pair.Value);
            }
            // A replaced race car entry is swapped for the source's object as a whole, not merged
            // property by property.
            foreach(KeyValuePair<short, player_league_final_race_car_info> pair in from.GetRaceCarTableInfo())
            {
                SetRaceCarTableInfo(pair.Key, pair.Value);
            }
        }
        public bool Serialize(Stream stream)
        {
            BinaryWriter output = new BinaryWriter(stream);
            // Stops at the first failed write and returns false; the sections already written stay
            // on the stream.
            uint sizePropTable = (uint)propTable_.Count;
            if (!Internal.Serialize(output, sizePropTable))
            {
                return false;
            }
            foreach (KeyValuePair<short, int> pair in propTable_)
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
            uint sizeTextTable = (uint)textTable_.Count;
            if (!Internal.Serialize(output, sizeTextTable))
            {
                return false;
            }
            foreach (KeyValuePair<short, string> pair in textTable_)
            {
                if (!Internal.Serialize(output, pair.Key))
                {
                    return false;
                }
                if (!Internal.SerializeUnicodeString(output, pair.Value))
                {
                    return false;
                }
            }
            // The third section starts right after the last text pair, so Deserialize must consume
            // both earlier sections fully before it can read this count.
            uint sizeRaceCarTableInfo = (uint)raceCarTableInfo_.Count;
            if (!Internal.Serialize(output, sizeRaceCarTableInfo))
            {
                return false;
            }
            foreach (KeyValuePair<short, player_league_final_race_car_info> pair in raceCarTableInfo_)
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
            // No table is cleared first, so entries read here are added to whatever the record
            // already holds, and a failure partway leaves the earlier sections filled.
            BinaryReader input = new BinaryReader(stream);
            uint sizePropTable = 0;
            if (!Internal.Deserialize(input, out sizePropTable))
            {
                return false;
            }
            for (uint iPropTable = 0; iPropTable < sizePropTable; iPropTable++)
            {
                short key;
                if (!Internal.Deserialize(input, out key))
                {
                    return false;
                }
                int value;
                if (!Internal.Deserialize(input, out value))
                {
                    return false;
                }
                SetPropTable(key, value);
            }
            uint sizeTextTable = 0;
            if (!Internal.Deserialize(input, out sizeTextTable))
            {
                return false;
            }
            for (uint iTextTable = 0; iTextTable < sizeTextTable; iTextTable++)
            {
                short key;
                if (!Internal.Deserialize(input, out key))
                {
                    return false;
                }
                string value;
                if (!Internal.DeserializeUnicodeString(input, out value))
                {
                    return false;
                }
                SetTextTable(key, value);
            }
            uint sizeRaceCarTableInfo = 0;
            if (!Internal.Deserialize(input, out sizeRaceCarTableInfo))
            {
                return false;
            }
            // Each iteration reads one key and then a complete nested record; a key repeated in
            // the stream keeps the last record read.
            for (uint iRaceCarTableInfo = 0; iRaceCarTableInfo < sizeRaceCarTableInfo; iRaceCarTableInfo++)
            {
                short key;
                if (!Internal.Deserialize(input, out key))
                {
                    return false;
                }
                // A fresh object per entry keeps the keys from sharing one race car record.
                player_league_final_race_car_info value = new player_league_final_race_car_info();
                if (!Internal.Deserialize(input, value))
                {
                    return false;
                }
                SetRaceCarTableInfo(key, value);
            }
            return true;
        }
        public Dictionary<short, int> GetPropTable()
        {
            return propTable_;
        }
        public bool GetPropTable(short key, out int value)
        {
            return propTable_.TryGetValue(key, out value);
        }
        /// <summary>
        /// Returns 0 when the key is absent; use the out overload to detect absence.
        /// </summary>
        public int GetPropTable(short key)
        {
            int value = 0;
            propTable_.TryGetValue(key, out value);
            return value;
        }
        public void SetPropTable(short key, int value)
        {
            propTable_[key] = value;
        }
        public Dictionary<short, string> GetTextTable()
        {
            return textTable_;
        }
        public bool GetTextTable(short key, out string value)
        {
            return textTable_.TryGetValue(key, out value);
        }
        /// <summary>
        /// A missing key returns string.Empty; the out overload instead returns false and leaves
        /// value null.
        /// </summary>
        public string GetTextTable(short key)
        {
            string value;
            if (!textTable_.TryGetValue(key, out value))
            {
                value = string.Empty;
            }
            return value;
        }
        public void SetTextTable(short key, string value)
        {
            textTable_[key] = value;
        }
        /// <summary>
        /// Returns the live dictionary, so nested records reached through it can be changed in
        /// place.
        /// </summary>
        public Dictionary<short, player_league_final_race_car_info> GetRaceCarTableInfo()
        {
            return raceCarTableInfo_;
        }
        public bool GetRaceCarTableInfo(short key, out player_league_final_race_car_info value)
        {
            return raceCarTableInfo_.TryGetValue(key, out value);
        }
        /// <summary>
        /// Stores the given object itself, so later changes to it by the caller show up in this
        /// record.
        /// </summary>
        public void SetRaceCarTableInfo(short key, player_league_final_race_car_info value)
        {
            raceCarTableInfo_[key] = value;
        }
    }
}
