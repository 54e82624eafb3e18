/*
 * Holds a map from short keys to int values and carries it through the Wave object interface:
 * copy, merge, clone, a size count and a binary form. player_mission_progress_info holds these as
 * the values of its race table and decodes a new one per entry. The binary layout is a uint count
 * followed by each key and value, and Deserialize reads it back in that order. Both Deserialize
 * and MergeFrom go through SetPropTable, so a repeated key keeps its last value, and CopyFrom is
 * Clear then MergeFrom.
 */
namespace tellalix.protocol
{
    public class player_mission_progress_race_info : PelteRa.NET.Wave.IObjectBase
    {
        /// <summary>
        /// One int per short key; SetPropTable's indexer assignment replaces an existing value
        /// instead of adding a duplicate.
        /// </summary>
        private System.Collections.Generic.Dictionary<short, int> propTable_ = new System.Collections.Generic.Dictionary<short, int>();

        public player_mission_progress_race_info()
        {
        }

        /// <summary>
        /// Keys and values are value types, so the copy is independent of the source.
        /// </summary>
        public player_mission_progress_race_info(player_mission_progress_race_info from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// A single descriptor shared by every instance; RuntimeTypeInfo returns the same object.
        /// </summary>
        private static PelteRa.NET.Wave.TypeInfo player_mission_progress_race_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(127855167, 1, "tellalix.protocol.player_mission_progress_race_info");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
        {
            return player_mission_progress_race_infoTypeInfo_;
        }

        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public PelteRa.NET.Wave.IObjectBase NewInstance()
        {
            return new player_mission_progress_race_info();
        }

        public PelteRa.NET.Wave.IObjectBase Clone()
        {
            return new player_mission_progress_race_info(this);
        }

        public void Clear()
        {
            propTable_.Clear();
        }

        /// <summary>
        /// Returns true for any state, including an empty table.
        /// </summary>
        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Counts 4 bytes for the count, 2 per short key and 4 per int value; an empty table gives
        /// 4, and two entries give 4 + 4 + 8 = 16.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += 4;
            size += 2 * propTable_.Count;
            size += 4 * propTable_.Count;
            return size;
        }

        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
        {
            CopyFrom((player_mission_progress_race_info)from);
        }

        /// <summary>
        /// The self check keeps Clear from emptying the source before MergeFrom reads it. The
        /// source must not be null.
        /// </summary>
        public void CopyFrom(player_mission_progress_race_info from)
        {
            if (from == this)
            {
                return;
            }

            this.Clear();
            this.MergeFrom(from);
        }

        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
        {
            MergeFrom((player_mission_progress_race_info)from);
        }

        /// <summary>
        /// Each source entry is added or overwrites; for example {3:1} merged with {3:4, 5:2}
        /// becomes {3:4, 5:2}.
        /// </summary>
        public void MergeFrom(player_mission_progress_race_info from)
        {
            if (from == this)
            {
                return;
            }

            foreach (System.Collections.Generic.KeyValuePair<short, int> kv in from.GetPropTable())
            {
                SetPropTable(kv.Key, kv.Value);
            }
        }

        /// <summary>
        /// Pairs are written in the dictionary's enumeration order. The method returns false on the
        /// first failed write, leaving partial output in the stream.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            uint PropTableCount = (uint)propTable_.Count;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, PropTableCount))
            {
                return false;
            }

            foreach (System.Collections.Generic.KeyValuePair<short, int> kv in propTable_)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, kv.Key))
                {
                    return false;
                }

                if (!PelteRa.NET.Wave.Internal.Serialize(writer, kv.Value))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The table is not cleared first, so decoded pairs join the current ones. A failed read
        /// returns false with earlier pairs already applied.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            uint PropTableCount = 0;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out PropTableCount))
            {
                return false;
            }

            for (uint i = 0; i < PropTableCount; i++)
            {
                short PropTable_key;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out PropTable_key))
                {
                    return false;
                }

                int PropTable_value;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out PropTable_value))
                {
                    return false;
                }

                SetPropTable(PropTable_key, PropTable_value);
            }

            return true;
        }

        /// <summary>
        /// Returns the live dictionary, so changes by the caller change this object.
        /// </summary>
        public System.Collections.Generic.Dictionary<short, int> GetPropTable()
        {
            return propTable_;
        }

        /// <summary>
        /// Returns false for a missing key, which tells it apart from a stored 0.
        /// </summary>
        public bool GetPropTable(short key, out int value)
        {
            return propTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// Returns 0 when the key is absent, the same as a stored 0.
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

    }
}
