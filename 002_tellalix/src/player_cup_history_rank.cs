/*
 * Seven serializable map types keyed by short, for cup history ranks and cup rewards, each
 * implementing IObjectBase through the same pattern. Each type holds one or two dictionaries.
 * Serialize writes every map as a uint entry count followed by key and value pairs, and
 * Deserialize reads them back in the same order through the Internal helpers. The table types nest
 * the others as values: the summary table holds summary info, the history rank table holds
 * player_cup_class_rank_info, and the reward class table holds reward tables that hold reward
 * info. CopyFrom, MergeFrom and the copy constructors all funnel through Set calls, so nested
 * values end up as the same instances rather than copies.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;
namespace tellalix
{
    namespace protocol
    {
        // summary info
        public class player_cup_history_rank_summary_info : IObjectBase
        {
            /// <summary>
            /// The only state of this type: int values keyed by short. Size, Serialize, MergeFrom
            /// and the accessors all read or write this one dictionary, so a key set here appears
            /// in every later Size and Serialize result.
            /// </summary>
            private Dictionary<short, int> propTable_ = new Dictionary<short, int>();


            public player_cup_history_rank_summary_info()
            {
            }

            /// <summary>
            /// Builds a copy by merging into a freshly emptied table. A null source throws when
            /// MergeFrom calls its GetPropTable.
            /// </summary>
            public player_cup_history_rank_summary_info(player_cup_history_rank_summary_info from)
            {
                MergeFrom(from);
            }

            /// <summary>
            /// One static descriptor shared by every instance. StaticTypeInfo and RuntimeTypeInfo
            /// both return it, so an instance reports exactly the descriptor the type does.
            /// </summary>
            static TypeInfo player_cup_history_rank_summary_infoTypeInfo_ = new TypeInfo(35230623, 1, "revol.protocol.player_cup_history_rank_summary_info");
            public static TypeInfo StaticTypeInfo()
            {
                return player_cup_history_rank_summary_infoTypeInfo_;
            }
            public TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }
            public IObjectBase NewInstance()
            {
                return new player_cup_history_rank_summary_info();
            }
            public IObjectBase Clone()
            {
                return new player_cup_history_rank_summary_info(this);
            }
            public void Clear()
            {
                propTable_.Clear();
            }
            /// <summary>
            /// Returns true unconditionally, since no entry is required; an empty table counts as
            /// ready to serialize.
            /// </summary>
            public bool Initialized()
            {
                return true;
            }

            /// <summary>
            /// Counts 4 bytes for the entry count, then 2 per short key and 4 per int value, the
            /// same fields Serialize writes. For example, three entries give 4 + 6 + 12 = 22. An
            /// empty table gives 4.
            /// </summary>
            public int Size()
            {
                int __size = 0;
                __size += 4;

                __size += 2 * propTable_.Count;

                __size += 4 * propTable_.Count;


                return __size;
            }
            public void CopyFrom(IObjectBase from)
            {
                CopyFrom((player_cup_history_rank_summary_info)from);
            }
            /// <summary>
            /// The self check matters here. Without it, Clear would empty this object and the
            /// following merge would read from the now-empty self, losing every entry.
            /// </summary>
            public void CopyFrom(player_cup_history_rank_summary_info from)
            {
                if (object.ReferenceEquals(from, this)) return;
                Clear();
                MergeFrom(from);
            }

            /// <summary>
            /// The IObjectBase overloads cast straight to the concrete type, so passing a different
            /// IObjectBase type throws InvalidCastException instead of returning.
            /// </summary>
            public void MergeFrom(IObjectBase from)
            {
                MergeFrom((player_cup_history_rank_summary_info)from);
            }
            /// <summary>
            /// Adds or overwrites each key from the source and keeps keys only this table has.
            /// Merging {1:5} into {1:9, 2:7} gives {1:5, 2:7}. Merging with itself returns early,
            /// since it would change nothing.
            /// </summary>
            public void MergeFrom(player_cup_history_rank_summary_info from)
            {
                if (object.ReferenceEquals(from, this)) return;
                foreach (KeyValuePair<short, int> p in from.GetPropTable())
                {
                    SetPropTable(p.Key, p.Value);
                }

            }
            /// <summary>
            /// Writes the count, then key and value for each entry in dictionary enumeration order.
            /// On the first failed write it returns false, and any bytes already written stay in
            /// the stream.
            /// </summary>
            public bool Serialize(Stream stream)
            {
                BinaryWriter w = new BinaryWriter(stream);
                uint len1 = (uint)propTable_.Count;
                if (!Internal.Serialize(w, len1)) return false;
                foreach (KeyValuePair<short, int> p in propTable_)
                {
                    if (!Internal.Serialize(w, p.Key)) return false;

                    if (!Internal.Serialize(w, p.Value)) return false;

                }


                return true;
            }
            /// <summary>
            /// Reads into the existing table without clearing it, so the result is a merge with
            /// what was already there. A repeated key in the input keeps its last value. On failure
            /// the pairs read so far remain set.
            /// </summary>
            public bool Deserialize(Stream stream)
            {
                BinaryReader r = new BinaryReader(stream);
                uint len1 = 0;
                if (!Internal.Deserialize(r, out len1)) return false;
                for (uint i = 0; i < len1; i++)
                {
                    short __var0;
                    if (!Internal.Deserialize(r, out __var0)) return false;
                    int __var1;
                    if (!Internal.Deserialize(r, out __var1)) return false;
                    SetPropTable(__var0, __var1);
                }


                return true;
            }

            /// <summary>
            /// Returns the live dictionary, not a copy, so changes made through it are seen by
            /// Size, Serialize and MergeFrom.
            /// </summary>
            public Dictionary<short, int> GetPropTable()
            {
                return propTable_;
            }
            public bool GetPropTable(short key, out int value)
            {
                return propTable_.TryGetValue(key, out value);
            }
            /// <summary>
            /// Returns 0 for a missing key, which looks the same as a stored 0. Use the bool
            /// overload when the two must be told apart.
            /// </summary>
            public int GetPropTable(short key)
            {
                int value = 0;
                propTable_.TryGetValue(key, out value);
                return value;
            }
            /// <summary>
            /// The indexer inserts a new key or replaces an existing value, so setting a key twice
            /// leaves a single entry.
            /// </summary>
            public void SetPropTable(short key, int value)
            {
                propTable_[key] = value;
            }



        }

        // summary table
        public class player_cup_history_rank_summary_table_info : IObjectBase
        {
            /// <summary>
            /// Summary info objects keyed by short. The values are object references, so an entry
            /// stays tied to the instance that was passed to SetRankTable.
            /// </summary>
            private Dictionary<short, player_cup_history_rank_summary_info> rankTable_ = new Dictionary<short, player_cup_history_rank_summary_info>();


            public player_cup_history_rank_summary_table_info()
            {
            }

            /// <summary>
            /// Copies entries by reference through MergeFrom. The new table and the source
            /// therefore share each nested summary info, and editing one through either table shows
            /// in both. Clone behaves the same way.
            /// </summary>
            public player_cup_history_rank_summary_table_info(player_cup_history_rank_summary_table_info from)
            {
                MergeFrom(from);
            }

            static TypeInfo player_cup_history_rank_summary_table_infoTypeInfo_ = new TypeInfo(13579311, 1, "revol.protocol.player_cup_history_rank_summary_table_info");
            public static TypeInfo StaticTypeInfo()
            {
                return player_cup_history_rank_summary_table_infoTypeInfo_;
            }
            public TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }
            public IObjectBase NewInstance()
            {
                return new player_cup_history_rank_summary_table_info();
            }
            public IObjectBase Clone()
            {
                return new player_cup_history_rank_summary_table_info(this);
            }
            public void Clear()
            {
                rankTable_.Clear();
            }
            public bool Initialized()
            {
                return true;
            }

            /// <summary>
            /// Counts 4 bytes for the count and 2 per key, plus whatever Internal.Size reports for
            /// each nested value. If each nested value measured 10 bytes, two entries would give 4
            /// + 4 + 20 = 28.
            /// </summary>
            public int Size()
            {
                int __size = 0;
                __size += 4;

                __size += 2 * rankTable_.Count;
                foreach (KeyValuePair<short, player_cup_history_rank_summary_info> p in rankTable_)
                {
                    __size += Internal.Size(p.Value);
                }


                return __size;
            }
            public void CopyFrom(IObjectBase from)
            {
                CopyFrom((player_cup_history_rank_summary_table_info)from);
            }
            public void CopyFrom(player_cup_history_rank_summary_table_info from)
            {
                if (object.ReferenceEquals(from, this)) return;
                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from)
            {
                MergeFrom((player_cup_history_rank_summary_table_info)from);
            }
            /// <summary>
            /// Stores the source's nested objects themselves, not copies. A key already present is
            /// replaced by the source's instance, not merged field by field.
            /// </summary>
            public void MergeFrom(player_cup_history_rank_summary_table_info from)
            {
                if (object.ReferenceEquals(from, this)) return;
                foreach (KeyValuePair<short, player_cup_history_rank_summary_info> p in from.GetRankTable())
                {
                    SetRankTable(p.Key, p.Value);
                }

            }
            /// <summary>
            /// After the count, writes each key followed by its whole nested object, so the nested
            /// bytes sit inline between consecutive keys.
            /// </summary>
            public bool Serialize(Stream stream)
            {
                BinaryWriter w = new BinaryWriter(stream);
                uint len1 = (uint)rankTable_.Count;
                if (!Internal.Serialize(w, len1)) return false;
                foreach (KeyValuePair<short, player_cup_history_rank_summary_info> p in rankTable_)
                {
                    if (!Internal.Serialize(w, p.Key)) return false;

                    if (!Internal.Serialize(w, p.Value)) return false;

                }


                return true;
            }
            /// <summary>
            /// Creates a fresh summary info for every entry before reading into it, so values read
            /// here are never shared with other tables. A failure leaves that partly read instance
            /// out of the table.
            /// </summary>
            public bool Deserialize(Stream stream)
            {
                BinaryReader r = new BinaryReader(stream);
                uint len1 = 0;
                if (!Internal.Deserialize(r, out len1)) return false;
                for (uint i = 0; i < len1; i++)
                {
                    short __var0;
                    if (!Internal.Deserialize(r, out __var0)) return false;
                    player_cup_history_rank_summary_info __var1 = new player_cup_history_rank_summary_info();
                    if (!Internal.Deserialize(r, __var1)) return false;
                    SetRankTable(__var0, __var1);
                }


                return true;
            }

            public Dictionary<short, player_cup_history_rank_summary_info> GetRankTable()
            {
                return rankTable_;
            }
            /// <summary>
            /// On a missing key, TryGetValue sets value to null and returns false.
            /// </summary>
            public bool GetRankTable(short key, out player_cup_history_rank_summary_info value)
            {
                return rankTable_.TryGetValue(key, out value);
            }
            public void SetRankTable(short key, player_cup_history_rank_summary_info value)
            {
                rankTable_[key] = value;
            }



        }

        public class player_cup_history_rank_info : IObjectBase
        {
            /// <summary>
            /// Int properties keyed by short. Each key is counted as 2 bytes and each value as 4 in
            /// Size.
            /// </summary>
            private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
            /// <summary>
            /// Strings keyed by short, serialized after the property table in a second
            /// count-prefixed block.
            /// </summary>
            private Dictionary<short, string> textTable_ = new Dictionary<short, string>();


            public player_cup_history_rank_info()
            {
            }

            public player_cup_history_rank_info(player_cup_history_rank_info from)
            {
                MergeFrom(from);
            }

            static TypeInfo player_cup_history_rank_infoTypeInfo_ = new TypeInfo(81314975, 1, "revol.protocol.player_cup_history_rank_info");
            public static TypeInfo StaticTypeInfo()
            {
                return player_cup_history_rank_infoTypeInfo_;
            }
            public TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }
            public IObjectBase NewInstance()
            {
                return new player_cup_history_rank_info();
            }
            public IObjectBase Clone()
            {
                return new player_cup_history_rank_info(this);
            }
            /// <summary>
            /// Clears both tables, so CopyFrom leaves no stale entries in either one.
            /// </summary>
            public void Clear()
            {
                propTable_.Clear();
                textTable_.Clear();
            }
            public bool Initialized()
            {
                return true;
            }

            /// <summary>
            /// Adds two blocks, each with its own 4-byte count. With two properties and one string
            /// s, the total is 4 + 4 + 8 + 4 + 2 + SizeUnicodeString(s).
            /// </summary>
            public int Size()
            {
                int __size = 0;
                __size += 4;

                __size += 2 * propTable_.Count;

                __size += 4 * propTable_.Count;

                __size += 4;

                __size += 2 * textTable_.Count;
                foreach (KeyValuePair<short, string> p in textTable_)
                {
                    __size += Internal.SizeUnicodeString(p.Value);
                }


                return __size;
            }
            public void CopyFrom(IObjectBase from)
            {
                CopyFrom((player_cup_history_rank_info)from);
            }
            public void CopyFrom(player_cup_history_rank_info from)
            {
                if (object.ReferenceEquals(from, this)) return;
                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from)
            {
                MergeFrom((player_cup_history_rank_info)from);
            }
            /// <summary>
            /// Merges the two tables independently. A key may appear in both without conflict,
            /// because each dictionary has its own key space.
            /// </summary>
            public void MergeFrom(player_cup_history_rank_info from)
            {
                if (object.ReferenceEquals(from, this)) return;
                foreach (KeyValuePair<short, int> p in from.GetPropTable())
                {
                    SetPropTable(p.Key, p.Value);
                }

                foreach (KeyValuePair<short, string> p in from.GetTextTable())
                {
                    SetTextTable(p.Key, p.Value);
                }

            }
            /// <summary>
            /// The property block must come before the text block, because Deserialize reads them
            /// in that order and has no tags to tell them apart.
            /// </summary>
            public bool Serialize(Stream stream)
            {
                BinaryWriter w = new BinaryWriter(stream);
                uint len1 = (uint)propTable_.Count;
                if (!Internal.Serialize(w, len1)) return false;
                foreach (KeyValuePair<short, int> p in propTable_)
                {
                    if (!Internal.Serialize(w, p.Key)) return false;

                    if (!Internal.Serialize(w, p.Value)) return false;

                }
                uint len2 = (uint)textTable_.Count;
                if (!Internal.Serialize(w, len2)) return false;
                foreach (KeyValuePair<short, string> p in textTable_)
                {
                    if (!Internal.Serialize(w, p.Key)) return false;

                    if (!Internal.SerializeUnicodeString(w, p.Value)) return false;

                }


                return true;
            }
            /// <summary>
            /// Fills the property table first. If any read there fails, it returns before the text
            /// count is read, so the text table stays unchanged.
            /// </summary>
            public bool Deserialize(Stream stream)
            {
                BinaryReader r = new BinaryReader(stream);
                uint len1 = 0;
                if (!Internal.Deserialize(r, out len1)) return false;
                for (uint i = 0; i < len1; i++)
                {
                    short __var0;
                    if (!Internal.Deserialize(r, out __var0)) return false;
                    int __var1;
                    if (!Internal.Deserialize(r, out __var1)) return false;
                    SetPropTable(__var0, __var1);
                }
                uint len2 = 0;
                if (!Internal.Deserialize(r, out len2)) return false;
                for (uint i = 0; i < len2; i++)
                {
                    short __var2;
                    if (!Internal.Deserialize(r, out __var2)) return false;
                    string __var3;
                    if (!Internal.DeserializeUnicodeString(r, out __var3)) return false;
                    SetTextTable(__var2, __var3);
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
            /// Gives 0 when the key is absent.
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
            public string GetTextTable(short key)
            {
                string value = System.String.Empty;
                textTable_.TryGetValue(key, out value);
                return value;
            }
            /// <summary>
            /// Inserts or replaces the string for the key. Size and Serialize then measure and
            /// write the stored string through the Unicode string helpers.
            /// </summary>
            public void SetTextTable(short key, string value)
            {
                textTable_[key] = value;
            }



        }

        public class player_cup_history_rank_table_info : IObjectBase
        {
            /// <summary>
            /// Maps short keys to player_cup_class_rank_info objects, holding the same instances
            /// that were passed in.
            /// </summary>
            private Dictionary<short, player_cup_class_rank_info> rankTable_ = new Dictionary<short, player_cup_class_rank_info>();


            public player_cup_history_rank_table_info()
            {
            }

            public player_cup_history_rank_table_info(player_cup_history_rank_table_info from)
            {
                MergeFrom(from);
            }

            static TypeInfo player_cup_history_rank_table_infoTypeInfo_ = new TypeInfo(109978415, 1, "revol.protocol.player_cup_history_rank_table_info");
            public static TypeInfo StaticTypeInfo()
            {
                return player_cup_history_rank_table_infoTypeInfo_;
            }
            public TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }
            public IObjectBase NewInstance()
            {
                return new player_cup_history_rank_table_info();
            }
            public IObjectBase Clone()
            {
                return new player_cup_history_rank_table_info(this);
            }
            public void Clear()
            {
                rankTable_.Clear();
            }
            public bool Initialized()
            {
                return true;
            }

            /// <summary>
            /// Sums a 4-byte count, 2 bytes per key and the Internal.Size of each nested value, so
            /// its total follows whatever the nested objects contain.
            /// </summary>
            public int Size()
            {
                int __size = 0;
                __size += 4;

                __size += 2 * rankTable_.Count;
                foreach (KeyValuePair<short, player_cup_class_rank_info> p in rankTable_)
                {
                    __size += Internal.Size(p.Value);
                }


                return __size;
            }
            public void CopyFrom(IObjectBase from)
            {
                CopyFrom((player_cup_history_rank_table_info)from);
            }
            public void CopyFrom(player_cup_history_rank_table_info from)
            {
                if (object.ReferenceEquals(from, this)) return;
                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from)
            {
                MergeFrom((player_cup_history_rank_table_info)from);
            }
            /// <summary>
            /// Replaces entries by key with the source's own instances, so the tables share nested
            /// values afterwards.
            /// </summary>
            public void MergeFrom(player_cup_history_rank_table_info from)
            {
                if (object.ReferenceEquals(from, this)) return;
                foreach (KeyValuePair<short, player_cup_class_rank_info> p in from.GetRankTable())
                {
                    SetRankTable(p.Key, p.Value);
                }

            }
            public bool Serialize(Stream stream)
            {
                BinaryWriter w = new BinaryWriter(stream);
                uint len1 = (uint)rankTable_.Count;
                if (!Internal.Serialize(w, len1)) return false;
                foreach (KeyValuePair<short, player_cup_class_rank_info> p in rankTable_)
                {
                    if (!Internal.Serialize(w, p.Key)) return false;

                    if (!Internal.Serialize(w, p.Value)) return false;

                }


                return true;
            }
            /// <summary>
            /// Reads each nested value into a new player_cup_class_rank_info. Because the existing
            /// table is not cleared, keys that are absent from the stream keep their old values.
            /// </summary>
            public bool Deserialize(Stream stream)
            {
                BinaryReader r = new BinaryReader(stream);
                uint len1 = 0;
                if (!Internal.Deserialize(r, out len1)) return false;
                for (uint i = 0; i < len1; i++)
                {
                    short __var0;
                    if (!Internal.Deserialize(r, out __var0)) return false;
                    player_cup_class_rank_info __var1 = new player_cup_class_rank_info();
                    if (!Internal.Deserialize(r, __var1)) return false;
                    SetRankTable(__var0, __var1);
                }


                return true;
            }

            public Dictionary<short, player_cup_class_rank_info> GetRankTable()
            {
                return rankTable_;
            }
            public bool GetRankTable(short key, out player_cup_class_rank_info value)
            {
                return rankTable_.TryGetValue(key, out value);
            }
            public void SetRankTable(short key, player_cup_class_rank_info value)
            {
                rankTable_[key] = value;
            }



        }

        // cup reward info
        public class player_cup_reward_info : IObjectBase
        {
            /// <summary>
            /// Int properties keyed by short. Nothing else is stored, so two rewards with equal
            /// dictionaries serialize to the same entries.
            /// </summary>
            private Dictionary<short, int> propTable_ = new Dictionary<short, int>();


            public player_cup_reward_info()
            {
            }

            public player_cup_reward_info(player_cup_reward_info from)
            {
                MergeFrom(from);
            }

            static TypeInfo player_cup_reward_infoTypeInfo_ = new TypeInfo(167914447, 1, "revol.protocol.player_cup_reward_info");
            public static TypeInfo StaticTypeInfo()
            {
                return player_cup_reward_infoTypeInfo_;
            }
            public TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }
            public IObjectBase NewInstance()
            {
                return new player_cup_reward_info();
            }
            public IObjectBase Clone()
            {
                return new player_cup_reward_info(this);
            }
            public void Clear()
            {
                propTable_.Clear();
            }
            public bool Initialized()
            {
                return true;
            }

            /// <summary>
            /// Uses the same fixed-width count as the other int maps: 4 + 6 bytes per entry. Five
            /// entries give 4 + 10 + 20 = 34.
            /// </summary>
            public int Size()
            {
                int __size = 0;
                __size += 4;

                __size += 2 * propTable_.Count;

                __size += 4 * propTable_.Count;


                return __size;
            }
            public void CopyFrom(IObjectBase from)
            {
                CopyFrom((player_cup_reward_info)from);
            }
            public void CopyFrom(player_cup_reward_info from)
            {
                if (object.ReferenceEquals(from, this)) return;
                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from)
            {
                MergeFrom((player_cup_reward_info)from);
            }
            /// <summary>
            /// Overwrites shared keys with the source's values and leaves other keys alone.
            /// </summary>
            public void MergeFrom(player_cup_reward_info from)
            {
                if (object.ReferenceEquals(from, this)) return;
                foreach (KeyValuePair<short, int> p in from.GetPropTable())
                {
                    SetPropTable(p.Key, p.Value);
                }

            }
            public bool Serialize(Stream stream)
            {
                BinaryWriter w = new BinaryWriter(stream);
                uint len1 = (uint)propTable_.Count;
                if (!Internal.Serialize(w, len1)) return false;
                foreach (KeyValuePair<short, int> p in propTable_)
                {
                    if (!Internal.Serialize(w, p.Key)) return false;

                    if (!Internal.Serialize(w, p.Value)) return false;

                }


                return true;
            }
            /// <summary>
            /// Accumulates into the current contents. Call Clear first if the result should hold
            /// only what the stream carries.
            /// </summary>
            public bool Deserialize(Stream stream)
            {
                BinaryReader r = new BinaryReader(stream);
                uint len1 = 0;
                if (!Internal.Deserialize(r, out len1)) return false;
                for (uint i = 0; i < len1; i++)
                {
                    short __var0;
                    if (!Internal.Deserialize(r, out __var0)) return false;
                    int __var1;
                    if (!Internal.Deserialize(r, out __var1)) return false;
                    SetPropTable(__var0, __var1);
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

        public class player_cup_reward_table_info : IObjectBase
        {
            /// <summary>
            /// Reward info objects keyed by short. This is the middle level between the reward
            /// class table and a single reward.
            /// </summary>
            private Dictionary<short, player_cup_reward_info> rewardTable_ = new Dictionary<short, player_cup_reward_info>();


            public player_cup_reward_table_info()
            {
            }

            public player_cup_reward_table_info(player_cup_reward_table_info from)
            {
                MergeFrom(from);
            }

            static TypeInfo player_cup_reward_table_infoTypeInfo_ = new TypeInfo(146066527, 1, "revol.protocol.player_cup_reward_table_info");
            public static TypeInfo StaticTypeInfo()
            {
                return player_cup_reward_table_infoTypeInfo_;
            }
            public TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }
            public IObjectBase NewInstance()
            {
                return new player_cup_reward_table_info();
            }
            public IObjectBase Clone()
            {
                return new player_cup_reward_table_info(this);
            }
            public void Clear()
            {
                rewardTable_.Clear();
            }
            public bool Initialized()
            {
                return true;
            }

            /// <summary>
            /// Each entry costs 2 bytes for its key plus the nested reward's size. A table holding
            /// one reward with two properties would take 4 + 2 + (4 + 4 + 8) = 22 if Internal.Size
            /// reports the reward's own layout.
            /// </summary>
            public int Size()
            {
                int __size = 0;
                __size += 4;

                __size += 2 * rewardTable_.Count;
                foreach (KeyValuePair<short, player_cup_reward_info> p in rewardTable_)
                {
                    __size += Internal.Size(p.Value);
                }


                return __size;
            }
            public void CopyFrom(IObjectBase from)
            {
                CopyFrom((player_cup_reward_table_info)from);
            }
            public void CopyFrom(player_cup_reward_table_info from)
            {
                if (object.ReferenceEquals(from, this)) return;
                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from)
            {
                MergeFrom((player_cup_reward_table_info)from);
            }
            /// <summary>
            /// Shares the source's reward objects rather than copying their properties.
            /// </summary>
            public void MergeFrom(player_cup_reward_table_info from)
            {
                if (object.ReferenceEquals(from, this)) return;
                foreach (KeyValuePair<short, player_cup_reward_info> p in from.GetRewardTable())
                {
                    SetRewardTable(p.Key, p.Value);
                }

            }
            public bool Serialize(Stream stream)
            {
                BinaryWriter w = new BinaryWriter(stream);
                uint len1 = (uint)rewardTable_.Count;
                if (!Internal.Serialize(w, len1)) return false;
                foreach (KeyValuePair<short, player_cup_reward_info> p in rewardTable_)
                {
                    if (!Internal.Serialize(w, p.Key)) return false;

                    if (!Internal.Serialize(w, p.Value)) return false;

                }


                return true;
            }
            /// <summary>
            /// Builds a new reward info for each entry and stops at the first failed read, keeping
            /// the entries already set.
            /// </summary>
            public bool Deserialize(Stream stream)
            {
                BinaryReader r = new BinaryReader(stream);
                uint len1 = 0;
                if (!Internal.Deserialize(r, out len1)) return false;
                for (uint i = 0; i < len1; i++)
                {
                    short __var0;
                    if (!Internal.Deserialize(r, out __var0)) return false;
                    player_cup_reward_info __var1 = new player_cup_reward_info();
                    if (!Internal.Deserialize(r, __var1)) return false;
                    SetRewardTable(__var0, __var1);
                }


                return true;
            }

            public Dictionary<short, player_cup_reward_info> GetRewardTable()
            {
                return rewardTable_;
            }
            public bool GetRewardTable(short key, out player_cup_reward_info value)
            {
                return rewardTable_.TryGetValue(key, out value);
            }
            public void SetRewardTable(short key, player_cup_reward_info value)
            {
                rewardTable_[key] = value;
            }



        }

        // reward per cup class
        public class player_cup_reward_class_table_info : IObjectBase
        {
            /// <summary>
            /// The top level of the reward nesting: reward tables keyed by short, each holding
            /// rewards keyed by short.
            /// </summary>
            private Dictionary<short, player_cup_reward_table_info> classTable_ = new Dictionary<short, player_cup_reward_table_info>();


            public player_cup_reward_class_table_info()
            {
            }

            public player_cup_reward_class_table_info(player_cup_reward_class_table_info from)
            {
                MergeFrom(from);
            }

            static TypeInfo player_cup_reward_class_table_infoTypeInfo_ = new TypeInfo(37875423, 1, "revol.protocol.player_cup_reward_class_table_info");
            public static TypeInfo StaticTypeInfo()
            {
                return player_cup_reward_class_table_infoTypeInfo_;
            }
            public TypeInfo RuntimeTypeInfo()
            {
                return StaticTypeInfo();
            }
            public IObjectBase NewInstance()
            {
                return new player_cup_reward_class_table_info();
            }
            public IObjectBase Clone()
            {
                return new player_cup_reward_class_table_info(this);
            }
            public void Clear()
            {
                classTable_.Clear();
            }
            public bool Initialized()
            {
                return true;
            }

            /// <summary>
            /// Adds 4 for the count and 2 per key, then each reward table's own size. That nested
            /// size in turn includes every reward inside it, so the total grows with all three
            /// levels.
            /// </summary>
            public int Size()
            {
                int __size = 0;
                __size += 4;

                __size += 2 * classTable_.Count;
                foreach (KeyValuePair<short, player_cup_reward_table_info> p in classTable_)
                {
                    __size += Internal.Size(p.Value);
                }


                return __size;
            }
            public void CopyFrom(IObjectBase from)
            {
                CopyFrom((player_cup_reward_class_table_info)from);
            }
            public void CopyFrom(player_cup_reward_class_table_info from)
            {
                if (object.ReferenceEquals(from, this)) return;
                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from)
            {
                MergeFrom((player_cup_reward_class_table_info)from);
            }
            /// <summary>
            /// Copies only the top level by reference. The reward tables, and the rewards inside
            /// them, stay shared with the source.
            /// </summary>
            public void MergeFrom(player_cup_reward_class_table_info from)
            {
                if (object.ReferenceEquals(from, this)) return;
                foreach (KeyValuePair<short, player_cup_reward_table_info> p in from.GetClassTable())
                {
                    SetClassTable(p.Key, p.Value);
                }

            }
            public bool Serialize(Stream stream)
            {
                BinaryWriter w = new BinaryWriter(stream);
                uint len1 = (uint)classTable_.Count;
                if (!Internal.Serialize(w, len1)) return false;
                foreach (KeyValuePair<short, player_cup_reward_table_info> p in classTable_)
                {
                    if (!Internal.Serialize(w, p.Key)) return false;

                    if (!Internal.Serialize(w, p.Value)) return false;

                }


                return true;
            }
            /// <summary>
            /// Reads each reward table into a new instance, so every nested level read from the
            /// stream is built fresh.
            /// </summary>
            public bool Deserialize(Stream stream)
            {
                BinaryReader r = new BinaryReader(stream);
                uint len1 = 0;
                if (!Internal.Deserialize(r, out len1)) return false;
                for (uint i = 0; i < len1; i++)
                {
                    short __var0;
                    if (!Internal.Deserialize(r, out __var0)) return false;
                    player_cup_reward_table_info __var1 = new player_cup_reward_table_info();
                    if (!Internal.Deserialize(r, __var1)) return false;
                    SetClassTable(__var0, __var1);
                }


                return true;
            }

            /// <summary>
            /// Returns the live dictionary. Adding or removing reward tables through it changes
            /// what Size and Serialize see.
            /// </summary>
            public Dictionary<short, player_cup_reward_table_info> GetClassTable()
            {
                return classTable_;
            }
            public bool GetClassTable(short key, out player_cup_reward_table_info value)
            {
                return classTable_.TryGetValue(key, out value);
            }
            public void SetClassTable(short key, player_cup_reward_table_info value)
            {
                classTable_[key] = value;
            }



        }

    }
}
