/*
 * Holds a short result code, an answer-info record and a notice-info list as a serializable
 * message. All three are written, read and sized in the order result, answer info, notice list, so
 * Serialize, Deserialize and Size must be kept in step. CopyFrom clears and then merges; the copy
 * constructor and Clone merge into a new instance.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_notice_message_ans : IObjectBase
    {
        private short result_;
        private player_answer_info answerInfo_ = new player_answer_info();
        private game_notice_info_list noticeInfoList_ = new game_notice_info_list();
        public gc_ls_player_notice_message_ans() { }
        public gc_ls_player_notice_message_ans(gc_ls_player_notice_message_ans from)
        {
            MergeFrom(from);
        }
            /// <summary>
            /// One type-info object for the class, returned by both accessors.
            /// </summary>
            private static TypeInfo gc_ls_player_notice_message_ansTypeInfo_ = new TypeInfo(111041779,1,"revol.protocol.gc_ls_player_notice_message_ans");
    public static TypeInfo StaticTypeInfo()
    {
        return gc_ls_player_notice_message_ansTypeInfo_;
    }
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }
    public IObjectBase NewInstance()
    {
        return new gc_ls_player_notice_message_ans();
    }
    public IObjectBase Clone()
    {
        return new gc_ls_player_notice_message_ans(this);
    }
    /// <summary>
    /// The list and the answer record are cleared in place, and the result goes back to zero.
    /// </summary>
    public void Clear()
    {
        result_ = 0;
        answerInfo_.Clear();
        noticeInfoList_.Clear();
    }
    public bool Initialized()
    {
        return true;
    }
    /// <summary>
    /// Internal.Size sizes the list as one value, like the other fields, with no count added here.
    /// </summary>
    public int Size()
    {
        int sz = 0;
        sz += Internal.Size(result_);
        sz += Internal.Size(answerInfo_);
        sz += Internal.Size(noticeInfoList_);
        return sz;
    }
    /// <summary>
    /// The cast throws when given a different message type.
    /// </summary>
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((gc_ls_player_notice_message_ans)from);
    }
    public void CopyFrom(gc_ls_player_notice_message_ans from)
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
        MergeFrom((gc_ls_player_notice_message_ans)from);
    }
    /// <summary>
    /// Replaces the whole notice list with the source's rather than appending its entries; the same
    /// holds for the other two fields.
    /// </summary>
    public void MergeFrom(gc_ls_player_notice_message_ans from)
    {
        if (from == this)
        {
            return;
        }
        SetResult(from.GetResult());
        SetAnswerInfo(from.GetAnswerInfo());
        SetNoticeInfoList(from.GetNoticeInfoList());
        
    }
    public bool Serialize(Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);
        if (!Internal.Serialize(writer, result_)) { return false; }
        if (!Internal.Serialize(writer, answerInfo_)) { return false; }
        if (!Internal.Serialize(writer, noticeInfoList_)) { return false; }
        
        return true;
    }
    /// <summary>
    /// The list is filled in place from the stream after result and answer info; a false return can
    /// leave the earlier fields changed.
    /// </summary>
    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);
        if (!Internal.Deserialize(reader, out result_)) { return false; }
        if (!Internal.Deserialize(reader, answerInfo_)) { return false; }
        if (!Internal.Deserialize(reader, noticeInfoList_)) { return false; }
        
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
    public game_notice_info_list GetNoticeInfoList()
    {
        return noticeInfoList_;
    }
    /// <summary>
    /// Swaps in the given list as the field value.
    /// </summary>
    public void SetNoticeInfoList(game_notice_info_list value)
    {
        noticeInfoList_ = value;
    }
}

}
