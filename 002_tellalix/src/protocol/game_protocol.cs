/*
 * Defines seven message classes that each hold one or two short-keyed dictionaries and move them
 * through a stream with the PelteRa Wave helpers. Every class follows the same cycle: callers fill
 * the tables with Set methods, Size predicts the byte count, Serialize writes each table as a uint
 * entry count followed by its key/value pairs, and Deserialize reads that layout back, table by
 * table, in the same order. Two table classes hold game_lang_info or game_country_info objects as
 * values and pass each one to Wave.Internal's Size, Serialize and Deserialize overloads. CopyFrom
 * clears and then merges, while MergeFrom lays the source entries over the existing ones, and a
 * source entry replaces any entry under the same key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;
using Wave = PelteRa.NET.Wave;


namespace tellalix.protocol {
    // Protocol game_answer_info
    // 猜题的答案选择项
    public class game_answer_info : IObjectBase {
        /// <summary>
        /// One TypeInfo per class, built once when the class is first used and shared by every
        /// instance; the numeric argument is passed through unchanged and the string is the class's
        /// full name.
        /// </summary>
        static TypeInfo game_answer_infoTypeInfo_ = new TypeInfo(233144559, 1, "tellalix.protocol.game_answer_info");
        public static TypeInfo StaticTypeInfo() { return game_answer_infoTypeInfo_; }
        /// <summary>
        /// Returns the same static object as StaticTypeInfo, so code holding only an IObjectBase
        /// gets this class's TypeInfo.
        /// </summary>
        public TypeInfo RuntimeTypeInfo() {
            return StaticTypeInfo();
        }

        public game_answer_info() { }
        /// <summary>
        /// Starts from empty tables, so merging here gives the same result as CopyFrom; Clone
        /// relies on this.
        /// </summary>
        public game_answer_info(game_answer_info from) { MergeFrom(from); }

        /// <summary>
        /// NewInstance gives an empty object of the same class, while Clone gives one filled with
        /// this object's entries.
        /// </summary>
        public IObjectBase NewInstance() { return new game_answer_info(); }
        public IObjectBase Clone() { return new game_answer_info(this); }


        /////////////////////////////////////////////////
        // Fields
        private Dictionary<short, int> propTable_ = new Dictionary<short, int>();


        /// <summary>
        /// Empties the table in place; references handed out earlier by GetPropTable see the empty
        /// dictionary too.
        /// </summary>
        public void Clear() {
            propTable_.Clear();

        }

        /// <summary>
        /// Always reports true because nothing here is required, and an empty table is a complete
        /// message.
        /// </summary>
        public bool Initialized() {


            return true;
        }

        /// <summary>
        /// Counts 4 bytes for the uint entry count plus 2 per short key and 4 per int value,
        /// matching what Serialize writes. With 3 entries the result is 4 + 6 + 12 = 22 bytes, and
        /// an empty table still gives 4.
        /// </summary>
        public int Size() {
            int size = 0;

            size += 4;  // Dictionary Size field
            size += 2 * propTable_.Count;  // Dictionary<short, int>.Key
            size += 4 * propTable_.Count;  // Dictionary<short, int>.Value


            return size;
        }


        public void CopyFrom(IObjectBase from) {
            // The cast throws InvalidCastException when the argument is another IObjectBase class.
            CopyFrom((game_answer_info)from);
        }

        /// <summary>
        /// The self check must come before Clear; without it, copying an object onto itself would
        /// empty the source and leave nothing to merge.
        /// </summary>
        public void CopyFrom(game_answer_info from) {
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }


        public void MergeFrom(IObjectBase from) {
            MergeFrom((game_answer_info)from);
        }

        /// <summary>
        /// Adds or overwrites entries and keeps keys that only this object has. Merging an object
        /// into itself would change nothing, so it returns early and never writes into the
        /// dictionary it is enumerating.
        /// </summary>
        public void MergeFrom(game_answer_info from) {
            if (from == this) return;


            foreach (KeyValuePair<short, int> p in from.GetPropTable()) {
                SetPropTable(p.Key, p.Value);
            }


        }

        #region Serialize & Deserialize

        /// <summary>
        /// Layout is the entry count followed by key, value, key, value, and so on, in the
        /// dictionary's enumeration order. It stops at the first helper that reports failure, so
        /// the stream may already hold part of the message when false comes back.
        /// </summary>
        public bool Serialize(Stream stream) {
            BinaryWriter writer_ = new BinaryWriter(stream);

            // Count is never negative, so the cast to uint keeps its value.
            uint size = (uint)(propTable_.Count);
            if (Wave.Internal.Serialize(writer_, size) == false)
                return false;
            foreach (KeyValuePair<short, int> p in propTable_) {
                if (Wave.Internal.Serialize(writer_, p.Key) == false)
                    return false;
                if (Wave.Internal.Serialize(writer_, p.Value) == false)
                    return false;
            }


            return true;
        }

        /// <summary>
        /// Reads the layout written by Serialize into the existing table without clearing it first,
        /// so leftover entries survive unless CopyFrom or Clear runs beforehand. A key repeated in
        /// the stream keeps its last value. On a failed read it returns false and keeps the entries
        /// read so far.
        /// </summary>
        public bool Deserialize(Stream stream) {
            BinaryReader reader_ = new BinaryReader(stream);
            uint size;
            if (Wave.Internal.Deserialize(reader_, out size) == false)
                return false;
            // The count comes from the stream, and the loop runs until that many pairs have been
            // read or a read fails.
            for (uint idx = 0; idx < size; ++idx) {
                short key;
                if (Wave.Internal.Deserialize(reader_, out key) == false)
                    return false;
                int value;
                if (Wave.Internal.Deserialize(reader_, out value) == false)
                    return false;
                SetPropTable(key, value);
            }


            return true;
        }

        #endregion

        /// <summary>
        /// Returns the live dictionary, not a copy; MergeFrom enumerates it from the source side.
        /// </summary>
        public Dictionary<short, int> GetPropTable() {
            return propTable_;
        }

        /// <summary>
        /// Use this overload to tell a missing key from a stored zero.
        /// </summary>
        public bool GetPropTable(short key, out int value) {
            return propTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// A missing key gives 0, the same as a stored 0.
        /// </summary>
        public int GetPropTable(short key) {
            int value = 0;
            propTable_.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// The indexer adds a new key or overwrites an existing one, and never throws on
        /// duplicates.
        /// </summary>
        public void SetPropTable(short key, int value) {
            propTable_[key] = value;
        }

    }


    // Protocol game_config_info
    // 配置及考语
    public class game_config_info : IObjectBase {
        static TypeInfo game_config_infoTypeInfo_ = new TypeInfo(241663743, 1, "tellalix.protocol.game_config_info");
        public static TypeInfo StaticTypeInfo() { return game_config_infoTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() {
            return StaticTypeInfo();
        }

        public game_config_info() { }
        public game_config_info(game_config_info from) { MergeFrom(from); }

        public IObjectBase NewInstance() { return new game_config_info(); }
        public IObjectBase Clone() { return new game_config_info(this); }


        /////////////////////////////////////////////////
        // Fields
        private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
        /// <summary>
        /// A second table with its own key space; the same short key can appear in both propTable_
        /// and textTable_ with unrelated values.
        /// </summary>
        private Dictionary<short, string> textTable_ = new Dictionary<short, string>();


        public void Clear() {
            propTable_.Clear();
            textTable_.Clear();

        }

        public bool Initialized() {


            return true;
        }

        /// <summary>
        /// Sums two sections in the order Serialize writes them. With 2 int entries and 1 string
        /// entry it is 4 + 4 + 8 + 4 + 2 + the helper's size for that string, that is 22 plus the
        /// string's size.
        /// </summary>
        public int Size() {
            int size = 0;

            size += 4;  // Dictionary Size field
            size += 2 * propTable_.Count;  // Dictionary<short, int>.Key
            size += 4 * propTable_.Count;  // Dictionary<short, int>.Value
            size += 4;  // Dictionary Size field
            size += 2 * textTable_.Count;  // Dictionary<short, string>.Key
            foreach (KeyValuePair<short, string> p in textTable_) {
                // Uses the UTF-8 size helper to match SerializeUTF8String below; a different
                // helper here would make Size disagree with the bytes written.
                size += Wave.Internal.SizeUTF8String(p.Value);
            }


            return size;
        }


        public void CopyFrom(IObjectBase from) {
            CopyFrom((game_config_info)from);
        }

        public void CopyFrom(game_config_info from) {
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }


        public void MergeFrom(IObjectBase from) {
            MergeFrom((game_config_info)from);
        }

        /// <summary>
        /// Ints are merged before texts, but the two tables are independent, so the order does not
        /// change the result.
        /// </summary>
        public void MergeFrom(game_config_info from) {
            if (from == this) return;


            foreach (KeyValuePair<short, int> p in from.GetPropTable()) {
                SetPropTable(p.Key, p.Value);
            }

            foreach (KeyValuePair<short, string> p in from.GetTextTable()) {
                SetTextTable(p.Key, p.Value);
            }


        }

        #region Serialize & Deserialize

        /// <summary>
        /// Writes the int table in full and then the text table, each with its own uint count;
        /// Deserialize must read them in that same order.
        /// </summary>
        public bool Serialize(Stream stream) {
            BinaryWriter writer_ = new BinaryWriter(stream);

            uint size = (uint)(propTable_.Count);
            if (Wave.Internal.Serialize(writer_, size) == false)
                return false;
            foreach (KeyValuePair<short, int> p in propTable_) {
                if (Wave.Internal.Serialize(writer_, p.Key) == false)
                    return false;
                if (Wave.Internal.Serialize(writer_, p.Value) == false)
                    return false;
            }

            // Reuses size for the second table's count.
            size = (uint)(textTable_.Count);
            if (Wave.Internal.Serialize(writer_, size) == false)
                return false;
            foreach (KeyValuePair<short, string> p in textTable_) {
                if (Wave.Internal.Serialize(writer_, p.Key) == false)
                    return false;
                if (Wave.Internal.SerializeUTF8String(writer_, p.Value) == false)
                    return false;
            }


            return true;
        }

        /// <summary>
        /// Reads both sections into the existing tables without clearing them; a failure in the
        /// second section leaves the first section already merged.
        /// </summary>
        public bool Deserialize(Stream stream) {
            BinaryReader reader_ = new BinaryReader(stream);
            uint size;
            if (Wave.Internal.Deserialize(reader_, out size) == false)
                return false;
            for (uint idx = 0; idx < size; ++idx) {
                short key;
                if (Wave.Internal.Deserialize(reader_, out key) == false)
                    return false;
                int value;
                if (Wave.Internal.Deserialize(reader_, out value) == false)
                    return false;
                SetPropTable(key, value);
            }

            // The second count is read only after the whole first section has been consumed.
            if (Wave.Internal.Deserialize(reader_, out size) == false)
                return false;
            for (uint idx = 0; idx < size; ++idx) {
                short key;
                if (Wave.Internal.Deserialize(reader_, out key) == false)
                    return false;
                string value;
                // The UTF-8 reader pairs with SerializeUTF8String; changing one side alone would
                // corrupt every later entry.
                if (Wave.Internal.DeserializeUTF8String(reader_, out value) == false)
                    return false;
                SetTextTable(key, value);
            }


            return true;
        }

        #endregion

        public Dictionary<short, int> GetPropTable() {
            return propTable_;
        }

        public bool GetPropTable(short key, out int value) {
            return propTable_.TryGetValue(key, out value);
        }

        public int GetPropTable(short key) {
            int value = 0;
            propTable_.TryGetValue(key, out value);
            return value;
        }

        public void SetPropTable(short key, int value) {
            propTable_[key] = value;
        }

        public Dictionary<short, string> GetTextTable() {
            return textTable_;
        }

        public bool GetTextTable(short key, out string value) {
            return textTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// TryGetValue sets value to null on a miss, so the fallback turns a missing key into
        /// string.Empty. Use the out overload to tell a missing key from a stored empty string.
        /// </summary>
        public string GetTextTable(short key) {
            string value = string.Empty;
            if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
            return value;
        }

        public void SetTextTable(short key, string value) {
            textTable_[key] = value;
        }

    }



    // Protocol game_lang_info
    // 语言
    public class game_lang_info : IObjectBase {
        static TypeInfo game_lang_infoTypeInfo_ = new TypeInfo(172256895, 1, "tellalix.protocol.game_lang_info");
        public static TypeInfo StaticTypeInfo() { return game_lang_infoTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() {
            return StaticTypeInfo();
        }

        public game_lang_info() { }
        public game_lang_info(game_lang_info from) { MergeFrom(from); }

        public IObjectBase NewInstance() { return new game_lang_info(); }
        public IObjectBase Clone() { return new game_lang_info(this); }


        /////////////////////////////////////////////////
        // Fields
        private Dictionary<short, string> textTable_ = new Dictionary<short, string>();


        public void Clear() {
            textTable_.Clear();

        }

        public bool Initialized() {


            return true;
        }

        /// <summary>
        /// Same shape as the text table elsewhere, but strings are measured with the Unicode helper
        /// because Serialize writes them with SerializeUnicodeString.
        /// </summary>
        public int Size() {
            int size = 0;

            size += 4;  // Dictionary Size field
            size += 2 * textTable_.Count;  // Dictionary<short, string>.Key
            foreach (KeyValuePair<short, string> p in textTable_) {
                size += Wave.Internal.SizeUnicodeString(p.Value);
            }


            return size;
        }


        public void CopyFrom(IObjectBase from) {
            CopyFrom((game_lang_info)from);
        }

        public void CopyFrom(game_lang_info from) {
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }


        public void MergeFrom(IObjectBase from) {
            MergeFrom((game_lang_info)from);
        }

        /// <summary>
        /// Only one table, so merging is a plain overlay by key.
        /// </summary>
        public void MergeFrom(game_lang_info from) {
            if (from == this) return;


            foreach (KeyValuePair<short, string> p in from.GetTextTable()) {
                SetTextTable(p.Key, p.Value);
            }


        }

        #region Serialize & Deserialize

        /// <summary>
        /// Strings go through the Unicode writer, unlike the UTF-8 writer the other text tables
        /// use, so stream data for this class cannot be read by the UTF-8 readers.
        /// </summary>
        public bool Serialize(Stream stream) {
            BinaryWriter writer_ = new BinaryWriter(stream);

            uint size = (uint)(textTable_.Count);
            if (Wave.Internal.Serialize(writer_, size) == false)
                return false;
            foreach (KeyValuePair<short, string> p in textTable_) {
                if (Wave.Internal.Serialize(writer_, p.Key) == false)
                    return false;
                if (Wave.Internal.SerializeUnicodeString(writer_, p.Value) == false)
                    return false;
            }


            return true;
        }

        /// <summary>
        /// Must read with DeserializeUnicodeString to match Serialize; entries are merged into
        /// whatever the table already holds.
        /// </summary>
        public bool Deserialize(Stream stream) {
            BinaryReader reader_ = new BinaryReader(stream);
            uint size;
            if (Wave.Internal.Deserialize(reader_, out size) == false)
                return false;
            for (uint idx = 0; idx < size; ++idx) {
                short key;
                if (Wave.Internal.Deserialize(reader_, out key) == false)
                    return false;
                string value;
                if (Wave.Internal.DeserializeUnicodeString(reader_, out value) == false)
                    return false;
                SetTextTable(key, value);
            }


            return true;
        }

        #endregion

        public Dictionary<short, string> GetTextTable() {
            return textTable_;
        }

        public bool GetTextTable(short key, out string value) {
            return textTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// Returns string.Empty for a missing key, because TryGetValue leaves null in value on a
        /// miss.
        /// </summary>
        public string GetTextTable(short key) {
            string value = string.Empty;
            if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
            return value;
        }

        public void SetTextTable(short key, string value) {
            textTable_[key] = value;
        }

    }



    // Protocol game_lang_table_info
    // 语言表
    public class game_lang_table_info : IObjectBase {
        static TypeInfo game_lang_table_infoTypeInfo_ = new TypeInfo(150145423, 1, "tellalix.protocol.game_lang_table_info");
        public static TypeInfo StaticTypeInfo() { return game_lang_table_infoTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() {
            return StaticTypeInfo();
        }

        public game_lang_table_info() { }
        public game_lang_table_info(game_lang_table_info from) { MergeFrom(from); }

        public IObjectBase NewInstance() { return new game_lang_table_info(); }
        public IObjectBase Clone() { return new game_lang_table_info(this); }


        /////////////////////////////////////////////////
        // Fields
        private Dictionary<short, game_lang_info> langTable_ = new Dictionary<short, game_lang_info>();


        public void Clear() {
            langTable_.Clear();

        }

        public bool Initialized() {


            return true;
        }

        /// <summary>
        /// Adds 4 for the count and 2 per key, then defers each nested game_lang_info to
        /// Wave.Internal.Size.
        /// </summary>
        public int Size() {
            int size = 0;

            size += 4;  // Dictionary Size field
            size += 2 * langTable_.Count;  // Dictionary<short, game_lang_info>.Key
            foreach (KeyValuePair<short, game_lang_info> p in langTable_) {
                size += Wave.Internal.Size(p.Value);
            }


            return size;
        }


        public void CopyFrom(IObjectBase from) {
            CopyFrom((game_lang_table_info)from);
        }

        public void CopyFrom(game_lang_table_info from) {
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }


        public void MergeFrom(IObjectBase from) {
            MergeFrom((game_lang_table_info)from);
        }

        /// <summary>
        /// Stores the source's game_lang_info objects themselves, so after Clone or CopyFrom both
        /// tables point to the same nested instances and a change made through one shows in the
        /// other.
        /// </summary>
        public void MergeFrom(game_lang_table_info from) {
            if (from == this) return;


            foreach (KeyValuePair<short, game_lang_info> p in from.GetLangTable()) {
                SetLangTable(p.Key, p.Value);
            }


        }

        #region Serialize & Deserialize

        /// <summary>
        /// Each key is followed by its nested object, written by Wave.Internal.Serialize.
        /// </summary>
        public bool Serialize(Stream stream) {
            BinaryWriter writer_ = new BinaryWriter(stream);

            uint size = (uint)(langTable_.Count);
            if (Wave.Internal.Serialize(writer_, size) == false)
                return false;
            foreach (KeyValuePair<short, game_lang_info> p in langTable_) {
                if (Wave.Internal.Serialize(writer_, p.Key) == false)
                    return false;
                if (Wave.Internal.Serialize(writer_, p.Value) == false)
                    return false;
            }


            return true;
        }

        /// <summary>
        /// Reads the count, then for each entry a key followed by one nested object.
        /// </summary>
        public bool Deserialize(Stream stream) {
            BinaryReader reader_ = new BinaryReader(stream);
            uint size;
            if (Wave.Internal.Deserialize(reader_, out size) == false)
                return false;
            for (uint idx = 0; idx < size; ++idx) {
                short key;
                if (Wave.Internal.Deserialize(reader_, out key) == false)
                    return false;
                // A fresh instance per entry, so each key gets its own object and it is never
                // filled on top of an earlier entry's data.
                game_lang_info value = new game_lang_info();
                if (Wave.Internal.Deserialize(reader_, value) == false)
                    return false;
                SetLangTable(key, value);
            }


            return true;
        }

        #endregion

        public Dictionary<short, game_lang_info> GetLangTable() {
            return langTable_;
        }

        /// <summary>
        /// No single-argument overload exists here; on a miss value is null, so check the bool
        /// before using it.
        /// </summary>
        public bool GetLangTable(short key, out game_lang_info value) {
            return langTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// Overwrites any object already stored under the key without clearing or merging it.
        /// </summary>
        public void SetLangTable(short key, game_lang_info value) {
            langTable_[key] = value;
        }

    }



    // Protocol game_country_info
    // 国家
    public class game_country_info : IObjectBase {
        static TypeInfo game_country_infoTypeInfo_ = new TypeInfo(14593647, 1, "tellalix.protocol.game_country_info");
        public static TypeInfo StaticTypeInfo() { return game_country_infoTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() {
            return StaticTypeInfo();
        }

        public game_country_info() { }
        public game_country_info(game_country_info from) { MergeFrom(from); }

        public IObjectBase NewInstance() { return new game_country_info(); }
        public IObjectBase Clone() { return new game_country_info(this); }


        /////////////////////////////////////////////////
        // Fields
        private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
        private Dictionary<short, string> textTable_ = new Dictionary<short, string>();


        public void Clear() {
            propTable_.Clear();
            textTable_.Clear();

        }

        public bool Initialized() {


            return true;
        }

        /// <summary>
        /// Byte count and wire layout match game_config_info: an int table then a UTF-8 text table,
        /// each preceded by a 4-byte count.
        /// </summary>
        public int Size() {
            int size = 0;

            size += 4;  // Dictionary Size field
            size += 2 * propTable_.Count;  // Dictionary<short, int>.Key
            size += 4 * propTable_.Count;  // Dictionary<short, int>.Value
            size += 4;  // Dictionary Size field
            size += 2 * textTable_.Count;  // Dictionary<short, string>.Key
            foreach (KeyValuePair<short, string> p in textTable_) {
                size += Wave.Internal.SizeUTF8String(p.Value);
            }


            return size;
        }


        public void CopyFrom(IObjectBase from) {
            CopyFrom((game_country_info)from);
        }

        public void CopyFrom(game_country_info from) {
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }


        public void MergeFrom(IObjectBase from) {
            MergeFrom((game_country_info)from);
        }

        /// <summary>
        /// Overlays the ints and then the texts; existing keys missing from the source are kept.
        /// </summary>
        public void MergeFrom(game_country_info from) {
            if (from == this) return;


            foreach (KeyValuePair<short, int> p in from.GetPropTable()) {
                SetPropTable(p.Key, p.Value);
            }

            foreach (KeyValuePair<short, string> p in from.GetTextTable()) {
                SetTextTable(p.Key, p.Value);
            }


        }

        #region Serialize & Deserialize

        /// <summary>
        /// Writes the int table before the text table; Deserialize below reads them in that order.
        /// </summary>
        public bool Serialize(Stream stream) {
            BinaryWriter writer_ = new BinaryWriter(stream);

            uint size = (uint)(propTable_.Count);
            if (Wave.Internal.Serialize(writer_, size) == false)
                return false;
            foreach (KeyValuePair<short, int> p in propTable_) {
                if (Wave.Internal.Serialize(writer_, p.Key) == false)
                    return false;
                if (Wave.Internal.Serialize(writer_, p.Value) == false)
                    return false;
            }

            size = (uint)(textTable_.Count);
            if (Wave.Internal.Serialize(writer_, size) == false)
                return false;
            foreach (KeyValuePair<short, string> p in textTable_) {
                if (Wave.Internal.Serialize(writer_, p.Key) == false)
                    return false;
                if (Wave.Internal.SerializeUTF8String(writer_, p.Value) == false)
                    return false;
            }


            return true;
        }

        /// <summary>
        /// Reads into the existing tables without clearing them; a repeated key keeps its last
        /// value, and a failure midway keeps what was read.
        /// </summary>
        public bool Deserialize(Stream stream) {
            BinaryReader reader_ = new BinaryReader(stream);
            uint size;
            if (Wave.Internal.Deserialize(reader_, out size) == false)
                return false;
            for (uint idx = 0; idx < size; ++idx) {
                short key;
                if (Wave.Internal.Deserialize(reader_, out key) == false)
                    return false;
                int value;
                if (Wave.Internal.Deserialize(reader_, out value) == false)
                    return false;
                SetPropTable(key, value);
            }

            if (Wave.Internal.Deserialize(reader_, out size) == false)
                return false;
            for (uint idx = 0; idx < size; ++idx) {
                short key;
                if (Wave.Internal.Deserialize(reader_, out key) == false)
                    return false;
                string value;
                if (Wave.Internal.DeserializeUTF8String(reader_, out value) == false)
                    return false;
                SetTextTable(key, value);
            }


            return true;
        }

        #endregion

        public Dictionary<short, int> GetPropTable() {
            return propTable_;
        }

        public bool GetPropTable(short key, out int value) {
            return propTable_.TryGetValue(key, out value);
        }

        public int GetPropTable(short key) {
            int value = 0;
            propTable_.TryGetValue(key, out value);
            return value;
        }

        public void SetPropTable(short key, int value) {
            propTable_[key] = value;
        }

        public Dictionary<short, string> GetTextTable() {
            return textTable_;
        }

        public bool GetTextTable(short key, out string value) {
            return textTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// A missing key gives string.Empty rather than the null TryGetValue leaves.
        /// </summary>
        public string GetTextTable(short key) {
            string value = string.Empty;
            if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
            return value;
        }

        public void SetTextTable(short key, string value) {
            textTable_[key] = value;
        }

    }



    // Protocol game_country_table_info
    // 国家表
    public class game_country_table_info : IObjectBase {
        static TypeInfo game_country_table_infoTypeInfo_ = new TypeInfo(42486271, 1, "tellalix.protocol.game_country_table_info");
        public static TypeInfo StaticTypeInfo() { return game_country_table_infoTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() {
            return StaticTypeInfo();
        }

        public game_country_table_info() { }
        public game_country_table_info(game_country_table_info from) { MergeFrom(from); }

        public IObjectBase NewInstance() { return new game_country_table_info(); }
        public IObjectBase Clone() { return new game_country_table_info(this); }


        /////////////////////////////////////////////////
        // Fields
        private Dictionary<short, game_country_info> infoTable_ = new Dictionary<short, game_country_info>();


        public void Clear() {
            infoTable_.Clear();

        }

        public bool Initialized() {


            return true;
        }

        /// <summary>
        /// Adds 4 for the count and 2 per key, then adds whatever Wave.Internal.Size reports for
        /// each nested game_country_info.
        /// </summary>
        public int Size() {
            int size = 0;

            size += 4;  // Dictionary Size field
            size += 2 * infoTable_.Count;  // Dictionary<short, game_country_info>.Key
            foreach (KeyValuePair<short, game_country_info> p in infoTable_) {
                size += Wave.Internal.Size(p.Value);
            }


            return size;
        }


        public void CopyFrom(IObjectBase from) {
            CopyFrom((game_country_table_info)from);
        }

        public void CopyFrom(game_country_table_info from) {
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }


        public void MergeFrom(IObjectBase from) {
            MergeFrom((game_country_table_info)from);
        }

        /// <summary>
        /// Puts the source's game_country_info objects into this table by reference, so the two
        /// tables share them after a merge or Clone.
        /// </summary>
        public void MergeFrom(game_country_table_info from) {
            if (from == this) return;


            foreach (KeyValuePair<short, game_country_info> p in from.GetInfoTable()) {
                SetInfoTable(p.Key, p.Value);
            }


        }

        #region Serialize & Deserialize

        /// <summary>
        /// Each entry is a key followed by its nested game_country_info, handed to
        /// Wave.Internal.Serialize.
        /// </summary>
        public bool Serialize(Stream stream) {
            BinaryWriter writer_ = new BinaryWriter(stream);

            uint size = (uint)(infoTable_.Count);
            if (Wave.Internal.Serialize(writer_, size) == false)
                return false;
            foreach (KeyValuePair<short, game_country_info> p in infoTable_) {
                if (Wave.Internal.Serialize(writer_, p.Key) == false)
                    return false;
                if (Wave.Internal.Serialize(writer_, p.Value) == false)
                    return false;
            }


            return true;
        }

        /// <summary>
        /// Entries read from the stream go into the existing table, and a key already present gets
        /// the newly read object.
        /// </summary>
        public bool Deserialize(Stream stream) {
            BinaryReader reader_ = new BinaryReader(stream);
            uint size;
            if (Wave.Internal.Deserialize(reader_, out size) == false)
                return false;
            for (uint idx = 0; idx < size; ++idx) {
                short key;
                if (Wave.Internal.Deserialize(reader_, out key) == false)
                    return false;
                // A fresh object per entry keeps each key's data apart.
                game_country_info value = new game_country_info();
                if (Wave.Internal.Deserialize(reader_, value) == false)
                    return false;
                SetInfoTable(key, value);
            }


            return true;
        }

        #endregion

        public Dictionary<short, game_country_info> GetInfoTable() {
            return infoTable_;
        }

        /// <summary>
        /// On a miss value is null; check the returned bool first.
        /// </summary>
        public bool GetInfoTable(short key, out game_country_info value) {
            return infoTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// Replaces any object already stored under the key.
        /// </summary>
        public void SetInfoTable(short key, game_country_info value) {
            infoTable_[key] = value;
        }

    }



    // Protocol game_track_info
    // 跟踪埋点
    public class game_track_info : IObjectBase {
        static TypeInfo game_track_infoTypeInfo_ = new TypeInfo(120574303, 1, "tellalix.protocol.game_track_info");
        public static TypeInfo StaticTypeInfo() { return game_track_infoTypeInfo_; }
        public TypeInfo RuntimeTypeInfo() {
            return StaticTypeInfo();
        }

        public game_track_info() { }
        public game_track_info(game_track_info from) { MergeFrom(from); }

        public IObjectBase NewInstance() { return new game_track_info(); }
        public IObjectBase Clone() { return new game_track_info(this); }


        /////////////////////////////////////////////////
        // Fields
        private Dictionary<short, int> propTable_ = new Dictionary<short, int>();


        public void Clear() {
            propTable_.Clear();

        }

        public bool Initialized() {


            return true;
        }

        /// <summary>
        /// Same count as game_answer_info: 4 + 6 per entry, so 5 entries give 34 bytes.
        /// </summary>
        public int Size() {
            int size = 0;

            size += 4;  // Dictionary Size field
            size += 2 * propTable_.Count;  // Dictionary<short, int>.Key
            size += 4 * propTable_.Count;  // Dictionary<short, int>.Value


            return size;
        }


        public void CopyFrom(IObjectBase from) {
            CopyFrom((game_track_info)from);
        }

        public void CopyFrom(game_track_info from) {
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }


        public void MergeFrom(IObjectBase from) {
            MergeFrom((game_track_info)from);
        }

        /// <summary>
        /// Adds or overwrites source keys and keeps keys only this object has.
        /// </summary>
        public void MergeFrom(game_track_info from) {
            if (from == this) return;


            foreach (KeyValuePair<short, int> p in from.GetPropTable()) {
                SetPropTable(p.Key, p.Value);
            }


        }

        #region Serialize & Deserialize

        /// <summary>
        /// Writes the count and then each short key with its int value, stopping at the first
        /// failed write.
        /// </summary>
        public bool Serialize(Stream stream) {
            BinaryWriter writer_ = new BinaryWriter(stream);

            uint size = (uint)(propTable_.Count);
            if (Wave.Internal.Serialize(writer_, size) == false)
                return false;
            foreach (KeyValuePair<short, int> p in propTable_) {
                if (Wave.Internal.Serialize(writer_, p.Key) == false)
                    return false;
                if (Wave.Internal.Serialize(writer_, p.Value) == false)
                    return false;
            }


            return true;
        }

        /// <summary>
        /// Entries are added to the existing table, a repeated key keeps its last value, and false
        /// is returned at the first failed read.
        /// </summary>
        public bool Deserialize(Stream stream) {
            BinaryReader reader_ = new BinaryReader(stream);
            uint size;
            if (Wave.Internal.Deserialize(reader_, out size) == false)
                return false;
            for (uint idx = 0; idx < size; ++idx) {
                short key;
                if (Wave.Internal.Deserialize(reader_, out key) == false)
                    return false;
                int value;
                if (Wave.Internal.Deserialize(reader_, out value) == false)
                    return false;
                SetPropTable(key, value);
            }


            return true;
        }

        #endregion

        public Dictionary<short, int> GetPropTable() {
            return propTable_;
        }

        public bool GetPropTable(short key, out int value) {
            return propTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// Returns 0 for a missing key; call the out overload to tell that apart from a stored 0.
        /// </summary>
        public int GetPropTable(short key) {
            int value = 0;
            propTable_.TryGetValue(key, out value);
            return value;
        }

        public void SetPropTable(short key, int value) {
            propTable_[key] = value;
        }

    }
}
