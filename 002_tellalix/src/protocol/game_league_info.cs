/*
 * Defines league data objects that move between memory and a binary stream through the IObjectBase
 * contract. Each keeps its data in short-keyed dictionaries or nested objects, writes it with
 * Serialize, reads it back with Deserialize and predicts the byte count with Size. The daily
 * reward types nest three deep: game_league_daily_reward maps keys to
 * game_league_class_daily_reward, which maps keys to game_league_daily_reward_table_info, which
 * maps keys to game_item_info. game_league_table maps keys to game_league property bags, and
 * game_league_info and game_amateur_league_info pair a property table with whole nested tables.
 * Copying is Clear followed by MergeFrom, and merging stores the source's nested objects of the
 * classes defined here by reference, so a clone shares those objects with its source.
 */
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    /// <summary>
    /// Maps short keys to game_item_info entries; it is the innermost level of the daily reward
    /// nesting and also the daily reward part of game_league_info.
    /// </summary>
    public class game_league_daily_reward_table_info : IObjectBase
    {
        /// <summary>
        /// Keys are unique, so setting an existing key replaces its item and the table never holds
        /// two items for one key.
        /// </summary>
        private Dictionary<short, tellalix.protocol.game_item_info> rewardItemTable_ = new Dictionary<short, tellalix.protocol.game_item_info>();
        public game_league_daily_reward_table_info() {}
        /// <summary>
        /// Merges into a fresh empty table, so the result holds the same values as the source; each
        /// entry is assigned as it is, and no per-item copy is made here.
        /// </summary>
        public game_league_daily_reward_table_info(game_league_daily_reward_table_info from)
        {
            MergeFrom(from);
        }
        /// <summary>
        /// One descriptor shared by every instance; StaticTypeInfo and RuntimeTypeInfo both return
        /// it, so code holding only an IObjectBase can identify the concrete class.
        /// </summary>
        static PelteRa.NET.Wave.TypeInfo game_league_daily_reward_table_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(180846975u, 1, "revol.protocol.game_league_daily_reward_table_info");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
        {
            return game_league_daily_reward_table_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        /// <summary>
        /// Returns an empty object of the same class, unlike Clone, which carries the data over.
        /// </summary>
        public IObjectBase NewInstance()
        {
            return new game_league_daily_reward_table_info();
        }

        /// <summary>
        /// Goes through the copy constructor, so the clone's dictionary is new but its entries are
        /// the same values this table holds.
        /// </summary>
        public IObjectBase Clone()
        {
            return new game_league_daily_reward_table_info(this);
        }

        public void Clear()
        {
            rewardItemTable_.Clear();
        }

        /// <summary>
        /// Always true; no field is checked.
        /// </summary>
        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Follows the layout Serialize writes: a uint count, then a short key and the item's own
        /// size for each entry. For example, two entries whose items report 10 and 6 bytes give 4 +
        /// 2*2 + 10 + 6 = 24.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += sizeof(uint);
            size += sizeof(short) * rewardItemTable_.Count;
            foreach (KeyValuePair<short, tellalix.protocol.game_item_info> pair in rewardItemTable_)
            {
                size += Internal.Size(pair.Value);
            }
            return size;
        }

        public void CopyFrom(IObjectBase from)
        {
            // Casts to the concrete class, so an object of another class throws
            // InvalidCastException before anything here changes.
            CopyFrom((tellalix.protocol.game_league_daily_reward_table_info)from);
        }

        /// <summary>
        /// A self-copy must return early, because Clear would empty the table before MergeFrom
        /// could read it. A null source passes this check, clears this table and then throws when
        /// MergeFrom reads from it.
        /// </summary>
        public void CopyFrom(game_league_daily_reward_table_info from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((tellalix.protocol.game_league_daily_reward_table_info)from);
        }

        /// <summary>
        /// Adds or overwrites entries by key and leaves keys missing from the source untouched.
        /// Merging {1:a} into {1:x, 2:y} gives {1:a, 2:y}. A merge with itself returns at once,
        /// since it would add nothing.
        /// </summary>
        public void MergeFrom(game_league_daily_reward_table_info from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }

            foreach (KeyValuePair<short, tellalix.protocol.game_item_info> pair in from.GetRewardItemTable())
            {
                SetRewardItemTable(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Writes a uint entry count, then the key and the item for each entry in dictionary
        /// enumeration order, which is not guaranteed; Deserialize stores by key, so that order
        /// does not matter. The writer is not disposed, so the caller's stream stays open. Returns
        /// false at the first failing write, and whatever was written before stays in the stream.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            uint rewardItemTableCount = (uint)rewardItemTable_.Count;
            if (!Internal.Serialize(writer, rewardItemTableCount))
            {
                return false;
            }

            foreach (KeyValuePair<short, tellalix.protocol.game_item_info> pair in rewardItemTable_)
            {
                if (!Internal.Serialize(writer, pair.Key))
                {
                    return false;
                }
                if (!Internal.Serialize(writer, pair.Value))
                {
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// Reads into the existing table without clearing it, so entries already present survive
        /// unless a read key overwrites them; call Clear first for an exact copy. A key repeated in
        /// the stream keeps the last item read. On a failed read it returns false, and the entries
        /// read so far are already stored.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            uint rewardItemTableCount = 0;
            if (!Internal.Deserialize(reader, out rewardItemTableCount))
            {
                return false;
            }

            // Each pass reads one key and then one item, the same order in which Serialize writes
            // them.
            for (uint i = 0; i < rewardItemTableCount; ++i)
            {
                short dst0;
                if (!Internal.Deserialize(reader, out dst0))
                {
                    return false;
                }
                // A new item for each entry, so every stored value is a separate object filled by
                // its own read.
                tellalix.protocol.game_item_info dst1 = new tellalix.protocol.game_item_info();
                if (!Internal.Deserialize(reader, dst1))
                {
                    return false;
                }
                SetRewardItemTable(dst0, dst1);
            }

            return true;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy; changes made through it change this object and
        /// what Serialize writes.
        /// </summary>
        public Dictionary<short, tellalix.protocol.game_item_info> GetRewardItemTable()
        {
            return rewardItemTable_;
        }

        /// <summary>
        /// Returns false and leaves value at its default when the key is absent.
        /// </summary>
        public bool GetRewardItemTable(short key, out tellalix.protocol.game_item_info value)
        {
            return rewardItemTable_.TryGetValue(key, out value);
        }

        public void SetRewardItemTable(short key, tellalix.protocol.game_item_info value)
        {
            rewardItemTable_[key] = value;
        }

    }
    /// <summary>
    /// Maps short keys to whole game_league_daily_reward_table_info tables; it is the middle level
    /// between game_league_daily_reward and the item tables.
    /// </summary>
    public class game_league_class_daily_reward : IObjectBase
    {
        private Dictionary<short, tellalix.protocol.game_league_daily_reward_table_info> rewardTableInfo_ = new Dictionary<short, tellalix.protocol.game_league_daily_reward_table_info>();
        public game_league_class_daily_reward() {}
        public game_league_class_daily_reward(game_league_class_daily_reward from)
        {
            // Stores references to the source's table objects, so editing a nested table through
            // the clone changes the source as well.
            MergeFrom(from);
        }
        static PelteRa.NET.Wave.TypeInfo game_league_class_daily_rewardTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(52472804u, 1, "revol.protocol.game_league_class_daily_reward");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
        {
            return game_league_class_daily_rewardTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new game_league_class_daily_reward();
        }

        public IObjectBase Clone()
        {
            return new game_league_class_daily_reward(this);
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
        /// A 4-byte count, 2 bytes per key and each nested table's reported size. For example, one
        /// key whose table reports 16 bytes gives 4 + 2 + 16 = 22.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += sizeof(uint);
            size += sizeof(short) * rewardTableInfo_.Count;
            foreach (KeyValuePair<short, tellalix.protocol.game_league_daily_reward_table_info> pair in rewardTableInfo_)
            {
                size += Internal.Size(pair.Value);
            }
            return size;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((tellalix.protocol.game_league_class_daily_reward)from);
        }

        /// <summary>
        /// Returning early on self keeps Clear from wiping the source before it is read.
        /// </summary>
        public void CopyFrom(game_league_class_daily_reward from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((tellalix.protocol.game_league_class_daily_reward)from);
        }

        /// <summary>
        /// Adds or replaces whole tables by key. A table under a shared key is replaced, not merged
        /// item by item, so merging {1:T1} into {1:T0} leaves only T1's items under key 1.
        /// </summary>
        public void MergeFrom(game_league_class_daily_reward from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }

            foreach (KeyValuePair<short, tellalix.protocol.game_league_daily_reward_table_info> pair in from.GetRewardTableInfo())
            {
                SetRewardTableInfo(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Writes the count first, then each nested table directly after its key, so a reader must
        /// finish one table before the next key.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            uint rewardTableInfoCount = (uint)rewardTableInfo_.Count;
            if (!Internal.Serialize(writer, rewardTableInfoCount))
            {
                return false;
            }

            foreach (KeyValuePair<short, tellalix.protocol.game_league_daily_reward_table_info> pair in rewardTableInfo_)
            {
                if (!Internal.Serialize(writer, pair.Key))
                {
                    return false;
                }
                if (!Internal.Serialize(writer, pair.Value))
                {
                    return false;
                }

            }

            return true;
        }

        public bool Deserialize(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            uint rewardTableInfoCount = 0;
            if (!Internal.Deserialize(reader, out rewardTableInfoCount))
            {
                return false;
            }

            for (uint i = 0; i < rewardTableInfoCount; ++i)
            {
                short dst0;
                if (!Internal.Deserialize(reader, out dst0))
                {
                    return false;
                }
                // A fresh table for each entry; reusing one object would make every key refer to
                // the same table, holding the last data read.
                tellalix.protocol.game_league_daily_reward_table_info dst1 = new tellalix.protocol.game_league_daily_reward_table_info();
                if (!Internal.Deserialize(reader, dst1))
                {
                    return false;
                }
                SetRewardTableInfo(dst0, dst1);
            }

            return true;
        }

        /// <summary>
        /// Live dictionary; callers edit this object through it.
        /// </summary>
        public Dictionary<short, tellalix.protocol.game_league_daily_reward_table_info> GetRewardTableInfo()
        {
            return rewardTableInfo_;
        }

        /// <summary>
        /// Returns false and leaves value null when the key is absent.
        /// </summary>
        public bool GetRewardTableInfo(short key, out tellalix.protocol.game_league_daily_reward_table_info value)
        {
            return rewardTableInfo_.TryGetValue(key, out value);
        }

        /// <summary>
        /// Stores the given reference as it is, so later edits to that table show here; passing
        /// null stores null.
        /// </summary>
        public void SetRewardTableInfo(short key, tellalix.protocol.game_league_daily_reward_table_info value)
        {
            rewardTableInfo_[key] = value;
        }

    }
    /// <summary>
    /// Top of the daily reward nesting: maps short keys to game_league_class_daily_reward objects.
    /// </summary>
    public class game_league_daily_reward : IObjectBase
    {
        private Dictionary<short, tellalix.protocol.game_league_class_daily_reward> classRewardTable_ = new Dictionary<short, tellalix.protocol.game_league_class_daily_reward>();
        public game_league_daily_reward() {}
        /// <summary>
        /// Shallow like the other copy constructors: the clone's dictionary is new, but each class
        /// reward under it is the source's object.
        /// </summary>
        public game_league_daily_reward(game_league_daily_reward from)
        {
            MergeFrom(from);
        }
        static PelteRa.NET.Wave.TypeInfo game_league_daily_rewardTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(155329156u, 1, "revol.protocol.game_league_daily_reward");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
        {
            return game_league_daily_rewardTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new game_league_daily_reward();
        }

        public IObjectBase Clone()
        {
            return new game_league_daily_reward(this);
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
        /// An empty object sizes to 4, the uint count alone; one key whose class reward reports 22
        /// bytes gives 4 + 2 + 22 = 28.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += sizeof(uint);
            size += sizeof(short) * classRewardTable_.Count;
            foreach (KeyValuePair<short, tellalix.protocol.game_league_class_daily_reward> pair in classRewardTable_)
            {
                size += Internal.Size(pair.Value);
            }
            return size;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((tellalix.protocol.game_league_daily_reward)from);
        }

        /// <summary>
        /// Clears, then merges; the self check keeps this object from emptying itself and then
        /// reading nothing.
        /// </summary>
        public void CopyFrom(game_league_daily_reward from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((tellalix.protocol.game_league_daily_reward)from);
        }

        /// <summary>
        /// Later keys win: each source entry overwrites any entry here under the same key.
        /// </summary>
        public void MergeFrom(game_league_daily_reward from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }

            foreach (KeyValuePair<short, tellalix.protocol.game_league_class_daily_reward> pair in from.GetClassRewardTable())
            {
                SetClassRewardTable(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// The count goes first so Deserialize knows how many key and value pairs follow.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            uint classRewardTableCount = (uint)classRewardTable_.Count;
            if (!Internal.Serialize(writer, classRewardTableCount))
            {
                return false;
            }

            foreach (KeyValuePair<short, tellalix.protocol.game_league_class_daily_reward> pair in classRewardTable_)
            {
                if (!Internal.Serialize(writer, pair.Key))
                {
                    return false;
                }
                if (!Internal.Serialize(writer, pair.Value))
                {
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// Does not clear before reading; earlier entries stay unless a read key replaces them.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            uint classRewardTableCount = 0;
            if (!Internal.Deserialize(reader, out classRewardTableCount))
            {
                return false;
            }

            for (uint i = 0; i < classRewardTableCount; ++i)
            {
                short dst0;
                if (!Internal.Deserialize(reader, out dst0))
                {
                    return false;
                }
                // A new object for each entry, filled by the read and then stored under its key.
                tellalix.protocol.game_league_class_daily_reward dst1 = new tellalix.protocol.game_league_class_daily_reward();
                if (!Internal.Deserialize(reader, dst1))
                {
                    return false;
                }
                SetClassRewardTable(dst0, dst1);
            }

            return true;
        }

        /// <summary>
        /// Returns the live dictionary.
        /// </summary>
        public Dictionary<short, tellalix.protocol.game_league_class_daily_reward> GetClassRewardTable()
        {
            return classRewardTable_;
        }

        /// <summary>
        /// Lookup that does not throw; returns false and null when the key is absent.
        /// </summary>
        public bool GetClassRewardTable(short key, out tellalix.protocol.game_league_class_daily_reward value)
        {
            return classRewardTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// Replaces any entry already under the key.
        /// </summary>
        public void SetClassRewardTable(short key, tellalix.protocol.game_league_class_daily_reward value)
        {
            classRewardTable_[key] = value;
        }

    }
    /// <summary>
    /// Combines a short-to-int property table with three nested objects: a race table, a reward
    /// table and a daily reward item table. These three fields start as real objects, so Clear and
    /// Deserialize can work on them directly.
    /// </summary>
    public class game_league_info : IObjectBase
    {
        /// <summary>
        /// Property values keyed by short; GetPropTable(key) reads 0 for an absent key.
        /// </summary>
        private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
        private tellalix.protocol.game_league_race_table_info raceTableInfo_ = new tellalix.protocol.game_league_race_table_info();
        private tellalix.protocol.game_league_reward_table_info rewardTableInfo_ = new tellalix.protocol.game_league_reward_table_info();
        /// <summary>
        /// The same class as the item table defined above.
        /// </summary>
        private tellalix.protocol.game_league_daily_reward_table_info dailyRewardTableInfo_ = new tellalix.protocol.game_league_daily_reward_table_info();
        public game_league_info() {}
        /// <summary>
        /// After construction the three nested fields refer to the source's objects, because
        /// MergeFrom replaces them instead of merging into them; the objects made by the field
        /// initializers are dropped.
        /// </summary>
        public game_league_info(game_league_info from)
        {
            MergeFrom(from);
        }
        static PelteRa.NET.Wave.TypeInfo game_league_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(169848287u, 1, "revol.protocol.game_league_info");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
        {
            return game_league_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new game_league_info();
        }

        public IObjectBase Clone()
        {
            return new game_league_info(this);
        }

        /// <summary>
        /// Empties the nested objects in place rather than replacing them, so another
        /// game_league_info that shares them after a merge or clone is emptied too.
        /// </summary>
        public void Clear()
        {
            propTable_.Clear();
            raceTableInfo_.Clear();
            rewardTableInfo_.Clear();
            dailyRewardTableInfo_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Four bytes of count and 6 bytes per property, plus the three nested sizes. For example,
        /// two properties and nested sizes of 10, 20 and 4 give 4 + 2*2 + 4*2 + 10 + 20 + 4 = 50.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += sizeof(uint);
            size += sizeof(short) * propTable_.Count;
            size += sizeof(int) * propTable_.Count;
            size += Internal.Size(raceTableInfo_);
            size += Internal.Size(rewardTableInfo_);
            size += Internal.Size(dailyRewardTableInfo_);
            return size;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((tellalix.protocol.game_league_info)from);
        }

        /// <summary>
        /// Clear empties the current nested objects in place before MergeFrom swaps in the source's
        /// ones, so any object that shared the old nested tables sees them emptied.
        /// </summary>
        public void CopyFrom(game_league_info from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((tellalix.protocol.game_league_info)from);
        }

        /// <summary>
        /// Properties merge key by key, but each nested object is taken whole by reference. After
        /// merging, this object and the source share those three objects, and nested content held
        /// here before is not combined with the source's.
        /// </summary>
        public void MergeFrom(game_league_info from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }

            foreach (KeyValuePair<short, int> pair in from.GetPropTable())
            {
                SetPropTable(pair.Key, pair.Value);
            }

            SetRaceTableInfo(from.GetRaceTableInfo());

            SetRewardTableInfo(from.GetRewardTableInfo());

            SetDailyRewardTableInfo(from.GetDailyRewardTableInfo());
        }

        /// <summary>
        /// The field order is fixed: property count, property pairs, race table, reward table,
        /// daily reward table. Deserialize reads in the same order, so changing the order on one
        /// side only misreads every later field.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            uint propTableCount = (uint)propTable_.Count;
            if (!Internal.Serialize(writer, propTableCount))
            {
                return false;
            }

            foreach (KeyValuePair<short, int> pair in propTable_)
            {
                if (!Internal.Serialize(writer, pair.Key))
                {
                    return false;
                }
                if (!Internal.Serialize(writer, pair.Value))
                {
                    return false;
                }

            }

            if (!Internal.Serialize(writer, raceTableInfo_))
            {
                return false;
            }

            if (!Internal.Serialize(writer, rewardTableInfo_))
            {
                return false;
            }

            if (!Internal.Serialize(writer, dailyRewardTableInfo_))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads into the existing nested objects rather than new ones, so content they already
        /// hold, or share with another object, is affected by the read. Properties are added to the
        /// current table without clearing it.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            uint propTableCount = 0;
            if (!Internal.Deserialize(reader, out propTableCount))
            {
                return false;
            }

            for (uint i = 0; i < propTableCount; ++i)
            {
                short dst0;
                if (!Internal.Deserialize(reader, out dst0))
                {
                    return false;
                }
                int dst1;
                if (!Internal.Deserialize(reader, out dst1))
                {
                    return false;
                }
                SetPropTable(dst0, dst1);
            }

            // Must come after the property pairs, matching the write order.
            if (!Internal.Deserialize(reader, raceTableInfo_))
            {
                return false;
            }

            if (!Internal.Deserialize(reader, rewardTableInfo_))
            {
                return false;
            }

            if (!Internal.Deserialize(reader, dailyRewardTableInfo_))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Live dictionary, not a copy.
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
        /// Returns 0 for an absent key, the same as for a key stored with 0; use the out overload
        /// to tell the two apart.
        /// </summary>
        public int GetPropTable(short key)
        {
            int value;
			propTable_.TryGetValue(key, out value);
			return value;
        }

        /// <summary>
        /// Adds the key or overwrites its value.
        /// </summary>
        public void SetPropTable(short key, int value)
        {
            propTable_[key] = value;
        }

        public tellalix.protocol.game_league_race_table_info GetRaceTableInfo()
        {
            return raceTableInfo_;
        }

        /// <summary>
        /// Stores the reference as given; a null here makes a later Clear throw
        /// NullReferenceException.
        /// </summary>
        public void SetRaceTableInfo(tellalix.protocol.game_league_race_table_info value)
        {
            raceTableInfo_ = value;
        }

        public tellalix.protocol.game_league_reward_table_info GetRewardTableInfo()
        {
            return rewardTableInfo_;
        }

        public void SetRewardTableInfo(tellalix.protocol.game_league_reward_table_info value)
        {
            rewardTableInfo_ = value;
        }

        public tellalix.protocol.game_league_daily_reward_table_info GetDailyRewardTableInfo()
        {
            return dailyRewardTableInfo_;
        }

        /// <summary>
        /// Replaces the reference, so the old table object is no longer held here.
        /// </summary>
        public void SetDailyRewardTableInfo(tellalix.protocol.game_league_daily_reward_table_info value)
        {
            dailyRewardTableInfo_ = value;
        }

    }
    /// <summary>
    /// Has the same shape as game_league_info without the daily reward table, so its wire layout
    /// ends after the reward table.
    /// </summary>
    public class game_amateur_league_info : IObjectBase
    {
        private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
        private tellalix.protocol.game_league_race_table_info raceTableInfo_ = new tellalix.protocol.game_league_race_table_info();
        private tellalix.protocol.game_league_reward_table_info rewardTableInfo_ = new tellalix.protocol.game_league_reward_table_info();
        public game_amateur_league_info() {}
        public game_amateur_league_info(game_amateur_league_info from)
        {
            MergeFrom(from);
        }
        static PelteRa.NET.Wave.TypeInfo game_amateur_league_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(57749071u, 1, "revol.protocol.game_amateur_league_info");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
        {
            return game_amateur_league_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new game_amateur_league_info();
        }

        public IObjectBase Clone()
        {
            return new game_amateur_league_info(this);
        }

        /// <summary>
        /// Nested objects are cleared in place, so any object that shares them after MergeFrom sees
        /// them emptied.
        /// </summary>
        public void Clear()
        {
            propTable_.Clear();
            raceTableInfo_.Clear();
            rewardTableInfo_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// For example, one property and nested sizes of 8 and 12 give 4 + 2 + 4 + 8 + 12 = 30.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += sizeof(uint);
            size += sizeof(short) * propTable_.Count;
            size += sizeof(int) * propTable_.Count;
            size += Internal.Size(raceTableInfo_);
            size += Internal.Size(rewardTableInfo_);
            return size;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((tellalix.protocol.game_amateur_league_info)from);
        }

        /// <summary>
        /// Same self guard as elsewhere: without it Clear would erase the source before the merge.
        /// </summary>
        public void CopyFrom(game_amateur_league_info from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((tellalix.protocol.game_amateur_league_info)from);
        }

        /// <summary>
        /// Properties merge by key, while the race and reward tables are taken by reference and
        /// replace this object's own.
        /// </summary>
        public void MergeFrom(game_amateur_league_info from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }

            foreach (KeyValuePair<short, int> pair in from.GetPropTable())
            {
                SetPropTable(pair.Key, pair.Value);
            }

            SetRaceTableInfo(from.GetRaceTableInfo());

            SetRewardTableInfo(from.GetRewardTableInfo());
        }

        /// <summary>
        /// Writes the property count, the property pairs, the race table and then the reward table,
        /// matching the first parts of game_league_info's layout.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            uint propTableCount = (uint)propTable_.Count;
            if (!Internal.Serialize(writer, propTableCount))
            {
                return false;
            }

            foreach (KeyValuePair<short, int> pair in propTable_)
            {
                if (!Internal.Serialize(writer, pair.Key))
                {
                    return false;
                }
                if (!Internal.Serialize(writer, pair.Value))
                {
                    return false;
                }

            }

            if (!Internal.Serialize(writer, raceTableInfo_))
            {
                return false;
            }

            if (!Internal.Serialize(writer, rewardTableInfo_))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads in write order into the existing nested objects; properties build on any already
        /// present.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            uint propTableCount = 0;
            if (!Internal.Deserialize(reader, out propTableCount))
            {
                return false;
            }

            for (uint i = 0; i < propTableCount; ++i)
            {
                short dst0;
                if (!Internal.Deserialize(reader, out dst0))
                {
                    return false;
                }
                int dst1;
                if (!Internal.Deserialize(reader, out dst1))
                {
                    return false;
                }
                SetPropTable(dst0, dst1);
            }

            if (!Internal.Deserialize(reader, raceTableInfo_))
            {
                return false;
            }

            if (!Internal.Deserialize(reader, rewardTableInfo_))
            {
                return false;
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
        /// An absent key yields 0.
        /// </summary>
        public int GetPropTable(short key)
        {
            int value;
			propTable_.TryGetValue(key, out value);
			return value;
        }

        public void SetPropTable(short key, int value)
        {
            propTable_[key] = value;
        }

        public tellalix.protocol.game_league_race_table_info GetRaceTableInfo()
        {
            return raceTableInfo_;
        }

        /// <summary>
        /// Stores the reference as given.
        /// </summary>
        public void SetRaceTableInfo(tellalix.protocol.game_league_race_table_info value)
        {
            raceTableInfo_ = value;
        }

        public tellalix.protocol.game_league_reward_table_info GetRewardTableInfo()
        {
            return rewardTableInfo_;
        }

        public void SetRewardTableInfo(tellalix.protocol.game_league_reward_table_info value)
        {
            rewardTableInfo_ = value;
        }

    }
    /// <summary>
    /// A property bag only: short keys to int values, written as a count followed by key and value
    /// pairs.
    /// </summary>
    public class game_league : IObjectBase
    {
        private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
        public game_league() {}
        public game_league(game_league from)
        {
            MergeFrom(from);
        }
        static PelteRa.NET.Wave.TypeInfo game_leagueTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(178688421u, 1, "revol.protocol.game_league");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
        {
            return game_leagueTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new game_league();
        }

        public IObjectBase Clone()
        {
            return new game_league(this);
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
        /// Fixed width: 4 bytes of count plus 6 per property, so three properties give 4 + 3*(2+4)
        /// = 22.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += sizeof(uint);
            size += sizeof(short) * propTable_.Count;
            size += sizeof(int) * propTable_.Count;
            return size;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((tellalix.protocol.game_league)from);
        }

        public void CopyFrom(game_league from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((tellalix.protocol.game_league)from);
        }

        /// <summary>
        /// Overwrites by key; keys held only by this object stay.
        /// </summary>
        public void MergeFrom(game_league from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }

            foreach (KeyValuePair<short, int> pair in from.GetPropTable())
            {
                SetPropTable(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Pairs go out in dictionary enumeration order; Deserialize does not depend on that order.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            uint propTableCount = (uint)propTable_.Count;
            if (!Internal.Serialize(writer, propTableCount))
            {
                return false;
            }

            foreach (KeyValuePair<short, int> pair in propTable_)
            {
                if (!Internal.Serialize(writer, pair.Key))
                {
                    return false;
                }
                if (!Internal.Serialize(writer, pair.Value))
                {
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// Adds to the current table; a key repeated in the stream keeps the last value read.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            uint propTableCount = 0;
            if (!Internal.Deserialize(reader, out propTableCount))
            {
                return false;
            }

            for (uint i = 0; i < propTableCount; ++i)
            {
                short dst0;
                if (!Internal.Deserialize(reader, out dst0))
                {
                    return false;
                }
                int dst1;
                if (!Internal.Deserialize(reader, out dst1))
                {
                    return false;
                }
                SetPropTable(dst0, dst1);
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
        /// Returns 0 when the key is absent.
        /// </summary>
        public int GetPropTable(short key)
        {
            int value;
			propTable_.TryGetValue(key, out value);
			return value;
        }

        public void SetPropTable(short key, int value)
        {
            propTable_[key] = value;
        }

    }
    /// <summary>
    /// Maps short keys to game_league property bags.
    /// </summary>
    public class game_league_table : IObjectBase
    {
        private Dictionary<short, tellalix.protocol.game_league> leagueTable_ = new Dictionary<short, tellalix.protocol.game_league>();
        public game_league_table() {}
        /// <summary>
        /// New dictionary, same game_league objects as the source.
        /// </summary>
        public game_league_table(game_league_table from)
        {
            MergeFrom(from);
        }
        static PelteRa.NET.Wave.TypeInfo game_league_tableTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(30206597u, 1, "revol.protocol.game_league_table");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
        {
            return game_league_tableTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new game_league_table();
        }

        public IObjectBase Clone()
        {
            return new game_league_table(this);
        }

        public void Clear()
        {
            leagueTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// For example, two leagues whose objects report 10 and 16 bytes give 4 + 2*2 + 10 + 16 =
        /// 34.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += sizeof(uint);
            size += sizeof(short) * leagueTable_.Count;
            foreach (KeyValuePair<short, tellalix.protocol.game_league> pair in leagueTable_)
            {
                size += Internal.Size(pair.Value);
            }
            return size;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((tellalix.protocol.game_league_table)from);
        }

        public void CopyFrom(game_league_table from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((tellalix.protocol.game_league_table)from);
        }

        /// <summary>
        /// Whole game_league objects are replaced per key, not merged property by property.
        /// </summary>
        public void MergeFrom(game_league_table from)
        {
            if (object.ReferenceEquals(from, this))
            {
                return;
            }

            foreach (KeyValuePair<short, tellalix.protocol.game_league> pair in from.GetLeagueTable())
            {
                SetLeagueTable(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Same layout as the other keyed tables: a count, then each key followed by its league.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            uint leagueTableCount = (uint)leagueTable_.Count;
            if (!Internal.Serialize(writer, leagueTableCount))
            {
                return false;
            }

            foreach (KeyValuePair<short, tellalix.protocol.game_league> pair in leagueTable_)
            {
                if (!Internal.Serialize(writer, pair.Key))
                {
                    return false;
                }
                if (!Internal.Serialize(writer, pair.Value))
                {
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// Adds to the existing entries and returns false on the first failed read, keeping the
        /// entries already stored.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            uint leagueTableCount = 0;
            if (!Internal.Deserialize(reader, out leagueTableCount))
            {
                return false;
            }

            for (uint i = 0; i < leagueTableCount; ++i)
            {
                short dst0;
                if (!Internal.Deserialize(reader, out dst0))
                {
                    return false;
                }
                // A fresh object for each entry, so no two keys share one league.
                tellalix.protocol.game_league dst1 = new tellalix.protocol.game_league();
                if (!Internal.Deserialize(reader, dst1))
                {
                    return false;
                }
                SetLeagueTable(dst0, dst1);
            }

            return true;
        }

        /// <summary>
        /// Returns the live dictionary; edits through it change this table.
        /// </summary>
        public Dictionary<short, tellalix.protocol.game_league> GetLeagueTable()
        {
            return leagueTable_;
        }

        public bool GetLeagueTable(short key, out tellalix.protocol.game_league value)
        {
            return leagueTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// Stores the reference, so later edits to that league show here.
        /// </summary>
        public void SetLeagueTable(short key, tellalix.protocol.game_league value)
        {
            leagueTable_[key] = value;
        }

    }
}
