/*
 * Holds a short-to-int table, a short-to-string table and a player number, and moves them to and
 * from a binary stream via the PelteRa.NET.Wave IObjectBase contract. Here the wire order is
 * property table, text table, then player number, with the player number last. Serialize,
 * Deserialize and Size all follow this order and must be changed together. MergeFrom pulls keys
 * and the player number in from another instance. CopyFrom clears first, the copy constructor and
 * Clone begin empty, and Deserialize adds to the tables without clearing them.
 */
namespace tellalix.protocol
{
    public class player_clan_mission_history_info : PelteRa.NET.Wave.IObjectBase
    {
        public player_clan_mission_history_info()
        {
        }

        public player_clan_mission_history_info(player_clan_mission_history_info from)
        {
            // Merging into empty tables produces a copy. Int values and immutable strings need no
            // deeper copy.
            MergeFrom(from);
        }

        /// <summary>
        /// This shared static descriptor is returned for every instance by both type-info
        /// accessors.
        /// </summary>
        private static PelteRa.NET.Wave.TypeInfo player_clan_mission_history_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(
            250585743u,
            1,
            "revol.protocol.player_clan_mission_history_info");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
        {
            return player_clan_mission_history_infoTypeInfo_;
        }

        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public PelteRa.NET.Wave.IObjectBase NewInstance()
        {
            return new player_clan_mission_history_info();
        }

        public PelteRa.NET.Wave.IObjectBase Clone()
        {
            return new player_clan_mission_history_info(this);
        }

        public void Clear()
        {
            // Leaves both tables empty and the player number at 0, the same as a new instance.
            propTable_.Clear();
            textTable_.Clear();
            playerNo_ = 0L;
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            // Follows the Serialize order. The int table is 4 bytes for its count plus 2 per key
            // and 4 per value, so two entries give 4 + 4 + 8 = 16. The text table and the player
            // number are added after it.
            int size = 0;

            // detail::map_wrap_serialize_gen< short,detail::cacheline_policy_wrap_gen<int>,cpp_tt_true,cpp_tt_false,cpp_tt_false>::size propTable
            size += 4 + 2*propTable_.Count + (4)*propTable_.Count;

            // detail::map_wrap_serialize_gen< short,cacheline_policy_wrap_gen<std::string>,cpp_tt_true,cpp_tt_false,cpp_tt_true>::size textTable
            size += 4 + 2*textTable_.Count;
            // After 4 bytes for the count and 2 per key, each string adds the length
            // SizeUnicodeString reports, because string sizes vary.
            foreach(System.Collections.Generic.KeyValuePair<short, string> value in textTable_)
            {
                size += PelteRa.NET.Wave.Internal.SizeUnicodeString(value.Value);
            }

            // cacheline_policy_wrap_gen<long long>::size playerNo
            size += PelteRa.NET.Wave.Internal.Size(playerNo_);

            return size;
        }

        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
        {
            CopyFrom((player_clan_mission_history_info)from);
        }

        public void CopyFrom(player_clan_mission_history_info from)
        {
            // Copying from itself would have Clear empty both tables before MergeFrom read them,
            // so it returns early.
            if(object.ReferenceEquals(from, this))
                return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
        {
            MergeFrom((player_clan_mission_history_info)from);
        }

        public void MergeFrom(player_clan_mission_history_info from)
        {
            // Matching keys are overwritten and other keys kept. The player number always takes
            // the source's value.
            if(object.ReferenceEquals(from, this))
                return;

            // short:propTable_
            foreach(System.Collections.Generic.KeyValuePair<short, int> value in from.GetPropTable())
            {
                SetPropTable(value.Key, value.Value);
            }

            // short:textTable_
            foreach(System.Collections.Generic.KeyValuePair<short, string> value in from.GetTextTable())
            {
                SetTextTable(value.Key, value.Value);
            }

            // long long:playerNo_
            {
                SetPlayerNo(from.GetPlayerNo());
            }

        }

        public bool Serialize(System.IO.Stream stream)
        {
            // The writer is not disposed, so the stream stays open. The first failed write returns
            // false, and bytes already written stay in the stream.
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);

            // detail::map_wrap_serialize_gen< short,detail::cacheline_policy_wrap_gen<int>,cpp_tt_true,cpp_tt_false,cpp_tt_false>::serialize propTable
            {
                uint count = (uint)propTable_.Count;
                if(!PelteRa.NET.Wave.Internal.Serialize(writer, count)) // element size
                    return false;

                // The dictionary's enumeration order sets the pair order. Deserialize inserts by
                // key, so it does not depend on that order.
                foreach(System.Collections.Generic.KeyValuePair<short, int> pair in propTable_)
                {
                    if(!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Key))
                        return false;
                    if(!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Value))
                        return false;
                }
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

            // cacheline_policy_wrap_gen<long long>::serialize playerNo
            {
                if(!PelteRa.NET.Wave.Internal.Serialize(writer, playerNo_))
                    return false;
            }

            return true;
        }

        public bool Deserialize(System.IO.Stream stream)
        {
            // Pairs read from the stream are added to the current tables without clearing them.
            // Earlier keys survive, and a key repeated in the stream ends with its last value. A
            // failure stops the read with the pairs added so far kept.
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

            // cacheline_policy_wrap_gen<long long>::deserialize playerNo
            {
                // Read last, after both tables. As an out argument it must be assigned by the
                // callee before returning, so the field can change even if this read fails.
                if(!PelteRa.NET.Wave.Internal.Deserialize(reader, out playerNo_))
                    return false;
            }

            return true;
        }

        // member: propTable
        //   C# type: System.Collections.Generic.Dictionary<short,int>
        private System.Collections.Generic.Dictionary<short, int> propTable_ = new System.Collections.Generic.Dictionary<short, int>();
        /// <summary>
        /// Exposes the live dictionary rather than a copy.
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
        /// Gives 0 when the key is absent, just as for a stored 0. The out overload reports which
        /// case applies.
        /// </summary>
        public int GetPropTable(short key)
        {
            int value = 0;
            propTable_.TryGetValue(key, out value);
            return value;
        }

        public void SetPropTable(short key, int value)
        {
            // Setting through the indexer inserts a new key or replaces an existing one, and a
            // duplicate never throws.
            propTable_[key] = value;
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

        public string GetTextTable(short key)
        {
            // A miss makes TryGetValue set value to null, so the empty string is restored. A null
            // stored through SetTextTable comes back as null.
            string value = string.Empty;
            if(!textTable_.TryGetValue(key, out value))
                value = string.Empty;
            return value;
        }

        public void SetTextTable(short key, string value)
        {
            textTable_[key] = value;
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

    }
}
