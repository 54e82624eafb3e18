/*
 * A single answer message holds a result code followed by answer, money, car table, card table and
 * item data. These fields match the all-read answer class one for one, so both classes write the
 * same field sequence and differ in their TypeInfo. Serialize, Deserialize and Size all walk the
 * fields in that declaration order. CopyFrom clears before MergeFrom replaces each field through
 * its setter.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
	// player messagebox read
	public class gc_ls_player_message_box_read_ans : IObjectBase
	{
		/// <summary>
		/// Built once when the class is first used and returned unchanged by both type info
		/// accessors.
		/// </summary>
		private static TypeInfo gc_ls_player_message_box_read_ansTypeInfo_ = new TypeInfo(3163971U, 1, "revol.protocol.gc_ls_player_message_box_read_ans");

		private short result_;

		private player_answer_info answerInfo_ = new player_answer_info();

		private player_money_info moneyInfo_ = new player_money_info();

		private player_car_table_info carTableInfo_ = new player_car_table_info();

		private player_card_table_info cardTableInfo_ = new player_card_table_info();

		private game_item_info itemTableInfo_ = new game_item_info();

		// TypeInfo
		// StaticTypeInfo
		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_message_box_read_ansTypeInfo_;
		}

		// RuntimeTypeInfo
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		// reflection
		// NewInstance
		public IObjectBase NewInstance()
		{
			return new gc_ls_player_message_box_read_ans();
		}

		// Clone
		public IObjectBase Clone()
		{
			return new gc_ls_player_message_box_read_ans(this);
		}

		// constructor
		public gc_ls_player_message_box_read_ans()
		{
		}

		// copy constructor
		public gc_ls_player_message_box_read_ans(gc_ls_player_message_box_read_ans from)
		{
			// MergeFrom replaces all six fields, so a freshly built instance needs no Clear first.
			MergeFrom(from);
		}

		// methods
		// Clear
		public void Clear()
		{
			result_ = 0;
			answerInfo_.Clear();
			moneyInfo_.Clear();
			carTableInfo_.Clear();
			cardTableInfo_.Clear();
			itemTableInfo_.Clear();
		}

		// Initialized
		public bool Initialized()
		{
			return true;
		}

		// Size
		public int Size()
		{
			int n = 0;
			// Summed in the order the fields are written; for example, if the six parts sized 2,
			// 10, 8, 20, 20 and 30, n would end at 90.
			n += Internal.Size(result_);
			n += Internal.Size(answerInfo_);
			n += Internal.Size(moneyInfo_);
			n += Internal.Size(carTableInfo_);
			n += Internal.Size(cardTableInfo_);
			n += Internal.Size(itemTableInfo_);
			return n;
		}

		// CopyFrom
		public void CopyFrom(IObjectBase from)
		{
			// A message of another type throws InvalidCastException at this cast.
			CopyFrom((gc_ls_player_message_box_read_ans)from);
		}

		// CopyFrom
		public void CopyFrom(gc_ls_player_message_box_read_ans from)
		{
			// Guards against self-copy, where Clear would empty the source before MergeFrom reads
			// it.
			if (from == this)
				return;
			Clear();
			MergeFrom(from);
		}

		// MergeFrom
		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_message_box_read_ans)from);
		}

		// MergeFrom
		public void MergeFrom(gc_ls_player_message_box_read_ans from)
		{
			if (from == this)
				return;
			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			SetCarTableInfo(from.GetCarTableInfo());
			SetCardTableInfo(from.GetCardTableInfo());
			SetItemTableInfo(from.GetItemTableInfo());
		}

		// Serialize
		public bool Serialize(Stream stream)
		{
			var writer = new BinaryWriter(stream);
			// Returns false at the first field that fails to write; bytes already written remain
			// in the stream.
			if (!Internal.Serialize(writer, result_))
				return false;
			if (!Internal.Serialize(writer, answerInfo_))
				return false;
			if (!Internal.Serialize(writer, moneyInfo_))
				return false;
			if (!Internal.Serialize(writer, carTableInfo_))
				return false;
			if (!Internal.Serialize(writer, cardTableInfo_))
				return false;
			if (!Internal.Serialize(writer, itemTableInfo_))
				return false;
			return true;
		}

		// Deserialize
		public bool Deserialize(Stream stream)
		{
			var reader = new BinaryReader(stream);
			// result_ is read through an out parameter; the nested fields below are filled inside
			// their existing objects.
			if (!Internal.Deserialize(reader, out result_))
				return false;
			if (!Internal.Deserialize(reader, answerInfo_))
				return false;
			if (!Internal.Deserialize(reader, moneyInfo_))
				return false;
			if (!Internal.Deserialize(reader, carTableInfo_))
				return false;
			if (!Internal.Deserialize(reader, cardTableInfo_))
				return false;
			if (!Internal.Deserialize(reader, itemTableInfo_))
				return false;
			// Reaching here means all six fields were read in order; an earlier false return
			// leaves the message partly updated.
			return true;
		}

		// getter/setter
		public short GetResult()
		{
			return result_;
		}

		public void SetResult(short value)
		{
			// Stores the value with no range check, so any short is accepted.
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

		public player_money_info GetMoneyInfo()
		{
			return moneyInfo_;
		}

		public void SetMoneyInfo(player_money_info value)
		{
			moneyInfo_ = value;
		}

		public player_car_table_info GetCarTableInfo()
		{
			return carTableInfo_;
		}

		public void SetCarTableInfo(player_car_table_info value)
		{
			carTableInfo_ = value;
		}

		public player_card_table_info GetCardTableInfo()
		{
			return cardTableInfo_;
		}

		public void SetCardTableInfo(player_card_table_info value)
		{
			cardTableInfo_ = value;
		}

		public game_item_info GetItemTableInfo()
		{
			return itemTableInfo_;
		}

		public void SetItemTableInfo(game_item_info value)
		{
			itemTableInfo_ = value;
		}
	};
};
