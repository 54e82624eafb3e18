/*
 * Carries a two-part request, a player_request_info followed by a player_money_info, and converts
 * it to and from a binary stream with the PelteRa.NET.Wave Internal helpers. The field order used
 * in Serialize is the wire layout, and Deserialize must read the fields in that exact order.
 * CopyFrom is Clear followed by MergeFrom. MergeFrom and the copy constructor behind Clone share
 * the source's nested objects rather than duplicating them.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_item_req : PelteRa.NET.Wave.IObjectBase
    {
        private player_request_info requestInfo_ = new player_request_info();
        private player_money_info moneyInfo_ = new player_money_info();

        // constructor
        public gc_ls_player_item_req() {}
        /// <summary>
        /// Clone comes through here, so a clone points at the same requestInfo_ and moneyInfo_
        /// objects as its source.
        /// </summary>
        public gc_ls_player_item_req(gc_ls_player_item_req from) { MergeFrom(from); }

        private static PelteRa.NET.Wave.TypeInfo gc_ls_player_item_reqTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(149734097u, 1, "tellalix.protocol.gc_ls_player_item_req");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() { return gc_ls_player_item_reqTypeInfo_; }
        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        public PelteRa.NET.Wave.IObjectBase NewInstance() { return new gc_ls_player_item_req(); }
        public PelteRa.NET.Wave.IObjectBase Clone() { return new gc_ls_player_item_req(this); }
        public void Clear()
        {
          requestInfo_.Clear();
          moneyInfo_.Clear();
        }

        public bool Initialized() 
        {
          return true;
        }
        /// <summary>
        /// The result is the sum of the sizes Internal.Size reports for each field, so a new field
        /// needs a term here as well as in Serialize and Deserialize.
        /// </summary>
        public int Size()
        {
            int byteSize = 0;
            byteSize += PelteRa.NET.Wave.Internal.Size(requestInfo_);
            byteSize += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
            return byteSize;
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException when given another message type; a null
        /// passes the cast and then fails inside MergeFrom.
        /// </summary>
        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from) { CopyFrom((gc_ls_player_item_req)(from)); }
        public void CopyFrom(gc_ls_player_item_req from)
        {
            if (object.ReferenceEquals(from, this)) return;
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from) { MergeFrom((gc_ls_player_item_req)(from)); }
        public void MergeFrom(gc_ls_player_item_req from)
        {
            if (object.ReferenceEquals(from, this)) return;

            SetRequestInfo(from.GetRequestInfo());
            SetMoneyInfo(from.GetMoneyInfo());
        }

        /// <summary>
        /// Nested objects are written in field order through a BinaryWriter wrapped around the
        /// caller's stream, and the call returns false at the first failing field.
        /// </summary>
        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, requestInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, moneyInfo_))
                return false;
            return true;

        }
        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, requestInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, moneyInfo_))
                return false;
            return true;

        }

        /// <summary>
        /// The getters return the live nested objects, so a change made through them changes this
        /// message directly.
        /// </summary>
        public player_request_info GetRequestInfo() { return requestInfo_; }
        public void SetRequestInfo(player_request_info value) { requestInfo_ = value; }
        public player_money_info GetMoneyInfo() { return moneyInfo_; }
        public void SetMoneyInfo(player_money_info value) { moneyInfo_ = value; }
    }
}
