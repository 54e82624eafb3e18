/*
 * Holds a map from short keys to int values and carries it through the Wave object interface:
 * copy, merge, clone, a size count and a binary form. The binary layout is a uint count followed
 * by each key and then its value, and Deserialize reads the pairs back in that order. Deserialize
 * and MergeFrom both pass each pair through SetPropTable, so a repeated key keeps its last value.
 * CopyFrom clears the table and then merges the source into it.
 */
namespace tellalix.protocol
{
    public class player_crew_set_info : PelteRa.NET.Wave.IObjectBase
    {
        /// <summary>
        /// One int value per short key; the indexer assignment in SetPropTable overwrites an
        /// existing key.
        /// </summary>
        private System.Collections.Generic.Dictionary<short, int> propTable_ = new System.Collections.Generic.Dictionary<short, int>();

        public player_crew_set_info()
        {
        }

        /// <summary>
        /// Keys and values are value types, so the copy shares nothing with the source.
        /// </summary>
        public player_crew_set_info(player_crew_set_info from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// A single descriptor shared by every instance; RuntimeTypeInfo returns the same object.
        /// </summary>
        private static PelteRa.NET.Wave.TypeInfo player_crew_set_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(241974655, 1, "tellalix.protocol.player_crew_set_info");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
        {
            return player_crew_set_infoTypeInfo_;
        }

        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public PelteRa.NET.Wave.IObjectBase NewInstance()
        {
            return new player_crew_set_info();
        }

        public PelteRa.NET.Wave.IObjectBase Clone()
        {
            return new player_crew_set_info(this);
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
        /// Counts 4 bytes for the count, 2 per key and 4 per value; five entries give 4 + 10 + 20 =
        /// 34.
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
            CopyFrom((player_crew_set_info)from);
        }

        /// <summary>
        /// The self check keeps Clear from emptying the source before it is read. The source must
        /// not be null.
        /// </summary>
        public void CopyFrom(player_crew_set_info from)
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
            MergeFrom((player_crew_set_info)from);
        }

        /// <summary>
        /// Adds or overwrites each source entry; keys present only here are kept, and on a shared
        /// key the source's value replaces this one.
        /// </summary>
        public void MergeFrom(player_crew_set_info from)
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
        /// Pairs are written in the dictionary's enumeration order. The method returns false at the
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
        /// Nothing is cleared first, so decoded pairs are added to or overwrite the current
        /// entries. A failed read returns false with the pairs read so far already applied.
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
        /// Returns the live dictionary, so changes by the caller are changes to this object.
        /// </summary>
        public System.Collections.Generic.Dictionary<short, int> GetPropTable()
        {
            return propTable_;
        }

        /// <summary>
        /// Returns false when the key is absent, which tells a missing key from a stored 0.
        /// </summary>
        public bool GetPropTable(short key, out int value)
        {
            return propTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// Returns 0 for a missing key, the same as a stored 0.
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
