using System;
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    /// <summary>
    /// Holds a request made of a player_request_info and an Int16-to-string table, and moves it to
    /// and from a binary stream. Serialize writes the request info, a UInt32 count, and then each
    /// key followed by its Unicode string. Deserialize reads that same layout back. Size counts the
    /// fixed parts plus every string's encoded size. CopyFrom clears and then merges. MergeFrom,
    /// used by the copy constructor and Clone, copies table entries into this dictionary but shares
    /// the request info object.
    /// </summary>
    public class gc_ls_player_login_req : IObjectBase
    {
        private player_request_info requestInfo_ = new player_request_info();
        /// <summary>
        /// GetTextTable() returns this live dictionary, so changes made through it are what
        /// Serialize writes.
        /// </summary>
        private Dictionary<Int16, string> textTable_ = new Dictionary<Int16, string>();

        public gc_ls_player_login_req()
        {
        }

        public gc_ls_player_login_req(gc_ls_player_login_req from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// StaticTypeInfo and RuntimeTypeInfo both return this single identity object for the
        /// class.
        /// </summary>
        private static TypeInfo gc_ls_player_login_reqTypeInfo_ = new TypeInfo(192597169, 1, "revol.protocol.gc_ls_player_login_req");

        public static TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_login_reqTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_login_req();
        }

        public IObjectBase Clone()
        {
            // The clone has its own table with the same entries, but its request info is this
            // message's object.
            return new gc_ls_player_login_req(this);
        }

        public void Clear()
        {
            // Request info is emptied in place, which also affects any message sharing it.
            requestInfo_.Clear();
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
            __tmp_size__ += Internal.Size( requestInfo_ );
            __tmp_size__ += 4; // dictionary size
            // Keys are Int16, so each adds 2 bytes, and three entries add 6 bytes plus their
            // strings' sizes.
            __tmp_size__ += 2 * textTable_.Count;
            foreach(KeyValuePair<Int16, string> kv in textTable_)
            {
                __tmp_size__ += Internal.SizeUnicodeString(kv.Value);
            }
            return __tmp_size__;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_login_req)from);
        }

        public void CopyFrom(gc_ls_player_login_req from)
        {
            // Without this guard, CopyFrom(this) would clear the table and then find nothing to
            // merge.
            if(System.Object.ReferenceEquals(from, this))
            {
                return;
            }

            // Clearing first keeps keys that are absent from the source from surviving the copy.
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_login_req)from);
        }

        public void MergeFrom(gc_ls_player_login_req from)
        {
            if(System.Object.ReferenceEquals(from, this))
            {
                return;
            }

            // Request info is taken by reference. Text entries are added or overwritten, and keys
            // found only here remain.
            this.SetRequestInfo( from.GetRequestInfo() );
            foreach(KeyValuePair<Int16, string> kv in from.GetTextTable())
            {
                this.SetTextTable(kv.Key,kv.Value);
            }
        }

        public bool Serialize(Stream stream)
        {
            BinaryWriter w = new BinaryWriter(stream);

            if(!Internal.Serialize(w, requestInfo_))
            {
                return false;
            }

            // The count is written before the pairs so that Deserialize knows how many to read.
            // Pairs follow the dictionary's enumeration order.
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
                // Values use the Unicode string helper to match DeserializeUnicodeString on the
                // read side.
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

            // Request info is filled in place, so a later failure leaves it already changed.
            if(!Internal.Deserialize(r, requestInfo_))
            {
                return false;
            }

            UInt32 count = 0;
            if(!Internal.Deserialize(r, out count))
            {
                return false;
            }

            // Pairs are added to any existing entries, and a count of 0 leaves the table as it
            // was.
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

        public player_request_info GetRequestInfo()
        {
            return requestInfo_;
        }

        public void SetRequestInfo(player_request_info value)
        {
            requestInfo_ = value;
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
            // On a miss TryGetValue sets value to null, so this line puts the empty string back.
            if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
            return value;
        }

        public void SetTextTable(Int16 key, string value)
        {
            // Setting an existing key replaces its string rather than adding a second entry.
            textTable_[key] = value;
        }
    }
}
