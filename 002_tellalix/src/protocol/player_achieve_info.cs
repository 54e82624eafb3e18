/*
 * Holds a map from short keys to int values and carries it through the Wave object interface:
 * copy, merge, clone, a size count and a binary form. The binary form is a uint entry count
 * followed by each key and its value in turn, and Deserialize reads that same order back.
 * Deserialize and MergeFrom both route every pair through SetPropTable, so a key seen twice keeps
 * its last value. CopyFrom is Clear followed by MergeFrom.
 */
namespace tellalix.protocol
{
    public class player_achieve_info : PelteRa.NET.Wave.IObjectBase
    {
        /// <summary>
        /// Keys are unique because SetPropTable assigns through the indexer, which overwrites
        /// rather than adding a second entry.
        /// </summary>
        private System.Collections.Generic.Dictionary<short, int> propTable_ = new System.Collections.Generic.Dictionary<short, int>();

        public player_achieve_info()
        {
        }

        /// <summary>
        /// Merging into the new empty table gives an independent copy, since keys and values are
        /// both value types.
        /// </summary>
        public player_achieve_info(player_achieve_info from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// A single descriptor shared by every instance; RuntimeTypeInfo returns the same object.
        /// </summary>
        private static PelteRa.NET.Wave.TypeInfo player_achieve_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(241720319, 1, "tellalix.protocol.player_achieve_info");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
        {
            return player_achieve_infoTypeInfo_;
        }

        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public PelteRa.NET.Wave.IObjectBase NewInstance()
        {
            return new player_achieve_info();
        }

        public PelteRa.NET.Wave.IObjectBase Clone()
        {
            return new player_achieve_info(this);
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
        /// Counts 4 bytes for the entry count, 2 per short key and 4 per int value; three entries
        /// give 4 + 6 + 12 = 22.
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
            CopyFrom((player_achieve_info)from);
        }

        /// <summary>
        /// Without the self check, Clear would empty the source before MergeFrom could read it. The
        /// source must not be null.
        /// </summary>
        public void CopyFrom(player_achieve_info from)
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
            MergeFrom((player_achieve_info)from);
        }

        /// <summary>
        /// Adds or overwrites each source entry; keys only in this table stay, and on a shared key
        /// the source wins. For example, {1:5, 2:7} merged with {2:9} becomes {1:5, 2:9}.
        /// </summary>
        public void MergeFrom(player_achieve_info from)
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
        /// Pairs go out in the dictionary's enumeration order. The method returns false at the
        /// first failed write, with the earlier output already in the stream.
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
        /// Existing entries are not cleared first, so decoded pairs are added or overwrite. On a
        /// failed read it returns false and keeps the pairs already applied; call Clear first for a
        /// fresh decode.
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
        /// Returns the live dictionary, so changes made by the caller change this object.
        /// </summary>
        public System.Collections.Generic.Dictionary<short, int> GetPropTable()
        {
            return propTable_;
        }

        /// <summary>
        /// Use this overload to tell a missing key from a stored zero.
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
