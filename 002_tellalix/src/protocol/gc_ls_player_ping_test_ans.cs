/*
 * Carries a 16-bit result and a player_answer_info block as a message object for the IObjectBase
 * framework. Size, Serialize and Deserialize walk the result before the answer block, and that
 * order is the byte layout the two stream methods share. CopyFrom clears and then merges, while
 * Clone and the copy constructor go straight through MergeFrom.
 */
using System;
using PelteRa.NET.Wave;
using System.IO;

namespace tellalix.protocol
{
    public class gc_ls_player_ping_test_ans : IObjectBase
    {
        public gc_ls_player_ping_test_ans() { }
        public gc_ls_player_ping_test_ans(gc_ls_player_ping_test_ans from) { MergeFrom(from); }

        static TypeInfo gc_ls_player_ping_test_ansTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(189545555, 1, "revol.protocol.gc_ls_player_ping_test_ans");

        public static TypeInfo StaticTypeInfo() { return gc_ls_player_ping_test_ansTypeInfo_; }

        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        public IObjectBase NewInstance() { return new gc_ls_player_ping_test_ans(); }

        public IObjectBase Clone() { return new gc_ls_player_ping_test_ans(this); }

        public void Clear()
        {
            result_ = 0;
            // The result drops to zero and the answer block is emptied in place, not replaced.
            answerInfo_.Clear();
        }

        public bool Initialized()
        {
            // No field is checked, so every instance reports itself as complete.
            return true;
        }

        public Int32 Size()
        {
            Int32 Size_temp__ = 0;
            Size_temp__ += Internal.Size(result_);
            Size_temp__ += Internal.Size(answerInfo_);
            return Size_temp__;
        }
        public void CopyFrom(IObjectBase from) { CopyFrom((gc_ls_player_ping_test_ans)from); }
        public void CopyFrom(gc_ls_player_ping_test_ans from)
        {
            // Self-copy returns early so that Clear does not empty the source before MergeFrom
            // reads it.
            if (System.Object.ReferenceEquals(from, this)) return;
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from) { MergeFrom((gc_ls_player_ping_test_ans)from); }
        public void MergeFrom(gc_ls_player_ping_test_ans from)
        {
            if (System.Object.ReferenceEquals(from, this)) return;
            // The setters store the values the source's getters return, so the answer block is
            // taken over as a whole.
            SetResult(from.GetResult());
            SetAnswerInfo(from.GetAnswerInfo());
        }

        public bool Serialize(Stream stream)
        {
            // The writer is left undisposed, so the caller's stream is not closed here.
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            if (!Internal.Serialize(writer, result_)) return false;
            if (!Internal.Serialize(writer, answerInfo_)) return false;
            return true;
        }

        public bool Deserialize(Stream stream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            // If the answer block fails after the result was read, false comes back with the
            // result already overwritten.
            if (!Internal.Deserialize(reader, out result_)) return false;
            if (!Internal.Deserialize(reader, answerInfo_)) return false;
            return true;
        }

        public Int16 GetResult() { return result_; }
        public void SetResult(Int16 value) { result_ = value; }
        public player_answer_info GetAnswerInfo() { return answerInfo_; }
        public void SetAnswerInfo(player_answer_info value) { answerInfo_ = value; }

        Int16 result_;
        player_answer_info answerInfo_ = new player_answer_info();
    }
}
