/*
 * Holds a request made of a player_request_info followed by a player_money_info, written to or
 * read from a binary stream in that order. Size, Serialize and Deserialize each handle the two
 * fields in the same sequence, and the stream methods return false at the first failing field.
 * CopyFrom clears and then merges, while MergeFrom, the copy constructor and Clone share the
 * source's nested objects rather than copying them.
 */
using System;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_achieve_req : IObjectBase
    {
        /// <summary>
        /// SetRequestInfo stores the given reference, so after a merge this instance is shared with
        /// the source.
        /// </summary>
        private player_request_info requestInfo_ = new player_request_info();
        private player_money_info moneyInfo_ = new player_money_info();

        public gc_ls_player_achieve_req()
        {
        }

        public gc_ls_player_achieve_req(gc_ls_player_achieve_req from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// StaticTypeInfo and RuntimeTypeInfo both return this single identity object for the
        /// class.
        /// </summary>
        private static TypeInfo gc_ls_player_achieve_reqTypeInfo_ = new TypeInfo(106811553, 1, "revol.protocol.gc_ls_player_achieve_req");

        public static TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_achieve_reqTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_achieve_req();
        }

        public IObjectBase Clone()
        {
            // The clone points at the same two nested objects as this message.
            return new gc_ls_player_achieve_req(this);
        }

        public void Clear()
        {
            // Clear empties each object in place rather than replacing it.
            requestInfo_.Clear();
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
            __tmp_size__ += Internal.Size( requestInfo_ );
            __tmp_size__ += Internal.Size( moneyInfo_ );
            return __tmp_size__;
        }

        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((gc_ls_player_achieve_req)from);
        }

        public void CopyFrom(gc_ls_player_achieve_req from)
        {
            // Without this guard, CopyFrom(this) would empty both fields before reading them.
            if(System.Object.ReferenceEquals(from, this))
            {
                return;
            }

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_achieve_req)from);
        }

        public void MergeFrom(gc_ls_player_achieve_req from)
        {
            if(System.Object.ReferenceEquals(from, this))
            {
                return;
            }

            this.SetRequestInfo( from.GetRequestInfo() );
            this.SetMoneyInfo( from.GetMoneyInfo() );
        }

        public bool Serialize(Stream stream)
        {
            BinaryWriter w = new BinaryWriter(stream);

            // The write order must match Deserialize, which reads request info and then money
            // info.
            if(!Internal.Serialize(w, requestInfo_))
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

            // A failure part way leaves request info already overwritten from the stream.
            if(!Internal.Deserialize(r, requestInfo_))
            {
                return false;
            }

            if(!Internal.Deserialize(r, moneyInfo_))
            {
                return false;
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
