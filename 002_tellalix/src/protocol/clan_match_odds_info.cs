/*
 * Bundles a player number with a short-to-int table and a short-to-string table, and reads and
 * writes them as binary through the PelteRa.NET.Wave IObjectBase contract. Members go over the
 * wire in a fixed order: property table, player number, text table. Serialize, Deserialize and
 * Size must all keep that order. MergeFrom copies keys and the player number in from another
 * instance. CopyFrom clears first, and the copy constructor and Clone start from an empty object.
 * Deserialize merges into whatever the tables already hold.
 */
namespace tellalix.protocol
{
    public class clan_match_odds_info : PelteRa.NET.Wave.IObjectBase
    {
        public clan_match_odds_info()
        {
        }

        public clan_match_odds_info(clan_match_odds_info from)
        {
            // A fresh object has empty tables, so merging produces a copy. Ints and immutable
            // strings need no deeper duplication.
            MergeFrom(from);
        }

        /// <summary>
        /// This single static descriptor is shared by every instance and returned by both type-info
        /// accessors.
        /// </summary>
        private static PelteRa.NET.Wave.TypeInfo clan_match_odds_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(
            166529615u,
            1,
            "revol.protocol.clan_match_odds_info");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
        {
            return clan_match_odds_infoTypeInfo_;
        }

        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public PelteRa.NET.Wave.IObjectBase NewInstance()
        {
            return new clan_match_odds_info();
        }

        public PelteRa.NET.Wave.IObjectBase Clone()
        {
            return new clan_match_odds_info(this);
        }

        public void Clear()
        {
            // Returns the object to its initial state: empty tables and a player number of 0.
            propTable_.Clear();
            playerNo_ = 0L;
            textTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            // Mirrors Serialize. The int table is 4 bytes for its count plus 6 per entry (a 2-byte
            // key and a 4-byte value), so five entries give 4 + 30 = 34. The player number
            // contributes Internal.Size of a long.
            int size = 0;

            // detail::map_wrap_serialize_gen< short,detail::cacheline_policy_wrap_gen<int>,cpp_tt_true,cpp_tt_false,cpp_tt_false>::size propTable
            size += 4 + 2*propTable_.Count + (4)*propTable_.Count;

            // cacheline_policy_wrap_gen<long long>::size playerNo
            size += PelteRa.NET.Wave.Internal.Size(playerNo_);

            // detail::map_wrap_serialize_gen< short,cacheline_policy_wrap_gen<std::string>,cpp_tt_true,cpp_tt_false,cpp_tt_true>::size textTable
            size += 4 + 2*textTable_.Count;
            // The string table reserves 4 for its count and 2 per key, then adds SizeUnicodeString
            // for each value, since each string's encoded length differs.
            foreach(System.Collections.Generic.KeyValuePair<short, string> value in textTable_)
            {
                size += PelteRa.NET.Wave.Internal.SizeUnicodeString(value.Value);
            }

            return size;
        }

        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
        {
            CopyFrom((clan_match_odds_info)from);
        }

        public void CopyFrom(clan_match_odds_info from)
        {
            // If the source is this object, Clear would empty the tables before MergeFrom read
            // them, so the method returns early.
            if(object.ReferenceEquals(from, this))
                return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
        {
            MergeFrom((clan_match_odds_info)from);
        }

        public void MergeFrom(clan_match_odds_info from)
        {
            // Existing keys take the source's values and keys absent from the source remain. The
            // player number is replaced unconditionally.
            if(object.ReferenceEquals(from, this))
                return;

            // short:propTable_
            foreach(System.Collections.Generic.KeyValuePair<short, int> value in from.GetPropTable())
            {
                SetPropTable(value.Key, value.Value);
            }

            // long long:playerNo_
            {
                SetPlayerNo(from.GetPlayerNo());
            }

            // short:textTable_
            foreach(System.Collections.Generic.KeyValuePair<short, string> value in from.GetTextTable())
            {
                SetTextTable(value.Key, value.Value);
            }

        }

        public bool Serialize(System.IO.Stream stream)
        {
            // The stream is not closed, because the writer is never disposed. A false result from
            // any write ends the method immediately, without undoing what was already written.
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);

            // detail::map_wrap_serialize_gen< short,detail::cacheline_policy_wrap_gen<int>,cpp_tt_true,cpp_tt_false,cpp_tt_false>::serialize propTable
            {
                uint count = (uint)propTable_.Count;
                if(!PelteRa.NET.Wave.Internal.Serialize(writer, count)) // element size
                    return false;

                // The dictionary's enumeration order decides the pair order on the wire. The
                // reader inserts by key, so that order does not matter.
                foreach(System.Collections.Generic.KeyValuePair<short, int> pair in propTable_)
                {
                    if(!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Key))
                        return false;
                    if(!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Value))
                        return false;
                }
            }

            // cacheline_policy_wrap_gen<long long>::serialize playerNo
            {
                if(!PelteRa.NET.Wave.Internal.Serialize(writer, playerNo_))
                    return false;
            }

            // detail::map_wrap_serialize_gen< short,cacheline_policy_wrap_gen<std::string>,cpp_tt_true,cpp_tt_false,cpp_tt_true>::serialize textTable
            {
                uint count = (uint)textTable_.Count;
                if(!PelteRa.NET.Wave.Internal.Serialize(writer, count)) // element size
                    return false;

                foreach(System.Collections.Generic.KeyValuePair<short, string> pair in textTable_)
                {
                    if(!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Key))
                        return false;
                    if(!PelteRa.NET.Wave.Internal.SerializeUnicodeString(writer, pair.Value))
                        return false;
                }
            }

            return true;
        }

        public bool Deserialize(System.IO.Stream stream)
        {
            // Nothing is cleared before reading, so existing keys stay and duplicates in the
            // stream resolve to the last value read. If a read fails, the pairs added so far
            // remain.
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);

            // detail::map_wrap_serialize_gen< short,detail::cacheline_policy_wrap_gen<int>,cpp_tt_true,cpp_tt_false,cpp_tt_false>::deserialize propTable
            {
                uint count0 = 0U;
                if(!PelteRa.NET.Wave.Internal.Deserialize(reader, out count0))
                    return false;

                for(uint i0 = 0U; i0 < count0; ++i0)
                {
                    short cur_key0;
                    if(!PelteRa.NET.Wave.Internal.Deserialize(reader, out cur_key0))
                        return false;

                    int cur_value0;
                    if(!PelteRa.NET.Wave.Internal.Deserialize(reader, out cur_value0)) // deserialize value
                        return false;

                    SetPropTable(cur_key0, cur_value0);
                }
            }

            // cacheline_policy_wrap_gen<long long>::deserialize playerNo
            {
                // The field is handed over as an out argument, and an out parameter must be
                // assigned before the callee returns. The player number may therefore change even
                // when this read fails.
                if(!PelteRa.NET.Wave.Internal.Deserialize(reader, out playerNo_))
                    return false;
            }

            // detail::map_wrap_serialize_gen< short,cacheline_policy_wrap_gen<std::string>,cpp_tt_true,cpp_tt_false,cpp_tt_true>::deserialize textTable
            {
                uint count0 = 0U;
                if(!PelteRa.NET.Wave.Internal.Deserialize(reader, out count0))
                    return false;

                for(uint i0 = 0U; i0 < count0; ++i0)
                {
                    short cur_key0;
                    if(!PelteRa.NET.Wave.Internal.Deserialize(reader, out cur_key0))
                        return false;

                    string cur_value0;
                    if(!PelteRa.NET.Wave.Internal.DeserializeUnicodeString(reader, out cur_value0))
                        return false;

                    SetTextTable(cur_key0, cur_value0);
                }
            }

            return true;
        }

        // member: propTable
        //   C# type: System.Collections.Generic.Dictionary<short,int>
        private System.Collections.Generic.Dictionary<short, int> propTable_ = new System.Collections.Generic.Dictionary<short, int>();
        /// <summary>
        /// Returns the dictionary itself, so changes through it are changes to this object.
        /// </summary>
        public System.Collections.Generic.Dictionary<short, int> GetPropTable()
        {
            return propTable_;
        }

        public bool GetPropTable(short key, out int value)
        {
            return propTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// A missing key yields 0, the same as a stored 0. Use the out overload to tell the two
        /// cases apart.
        /// </summary>
        public int GetPropTable(short key)
        {
            int value = 0;
            propTable_.TryGetValue(key, out value);
            return value;
        }

        public void SetPropTable(short key, int value)
        {
            // The indexer inserts or overwrites, so setting an existing key never throws.
            propTable_[key] = value;
        }

        // member: playerNo
        //   C# type: long
        private long playerNo_ = 0L;
        public long GetPlayerNo()
        {
            return playerNo_;
        }

        public void SetPlayerNo(long value)
        {
            playerNo_ = value;
        }

        // member: textTable
        //   C# type: System.Collections.Generic.Dictionary<short,string>
        private System.Collections.Generic.Dictionary<short, string> textTable_ = new System.Collections.Generic.Dictionary<short, string>();
        public System.Collections.Generic.Dictionary<short, string> GetTextTable()
        {
            return textTable_;
        }

        public bool GetTextTable(short key, out string value)
        {
            return textTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// On a miss TryGetValue leaves value null, so it is reset to the empty string. A stored
        /// null is still returned unchanged.
        /// </summary>
        public string GetTextTable(short key)
        {
            string value = string.Empty;
            if(!textTable_.TryGetValue(key, out value))
                value = string.Empty;
            return value;
        }

        public void SetTextTable(short key, string value)
        {
            textTable_[key] = value;
        }

    }
}
