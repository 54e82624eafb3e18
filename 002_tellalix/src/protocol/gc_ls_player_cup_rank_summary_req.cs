/*
 * Request message with a player_request_info block and a player_money_info block for the
 * IObjectBase framework. Size, Serialize and Deserialize all handle the request block before the
 * money block, and that shared order is what lets a written message be read back. CopyFrom clears
 * this instance before merging, while Clone relies on the copy constructor, which calls MergeFrom
 * directly.
 */
using System;
using PelteRa.NET.Wave;
using System.IO;

namespace tellalix.protocol
{
    public class gc_ls_player_cup_rank_summary_req : IObjectBase
    {
        public gc_ls_player_cup_rank_summary_req() { }
        public gc_ls_player_cup_rank_summary_req(gc_ls_player_cup_rank_summary_req from) { MergeFrom(from); }

        static TypeInfo gc_ls_player_cup_rank_summary_reqTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(129826033, 1, "revol.protocol.gc_ls_player_cup_rank_summary_req");

        public static TypeInfo StaticTypeInfo() { return gc_ls_player_cup_rank_summary_reqTypeInfo_; }

        public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        public IObjectBase NewInstance() { return new gc_ls_player_cup_rank_summary_req(); }

        public IObjectBase Clone() { return new gc_ls_player_cup_rank_summary_req(this); }

        public void Clear()
        {
            // Both blocks are emptied in place, so references obtained earlier through the getters
            // still point at them.
            requestInfo_.Clear();
            moneyInfo_.Clear();
        }

        public bool Initialized()
        {
            // No field is required, so this reports true for every instance.
            return true;
        }

        public Int32 Size()
        {
            Int32 Size_temp__ = 0;
            Size_temp__ += Internal.Size(requestInfo_);
            Size_temp__ += Internal.Size(moneyInfo_);
            return Size_temp__;
        }
        public void CopyFrom(IObjectBase from) { CopyFrom((gc_ls_player_cup_rank_summary_req)from); }
        public void CopyFrom(gc_ls_player_cup_rank_summary_req from)
        {
            // A copy onto itself is skipped, because Clear would otherwise wipe out the source.
            if (System.Object.ReferenceEquals(from, this)) return;
            Clear();
            MergeFrom(from);
        }

        public void MergeFrom(IObjectBase from) { MergeFrom((gc_ls_player_cup_rank_summary_req)from); }
        public void MergeFrom(gc_ls_player_cup_rank_summary_req from)
        {
            if (System.Object.ReferenceEquals(from, this)) return;
            // The source's blocks are stored through the setters, replacing each block as a whole
            // rather than merging field by field.
            SetRequestInfo(from.GetRequestInfo());
            SetMoneyInfo(from.GetMoneyInfo());
        }

        public bool Serialize(Stream stream)
        {
            // The writer is not disposed, so the stream stays open after the call returns.
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            if (!Internal.Serialize(writer, requestInfo_)) return false;
            if (!Internal.Serialize(writer, moneyInfo_)) return false;
            return true;
        }

        public bool Deserialize(Stream stream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            // If the request block fails to read, the method returns false before touching the
            // money block.
            if (!Internal.Deserialize(reader, requestInfo_)) return false;
            if (!Internal.Deserialize(reader, moneyInfo_)) return false;
            return true;
        }

        public player_request_info GetRequestInfo() { return requestInfo_; }
        public void SetRequestInfo(player_request_info value) { requestInfo_ = value; }
        public player_money_info GetMoneyInfo() { return moneyInfo_; }
        public void SetMoneyInfo(player_money_info value) { moneyInfo_ = value; }

        /// <summary>
        /// Both blocks are created up front, so no method here needs a null check.
        /// </summary>
        player_request_info requestInfo_ = new player_request_info();
        player_money_info moneyInfo_ = new player_money_info();
    }
}
