/*
 * Defines five message classes that each implement IObjectBase by hand: a mission answer, a race
 * start request and answer, and a race finish request and answer. In every class, Clear resets
 * fields in place, MergeFrom overwrites scalars and nested objects and appends array items, and
 * CopyFrom is Clear followed by MergeFrom. Size, Serialize and Deserialize walk the same fields in
 * the same fixed order, so a reader must ask for fields in exactly the order a writer put them.
 * Nested objects pass through getters and setters as references, so copies share them, while the
 * short arrays of game items are rebuilt element by element.
 */
namespace tellalix.protocol
{
	using PelteRa.NET.Wave;
	using System.IO;
	
	// 게임 미션 정보 응답
	public class gc_ls_player_mission_ans : IObjectBase
	{
		// public override function
		public gc_ls_player_mission_ans() { }
		/// <summary>
		/// The new instance starts with fresh nested objects from the field initializers. MergeFrom
		/// then replaces them with the source's references, so afterwards the copy and the source
		/// share answerInfo_, missionInfo_ and progressInfo_.
		/// </summary>
		public gc_ls_player_mission_ans(gc_ls_player_mission_ans from) { MergeFrom(from); }
		/// <summary>
		/// One descriptor per class, created once by the static initializer; StaticTypeInfo and
		/// RuntimeTypeInfo both hand back this same object.
		/// </summary>
		private static TypeInfo gc_ls_player_mission_ansTypeInfo_ = new TypeInfo(117537875, 1, "revol.protocol.gc_ls_player_mission_ans");
		public static TypeInfo StaticTypeInfo() { return gc_ls_player_mission_ansTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
		/// <summary>
		/// NewInstance gives an empty object of the same class, while Clone goes through the copy
		/// constructor and so carries the field values and shared nested references across.
		/// </summary>
		public IObjectBase NewInstance() { return new gc_ls_player_mission_ans(); }
		public IObjectBase Clone() { return new gc_ls_player_mission_ans(this); }
		/// <summary>
		/// Nested objects are emptied through their own Clear rather than replaced, so any other
		/// holder of those references sees them emptied too.
		/// </summary>
		public void Clear()
		{
		    result_ = 0;
		    answerInfo_.Clear();
		    missionInfo_.Clear();
		    progressInfo_.Clear();
		}
		
		/// <summary>
		/// No field is required, so every instance counts as initialized.
		/// </summary>
		public bool Initialized()
		{	return true;}
		
		/// <summary>
		/// Adds each field's encoded size, as Internal.Size reports it, in the order Serialize
		/// writes the fields.
		/// </summary>
		public int Size()
		{
			int size = 0;
			size += Internal.Size(result_);
			size += Internal.Size(answerInfo_);
			size += Internal.Size(missionInfo_);
			size += Internal.Size(progressInfo_);
			return size;
		}
		
		/// <summary>
		/// The cast throws InvalidCastException if from is an IObjectBase of another class.
		/// </summary>
		public void CopyFrom(IObjectBase from) {	CopyFrom((gc_ls_player_mission_ans)from);}
		public void CopyFrom(gc_ls_player_mission_ans from)
		{
		    // Copying onto itself returns at once; without this check Clear would empty the very
		    // object about to be read from.
		    if (System.Object.ReferenceEquals(from, this))
		    {
		        return;
		    }
		    Clear();
		    MergeFrom(from);
		}
		
		public void MergeFrom(IObjectBase from) {	MergeFrom((gc_ls_player_mission_ans)from);}
		/// <summary>
		/// Every field takes the source's value, and nested objects are assigned by reference, not
		/// duplicated.
		/// </summary>
		public void MergeFrom(gc_ls_player_mission_ans from)
		{
		    if (System.Object.ReferenceEquals(from, this))
		    {
		        return;
		    }
		    
			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetMissionInfo(from.GetMissionInfo());
			SetProgressInfo(from.GetProgressInfo());
		}
		
		public bool Serialize(System.IO.Stream stream)
		{
			// The writer is not disposed, so this method leaves the caller's stream open.
			System.IO.BinaryWriter w = new System.IO.BinaryWriter(stream);
			// Fields go out as result_, answerInfo_, missionInfo_, progressInfo_. At the first
			// false the method stops, and any bytes already written stay in the stream.
			if (!Internal.Serialize(w, result_)) {
				return false;
			}
			if (!Internal.Serialize(w, answerInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, missionInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, progressInfo_)) {
				return false;
			}
			return true;
		}
		
		public bool Deserialize(System.IO.Stream stream)
		{
			System.IO.BinaryReader r = new System.IO.BinaryReader(stream);
			// Scalars are read through out, while nested objects are passed as existing instances
			// and filled in place. A false midway leaves the earlier fields already overwritten.
			if (!Internal.Deserialize(r, out result_)) {
				return false;
			}
			if (!Internal.Deserialize(r, answerInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, missionInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, progressInfo_)) {
				return false;
			}
			return true;
		}
		
		
		// getter/setter
		public short GetResult() { return this.result_; }
		public void SetResult(short value) { this.result_ = value; }
		/// <summary>
		/// Returns the live nested object, so changes made through it change this message.
		/// </summary>
		public player_answer_info GetAnswerInfo() { return this.answerInfo_; }
		public void SetAnswerInfo(player_answer_info value) { this.answerInfo_ = value; }
		public game_mission_info GetMissionInfo() { return this.missionInfo_; }
		public void SetMissionInfo(game_mission_info value) { this.missionInfo_ = value; }
		public player_mission_progress_info GetProgressInfo() { return this.progressInfo_; }
		public void SetProgressInfo(player_mission_progress_info value) { this.progressInfo_ = value; }
		
		
		// member variables
		private short result_;
		/// <summary>
		/// Nested fields start as empty objects rather than null, so Clear, Size and Serialize can
		/// use them at once.
		/// </summary>
		private player_answer_info answerInfo_ = new player_answer_info();
		private game_mission_info missionInfo_ = new game_mission_info();
		private player_mission_progress_info progressInfo_ = new player_mission_progress_info();
	}
	
	// 게임 레이스 시작 요청
	public class gc_ls_player_mission_race_start_req : IObjectBase
	{
		// public override function
		public gc_ls_player_mission_race_start_req() { }
		/// <summary>
		/// gameItems_ starts empty, so the append in MergeFrom gives this copy its own array of the
		/// source's items, while the nested objects end up shared.
		/// </summary>
		public gc_ls_player_mission_race_start_req(gc_ls_player_mission_race_start_req from) { MergeFrom(from); }
		private static TypeInfo gc_ls_player_mission_race_start_reqTypeInfo_ = new TypeInfo(259200545, 1, "revol.protocol.gc_ls_player_mission_race_start_req");
		public static TypeInfo StaticTypeInfo() { return gc_ls_player_mission_race_start_reqTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
		public IObjectBase NewInstance() { return new gc_ls_player_mission_race_start_req(); }
		public IObjectBase Clone() { return new gc_ls_player_mission_race_start_req(this); }
		/// <summary>
		/// When gameItems_ is not already empty, Array.Resize to zero puts a new empty array in the
		/// field; an array handed out earlier by GetGameItems keeps its contents.
		/// </summary>
		public void Clear()
		{
		    requestInfo_.Clear();
		    moneyInfo_.Clear();
		    System.Array.Resize<short>(ref gameItems_, 0);
		    rentPlayerNo_ = 0;
		}
		
		public bool Initialized()
		{	return true;}
		
		public int Size()
		{
			int size = 0;
			size += Internal.Size(requestInfo_);
			size += Internal.Size(moneyInfo_);
			// The 4 bytes are the uint count written ahead of the items, and each short item takes
			// 2 bytes: 3 items add 4 + 6 = 10 bytes.
			size += 4;
			size += 2 * gameItems_.Length;
			size += Internal.Size(rentPlayerNo_);
			return size;
		}
		
		public void CopyFrom(IObjectBase from) {	CopyFrom((gc_ls_player_mission_race_start_req)from);}
		public void CopyFrom(gc_ls_player_mission_race_start_req from)
		{
		    if (System.Object.ReferenceEquals(from, this))
		    {
		        return;
		    }
		    // Clearing first matters for gameItems_: MergeFrom appends, so without it the copy
		    // would keep this object's old items ahead of the source's.
		    Clear();
		    MergeFrom(from);
		}
		
		public void MergeFrom(IObjectBase from) {	MergeFrom((gc_ls_player_mission_race_start_req)from);}
		public void MergeFrom(gc_ls_player_mission_race_start_req from)
		{
		    if (System.Object.ReferenceEquals(from, this))
		    {
		        return;
		    }
		    
			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			{
				// Appends the source's items after the existing ones: with 2 items here and 3 in
				// from, the array grows to 5, old items at 0 and 1 and new ones at 2 to 4. A
				// self-merge would double the array, which the ReferenceEquals check above
				// prevents.
				int oldLength = gameItems_.Length;
				System.Array.Resize<short>(ref gameItems_, oldLength + from.gameItems_.Length);
				System.Array.Copy(from.gameItems_, 0, gameItems_, oldLength, from.gameItems_.Length);
			}
			SetRentPlayerNo(from.GetRentPlayerNo());
		}
		
		public bool Serialize(System.IO.Stream stream)
		{
			System.IO.BinaryWriter w = new System.IO.BinaryWriter(stream);
			if (!Internal.Serialize(w, requestInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, moneyInfo_)) {
				return false;
			}
			{
				// The array goes out as a uint count followed by each short in index order; an
				// empty array writes only the count.
				uint length = (uint)gameItems_.Length;
				if (!Internal.Serialize(w, length)) { return false; }
				for(uint i = 0; i < length; i++) {
					if (!Internal.Serialize(w, gameItems_[i])) {
						return false;
					}
				}
			}
			// rentPlayerNo_ follows the items, so Deserialize reads it only after the whole array.
			if (!Internal.Serialize(w, rentPlayerNo_)) {
				return false;
			}
			return true;
		}
		
		public bool Deserialize(System.IO.Stream stream)
		{
			System.IO.BinaryReader r = new System.IO.BinaryReader(stream);
			if (!Internal.Deserialize(r, requestInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, moneyInfo_)) {
				return false;
			}
			{
				uint length = 0;
				// The count arrives before any item, in the same uint form Serialize wrote it.
				if (!Internal.Deserialize(r, out length)) { return false; }
				// Array.Resize takes an int, so a count above int.MaxValue is refused before the
				// cast below.
				if (length > int.MaxValue) { return false; }
				// On a seekable stream, a count needing more than the remaining bytes is refused
				// before allocating: each item is 2 bytes, so 11 bytes left allow at most 5 items
				// by integer division. Non-seekable streams get no such bound.
				if (stream.CanSeek && length > (stream.Length - stream.Position) / 2) { return false; }
				// The array takes the new length first and the loop then fills every slot; if an
				// item read fails, the array keeps that length with the later slots holding
				// whatever they held before.
				System.Array.Resize<short>(ref gameItems_, (int)length);
				for(uint i=0; i<length; i++) {
					if (!Internal.Deserialize(r, out gameItems_[i])) {
						return false;
					}
				}
			}
			if (!Internal.Deserialize(r, out rentPlayerNo_)) {
				return false;
			}
			return true;
		}
		
		
		// getter/setter
		public player_request_info GetRequestInfo() { return this.requestInfo_; }
		public void SetRequestInfo(player_request_info value) { this.requestInfo_ = value; }
		public player_money_info GetMoneyInfo() { return this.moneyInfo_; }
		public void SetMoneyInfo(player_money_info value) { this.moneyInfo_ = value; }
		/// <summary>
		/// Returns the internal array, not a copy, so writes into it change this message.
		/// </summary>
		public short[] GetGameItems() { return this.gameItems_; }
		public short GetGameItems(int index) { return this.gameItems_[index]; }
		public void SetGameItems(int index, short value) { this.gameItems_[index] = value; }
		/// <summary>
		/// Stores the caller's array itself, so later changes to that array show up here.
		/// </summary>
		public void SetGameItems(short[] value) { this.gameItems_ = value; }
		/// <summary>
		/// Each call reallocates and copies the whole array, so adding n items one by one copies on
		/// the order of n squared elements; SetGameItems with a full array does it in one step.
		/// </summary>
		public void AddGameItems(short value) { System.Array.Resize(ref this.gameItems_, this.gameItems_.Length + 1); this.gameItems_[this.gameItems_.Length - 1] = value; }
		public long GetRentPlayerNo() { return this.rentPlayerNo_; }
		public void SetRentPlayerNo(long value) { this.rentPlayerNo_ = value; }
		
		
		// member variables
		private player_request_info requestInfo_ = new player_request_info();
		private player_money_info moneyInfo_ = new player_money_info();
		/// <summary>
		/// Starts as an empty array, not null, so Size, Serialize and MergeFrom can read Length
		/// straight away.
		/// </summary>
		private short[] gameItems_ = new short[0];
		private long rentPlayerNo_;
	}
	
	// 게임 레이스 시작 응답
	public class gc_ls_player_mission_race_start_ans : IObjectBase
	{
		// public override function
		public gc_ls_player_mission_race_start_ans() { }
		/// <summary>
		/// As in the request, gameItems_ starts empty, so the merge gives the copy its own item
		/// array while the four nested objects are shared with the source.
		/// </summary>
		public gc_ls_player_mission_race_start_ans(gc_ls_player_mission_race_start_ans from) { MergeFrom(from); }
		private static TypeInfo gc_ls_player_mission_race_start_ansTypeInfo_ = new TypeInfo(259205811, 1, "revol.protocol.gc_ls_player_mission_race_start_ans");
		public static TypeInfo StaticTypeInfo() { return gc_ls_player_mission_race_start_ansTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
		public IObjectBase NewInstance() { return new gc_ls_player_mission_race_start_ans(); }
		public IObjectBase Clone() { return new gc_ls_player_mission_race_start_ans(this); }
		/// <summary>
		/// Resets the scalar, empties the four nested objects in place and swaps gameItems_ for an
		/// empty array.
		/// </summary>
		public void Clear()
		{
		    result_ = 0;
		    answerInfo_.Clear();
		    moneyInfo_.Clear();
		    carTableInfo_.Clear();
		    carLevelStatInfo_.Clear();
		    System.Array.Resize<short>(ref gameItems_, 0);
		}
		
		public bool Initialized()
		{	return true;}
		
		public int Size()
		{
			int size = 0;
			size += Internal.Size(result_);
			size += Internal.Size(answerInfo_);
			size += Internal.Size(moneyInfo_);
			size += Internal.Size(carTableInfo_);
			size += Internal.Size(carLevelStatInfo_);
			// Count prefix of 4 bytes plus 2 bytes per item: an empty array still adds 4.
			size += 4;
			size += 2 * gameItems_.Length;
			return size;
		}
		
		public void CopyFrom(IObjectBase from) {	CopyFrom((gc_ls_player_mission_race_start_ans)from);}
		public void CopyFrom(gc_ls_player_mission_race_start_ans from)
		{
		    if (System.Object.ReferenceEquals(from, this))
		    {
		        return;
		    }
		    // Without Clear, MergeFrom would append the source's items after this object's
		    // existing ones instead of replacing them.
		    Clear();
		    MergeFrom(from);
		}
		
		public void MergeFrom(IObjectBase from) {	MergeFrom((gc_ls_player_mission_race_start_ans)from);}
		public void MergeFrom(gc_ls_player_mission_race_start_ans from)
		{
		    if (System.Object.ReferenceEquals(from, this))
		    {
		        return;
		    }
		    
			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			SetCarTableInfo(from.GetCarTableInfo());
			SetCarLevelStatInfo(from.GetCarLevelStatInfo());
			{
				// Same append as in the request: old items keep their indexes and the source's
				// items follow them.
				int oldLength = gameItems_.Length;
				System.Array.Resize<short>(ref gameItems_, oldLength + from.gameItems_.Length);
				System.Array.Copy(from.gameItems_, 0, gameItems_, oldLength, from.gameItems_.Length);
			}
		}
		
		public bool Serialize(System.IO.Stream stream)
		{
			System.IO.BinaryWriter w = new System.IO.BinaryWriter(stream);
			if (!Internal.Serialize(w, result_)) {
				return false;
			}
			if (!Internal.Serialize(w, answerInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, moneyInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, carTableInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, carLevelStatInfo_)) {
				return false;
			}
			{
				// In this message the items are the last field, written after carLevelStatInfo_.
				uint length = (uint)gameItems_.Length;
				if (!Internal.Serialize(w, length)) { return false; }
				for(uint i = 0; i < length; i++) {
					if (!Internal.Serialize(w, gameItems_[i])) {
						return false;
					}
				}
			}
			return true;
		}
		
		public bool Deserialize(System.IO.Stream stream)
		{
			System.IO.BinaryReader r = new System.IO.BinaryReader(stream);
			if (!Internal.Deserialize(r, out result_)) {
				return false;
			}
			if (!Internal.Deserialize(r, answerInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, moneyInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, carTableInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, carLevelStatInfo_)) {
				return false;
			}
			{
				uint length = 0;
				if (!Internal.Deserialize(r, out length)) { return false; }
				if (length > int.MaxValue) { return false; }
				// Here the items are the final field, so remaining bytes divided by 2 is exactly
				// the largest count a well-formed stream can hold: 8 bytes left allow 4 items.
				if (stream.CanSeek && length > (stream.Length - stream.Position) / 2) { return false; }
				// If an item read below fails, earlier fields and the resized array stay as they
				// are, partly filled.
				System.Array.Resize<short>(ref gameItems_, (int)length);
				for(uint i=0; i<length; i++) {
					if (!Internal.Deserialize(r, out gameItems_[i])) {
						return false;
					}
				}
			}
			return true;
		}
		
		
		// getter/setter
		public short GetResult() { return this.result_; }
		public void SetResult(short value) { this.result_ = value; }
		public player_answer_info GetAnswerInfo() { return this.answerInfo_; }
		public void SetAnswerInfo(player_answer_info value) { this.answerInfo_ = value; }
		public player_money_info GetMoneyInfo() { return this.moneyInfo_; }
		public void SetMoneyInfo(player_money_info value) { this.moneyInfo_ = value; }
		public player_car_table_info GetCarTableInfo() { return this.carTableInfo_; }
		public void SetCarTableInfo(player_car_table_info value) { this.carTableInfo_ = value; }
		public game_car_level_stat_info GetCarLevelStatInfo() { return this.carLevelStatInfo_; }
		public void SetCarLevelStatInfo(game_car_level_stat_info value) { this.carLevelStatInfo_ = value; }
		public short[] GetGameItems() { return this.gameItems_; }
		public short GetGameItems(int index) { return this.gameItems_[index]; }
		public void SetGameItems(int index, short value) { this.gameItems_[index] = value; }
		public void SetGameItems(short[] value) { this.gameItems_ = value; }
		/// <summary>
		/// Grows the array by one per call, copying all earlier items each time.
		/// </summary>
		public void AddGameItems(short value) { System.Array.Resize(ref this.gameItems_, this.gameItems_.Length + 1); this.gameItems_[this.gameItems_.Length - 1] = value; }
		
		
		// member variables
		private short result_;
		private player_answer_info answerInfo_ = new player_answer_info();
		private player_money_info moneyInfo_ = new player_money_info();
		private player_car_table_info carTableInfo_ = new player_car_table_info();
		private game_car_level_stat_info carLevelStatInfo_ = new game_car_level_stat_info();
		/// <summary>
		/// Starts empty rather than null for the same reason as in the request.
		/// </summary>
		private short[] gameItems_ = new short[0];
	}
	
	// 게임 레이스 완료 요청
	public class gc_ls_player_mission_race_finish_req : IObjectBase
	{
		// public override function
		public gc_ls_player_mission_race_finish_req() { }
		/// <summary>
		/// Both nested objects end up shared with the source, since this class has no array to
		/// rebuild.
		/// </summary>
		public gc_ls_player_mission_race_finish_req(gc_ls_player_mission_race_finish_req from) { MergeFrom(from); }
		private static TypeInfo gc_ls_player_mission_race_finish_reqTypeInfo_ = new TypeInfo(237692033, 1, "revol.protocol.gc_ls_player_mission_race_finish_req");
		public static TypeInfo StaticTypeInfo() { return gc_ls_player_mission_race_finish_reqTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
		public IObjectBase NewInstance() { return new gc_ls_player_mission_race_finish_req(); }
		public IObjectBase Clone() { return new gc_ls_player_mission_race_finish_req(this); }
		/// <summary>
		/// Only the two nested objects are reset; this class has no scalar or array fields.
		/// </summary>
		public void Clear()
		{
		    requestInfo_.Clear();
		    moneyInfo_.Clear();
		}
		
		public bool Initialized()
		{	return true;}
		
		/// <summary>
		/// Two nested sizes and nothing else, matching the two writes in Serialize.
		/// </summary>
		public int Size()
		{
			int size = 0;
			size += Internal.Size(requestInfo_);
			size += Internal.Size(moneyInfo_);
			return size;
		}
		
		public void CopyFrom(IObjectBase from) {	CopyFrom((gc_ls_player_mission_race_finish_req)from);}
		public void CopyFrom(gc_ls_player_mission_race_finish_req from)
		{
		    if (System.Object.ReferenceEquals(from, this))
		    {
		        return;
		    }
		    Clear();
		    MergeFrom(from);
		}
		
		public void MergeFrom(IObjectBase from) {	MergeFrom((gc_ls_player_mission_race_finish_req)from);}
		public void MergeFrom(gc_ls_player_mission_race_finish_req from)
		{
		    if (System.Object.ReferenceEquals(from, this))
		    {
		        return;
		    }
		    
			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
		}
		
		/// <summary>
		/// requestInfo_ is written before moneyInfo_, and Deserialize reads them in that order.
		/// </summary>
		public bool Serialize(System.IO.Stream stream)
		{
			System.IO.BinaryWriter w = new System.IO.BinaryWriter(stream);
			if (!Internal.Serialize(w, requestInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, moneyInfo_)) {
				return false;
			}
			return true;
		}
		
		public bool Deserialize(System.IO.Stream stream)
		{
			System.IO.BinaryReader r = new System.IO.BinaryReader(stream);
			// Both objects are filled in place, so a failure on moneyInfo_ leaves requestInfo_
			// already overwritten.
			if (!Internal.Deserialize(r, requestInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, moneyInfo_)) {
				return false;
			}
			return true;
		}
		
		
		// getter/setter
		public player_request_info GetRequestInfo() { return this.requestInfo_; }
		public void SetRequestInfo(player_request_info value) { this.requestInfo_ = value; }
		public player_money_info GetMoneyInfo() { return this.moneyInfo_; }
		public void SetMoneyInfo(player_money_info value) { this.moneyInfo_ = value; }
		
		
		// member variables
		private player_request_info requestInfo_ = new player_request_info();
		private player_money_info moneyInfo_ = new player_money_info();
	}
	
	// 게임 레이스 완료 응답
	public class gc_ls_player_mission_race_finish_ans : IObjectBase
	{
		// public override function
		public gc_ls_player_mission_race_finish_ans() { }
		/// <summary>
		/// The copy shares all nine nested objects with the source; only result_ is held by value.
		/// </summary>
		public gc_ls_player_mission_race_finish_ans(gc_ls_player_mission_race_finish_ans from) { MergeFrom(from); }
		private static TypeInfo gc_ls_player_mission_race_finish_ansTypeInfo_ = new TypeInfo(237689875, 1, "revol.protocol.gc_ls_player_mission_race_finish_ans");
		public static TypeInfo StaticTypeInfo() { return gc_ls_player_mission_race_finish_ansTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
		public IObjectBase NewInstance() { return new gc_ls_player_mission_race_finish_ans(); }
		public IObjectBase Clone() { return new gc_ls_player_mission_race_finish_ans(this); }
		/// <summary>
		/// Resets result_ to zero and empties each nested object in place, so objects shared with
		/// another message are emptied there too.
		/// </summary>
		public void Clear()
		{
		    result_ = 0;
		    answerInfo_.Clear();
		    levelInfo_.Clear();
		    moneyInfo_.Clear();
		    carTableInfo_.Clear();
		    cardTableInfo_.Clear();
		    progressInfo_.Clear();
		    topRankTableInfo_.Clear();
		    surroundRankTableInfo_.Clear();
		    limitedItemInfo_.Clear();
		}
		
		public bool Initialized()
		{	return true;}
		
		/// <summary>
		/// Ten fields in the same order as Serialize; a field added to one method has to go into
		/// Size, Serialize, Deserialize, Clear and MergeFrom at the same position.
		/// </summary>
		public int Size()
		{
			int size = 0;
			size += Internal.Size(result_);
			size += Internal.Size(answerInfo_);
			size += Internal.Size(levelInfo_);
			size += Internal.Size(moneyInfo_);
			size += Internal.Size(carTableInfo_);
			size += Internal.Size(cardTableInfo_);
			size += Internal.Size(progressInfo_);
			size += Internal.Size(topRankTableInfo_);
			size += Internal.Size(surroundRankTableInfo_);
			size += Internal.Size(limitedItemInfo_);
			return size;
		}
		
		public void CopyFrom(IObjectBase from) {	CopyFrom((gc_ls_player_mission_race_finish_ans)from);}
		public void CopyFrom(gc_ls_player_mission_race_finish_ans from)
		{
		    if (System.Object.ReferenceEquals(from, this))
		    {
		        return;
		    }
		    Clear();
		    MergeFrom(from);
		}
		
		public void MergeFrom(IObjectBase from) {	MergeFrom((gc_ls_player_mission_race_finish_ans)from);}
		/// <summary>
		/// Every field is replaced, none appended, so MergeFrom here gives the same result as
		/// CopyFrom apart from the Clear of the old nested objects.
		/// </summary>
		public void MergeFrom(gc_ls_player_mission_race_finish_ans from)
		{
		    if (System.Object.ReferenceEquals(from, this))
		    {
		        return;
		    }
		    
			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetLevelInfo(from.GetLevelInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			SetCarTableInfo(from.GetCarTableInfo());
			SetCardTableInfo(from.GetCardTableInfo());
			SetProgressInfo(from.GetProgressInfo());
			SetTopRankTableInfo(from.GetTopRankTableInfo());
			SetSurroundRankTableInfo(from.GetSurroundRankTableInfo());
			SetLimitedItemInfo(from.GetLimitedItemInfo());
		}
		
		/// <summary>
		/// Writes result_ first, then the nine nested objects in field order, and stops at the
		/// first false with earlier bytes left in the stream.
		/// </summary>
		public bool Serialize(System.IO.Stream stream)
		{
			System.IO.BinaryWriter w = new System.IO.BinaryWriter(stream);
			if (!Internal.Serialize(w, result_)) {
				return false;
			}
			if (!Internal.Serialize(w, answerInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, levelInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, moneyInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, carTableInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, cardTableInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, progressInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, topRankTableInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, surroundRankTableInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, limitedItemInfo_)) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Mirrors Serialize field for field; reading in any other order would hand each nested
		/// object the bytes meant for a neighbour.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream)
		{
			System.IO.BinaryReader r = new System.IO.BinaryReader(stream);
			if (!Internal.Deserialize(r, out result_)) {
				return false;
			}
			if (!Internal.Deserialize(r, answerInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, levelInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, moneyInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, carTableInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, cardTableInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, progressInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, topRankTableInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, surroundRankTableInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, limitedItemInfo_)) {
				return false;
			}
			return true;
		}
		
		
		// getter/setter
		public short GetResult() { return this.result_; }
		public void SetResult(short value) { this.result_ = value; }
		public player_answer_info GetAnswerInfo() { return this.answerInfo_; }
		public void SetAnswerInfo(player_answer_info value) { this.answerInfo_ = value; }
		public player_level_info GetLevelInfo() { return this.levelInfo_; }
		public void SetLevelInfo(player_level_info value) { this.levelInfo_ = value; }
		public player_money_info GetMoneyInfo() { return this.moneyInfo_; }
		public void SetMoneyInfo(player_money_info value) { this.moneyInfo_ = value; }
		public player_car_table_info GetCarTableInfo() { return this.carTableInfo_; }
		public void SetCarTableInfo(player_car_table_info value) { this.carTableInfo_ = value; }
		public player_card_table_info GetCardTableInfo() { return this.cardTableInfo_; }
		public void SetCardTableInfo(player_card_table_info value) { this.cardTableInfo_ = value; }
		public player_mission_progress_info GetProgressInfo() { return this.progressInfo_; }
		public void SetProgressInfo(player_mission_progress_info value) { this.progressInfo_ = value; }
		/// <summary>
		/// topRankTableInfo_ and surroundRankTableInfo_ share a type, so only their position in
		/// Serialize and Deserialize tells them apart on the wire.
		/// </summary>
		public player_world_rank_table_info GetTopRankTableInfo() { return this.topRankTableInfo_; }
		public void SetTopRankTableInfo(player_world_rank_table_info value) { this.topRankTableInfo_ = value; }
		public player_world_rank_table_info GetSurroundRankTableInfo() { return this.surroundRankTableInfo_; }
		public void SetSurroundRankTableInfo(player_world_rank_table_info value) { this.surroundRankTableInfo_ = value; }
		public game_limited_item_info GetLimitedItemInfo() { return this.limitedItemInfo_; }
		public void SetLimitedItemInfo(game_limited_item_info value) { this.limitedItemInfo_ = value; }
		
		
		// member variables
		private short result_;
		/// <summary>
		/// Each nested field is created here so the message is usable before any setter runs;
		/// setters may later replace these with shared references.
		/// </summary>
		private player_answer_info answerInfo_ = new player_answer_info();
		private player_level_info levelInfo_ = new player_level_info();
		private player_money_info moneyInfo_ = new player_money_info();
		private player_car_table_info carTableInfo_ = new player_car_table_info();
		private player_card_table_info cardTableInfo_ = new player_card_table_info();
		private player_mission_progress_info progressInfo_ = new player_mission_progress_info();
		/// <summary>
		/// Two separate instances of the same type, so clearing or filling one never touches the
		/// other unless a setter assigns them the same object.
		/// </summary>
		private player_world_rank_table_info topRankTableInfo_ = new player_world_rank_table_info();
		private player_world_rank_table_info surroundRankTableInfo_ = new player_world_rank_table_info();
		private game_limited_item_info limitedItemInfo_ = new game_limited_item_info();
	}
}
