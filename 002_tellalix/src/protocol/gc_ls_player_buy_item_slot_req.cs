/*
 * Holds a request message made of a player_request_info and a player_money_info, and moves it to
 * and from a stream through the PelteRa.NET.Wave Internal helpers. Serialize writes the two parts
 * in a fixed order, and Deserialize reads them back in that same order into the existing nested
 * objects, so the two methods must stay in step. Copying, cloning and merging all go through
 * MergeFrom, which takes the source's nested objects by reference instead of copying their
 * contents.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_buy_item_slot_req : PelteRa.NET.Wave.IObjectBase
    {
        /// <summary>
        /// Both fields start out as new, empty objects rather than null, and Clear empties them in
        /// place instead of replacing them.
        /// </summary>
        private player_request_info requestInfo_ = new player_request_info();
        private player_money_info moneyInfo_ = new player_money_info();

        // constructor
        public gc_ls_player_buy_item_slot_req() {}
        public gc_ls_player_buy_item_slot_req(gc_ls_player_buy_item_slot_req from) { MergeFrom(from); }

        /// <summary>
        /// One TypeInfo object is shared by the whole class, and RuntimeTypeInfo hands back that
        /// same object for every instance.
        /// </summary>
        private static PelteRa.NET.Wave.TypeInfo gc_ls_player_buy_item_slot_reqTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(157202321u, 1, "tellalix.protocol.gc_ls_player_buy_item_slot_req");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() { return gc_ls_player_buy_item_slot_reqTypeInfo_; }
        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        public PelteRa.NET.Wave.IObjectBase NewInstance() { return new gc_ls_player_buy_item_slot_req(); }
        public PelteRa.NET.Wave.IObjectBase Clone() { return new gc_ls_player_buy_item_slot_req(this); }
        public void Clear()
        {
          requestInfo_.Clear();
          moneyInfo_.Clear();
        }

        public bool Initialized() 
        {
          return true;
        }
        public int Size()
        {
            int byteSize = 0;
            byteSize += PelteRa.NET.Wave.Internal.Size(requestInfo_);
            byteSize += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
            return byteSize;
        }

        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from) { CopyFrom((gc_ls_player_buy_item_slot_req)(from)); }
        public void CopyFrom(gc_ls_player_buy_item_slot_req from)
        {
            // Without this guard, a copy onto itself would run Clear first and then merge from the
            // now-empty object, losing the data.
            if (object.ReferenceEquals(from, this)) return;
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from) { MergeFrom((gc_ls_player_buy_item_slot_req)(from)); }
        public void MergeFrom(gc_ls_player_buy_item_slot_req from)
        {
            // After these two setters run, both messages hold the very same nested objects, so a
            // later Clear or edit on one is seen by the other.
            if (object.ReferenceEquals(from, this)) return;

            SetRequestInfo(from.GetRequestInfo());
            SetMoneyInfo(from.GetMoneyInfo());
        }

        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            // The first field that fails to write ends the call with false, and any bytes already
            // written stay in the stream.
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, requestInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, moneyInfo_))
                return false;
            return true;

        }
        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            // Each nested object is filled in place, in the order Serialize wrote it, and a
            // failure leaves the earlier fields already changed.
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, requestInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, moneyInfo_))
                return false;
            return true;

        }

        public player_request_info GetRequestInfo() { return requestInfo_; }
        public void SetRequestInfo(player_request_info value) { requestInfo_ = value; }
        public player_money_info GetMoneyInfo() { return moneyInfo_; }
        public void SetMoneyInfo(player_money_info value) { moneyInfo_ = value; }
    }
}
