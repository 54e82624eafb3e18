/*
 * Defines eight serializable containers for in-game data tables, each wrapping one Dictionary
 * keyed by Int16 and implementing IObjectBase. Four of them map keys to Int32 values: player level
 * props, items, card props and car level stats. The other four map keys to one of those wrappers
 * or to game_track_info, which gives two-level tables. Every class writes a UInt32 entry count and
 * then key/value pairs through Internal.Serialize, and reads them back in the same order. Size
 * adds up the matching byte count, and copying always goes through MergeFrom, with CopyFrom
 * clearing first.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    /// <summary>
    /// 游戏内数据：赛道参数表
    /// </summary>
    public class game_track_table_info : IObjectBase
    {
        public game_track_table_info() { }

        /// <summary>
        /// Copy constructor: the new table starts empty and merges every key of from. Each value is
        /// handed to SetTrackTable as it is, with no per-entry Clone. A null from throws
        /// NullReferenceException inside MergeFrom.
        /// </summary>
        public game_track_table_info(game_track_table_info from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// One descriptor is shared by all instances. StaticTypeInfo and RuntimeTypeInfo both
        /// return it, so the reported type never depends on the instance.
        /// </summary>
        private static TypeInfo game_track_table_infoTypeInfo_ = new TypeInfo(93943535, 1, "tellalix.protocol.game_track_table_info");
        public static TypeInfo StaticTypeInfo()
        {
            return game_track_table_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new game_track_table_info();
        }

        /// <summary>
        /// Goes through the copy constructor, so the dictionary is new but each game_track_info
        /// entry is not cloned.
        /// </summary>
        public IObjectBase Clone()
        {
            return new game_track_table_info(this);
        }

        /// <summary>
        /// Only empties trackTable_ and keeps the same dictionary object, so a reference obtained
        /// from GetTrackTable stays valid and then sees an empty table.
        /// </summary>
        public void Clear()
        {
            this.trackTable_.Clear();
        }

        /// <summary>
        /// There are no required fields, so this reports true for any content, including an empty
        /// table.
        /// </summary>
        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Adds 4 bytes for the UInt32 count that Serialize writes first, 2 for each Int16 key, and
        /// whatever Internal.Size reports for each nested value. An empty table gives 4.
        /// </summary>
        public int Size()
        {
            int totalSize = 0;

            totalSize += 4;// trackTable's size
            totalSize += 2 * this.trackTable_.Count;// trackTable's key size
            foreach (KeyValuePair<System.Int16, game_track_info> _kv in this.trackTable_)
            {
                totalSize += Internal.Size(_kv.Value);
            }

            return totalSize;
        }

        /// <summary>
        /// The cast throws InvalidCastException when from is another IObjectBase type. A null
        /// passes the cast and reaches the typed overload.
        /// </summary>
        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((game_track_table_info)from);
        }

        /// <summary>
        /// Replaces the content by calling Clear and then MergeFrom. A null from gets past the
        /// reference check, so the table is already cleared when MergeFrom throws
        /// NullReferenceException.
        /// </summary>
        public void CopyFrom(game_track_table_info from)
        {
            // Without this check, CopyFrom(this) would clear the table and then merge from the now
            // empty table, losing every entry.
            if (ReferenceEquals(from, this)) return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((game_track_table_info)from);
        }

        /// <summary>
        /// Adds or overwrites each key of from through the indexer setter, and keys present only
        /// here are kept. Example: {1→a, 2→b} merged with {2→c, 5→d} gives {1→a, 2→c, 5→d}.
        /// </summary>
        public void MergeFrom(game_track_table_info from)
        {
            // Merging into itself could only rewrite every key with its own value, so it returns
            // at once.
            if (ReferenceEquals(from, this)) return;

            foreach (KeyValuePair<System.Int16, game_track_info> _kv in from.GetTrackTable())
            {
                SetTrackTable(_kv.Key, _kv.Value);
            }
        }

        /// <summary>
        /// Writes the entry count as UInt32, then each Int16 key followed by its value. Entries
        /// come in dictionary enumeration order, which is not sorted by key. The BinaryWriter is
        /// never disposed, so the caller's stream stays open.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
            var writer = new System.IO.BinaryWriter(stream);
            UInt32 trackTableSize = (UInt32)(this.trackTable_.Count);
            // On any false return, the bytes already written stay in the stream, so a failed call
            // can leave a partial record behind.
            if (!Internal.Serialize(writer, trackTableSize))
            {
                return false;
            }
            foreach (KeyValuePair<System.Int16, game_track_info> _kv in this.trackTable_)
            {
                if (!Internal.Serialize(writer, _kv.Key)) { return false; }
                if (!Internal.Serialize(writer, _kv.Value)) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Reads the layout Serialize writes. Entries go in through SetTrackTable without a Clear
        /// first, so existing keys missing from the stream remain, and a key repeated in the stream
        /// keeps the last value read.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
            var reader = new System.IO.BinaryReader(stream);
            UInt32 trackTableSize = 0;
            if (!Internal.Deserialize(reader, out trackTableSize))
            {
                return false;
            }
            // The count is taken from the stream as it is. If a later entry fails, the method
            // returns false with the entries read before it already stored.
            for (UInt32 _i = 0; _i < trackTableSize; ++_i)
            {
                System.Int16 _key = default(System.Int16);
                if (!Internal.Deserialize(reader, out _key)) { return false; }
                // A fresh value is made for each entry, so every key gets its own object, filled
                // in by Internal.Deserialize.
                game_track_info _value = new game_track_info();
                if (!Internal.Deserialize(reader, _value)) { return false; }
                SetTrackTable(_key, _value);
            }
            return true;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy. Changes made through it change this object and
        /// what Serialize writes.
        /// </summary>
        public Dictionary<System.Int16, game_track_info> GetTrackTable() { return this.trackTable_; }
        /// <summary>
        /// Returns false and sets value to its default when the key is absent.
        /// </summary>
        public bool GetTrackTable(System.Int16 key, out game_track_info value) { return this.trackTable_.TryGetValue(key, out value); }
        public void SetTrackTable(System.Int16 key, game_track_info value) { this.trackTable_[key] = value; }

        private Dictionary<System.Int16, game_track_info> trackTable_ = new Dictionary<System.Int16, game_track_info>();
    }

    /// <summary>
    /// 玩家等级表对应的数据
    /// </summary>
    public class game_player_level_info : IObjectBase
    {
        public game_player_level_info() { }

        /// <summary>
        /// Int32 values are copied by value, so the new object and from can later change
        /// independently.
        /// </summary>
        public game_player_level_info(game_player_level_info from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// Descriptor shared by every game_player_level_info, returned by both type-info methods.
        /// </summary>
        private static TypeInfo game_player_level_infoTypeInfo_ = new TypeInfo(135151119, 1, "tellalix.protocol.game_player_level_info");
        public static TypeInfo StaticTypeInfo()
        {
            return game_player_level_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new game_player_level_info();
        }

        public IObjectBase Clone()
        {
            return new game_player_level_info(this);
        }

        /// <summary>
        /// Empties propTable_ in place, so a dictionary reference obtained earlier from
        /// GetPropTable sees the cleared table.
        /// </summary>
        public void Clear()
        {
            this.propTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Every entry has a fixed width: 4 for the count, 2 for each Int16 key and 4 for each
        /// Int32 value. Example: three entries give 4 + 6 + 12 = 22 bytes.
        /// </summary>
        public int Size()
        {
            int totalSize = 0;

            totalSize += 4;// propTable's size
            totalSize += 2 * this.propTable_.Count;// propTable's key size
            totalSize += 4 * this.propTable_.Count;// propTable's value size

            return totalSize;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((game_player_level_info)from);
        }

        /// <summary>
        /// Clear and then MergeFrom, so afterwards the keys are exactly those of from. A null from
        /// clears this object before the merge throws.
        /// </summary>
        public void CopyFrom(game_player_level_info from)
        {
            // Without this, Clear would empty the source as well, and the copy would end up empty.
            if (ReferenceEquals(from, this)) return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((game_player_level_info)from);
        }

        /// <summary>
        /// Overwrites matching keys and adds new ones; keys only in this object stay. Example:
        /// {10→5} merged with {10→8, 11→2} gives {10→8, 11→2}.
        /// </summary>
        public void MergeFrom(game_player_level_info from)
        {
            if (ReferenceEquals(from, this)) return;

            foreach (KeyValuePair<System.Int16, System.Int32> _kv in from.GetPropTable())
            {
                SetPropTable(_kv.Key, _kv.Value);
            }
        }

        /// <summary>
        /// For one entry {3→7} the bytes are UInt32 1, Int16 3 and Int32 7, which is the 10 that
        /// Size reports.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
            var writer = new System.IO.BinaryWriter(stream);
            UInt32 propTableSize = (UInt32)(this.propTable_.Count);
            if (!Internal.Serialize(writer, propTableSize))
            {
                return false;
            }
            foreach (KeyValuePair<System.Int16, System.Int32> _kv in this.propTable_)
            {
                if (!Internal.Serialize(writer, _kv.Key)) { return false; }
                if (!Internal.Serialize(writer, _kv.Value)) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Adds to the current content instead of replacing it, so call Clear first when the stream
        /// must define the whole table. On failure, entries read so far are kept.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
            var reader = new System.IO.BinaryReader(stream);
            UInt32 propTableSize = 0;
            if (!Internal.Deserialize(reader, out propTableSize))
            {
                return false;
            }
            for (UInt32 _i = 0; _i < propTableSize; ++_i)
            {
                System.Int16 _key = default(System.Int16);
                if (!Internal.Deserialize(reader, out _key)) { return false; }
                System.Int32 _value = default(System.Int32);
                if (!Internal.Deserialize(reader, out _value)) { return false; }
                SetPropTable(_key, _value);
            }
            return true;
        }

        /// <summary>
        /// Live dictionary; edits through it bypass SetPropTable but have the same effect.
        /// </summary>
        public Dictionary<System.Int16, System.Int32> GetPropTable() { return this.propTable_; }
        public bool GetPropTable(System.Int16 key, out System.Int32 value) { return this.propTable_.TryGetValue(key, out value); }
        /// <summary>
        /// Returns 0 for a missing key, the same as a stored 0. The out overload tells these two
        /// cases apart.
        /// </summary>
        public System.Int32 GetPropTable(System.Int16 key) 
        {
            System.Int32 temp = 0;
            this.propTable_.TryGetValue(key, out temp);
            return temp;
        }
        public void SetPropTable(System.Int16 key, System.Int32 value) { this.propTable_[key] = value; }

        /// <summary>
        /// The only state. Every member reads or writes this one dictionary.
        /// </summary>
        private Dictionary<System.Int16, System.Int32> propTable_ = new Dictionary<System.Int16, System.Int32>();
    }

    /// <summary>
    /// 游戏内数据：玩家等级参数表
    /// </summary>
    public class game_player_level_table_info : IObjectBase
    {
        public game_player_level_table_info() { }

        /// <summary>
        /// game_player_level_info is a class, so the new table refers to the same nested objects as
        /// from. A change to one level's props shows through both tables.
        /// </summary>
        public game_player_level_table_info(game_player_level_table_info from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// Shared descriptor for all level tables.
        /// </summary>
        private static TypeInfo game_player_level_table_infoTypeInfo_ = new TypeInfo(179870111, 1, "tellalix.protocol.game_player_level_table_info");
        public static TypeInfo StaticTypeInfo()
        {
            return game_player_level_table_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new game_player_level_table_info();
        }

        public IObjectBase Clone()
        {
            return new game_player_level_table_info(this);
        }

        /// <summary>
        /// Drops the references to the nested level objects. The objects themselves are untouched,
        /// and other tables that share them keep them.
        /// </summary>
        public void Clear()
        {
            this.levelTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Example: two levels holding three props each add 4 for the count, 2 × 2 for the keys,
        /// and Internal.Size of each of the two nested values.
        /// </summary>
        public int Size()
        {
            int totalSize = 0;

            totalSize += 4;// levelTable's size
            totalSize += 2 * this.levelTable_.Count;// levelTable's key size
            foreach (KeyValuePair<System.Int16, game_player_level_info> _kv in this.levelTable_)
            {
                totalSize += Internal.Size(_kv.Value);
            }

            return totalSize;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((game_player_level_table_info)from);
        }

        /// <summary>
        /// Replaces the keys but keeps sharing nested entries with from, because MergeFrom copies
        /// references.
        /// </summary>
        public void CopyFrom(game_player_level_table_info from)
        {
            // Guards CopyFrom(this), which would otherwise clear the table and leave it empty.
            if (ReferenceEquals(from, this)) return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((game_player_level_table_info)from);
        }

        /// <summary>
        /// A shallow merge: each key ends up pointing at the same game_player_level_info object as
        /// in from, not at a copy. Existing keys of this table not in from are kept.
        /// </summary>
        public void MergeFrom(game_player_level_table_info from)
        {
            if (ReferenceEquals(from, this)) return;

            foreach (KeyValuePair<System.Int16, game_player_level_info> _kv in from.GetLevelTable())
            {
                SetLevelTable(_kv.Key, _kv.Value);
            }
        }

        /// <summary>
        /// Writes the count, then for each level its Int16 key followed by the nested value through
        /// Internal.Serialize. A false from any step stops the loop and leaves the earlier bytes in
        /// the stream.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
            var writer = new System.IO.BinaryWriter(stream);
            UInt32 levelTableSize = (UInt32)(this.levelTable_.Count);
            if (!Internal.Serialize(writer, levelTableSize))
            {
                return false;
            }
            foreach (KeyValuePair<System.Int16, game_player_level_info> _kv in this.levelTable_)
            {
                if (!Internal.Serialize(writer, _kv.Key)) { return false; }
                if (!Internal.Serialize(writer, _kv.Value)) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Each nested value is decoded into a new game_player_level_info, so entries read this way
        /// are not shared with any other table, unlike those added by MergeFrom.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
            var reader = new System.IO.BinaryReader(stream);
            UInt32 levelTableSize = 0;
            if (!Internal.Deserialize(reader, out levelTableSize))
            {
                return false;
            }
            // A count larger than the entries actually present ends with a failed read and a false
            // return, with the earlier levels already stored.
            for (UInt32 _i = 0; _i < levelTableSize; ++_i)
            {
                System.Int16 _key = default(System.Int16);
                if (!Internal.Deserialize(reader, out _key)) { return false; }
                game_player_level_info _value = new game_player_level_info();
                if (!Internal.Deserialize(reader, _value)) { return false; }
                SetLevelTable(_key, _value);
            }
            return true;
        }

        /// <summary>
        /// Live dictionary of live nested objects. Changing a nested entry changes this table's
        /// serialized output.
        /// </summary>
        public Dictionary<System.Int16, game_player_level_info> GetLevelTable() { return this.levelTable_; }
        /// <summary>
        /// Sets value to null for a missing key, since the value type is a class.
        /// </summary>
        public bool GetLevelTable(System.Int16 key, out game_player_level_info value) { return this.levelTable_.TryGetValue(key, out value); }
        public void SetLevelTable(System.Int16 key, game_player_level_info value) { this.levelTable_[key] = value; }

        private Dictionary<System.Int16, game_player_level_info> levelTable_ = new Dictionary<System.Int16, game_player_level_info>();
    }

    /// <summary>
    /// 道具定义消息
    /// </summary>
    public class game_item_info : IObjectBase
    {
        public game_item_info() { }

        /// <summary>
        /// Copies the Int16→Int32 pairs of from; later changes to either object do not affect the
        /// other.
        /// </summary>
        public game_item_info(game_item_info from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// Descriptor shared by all game_item_info instances.
        /// </summary>
        private static TypeInfo game_item_infoTypeInfo_ = new TypeInfo(115633343, 1, "tellalix.protocol.game_item_info");
        public static TypeInfo StaticTypeInfo()
        {
            return game_item_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new game_item_info();
        }

        public IObjectBase Clone()
        {
            return new game_item_info(this);
        }

        /// <summary>
        /// Clears in place; the dictionary reference from GetItemTable remains the same object.
        /// </summary>
        public void Clear()
        {
            this.itemTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Example: an empty table gives 4, and one entry gives 4 + 2 + 4 = 10.
        /// </summary>
        public int Size()
        {
            int totalSize = 0;

            totalSize += 4;// itemTable's size
            totalSize += 2 * this.itemTable_.Count;// itemTable's key size
            totalSize += 4 * this.itemTable_.Count;// itemTable's value size

            return totalSize;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((game_item_info)from);
        }

        /// <summary>
        /// Exact replacement: after Clear and MergeFrom, the keys and values equal those of from.
        /// </summary>
        public void CopyFrom(game_item_info from)
        {
            // CopyFrom(this) would otherwise clear itself and merge nothing back.
            if (ReferenceEquals(from, this)) return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((game_item_info)from);
        }

        /// <summary>
        /// Overwrites existing keys with the values of from and keeps keys from has not got.
        /// </summary>
        public void MergeFrom(game_item_info from)
        {
            if (ReferenceEquals(from, this)) return;

            foreach (KeyValuePair<System.Int16, System.Int32> _kv in from.GetItemTable())
            {
                SetItemTable(_kv.Key, _kv.Value);
            }
        }

        /// <summary>
        /// Entries are written in dictionary enumeration order, so two tables with the same content
        /// can produce different byte order if their keys were inserted differently.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
            var writer = new System.IO.BinaryWriter(stream);
            UInt32 itemTableSize = (UInt32)(this.itemTable_.Count);
            if (!Internal.Serialize(writer, itemTableSize))
            {
                return false;
            }
            foreach (KeyValuePair<System.Int16, System.Int32> _kv in this.itemTable_)
            {
                if (!Internal.Serialize(writer, _kv.Key)) { return false; }
                if (!Internal.Serialize(writer, _kv.Value)) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Merges the stream into the current table. A key that appears twice in the stream keeps
        /// its second value.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
            var reader = new System.IO.BinaryReader(stream);
            UInt32 itemTableSize = 0;
            if (!Internal.Deserialize(reader, out itemTableSize))
            {
                return false;
            }
            for (UInt32 _i = 0; _i < itemTableSize; ++_i)
            {
                System.Int16 _key = default(System.Int16);
                if (!Internal.Deserialize(reader, out _key)) { return false; }
                System.Int32 _value = default(System.Int32);
                if (!Internal.Deserialize(reader, out _value)) { return false; }
                SetItemTable(_key, _value);
            }
            return true;
        }

        /// <summary>
        /// Returns the dictionary itself, not a copy.
        /// </summary>
        public Dictionary<System.Int16, System.Int32> GetItemTable() { return this.itemTable_; }
        public bool GetItemTable(System.Int16 key, out System.Int32 value) { return this.itemTable_.TryGetValue(key, out value); }
        /// <summary>
        /// A missing key reads as 0. Use the out overload where an absent key must differ from a
        /// stored 0.
        /// </summary>
        public System.Int32 GetItemTable(System.Int16 key) 
        {
            System.Int32 temp = 0;
            this.itemTable_.TryGetValue(key, out temp);
            return temp;
        }
        public void SetItemTable(System.Int16 key, System.Int32 value) { this.itemTable_[key] = value; }

        private Dictionary<System.Int16, System.Int32> itemTable_ = new Dictionary<System.Int16, System.Int32>();
    }

    /// <summary>
    /// 游戏内数据：卡牌
    /// </summary>
    public class game_card_info : IObjectBase
    {
        public game_card_info() { }

        /// <summary>
        /// Copy constructor through MergeFrom; the Int32 values are copied, so no state is shared
        /// with from.
        /// </summary>
        public game_card_info(game_card_info from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// Descriptor shared by every game_card_info.
        /// </summary>
        private static TypeInfo game_card_infoTypeInfo_ = new TypeInfo(108295583, 1, "tellalix.protocol.game_card_info");
        public static TypeInfo StaticTypeInfo()
        {
            return game_card_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new game_card_info();
        }

        public IObjectBase Clone()
        {
            return new game_card_info(this);
        }

        public void Clear()
        {
            this.propTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Fixed 6 bytes per entry after the 4-byte count. Example: five props give 4 + 10 + 20 =
        /// 34.
        /// </summary>
        public int Size()
        {
            int totalSize = 0;

            totalSize += 4;// propTable's size
            totalSize += 2 * this.propTable_.Count;// propTable's key size
            totalSize += 4 * this.propTable_.Count;// propTable's value size

            return totalSize;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((game_card_info)from);
        }

        /// <summary>
        /// Clear and then merge. With a null from, the table is emptied before the
        /// NullReferenceException.
        /// </summary>
        public void CopyFrom(game_card_info from)
        {
            // Prevents CopyFrom(this) from clearing the source it is about to copy.
            if (ReferenceEquals(from, this)) return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((game_card_info)from);
        }

        /// <summary>
        /// Adds or overwrites each key of from; keys present only in this card remain.
        /// </summary>
        public void MergeFrom(game_card_info from)
        {
            if (ReferenceEquals(from, this)) return;

            foreach (KeyValuePair<System.Int16, System.Int32> _kv in from.GetPropTable())
            {
                SetPropTable(_kv.Key, _kv.Value);
            }
        }

        /// <summary>
        /// Layout: UInt32 count, then Int16 key and Int32 value for each pair.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
            var writer = new System.IO.BinaryWriter(stream);
            UInt32 propTableSize = (UInt32)(this.propTable_.Count);
            if (!Internal.Serialize(writer, propTableSize))
            {
                return false;
            }
            foreach (KeyValuePair<System.Int16, System.Int32> _kv in this.propTable_)
            {
                if (!Internal.Serialize(writer, _kv.Key)) { return false; }
                if (!Internal.Serialize(writer, _kv.Value)) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Appends decoded pairs to the existing props without clearing. A false return can leave
        /// some of the pairs applied.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
            var reader = new System.IO.BinaryReader(stream);
            UInt32 propTableSize = 0;
            if (!Internal.Deserialize(reader, out propTableSize))
            {
                return false;
            }
            for (UInt32 _i = 0; _i < propTableSize; ++_i)
            {
                System.Int16 _key = default(System.Int16);
                if (!Internal.Deserialize(reader, out _key)) { return false; }
                System.Int32 _value = default(System.Int32);
                if (!Internal.Deserialize(reader, out _value)) { return false; }
                SetPropTable(_key, _value);
            }
            return true;
        }

        public Dictionary<System.Int16, System.Int32> GetPropTable() { return this.propTable_; }
        public bool GetPropTable(System.Int16 key, out System.Int32 value) { return this.propTable_.TryGetValue(key, out value); }
        /// <summary>
        /// Returns 0 when the key is absent, with no way to tell that case from a stored 0.
        /// </summary>
        public System.Int32 GetPropTable(System.Int16 key) 
        {
            System.Int32 temp = 0;
            this.propTable_.TryGetValue(key, out temp);
            return temp;
        }
        public void SetPropTable(System.Int16 key, System.Int32 value) { this.propTable_[key] = value; }

        private Dictionary<System.Int16, System.Int32> propTable_ = new Dictionary<System.Int16, System.Int32>();
    }

    /// <summary>
    /// 游戏内数据：卡牌表
    /// </summary>
    public class game_card_table_info : IObjectBase
    {
        public game_card_table_info() { }

        /// <summary>
        /// game_card_info is a class, so the copy shares each card object with from. Editing a
        /// card's props through either table affects both.
        /// </summary>
        public game_card_table_info(game_card_table_info from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// Descriptor shared by every game_card_table_info.
        /// </summary>
        private static TypeInfo game_card_table_infoTypeInfo_ = new TypeInfo(81973807, 1, "tellalix.protocol.game_card_table_info");
        public static TypeInfo StaticTypeInfo()
        {
            return game_card_table_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new game_card_table_info();
        }

        public IObjectBase Clone()
        {
            return new game_card_table_info(this);
        }

        /// <summary>
        /// Removes the card references only; the card objects live on wherever else they are
        /// referenced.
        /// </summary>
        public void Clear()
        {
            this.cardTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Example: one card with two props gives 4 + 2 + Internal.Size of that card.
        /// </summary>
        public int Size()
        {
            int totalSize = 0;

            totalSize += 4;// cardTable's size
            totalSize += 2 * this.cardTable_.Count;// cardTable's key size
            foreach (KeyValuePair<System.Int16, game_card_info> _kv in this.cardTable_)
            {
                totalSize += Internal.Size(_kv.Value);
            }

            return totalSize;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((game_card_table_info)from);
        }

        /// <summary>
        /// Keys become those of from, but the card objects are shared with from rather than copied.
        /// </summary>
        public void CopyFrom(game_card_table_info from)
        {
            if (ReferenceEquals(from, this)) return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((game_card_table_info)from);
        }

        /// <summary>
        /// Stores the same game_card_info objects that from holds under the same keys, overwriting
        /// any card already under those keys.
        /// </summary>
        public void MergeFrom(game_card_table_info from)
        {
            if (ReferenceEquals(from, this)) return;

            foreach (KeyValuePair<System.Int16, game_card_info> _kv in from.GetCardTable())
            {
                SetCardTable(_kv.Key, _kv.Value);
            }
        }

        /// <summary>
        /// Each card follows its key directly, written by Internal.Serialize. A false from any card
        /// stops the loop and returns false.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
            var writer = new System.IO.BinaryWriter(stream);
            UInt32 cardTableSize = (UInt32)(this.cardTable_.Count);
            if (!Internal.Serialize(writer, cardTableSize))
            {
                return false;
            }
            foreach (KeyValuePair<System.Int16, game_card_info> _kv in this.cardTable_)
            {
                if (!Internal.Serialize(writer, _kv.Key)) { return false; }
                if (!Internal.Serialize(writer, _kv.Value)) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Builds a new game_card_info per entry, so cards read from a stream belong only to this
        /// table.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
            var reader = new System.IO.BinaryReader(stream);
            UInt32 cardTableSize = 0;
            if (!Internal.Deserialize(reader, out cardTableSize))
            {
                return false;
            }
            for (UInt32 _i = 0; _i < cardTableSize; ++_i)
            {
                System.Int16 _key = default(System.Int16);
                if (!Internal.Deserialize(reader, out _key)) { return false; }
                game_card_info _value = new game_card_info();
                if (!Internal.Deserialize(reader, _value)) { return false; }
                SetCardTable(_key, _value);
            }
            return true;
        }

        /// <summary>
        /// Live dictionary; replacing or editing cards through it changes this table.
        /// </summary>
        public Dictionary<System.Int16, game_card_info> GetCardTable() { return this.cardTable_; }
        /// <summary>
        /// Sets value to null when no card has this key.
        /// </summary>
        public bool GetCardTable(System.Int16 key, out game_card_info value) { return this.cardTable_.TryGetValue(key, out value); }
        public void SetCardTable(System.Int16 key, game_card_info value) { this.cardTable_[key] = value; }

        private Dictionary<System.Int16, game_card_info> cardTable_ = new Dictionary<System.Int16, game_card_info>();
    }

    /// <summary>
    /// 赛车等级属性
    /// </summary>
    public class game_car_level_stat_info : IObjectBase
    {
        /// <summary>
        /// Stat keys of one car level: speed (449) and the three accel stats (444-446) as the race
        /// reads them bare; the grip ones are the three tire handling keys (441-443, shown over 100)
        /// and the grip score (451), as the garage reads them.
        /// </summary>
        public enum eProp
        {
            /// <summary>
            /// The enum's underlying type is int while propTable_ keys are Int16, so a member is
            /// cast, as in (short)eProp.SPEED_MAX, before it is used as a key. Every listed value
            /// fits in Int16.
            /// </summary>
            SPEED_MAX = 449,
            ACCEL_DISPLAY = 451,
            POWER_ACCEL_GRIP_ONROAD = 441,
            POWER_ACCEL_GRIP_ONROAD_RAIN = 442,
            POWER_ACCEL_GRIP_OFFROAD = 443,
            POWER_ACCEL_STAT_ONROAD = 444,
            POWER_ACCEL_STAT_ONROAD_RAIN = 445,
            POWER_ACCEL_STAT_OFFROAD = 446
        }

        public game_car_level_stat_info() { }

        /// <summary>
        /// Copies the stat pairs of from by value, so the two stat sets do not share state.
        /// </summary>
        public game_car_level_stat_info(game_car_level_stat_info from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// Descriptor shared by every game_car_level_stat_info.
        /// </summary>
        private static TypeInfo game_car_level_stat_infoTypeInfo_ = new TypeInfo(91831615, 1, "tellalix.protocol.game_car_level_stat_info");
        public static TypeInfo StaticTypeInfo()
        {
            return game_car_level_stat_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new game_car_level_stat_info();
        }

        public IObjectBase Clone()
        {
            return new game_car_level_stat_info(this);
        }

        public void Clear()
        {
            this.propTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Example: all eight eProp stats present gives 4 + 16 + 32 = 52 bytes.
        /// </summary>
        public int Size()
        {
            int totalSize = 0;

            totalSize += 4;// propTable's size
            totalSize += 2 * this.propTable_.Count;// propTable's key size
            totalSize += 4 * this.propTable_.Count;// propTable's value size

            return totalSize;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((game_car_level_stat_info)from);
        }

        /// <summary>
        /// Afterwards this object holds exactly the stats of from. A null from empties it before
        /// the throw.
        /// </summary>
        public void CopyFrom(game_car_level_stat_info from)
        {
            // Without this, CopyFrom(this) would clear every stat and copy nothing back.
            if (ReferenceEquals(from, this)) return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((game_car_level_stat_info)from);
        }

        /// <summary>
        /// Overwrites the stats that from has and keeps the others. Example: {449→100, 451→60}
        /// merged with {451→70} gives {449→100, 451→70}.
        /// </summary>
        public void MergeFrom(game_car_level_stat_info from)
        {
            if (ReferenceEquals(from, this)) return;

            foreach (KeyValuePair<System.Int16, System.Int32> _kv in from.GetPropTable())
            {
                SetPropTable(_kv.Key, _kv.Value);
            }
        }

        /// <summary>
        /// Stat keys are written as Int16 and values as Int32, preceded by the UInt32 count.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
            var writer = new System.IO.BinaryWriter(stream);
            UInt32 propTableSize = (UInt32)(this.propTable_.Count);
            if (!Internal.Serialize(writer, propTableSize))
            {
                return false;
            }
            foreach (KeyValuePair<System.Int16, System.Int32> _kv in this.propTable_)
            {
                if (!Internal.Serialize(writer, _kv.Key)) { return false; }
                if (!Internal.Serialize(writer, _kv.Value)) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Adds the decoded stats to those already present without clearing. A key read twice keeps
        /// the later value.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
            var reader = new System.IO.BinaryReader(stream);
            UInt32 propTableSize = 0;
            if (!Internal.Deserialize(reader, out propTableSize))
            {
                return false;
            }
            for (UInt32 _i = 0; _i < propTableSize; ++_i)
            {
                System.Int16 _key = default(System.Int16);
                if (!Internal.Deserialize(reader, out _key)) { return false; }
                System.Int32 _value = default(System.Int32);
                if (!Internal.Deserialize(reader, out _value)) { return false; }
                SetPropTable(_key, _value);
            }
            return true;
        }

        public Dictionary<System.Int16, System.Int32> GetPropTable() { return this.propTable_; }
        public bool GetPropTable(System.Int16 key, out System.Int32 value) { return this.propTable_.TryGetValue(key, out value); }
        /// <summary>
        /// A missing stat reads as 0, so a car level with no entry for a key looks the same as one
        /// whose stat is 0.
        /// </summary>
        public System.Int32 GetPropTable(System.Int16 key) 
        {
            System.Int32 temp = 0;
            this.propTable_.TryGetValue(key, out temp);
            return temp;
        }
        public void SetPropTable(System.Int16 key, System.Int32 value) { this.propTable_[key] = value; }

        private Dictionary<System.Int16, System.Int32> propTable_ = new Dictionary<System.Int16, System.Int32>();
    }

    /// <summary>
    /// 赛车等级属性表
    /// </summary>
    public class game_car_level_stat_table_info : IObjectBase
    {
        public game_car_level_stat_table_info() { }

        /// <summary>
        /// game_car_level_stat_info is a class, so the new table shares each level's stat object
        /// with from.
        /// </summary>
        public game_car_level_stat_table_info(game_car_level_stat_table_info from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// Descriptor shared by every game_car_level_stat_table_info.
        /// </summary>
        private static TypeInfo game_car_level_stat_table_infoTypeInfo_ = new TypeInfo(133143119, 1, "tellalix.protocol.game_car_level_stat_table_info");
        public static TypeInfo StaticTypeInfo()
        {
            return game_car_level_stat_table_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new game_car_level_stat_table_info();
        }

        public IObjectBase Clone()
        {
            return new game_car_level_stat_table_info(this);
        }

        /// <summary>
        /// Drops the references to the level stat objects without altering those objects.
        /// </summary>
        public void Clear()
        {
            this.levelStatTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Example: three levels each holding all eight eProp stats add 4 + 6 plus Internal.Size of
        /// each of the three nested values.
        /// </summary>
        public int Size()
        {
            int totalSize = 0;

            totalSize += 4;// levelStatTable's size
            totalSize += 2 * this.levelStatTable_.Count;// levelStatTable's key size
            foreach (KeyValuePair<System.Int16, game_car_level_stat_info> _kv in this.levelStatTable_)
            {
                totalSize += Internal.Size(_kv.Value);
            }

            return totalSize;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((game_car_level_stat_table_info)from);
        }

        /// <summary>
        /// Keys become those of from, with the nested stat objects still shared.
        /// </summary>
        public void CopyFrom(game_car_level_stat_table_info from)
        {
            if (ReferenceEquals(from, this)) return;

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((game_car_level_stat_table_info)from);
        }

        /// <summary>
        /// A shallow merge: each level key points at the same stat object as in from, so changing
        /// one level's stats later shows in both tables.
        /// </summary>
        public void MergeFrom(game_car_level_stat_table_info from)
        {
            if (ReferenceEquals(from, this)) return;

            foreach (KeyValuePair<System.Int16, game_car_level_stat_info> _kv in from.GetLevelStatTable())
            {
                SetLevelStatTable(_kv.Key, _kv.Value);
            }
        }

        /// <summary>
        /// Writes the count, then each level key followed by its nested stats. Bytes written before
        /// a failure stay in the stream.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
            var writer = new System.IO.BinaryWriter(stream);
            UInt32 levelStatTableSize = (UInt32)(this.levelStatTable_.Count);
            if (!Internal.Serialize(writer, levelStatTableSize))
            {
                return false;
            }
            foreach (KeyValuePair<System.Int16, game_car_level_stat_info> _kv in this.levelStatTable_)
            {
                if (!Internal.Serialize(writer, _kv.Key)) { return false; }
                if (!Internal.Serialize(writer, _kv.Value)) { return false; }
            }
            return true;
        }

        /// <summary>
        /// A new stat object is decoded for each level, so the result shares nothing with other
        /// tables. The table is not cleared first.
        /// </summary>
        public bool Deserialize(System.IO.Stream stream)
        {
            var reader = new System.IO.BinaryReader(stream);
            UInt32 levelStatTableSize = 0;
            if (!Internal.Deserialize(reader, out levelStatTableSize))
            {
                return false;
            }
            for (UInt32 _i = 0; _i < levelStatTableSize; ++_i)
            {
                System.Int16 _key = default(System.Int16);
                if (!Internal.Deserialize(reader, out _key)) { return false; }
                game_car_level_stat_info _value = new game_car_level_stat_info();
                if (!Internal.Deserialize(reader, _value)) { return false; }
                SetLevelStatTable(_key, _value);
            }
            return true;
        }

        /// <summary>
        /// Live dictionary of live stat objects.
        /// </summary>
        public Dictionary<System.Int16, game_car_level_stat_info> GetLevelStatTable() { return this.levelStatTable_; }
        /// <summary>
        /// Sets value to null when the level key is missing.
        /// </summary>
        public bool GetLevelStatTable(System.Int16 key, out game_car_level_stat_info value) { return this.levelStatTable_.TryGetValue(key, out value); }
        public void SetLevelStatTable(System.Int16 key, game_car_level_stat_info value) { this.levelStatTable_[key] = value; }

        private Dictionary<System.Int16, game_car_level_stat_info> levelStatTable_ = new Dictionary<System.Int16, game_car_level_stat_info>();
    }

}
