/*
 * Holds a request-info record and a money-info record as a serializable message with no result
 * code. Both fields are written and read in the order request info, then money info. Size sums the
 * same two parts, so the three methods must agree. Copying goes through Clear followed by
 * MergeFrom, while Clone runs the copy constructor on a new object.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_clan_invite_message_req : IObjectBase
    {
        private player_request_info requestInfo_ = new player_request_info();
        private player_money_info moneyInfo_ = new player_money_info();
        public gc_ls_player_clan_invite_message_req() { }
        public gc_ls_player_clan_invite_message_req(gc_ls_player_clan_invite_message_req from)
        {
            MergeFrom(from);
        }
            /// <summary>
            /// One type-info object per class, returned by both the static and the runtime
            /// accessor.
            /// </summary>
            private static TypeInfo gc_ls_player_clan_invite_message_reqTypeInfo_ = new TypeInfo(31879233,1,"revol.protocol.gc_ls_player_clan_invite_message_req");
    public static TypeInfo StaticTypeInfo()
    {
        return gc_ls_player_clan_invite_message_reqTypeInfo_;
    }
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }
    /// <summary>
    /// Returns an empty instance of the same type, with both nested records freshly constructed.
    /// </summary>
    public IObjectBase NewInstance()
    {
        return new gc_ls_player_clan_invite_message_req();
    }
    public IObjectBase Clone()
    {
        return new gc_ls_player_clan_invite_message_req(this);
    }
    public void Clear()
    {
        requestInfo_.Clear();
        moneyInfo_.Clear();
    }
    public bool Initialized()
    {
        return true;
    }
    public int Size()
    {
        int sz = 0;
        sz += Internal.Size(requestInfo_);
        sz += Internal.Size(moneyInfo_);
        return sz;
    }
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_clan_invite_message_req)from);
    }
    /// <summary>
    /// Passing this object leaves it untouched; otherwise both records are cleared before the
    /// source's values are merged in. With a null source, Clear still runs before MergeFrom
    /// dereferences it and throws NullReferenceException.
    /// </summary>
    public void CopyFrom(gc_ls_player_clan_invite_message_req from)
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
        MergeFrom((gc_ls_player_clan_invite_message_req)from);
    }
    public void MergeFrom(gc_ls_player_clan_invite_message_req from)
    {
        if (from == this)
        {
            return;
        }
        SetRequestInfo(from.GetRequestInfo());
        SetMoneyInfo(from.GetMoneyInfo());
        
    }
    public bool Serialize(Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);
        if (!Internal.Serialize(writer, requestInfo_)) { return false; }
        if (!Internal.Serialize(writer, moneyInfo_)) { return false; }
        
        return true;
    }
    /// <summary>
    /// The nested records are filled in place from the stream; a false result may leave request
    /// info read while money info is not.
    /// </summary>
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
