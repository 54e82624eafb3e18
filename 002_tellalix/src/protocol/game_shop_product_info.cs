/*
 * Seven records for league rewards and shop products, each implementing IObjectBase with the same
 * operations: clone, copy, merge, size and binary serialization through the
 * PelteRa.NET.Wave.Internal helpers. They nest: game_league_reward maps Int16 keys to
 * game_league_class_reward, which maps keys to game_league_reward_table_info;
 * game_shop_product_platform_table_info maps keys to game_shop_product_list_info, an array of
 * game_shop_product_info. Each collection is written as a UInt32 count followed by its entries,
 * and nested records are written inline by Internal.Serialize, so one top-level call walks the
 * whole tree. Copy and merge pass nested records by reference, and the only static state is one
 * type descriptor per class.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;
using System.Reflection;
namespace tellalix.protocol
{
    /// <summary>
    /// Maps Int16 keys to game_league_reward_table_info values. On the wire it is a UInt32 entry
    /// count followed by key/value pairs, and game_league_reward uses this class as its own value
    /// type.
    /// </summary>
    public class game_league_class_reward : IObjectBase
    {
        /// <summary>
        /// Keys are unique, so setting an existing key replaces its value. Values are held by
        /// reference and stay shared with any object they were merged from.
        /// </summary>
        Dictionary<Int16, tellalix.protocol.game_league_reward_table_info> rewardTableInfo_ = new Dictionary<Int16, tellalix.protocol.game_league_reward_table_info>();
        public game_league_class_reward()
        {
        }
        /// <summary>
        /// The new object starts empty, so MergeFrom acts as a copy here. The dictionary is new,
        /// but each table-info value is the same object as in the source, not a deep copy.
        /// </summary>
        public game_league_class_reward(game_league_class_reward from)
        {
            MergeFrom(from);
        }
        /// <summary>
        /// One descriptor is shared by every instance, and RuntimeTypeInfo returns this same
        /// object.
        /// </summary>
        static TypeInfo game_league_class_rewardTypeInfo_ = new TypeInfo(109529140u, 1, "tellalix.protocol.game_league_class_reward");
        public static TypeInfo StaticTypeInfo()
        {
            return game_league_class_rewardTypeInfo_;
        }
        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
        public IObjectBase NewInstance()
        {
            return new game_league_class_reward();
        }
        /// <summary>
        /// Goes through the copy constructor, so the clone's dictionary is independent while its
        /// nested values are shared with this instance.
        /// </summary>
        public IObjectBase Clone()
        {
            return new game_league_class_reward(this);
        }
        public void Clear()
        {
            rewardTableInfo_.Clear();
        }
        public bool Initialized()
        {
            return true;
        }
        /// <summary>
        /// Counts 4 bytes for the UInt32 count, 2 bytes per Int16 key, and whatever Internal.Size
        /// reports for each nested value. With no entries the result is 4.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += sizeof(UInt32);
            size += 2 * rewardTableInfo_.Count;
            foreach (var pair in rewardTableInfo_)
            {
                size += PelteRa.NET.Wave.Internal.Size(pair.Value);
            }
            return size;
        }
        public void CopyFrom(IObjectBase from)
        {
            // The cast throws InvalidCastException when from is a different IObjectBase type.
            CopyFrom((game_league_class_reward)from);
        }
        public void CopyFrom(game_league_class_reward from)
        {
            // Without this check, Clear would also empty the source, since it is this object, and
            // the merge would then copy nothing.
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((game_league_class_reward)from);
        }
        /// <summary>
        /// Source keys overwrite matching keys here, and keys present only here are kept. Example:
        /// {1:a, 2:b} merged with {2:c, 3:d} gives {1:a, 2:c, 3:d}.
        /// </summary>
        public void MergeFrom(game_league_class_reward from)
        {
            if (from == this) return;
            foreach (var pair in from.GetRewardTableInfo())
            {
                SetRewardTableInfo(pair.Key, pair.Value);
            }
        }
        /// <summary>
        /// The count is written first so Deserialize knows how many pairs follow. Pairs come out in
        /// dictionary enumeration order, which is not key order. The method returns false at the
        /// first failed write, leaving a partial record on the stream.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, (UInt32)rewardTableInfo_.Count)) return false;
            foreach (var pair in rewardTableInfo_)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Key)) return false;
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Value)) return false;
            }
            return true;
        }
        /// <summary>
        /// Entries read are added on top of what the dictionary already holds, because it is not
        /// cleared first; call Clear beforehand to get only the stream's contents. On a failed
        /// read, pairs already read stay in place and the method returns false.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            UInt32 rewardTableInfo_Length;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out rewardTableInfo_Length)) return false;
            for (UInt32 index = 0; index < rewardTableInfo_Length; ++index)
            {
                Int16 key;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out key)) return false;
                // Each entry gets a fresh value, so every key owns its own decoded object.
                tellalix.protocol.game_league_reward_table_info value = new tellalix.protocol.game_league_reward_table_info();
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, value)) return false;
                SetRewardTableInfo(key, value);
            }
            return true;
        }
        /// <summary>
        /// Returns the live dictionary, not a copy, so changes through it change this object and
        /// what Serialize writes.
        /// </summary>
        public Dictionary<Int16, tellalix.protocol.game_league_reward_table_info> GetRewardTableInfo()
        {
            return rewardTableInfo_;
        }
        /// <summary>
        /// Returns false, with value set to null, when the key is absent.
        /// </summary>
        public bool GetRewardTableInfo(Int16 key, out tellalix.protocol.game_league_reward_table_info value)
        {
            return rewardTableInfo_.TryGetValue(key, out value);
        }
        public void SetRewardTableInfo(Int16 key, tellalix.protocol.game_league_reward_table_info value)
        {
            rewardTableInfo_[key] = value;
        }
    }

    /// <summary>
    /// Top level of the league nesting: each Int16 key maps to a game_league_class_reward, which
    /// has its own keyed table. Serializing this therefore writes both levels recursively.
    /// </summary>
    public class game_league_reward : IObjectBase
    {
        Dictionary<Int16, tellalix.protocol.game_league_class_reward> classRewardTable_ = new Dictionary<Int16, tellalix.protocol.game_league_class_reward>();
        public game_league_reward()
        {
        }
        public game_league_reward(game_league_reward from)
        {
            MergeFrom(from);
        }
        static TypeInfo game_league_rewardTypeInfo_ = new TypeInfo(216384148u, 1, "tellalix.protocol.game_league_reward");
        public static TypeInfo StaticTypeInfo()
        {
            return game_league_rewardTypeInfo_;
        }
        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
        public IObjectBase NewInstance()
        {
            return new game_league_reward();
        }
        public IObjectBase Clone()
        {
            return new game_league_reward(this);
        }
        public void Clear()
        {
            classRewardTable_.Clear();
        }
        public bool Initialized()
        {
            return true;
        }
        /// <summary>
        /// Follows the same rule as the class above: 4 for the count, 2 per key, and each class
        /// reward's own size. That nested size already includes the reward's own count and keys.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += sizeof(UInt32);
            size += 2 * classRewardTable_.Count;
            foreach (var pair in classRewardTable_)
            {
                size += PelteRa.NET.Wave.Internal.Size(pair.Value);
            }
            return size;
        }
        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((game_league_reward)from);
        }
        public void CopyFrom(game_league_reward from)
        {
            // Keeps a self-copy from clearing the table and then merging from the now-empty
            // source.
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((game_league_reward)from);
        }
        /// <summary>
        /// Replaces whole class rewards for keys present in both tables; it does not merge their
        /// inner tables. Example: {5:X} merged with {5:Y} leaves 5 pointing at Y, with none of X's
        /// entries.
        /// </summary>
        public void MergeFrom(game_league_reward from)
        {
            if (from == this) return;
            foreach (var pair in from.GetClassRewardTable())
            {
                SetClassRewardTable(pair.Key, pair.Value);
            }
        }
        /// <summary>
        /// Each value is written by Internal.Serialize on the nested class reward, so its count and
        /// pairs appear inline right after its key.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, (UInt32)classRewardTable_.Count)) return false;
            foreach (var pair in classRewardTable_)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Key)) return false;
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Value)) return false;
            }
            return true;
        }
        /// <summary>
        /// As in game_league_class_reward, entries merge into the existing table rather than
        /// replacing it. A failure partway leaves the entries already read.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            UInt32 classRewardTable_Length;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out classRewardTable_Length)) return false;
            for (UInt32 index = 0; index < classRewardTable_Length; ++index)
            {
                Int16 key;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out key)) return false;
                tellalix.protocol.game_league_class_reward value = new tellalix.protocol.game_league_class_reward();
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, value)) return false;
                SetClassRewardTable(key, value);
            }
            return true;
        }
        /// <summary>
        /// Returns the live dictionary reference, so mutating it changes this object.
        /// </summary>
        public Dictionary<Int16, tellalix.protocol.game_league_class_reward> GetClassRewardTable()
        {
            return classRewardTable_;
        }
        public bool GetClassRewardTable(Int16 key, out tellalix.protocol.game_league_class_reward value)
        {
            return classRewardTable_.TryGetValue(key, out value);
        }
        /// <summary>
        /// Stores the given reference, so later changes to that object show through this table.
        /// </summary>
        public void SetClassRewardTable(Int16 key, tellalix.protocol.game_league_class_reward value)
        {
            classRewardTable_[key] = value;
        }
    }

    /// <summary>
    /// Two Int16-keyed tables, one holding Int32 values and one holding strings. They are
    /// serialized back to back, integer table first, each with its own UInt32 count.
    /// </summary>
    public class game_shop_product_info : IObjectBase
    {
        Dictionary<Int16, Int32> propTable_ = new Dictionary<Int16, Int32>();
        Dictionary<Int16, string> textTable_ = new Dictionary<Int16, string>();
        public game_shop_product_info()
        {
        }
        public game_shop_product_info(game_shop_product_info from)
        {
            MergeFrom(from);
        }
        static TypeInfo game_shop_product_infoTypeInfo_ = new TypeInfo(224393167u, 1, "tellalix.protocol.game_shop_product_info");
        public static TypeInfo StaticTypeInfo()
        {
            return game_shop_product_infoTypeInfo_;
        }
        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
        public IObjectBase NewInstance()
        {
            return new game_shop_product_info();
        }
        public IObjectBase Clone()
        {
            return new game_shop_product_info(this);
        }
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
        /// Example with 2 integer entries and 1 text entry: 4 + 2*2 + 4*2 + 4 + 2*1 = 22, plus
        /// SizeUnicodeString of the one text value. The two fixed terms per integer entry count a
        /// 2-byte key and a 4-byte value.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += sizeof(UInt32);
            size += 2 * propTable_.Count;
            size += 4 * propTable_.Count;
            size += sizeof(UInt32);
            size += 2 * textTable_.Count;
            foreach (var pair in textTable_)
            {
                size += PelteRa.NET.Wave.Internal.SizeUnicodeString(pair.Value);
            }
            return size;
        }
        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((game_shop_product_info)from);
        }
        public void CopyFrom(game_shop_product_info from)
        {
            // Same self-copy guard as the other classes; without it Clear would wipe both tables
            // before the merge read them.
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((game_shop_product_info)from);
        }
        /// <summary>
        /// Both tables take the source's values for shared keys. Because the values are Int32 and
        /// immutable strings, a copy made this way shares no mutable state with the source.
        /// </summary>
        public void MergeFrom(game_shop_product_info from)
        {
            if (from == this) return;
            foreach (var pair in from.GetPropTable())
            {
                SetPropTable(pair.Key, pair.Value);
            }
            foreach (var pair in from.GetTextTable())
            {
                SetTextTable(pair.Key, pair.Value);
            }
        }
        /// <summary>
        /// The order matters: Deserialize reads the integer table and then the text table, so
        /// swapping these blocks would misread every field after the first count.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, (UInt32)propTable_.Count)) return false;
            foreach (var pair in propTable_)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Key)) return false;
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Value)) return false;
            }
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, (UInt32)textTable_.Count)) return false;
            foreach (var pair in textTable_)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Key)) return false;
                // Text values go through the Unicode string helper rather than the generic
                // Serialize. This matches DeserializeUnicodeString in Deserialize and
                // SizeUnicodeString in Size.
                if (!PelteRa.NET.Wave.Internal.SerializeUnicodeString(writer, pair.Value)) return false;
            }
            return true;
        }
        /// <summary>
        /// Both tables are filled on top of their current contents. If the integer table fails
        /// partway, the text table is not read at all.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            UInt32 propTable_Length;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out propTable_Length)) return false;
            for (UInt32 index = 0; index < propTable_Length; ++index)
            {
                Int16 key;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out key)) return false;
                Int32 value;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out value)) return false;
                SetPropTable(key, value);
            }
            UInt32 textTable_Length;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out textTable_Length)) return false;
            for (UInt32 index = 0; index < textTable_Length; ++index)
            {
                Int16 key;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out key)) return false;
                string value;
                if (!PelteRa.NET.Wave.Internal.DeserializeUnicodeString(reader, out value)) return false;
                SetTextTable(key, value);
            }
            return true;
        }
        public Dictionary<Int16, Int32> GetPropTable()
        {
            return propTable_;
        }
        /// <summary>
        /// Use this form to tell a missing key from a stored zero.
        /// </summary>
        public bool GetPropTable(Int16 key, out Int32 value)
        {
            return propTable_.TryGetValue(key, out value);
        }
        /// <summary>
        /// Returns 0 for a missing key, the same as for a stored 0.
        /// </summary>
        public Int32 GetPropTable(Int16 key)
        {
            Int32 value = default(Int32);
            propTable_.TryGetValue(key, out value);
            return value;
        }
        public void SetPropTable(Int16 key, Int32 value)
        {
            propTable_[key] = value;
        }
        public Dictionary<Int16, string> GetTextTable()
        {
            return textTable_;
        }
        public bool GetTextTable(Int16 key, out string value)
        {
            return textTable_.TryGetValue(key, out value);
        }
        /// <summary>
        /// Returns string.Empty for a missing key. A key stored with a null value still returns
        /// null, because TryGetValue succeeds for it.
        /// </summary>
        public string GetTextTable(Int16 key)
        {
            string value = string.Empty;
            if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
            return value;
        }
        public void SetTextTable(Int16 key, string value)
        {
            textTable_[key] = value;
        }
    }

    /// <summary>
    /// Maps Int16 keys to game_shop_product_info records, with the same count-then-pairs layout as
    /// the league tables. Each product's two tables are written inline after its key.
    /// </summary>
    public class game_shop_product_table_info : IObjectBase
    {
        Dictionary<Int16, tellalix.protocol.game_shop_product_info> infoTable_ = new Dictionary<Int16, tellalix.protocol.game_shop_product_info>();
        public game_shop_product_table_info()
        {
        }
        public game_shop_product_table_info(game_shop_product_table_info from)
        {
            MergeFrom(from);
        }
        static TypeInfo game_shop_product_table_infoTypeInfo_ = new TypeInfo(610415u, 1, "tellalix.protocol.game_shop_product_table_info");
        public static TypeInfo StaticTypeInfo()
        {
            return game_shop_product_table_infoTypeInfo_;
        }
        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
        public IObjectBase NewInstance()
        {
            return new game_shop_product_table_info();
        }
        public IObjectBase Clone()
        {
            return new game_shop_product_table_info(this);
        }
        public void Clear()
        {
            infoTable_.Clear();
        }
        public bool Initialized()
        {
            return true;
        }
        /// <summary>
        /// Counts 4 for the count, 2 per key, and each product's own Size as reported by
        /// Internal.Size.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += sizeof(UInt32);
            size += 2 * infoTable_.Count;
            foreach (var pair in infoTable_)
            {
                size += PelteRa.NET.Wave.Internal.Size(pair.Value);
            }
            return size;
        }
        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((game_shop_product_table_info)from);
        }
        public void CopyFrom(game_shop_product_table_info from)
        {
            // Guards against a self-copy clearing the table before the merge reads it.
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((game_shop_product_table_info)from);
        }
        /// <summary>
        /// Product values are shared references after a merge, so editing a product through this
        /// table also edits it in the source table.
        /// </summary>
        public void MergeFrom(game_shop_product_table_info from)
        {
            if (from == this) return;
            foreach (var pair in from.GetInfoTable())
            {
                SetInfoTable(pair.Key, pair.Value);
            }
        }
        public bool Serialize(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, (UInt32)infoTable_.Count)) return false;
            foreach (var pair in infoTable_)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Key)) return false;
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Value)) return false;
            }
            return true;
        }
        /// <summary>
        /// Adds to the existing table without clearing it, and stops with false at the first entry
        /// that fails to read.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            UInt32 infoTable_Length;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out infoTable_Length)) return false;
            for (UInt32 index = 0; index < infoTable_Length; ++index)
            {
                Int16 key;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out key)) return false;
                tellalix.protocol.game_shop_product_info value = new tellalix.protocol.game_shop_product_info();
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, value)) return false;
                SetInfoTable(key, value);
            }
            return true;
        }
        public Dictionary<Int16, tellalix.protocol.game_shop_product_info> GetInfoTable()
        {
            return infoTable_;
        }
        /// <summary>
        /// Sets value to null and returns false when the key is absent.
        /// </summary>
        public bool GetInfoTable(Int16 key, out tellalix.protocol.game_shop_product_info value)
        {
            return infoTable_.TryGetValue(key, out value);
        }
        public void SetInfoTable(Int16 key, tellalix.protocol.game_shop_product_info value)
        {
            infoTable_[key] = value;
        }
    }

    /// <summary>
    /// An ordered array of products rather than a keyed table. On the wire it is a UInt32 count
    /// followed by each product, with no keys, and duplicates and order are kept.
    /// </summary>
    public class game_shop_product_list_info : IObjectBase
    {
        /// <summary>
        /// Starts as an empty array rather than null, so Length and the loops work before any add.
        /// </summary>
        tellalix.protocol.game_shop_product_info[] infoList_ = new tellalix.protocol.game_shop_product_info[0];
        public game_shop_product_list_info()
        {
        }
        public game_shop_product_list_info(game_shop_product_list_info from)
        {
            MergeFrom(from);
        }
        static TypeInfo game_shop_product_list_infoTypeInfo_ = new TypeInfo(173277439u, 1, "tellalix.protocol.game_shop_product_list_info");
        public static TypeInfo StaticTypeInfo()
        {
            return game_shop_product_list_infoTypeInfo_;
        }
        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
        public IObjectBase NewInstance()
        {
            return new game_shop_product_list_info();
        }
        public IObjectBase Clone()
        {
            return new game_shop_product_list_info(this);
        }
        public void Clear()
        {
            // When the array is not already empty, resizing to 0 allocates a new empty array. An
            // array earlier returned by GetInfoList or passed to SetInfoList is left untouched.
            System.Array.Resize<tellalix.protocol.game_shop_product_info>(ref infoList_, 0);
        }
        public bool Initialized()
        {
            return true;
        }
        /// <summary>
        /// There are no key bytes here: the size is 4 for the count plus Internal.Size of each
        /// element. An empty list gives 4.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += sizeof(UInt32);
            for (UInt32 index = 0; index != infoList_.Length; ++index)
            {
                size += PelteRa.NET.Wave.Internal.Size(infoList_[index]);
            }
            return size;
        }
        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((game_shop_product_list_info)from);
        }
        public void CopyFrom(game_shop_product_list_info from)
        {
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((game_shop_product_list_info)from);
        }
        /// <summary>
        /// Appends instead of merging by key. Example: 2 elements here and 3 in from gives an array
        /// of 5, with from's 3 elements copied into indices 2 to 4. The elements are shared
        /// references.
        /// </summary>
        public void MergeFrom(game_shop_product_list_info from)
        {
            // Without this check, a self-merge would append the list to itself and double it.
            if (from == this) return;
            int size = infoList_.Length;
            System.Array.Resize(ref infoList_, size + from.infoList_.Length);
            System.Array.Copy(from.infoList_, 0, infoList_, size, from.infoList_.Length);
        }
        public bool Serialize(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, (UInt32)infoList_.Length)) return false;
            for (UInt32 index = 0; index < infoList_.Length; ++index)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, infoList_[index])) return false;
            }
            return true;
        }
        /// <summary>
        /// Unlike the keyed classes, this replaces the whole array, and only after every element
        /// has been read. On a failure, infoList_ keeps its previous contents.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            UInt32 infoList_Length;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out infoList_Length)) return false;
            // Elements are collected in a List first, so a partial read never reaches infoList_.
            List<tellalix.protocol.game_shop_product_info> infoList = new List<tellalix.protocol.game_shop_product_info>();
            for (UInt32 index = 0; index < infoList_Length; ++index)
            {
                tellalix.protocol.game_shop_product_info value = new tellalix.protocol.game_shop_product_info();
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, value)) return false;
                infoList.Add(value);
            }
            infoList_ = infoList.ToArray();
            return true;
        }
        /// <summary>
        /// Returns the live array, so writing an element through it changes this list.
        /// </summary>
        public tellalix.protocol.game_shop_product_info[] GetInfoList()
        {
            return infoList_;
        }
        /// <summary>
        /// Throws IndexOutOfRangeException when the index is outside 0 to Length - 1.
        /// </summary>
        public tellalix.protocol.game_shop_product_info GetInfoList(int index)
        {
            return infoList_[index];
        }
        /// <summary>
        /// Stores the caller's array by reference, so the caller's later writes into that array
        /// change this list.
        /// </summary>
        public void SetInfoList(tellalix.protocol.game_shop_product_info[] infoList)
        {
            infoList_ = infoList;
        }
        /// <summary>
        /// Each call allocates a new array one slot longer, copies the old elements into it, and
        /// puts the item in the last slot.
        /// </summary>
        public void AddInfoList(tellalix.protocol.game_shop_product_info infoList)
        {
            System.Array.Resize(ref infoList_, infoList_.Length + 1);
            infoList_[infoList_.Length - 1] = infoList;
        }
        /// <summary>
        /// Removes only the first element that is the same object, compared by reference because
        /// the class defines no equality, and shifts the later elements left. Example: removing B
        /// from [A,B,C] finds index 1, moves C into index 1, then shrinks the array to [A,C].
        /// </summary>
        public void RemoveInfoList(tellalix.protocol.game_shop_product_info infoList)
        {
            int index = 0;
            for (; index < infoList_.Length; ++index)
            {
                if (infoList_[index] == infoList) break;
            }
            // Index equals Length only when the scan found no match; the list is then left
            // unchanged.
            if (index == infoList_.Length) return;
            for (; index < infoList_.Length - 1; ++index)
            {
                infoList_[index] = infoList_[index + 1];
            }
            // The shift has already moved the last element down, so shrinking by one drops only
            // the duplicate slot at the end.
            System.Array.Resize(ref infoList_, infoList_.Length - 1);
        }
    }

    /// <summary>
    /// Maps Int16 keys to product lists, giving each key its own ordered array of products. Each
    /// list is written inline after its key as a count followed by its elements.
    /// </summary>
    public class game_shop_product_platform_table_info : IObjectBase
    {
        Dictionary<Int16, tellalix.protocol.game_shop_product_list_info> infoTable_ = new Dictionary<Int16, tellalix.protocol.game_shop_product_list_info>();
        public game_shop_product_platform_table_info()
        {
        }
        public game_shop_product_platform_table_info(game_shop_product_platform_table_info from)
        {
            MergeFrom(from);
        }
        static TypeInfo game_shop_product_platform_table_infoTypeInfo_ = new TypeInfo(66796031u, 1, "tellalix.protocol.game_shop_product_platform_table_info");
        public static TypeInfo StaticTypeInfo()
        {
            return game_shop_product_platform_table_infoTypeInfo_;
        }
        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
        public IObjectBase NewInstance()
        {
            return new game_shop_product_platform_table_info();
        }
        public IObjectBase Clone()
        {
            return new game_shop_product_platform_table_info(this);
        }
        public void Clear()
        {
            infoTable_.Clear();
        }
        public bool Initialized()
        {
            return true;
        }
        /// <summary>
        /// Counts 4 for the count, 2 per key, and each list's own size, which is at least 4 even
        /// when the list is empty.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += sizeof(UInt32);
            size += 2 * infoTable_.Count;
            foreach (var pair in infoTable_)
            {
                size += PelteRa.NET.Wave.Internal.Size(pair.Value);
            }
            return size;
        }
        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((game_shop_product_platform_table_info)from);
        }
        public void CopyFrom(game_shop_product_platform_table_info from)
        {
            // Keeps a self-copy from clearing the table before merging from it.
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((game_shop_product_platform_table_info)from);
        }
        /// <summary>
        /// Replaces the whole list for a shared key rather than appending its products, and the
        /// list object is then shared with the source. Example: {1:[A]} merged with {1:[B,C]} gives
        /// {1:[B,C]}, not [A,B,C].
        /// </summary>
        public void MergeFrom(game_shop_product_platform_table_info from)
        {
            if (from == this) return;
            foreach (var pair in from.GetInfoTable())
            {
                SetInfoTable(pair.Key, pair.Value);
            }
        }
        public bool Serialize(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, (UInt32)infoTable_.Count)) return false;
            foreach (var pair in infoTable_)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Key)) return false;
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Value)) return false;
            }
            return true;
        }
        /// <summary>
        /// Each key's list is decoded into a fresh game_shop_product_list_info. Entries are added
        /// to the existing table, and a failure stops with the earlier entries kept.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            UInt32 infoTable_Length;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out infoTable_Length)) return false;
            for (UInt32 index = 0; index < infoTable_Length; ++index)
            {
                Int16 key;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out key)) return false;
                tellalix.protocol.game_shop_product_list_info value = new tellalix.protocol.game_shop_product_list_info();
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, value)) return false;
                SetInfoTable(key, value);
            }
            return true;
        }
        public Dictionary<Int16, tellalix.protocol.game_shop_product_list_info> GetInfoTable()
        {
            return infoTable_;
        }
        public bool GetInfoTable(Int16 key, out tellalix.protocol.game_shop_product_list_info value)
        {
            return infoTable_.TryGetValue(key, out value);
        }
        /// <summary>
        /// Stores the list by reference; adding to it later through AddInfoList changes what this
        /// table serializes.
        /// </summary>
        public void SetInfoTable(Int16 key, tellalix.protocol.game_shop_product_list_info value)
        {
            infoTable_[key] = value;
        }
    }

    /// <summary>
    /// A single table from Int16 keys to Int32 values, with the same layout as the integer table of
    /// game_shop_product_info: a UInt32 count, then a key and a value per entry.
    /// </summary>
    public class game_shop_item_info : IObjectBase
    {
        Dictionary<Int16, Int32> propTable_ = new Dictionary<Int16, Int32>();
        public game_shop_item_info()
        {
        }
        public game_shop_item_info(game_shop_item_info from)
        {
            MergeFrom(from);
        }
        static TypeInfo game_shop_item_infoTypeInfo_ = new TypeInfo(12500495u, 1, "tellalix.protocol.game_shop_item_info");
        public static TypeInfo StaticTypeInfo()
        {
            return game_shop_item_infoTypeInfo_;
        }
        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
        public IObjectBase NewInstance()
        {
            return new game_shop_item_info();
        }
        public IObjectBase Clone()
        {
            return new game_shop_item_info(this);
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
        /// The size is fixed per entry: 4 for the count plus 2 for the key and 4 for the value.
        /// Example: 3 entries give 4 + 6 + 12 = 22.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += sizeof(UInt32);
            size += 2 * propTable_.Count;
            size += 4 * propTable_.Count;
            return size;
        }
        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((game_shop_item_info)from);
        }
        public void CopyFrom(game_shop_item_info from)
        {
            // Without this check, Clear would empty the source too before the merge read it.
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((game_shop_item_info)from);
        }
        /// <summary>
        /// Source values win for shared keys, and keys present only here are kept. Because the
        /// values are plain Int32, nothing is shared with the source afterwards.
        /// </summary>
        public void MergeFrom(game_shop_item_info from)
        {
            if (from == this) return;
            foreach (var pair in from.GetPropTable())
            {
                SetPropTable(pair.Key, pair.Value);
            }
        }
        public bool Serialize(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, (UInt32)propTable_.Count)) return false;
            foreach (var pair in propTable_)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Key)) return false;
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, pair.Value)) return false;
            }
            return true;
        }
        /// <summary>
        /// Pairs are added on top of the current table without clearing it, and reading stops with
        /// false at the first failed key or value.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            UInt32 propTable_Length;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out propTable_Length)) return false;
            for (UInt32 index = 0; index < propTable_Length; ++index)
            {
                Int16 key;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out key)) return false;
                Int32 value;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out value)) return false;
                SetPropTable(key, value);
            }
            return true;
        }
        public Dictionary<Int16, Int32> GetPropTable()
        {
            return propTable_;
        }
        /// <summary>
        /// Use this form to tell a missing key from a stored zero.
        /// </summary>
        public bool GetPropTable(Int16 key, out Int32 value)
        {
            return propTable_.TryGetValue(key, out value);
        }
        /// <summary>
        /// Returns 0 for a missing key, the same as for a stored 0.
        /// </summary>
        public Int32 GetPropTable(Int16 key)
        {
            Int32 value = default(Int32);
            propTable_.TryGetValue(key, out value);
            return value;
        }
        public void SetPropTable(Int16 key, Int32 value)
        {
            propTable_[key] = value;
        }
    }

}
