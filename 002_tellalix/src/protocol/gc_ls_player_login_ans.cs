/*
 * Holds a reply made of an Int16 result, a player_answer_info and an Int16-to-string table, and
 * moves it to and from a binary stream. After the two fixed fields, Serialize writes a UInt32
 * entry count and then each key with its string, using the Unicode string helpers. Deserialize
 * reads the same layout in the same order. Size depends on the stored text, so it walks every
 * value. CopyFrom clears and then merges. MergeFrom, used by the copy constructor and Clone,
 * copies table entries but shares the answer info object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_login_ans : IObjectBase
    {
        private Int16 result_;
        private player_answer_info answerInfo_ = new player_answer_info();
        /// <summary>
        /// GetTextTable() returns this live dictionary. Each Int16 key holds one string, and a
        /// later set for the same key replaces it.
        /// </summary>
        private Dictionary<Int16, string> textTable_ = new Dictionary<Int16, string>();

        public gc_ls_player_login_ans()
        {
        }

        public gc_ls_player_login_ans(gc_ls_player_login_ans from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// StaticTypeInfo and RuntimeTypeInfo both return this single identity object for the
        /// class.
        /// </summary>
        private static TypeInfo gc_ls_player_login_ansTypeInfo_ = new TypeInfo(192607267, 1, "revol.protocol.gc_ls_player_login_ans");

        public static TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_login_ansTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_login_ans();
        }

        public IObjectBase Clone()
        {
            // The clone gets its own dictionary with the same entries, but its answer info is the
            // same object as in this message.
            return new gc_ls_player_login_ans(this);
        }

        public void Clear()
        {
            result_ = 0;
            answerInfo_.Clear();
            textTable_.Clear();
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
            // Each Int16 key adds 2 bytes, so two entries add the 4-byte count plus 4 bytes of
            // keys before the strings are counted.
            __tmp_size__ += 2 * textTable_.Count;
            // String sizes vary with their content, so every value is measured separately.
            foreach(KeyValuePair<Int16, string> kv in textTable_)
            {
                __tmp_size__ += Internal.SizeUnicodeString(kv.Value);
            }
            return __tmp_size__;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_login_ans)from);
        }

        public void CopyFrom(gc_ls_player_login_ans from)
        {
            // Without this guard, CopyFrom(this) would clear the table and then merge from it
            // empty.
            if(System.Object.ReferenceEquals(from, this))
            {
                return;
            }

            // Clearing first keeps keys that are absent from the source from remaining after the
            // copy.
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_login_ans)from);
        }

        public void MergeFrom(gc_ls_player_login_ans from)
        {
            if(System.Object.ReferenceEquals(from, this))
            {
                return;
            }

            // The result and answer info are overwritten, and text entries are added or replaced
            // one by one.
            this.SetResult( from.GetResult() );
            this.SetAnswerInfo( from.GetAnswerInfo() );
            foreach(KeyValuePair<Int16, string> kv in from.GetTextTable())
            {
                this.SetTextTable(kv.Key,kv.Value);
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

            // The count comes first so that Deserialize knows how many key and string pairs to
            // read.
            UInt32 count = (UInt32)textTable_.Count;
            if(!Internal.Serialize(w, count))
            {
                return false;
            }

            foreach(KeyValuePair<Int16, string> kv in this.GetTextTable())
            {
                if(!Internal.Serialize(w, kv.Key))
                {
                    return false;
                }
                // The Unicode string helper is used here because DeserializeUnicodeString is what
                // reads the value back.
                if(!Internal.SerializeUnicodeString(w, kv.Value))
                {
                    return false;
                }
            }
            return true;
        }

        public bool Deserialize(Stream stream)
        {
            BinaryReader r = new BinaryReader(stream);

            // Fields go straight into this message, so a false return part way leaves earlier
            // fields replaced.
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

            // Entries are added to any the table already holds, and a key repeated in the stream
            // keeps its last string.
            for(UInt32 i = 0; i < count; ++i)
            {
                Int16 k;
                if(!Internal.Deserialize(r, out k))
                {
                    return false;
                }
                string v;
                if(!Internal.DeserializeUnicodeString(r, out v))
                {
                    return false;
                }
                this.SetTextTable(k, v);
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

        public Dictionary<Int16, string> GetTextTable()
        {
            return textTable_;
        }

        public bool GetTextTable(Int16 key, out string value)
        {
            return textTable_.TryGetValue(key, out value);
        }

        /// <summary>
        /// A missing key returns an empty string.
        /// </summary>
        public string GetTextTable(Int16 key)
        {
            string value = string.Empty;
            // On a miss TryGetValue sets value to null, so this line restores the empty string.
            if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
            return value;
        }

        public void SetTextTable(Int16 key, string value)
        {
            textTable_[key] = value;
        }
    }
}
