/*
 * Holds an answer message made of a short result code, a player_answer_info, a player_money_info
 * and a player_card_table_info, and moves it to and from a stream with the PelteRa.NET.Wave
 * Internal helpers. Serialize writes the four fields in declaration order, and Deserialize reads
 * them back in that order into the existing objects. MergeFrom copies the result by value and
 * shares the three nested objects by reference. CopyFrom and Clone both go through MergeFrom.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class gc_ls_player_shop_product_buy_ans : PelteRa.NET.Wave.IObjectBase
    {
        /// <summary>
        /// As a value type, this is zeroed by Clear and read through an out argument in
        /// Deserialize.
        /// </summary>
        private short result_;
        private player_answer_info answerInfo_ = new player_answer_info();
        private player_money_info moneyInfo_ = new player_money_info();
        /// <summary>
        /// The card table, like the other nested fields, is created empty with the message and is
        /// never null unless a setter passes null.
        /// </summary>
        private player_card_table_info cardTableInfo_ = new player_card_table_info();

        // constructor
        public gc_ls_player_shop_product_buy_ans() {}
        /// <summary>
        /// A message built here, and so any Clone, shares the source's answer, money and card table
        /// objects.
        /// </summary>
        public gc_ls_player_shop_product_buy_ans(gc_ls_player_shop_product_buy_ans from) { MergeFrom(from); }

        private static PelteRa.NET.Wave.TypeInfo gc_ls_player_shop_product_buy_ansTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(24720147u, 1, "tellalix.protocol.gc_ls_player_shop_product_buy_ans");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() { return gc_ls_player_shop_product_buy_ansTypeInfo_; }
        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

        public PelteRa.NET.Wave.IObjectBase NewInstance() { return new gc_ls_player_shop_product_buy_ans(); }
        public PelteRa.NET.Wave.IObjectBase Clone() { return new gc_ls_player_shop_product_buy_ans(this); }
        /// <summary>
        /// Each nested object is emptied in place, so a message that shares these objects through
        /// MergeFrom sees them cleared too.
        /// </summary>
        public void Clear()
        {
          result_ = 0;
          answerInfo_.Clear();
          moneyInfo_.Clear();
          cardTableInfo_.Clear();
        }

        public bool Initialized() 
        {
          return true;
        }
        /// <summary>
        /// The sum has one Internal.Size term per field, matching the four writes in Serialize one
        /// for one.
        /// </summary>
        public int Size()
        {
            int byteSize = 0;
            byteSize += PelteRa.NET.Wave.Internal.Size(result_);
            byteSize += PelteRa.NET.Wave.Internal.Size(answerInfo_);
            byteSize += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
            byteSize += PelteRa.NET.Wave.Internal.Size(cardTableInfo_);
            return byteSize;
        }

        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from) { CopyFrom((gc_ls_player_shop_product_buy_ans)(from)); }
        public void CopyFrom(gc_ls_player_shop_product_buy_ans from)
        {
            // Skipping a self-copy avoids clearing the fields that MergeFrom is about to read.
            if (object.ReferenceEquals(from, this)) return;
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from) { MergeFrom((gc_ls_player_shop_product_buy_ans)(from)); }
        public void MergeFrom(gc_ls_player_shop_product_buy_ans from)
        {
            // Assigning the source's objects means this message and the source now hold the same
            // money and card table instances.
            if (object.ReferenceEquals(from, this)) return;

            SetResult(from.GetResult());
            SetAnswerInfo(from.GetAnswerInfo());
            SetMoneyInfo(from.GetMoneyInfo());
            SetCardTableInfo(from.GetCardTableInfo());
        }

        public bool Serialize(System.IO.Stream stream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            // The wire order is result, answer info, money info, then card table; the call returns
            // false at the first field that cannot be written.
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, result_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, answerInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, moneyInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, cardTableInfo_))
                return false;
            return true;

        }
        public bool Deserialize(System.IO.Stream stream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            // The result is read first, through an out argument. Each later field is filled into
            // its existing object, and a failure returns false with the earlier fields already
            // updated.
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out result_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, answerInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, moneyInfo_))
                return false;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, cardTableInfo_))
                return false;
            return true;

        }

        public short GetResult() { return result_; }
        public void SetResult(short value) { result_ = value; }
        public player_answer_info GetAnswerInfo() { return answerInfo_; }
        public void SetAnswerInfo(player_answer_info value) { answerInfo_ = value; }
        public player_money_info GetMoneyInfo() { return moneyInfo_; }
        public void SetMoneyInfo(player_money_info value) { moneyInfo_ = value; }
        /// <summary>
        /// The card table is handed out live, so changes made by the caller go straight into this
        /// message.
        /// </summary>
        public player_card_table_info GetCardTableInfo() { return cardTableInfo_; }
        public void SetCardTableInfo(player_card_table_info value) { cardTableInfo_ = value; }
    }
}
