/*
 * Request message holding a player_request_info, a player_money_info and a table from 16-bit keys
 * to strings, for the IObjectBase framework. Serialize writes the two blocks first and then the
 * table as a 32-bit count followed by key and string pairs. Deserialize reads the same order back,
 * and Size adds up the same layout so its total matches what Serialize writes. MergeFrom lays the
 * source table over this one, while CopyFrom clears first so only the source's entries remain.
 */
using System;
using PelteRa.NET.Wave;
using System.IO;
using System.Collections.Generic;

namespace tellalix.protocol
{
    public class gc_ls_player_coupon_code_req : IObjectBase
    {
        public gc_ls_player_coupon_code_req() { }
        public gc_ls_player_coupon_code_req(gc_ls_player_coupon_code_req from) { MergeFrom(from); }

        static TypeInfo gc_ls_player_coupon_code_reqTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(247190561, 1, "revol.protocol.gc_ls_player_coupon_code_req");

        public static TypeInfo StaticTypeInfo() { return gc_ls_player_coupon_code_reqTypeInfo_; }

        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        public IObjectBase NewInstance() { return new gc_ls_player_coupon_code_req(); }

        public IObjectBase Clone() { return new gc_ls_player_coupon_code_req(this); }

        public void Clear()
        {
            requestInfo_.Clear();
            moneyInfo_.Clear();
            // All three parts are emptied in place, so after Clear the table has no entries and
            // Serialize writes a count of zero.
            textTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        public Int32 Size()
        {
            Int32 Size_temp__ = 0;
            Size_temp__ += Internal.Size(requestInfo_);
            Size_temp__ += Internal.Size(moneyInfo_);
            // Four bytes for the 32-bit count prefix, then two bytes for each Int16 key; for
            // example, two entries cost 4 + 2*2 = 8 bytes before their strings are added.
            Size_temp__ += sizeof(UInt32);
            Size_temp__ += sizeof(Int16) * textTable_.Count;
            foreach (var key_table_value_iter in textTable_)
            {
                // Only the values need a per-entry size call, because each string's encoded length
                // depends on its contents.
                Size_temp__ += Internal.SizeUnicodeString(key_table_value_iter.Value);
            }
            return Size_temp__;
        }
        public void CopyFrom(IObjectBase from) { CopyFrom((gc_ls_player_coupon_code_req)from); }
        public void CopyFrom(gc_ls_player_coupon_code_req from)
        {
            if (System.Object.ReferenceEquals(from, this)) return;
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from) { MergeFrom((gc_ls_player_coupon_code_req)from); }
        public void MergeFrom(gc_ls_player_coupon_code_req from)
        {
            if (System.Object.ReferenceEquals(from, this)) return;
            SetRequestInfo(from.GetRequestInfo());
            SetMoneyInfo(from.GetMoneyInfo());
            // Entries are copied one at a time: a key present in both tables takes the source's
            // string, and a key found only in this table is kept.
            foreach (var ker_table_value_iter in from.GetTextTable())
            {
                SetTextTable(ker_table_value_iter.Key, ker_table_value_iter.Value);
            }
        }

        public bool Serialize(Stream stream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            if (!Internal.Serialize(writer, requestInfo_)) return false;
            if (!Internal.Serialize(writer, moneyInfo_)) return false;
            // The count goes before the pairs so Deserialize knows how many to read; an empty
            // table writes only this count.
            UInt32 textTable_Size = (UInt32)textTable_.Count;
            if (!Internal.Serialize(writer, textTable_Size)) return false;
            foreach (var key_table_value_iter in textTable_)
            {
                if (!Internal.Serialize(writer, key_table_value_iter.Key)) return false;
                if (!Internal.SerializeUnicodeString(writer, key_table_value_iter.Value)) return false;
            }
            return true;
        }

        public bool Deserialize(Stream stream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            if (!Internal.Deserialize(reader, requestInfo_)) return false;
            if (!Internal.Deserialize(reader, moneyInfo_)) return false;
            // The table is not cleared before reading, so entries already present stay unless the
            // stream supplies the same key. If the stream repeats a key, the last string read
            // wins.
            UInt32 textTable_Size = 0;
            if (!Internal.Deserialize(reader, out textTable_Size)) return false;
            for (UInt32 index_ = 0; index_ < textTable_Size; index_++)
            {
                Int16 key_temp_ = 0;
                if (!Internal.Deserialize(reader, out key_temp_)) return false;
                string value_temp_ = "";
                if (!Internal.DeserializeUnicodeString(reader, out value_temp_)) return false;
                SetTextTable(key_temp_, value_temp_);
            }
            return true;
        }

        public player_request_info GetRequestInfo() { return requestInfo_; }
        public void SetRequestInfo(player_request_info value) { requestInfo_ = value; }
        public player_money_info GetMoneyInfo() { return moneyInfo_; }
        public void SetMoneyInfo(player_money_info value) { moneyInfo_ = value; }
        /// <summary>
        /// Returns the live dictionary, so changes made through it show up in later Size and
        /// Serialize calls.
        /// </summary>
        public Dictionary<Int16, string> GetTextTable() { return textTable_; }
        /// <summary>
        /// On a missing key this returns false and sets value to null, unlike the single-argument
        /// overload below.
        /// </summary>
        public bool GetTextTable(Int16 key, out string value) { return textTable_.TryGetValue(key, out value); }
        /// <summary>
        /// A missing key returns an empty string.
        /// </summary>
        public string GetTextTable(Int16 key) { string value = String.Empty; if (!textTable_.TryGetValue(key, out value)) { value = String.Empty; } return value; }
        /// <summary>
        /// The indexer adds a new key or overwrites an existing one, so duplicate keys never throw.
        /// </summary>
        public void SetTextTable(Int16 key, string value) { textTable_[key] = value; }

        player_request_info requestInfo_ = new player_request_info();
        player_money_info moneyInfo_ = new player_money_info();
        Dictionary<Int16, string> textTable_ = new Dictionary<Int16, string>();
    }
}
