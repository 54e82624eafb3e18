/*
 * Holds a request made of a player_request_info and a player_money_info, with no result field, and
 * moves it to and from a binary stream. Serialize and Deserialize handle the two objects in the
 * same order and stop at the first failure. Size sums their sizes. CopyFrom clears and then
 * merges, and MergeFrom, the copy constructor and Clone share the source's nested objects instead
 * of copying them.
 */
using System;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_achieve_confirm_req : IObjectBase
    {
        /// <summary>
        /// SetRequestInfo and MergeFrom replace this by reference, so a merged or cloned message
        /// holds the same instance.
        /// </summary>
        private player_request_info requestInfo_ = new player_request_info();
        private player_money_info moneyInfo_ = new player_money_info();

        public gc_ls_player_achieve_confirm_req()
        {
        }

        public gc_ls_player_achieve_confirm_req(gc_ls_player_achieve_confirm_req from)
        {
            MergeFrom(from);
        }

        /// <summary>
        /// StaticTypeInfo and RuntimeTypeInfo both return this single identity object for the
        /// class.
        /// </summary>
        private static TypeInfo gc_ls_player_achieve_confirm_reqTypeInfo_ = new TypeInfo(225520225, 1, "revol.protocol.gc_ls_player_achieve_confirm_req");

        public static TypeInfo StaticTypeInfo()
        {
            return gc_ls_player_achieve_confirm_reqTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance()
        {
            return new gc_ls_player_achieve_confirm_req();
        }

        public IObjectBase Clone()
        {
            // The clone holds the same request info and money info objects as this message.
            return new gc_ls_player_achieve_confirm_req(this);
        }

        public void Clear()
        {
            // Both objects are emptied in place, and there is no scalar field to reset.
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
            CopyFrom((gc_ls_player_achieve_confirm_req)from);
        }

        public void CopyFrom(gc_ls_player_achieve_confirm_req from)
        {
            // Without this guard, CopyFrom(this) would clear both objects and then merge from them
            // empty.
            if(System.Object.ReferenceEquals(from, this))
            {
                return;
            }

            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((gc_ls_player_achieve_confirm_req)from);
        }

        public void MergeFrom(gc_ls_player_achieve_confirm_req from)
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

            // Request info is written before money info, and Deserialize must read them in that
            // same order.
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

            // Objects are filled in place, so a failure on money info leaves request info already
            // overwritten.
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
