/*
 * Holds a short result code, an answer-info record and a clan-info record as one serializable
 * message. The wire layout is result, answer info, clan info, in that order. Serialize,
 * Deserialize and Size each list the fields in this sequence and must stay aligned. CopyFrom
 * empties the object before merging, so afterwards it mirrors the source; Clone builds a fresh
 * instance and merges into it.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_clan_invite_message_ans : IObjectBase
    {
        private short result_;
        private player_answer_info answerInfo_ = new player_answer_info();
        private clan_info clanInfo_ = new clan_info();
        public gc_ls_player_clan_invite_message_ans() { }
        public gc_ls_player_clan_invite_message_ans(gc_ls_player_clan_invite_message_ans from)
        {
            MergeFrom(from);
        }
            /// <summary>
            /// Shared by every instance: both type-info accessors return this same object.
            /// </summary>
            private static TypeInfo gc_ls_player_clan_invite_message_ansTypeInfo_ = new TypeInfo(31871187,1,"revol.protocol.gc_ls_player_clan_invite_message_ans");
    public static TypeInfo StaticTypeInfo()
    {
        return gc_ls_player_clan_invite_message_ansTypeInfo_;
    }
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }
    public IObjectBase NewInstance()
    {
        return new gc_ls_player_clan_invite_message_ans();
    }
    public IObjectBase Clone()
    {
        return new gc_ls_player_clan_invite_message_ans(this);
    }
    /// <summary>
    /// Resets the short to zero and asks each nested record to clear itself rather than replacing
    /// it.
    /// </summary>
    public void Clear()
    {
        result_ = 0;
        answerInfo_.Clear();
        clanInfo_.Clear();
    }
    public bool Initialized()
    {
        return true;
    }
    /// <summary>
    /// The total byte length is the sum of the three field sizes, with no header or count.
    /// </summary>
    public int Size()
    {
        int sz = 0;
        sz += Internal.Size(result_);
        sz += Internal.Size(answerInfo_);
        sz += Internal.Size(clanInfo_);
        return sz;
    }
    /// <summary>
    /// The explicit cast throws InvalidCastException when handed a different message type.
    /// </summary>
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_clan_invite_message_ans)from);
    }
    public void CopyFrom(gc_ls_player_clan_invite_message_ans from)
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
        MergeFrom((gc_ls_player_clan_invite_message_ans)from);
    }
    /// <summary>
    /// Each field is overwritten from the source through its setter; a self-merge returns early.
    /// </summary>
    public void MergeFrom(gc_ls_player_clan_invite_message_ans from)
    {
        if (from == this)
        {
            return;
        }
        SetResult(from.GetResult());
        SetAnswerInfo(from.GetAnswerInfo());
        SetClanInfo(from.GetClanInfo());
        
    }
    public bool Serialize(Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);
        if (!Internal.Serialize(writer, result_)) { return false; }
        if (!Internal.Serialize(writer, answerInfo_)) { return false; }
        if (!Internal.Serialize(writer, clanInfo_)) { return false; }
        
        return true;
    }
    /// <summary>
    /// Reads the fields in the order Serialize writes them; if any step fails it returns false with
    /// the earlier fields already updated.
    /// </summary>
    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);
        if (!Internal.Deserialize(reader, out result_)) { return false; }
        if (!Internal.Deserialize(reader, answerInfo_)) { return false; }
        if (!Internal.Deserialize(reader, clanInfo_)) { return false; }
        
        return true;
    }
    public short GetResult()
    {
        return result_;
    }
    public void SetResult(short value)
    {
        result_ = value;
    }
    public player_answer_info GetAnswerInfo()
    {
        return answerInfo_;
    }
    public void SetAnswerInfo(player_answer_info value)
    {
        answerInfo_ = value;
    }
    public clan_info GetClanInfo()
    {
        return clanInfo_;
    }
    public void SetClanInfo(clan_info value)
    {
        clanInfo_ = value;
    }
}

}
