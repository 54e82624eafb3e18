/*
 * Holds a short result code and an answer-info record as a serializable message. Serialize writes
 * result then answer info, Deserialize reads them back in that order, and Size totals the same two
 * fields. Any new field must go into all three at the same position. CopyFrom resets and then
 * merges; Clone and the copy constructor merge into a new object.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_clan_invite_reply_ans : IObjectBase
    {
        private short result_;
        private player_answer_info answerInfo_ = new player_answer_info();
        public gc_ls_player_clan_invite_reply_ans() { }
        public gc_ls_player_clan_invite_reply_ans(gc_ls_player_clan_invite_reply_ans from)
        {
            MergeFrom(from);
        }
            /// <summary>
            /// Created once and shared; RuntimeTypeInfo forwards to StaticTypeInfo, so both give
            /// this instance.
            /// </summary>
            private static TypeInfo gc_ls_player_clan_invite_reply_ansTypeInfo_ = new TypeInfo(86590531,1,"revol.protocol.gc_ls_player_clan_invite_reply_ans");
    public static TypeInfo StaticTypeInfo()
    {
        return gc_ls_player_clan_invite_reply_ansTypeInfo_;
    }
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }
    public IObjectBase NewInstance()
    {
        return new gc_ls_player_clan_invite_reply_ans();
    }
    public IObjectBase Clone()
    {
        return new gc_ls_player_clan_invite_reply_ans(this);
    }
    public void Clear()
    {
        result_ = 0;
        answerInfo_.Clear();
    }
    /// <summary>
    /// Always true, since this message declares nothing as required.
    /// </summary>
    public bool Initialized()
    {
        return true;
    }
    /// <summary>
    /// The total is just the two field sizes added together, with no framing bytes.
    /// </summary>
    public int Size()
    {
        int sz = 0;
        sz += Internal.Size(result_);
        sz += Internal.Size(answerInfo_);
        return sz;
    }
    /// <summary>
    /// Downcasts before delegating; an object of another message type makes the cast throw.
    /// </summary>
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_clan_invite_reply_ans)from);
    }
    public void CopyFrom(gc_ls_player_clan_invite_reply_ans from)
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
        MergeFrom((gc_ls_player_clan_invite_reply_ans)from);
    }
    public void MergeFrom(gc_ls_player_clan_invite_reply_ans from)
    {
        if (from == this)
        {
            return;
        }
        SetResult(from.GetResult());
        SetAnswerInfo(from.GetAnswerInfo());
        
    }
    public bool Serialize(Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);
        if (!Internal.Serialize(writer, result_)) { return false; }
        if (!Internal.Serialize(writer, answerInfo_)) { return false; }
        
        return true;
    }
    /// <summary>
    /// Stops at the first failed read and returns false; result_ may already hold the new value at
    /// that point.
    /// </summary>
    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);
        if (!Internal.Deserialize(reader, out result_)) { return false; }
        if (!Internal.Deserialize(reader, answerInfo_)) { return false; }
        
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
}

}
