/*
 * Defines six message classes in three request/answer pairs. Each request carries player request
 * info and money info, and each answer carries an Int16 result, answer info and data specific to
 * that pair. Every class implements IObjectBase the same way: Serialize writes the fields in
 * declaration order through Internal.Serialize, and Deserialize reads them back in that same
 * order, stopping at the first failure with false. Clone and the copy constructor go through
 * MergeFrom, which takes nested objects by reference, and CopyFrom clears first and then merges.
 * The race-start request also has a count-prefixed Int16 array, and merging appends to that array
 * instead of replacing it.
 */
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
	/// <summary>
	/// gc_ls_player_join_clan_req
	/// </summary>
	public class gc_ls_player_join_clan_req : IObjectBase
	{
		/// <summary>
		/// Created at construction so Clear, Size and Serialize can call into it right away;
		/// SetRequestInfo can later swap in another instance.
		/// </summary>
		private player_request_info requestInfo_ = new player_request_info();
		private player_money_info moneyInfo_ = new player_money_info();

		public gc_ls_player_join_clan_req()
		{
		}
		/// <summary>
		/// Copy constructor behind Clone. Because MergeFrom assigns references, the new message
		/// shares its request and money info objects with from, so a change made through either
		/// message is seen by both.
		/// </summary>
		public gc_ls_player_join_clan_req(gc_ls_player_join_clan_req from)
		{
			MergeFrom(from);
		}

		/// <summary>
		/// One TypeInfo per class, shared by every instance and returned by both StaticTypeInfo and
		/// RuntimeTypeInfo; its arguments are passed through as they stand.
		/// </summary>
		static TypeInfo gc_ls_player_join_clan_reqTypeInfo_ = new TypeInfo(1759105, 1, "revol.protocol.gc_ls_player_join_clan_req");
		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_join_clan_reqTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		/// <summary>
		/// Returns a fresh, empty message of the same type, unlike Clone, which carries the field
		/// values over.
		/// </summary>
		public IObjectBase NewInstance()
		{
			return new gc_ls_player_join_clan_req();
		}

		public IObjectBase Clone()
		{
			return new gc_ls_player_join_clan_req(this);
		}

		/// <summary>
		/// Clears the nested objects in place rather than replacing them, so another message
		/// holding the same references (after Clone or MergeFrom) sees them cleared too.
		/// </summary>
		public void Clear()
		{
			requestInfo_.Clear();
			moneyInfo_.Clear();
		}

		/// <summary>
		/// No field is checked; this always reports true.
		/// </summary>
		public bool Initialized()
		{
			return true;
		}

		/// <summary>
		/// The total is just the sum of the two nested sizes from Internal.Size; nothing else is
		/// counted here.
		/// </summary>
		public int Size()
		{
			int sizeOfAll = 0;
			sizeOfAll += Internal.Size(requestInfo_);
			sizeOfAll += Internal.Size(moneyInfo_);
			return sizeOfAll;
		}

		/// <summary>
		/// The cast throws InvalidCastException when from is a different message type, so callers
		/// must pass a message of this exact class.
		/// </summary>
		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_player_join_clan_req)from);
		}
		/// <summary>
		/// The self check matters. Without it, Clear would wipe this message, which is also the
		/// source, and nothing would be left to copy back.
		/// </summary>
		public void CopyFrom(gc_ls_player_join_clan_req from)
		{
			if (from == this)
			{
				return;
			}

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_join_clan_req)from);
		}

		/// <summary>
		/// For nested fields, merging means pointing at the source's object, not combining the two
		/// objects' contents.
		/// </summary>
		public void MergeFrom(gc_ls_player_join_clan_req from)
		{
			if (from == this)
			{
				return;
			}

			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
		}

		/// <summary>
		/// Writes request info, then money info, and Deserialize must read them in this same order.
		/// On a failure it returns false at once, so the stream may already hold the part written
		/// before it.
		/// </summary>
		public bool Serialize(System.IO.Stream stream)
		{
			System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
			if (!Internal.Serialize(writer, requestInfo_))
			{
				return false;
			}
			if (!Internal.Serialize(writer, moneyInfo_))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads into the existing nested objects rather than new ones, so if the second read
		/// fails, the first object has already been changed.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream)
		{
			System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
			if (!Internal.Deserialize(reader, requestInfo_))
			{
				return false;
			}
			if (!Internal.Deserialize(reader, moneyInfo_))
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
			moneyInfo_ = value;
		}

	}

	/// <summary>
	/// gc_ls_player_join_clan_ans
	/// </summary>
	public class gc_ls_player_join_clan_ans : IObjectBase
	{
		/// <summary>
		/// Int16 status of the answer; Clear resets it to 0, and it goes on the wire before
		/// answerInfo_.
		/// </summary>
		private System.Int16 result_;
		private player_answer_info answerInfo_ = new player_answer_info();

		public gc_ls_player_join_clan_ans()
		{
		}
		public gc_ls_player_join_clan_ans(gc_ls_player_join_clan_ans from)
		{
			MergeFrom(from);
		}

		static TypeInfo gc_ls_player_join_clan_ansTypeInfo_ = new TypeInfo(1763603, 1, "revol.protocol.gc_ls_player_join_clan_ans");
		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_join_clan_ansTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new gc_ls_player_join_clan_ans();
		}

		/// <summary>
		/// The clone gets its own copy of result_, since it is a value, but shares answerInfo_ with
		/// this message through the copy constructor's MergeFrom.
		/// </summary>
		public IObjectBase Clone()
		{
			return new gc_ls_player_join_clan_ans(this);
		}

		public void Clear()
		{
			result_ = 0;
			answerInfo_.Clear();
		}

		public bool Initialized()
		{
			return true;
		}

		/// <summary>
		/// Adds Internal.Size of the Int16 result to that of the answer info, in wire order.
		/// </summary>
		public int Size()
		{
			int sizeOfAll = 0;
			sizeOfAll += Internal.Size(result_);
			sizeOfAll += Internal.Size(answerInfo_);
			return sizeOfAll;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_player_join_clan_ans)from);
		}
		public void CopyFrom(gc_ls_player_join_clan_ans from)
		{
			if (from == this)
			{
				return;
			}

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_join_clan_ans)from);
		}

		public void MergeFrom(gc_ls_player_join_clan_ans from)
		{
			if (from == this)
			{
				return;
			}

			// result_ is copied by value while answerInfo_ is taken by reference from the source.
			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
		}

		public bool Serialize(System.IO.Stream stream)
		{
			System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
			if (!Internal.Serialize(writer, result_))
			{
				return false;
			}
			if (!Internal.Serialize(writer, answerInfo_))
			{
				return false;
			}
			return true;
		}

		public bool Deserialize(System.IO.Stream stream)
		{
			System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
			// result_ is passed as an out argument, while nested objects are filled in place.
			if (!Internal.Deserialize(reader, out result_))
			{
				return false;
			}
			if (!Internal.Deserialize(reader, answerInfo_))
			{
				return false;
			}
			return true;
		}

		public System.Int16 GetResult()
		{
			return result_;
		}

		public void SetResult(System.Int16 value)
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

	}

	/// <summary>
	/// gc_ls_player_rent_car_table_req
	/// </summary>
	public class gc_ls_player_rent_car_table_req : IObjectBase
	{
		private player_request_info requestInfo_ = new player_request_info();
		private player_money_info moneyInfo_ = new player_money_info();

		public gc_ls_player_rent_car_table_req()
		{
		}
		public gc_ls_player_rent_car_table_req(gc_ls_player_rent_car_table_req from)
		{
			MergeFrom(from);
		}

		/// <summary>
		/// Same pattern as the other messages: the type data is built once per class and never
		/// changes afterwards.
		/// </summary>
		static TypeInfo gc_ls_player_rent_car_table_reqTypeInfo_ = new TypeInfo(204813121, 1, "revol.protocol.gc_ls_player_rent_car_table_req");
		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_rent_car_table_reqTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new gc_ls_player_rent_car_table_req();
		}

		public IObjectBase Clone()
		{
			return new gc_ls_player_rent_car_table_req(this);
		}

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
			int sizeOfAll = 0;
			sizeOfAll += Internal.Size(requestInfo_);
			sizeOfAll += Internal.Size(moneyInfo_);
			return sizeOfAll;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_player_rent_car_table_req)from);
		}
		public void CopyFrom(gc_ls_player_rent_car_table_req from)
		{
			if (from == this)
			{
				return;
			}

			// Clear first resets the current nested objects in place, and MergeFrom then points
			// both fields at the source's objects.
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_rent_car_table_req)from);
		}

		public void MergeFrom(gc_ls_player_rent_car_table_req from)
		{
			if (from == this)
			{
				return;
			}

			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
		}

		/// <summary>
		/// The wire order is request info, then money info, the same leading fields as every other
		/// request class here.
		/// </summary>
		public bool Serialize(System.IO.Stream stream)
		{
			System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
			if (!Internal.Serialize(writer, requestInfo_))
			{
				return false;
			}
			if (!Internal.Serialize(writer, moneyInfo_))
			{
				return false;
			}
			return true;
		}

		public bool Deserialize(System.IO.Stream stream)
		{
			System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
			if (!Internal.Deserialize(reader, requestInfo_))
			{
				return false;
			}
			if (!Internal.Deserialize(reader, moneyInfo_))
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
			moneyInfo_ = value;
		}

	}

	/// <summary>
	/// gc_ls_player_rent_car_table_ans
	/// </summary>
	public class gc_ls_player_rent_car_table_ans : IObjectBase
	{
		private System.Int16 result_;
		private player_answer_info answerInfo_ = new player_answer_info();
		/// <summary>
		/// Third field of this answer; it is cleared, sized, written and read after answerInfo_.
		/// </summary>
		private player_clan_rent_car_table_info carTableInfo_ = new player_clan_rent_car_table_info();

		public gc_ls_player_rent_car_table_ans()
		{
		}
		public gc_ls_player_rent_car_table_ans(gc_ls_player_rent_car_table_ans from)
		{
			MergeFrom(from);
		}

		static TypeInfo gc_ls_player_rent_car_table_ansTypeInfo_ = new TypeInfo(204803539, 1, "revol.protocol.gc_ls_player_rent_car_table_ans");
		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_rent_car_table_ansTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new gc_ls_player_rent_car_table_ans();
		}

		public IObjectBase Clone()
		{
			return new gc_ls_player_rent_car_table_ans(this);
		}

		public void Clear()
		{
			result_ = 0;
			answerInfo_.Clear();
			carTableInfo_.Clear();
		}

		public bool Initialized()
		{
			return true;
		}

		public int Size()
		{
			// Three parts summed in wire order: the result, the answer info and the car table
			// info.
			int sizeOfAll = 0;
			sizeOfAll += Internal.Size(result_);
			sizeOfAll += Internal.Size(answerInfo_);
			sizeOfAll += Internal.Size(carTableInfo_);
			return sizeOfAll;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_player_rent_car_table_ans)from);
		}
		public void CopyFrom(gc_ls_player_rent_car_table_ans from)
		{
			if (from == this)
			{
				return;
			}

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_rent_car_table_ans)from);
		}

		public void MergeFrom(gc_ls_player_rent_car_table_ans from)
		{
			if (from == this)
			{
				return;
			}

			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			// All three values come from the source; the two nested objects become shared with it.
			SetCarTableInfo(from.GetCarTableInfo());
		}

		public bool Serialize(System.IO.Stream stream)
		{
			System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
			if (!Internal.Serialize(writer, result_))
			{
				return false;
			}
			if (!Internal.Serialize(writer, answerInfo_))
			{
				return false;
			}
			if (!Internal.Serialize(writer, carTableInfo_))
			{
				return false;
			}
			return true;
		}

		public bool Deserialize(System.IO.Stream stream)
		{
			System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
			if (!Internal.Deserialize(reader, out result_))
			{
				return false;
			}
			if (!Internal.Deserialize(reader, answerInfo_))
			{
				return false;
			}
			// Reached only after the result and answer info were read, so returning false here
			// leaves those two already updated.
			if (!Internal.Deserialize(reader, carTableInfo_))
			{
				return false;
			}
			return true;
		}

		public System.Int16 GetResult()
		{
			return result_;
		}

		public void SetResult(System.Int16 value)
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

		public player_clan_rent_car_table_info GetCarTableInfo()
		{
			return carTableInfo_;
		}

		public void SetCarTableInfo(player_clan_rent_car_table_info value)
		{
			carTableInfo_ = value;
		}

	}

	/// <summary>
	/// gc_ls_player_clan_match_record_req
	/// </summary>
	public class gc_ls_player_clan_match_record_req : IObjectBase
	{
		private player_request_info requestInfo_ = new player_request_info();
		private player_money_info moneyInfo_ = new player_money_info();

		public gc_ls_player_clan_match_record_req()
		{
		}
		public gc_ls_player_clan_match_record_req(gc_ls_player_clan_match_record_req from)
		{
			MergeFrom(from);
		}

		static TypeInfo gc_ls_player_clan_match_record_reqTypeInfo_ = new TypeInfo(229655169, 1, "revol.protocol.gc_ls_player_clan_match_record_req");
		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_clan_match_record_reqTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new gc_ls_player_clan_match_record_req();
		}

		public IObjectBase Clone()
		{
			return new gc_ls_player_clan_match_record_req(this);
		}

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
			int sizeOfAll = 0;
			sizeOfAll += Internal.Size(requestInfo_);
			sizeOfAll += Internal.Size(moneyInfo_);
			// Like the other requests, the size is only the sum of the two nested parts.
			return sizeOfAll;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_player_clan_match_record_req)from);
		}
		public void CopyFrom(gc_ls_player_clan_match_record_req from)
		{
			if (from == this)
			{
				return;
			}

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_clan_match_record_req)from);
		}

		public void MergeFrom(gc_ls_player_clan_match_record_req from)
		{
			if (from == this)
			{
				return;
			}

			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
		}

		/// <summary>
		/// The field order must stay in step with Deserialize below.
		/// </summary>
		public bool Serialize(System.IO.Stream stream)
		{
			System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
			if (!Internal.Serialize(writer, requestInfo_))
			{
				return false;
			}
			if (!Internal.Serialize(writer, moneyInfo_))
			{
				return false;
			}
			return true;
		}

		public bool Deserialize(System.IO.Stream stream)
		{
			System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
			if (!Internal.Deserialize(reader, requestInfo_))
			{
				return false;
			}
			if (!Internal.Deserialize(reader, moneyInfo_))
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
			moneyInfo_ = value;
		}

	}

	/// <summary>
	/// gc_ls_player_clan_match_record_ans
	/// </summary>
	public class gc_ls_player_clan_match_record_ans : IObjectBase
	{
		private System.Int16 result_;
		private player_answer_info answerInfo_ = new player_answer_info();
		private clan_match_record_list_info recordList_ = new clan_match_record_list_info();
		/// <summary>
		/// Last field on the wire: Serialize writes it after recordList_, and Deserialize reads it
		/// last.
		/// </summary>
		private game_clan_match_race_info raceInfo_ = new game_clan_match_race_info();

		public gc_ls_player_clan_match_record_ans()
		{
		}
		public gc_ls_player_clan_match_record_ans(gc_ls_player_clan_match_record_ans from)
		{
			MergeFrom(from);
		}

		static TypeInfo gc_ls_player_clan_match_record_ansTypeInfo_ = new TypeInfo(229670419, 1, "revol.protocol.gc_ls_player_clan_match_record_ans");
		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_clan_match_record_ansTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new gc_ls_player_clan_match_record_ans();
		}

		public IObjectBase Clone()
		{
			return new gc_ls_player_clan_match_record_ans(this);
		}

		/// <summary>
		/// Resets all four fields; the three nested objects are cleared in place, not replaced.
		/// </summary>
		public void Clear()
		{
			result_ = 0;
			answerInfo_.Clear();
			recordList_.Clear();
			raceInfo_.Clear();
		}

		public bool Initialized()
		{
			return true;
		}

		/// <summary>
		/// Four parts summed in the order Serialize writes them.
		/// </summary>
		public int Size()
		{
			int sizeOfAll = 0;
			sizeOfAll += Internal.Size(result_);
			sizeOfAll += Internal.Size(answerInfo_);
			sizeOfAll += Internal.Size(recordList_);
			sizeOfAll += Internal.Size(raceInfo_);
			return sizeOfAll;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_player_clan_match_record_ans)from);
		}
		public void CopyFrom(gc_ls_player_clan_match_record_ans from)
		{
			if (from == this)
			{
				return;
			}

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_clan_match_record_ans)from);
		}

		public void MergeFrom(gc_ls_player_clan_match_record_ans from)
		{
			if (from == this)
			{
				return;
			}

			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetRecordList(from.GetRecordList());
			// Every nested field is taken by reference, so the record list and race info end up
			// shared with the source.
			SetRaceInfo(from.GetRaceInfo());
		}

		public bool Serialize(System.IO.Stream stream)
		{
			System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
			if (!Internal.Serialize(writer, result_))
			{
				return false;
			}
			if (!Internal.Serialize(writer, answerInfo_))
			{
				return false;
			}
			if (!Internal.Serialize(writer, recordList_))
			{
				return false;
			}
			if (!Internal.Serialize(writer, raceInfo_))
			{
				return false;
			}
			return true;
		}

		public bool Deserialize(System.IO.Stream stream)
		{
			System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
			if (!Internal.Deserialize(reader, out result_))
			{
				return false;
			}
			if (!Internal.Deserialize(reader, answerInfo_))
			{
				return false;
			}
			if (!Internal.Deserialize(reader, recordList_))
			{
				return false;
			}
			// A false here comes after the result, answer info and record list were already read
			// into this message.
			if (!Internal.Deserialize(reader, raceInfo_))
			{
				return false;
			}
			return true;
		}

		public System.Int16 GetResult()
		{
			return result_;
		}

		public void SetResult(System.Int16 value)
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

		public clan_match_record_list_info GetRecordList()
		{
			return recordList_;
		}

		public void SetRecordList(clan_match_record_list_info value)
		{
			recordList_ = value;
		}

		public game_clan_match_race_info GetRaceInfo()
		{
			return raceInfo_;
		}

		public void SetRaceInfo(game_clan_match_race_info value)
		{
			raceInfo_ = value;
		}

	}

	/// <summary>
	/// gc_ls_player_clan_match_record_race_start_req
	/// </summary>
	public class gc_ls_player_clan_match_record_race_start_req : IObjectBase
	{
		private player_request_info requestInfo_ = new player_request_info();
		private player_money_info moneyInfo_ = new player_money_info();
		/// <summary>
		/// Starts as an empty array rather than null; Clear resizes it to 0, and Deserialize
		/// replaces it with a newly built array.
		/// </summary>
		private System.Int16[] gameItems_ = new System.Int16[0];

		public gc_ls_player_clan_match_record_race_start_req()
		{
		}
		public gc_ls_player_clan_match_record_race_start_req(gc_ls_player_clan_match_record_race_start_req from)
		{
			MergeFrom(from);
		}

		static TypeInfo gc_ls_player_clan_match_record_race_start_reqTypeInfo_ = new TypeInfo(198968897, 1, "revol.protocol.gc_ls_player_clan_match_record_race_start_req");
		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_clan_match_record_race_start_reqTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new gc_ls_player_clan_match_record_race_start_req();
		}

		public IObjectBase Clone()
		{
			return new gc_ls_player_clan_match_record_race_start_req(this);
		}

		public void Clear()
		{
			requestInfo_.Clear();
			moneyInfo_.Clear();
			// Array.Resize to 0 swaps in a new empty array, so an array obtained earlier from
			// GetGameItems keeps its old contents.
			System.Array.Resize(ref gameItems_, 0);
		}

		public bool Initialized()
		{
			return true;
		}

		public int Size()
		{
			int sizeOfAll = 0;
			sizeOfAll += Internal.Size(requestInfo_);
			sizeOfAll += Internal.Size(moneyInfo_);
			// 4 bytes count the UInt32 item count that Serialize writes first, then 2 bytes per
			// Int16 item; for 3 items that adds 4 + 6 = 10 to the nested sizes.
			sizeOfAll += 4;
			sizeOfAll += 2 * gameItems_.Length;
			return sizeOfAll;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_player_clan_match_record_race_start_req)from);
		}
		public void CopyFrom(gc_ls_player_clan_match_record_race_start_req from)
		{
			if (from == this)
			{
				return;
			}

			// Clear empties gameItems_ first; without it, MergeFrom's append would leave the old
			// items ahead of the source's.
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_clan_match_record_race_start_req)from);
		}

		public void MergeFrom(gc_ls_player_clan_match_record_race_start_req from)
		{
			if (from == this)
			{
				return;
			}

			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			// Unlike the nested fields, items are appended. With 2 items here and 3 in from, ii is
			// 2, the array grows to 5, and the source items land at indexes 2 to 4.
			System.Int32 ii = gameItems_.Length;
			System.Array.Resize(ref gameItems_, ii + from.gameItems_.Length);
			System.Array.Copy(from.gameItems_, 0, gameItems_, ii, from.gameItems_.Length);
		}

		public bool Serialize(System.IO.Stream stream)
		{
			System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
			if (!Internal.Serialize(writer, requestInfo_))
			{
				return false;
			}
			if (!Internal.Serialize(writer, moneyInfo_))
			{
				return false;
			}
			// The count goes on the wire as a UInt32 ahead of the items, matching the 4 bytes
			// counted in Size.
			System.UInt32 size = (System.UInt32)gameItems_.Length;
			if (!Internal.Serialize(writer, size))
			{
				return false;
			}
			for (System.UInt32 ii = 0; ii < size; ++ii)
			{
				if (!Internal.Serialize(writer, gameItems_[ii]))
				{
					return false;
				}
			}
			return true;
		}

		public bool Deserialize(System.IO.Stream stream)
		{
			System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
			if (!Internal.Deserialize(reader, requestInfo_))
			{
				return false;
			}
			if (!Internal.Deserialize(reader, moneyInfo_))
			{
				return false;
			}
			System.UInt32 size = 0;
			if (!Internal.Deserialize(reader, out size))
			{
				return false;
			}
			// Rejects counts above Int32.MaxValue, which a .NET array length cannot exceed.
			if (size > (System.UInt32)System.Int32.MaxValue)
			{
				return false;
			}
			// On a seekable stream each item needs 2 bytes, so the count is checked against the
			// bytes left before any item is read. A count of 10 needs 20 bytes, and with 12
			// remaining this returns false; Max with 0 keeps a position past the end from giving a
			// negative remainder. Non-seekable streams skip this check and stop at the first
			// failed item read.
			if (stream.CanSeek && (System.UInt64)size * 2 > (System.UInt64)System.Math.Max(0L, stream.Length - stream.Position))
			{
				return false;
			}
			// Items go into a temporary list, and gameItems_ is replaced only after every read
			// succeeds, so a failure partway through leaves the previous array in place.
			System.Collections.Generic.List<System.Int16> items = new System.Collections.Generic.List<System.Int16>();
			for (System.UInt32 ii = 0; ii < size; ++ii)
			{
				System.Int16 item;
				if (!Internal.Deserialize(reader, out item))
				{
					return false;
				}
				items.Add(item);
			}
			gameItems_ = items.ToArray();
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
			moneyInfo_ = value;
		}

		public System.Int16[] GetGameItems()
		{
			return gameItems_;
		}

		public System.Int16 GetGameItems(System.Int32 index)
		{
			// An index outside 0 to Length - 1 throws IndexOutOfRangeException.
			return gameItems_[index];
		}

		public void SetGameItems(System.Int32 index, System.Int16 value)
		{
			gameItems_[index] = value;
		}

		public void SetGameItems(System.Int16[] value)
		{
			// Stores the caller's array itself, so later changes the caller makes to it show up in
			// this message and in what it serializes.
			gameItems_ = value;
		}

		public void AddGameItems(System.Int16 value)
		{
			// Each call allocates a new array one element longer and copies every item over;
			// arrays obtained earlier from GetGameItems don't see the new item.
			System.Array.Resize(ref gameItems_, gameItems_.Length + 1);
			gameItems_[gameItems_.Length - 1] = value;
		}

	}


}
