/*
 * Holds a reply made of an Int16 result, a player_answer_info and a player_achieve_table_info, and
 * writes it to or reads it from a binary stream. Serialize, Deserialize and Size each walk the
 * three fields in the same order, and the first two stop at the first field that reports failure.
 * CopyFrom clears and then merges. MergeFrom, the copy constructor and Clone take the source's
 * nested objects by reference rather than copying them.
 */
using System;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_achieve_ans : IObjectBase
    {
        private Int16 result_;
        /// <summary>
        /// SetAnswerInfo stores the given reference, so this object can be shared with any message
        /// merged from or into this one.
        /// </summary>
        private player_answer_info answerInfo_ = new player_answer_info();
        private player_achieve_table_info achieveTable_ = new player_achieve_table_info();

        public gc_ls_player_achieve_ans()
        {
        }

        public gc_ls_player_achieve_ans(gc_ls_player_achieve_ans from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// StaticTypeInfo and RuntimeTypeInfo both return this single identity object for the
        /// class.
        /// </summary>
        private static TypeInfo gc_ls_player_achieve_ansTypeInfo_ = new TypeInfo(106819635, 1, "revol.protocol.gc_ls_player_achieve_ans");

        public static TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_achieve_ansTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_achieve_ans();
        }

        public IObjectBase Clone()
        {
            // The result is copied, but the answer info and achieve table are the same objects as
            // in this message, so a change through either message shows in both.
            return new gc_ls_player_achieve_ans(this);
        }

        public void Clear()
        {
            result_ = 0;
            answerInfo_.Clear();
            achieveTable_.Clear();
        }

        public bool Initialized()
        {
            // Always reports true, because no field is checked.
            return true;
        }

        public Int32 Size()
        {
            Int32 __tmp_size__ = 0;
            // The total is the sum of each field's size as given by Internal.Size, with nothing
            // added for framing.
            __tmp_size__ += Internal.Size( result_ );
            __tmp_size__ += Internal.Size( answerInfo_ );
            __tmp_size__ += Internal.Size( achieveTable_ );
            return __tmp_size__;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_achieve_ans)from);
        }

        public void CopyFrom(gc_ls_player_achieve_ans from)
        {
            // Without this guard, CopyFrom(this) would clear the message and then merge from the
            // emptied object.
            if(System.Object.ReferenceEquals(from, this))
            {
                return;
            }

            // Clear resets the result to 0 and empties the current nested objects in place before
            // MergeFrom swaps in the source's objects.
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_achieve_ans)from);
        }

        public void MergeFrom(gc_ls_player_achieve_ans from)
        {
            if(System.Object.ReferenceEquals(from, this))
            {
                return;
            }

            this.SetResult( from.GetResult() );
            this.SetAnswerInfo( from.GetAnswerInfo() );
            this.SetAchieveTable( from.GetAchieveTable() );
        }

        public bool Serialize(Stream stream)
        {
            BinaryWriter w = new BinaryWriter(stream);

            // The order here (result, answer info, achieve table) must match the order Deserialize
            // reads.
            if(!Internal.Serialize(w, result_))
            {
                return false;
            }

            if(!Internal.Serialize(w, answerInfo_))
            {
                return false;
            }

            if(!Internal.Serialize(w, achieveTable_))
            {
                return false;
            }

            return true;
        }

        public bool Deserialize(Stream stream)
        {
            BinaryReader r = new BinaryReader(stream);

            // Nested objects are filled in place, so if a later field fails, earlier ones stay
            // changed and false is returned.
            if(!Internal.Deserialize(r, out result_))
            {
                return false;
            }

            if(!Internal.Deserialize(r, answerInfo_))
            {
                return false;
            }

            if(!Internal.Deserialize(r, achieveTable_))
            {
                return false;
            }

            return true;
        }

        public Int16 GetResult()
        {
            return result_;
        }

        public void SetResult(Int16 value)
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

        public player_achieve_table_info GetAchieveTable()
        {
            return achieveTable_;
        }

        public void SetAchieveTable(player_achieve_table_info value)
        {
            // Stores the reference as given, without copying or checking it.
            achieveTable_ = value;
        }
    }
}
