/*
 * Holds a request-info record and a money-info record as a serializable message. On the wire,
 * request info comes first and money info second; Serialize, Deserialize and Size list them in
 * that order. CopyFrom clears this object and then merges, so the result mirrors the source. The
 * copy constructor and Clone merge into a fresh object instead.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_clan_invite_reply_req : IObjectBase
    {
        private player_request_info requestInfo_ = new player_request_info();
        private player_money_info moneyInfo_ = new player_money_info();
        public gc_ls_player_clan_invite_reply_req() { }
        public gc_ls_player_clan_invite_reply_req(gc_ls_player_clan_invite_reply_req from)
        {
            MergeFrom(from);
        }
            /// <summary>
            /// A single shared type-info instance for the class; every instance reports the same
            /// one.
            /// </summary>
            private static TypeInfo gc_ls_player_clan_invite_reply_reqTypeInfo_ = new TypeInfo(86605009,1,"revol.protocol.gc_ls_player_clan_invite_reply_req");
    public static TypeInfo StaticTypeInfo()
    {
        return gc_ls_player_clan_invite_reply_reqTypeInfo_;
    }
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }
    public IObjectBase NewInstance()
    {
        return new gc_ls_player_clan_invite_reply_req();
    }
    public IObjectBase Clone()
    {
        return new gc_ls_player_clan_invite_reply_req(this);
    }
    /// <summary>
    /// Clears the existing nested records in place instead of allocating new ones.
    /// </summary>
    public void Clear()
    {
        requestInfo_.Clear();
        moneyInfo_.Clear();
    }
    public bool Initialized()
    {
        return true;
    }
    /// <summary>
    /// Counts the same two fields that Serialize writes, in the same order.
    /// </summary>
    public int Size()
    {
        int sz = 0;
        sz += Internal.Size(requestInfo_);
        sz += Internal.Size(moneyInfo_);
        return sz;
    }
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_clan_invite_reply_req)from);
    }
    public void CopyFrom(gc_ls_player_clan_invite_reply_req from)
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
        MergeFrom((gc_ls_player_clan_invite_reply_req)from);
    }
    /// <summary>
    /// Assigns the source's two records through the setters; the self check stops a merge with
    /// itself from doing any work.
    /// </summary>
    public void MergeFrom(gc_ls_player_clan_invite_reply_req from)
    {
        if (from == this)
        {
            return;
        }
        SetRequestInfo(from.GetRequestInfo());
        SetMoneyInfo(from.GetMoneyInfo());
        
    }
    /// <summary>
    /// Returns false as soon as a nested record fails to write, so part of the message may already
    /// be on the stream.
    /// </summary>
    public bool Serialize(Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);
        if (!Internal.Serialize(writer, requestInfo_)) { return false; }
        if (!Internal.Serialize(writer, moneyInfo_)) { return false; }
        
        return true;
    }
    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);
        if (!Internal.Deserialize(reader, requestInfo_)) { return false; }
        if (!Internal.Deserialize(reader, moneyInfo_)) { return false; }
        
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
}

}
