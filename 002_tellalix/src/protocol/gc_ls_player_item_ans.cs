/*
 * Holds an answer message made of a short result code, a player_answer_info and a
 * game_shop_item_table_info, and moves it to and from a stream with the PelteRa.NET.Wave Internal
 * helpers. Serialize and Deserialize handle the three fields in the same fixed order, and that
 * order is the wire format. MergeFrom copies result_ by value but takes the two nested objects by
 * reference. CopyFrom and Clone both build on MergeFrom.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_item_ans : PelteRa.NET.Wave.IObjectBase
    {
        /// <summary>
        /// This is a value-type field: Clear sets it to 0, and Deserialize fills it through an out
        /// argument. The object fields, by contrast, are filled in place.
        /// </summary>
        private short result_;
        private player_answer_info answerInfo_ = new player_answer_info();
        private game_shop_item_table_info itemTableInfo_ = new game_shop_item_table_info();

        // constructor
        public gc_ls_player_item_ans() {}
        /// <summary>
        /// Because this runs MergeFrom, a Clone owns its own result_ but shares answerInfo_ and
        /// itemTableInfo_ with the source.
        /// </summary>
        public gc_ls_player_item_ans(gc_ls_player_item_ans from) { MergeFrom(from); }

        private static PelteRa.NET.Wave.TypeInfo gc_ls_player_item_ansTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(149749315u, 1, "tellalix.protocol.gc_ls_player_item_ans");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() { return gc_ls_player_item_ansTypeInfo_; }
        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        public PelteRa.NET.Wave.IObjectBase NewInstance() { return new gc_ls_player_item_ans(); }
        public PelteRa.NET.Wave.IObjectBase Clone() { return new gc_ls_player_item_ans(this); }
        public void Clear()
        {
          result_ = 0;
          answerInfo_.Clear();
          itemTableInfo_.Clear();
        }

        /// <summary>
        /// Always returns true: no field is checked for being set.
        /// </summary>
        public bool Initialized() 
        {
          return true;
        }
        public int Size()
        {
            int byteSize = 0;
            // Each serialized field adds one term here; the short result code is sized by the same
            // Internal.Size call as the nested objects.
            byteSize += PelteRa.NET.Wave.Internal.Size(result_);
            byteSize += PelteRa.NET.Wave.Internal.Size(answerInfo_);
            byteSize += PelteRa.NET.Wave.Internal.Size(itemTableInfo_);
            return byteSize;
        }

        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from) { CopyFrom((gc_ls_player_item_ans)(from)); }
        public void CopyFrom(gc_ls_player_item_ans from)
        {
            // This guard keeps a self-copy from clearing the data before it is read back.
            if (object.ReferenceEquals(from, this)) return;
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from) { MergeFrom((gc_ls_player_item_ans)(from)); }
        public void MergeFrom(gc_ls_player_item_ans from)
        {
            if (object.ReferenceEquals(from, this)) return;

            SetResult(from.GetResult());
            SetAnswerInfo(from.GetAnswerInfo());
            SetItemTableInfo(from.GetItemTableInfo());
        }

        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            // The result code goes first, then the answer info, then the item table. Deserialize
            // reads them in this same order.
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, result_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, answerInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, itemTableInfo_))
                return false;
            return true;

        }
        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            // If reading the result fails, the call returns false before any nested object is
            // touched. A later failure leaves the earlier fields already overwritten.
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out result_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, answerInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, itemTableInfo_))
                return false;
            return true;

        }

        public short GetResult() { return result_; }
        public void SetResult(short value) { result_ = value; }
        public player_answer_info GetAnswerInfo() { return answerInfo_; }
        public void SetAnswerInfo(player_answer_info value) { answerInfo_ = value; }
        /// <summary>
        /// The setter stores the given reference itself, so the caller and this message share one
        /// table object.
        /// </summary>
        public game_shop_item_table_info GetItemTableInfo() { return itemTableInfo_; }
        public void SetItemTableInfo(game_shop_item_table_info value) { itemTableInfo_ = value; }
    }
}
