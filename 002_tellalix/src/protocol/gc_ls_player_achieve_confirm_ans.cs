/*
 * Holds a reply made of an Int16 result plus three nested objects: answer info, achieve info and
 * money info. Each is written to or read from a binary stream in that fixed order. Serialize and
 * Deserialize return false at the first field that fails, and Size sums the four field sizes in
 * the same sequence. CopyFrom clears and then merges. MergeFrom, and through it the copy
 * constructor and Clone, copies the result value but shares the three nested objects with the
 * source.
 */
using System;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_achieve_confirm_ans : IObjectBase
    {
        private Int16 result_;
        private player_answer_info answerInfo_ = new player_answer_info();
        /// <summary>
        /// This object is replaced by reference in SetAchieveInfo and MergeFrom.
        /// </summary>
        private player_achieve_info achieveInfo_ = new player_achieve_info();
        /// <summary>
        /// Like the other nested fields, this object is shared rather than copied when the message
        /// is merged or cloned.
        /// </summary>
        private player_money_info moneyInfo_ = new player_money_info();

        public gc_ls_player_achieve_confirm_ans()
        {
        }

        public gc_ls_player_achieve_confirm_ans(gc_ls_player_achieve_confirm_ans from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// StaticTypeInfo and RuntimeTypeInfo both return this single identity object for the
        /// class.
        /// </summary>
        private static TypeInfo gc_ls_player_achieve_confirm_ansTypeInfo_ = new TypeInfo(225515251, 1, "revol.protocol.gc_ls_player_achieve_confirm_ans");

        public static TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_achieve_confirm_ansTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_achieve_confirm_ans();
        }

        public IObjectBase Clone()
        {
            // The clone has its own result, but its three nested objects are the ones this message
            // holds.
            return new gc_ls_player_achieve_confirm_ans(this);
        }

        public void Clear()
        {
            // The result goes back to 0 and each nested object is emptied in place, which also
            // affects any message sharing those objects.
            result_ = 0;
            answerInfo_.Clear();
            achieveInfo_.Clear();
            moneyInfo_.Clear();
        }

        public bool Initialized()
        {
            // Always reports true, because no field is checked.
            return true;
        }

        public Int32 Size()
        {
            Int32 __tmp_size__ = 0;
            // The sum follows the same field order as Serialize, and no count or length prefix is
            // added.
            __tmp_size__ += Internal.Size( result_ );
            __tmp_size__ += Internal.Size( answerInfo_ );
            __tmp_size__ += Internal.Size( achieveInfo_ );
            __tmp_size__ += Internal.Size( moneyInfo_ );
            return __tmp_size__;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_achieve_confirm_ans)from);
        }

        public void CopyFrom(gc_ls_player_achieve_confirm_ans from)
        {
            // Without this guard, CopyFrom(this) would clear everything and then merge from the
            // emptied object.
            if(System.Object.ReferenceEquals(from, this))
            {
                return;
            }

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_achieve_confirm_ans)from);
        }

        public void MergeFrom(gc_ls_player_achieve_confirm_ans from)
        {
            if(System.Object.ReferenceEquals(from, this))
            {
                return;
            }

            // Each setter replaces this message's field, so afterwards the three nested objects
            // are the source's own instances.
            this.SetResult( from.GetResult() );
            this.SetAnswerInfo( from.GetAnswerInfo() );
            this.SetAchieveInfo( from.GetAchieveInfo() );
            this.SetMoneyInfo( from.GetMoneyInfo() );
        }

        public bool Serialize(Stream stream)
        {
            BinaryWriter w = new BinaryWriter(stream);

            // The order result, answer info, achieve info, money info must stay the same as in
            // Deserialize.
            if(!Internal.Serialize(w, result_))
            {
                return false;
            }

            if(!Internal.Serialize(w, answerInfo_))
            {
                return false;
            }

            if(!Internal.Serialize(w, achieveInfo_))
            {
                return false;
            }

            if(!Internal.Serialize(w, moneyInfo_))
            {
                return false;
            }

            return true;
        }

        public bool Deserialize(Stream stream)
        {
            BinaryReader r = new BinaryReader(stream);

            // Reads in the same order as Serialize. A failure leaves the earlier fields already
            // overwritten.
            if(!Internal.Deserialize(r, out result_))
            {
                return false;
            }

            if(!Internal.Deserialize(r, answerInfo_))
            {
                return false;
            }

            if(!Internal.Deserialize(r, achieveInfo_))
            {
                return false;
            }

            if(!Internal.Deserialize(r, moneyInfo_))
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

        public player_achieve_info GetAchieveInfo()
        {
            return achieveInfo_;
        }

        public void SetAchieveInfo(player_achieve_info value)
        {
            achieveInfo_ = value;
        }

        public player_money_info GetMoneyInfo()
        {
            return moneyInfo_;
        }

        public void SetMoneyInfo(player_money_info value)
        {
            // Stores the reference as given, without copying or checking it.
            moneyInfo_ = value;
        }
    }
}
