/*
 * Holds a reply made of an Int16 result, a game_answer_info object and an Int32-to-Int32 table,
 * and moves it to and from a binary stream. Serialize writes the result, the answer info, a UInt32
 * entry count and then each key and value. Deserialize reads them back in the same order, so the
 * two methods must change together. Size adds up the bytes of that layout. CopyFrom clears and
 * then merges, while the copy constructor and Clone go through MergeFrom, which copies table
 * entries but hands over the answer info object itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_game_rps_ans : IObjectBase
    {
        private Int16 result_;
        /// <summary>
        /// SetAnswerInfo and MergeFrom store the given reference, so after a merge both messages
        /// hold this same instance, and Clear empties it in place.
        /// </summary>
        private game_answer_info answerInfo_ = new game_answer_info();
        /// <summary>
        /// GetRpsTable() returns this live dictionary, and each key appears once, so a repeated key
        /// overwrites the earlier value.
        /// </summary>
        private Dictionary<Int32, Int32> rpsTable_ = new Dictionary<Int32, Int32>();

        public gc_ls_game_rps_ans()
        {
        }

        public gc_ls_game_rps_ans(gc_ls_game_rps_ans from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// StaticTypeInfo and RuntimeTypeInfo both return this single identity object for the
        /// class.
        /// </summary>
        private static TypeInfo gc_ls_game_rps_ansTypeInfo_ = new TypeInfo(75416675, 1, "revol.protocol.gc_ls_game_rps_ans");

        public static TypeInfo StaticTypeInfo()
        {
            return gc_ls_game_rps_ansTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new gc_ls_game_rps_ans();
        }

        public IObjectBase Clone()
        {
            // The new message gets its own dictionary with the same entries, but its answer info
            // is the same object as in this message.
            return new gc_ls_game_rps_ans(this);
        }

        public void Clear()
        {
            result_ = 0;
            answerInfo_.Clear();
            rpsTable_.Clear();
        }

        public bool Initialized()
        {
            // Always reports true, because no field is checked.
            return true;
        }

        public Int32 Size()
        {
            Int32 __tmp_size__ = 0;
            __tmp_size__ += Internal.Size( result_ );
            __tmp_size__ += Internal.Size( answerInfo_ );
            __tmp_size__ += 4; // dictionary size
            // Each Int32 key and each Int32 value takes 4 bytes, so a table of 3 entries adds 4 +
            // 12 + 12 = 28 bytes, the count included.
            __tmp_size__ += 4 * rpsTable_.Count;
            __tmp_size__ += 4 * rpsTable_.Count;
            return __tmp_size__;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_game_rps_ans)from);
        }

        public void CopyFrom(gc_ls_game_rps_ans from)
        {
            // Without this guard, CopyFrom(this) would clear the message and then have nothing
            // left to merge.
            if(System.Object.ReferenceEquals(from, this))
            {
                return;
            }

            // Clearing first keeps table keys that are absent from the source from surviving the
            // copy.
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_game_rps_ans)from);
        }

        public void MergeFrom(gc_ls_game_rps_ans from)
        {
            if(System.Object.ReferenceEquals(from, this))
            {
                return;
            }

            // The result and answer info are overwritten. Table entries are then added or replaced
            // one by one, and keys found only in this message remain.
            this.SetResult( from.GetResult() );
            this.SetAnswerInfo( from.GetAnswerInfo() );
            foreach(KeyValuePair<Int32, Int32> kv in from.GetRpsTable())
            {
                this.SetRpsTable(kv.Key,kv.Value);
            }
        }

        public bool Serialize(Stream stream)
        {
            BinaryWriter w = new BinaryWriter(stream);

            if(!Internal.Serialize(w, result_))
            {
                return false;
            }

            if(!Internal.Serialize(w, answerInfo_))
            {
                return false;
            }

            // The count goes first so that Deserialize knows how many pairs follow. Pairs are
            // written in the dictionary's enumeration order, and reading does not depend on that
            // order.
            UInt32 count = (UInt32)rpsTable_.Count;
            if(!Internal.Serialize(w, count))
            {
                return false;
            }

            foreach(KeyValuePair<Int32, Int32> kv in this.GetRpsTable())
            {
                if(!Internal.Serialize(w, kv.Key))
                {
                    return false;
                }
                if(!Internal.Serialize(w, kv.Value))
                {
                    return false;
                }
            }
            return true;
        }

        public bool Deserialize(Stream stream)
        {
            BinaryReader r = new BinaryReader(stream);

            // Fields are read straight into this message, so a false return part way leaves
            // earlier fields already replaced.
            if(!Internal.Deserialize(r, out result_))
            {
                return false;
            }

            if(!Internal.Deserialize(r, answerInfo_))
            {
                return false;
            }

            UInt32 count = 0;
            if(!Internal.Deserialize(r, out count))
            {
                return false;
            }

            // Pairs are added to whatever the table already holds, so call Clear first to get
            // exactly the stream's contents. A count of 0 reads no pairs.
            for(UInt32 i = 0; i < count; ++i)
            {
                Int32 k;
                if(!Internal.Deserialize(r, out k))
                {
                    return false;
                }
                Int32 v;
                if(!Internal.Deserialize(r, out v))
                {
                    return false;
                }
                this.SetRpsTable(k, v);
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

        public game_answer_info GetAnswerInfo()
        {
            return answerInfo_;
        }

        public void SetAnswerInfo(game_answer_info value)
        {
            answerInfo_ = value;
        }

        public Dictionary<Int32, Int32> GetRpsTable()
        {
            return rpsTable_;
        }

        public bool GetRpsTable(Int32 key, out Int32 value)
        {
            return rpsTable_.TryGetValue(key, out value);
        }

        public Int32 GetRpsTable(Int32 key)
        {
            // A missing key yields 0, the same as a stored 0, so use the out overload to tell them
            // apart.
            Int32 value = 0;
            rpsTable_.TryGetValue(key, out value);
            return value;
        }

        public void SetRpsTable(Int32 key, Int32 value)
        {
            rpsTable_[key] = value;
        }
    }
}
