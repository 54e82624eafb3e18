/*
 * Defines five message classes that each hold a fixed set of fields, write them to a stream in one
 * fixed order and read them back in that same order. Each class exposes the same members: a static
 * type descriptor, factory and clone methods, Clear, a byte count from Size, CopyFrom and
 * MergeFrom, Serialize, Deserialize, and a getter and setter per field. Nested objects are written
 * and read through the Internal helpers. Two classes also carry a short array, which is written as
 * a UInt32 count followed by one entry per element. CopyFrom clears and then merges, and MergeFrom
 * replaces nested objects but appends array elements.
 */
using System;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol {
	/// <summary>
	/// Answer message made of a short result code followed by an answer-info object and a
	/// money-info object, in that order on the wire.
	/// </summary>
	public class gc_ls_player_cup_join_ans : IObjectBase {

		/// <summary>
		/// Starts at 0, and Clear sets it back to 0, so a fresh and a cleared instance serialize
		/// identically.
		/// </summary>
		private short	result_;
		/// <summary>
		/// Nested objects are built when the instance is created, so the getters never return null
		/// unless a setter stored null; Clear empties them in place instead of replacing them.
		/// </summary>
		private player_answer_info	answerInfo_				= new player_answer_info();
		private player_money_info	moneyInfo_				= new player_money_info();

		public gc_ls_player_cup_join_ans() {
		}

		/// <summary>
		/// The new instance starts with default fields, so merging from the source fills it with
		/// the source's values.
		/// </summary>
		public gc_ls_player_cup_join_ans(gc_ls_player_cup_join_ans from) {
			MergeFrom(from);
		}

		/// <summary>
		/// One descriptor is shared by all instances of the class, and RuntimeTypeInfo returns that
		/// same object, so either call yields the same value.
		/// </summary>
		private static TypeInfo	gc_ls_player_cup_join_ansTypeInfo_ = new TypeInfo(207494115, 1, "revol.protocol.gc_ls_player_cup_join_ans");
		public static TypeInfo StaticTypeInfo() { return gc_ls_player_cup_join_ansTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

		/// <summary>
		/// Returns an empty instance of the same concrete type, which lets code holding only an
		/// IObjectBase make a blank message of the right kind.
		/// </summary>
		public IObjectBase NewInstance() {
			return new gc_ls_player_cup_join_ans();
		}

		public IObjectBase Clone() {
			return new gc_ls_player_cup_join_ans(this);
		}

		public void Clear() {
			result_ = (short) 0;
			answerInfo_.Clear();
			moneyInfo_.Clear();
		}

		/// <summary>
		/// There are no required fields to check, so every instance counts as ready to serialize.
		/// </summary>
		public bool Initialized() {
			return true;
		}

		/// <summary>
		/// Adds up the field sizes reported by Internal in the same order Serialize writes them;
		/// adding a field means updating Size, Serialize, Deserialize, Clear and MergeFrom
		/// together.
		/// </summary>
		public int Size() {
			int _Len_ = 0;

			_Len_ += Internal.Size(result_);
			_Len_ += Internal.Size(answerInfo_);
			_Len_ += Internal.Size(moneyInfo_);

			return _Len_;
		}

		public void CopyFrom(IObjectBase from) {
			// The cast throws InvalidCastException for any other message type.
			CopyFrom((gc_ls_player_cup_join_ans) from);
		}

		public void CopyFrom(gc_ls_player_cup_join_ans from) {
			// Without this check, copying onto itself would clear the fields first and then merge
			// from the now empty object, which would lose all data.
			if (from == this) return;
			// Clearing first makes the result equal to the source instead of an append, which
			// matters for classes whose MergeFrom appends array elements.
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from) {
			MergeFrom((gc_ls_player_cup_join_ans) from);
		}

		/// <summary>
		/// Every field is overwritten through its setter with whatever the source's getter returns.
		/// A null argument throws at the first getter call, and CopyFrom has already cleared this
		/// object by that point.
		/// </summary>
		public void MergeFrom(gc_ls_player_cup_join_ans from) {
			if (from == this) return;

			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetMoneyInfo(from.GetMoneyInfo());
		}

		public bool Serialize(Stream stream) {
			// The writer is not disposed, so the caller's stream stays open after the call.
			// Writing stops at the first field that fails, and bytes for the earlier fields remain
			// in the stream.
			BinaryWriter _os_ = new BinaryWriter(stream);

			if (!Internal.Serialize(_os_, result_)) return false;
			if (!Internal.Serialize(_os_, answerInfo_)) return false;
			if (!Internal.Serialize(_os_, moneyInfo_)) return false;

			return true;
		}

		/// <summary>
		/// Fields are read in the exact order Serialize wrote them. If one fails, the fields read
		/// before it keep their new values and the rest keep their old ones, because nothing is
		/// rolled back.
		/// </summary>
		public bool Deserialize(Stream stream) {
			BinaryReader _is_ = new BinaryReader(stream);

			if (!Internal.Deserialize(_is_,out result_)) return false;
			if (!Internal.Deserialize(_is_,answerInfo_)) return false;
			if (!Internal.Deserialize(_is_,moneyInfo_)) return false;

			return true;
		}

		public short GetResult() {
			return result_;
		}

		public void SetResult(short value) {
			result_ = value;
		}

		public player_answer_info GetAnswerInfo() {
			return answerInfo_;
		}

		/// <summary>
		/// Stores the given object as is. Passing null makes later calls to Clear, and likely Size
		/// and Serialize, fail.
		/// </summary>
		public void SetAnswerInfo(player_answer_info value) {
			answerInfo_ = value;
		}

		public player_money_info GetMoneyInfo() {
			return moneyInfo_;
		}

		public void SetMoneyInfo(player_money_info value) {
			moneyInfo_ = value;
		}
	}

	/// <summary>
	/// Request message made of request info, money info and a variable-length list of short item
	/// values.
	/// </summary>
	public class gc_ls_player_cup_race_start_req : IObjectBase {

		private player_request_info	requestInfo_			= new player_request_info();
		private player_money_info	moneyInfo_				= new player_money_info();
		/// <summary>
		/// Starts as an empty array rather than null, so Size, Serialize and MergeFrom can read
		/// Length without a check.
		/// </summary>
		private short[] gameItems_ = new short[0];

		public gc_ls_player_cup_race_start_req() {
		}

		public gc_ls_player_cup_race_start_req(gc_ls_player_cup_race_start_req from) {
			MergeFrom(from);
		}

		private static TypeInfo	gc_ls_player_cup_race_start_reqTypeInfo_ = new TypeInfo(113069377, 1, "revol.protocol.gc_ls_player_cup_race_start_req");
		public static TypeInfo StaticTypeInfo() { return gc_ls_player_cup_race_start_reqTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

		public IObjectBase NewInstance() {
			return new gc_ls_player_cup_race_start_req();
		}

		public IObjectBase Clone() {
			return new gc_ls_player_cup_race_start_req(this);
		}

		public void Clear() {
			requestInfo_.Clear();
			moneyInfo_.Clear();
			// Resizing to zero gives the array a length of 0, so the next Serialize writes a count
			// of 0 and no elements.
			Array.Resize(ref this.gameItems_, 0);
		}

		public bool Initialized() {
			return true;
		}

		public int Size() {
			int _Len_ = 0;

			_Len_ += Internal.Size(requestInfo_);
			_Len_ += Internal.Size(moneyInfo_);
			// 4 covers the UInt32 element count written before the items, and each item counts as
			// 2. For example, 3 items add 4 + 6 = 10 bytes to the nested-object sizes.
			_Len_ += 4;
			_Len_ += 2 * this.gameItems_.Length;

			return _Len_;
		}

		public void CopyFrom(IObjectBase from) {
			CopyFrom((gc_ls_player_cup_race_start_req) from);
		}

		public void CopyFrom(gc_ls_player_cup_race_start_req from) {
			if (from == this) return;
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from) {
			MergeFrom((gc_ls_player_cup_race_start_req) from);
		}

		public void MergeFrom(gc_ls_player_cup_race_start_req from) {
			if (from == this) return;

			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			// Items are appended, not replaced. With [3] here and [5, 7] in the source, the result
			// is [3, 5, 7]. The copy constructor and CopyFrom start from an empty array, so they
			// produce an exact copy.
			int _old_size_ = this.gameItems_.Length;
			Array.Resize(ref this.gameItems_, _old_size_ + from.gameItems_.Length);
			Array.Copy(from.gameItems_, 0, this.gameItems_, _old_size_, from.gameItems_.Length);
		}

		public bool Serialize(Stream stream) {
			BinaryWriter _os_ = new BinaryWriter(stream);

			if (!Internal.Serialize(_os_, requestInfo_)) return false;
			if (!Internal.Serialize(_os_, moneyInfo_)) return false;
			// The count goes out before the elements so that Deserialize knows how many shorts to
			// read.
			UInt32 _Len_ = (UInt32) this.gameItems_.Length;
			if (!Internal.Serialize(_os_, _Len_)) return false;
			for(UInt32 _Index_ = 0; _Index_ < _Len_; ++_Index_) {
				if (!Internal.Serialize(_os_,gameItems_[_Index_])) return false;
			}

			return true;
		}

		public bool Deserialize(Stream stream) {
			BinaryReader _is_ = new BinaryReader(stream);

			if (!Internal.Deserialize(_is_,requestInfo_)) return false;
			if (!Internal.Deserialize(_is_,moneyInfo_)) return false;
			UInt32 _Len_ = 0;
			if (!Internal.Deserialize(_is_, out _Len_)) return false;
			// Counts above Int32.MaxValue are rejected because the array length is an int, and the
			// cast below would otherwise turn negative.
			if (_Len_ > (UInt32) Int32.MaxValue) return false;
			// On seekable streams, this rejects a count that cannot fit in the remaining bytes
			// before allocating, at 2 bytes per item. A count of 10 needs 20 bytes, so 12 bytes
			// remaining returns false. The long cast keeps count * 2 from overflowing.
			// Non-seekable streams skip this check.
			if (stream.CanSeek && (long) _Len_ * 2 > stream.Length - stream.Position) return false;
			// The array is resized to exactly the read count, so old items are dropped rather than
			// appended. A count of 0 leaves it empty.
			Array.Resize(ref this.gameItems_, (int) _Len_);
			for(UInt32 _Index_ = 0; _Index_ < _Len_; ++_Index_) {
				if (!Internal.Deserialize(_is_ , out this.gameItems_[_Index_])) return false;
			}

			return true;
		}

		public player_request_info GetRequestInfo() {
			return requestInfo_;
		}

		public void SetRequestInfo(player_request_info value) {
			requestInfo_ = value;
		}

		public player_money_info GetMoneyInfo() {
			return moneyInfo_;
		}

		public void SetMoneyInfo(player_money_info value) {
			moneyInfo_ = value;
		}

		/// <summary>
		/// Returns the live array, so writing into it changes this message directly.
		/// </summary>
		public short[] GetGameItems() {
			return this.gameItems_;
		}

		public short GetGameItems(int index) {
			return this.gameItems_[index];
		}

		/// <summary>
		/// Only overwrites an existing slot. An index outside 0 to Length - 1 throws, and the array
		/// does not grow; use AddGameItems to grow it.
		/// </summary>
		public void SetGameItems(int index, short value) {
			this.gameItems_[index] = value;
		}

		/// <summary>
		/// Keeps the caller's array itself, so later edits through either reference affect both.
		/// The value must not be null, because Size, Serialize and MergeFrom read its Length.
		/// </summary>
		public void SetGameItems(short[] value) {
			this.gameItems_ = value;
		}

		/// <summary>
		/// Each call allocates a new array one element longer and copies the old items into it. To
		/// add many items, building the array once and passing it to SetGameItems avoids the
		/// repeated copying.
		/// </summary>
		public void AddGameItems(short value) {
			Array.Resize(ref this.gameItems_, this.gameItems_.Length + 1);
			this.gameItems_[this.gameItems_.Length - 1] = value;
		}
	}

	/// <summary>
	/// Answer message for the race start. It has a result code, seven nested objects in declaration
	/// order, and then the same count-prefixed short list as the request.
	/// </summary>
	public class gc_ls_player_cup_race_start_ans : IObjectBase {

		private short	result_;
		private player_answer_info	answerInfo_				= new player_answer_info();
		private player_money_info	moneyInfo_				= new player_money_info();
		private player_car_table_info	carTableInfo_			= new player_car_table_info();
		private player_cup_position_table_info	positionTableInfo_		= new player_cup_position_table_info();
		/// <summary>
		/// Serialize, Deserialize, Clear and MergeFrom all handle this field between the position
		/// table and the ghost table, so the wire order follows the field order here.
		/// </summary>
		private player_cup_class_rank_table_info	rankTable_	= new player_cup_class_rank_table_info();
		private player_ghost_play_table_info	ghostTableInfo_	= new player_ghost_play_table_info();
		private game_car_level_stat_info	carLevelStatInfo_		= new game_car_level_stat_info();
		private short[] gameItems_ = new short[0];

		public gc_ls_player_cup_race_start_ans() {
		}

		public gc_ls_player_cup_race_start_ans(gc_ls_player_cup_race_start_ans from) {
			MergeFrom(from);
		}

		private static TypeInfo	gc_ls_player_cup_race_start_ansTypeInfo_ = new TypeInfo(113079251, 1, "revol.protocol.gc_ls_player_cup_race_start_ans");
		public static TypeInfo StaticTypeInfo() { return gc_ls_player_cup_race_start_ansTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

		public IObjectBase NewInstance() {
			return new gc_ls_player_cup_race_start_ans();
		}

		public IObjectBase Clone() {
			return new gc_ls_player_cup_race_start_ans(this);
		}

		public void Clear() {
			result_ = (short) 0;
			answerInfo_.Clear();
			moneyInfo_.Clear();
			carTableInfo_.Clear();
			positionTableInfo_.Clear();
			rankTable_.Clear();
			ghostTableInfo_.Clear();
			carLevelStatInfo_.Clear();
			Array.Resize(ref this.gameItems_, 0);
		}

		public bool Initialized() {
			return true;
		}

		/// <summary>
		/// The final 4 + 2 * length term is for the counted item list, which Serialize writes after
		/// all eight fixed fields.
		/// </summary>
		public int Size() {
			int _Len_ = 0;

			_Len_ += Internal.Size(result_);
			_Len_ += Internal.Size(answerInfo_);
			_Len_ += Internal.Size(moneyInfo_);
			_Len_ += Internal.Size(carTableInfo_);
			_Len_ += Internal.Size(positionTableInfo_);
			_Len_ += Internal.Size(rankTable_);
			_Len_ += Internal.Size(ghostTableInfo_);
			_Len_ += Internal.Size(carLevelStatInfo_);
			_Len_ += 4;
			_Len_ += 2 * this.gameItems_.Length;

			return _Len_;
		}

		public void CopyFrom(IObjectBase from) {
			CopyFrom((gc_ls_player_cup_race_start_ans) from);
		}

		public void CopyFrom(gc_ls_player_cup_race_start_ans from) {
			if (from == this) return;
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from) {
			MergeFrom((gc_ls_player_cup_race_start_ans) from);
		}

		/// <summary>
		/// Nested objects are replaced by the source's values, while gameItems_ is appended.
		/// Merging twice from the same source replaces the objects but doubles the item list.
		/// </summary>
		public void MergeFrom(gc_ls_player_cup_race_start_ans from) {
			if (from == this) return;

			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			SetCarTableInfo(from.GetCarTableInfo());
			SetPositionTableInfo(from.GetPositionTableInfo());
			SetRankTable(from.GetRankTable());
			SetGhostTableInfo(from.GetGhostTableInfo());
			SetCarLevelStatInfo(from.GetCarLevelStatInfo());
			int _old_size_ = this.gameItems_.Length;
			Array.Resize(ref this.gameItems_, _old_size_ + from.gameItems_.Length);
			Array.Copy(from.gameItems_, 0, this.gameItems_, _old_size_, from.gameItems_.Length);
		}

		public bool Serialize(Stream stream) {
			BinaryWriter _os_ = new BinaryWriter(stream);

			if (!Internal.Serialize(_os_, result_)) return false;
			if (!Internal.Serialize(_os_, answerInfo_)) return false;
			if (!Internal.Serialize(_os_, moneyInfo_)) return false;
			if (!Internal.Serialize(_os_, carTableInfo_)) return false;
			if (!Internal.Serialize(_os_, positionTableInfo_)) return false;
			if (!Internal.Serialize(_os_, rankTable_)) return false;
			if (!Internal.Serialize(_os_, ghostTableInfo_)) return false;
			if (!Internal.Serialize(_os_, carLevelStatInfo_)) return false;
			// The list is written last, after carLevelStatInfo_, and Deserialize reads it from the
			// same position.
			UInt32 _Len_ = (UInt32) this.gameItems_.Length;
			if (!Internal.Serialize(_os_, _Len_)) return false;
			for(UInt32 _Index_ = 0; _Index_ < _Len_; ++_Index_) {
				if (!Internal.Serialize(_os_,gameItems_[_Index_])) return false;
			}

			return true;
		}

		public bool Deserialize(Stream stream) {
			BinaryReader _is_ = new BinaryReader(stream);

			if (!Internal.Deserialize(_is_,out result_)) return false;
			if (!Internal.Deserialize(_is_,answerInfo_)) return false;
			if (!Internal.Deserialize(_is_,moneyInfo_)) return false;
			if (!Internal.Deserialize(_is_,carTableInfo_)) return false;
			if (!Internal.Deserialize(_is_,positionTableInfo_)) return false;
			if (!Internal.Deserialize(_is_,rankTable_)) return false;
			if (!Internal.Deserialize(_is_,ghostTableInfo_)) return false;
			if (!Internal.Deserialize(_is_,carLevelStatInfo_)) return false;
			UInt32 _Len_ = 0;
			if (!Internal.Deserialize(_is_, out _Len_)) return false;
			if (_Len_ > (UInt32) Int32.MaxValue) return false;
			// Same bounds checks as the request: a count too large for an int, or, on seekable
			// streams, larger than half the remaining bytes, makes the call return false before
			// any allocation.
			if (stream.CanSeek && (long) _Len_ * 2 > stream.Length - stream.Position) return false;
			Array.Resize(ref this.gameItems_, (int) _Len_);
			for(UInt32 _Index_ = 0; _Index_ < _Len_; ++_Index_) {
				// A short read here returns false and leaves the array at its new length, with the
				// slots after the failure still zero.
				if (!Internal.Deserialize(_is_ , out this.gameItems_[_Index_])) return false;
			}

			return true;
		}

		public short GetResult() {
			return result_;
		}

		public void SetResult(short value) {
			result_ = value;
		}

		public player_answer_info GetAnswerInfo() {
			return answerInfo_;
		}

		public void SetAnswerInfo(player_answer_info value) {
			answerInfo_ = value;
		}

		public player_money_info GetMoneyInfo() {
			return moneyInfo_;
		}

		public void SetMoneyInfo(player_money_info value) {
			moneyInfo_ = value;
		}

		public player_car_table_info GetCarTableInfo() {
			return carTableInfo_;
		}

		public void SetCarTableInfo(player_car_table_info value) {
			carTableInfo_ = value;
		}

		public player_cup_position_table_info GetPositionTableInfo() {
			return positionTableInfo_;
		}

		public void SetPositionTableInfo(player_cup_position_table_info value) {
			positionTableInfo_ = value;
		}

		public player_cup_class_rank_table_info GetRankTable() {
			return rankTable_;
		}

		public void SetRankTable(player_cup_class_rank_table_info value) {
			rankTable_ = value;
		}

		public player_ghost_play_table_info GetGhostTableInfo() {
			return ghostTableInfo_;
		}

		public void SetGhostTableInfo(player_ghost_play_table_info value) {
			ghostTableInfo_ = value;
		}

		public game_car_level_stat_info GetCarLevelStatInfo() {
			return carLevelStatInfo_;
		}

		public void SetCarLevelStatInfo(game_car_level_stat_info value) {
			carLevelStatInfo_ = value;
		}

		public short[] GetGameItems() {
			return this.gameItems_;
		}

		public short GetGameItems(int index) {
			return this.gameItems_[index];
		}

		public void SetGameItems(int index, short value) {
			this.gameItems_[index] = value;
		}

		public void SetGameItems(short[] value) {
			this.gameItems_ = value;
		}

		/// <summary>
		/// Grows the array by one per call, the same as the request's AddGameItems.
		/// </summary>
		public void AddGameItems(short value) {
			Array.Resize(ref this.gameItems_, this.gameItems_.Length + 1);
			this.gameItems_[this.gameItems_.Length - 1] = value;
		}
	}

	/// <summary>
	/// Request message with no result code and no array: request info, money info and a ghost-play
	/// table, written and read in that order.
	/// </summary>
	public class gc_ls_player_cup_race_finish_req : IObjectBase {

		private player_request_info	requestInfo_			= new player_request_info();
		private player_money_info	moneyInfo_				= new player_money_info();
		private player_ghost_play_table_info	ghostTableInfo_	= new player_ghost_play_table_info();

		public gc_ls_player_cup_race_finish_req() {
		}

		public gc_ls_player_cup_race_finish_req(gc_ls_player_cup_race_finish_req from) {
			MergeFrom(from);
		}

		private static TypeInfo	gc_ls_player_cup_race_finish_reqTypeInfo_ = new TypeInfo(47011441, 1, "revol.protocol.gc_ls_player_cup_race_finish_req");
		public static TypeInfo StaticTypeInfo() { return gc_ls_player_cup_race_finish_reqTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

		public IObjectBase NewInstance() {
			return new gc_ls_player_cup_race_finish_req();
		}

		public IObjectBase Clone() {
			return new gc_ls_player_cup_race_finish_req(this);
		}

		public void Clear() {
			requestInfo_.Clear();
			moneyInfo_.Clear();
			// All three fields are nested objects, so clearing empties them in place and keeps the
			// same instances.
			ghostTableInfo_.Clear();
		}

		public bool Initialized() {
			return true;
		}

		public int Size() {
			int _Len_ = 0;

			_Len_ += Internal.Size(requestInfo_);
			_Len_ += Internal.Size(moneyInfo_);
			_Len_ += Internal.Size(ghostTableInfo_);

			return _Len_;
		}

		public void CopyFrom(IObjectBase from) {
			CopyFrom((gc_ls_player_cup_race_finish_req) from);
		}

		public void CopyFrom(gc_ls_player_cup_race_finish_req from) {
			if (from == this) return;
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from) {
			MergeFrom((gc_ls_player_cup_race_finish_req) from);
		}

		public void MergeFrom(gc_ls_player_cup_race_finish_req from) {
			if (from == this) return;

			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			SetGhostTableInfo(from.GetGhostTableInfo());
		}

		/// <summary>
		/// The writer starts wherever the stream is positioned, so several messages can be written
		/// back to back into one stream.
		/// </summary>
		public bool Serialize(Stream stream) {
			BinaryWriter _os_ = new BinaryWriter(stream);

			if (!Internal.Serialize(_os_, requestInfo_)) return false;
			if (!Internal.Serialize(_os_, moneyInfo_)) return false;
			if (!Internal.Serialize(_os_, ghostTableInfo_)) return false;

			return true;
		}

		/// <summary>
		/// Reads from the stream's current position and leaves it after the last field, which lets
		/// a caller read the next message from the same stream.
		/// </summary>
		public bool Deserialize(Stream stream) {
			BinaryReader _is_ = new BinaryReader(stream);

			if (!Internal.Deserialize(_is_,requestInfo_)) return false;
			if (!Internal.Deserialize(_is_,moneyInfo_)) return false;
			if (!Internal.Deserialize(_is_,ghostTableInfo_)) return false;

			return true;
		}

		public player_request_info GetRequestInfo() {
			return requestInfo_;
		}

		public void SetRequestInfo(player_request_info value) {
			requestInfo_ = value;
		}

		public player_money_info GetMoneyInfo() {
			return moneyInfo_;
		}

		public void SetMoneyInfo(player_money_info value) {
			moneyInfo_ = value;
		}

		public player_ghost_play_table_info GetGhostTableInfo() {
			return ghostTableInfo_;
		}

		public void SetGhostTableInfo(player_ghost_play_table_info value) {
			ghostTableInfo_ = value;
		}
	}

	/// <summary>
	/// Answer message for the race finish: result code, answer info, money info, class rank table
	/// and limited-item info, with no variable-length list.
	/// </summary>
	public class gc_ls_player_cup_race_finish_ans : IObjectBase {

		private short	result_;
		private player_answer_info	answerInfo_				= new player_answer_info();
		private player_money_info	moneyInfo_				= new player_money_info();
		private player_cup_class_rank_table_info	rankTable_	= new player_cup_class_rank_table_info();
		private game_limited_item_info	limitedItemInfo_			= new game_limited_item_info();

		public gc_ls_player_cup_race_finish_ans() {
		}

		public gc_ls_player_cup_race_finish_ans(gc_ls_player_cup_race_finish_ans from) {
			MergeFrom(from);
		}

		private static TypeInfo	gc_ls_player_cup_race_finish_ansTypeInfo_ = new TypeInfo(47016675, 1, "revol.protocol.gc_ls_player_cup_race_finish_ans");
		public static TypeInfo StaticTypeInfo() { return gc_ls_player_cup_race_finish_ansTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

		public IObjectBase NewInstance() {
			return new gc_ls_player_cup_race_finish_ans();
		}

		public IObjectBase Clone() {
			return new gc_ls_player_cup_race_finish_ans(this);
		}

		/// <summary>
		/// Resets the result code to 0 and empties each nested object, the same way the other
		/// answer classes do.
		/// </summary>
		public void Clear() {
			result_ = (short) 0;
			answerInfo_.Clear();
			moneyInfo_.Clear();
			rankTable_.Clear();
			limitedItemInfo_.Clear();
		}

		public bool Initialized() {
			return true;
		}

		public int Size() {
			int _Len_ = 0;

			_Len_ += Internal.Size(result_);
			_Len_ += Internal.Size(answerInfo_);
			_Len_ += Internal.Size(moneyInfo_);
			_Len_ += Internal.Size(rankTable_);
			_Len_ += Internal.Size(limitedItemInfo_);

			return _Len_;
		}

		public void CopyFrom(IObjectBase from) {
			CopyFrom((gc_ls_player_cup_race_finish_ans) from);
		}

		public void CopyFrom(gc_ls_player_cup_race_finish_ans from) {
			if (from == this) return;
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from) {
			MergeFrom((gc_ls_player_cup_race_finish_ans) from);
		}

		/// <summary>
		/// Every field is a single value or object, so merging here fully replaces this message's
		/// contents, and CopyFrom's Clear step has no extra effect beyond that.
		/// </summary>
		public void MergeFrom(gc_ls_player_cup_race_finish_ans from) {
			if (from == this) return;

			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			SetRankTable(from.GetRankTable());
			SetLimitedItemInfo(from.GetLimitedItemInfo());
		}

		public bool Serialize(Stream stream) {
			BinaryWriter _os_ = new BinaryWriter(stream);

			if (!Internal.Serialize(_os_, result_)) return false;
			if (!Internal.Serialize(_os_, answerInfo_)) return false;
			if (!Internal.Serialize(_os_, moneyInfo_)) return false;
			if (!Internal.Serialize(_os_, rankTable_)) return false;
			if (!Internal.Serialize(_os_, limitedItemInfo_)) return false;

			return true;
		}

		/// <summary>
		/// A false return means some fields may already hold new data. Callers that need a
		/// consistent message should discard it or call Clear before reusing it.
		/// </summary>
		public bool Deserialize(Stream stream) {
			BinaryReader _is_ = new BinaryReader(stream);

			if (!Internal.Deserialize(_is_,out result_)) return false;
			if (!Internal.Deserialize(_is_,answerInfo_)) return false;
			if (!Internal.Deserialize(_is_,moneyInfo_)) return false;
			if (!Internal.Deserialize(_is_,rankTable_)) return false;
			if (!Internal.Deserialize(_is_,limitedItemInfo_)) return false;

			return true;
		}

		public short GetResult() {
			return result_;
		}

		public void SetResult(short value) {
			result_ = value;
		}

		public player_answer_info GetAnswerInfo() {
			return answerInfo_;
		}

		public void SetAnswerInfo(player_answer_info value) {
			answerInfo_ = value;
		}

		public player_money_info GetMoneyInfo() {
			return moneyInfo_;
		}

		public void SetMoneyInfo(player_money_info value) {
			moneyInfo_ = value;
		}

		public player_cup_class_rank_table_info GetRankTable() {
			return rankTable_;
		}

		public void SetRankTable(player_cup_class_rank_table_info value) {
			rankTable_ = value;
		}

		public game_limited_item_info GetLimitedItemInfo() {
			return limitedItemInfo_;
		}

		/// <summary>
		/// Stores the object as given, and Serialize later writes whatever that object holds at the
		/// time of the call.
		/// </summary>
		public void SetLimitedItemInfo(game_limited_item_info value) {
			limitedItemInfo_ = value;
		}
	}
}
