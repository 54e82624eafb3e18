/*
 * Two message types pair a request with an answer and turn each to and from a byte stream. The
 * request holds request info and money info. The answer holds a short result code plus answer,
 * money, car table, card table and item data. In every class, Serialize writes the fields in
 * declaration order through a BinaryWriter, Deserialize reads them back in that same order, and
 * Size adds up the per-field sizes in that order too. CopyFrom clears the target and then runs
 * MergeFrom, which replaces each field through its setter; the copy constructor behind Clone calls
 * MergeFrom directly.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
	//	(gs) player messagebox read
	public class gc_ls_player_message_box_all_read_req : IObjectBase
	{
		/// <summary>
		/// One TypeInfo per class, built once by a static initializer; its name string carries its
		/// own namespace, which is separate from the C# namespace declared above.
		/// </summary>
		private static TypeInfo gc_ls_player_message_box_all_read_reqTypeInfo_ = new TypeInfo(159660113U, 1, "revol.protocol.gc_ls_player_message_box_all_read_req");

		/// <summary>
		/// Starts as a fresh object, so a new message can be serialized without any setter being
		/// called first.
		/// </summary>
		private player_request_info requestInfo_ = new player_request_info();

		private player_money_info moneyInfo_ = new player_money_info();

		// TypeInfo
		// StaticTypeInfo
		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_message_box_all_read_reqTypeInfo_;
		}

		// RuntimeTypeInfo
		public TypeInfo RuntimeTypeInfo()
		{
			// Returns the class-wide TypeInfo, so every instance reports the same identity as the
			// static accessor.
			return StaticTypeInfo();
		}

		// reflection
		// NewInstance
		public IObjectBase NewInstance()
		{
			// Yields an empty message of this type with default field objects, for callers that
			// only hold an IObjectBase.
			return new gc_ls_player_message_box_all_read_req();
		}

		// Clone
		public IObjectBase Clone()
		{
			// Goes through the copy constructor, which runs MergeFrom on a freshly built instance.
			return new gc_ls_player_message_box_all_read_req(this);
		}

		// constructor
		public gc_ls_player_message_box_all_read_req()
		{
		}

		// copy constructor
		public gc_ls_player_message_box_all_read_req(gc_ls_player_message_box_all_read_req from)
		{
			// No Clear is needed before MergeFrom here, because the fields were just built and
			// MergeFrom replaces every one of them.
			MergeFrom(from);
		}

		// methods
		// Clear
		public void Clear()
		{
			// Clears the held field objects in place rather than swapping in new ones.
			requestInfo_.Clear();
			moneyInfo_.Clear();
		}

		// Initialized
		public bool Initialized()
		{
			// No field is checked, so any instance counts as ready.
			return true;
		}

		// Size
		public int Size()
		{
			int n = 0;
			// Parts are summed in wire order; for example, if the request info sized to 10 and the
			// money info to 8, n would end at 18.
			n += Internal.Size(requestInfo_);
			n += Internal.Size(moneyInfo_);
			return n;
		}

		// CopyFrom
		public void CopyFrom(IObjectBase from)
		{
			// The cast throws InvalidCastException when from is another message type; a null from
			// passes the cast and then fails once its getters are called in MergeFrom.
			CopyFrom((gc_ls_player_message_box_all_read_req)from);
		}

		// CopyFrom
		public void CopyFrom(gc_ls_player_message_box_all_read_req from)
		{
			// Without this check, Clear would empty the source itself, and MergeFrom would then
			// copy the emptied fields back.
			if (from == this)
				return;
			Clear();
			MergeFrom(from);
		}

		// MergeFrom
		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_message_box_all_read_req)from);
		}

		// MergeFrom
		public void MergeFrom(gc_ls_player_message_box_all_read_req from)
		{
			// Merging into itself does nothing; otherwise each field of from replaces the matching
			// field here, so nothing held before survives a merge.
			if (from == this)
				return;
			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
		}

		// Serialize
		public bool Serialize(Stream stream)
		{
			// The writer is never disposed here, so this method leaves the caller's stream open.
			var writer = new BinaryWriter(stream);
			// Stops at the first field that fails to write and returns false; bytes already
			// written for earlier fields stay in the stream.
			if (!Internal.Serialize(writer, requestInfo_))
				return false;
			if (!Internal.Serialize(writer, moneyInfo_))
				return false;
			return true;
		}

		// Deserialize
		public bool Deserialize(Stream stream)
		{
			// Fields must be read in the order Serialize wrote them; reordering either method
			// alone breaks the round trip.
			var reader = new BinaryReader(stream);
			// Fills the existing field object in place; on a false return, fields read before the
			// failure keep their new values.
			if (!Internal.Deserialize(reader, requestInfo_))
				return false;
			if (!Internal.Deserialize(reader, moneyInfo_))
				return false;
			return true;
		}

		// getter/setter
		public player_request_info GetRequestInfo()
		{
			return requestInfo_;
		}

		public void SetRequestInfo(player_request_info value)
		{
			// Stores the given value as is, with no null check; Size and Serialize later use it
			// directly.
			requestInfo_ = value;
		}

		public player_money_info GetMoneyInfo()
		{
			return moneyInfo_;
		}

		public void SetMoneyInfo(player_money_info value)
		{
			moneyInfo_ = value;
		}
	};

	//	(ls) player messagebox read
	public class gc_ls_player_message_box_all_read_ans : IObjectBase
	{
		/// <summary>
		/// The answer's own identity, separate from the request's TypeInfo above.
		/// </summary>
		private static TypeInfo gc_ls_player_message_box_all_read_ansTypeInfo_ = new TypeInfo(159647939U, 1, "revol.protocol.gc_ls_player_message_box_all_read_ans");

		/// <summary>
		/// Short result code, written first on the wire and reset to 0 by Clear.
		/// </summary>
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
			return gc_ls_player_message_box_all_read_ansTypeInfo_;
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
			return new gc_ls_player_message_box_all_read_ans();
		}

		// Clone
		public IObjectBase Clone()
		{
			return new gc_ls_player_message_box_all_read_ans(this);
		}

		// constructor
		public gc_ls_player_message_box_all_read_ans()
		{
		}

		// copy constructor
		public gc_ls_player_message_box_all_read_ans(gc_ls_player_message_box_all_read_ans from)
		{
			MergeFrom(from);
		}

		// methods
		// Clear
		public void Clear()
		{
			// result_ is a plain value, so it is zeroed, while the five object fields are cleared
			// in place.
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
			// Uses the same summing rule as the request, with result_ counted first to match the
			// write order.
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
			CopyFrom((gc_ls_player_message_box_all_read_ans)from);
		}

		// CopyFrom
		public void CopyFrom(gc_ls_player_message_box_all_read_ans from)
		{
			// Same self-copy guard as the request: Clear would otherwise wipe the source before
			// MergeFrom reads it.
			if (from == this)
				return;
			Clear();
			MergeFrom(from);
		}

		// MergeFrom
		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_message_box_all_read_ans)from);
		}

		// MergeFrom
		public void MergeFrom(gc_ls_player_message_box_all_read_ans from)
		{
			if (from == this)
				return;
			// Fields are replaced one by one in declaration order.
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
			// result_ goes out first; Deserialize reads it back through an out parameter, while
			// the nested fields are filled in place.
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
			// A failure at any step returns false and leaves the fields read before it already
			// overwritten, result_ included.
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
			return true;
		}

		// getter/setter
		public short GetResult()
		{
			return result_;
		}

		public void SetResult(short value)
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
