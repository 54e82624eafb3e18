/*
 * Defines six message types over the PelteRa.NET.Wave IObjectBase contract. Five of them hold the
 * same table mapping short keys to int values and differ only in type name and TypeInfo. The sixth
 * maps short keys to player_car_info objects, nesting one such table under each key. Every type
 * writes a uint entry count followed by that many key and value pairs in dictionary enumeration
 * order, and reads the same layout back, adding each pair as it goes. Merging copies entries key
 * by key with the source's values winning, while copying first clears and then merges.
 */
using System.Collections.Generic;

using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class player_request_info : PelteRa.NET.Wave.IObjectBase
    {
        public player_request_info() {}
        public player_request_info(player_request_info from) { MergeFrom(from); }

        private static TypeInfo player_request_infoTypeInfo_ =
            new TypeInfo(195903487, 1, @"revol.protocol.player_request_info");

        public static TypeInfo StaticTypeInfo() { return player_request_infoTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
        public IObjectBase NewInstance() { return new player_request_info(); }
        /// <summary>
        /// The copy constructor copies each int value into this new object's own dictionary, so the
        /// clone can be changed without touching the original.
        /// </summary>
        public IObjectBase Clone() { return new player_request_info(this); }
        public void Clear()
        {
            propTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            // Size assumes 4 bytes for the count, 2 for each short key and 4 for each int value.
            // With 3 entries it gives 4 + 6 + 12 = 22, and an empty table gives 4.
            int sz = 0;
            sz += 4;
            sz += 2 * propTable_.Count;
            sz += 4 * propTable_.Count;
            return sz;
        }

        public void CopyFrom(IObjectBase from)
        {
            // The cast throws InvalidCastException for any other IObjectBase type. A null passes
            // the cast and the self check, so Clear runs before MergeFrom dereferences it.
            CopyFrom((player_request_info)from);
        }

        public void CopyFrom(player_request_info from)
        {
            // Clear on this would empty the very dictionary that MergeFrom then reads, so without
            // this check CopyFrom(this) would end with an empty table.
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((player_request_info)from);
        }

        public void MergeFrom(player_request_info from)
        {
            if (from == this) return;
            // Keys already present are overwritten and keys found only in this table are kept. For
            // example, merging {1:5, 2:7} into {2:0, 3:9} gives {1:5, 2:7, 3:9}.
            foreach (KeyValuePair<short, int> kv in from.GetPropTable())
                SetPropTable(kv.Key, kv.Value);
        }

        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
            uint count = (uint)propTable_.Count;
            if (!Internal.Serialize(bw, count)) return false;
            // Pairs are written in the dictionary's enumeration order, so two tables with equal
            // contents but different insertion histories may produce different bytes.
            foreach (KeyValuePair<short, int> kv in propTable_)
            {
                if (!Internal.Serialize(bw, kv.Key)) return false;
                if (!Internal.Serialize(bw, kv.Value)) return false;
            }
            return true;
        }

        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
            uint count = 0;
            // The count read here bounds the loop. A stream holding fewer pairs ends the loop at
            // the first failed read, with a false result.
            if (!Internal.Deserialize(br, out count)) return false;
            for (uint i = 0; i < count; ++i)
            {
                short k = 0;
                if (!Internal.Deserialize(br, out k)) return false;
                int v = 0;
                if (!Internal.Deserialize(br, out v)) return false;
                // The table is not cleared first, so pairs read are added to the existing entries.
                // A key repeated in the stream keeps its last value, and on failure the pairs read
                // so far stay in the table.
                SetPropTable(k, v);
            }
            return true;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so edits through it change this object and what
        /// Serialize later writes.
        /// </summary>
        public Dictionary<short, int> GetPropTable() { return propTable_; }
        public bool GetPropTable(short key, out int value) { return propTable_.TryGetValue(key, out value); }
        /// <summary>
        /// Returns 0 for a missing key, which cannot be told apart from a stored 0. Use the bool
        /// overload when that difference matters.
        /// </summary>
        public int GetPropTable(short key) { int value = 0; propTable_.TryGetValue(key, out value); return value; }
        /// <summary>
        /// Uses indexer assignment, so it adds a new key or overwrites an existing one without
        /// throwing.
        /// </summary>
        public void SetPropTable(short key, int value) { propTable_[key] = value; }

        private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
    }

    /// <summary>
    /// Same code as player_request_info apart from its type name and TypeInfo arguments, so the
    /// notes there on size, merging and reading apply here unchanged.
    /// </summary>
    public class player_answer_info : PelteRa.NET.Wave.IObjectBase
    {
        public player_answer_info() {}
        public player_answer_info(player_answer_info from) { MergeFrom(from); }

        private static TypeInfo player_answer_infoTypeInfo_ =
            new TypeInfo(55966495, 1, @"revol.protocol.player_answer_info");

        public static TypeInfo StaticTypeInfo() { return player_answer_infoTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
        public IObjectBase NewInstance() { return new player_answer_info(); }
        public IObjectBase Clone() { return new player_answer_info(this); }
        public void Clear()
        {
            propTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            int sz = 0;
            // Size counts 4 bytes for the count plus 6 per entry. Two entries give 4 + 4 + 8 = 16.
            sz += 4;
            sz += 2 * propTable_.Count;
            sz += 4 * propTable_.Count;
            return sz;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((player_answer_info)from);
        }

        public void CopyFrom(player_answer_info from)
        {
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((player_answer_info)from);
        }

        public void MergeFrom(player_answer_info from)
        {
            if (from == this) return;
            foreach (KeyValuePair<short, int> kv in from.GetPropTable())
                SetPropTable(kv.Key, kv.Value);
        }

        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
            uint count = (uint)propTable_.Count;
            if (!Internal.Serialize(bw, count)) return false;
            foreach (KeyValuePair<short, int> kv in propTable_)
            {
                if (!Internal.Serialize(bw, kv.Key)) return false;
                if (!Internal.Serialize(bw, kv.Value)) return false;
            }
            return true;
        }

        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
            uint count = 0;
            if (!Internal.Deserialize(br, out count)) return false;
            for (uint i = 0; i < count; ++i)
            {
                short k = 0;
                // Each pair is read key first, then value, matching the order Serialize writes
                // them.
                if (!Internal.Deserialize(br, out k)) return false;
                int v = 0;
                if (!Internal.Deserialize(br, out v)) return false;
                SetPropTable(k, v);
            }
            return true;
        }

        public Dictionary<short, int> GetPropTable() { return propTable_; }
        public bool GetPropTable(short key, out int value) { return propTable_.TryGetValue(key, out value); }
        /// <summary>
        /// A key that was never set reads as 0 here.
        /// </summary>
        public int GetPropTable(short key) { int value = 0; propTable_.TryGetValue(key, out value); return value; }
        public void SetPropTable(short key, int value) { propTable_[key] = value; }

        private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
    }

    /// <summary>
    /// Another short-to-int table with the same copy, merge and wire behaviour as
    /// player_request_info.
    /// </summary>
    public class player_level_info : PelteRa.NET.Wave.IObjectBase
    {
        public player_level_info() {}
        public player_level_info(player_level_info from) { MergeFrom(from); }

        private static TypeInfo player_level_infoTypeInfo_ =
            new TypeInfo(217476191, 1, @"revol.protocol.player_level_info");

        public static TypeInfo StaticTypeInfo() { return player_level_infoTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
        public IObjectBase NewInstance() { return new player_level_info(); }
        public IObjectBase Clone() { return new player_level_info(this); }
        public void Clear()
        {
            propTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            int sz = 0;
            // The count takes 4 bytes whatever the number of entries, so one entry sizes to 4 + 2
            // + 4 = 10.
            sz += 4;
            sz += 2 * propTable_.Count;
            sz += 4 * propTable_.Count;
            return sz;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((player_level_info)from);
        }

        public void CopyFrom(player_level_info from)
        {
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((player_level_info)from);
        }

        public void MergeFrom(player_level_info from)
        {
            if (from == this) return;
            foreach (KeyValuePair<short, int> kv in from.GetPropTable())
                SetPropTable(kv.Key, kv.Value);
        }

        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
            uint count = (uint)propTable_.Count;
            if (!Internal.Serialize(bw, count)) return false;
            foreach (KeyValuePair<short, int> kv in propTable_)
            {
                if (!Internal.Serialize(bw, kv.Key)) return false;
                if (!Internal.Serialize(bw, kv.Value)) return false;
            }
            return true;
        }

        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
            uint count = 0;
            if (!Internal.Deserialize(br, out count)) return false;
            for (uint i = 0; i < count; ++i)
            {
                short k = 0;
                if (!Internal.Deserialize(br, out k)) return false;
                int v = 0;
                if (!Internal.Deserialize(br, out v)) return false;
                SetPropTable(k, v);
            }
            return true;
        }

        public Dictionary<short, int> GetPropTable() { return propTable_; }
        public bool GetPropTable(short key, out int value) { return propTable_.TryGetValue(key, out value); }
        /// <summary>
        /// Leaves value at 0 when TryGetValue finds nothing, because TryGetValue sets int outputs
        /// to their default.
        /// </summary>
        public int GetPropTable(short key) { int value = 0; propTable_.TryGetValue(key, out value); return value; }
        public void SetPropTable(short key, int value) { propTable_[key] = value; }

        private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
    }

    /// <summary>
    /// Another short-to-int table, identical in behaviour to player_request_info; only its type
    /// name and TypeInfo differ.
    /// </summary>
    public class player_money_info : PelteRa.NET.Wave.IObjectBase
    {
        public player_money_info() {}
        public player_money_info(player_money_info from) { MergeFrom(from); }

        private static TypeInfo player_money_infoTypeInfo_ =
            new TypeInfo(203835103, 1, @"revol.protocol.player_money_info");

        public static TypeInfo StaticTypeInfo() { return player_money_infoTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
        public IObjectBase NewInstance() { return new player_money_info(); }
        public IObjectBase Clone() { return new player_money_info(this); }
        public void Clear()
        {
            propTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            int sz = 0;
            sz += 4;
            sz += 2 * propTable_.Count;
            sz += 4 * propTable_.Count;
            return sz;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((player_money_info)from);
        }

        public void CopyFrom(player_money_info from)
        {
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((player_money_info)from);
        }

        public void MergeFrom(player_money_info from)
        {
            if (from == this) return;
            foreach (KeyValuePair<short, int> kv in from.GetPropTable())
                SetPropTable(kv.Key, kv.Value);
        }

        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
            uint count = (uint)propTable_.Count;
            if (!Internal.Serialize(bw, count)) return false;
            foreach (KeyValuePair<short, int> kv in propTable_)
            {
                if (!Internal.Serialize(bw, kv.Key)) return false;
                if (!Internal.Serialize(bw, kv.Value)) return false;
            }
            return true;
        }

        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
            uint count = 0;
            if (!Internal.Deserialize(br, out count)) return false;
            for (uint i = 0; i < count; ++i)
            {
                short k = 0;
                if (!Internal.Deserialize(br, out k)) return false;
                int v = 0;
                if (!Internal.Deserialize(br, out v)) return false;
                // Later pairs with the same key overwrite earlier ones, so the table ends with at
                // most one value per key.
                SetPropTable(k, v);
            }
            return true;
        }

        public Dictionary<short, int> GetPropTable() { return propTable_; }
        public bool GetPropTable(short key, out int value) { return propTable_.TryGetValue(key, out value); }
        public int GetPropTable(short key) { int value = 0; propTable_.TryGetValue(key, out value); return value; }
        public void SetPropTable(short key, int value) { propTable_[key] = value; }

        private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
    }

    /// <summary>
    /// A short-to-int table like the others; it is also the value type stored under each key of
    /// player_car_table_info.
    /// </summary>
    public class player_car_info : PelteRa.NET.Wave.IObjectBase
    {
        /// <summary>
        /// Keys of the player's car: its level (324) and the level it can reach (325), as the
        /// other files use them bare, and its accumulated exp (323, as the garage reads it).
        /// </summary>
        public enum eProp { MAX_LEVEL_INDEX = 324, FULL_MAX_LEVEL_INDEX = 325, HAVE_CAR_EXP = 323 }

        public player_car_info() {}
        public player_car_info(player_car_info from) { MergeFrom(from); }

        private static TypeInfo player_car_infoTypeInfo_ =
            new TypeInfo(204805855, 1, @"revol.protocol.player_car_info");

        public static TypeInfo StaticTypeInfo() { return player_car_infoTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
        public IObjectBase NewInstance() { return new player_car_info(); }
        public IObjectBase Clone() { return new player_car_info(this); }
        public void Clear()
        {
            propTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            int sz = 0;
            sz += 4;
            sz += 2 * propTable_.Count;
            sz += 4 * propTable_.Count;
            return sz;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((player_car_info)from);
        }

        public void CopyFrom(player_car_info from)
        {
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((player_car_info)from);
        }

        public void MergeFrom(player_car_info from)
        {
            if (from == this) return;
            foreach (KeyValuePair<short, int> kv in from.GetPropTable())
                SetPropTable(kv.Key, kv.Value);
        }

        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
            uint count = (uint)propTable_.Count;
            if (!Internal.Serialize(bw, count)) return false;
            foreach (KeyValuePair<short, int> kv in propTable_)
            {
                if (!Internal.Serialize(bw, kv.Key)) return false;
                if (!Internal.Serialize(bw, kv.Value)) return false;
            }
            return true;
        }

        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
            uint count = 0;
            if (!Internal.Deserialize(br, out count)) return false;
            for (uint i = 0; i < count; ++i)
            {
                short k = 0;
                if (!Internal.Deserialize(br, out k)) return false;
                int v = 0;
                if (!Internal.Deserialize(br, out v)) return false;
                SetPropTable(k, v);
            }
            return true;
        }

        public Dictionary<short, int> GetPropTable() { return propTable_; }
        public bool GetPropTable(short key, out int value) { return propTable_.TryGetValue(key, out value); }
        /// <summary>
        /// A car without the requested key reads as 0, the same as one storing 0.
        /// </summary>
        public int GetPropTable(short key) { int value = 0; propTable_.TryGetValue(key, out value); return value; }
        public void SetPropTable(short key, int value) { propTable_[key] = value; }

        private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
    }

    /// <summary>
    /// Maps short keys to whole player_car_info tables. Because the values are objects rather than
    /// ints, copying and reading treat them differently from the other tables.
    /// </summary>
    public class player_car_table_info : PelteRa.NET.Wave.IObjectBase
    {
        public player_car_table_info() {}
        public player_car_table_info(player_car_table_info from) { MergeFrom(from); }

        private static TypeInfo player_car_table_infoTypeInfo_ =
            new TypeInfo(245608815, 1, @"revol.protocol.player_car_table_info");

        public static TypeInfo StaticTypeInfo() { return player_car_table_infoTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
        public IObjectBase NewInstance() { return new player_car_table_info(); }
        /// <summary>
        /// The copy constructor's MergeFrom stores the source's player_car_info references. The
        /// clone's outer dictionary is new, but it shares every car object with the original.
        /// </summary>
        public IObjectBase Clone() { return new player_car_table_info(this); }
        public void Clear()
        {
            // Drops the entries only. The car objects are not cleared, so another table sharing
            // them keeps its data.
            carTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            int sz = 0;
            // Counts 4 bytes for the count and 2 per key, then each car's Internal.Size. Two cars
            // sized 10 and 16 give 4 + 4 + 26 = 34.
            sz += 4;
            sz += 2 * carTable_.Count;
            foreach (KeyValuePair<short, player_car_info> kv in carTable_)
            {
                sz += Internal.Size(kv.Value);
            }
            return sz;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((player_car_table_info)from);
        }

        public void CopyFrom(player_car_table_info from)
        {
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((player_car_table_info)from);
        }

        public void MergeFrom(player_car_table_info from)
        {
            if (from == this) return;
            // For a key present in both tables, this table takes the source's car object in place
            // of its own. The two cars are not merged property by property.
            foreach (KeyValuePair<short, player_car_info> kv in from.GetCarTable())
                SetCarTable(kv.Key, kv.Value);
        }

        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
            uint count = (uint)carTable_.Count;
            if (!Internal.Serialize(bw, count)) return false;
            foreach (KeyValuePair<short, player_car_info> kv in carTable_)
            {
                if (!Internal.Serialize(bw, kv.Key)) return false;
                // Each car goes out right after its key, so Deserialize reads a key and then a
                // whole car before moving to the next key.
                if (!Internal.Serialize(bw, kv.Value)) return false;
            }
            return true;
        }

        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
            uint count = 0;
            if (!Internal.Deserialize(br, out count)) return false;
            for (uint i = 0; i < count; ++i)
            {
                short k = 0;
                if (!Internal.Deserialize(br, out k)) return false;
                // A fresh car is made for each entry, so cars read here are never shared with
                // objects already in the table. A key already present is replaced by the new car,
                // not merged into it.
                player_car_info v = new player_car_info();
                if (!Internal.Deserialize(br, v)) return false;
                SetCarTable(k, v);
            }
            return true;
        }

        public Dictionary<short, player_car_info> GetCarTable() { return carTable_; }
        /// <summary>
        /// There is no overload here that returns a default. A missing key gives false and a null
        /// car.
        /// </summary>
        public bool GetCarTable(short key, out player_car_info value) { return carTable_.TryGetValue(key, out value); }
        public void SetCarTable(short key, player_car_info value) { carTable_[key] = value; }

        private Dictionary<short, player_car_info> carTable_ = new Dictionary<short, player_car_info>();
    }
}
