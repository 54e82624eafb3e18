/*
 * Holds a short result code and a nested answer-info record as one serializable message. Serialize
 * and Deserialize walk the fields in one fixed order: result first, then answer info. Size adds up
 * the same two parts, so all three methods must change together when a field is added. CopyFrom
 * clears and then merges, while Clone and the copy constructor merge into a fresh instance.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_clan_invite_ans : IObjectBase
    {
        private short result_;
        private player_answer_info answerInfo_ = new player_answer_info();
        public gc_ls_player_clan_invite_ans() { }
        public gc_ls_player_clan_invite_ans(gc_ls_player_clan_invite_ans from)
        {
            MergeFrom(from);
        }
            /// <summary>
            /// Built once per type; StaticTypeInfo and RuntimeTypeInfo both hand back this one
            /// instance.
            /// </summary>
            private static TypeInfo gc_ls_player_clan_invite_ansTypeInfo_ = new TypeInfo(35007619,1,"revol.protocol.gc_ls_player_clan_invite_ans");
    public static TypeInfo StaticTypeInfo()
    {
        return gc_ls_player_clan_invite_ansTypeInfo_;
    }
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }
    public IObjectBase NewInstance()
    {
        return new gc_ls_player_clan_invite_ans();
    }
    public IObjectBase Clone()
    {
        return new gc_ls_player_clan_invite_ans(this);
    }
    public void Clear()
    {
        result_ = 0;
        answerInfo_.Clear();
    }
    /// <summary>
    /// No required fields are checked, so every instance reports itself ready.
    /// </summary>
    public bool Initialized()
    {
        return true;
    }
    public int Size()
    {
        int sz = 0;
        sz += Internal.Size(result_);
        sz += Internal.Size(answerInfo_);
        return sz;
    }
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_clan_invite_ans)from);
    }
    public void CopyFrom(gc_ls_player_clan_invite_ans from)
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
        MergeFrom((gc_ls_player_clan_invite_ans)from);
    }
    /// <summary>
    /// Replaces both fields with the source's values through the setters rather than combining
    /// them; passing this object does nothing.
    /// </summary>
    public void MergeFrom(gc_ls_player_clan_invite_ans from)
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
    /// A false return can leave result_ already overwritten if reading the answer info fails
    /// afterwards.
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
