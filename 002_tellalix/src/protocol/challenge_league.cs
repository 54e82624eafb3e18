/*
 * Five message classes, each implementing IObjectBase with the same pattern, turn typed fields
 * into a binary stream and back. Serialize writes the fields in declaration order through a
 * BinaryWriter, Deserialize reads them back in that same order, and Size adds up the same fields,
 * so all three must change together when a field is added or moved. The copy constructor, Clone
 * and CopyFrom all go through MergeFrom, which hands nested objects over by reference. Each class
 * returns one static TypeInfo for both the static and the runtime lookup.
 */
using System;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
	/// <summary>
	/// Answer message built from a short result code, seven nested info objects and a
	/// variable-length array of shorts. It is the only class here with an array field, so it is the
	/// only one whose Size, MergeFrom and Deserialize do more than pass each field through.
	/// </summary>
	public class gc_ls_player_league_race_start_ans : IObjectBase
	{
	private short result_;
	private player_answer_info answerInfo_ = new player_answer_info();
	private player_money_info moneyInfo_ = new player_money_info();
	private player_car_table_info carTableInfo_ = new player_car_table_info();
	private player_league_position_table_info positionTableInfo_ = new player_league_position_table_info();
	private player_league_race_rank_table_info raceRankTableInfo_ = new player_league_race_rank_table_info();
	private player_ghost_play_table_info ghostTableInfo_ = new player_ghost_play_table_info();
	private game_car_level_stat_info carLevelStatInfo_ = new game_car_level_stat_info();
	/// <summary>
	/// Starts as an empty array rather than null, so Size, Serialize and MergeFrom can read Length
	/// before anything has been set.
	/// </summary>
	private short[] gameItems_ = new short[0];

		// Default Constructor
		public gc_ls_player_league_race_start_ans() {}

		// Copy Constructor
		public gc_ls_player_league_race_start_ans(gc_ls_player_league_race_start_ans from) 
		{
			// The new instance starts with fresh, empty fields, so MergeFrom's append leaves
			// exactly the source's items in gameItems_. The nested info objects, however, become
			// the same instances the source holds.
			MergeFrom(from);
		}

		// Clone Method
		public IObjectBase Clone()
		{
			// The clone shares its nested info objects with this instance, so a change made
			// through either one shows in both; only result_ and the item array are independent.
			return new gc_ls_player_league_race_start_ans(this);
		}

		// Static TypeInfo Method
		static TypeInfo gc_ls_player_league_race_start_ansTypeInfo_ = 
			new TypeInfo(242624995, 1, "revol.protocol.gc_ls_player_league_race_start_ans");

		/// <summary>
		/// A single static instance is created once per class and returned on every call, so
		/// callers may compare the results by reference.
		/// </summary>
		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_league_race_start_ansTypeInfo_;
		}

		// Runtime TypeInfo Method
		public TypeInfo RuntimeTypeInfo()
		{
		 	return StaticTypeInfo();
		}

		/// <summary>
		/// Gives an empty instance of the same concrete type; this is what a caller holding only an
		/// IObjectBase uses to create a message before filling it with Deserialize.
		/// </summary>
		public IObjectBase NewInstance()
		{
		 	return new gc_ls_player_league_race_start_ans();
		}

		/// <summary>
		/// Nested objects are cleared in place, not replaced. If one of them is shared with another
		/// message through MergeFrom or a setter, that message is emptied too.
		/// </summary>
		public void Clear()
		{
			result_ = 0;
			answerInfo_.Clear();
			moneyInfo_.Clear();
			carTableInfo_.Clear();
			positionTableInfo_.Clear();
			raceRankTableInfo_.Clear();
			ghostTableInfo_.Clear();
			carLevelStatInfo_.Clear();
			Array.Resize<short>(ref gameItems_, 0);
		}

		/// <summary>
		/// No field is checked for presence, so this reports true for every instance, including a
		/// cleared one.
		/// </summary>
		public bool Initialized()
		{
			return 
				true;
		}

		/// <summary>
		/// Each term mirrors one write in Serialize, in the same order, so the sum matches the byte
		/// count that Serialize produces.
		/// </summary>
		public int Size()
		{
			int sz 		= 0;
			sz		+= Internal.Size(result_);
			sz		+= Internal.Size(answerInfo_);
			sz		+= Internal.Size(moneyInfo_);
			sz		+= Internal.Size(carTableInfo_);
			sz		+= Internal.Size(positionTableInfo_);
			sz		+= Internal.Size(raceRankTableInfo_);
			sz		+= Internal.Size(ghostTableInfo_);
			sz		+= Internal.Size(carLevelStatInfo_);
			// Accounts for the uint count that Serialize writes before the items.
			sz 		+= sizeof(uint);
			// For example, three items add 4 bytes of count plus 3 × 2 = 6 bytes of data, 10 bytes
			// in all.
			sz		+= sizeof(short) * gameItems_.Length;
		
			return sz;
		}

		public void CopyFrom(IObjectBase from)
		{
		 	// The cast throws InvalidCastException when handed a message of another class.
		 	CopyFrom((gc_ls_player_league_race_start_ans)from);
		}

		public void CopyFrom(gc_ls_player_league_race_start_ans from)
		{
			// Without this guard, Clear would empty this object, which is also the source, before
			// MergeFrom could read from it.
			if(from == this) return;
			this.Clear();
			this.MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_league_race_start_ans)from);
		}

		public void MergeFrom(gc_ls_player_league_race_start_ans from)
		{
			// Merging into itself would otherwise append the array to itself and double every
			// item.
			if(from == this)	return;
			SetResult(from.GetResult());
			// Each setter stores the source's object reference, so from here on both messages
			// point to the same nested instance.
			SetAnswerInfo(from.GetAnswerInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			SetCarTableInfo(from.GetCarTableInfo());
			SetPositionTableInfo(from.GetPositionTableInfo());
			SetRaceRankTableInfo(from.GetRaceRankTableInfo());
			SetGhostTableInfo(from.GetGhostTableInfo());
			SetCarLevelStatInfo(from.GetCarLevelStatInfo());
			// Items are appended, not replaced. With 2 items here and 3 in the source, the array
			// grows to 5, and the source's items land at indexes 2 to 4.
			uint oldSize1=(uint)gameItems_.Length;
			Array.Resize<short>(ref gameItems_, gameItems_.Length + from.gameItems_.Length);
			Array.Copy(from.gameItems_,0,gameItems_,oldSize1,from.gameItems_.Length);

		}	
		
		public bool Serialize(System.IO.Stream stream)
		{
			// The writer is left undisposed; disposing a BinaryWriter would close the caller's
			// stream as well.
			BinaryWriter writer = new BinaryWriter(stream);

			// The first failure returns false at once. Bytes from fields already written remain in
			// the stream, so a false result can leave a partial message behind.
			if(!Internal.Serialize(writer, result_))
				return false;
			if(!Internal.Serialize(writer, answerInfo_))
				return false;
			if(!Internal.Serialize(writer, moneyInfo_))
				return false;
			if(!Internal.Serialize(writer, carTableInfo_))
				return false;
			if(!Internal.Serialize(writer, positionTableInfo_))
				return false;
			if(!Internal.Serialize(writer, raceRankTableInfo_))
				return false;
			if(!Internal.Serialize(writer, ghostTableInfo_))
				return false;
			if(!Internal.Serialize(writer, carLevelStatInfo_))
				return false;
			// The count is written as a uint ahead of the items so that Deserialize knows how many
			// shorts to read.
			uint sizegameItems=(uint)gameItems_.Length;
			if(!Internal.Serialize(writer, sizegameItems))
				return false;
			for(uint i=0; i<sizegameItems; ++i)
			{
				if(!Internal.Serialize(writer, gameItems_[i]))
					return false;
			}

			return true;
		}

		public bool Deserialize(System.IO.Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);

			// Fields are overwritten in place as they are read. A false return partway through
			// leaves this object holding new values up to the failing field and old values after
			// it.
			if(!Internal.Deserialize(reader, out result_))
				return false;
			// Nested objects are filled through the instances already held, so any message sharing
			// them sees the new contents.
			if(!Internal.Deserialize(reader, answerInfo_))
				return false;
			if(!Internal.Deserialize(reader, moneyInfo_))
				return false;
			if(!Internal.Deserialize(reader, carTableInfo_))
				return false;
			if(!Internal.Deserialize(reader, positionTableInfo_))
				return false;
			if(!Internal.Deserialize(reader, raceRankTableInfo_))
				return false;
			if(!Internal.Deserialize(reader, ghostTableInfo_))
				return false;
			if(!Internal.Deserialize(reader, carLevelStatInfo_))
				return false;
			uint sizegameItems=0;
			if(!Internal.Deserialize(reader, out sizegameItems))
				return false;
			// This caps the count at int.MaxValue / 2 = 1073741823, so both the (int) cast below
			// and the byte count stay within int range.
			if(sizegameItems > (uint)(int.MaxValue / sizeof(short)))
				return false;
			// This check applies only to seekable streams. A count of 3 needs 6 bytes, so with 5
			// bytes left the read is refused before anything is allocated. For a non-seekable
			// stream, a short stream is caught only when an item read fails.
			if(stream.CanSeek && (long)sizegameItems * sizeof(short) > stream.Length - stream.Position)
				return false;
			// Resize keeps the old contents up to the new length, but the loop overwrites every
			// kept slot, so earlier items do not survive a successful read.
			Array.Resize<short>(ref gameItems_, (int)sizegameItems);
			for(uint i=0; i<sizegameItems; ++i)
			{
				if(!Internal.Deserialize(reader, out gameItems_[i]))
					return false;
			}

			return true;
		}


		public short GetResult() { return result_; }
		public void SetResult(short value) { result_=value; }
		public player_answer_info GetAnswerInfo() { return answerInfo_; }
		public void SetAnswerInfo(player_answer_info value) { answerInfo_=value; }
		public player_money_info GetMoneyInfo() { return moneyInfo_; }
		public void SetMoneyInfo(player_money_info value) { moneyInfo_=value; }
		public player_car_table_info GetCarTableInfo() { return carTableInfo_; }
		public void SetCarTableInfo(player_car_table_info value) { carTableInfo_=value; }
		public player_league_position_table_info GetPositionTableInfo() { return positionTableInfo_; }
		public void SetPositionTableInfo(player_league_position_table_info value) { positionTableInfo_=value; }
		public player_league_race_rank_table_info GetRaceRankTableInfo() { return raceRankTableInfo_; }
		public void SetRaceRankTableInfo(player_league_race_rank_table_info value) { raceRankTableInfo_=value; }
		public player_ghost_play_table_info GetGhostTableInfo() { return ghostTableInfo_; }
		public void SetGhostTableInfo(player_ghost_play_table_info value) { ghostTableInfo_=value; }
		public game_car_level_stat_info GetCarLevelStatInfo() { return carLevelStatInfo_; }
		public void SetCarLevelStatInfo(game_car_level_stat_info value) { carLevelStatInfo_=value; }
		/// <summary>
		/// Returns the live array, not a copy, so writes into it change the message directly.
		/// </summary>
		public short[] GetGameItems() { return gameItems_; }
		public short GetGameItems(int index) { return gameItems_[index]; }
		/// <summary>
		/// The index must already exist; this call does not grow the array, and an index out of
		/// range throws.
		/// </summary>
		public void SetGameItems(int index, short value) { gameItems_[index] = value; }
		/// <summary>
		/// The array is stored as given. It must not be null, because Size, Serialize, MergeFrom
		/// and AddGameItems all read its Length.
		/// </summary>
		public void SetGameItems(short[] value) { gameItems_=value; }
		/// <summary>
		/// Each call reallocates the array one slot larger and copies the old items. Adding n items
		/// one at a time therefore copies roughly n²/2 elements.
		/// </summary>
		public void AddGameItems(short value)
		{
			Array.Resize<short>(ref gameItems_, gameItems_.Length+1);
			gameItems_[gameItems_.Length-1] = value;
		}
	}

	/// <summary>
	/// Request message made of three nested info objects and no scalar or array field, so its Size,
	/// Serialize and Deserialize simply pass through to those three in order.
	/// </summary>
	public class gc_ls_player_league_race_finish_req : IObjectBase
	{
	private player_request_info requestInfo_ = new player_request_info();
	private player_money_info moneyInfo_ = new player_money_info();
	private player_ghost_play_table_info ghostTableInfo_ = new player_ghost_play_table_info();

		// Default Constructor
		public gc_ls_player_league_race_finish_req() {}

		// Copy Constructor
		public gc_ls_player_league_race_finish_req(gc_ls_player_league_race_finish_req from) 
		{
			// As in the other classes, the new request ends up sharing all three nested objects
			// with the source.
			MergeFrom(from);
		}

		// Clone Method
		public IObjectBase Clone()
		{
			return new gc_ls_player_league_race_finish_req(this);
		}

		// Static TypeInfo Method
		static TypeInfo gc_ls_player_league_race_finish_reqTypeInfo_ = 
			new TypeInfo(240842737, 1, "revol.protocol.gc_ls_player_league_race_finish_req");

		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_league_race_finish_reqTypeInfo_;
		}

		// Runtime TypeInfo Method
		public TypeInfo RuntimeTypeInfo()
		{
		 	return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
		 	return new gc_ls_player_league_race_finish_req();
		}

		/// <summary>
		/// Empties the three nested objects in place; with no result field and no array, nothing
		/// else needs resetting.
		/// </summary>
		public void Clear()
		{
			requestInfo_.Clear();
			moneyInfo_.Clear();
			ghostTableInfo_.Clear();
		}

		public bool Initialized()
		{
			return 
				true;
		}

		/// <summary>
		/// The total is just the nested sizes, because this message has no length prefix or
		/// fixed-size field of its own.
		/// </summary>
		public int Size()
		{
			int sz 		= 0;
			sz		+= Internal.Size(requestInfo_);
			sz		+= Internal.Size(moneyInfo_);
			sz		+= Internal.Size(ghostTableInfo_);
		
			return sz;
		}

		public void CopyFrom(IObjectBase from)
		{
		 	CopyFrom((gc_ls_player_league_race_finish_req)from);
		}

		public void CopyFrom(gc_ls_player_league_race_finish_req from)
		{
			// The guard keeps Clear from wiping the source when a request is copied onto itself.
			if(from == this) return;
			this.Clear();
			this.MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_league_race_finish_req)from);
		}

		public void MergeFrom(gc_ls_player_league_race_finish_req from)
		{
			// Since every field is a reference, a self-merge would do no harm here, but the guard
			// keeps the pattern the same as in the other classes.
			if(from == this)	return;
			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			SetGhostTableInfo(from.GetGhostTableInfo());
		}	
		
		/// <summary>
		/// The write order requestInfo_, moneyInfo_, ghostTableInfo_ must match the read order in
		/// Deserialize.
		/// </summary>
		public bool Serialize(System.IO.Stream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);

			if(!Internal.Serialize(writer, requestInfo_))
				return false;
			if(!Internal.Serialize(writer, moneyInfo_))
				return false;
			if(!Internal.Serialize(writer, ghostTableInfo_))
				return false;

			return true;
		}

		/// <summary>
		/// Reads into the existing nested instances in the same order that Serialize wrote them.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);

			if(!Internal.Deserialize(reader, requestInfo_))
				return false;
			if(!Internal.Deserialize(reader, moneyInfo_))
				return false;
			if(!Internal.Deserialize(reader, ghostTableInfo_))
				return false;

			return true;
		}


		public player_request_info GetRequestInfo() { return requestInfo_; }
		/// <summary>
		/// Replaces the reference. The old object is no longer used by this message but is left
		/// untouched.
		/// </summary>
		public void SetRequestInfo(player_request_info value) { requestInfo_=value; }
		public player_money_info GetMoneyInfo() { return moneyInfo_; }
		public void SetMoneyInfo(player_money_info value) { moneyInfo_=value; }
		public player_ghost_play_table_info GetGhostTableInfo() { return ghostTableInfo_; }
		public void SetGhostTableInfo(player_ghost_play_table_info value) { ghostTableInfo_=value; }
	}

	/// <summary>
	/// Answer message made of a short result code followed by seven nested info objects. It has no
	/// array, so merging amounts to reference assignment only.
	/// </summary>
	public class gc_ls_player_league_race_finish_ans : IObjectBase
	{
	private short result_;
	private player_answer_info answerInfo_ = new player_answer_info();
	private player_level_info levelInfo_ = new player_level_info();
	private player_money_info moneyInfo_ = new player_money_info();
	private player_car_table_info carTableInfo_ = new player_car_table_info();
	private player_league_race_rank_table_info raceRankTableInfo_ = new player_league_race_rank_table_info();
	private player_league_rank_table_info rankTableInfo_ = new player_league_rank_table_info();
	/// <summary>
	/// Comes last in Serialize, Deserialize and Size alike, so any new field must be placed
	/// consistently in all three.
	/// </summary>
	private game_limited_item_info limitedItemInfo_ = new game_limited_item_info();

		// Default Constructor
		public gc_ls_player_league_race_finish_ans() {}

		// Copy Constructor
		public gc_ls_player_league_race_finish_ans(gc_ls_player_league_race_finish_ans from) 
		{
			MergeFrom(from);
		}

		// Clone Method
		public IObjectBase Clone()
		{
			return new gc_ls_player_league_race_finish_ans(this);
		}

		// Static TypeInfo Method
		static TypeInfo gc_ls_player_league_race_finish_ansTypeInfo_ = 
			new TypeInfo(240830819, 1, "revol.protocol.gc_ls_player_league_race_finish_ans");

		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_league_race_finish_ansTypeInfo_;
		}

		// Runtime TypeInfo Method
		public TypeInfo RuntimeTypeInfo()
		{
		 	return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
		 	return new gc_ls_player_league_race_finish_ans();
		}

		/// <summary>
		/// Resets result_ to 0 and clears each nested object in place, which also affects any
		/// message that shares them.
		/// </summary>
		public void Clear()
		{
			result_ = 0;
			answerInfo_.Clear();
			levelInfo_.Clear();
			moneyInfo_.Clear();
			carTableInfo_.Clear();
			raceRankTableInfo_.Clear();
			rankTableInfo_.Clear();
			limitedItemInfo_.Clear();
		}

		public bool Initialized()
		{
			return 
				true;
		}

		/// <summary>
		/// Internal.Size(result_) stands for the short written first by Serialize; the rest are the
		/// nested sizes in write order.
		/// </summary>
		public int Size()
		{
			int sz 		= 0;
			sz		+= Internal.Size(result_);
			sz		+= Internal.Size(answerInfo_);
			sz		+= Internal.Size(levelInfo_);
			sz		+= Internal.Size(moneyInfo_);
			sz		+= Internal.Size(carTableInfo_);
			sz		+= Internal.Size(raceRankTableInfo_);
			sz		+= Internal.Size(rankTableInfo_);
			sz		+= Internal.Size(limitedItemInfo_);
		
			return sz;
		}

		public void CopyFrom(IObjectBase from)
		{
		 	CopyFrom((gc_ls_player_league_race_finish_ans)from);
		}

		public void CopyFrom(gc_ls_player_league_race_finish_ans from)
		{
			if(from == this) return;
			this.Clear();
			this.MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_league_race_finish_ans)from);
		}

		public void MergeFrom(gc_ls_player_league_race_finish_ans from)
		{
			// After the guard, all eight fields are copied: result_ by value and the nested
			// objects by reference.
			if(from == this)	return;
			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetLevelInfo(from.GetLevelInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			SetCarTableInfo(from.GetCarTableInfo());
			SetRaceRankTableInfo(from.GetRaceRankTableInfo());
			SetRankTableInfo(from.GetRankTableInfo());
			SetLimitedItemInfo(from.GetLimitedItemInfo());
		}	
		
		/// <summary>
		/// A false from any nested writer stops the sequence, leaving the fields written so far in
		/// the stream.
		/// </summary>
		public bool Serialize(System.IO.Stream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);

			if(!Internal.Serialize(writer, result_))
				return false;
			if(!Internal.Serialize(writer, answerInfo_))
				return false;
			if(!Internal.Serialize(writer, levelInfo_))
				return false;
			if(!Internal.Serialize(writer, moneyInfo_))
				return false;
			if(!Internal.Serialize(writer, carTableInfo_))
				return false;
			if(!Internal.Serialize(writer, raceRankTableInfo_))
				return false;
			if(!Internal.Serialize(writer, rankTableInfo_))
				return false;
			if(!Internal.Serialize(writer, limitedItemInfo_))
				return false;

			return true;
		}

		/// <summary>
		/// Uses the same field order as Serialize; reading fields out of order would misalign every
		/// field after the first one moved.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);

			// result_ is written through the out parameter, so a failure here can leave it
			// changed.
			if(!Internal.Deserialize(reader, out result_))
				return false;
			if(!Internal.Deserialize(reader, answerInfo_))
				return false;
			if(!Internal.Deserialize(reader, levelInfo_))
				return false;
			if(!Internal.Deserialize(reader, moneyInfo_))
				return false;
			if(!Internal.Deserialize(reader, carTableInfo_))
				return false;
			if(!Internal.Deserialize(reader, raceRankTableInfo_))
				return false;
			if(!Internal.Deserialize(reader, rankTableInfo_))
				return false;
			if(!Internal.Deserialize(reader, limitedItemInfo_))
				return false;

			return true;
		}


		public short GetResult() { return result_; }
		public void SetResult(short value) { result_=value; }
		public player_answer_info GetAnswerInfo() { return answerInfo_; }
		public void SetAnswerInfo(player_answer_info value) { answerInfo_=value; }
		public player_level_info GetLevelInfo() { return levelInfo_; }
		public void SetLevelInfo(player_level_info value) { levelInfo_=value; }
		public player_money_info GetMoneyInfo() { return moneyInfo_; }
		public void SetMoneyInfo(player_money_info value) { moneyInfo_=value; }
		public player_car_table_info GetCarTableInfo() { return carTableInfo_; }
		public void SetCarTableInfo(player_car_table_info value) { carTableInfo_=value; }
		public player_league_race_rank_table_info GetRaceRankTableInfo() { return raceRankTableInfo_; }
		public void SetRaceRankTableInfo(player_league_race_rank_table_info value) { raceRankTableInfo_=value; }
		public player_league_rank_table_info GetRankTableInfo() { return rankTableInfo_; }
		public void SetRankTableInfo(player_league_rank_table_info value) { rankTableInfo_=value; }
		public game_limited_item_info GetLimitedItemInfo() { return limitedItemInfo_; }
		public void SetLimitedItemInfo(game_limited_item_info value) { limitedItemInfo_=value; }
	}

	/// <summary>
	/// Request message made of two nested info objects, with the same copy, size and stream pattern
	/// as the other request.
	/// </summary>
	public class gc_ls_player_league_history_summary_req : IObjectBase
	{
	private player_request_info requestInfo_ = new player_request_info();
	private player_money_info moneyInfo_ = new player_money_info();

		// Default Constructor
		public gc_ls_player_league_history_summary_req() {}

		// Copy Constructor
		public gc_ls_player_league_history_summary_req(gc_ls_player_league_history_summary_req from) 
		{
			// Both nested objects end up shared with the source rather than duplicated.
			MergeFrom(from);
		}

		// Clone Method
		public IObjectBase Clone()
		{
			return new gc_ls_player_league_history_summary_req(this);
		}

		// Static TypeInfo Method
		static TypeInfo gc_ls_player_league_history_summary_reqTypeInfo_ = 
			new TypeInfo(267054337, 1, "revol.protocol.gc_ls_player_league_history_summary_req");

		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_league_history_summary_reqTypeInfo_;
		}

		// Runtime TypeInfo Method
		public TypeInfo RuntimeTypeInfo()
		{
		 	return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
		 	return new gc_ls_player_league_history_summary_req();
		}

		public void Clear()
		{
			requestInfo_.Clear();
			moneyInfo_.Clear();
		}

		public bool Initialized()
		{
			return 
				true;
		}

		/// <summary>
		/// The byte count is the sum of the two nested sizes, matching the two writes in Serialize.
		/// </summary>
		public int Size()
		{
			int sz 		= 0;
			sz		+= Internal.Size(requestInfo_);
			sz		+= Internal.Size(moneyInfo_);
		
			return sz;
		}

		public void CopyFrom(IObjectBase from)
		{
		 	CopyFrom((gc_ls_player_league_history_summary_req)from);
		}

		public void CopyFrom(gc_ls_player_league_history_summary_req from)
		{
			if(from == this) return;
			this.Clear();
			this.MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_league_history_summary_req)from);
		}

		/// <summary>
		/// Both fields are reference assignments, so merging replaces rather than combines this
		/// message's nested objects.
		/// </summary>
		public void MergeFrom(gc_ls_player_league_history_summary_req from)
		{
			if(from == this)	return;
			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
		}	
		
		public bool Serialize(System.IO.Stream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);

			if(!Internal.Serialize(writer, requestInfo_))
				return false;
			if(!Internal.Serialize(writer, moneyInfo_))
				return false;

			return true;
		}

		/// <summary>
		/// Any bytes left in the stream after moneyInfo_ are not read, so the caller's stream
		/// position ends just past this message.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);

			if(!Internal.Deserialize(reader, requestInfo_))
				return false;
			if(!Internal.Deserialize(reader, moneyInfo_))
				return false;

			return true;
		}


		public player_request_info GetRequestInfo() { return requestInfo_; }
		public void SetRequestInfo(player_request_info value) { requestInfo_=value; }
		public player_money_info GetMoneyInfo() { return moneyInfo_; }
		public void SetMoneyInfo(player_money_info value) { moneyInfo_=value; }
	}

	/// <summary>
	/// Answer message made of a short result code, an answer info object and a history summary
	/// table, read and written in that order.
	/// </summary>
	public class gc_ls_player_league_history_summary_ans : IObjectBase
	{
	private short result_;
	private player_answer_info answerInfo_ = new player_answer_info();
	/// <summary>
	/// Like the other nested fields, it is created here so that Deserialize and Clear always have
	/// an instance to work on.
	/// </summary>
	private player_league_history_summary_table_info historySummaryTable_ = new player_league_history_summary_table_info();

		// Default Constructor
		public gc_ls_player_league_history_summary_ans() {}

		// Copy Constructor
		public gc_ls_player_league_history_summary_ans(gc_ls_player_league_history_summary_ans from) 
		{
			MergeFrom(from);
		}

		// Clone Method
		public IObjectBase Clone()
		{
			return new gc_ls_player_league_history_summary_ans(this);
		}

		// Static TypeInfo Method
		static TypeInfo gc_ls_player_league_history_summary_ansTypeInfo_ = 
			new TypeInfo(267047827, 1, "revol.protocol.gc_ls_player_league_history_summary_ans");

		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_league_history_summary_ansTypeInfo_;
		}

		// Runtime TypeInfo Method
		public TypeInfo RuntimeTypeInfo()
		{
		 	return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
		 	return new gc_ls_player_league_history_summary_ans();
		}

		/// <summary>
		/// The table is emptied in place rather than replaced with a new instance.
		/// </summary>
		public void Clear()
		{
			result_ = 0;
			answerInfo_.Clear();
			historySummaryTable_.Clear();
		}

		public bool Initialized()
		{
			return 
				true;
		}

		/// <summary>
		/// Sums the short result plus the two nested objects in the same order that Serialize
		/// writes them.
		/// </summary>
		public int Size()
		{
			int sz 		= 0;
			sz		+= Internal.Size(result_);
			sz		+= Internal.Size(answerInfo_);
			sz		+= Internal.Size(historySummaryTable_);
		
			return sz;
		}

		public void CopyFrom(IObjectBase from)
		{
		 	CopyFrom((gc_ls_player_league_history_summary_ans)from);
		}

		public void CopyFrom(gc_ls_player_league_history_summary_ans from)
		{
			if(from == this) return;
			this.Clear();
			this.MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_league_history_summary_ans)from);
		}

		/// <summary>
		/// The table reference is shared after the merge, so filling or clearing it through either
		/// message affects both.
		/// </summary>
		public void MergeFrom(gc_ls_player_league_history_summary_ans from)
		{
			if(from == this)	return;
			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetHistorySummaryTable(from.GetHistorySummaryTable());
		}	
		
		public bool Serialize(System.IO.Stream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);

			if(!Internal.Serialize(writer, result_))
				return false;
			if(!Internal.Serialize(writer, answerInfo_))
				return false;
			if(!Internal.Serialize(writer, historySummaryTable_))
				return false;

			return true;
		}

		/// <summary>
		/// On failure, result_ and any objects already read keep their new values, and the false
		/// return is the only signal.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);

			if(!Internal.Deserialize(reader, out result_))
				return false;
			if(!Internal.Deserialize(reader, answerInfo_))
				return false;
			if(!Internal.Deserialize(reader, historySummaryTable_))
				return false;

			return true;
		}


		public short GetResult() { return result_; }
		public void SetResult(short value) { result_=value; }
		public player_answer_info GetAnswerInfo() { return answerInfo_; }
		public void SetAnswerInfo(player_answer_info value) { answerInfo_=value; }
		/// <summary>
		/// Returns the held instance itself, so changes made through it reach the next Serialize
		/// call.
		/// </summary>
		public player_league_history_summary_table_info GetHistorySummaryTable() { return historySummaryTable_; }
		public void SetHistorySummaryTable(player_league_history_summary_table_info value) { historySummaryTable_=value; }
	}


};
