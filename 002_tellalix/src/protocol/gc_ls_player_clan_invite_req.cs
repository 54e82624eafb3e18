/*
 * Holds a request-info record, a money-info record and a table mapping short keys to strings as a
 * serializable message. After the two records, the table goes on the wire as a 32-bit entry count
 * followed by each key and its string. Deserialize reads the same layout back, and Size predicts
 * its length. MergeFrom overwrites the records and adds or replaces table entries key by key, so
 * keys found only in this object survive. CopyFrom clears first, so the table ends up equal to the
 * source's.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_clan_invite_req : IObjectBase
    {
        private player_request_info requestInfo_ = new player_request_info();
        private player_money_info moneyInfo_ = new player_money_info();
        /// <summary>
        /// Keys are unique; setting an existing key replaces its string.
        /// </summary>
        private Dictionary<short, string> textTable_ = new Dictionary<short, string>();
        public gc_ls_player_clan_invite_req() { }
        public gc_ls_player_clan_invite_req(gc_ls_player_clan_invite_req from)
        {
            MergeFrom(from);
        }
            private static TypeInfo gc_ls_player_clan_invite_reqTypeInfo_ = new TypeInfo(35001361,1,"revol.protocol.gc_ls_player_clan_invite_req");
    public static TypeInfo StaticTypeInfo()
    {
        return gc_ls_player_clan_invite_reqTypeInfo_;
    }
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }
    public IObjectBase NewInstance()
    {
        return new gc_ls_player_clan_invite_req();
    }
    public IObjectBase Clone()
    {
        return new gc_ls_player_clan_invite_req(this);
    }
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
    /// <summary>
    /// Adds 4 bytes for the entry count and 2 bytes per short key, then each string's own size. For
    /// example, two entries come to 8 bytes plus the two string sizes, on top of the records.
    /// </summary>
    public int Size()
    {
        int sz = 0;
        sz += Internal.Size(requestInfo_);
        sz += Internal.Size(moneyInfo_);
        sz += 4;
        sz += 2 * textTable_.Count;
        foreach (KeyValuePair<short, string> item in textTable_)
        {
            sz += Internal.SizeUnicodeString(item.Value);
        }
        return sz;
    }
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_clan_invite_req)from);
    }
    public void CopyFrom(gc_ls_player_clan_invite_req from)
    {
        if (from == this)
        {
            return;
        }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((gc_ls_player_clan_invite_req)from);
    }
    public void MergeFrom(gc_ls_player_clan_invite_req from)
    {
        if (from == this)
        {
            return;
        }
        SetRequestInfo(from.GetRequestInfo());
        SetMoneyInfo(from.GetMoneyInfo());
        // Source entries are added one by one; keys the source lacks keep their current values
        // here.
        foreach (KeyValuePair<short, string> item in from.GetTextTable())
        {
            SetTextTable(item.Key, item.Value);
        }
        
    }
    public bool Serialize(Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);
        if (!Internal.Serialize(writer, requestInfo_)) { return false; }
        if (!Internal.Serialize(writer, moneyInfo_)) { return false; }
        // The count is written as a UInt32 ahead of the pairs so the reader knows how many to
        // expect.
        UInt32 k_textTable = (UInt32)textTable_.Count;
        if (!Internal.Serialize(writer, k_textTable)) { return false; }
        foreach (KeyValuePair<short, string> item in textTable_)
        {
            if (!Internal.Serialize(writer, item.Key)) { return false; }
            if (!Internal.SerializeUnicodeString(writer, item.Value)) { return false; }
        }
        
        return true;
    }
    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);
        if (!Internal.Deserialize(reader, requestInfo_)) { return false; }
        if (!Internal.Deserialize(reader, moneyInfo_)) { return false; }
        // Existing entries are not removed first, so reading into a populated table merges with
        // it; a key repeated in the stream keeps its last string.
        UInt32 k_textTable = 0;
        if (!Internal.Deserialize(reader, out k_textTable)) { return false; }
        for (UInt32 i_textTable = 0; i_textTable < k_textTable; i_textTable++)
        {
            short k;
            if (!Internal.Deserialize(reader, out k)) { return false; }
            string v;
            if (!Internal.DeserializeUnicodeString(reader, out v)) { return false; }
            SetTextTable(k, v);
        }
        
        return true;
    }
    public player_request_info GetRequestInfo()
    {
        return requestInfo_;
    }
    public void SetRequestInfo(player_request_info value)
    {
        requestInfo_ = value;
    }
    public player_money_info GetMoneyInfo()
    {
        return moneyInfo_;
    }
    public void SetMoneyInfo(player_money_info value)
    {
        moneyInfo_ = value;
    }
    public Dictionary<short, string> GetTextTable() {
            return textTable_;
        }
        /// <summary>
        /// Returns false when the key is absent, with value set to the default for string.
        /// </summary>
        public bool GetTextTable(short key, out string value) {
            return textTable_.TryGetValue(key, out value);
        }
        /// <summary>
        /// Gives String.Empty for a missing key, so an absent entry and a stored empty string look
        /// the same here.
        /// </summary>
        public string GetTextTable(short key) {
            string t;
            if (!textTable_.TryGetValue(key, out t)) { t = String.Empty; }
            return t;
        }
        public void SetTextTable(short key, string value) {
            textTable_[key] = value;
        }
}

}
