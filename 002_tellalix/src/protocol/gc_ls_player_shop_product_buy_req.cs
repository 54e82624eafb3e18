/*
 * Holds a request message made of a player_request_info, a player_money_info and a short-keyed
 * table of strings, and moves it to and from a stream with the PelteRa.NET.Wave Internal helpers.
 * The nested objects are written first, then a 4-byte entry count, then each key followed by its
 * UTF-8 string; Deserialize reads the same layout back. MergeFrom takes the nested objects by
 * reference but merges the text table entry by entry, so keys present only in the target are kept.
 * Size mirrors this layout to compute the byte count.
 */
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_shop_product_buy_req : PelteRa.NET.Wave.IObjectBase
    {
        private player_request_info requestInfo_ = new player_request_info();
        private player_money_info moneyInfo_ = new player_money_info();
        /// <summary>
        /// Keys are unique, and the table starts empty. When entries are read or merged, a key
        /// already present gets the new value.
        /// </summary>
        private Dictionary<short, string> textTable_ = new Dictionary<short, string>();

        // constructor
        public gc_ls_player_shop_product_buy_req() {}
        public gc_ls_player_shop_product_buy_req(gc_ls_player_shop_product_buy_req from) { MergeFrom(from); }

        private static PelteRa.NET.Wave.TypeInfo gc_ls_player_shop_product_buy_reqTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(24710529u, 1, "tellalix.protocol.gc_ls_player_shop_product_buy_req");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() { return gc_ls_player_shop_product_buy_reqTypeInfo_; }
        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        public PelteRa.NET.Wave.IObjectBase NewInstance() { return new gc_ls_player_shop_product_buy_req(); }
        public PelteRa.NET.Wave.IObjectBase Clone() { return new gc_ls_player_shop_product_buy_req(this); }
        /// <summary>
        /// Unlike the nested objects, the dictionary belongs to this message alone, so clearing it
        /// affects no other message.
        /// </summary>
        public void Clear()
        {
          requestInfo_.Clear();
          moneyInfo_.Clear();
          textTable_.Clear();
        }

        public bool Initialized() 
        {
          return true;
        }
        public int Size()
        {
            int byteSize = 0;
            byteSize += PelteRa.NET.Wave.Internal.Size(requestInfo_);
            byteSize += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
            // These 4 bytes hold the uint entry count that Serialize writes before the entries.
            byteSize += 4;
            // Each short key takes 2 bytes. For example, 3 entries cost 4 + 6 = 10 bytes plus the
            // size of each string, and an empty table costs just 4.
            byteSize += 2 * textTable_.Count;
            foreach(KeyValuePair<short, string> item in textTable_)
            {
                byteSize += PelteRa.NET.Wave.Internal.SizeUTF8String(item.Value);
            }
            return byteSize;
        }

        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from) { CopyFrom((gc_ls_player_shop_product_buy_req)(from)); }
        public void CopyFrom(gc_ls_player_shop_product_buy_req from)
        {
            if (object.ReferenceEquals(from, this)) return;
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from) { MergeFrom((gc_ls_player_shop_product_buy_req)(from)); }
        /// <summary>
        /// The request and money objects become shared with the source. Text entries are copied one
        /// at a time, with the source's value winning on any shared key.
        /// </summary>
        public void MergeFrom(gc_ls_player_shop_product_buy_req from)
        {
            if (object.ReferenceEquals(from, this)) return;

            SetRequestInfo(from.GetRequestInfo());
            SetMoneyInfo(from.GetMoneyInfo());
            foreach(KeyValuePair<short, string> item in from.GetTextTable())
            {
                SetTextTable(item.Key, item.Value);
            }
        }

        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, requestInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, moneyInfo_))
                return false;
            // Entries are written in the dictionary's enumeration order after the count;
            // Deserialize relies on the count alone, not on any ordering.
            uint textTableSize = (uint)textTable_.Count;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, textTableSize))
                return false;
            foreach(KeyValuePair<short, string> item in textTable_)
            {
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, item.Key))
                    return false;
                if (!PelteRa.NET.Wave.Internal.SerializeUTF8String(writer, item.Value))
                    return false;
            }
            return true;

        }
        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, requestInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, moneyInfo_))
                return false;
            uint textTableSize = 0;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out textTableSize))
                return false;
            // The loop runs exactly as many times as the count says, and a short stream ends it
            // with false. Entries already in the table before the call are not removed.
            for (uint i = 0; i < textTableSize; i++)
            {
                short key;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out key))
                    return false;
                string value;
                if (!PelteRa.NET.Wave.Internal.DeserializeUTF8String(reader, out value))
                    return false;
                // SetTextTable overwrites, so a key repeated in the stream keeps its last value.
                SetTextTable(key, value);
            }
            return true;

        }

        public player_request_info GetRequestInfo() { return requestInfo_; }
        public void SetRequestInfo(player_request_info value) { requestInfo_ = value; }
        public player_money_info GetMoneyInfo() { return moneyInfo_; }
        public void SetMoneyInfo(player_money_info value) { moneyInfo_ = value; }
        /// <summary>
        /// This returns the live dictionary, so edits through it change the message directly.
        /// </summary>
        public Dictionary<short, string> GetTextTable() { return textTable_; }
        public bool GetTextTable(short key, out string value) { return textTable_.TryGetValue(key, out value); }
        /// <summary>
        /// A missing key returns an empty string.
        /// </summary>
        public string GetTextTable(short key) 
        { 
          string value = string.Empty;
          // TryGetValue sets its out argument to null when the key is missing, so the empty string
          // has to be assigned again afterward.
          if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
          return value;
        }
        /// <summary>
        /// The indexer adds a new key or replaces the value of an existing one, and never throws on
        /// a duplicate key.
        /// </summary>
        public void SetTextTable(short key, string value) { textTable_[key] = value; }
    }
}
