/*
 * Defines six message classes that each implement IObjectBase. Three carry a short result code
 * with answer info plus clan, money or list data, and three carry request info, money info and a
 * short-keyed string table. Each class writes and reads its fields with Internal.Serialize and
 * Internal.Deserialize through a BinaryWriter or BinaryReader wrapped around the caller's stream,
 * in one fixed field order that writer and reader must share, and Size adds up the same fields in
 * that order. The copy constructor, Clone and CopyFrom all end in MergeFrom, which copies through
 * the public setters; CopyFrom clears first so the result matches the source instead of blending
 * with it.
 */
namespace tellalix.protocol {
	using PelteRa.NET.Wave;
	//--------------------------------------------------------
	// gc_ls_player_clan_ans
	//--------------------------------------------------------
	public class gc_ls_player_clan_ans : IObjectBase {
		/// <summary>
		/// Result code, written first on the wire; Clear resets it to 0 and nothing in this class
		/// checks its value.
		/// </summary>
		private	short result_ = 0;
		/// <summary>
		/// Every nested field starts as its own new object, so Clear, Size and Serialize find an
		/// object in each field on a fresh instance; the setters and MergeFrom may later replace
		/// these with objects the caller supplies.
		/// </summary>
		private	player_answer_info answerInfo_ = new player_answer_info();
		private	clan_info clanInfo_ = new clan_info();
		private	player_money_info moneyInfo_ = new player_money_info();
		private	clan_simple_info enemyClanInfo_ = new clan_simple_info();
		/// <summary>
		/// matchResult_ and latestMatchResult_ have the same type and sit next to each other on the
		/// wire, so swapping their order in Serialize or Deserialize alone would silently swap
		/// their meaning for the reader.
		/// </summary>
		private	clan_match_result_info matchResult_ = new clan_match_result_info();
		private	clan_match_result_info latestMatchResult_ = new clan_match_result_info();

		public gc_ls_player_clan_ans() 
		{
		}

		/// <summary>
		/// Begins with the default objects from the field initializers, then MergeFrom replaces
		/// each field with the value from the source, so the new instance refers to the same nested
		/// objects that from holds.
		/// </summary>
		public gc_ls_player_clan_ans(gc_ls_player_clan_ans from) 
		{
			MergeFrom(from);
		}

		/// <summary>
		/// Created once for the class and returned by both StaticTypeInfo and RuntimeTypeInfo, so
		/// every instance reports this same TypeInfo object.
		/// </summary>
		static private TypeInfo gc_ls_player_clan_ansTypeInfo_ = new TypeInfo(2883523U, 1, "revol.protocol.gc_ls_player_clan_ans");

		static public TypeInfo StaticTypeInfo() 
		{
			return gc_ls_player_clan_ansTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo() 
		{
			return StaticTypeInfo();
		}

		/// <summary>
		/// Returns an empty instance of the same message type, unlike Clone, which also carries
		/// over the field values.
		/// </summary>
		public IObjectBase NewInstance() 
		{
			return new gc_ls_player_clan_ans();
		}

		public IObjectBase Clone() 
		{
			return new gc_ls_player_clan_ans(this);
		}

		/// <summary>
		/// Nested objects are cleared in place, not replaced, so a nested object shared with
		/// another holder through a setter or MergeFrom is cleared for that holder as well.
		/// </summary>
		public void Clear() 
		{
			result_ = 0;
			answerInfo_.Clear();
			clanInfo_.Clear();
			moneyInfo_.Clear();
			enemyClanInfo_.Clear();
			matchResult_.Clear();
			latestMatchResult_.Clear();
		}

		/// <summary>
		/// No field is checked, so this returns true even for a freshly constructed or cleared
		/// message.
		/// </summary>
		public bool Initialized() 
		{

			return true;
		}

		/// <summary>
		/// Sums Internal.Size for each field in the same order Serialize writes them, so the total
		/// is only as exact as each nested type's own Size.
		/// </summary>
		public int Size() 
		{
			int __innerSize = 0;
			__innerSize += Internal.Size(result_);

			__innerSize += Internal.Size(answerInfo_);
			__innerSize += Internal.Size(clanInfo_);
			__innerSize += Internal.Size(moneyInfo_);
			__innerSize += Internal.Size(enemyClanInfo_);
			__innerSize += Internal.Size(matchResult_);
			__innerSize += Internal.Size(latestMatchResult_);

			return __innerSize;
		}

		/// <summary>
		/// The cast throws InvalidCastException when from is another message type; a null from
		/// passes the cast and fails later at the first getter in MergeFrom.
		/// </summary>
		public void CopyFrom(IObjectBase from) 
		{
			CopyFrom((gc_ls_player_clan_ans)from);
		}

		public void CopyFrom(gc_ls_player_clan_ans from) 
		{
			// Self-copy must return here, because the Clear on the next line would otherwise wipe
			// the source before MergeFrom reads it.
			if (object.ReferenceEquals(from, this)) return;
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from) 
		{
			MergeFrom((gc_ls_player_clan_ans)from);
		}

		/// <summary>
		/// Every field goes through its setter, which stores the value given with no copy made in
		/// this code; a null from throws NullReferenceException at the first getter.
		/// </summary>
		public void MergeFrom(gc_ls_player_clan_ans from) 
		{
			if (object.ReferenceEquals(from, this)) return;

			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetClanInfo(from.GetClanInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			SetEnemyClanInfo(from.GetEnemyClanInfo());
			SetMatchResult(from.GetMatchResult());
			SetLatestMatchResult(from.GetLatestMatchResult());
		}

		/// <summary>
		/// Writes the fields in declaration order and returns false at the first field
		/// Internal.Serialize rejects, with the earlier fields already written to the stream. The
		/// writer is not disposed, so the caller's stream stays open.
		/// </summary>
		public bool Serialize(System.IO.Stream stream) 
		{
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);

			if (!Internal.Serialize(bw, result_)) 
			{
				return false;
			}
			if (!Internal.Serialize(bw, answerInfo_)) 
			{
				return false;
			}
			if (!Internal.Serialize(bw, clanInfo_)) 
			{
				return false;
			}
			if (!Internal.Serialize(bw, moneyInfo_)) 
			{
				return false;
			}
			if (!Internal.Serialize(bw, enemyClanInfo_)) 
			{
				return false;
			}
			if (!Internal.Serialize(bw, matchResult_)) 
			{
				return false;
			}
			if (!Internal.Serialize(bw, latestMatchResult_)) 
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads in the same order Serialize writes; on the first failure it returns false with
		/// earlier fields already overwritten and later fields keeping their old values.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream) 
		{
			System.IO.BinaryReader br = new System.IO.BinaryReader(stream);

			// The short result code is read through an out argument, while each nested object
			// below is passed in to be filled by Internal.Deserialize.
			if (!Internal.Deserialize(br, out result_)) 
			{
				return false;
			}
			if (!Internal.Deserialize(br, answerInfo_)) 
			{
				return false;
			}
			if (!Internal.Deserialize(br, clanInfo_)) 
			{
				return false;
			}
			if (!Internal.Deserialize(br, moneyInfo_)) 
			{
				return false;
			}
			if (!Internal.Deserialize(br, enemyClanInfo_)) 
			{
				return false;
			}
			if (!Internal.Deserialize(br, matchResult_)) 
			{
				return false;
			}
			if (!Internal.Deserialize(br, latestMatchResult_)) 
			{
				return false;
			}
			return true;
		}

		public short GetResult() 
		{
			return result_;
		}

		public void SetResult(short value) 
		{
			// Stores the value directly; nothing here limits its range.
			result_ = value;
		}

		public player_answer_info GetAnswerInfo() 
		{
			return answerInfo_;
		}

		public void SetAnswerInfo(player_answer_info value) 
		{
			// The argument itself is stored; a null value is kept as is, and the next Clear then
			// throws NullReferenceException when it calls answerInfo_.Clear().
			answerInfo_ = value;
		}

		public clan_info GetClanInfo() 
		{
			return clanInfo_;
		}

		public void SetClanInfo(clan_info value) 
		{
			clanInfo_ = value;
		}

		public player_money_info GetMoneyInfo() 
		{
			return moneyInfo_;
		}

		public void SetMoneyInfo(player_money_info value) 
		{
			moneyInfo_ = value;
		}

		public clan_simple_info GetEnemyClanInfo() 
		{
			return enemyClanInfo_;
		}

		public void SetEnemyClanInfo(clan_simple_info value) 
		{
			enemyClanInfo_ = value;
		}

		public clan_match_result_info GetMatchResult() 
		{
			return matchResult_;
		}

		public void SetMatchResult(clan_match_result_info value) 
		{
			matchResult_ = value;
		}

		public clan_match_result_info GetLatestMatchResult() 
		{
			return latestMatchResult_;
		}

		public void SetLatestMatchResult(clan_match_result_info value) 
		{
			latestMatchResult_ = value;
		}
	}


	//--------------------------------------------------------
	// gc_ls_player_recommend_clan_req
	//--------------------------------------------------------
	public class gc_ls_player_recommend_clan_req : IObjectBase {
		/// <summary>
		/// On the wire this message carries request info, then the text table, then money info;
		/// make_clan_req and clan_rank_list_req put money info before the table, so their layouts
		/// are not interchangeable.
		/// </summary>
		private	player_request_info requestInfo_ = new player_request_info();
		/// <summary>
		/// Maps a short key to one string; SetTextTable overwrites the string of an existing key
		/// instead of adding a second entry.
		/// </summary>
		private	System.Collections.Generic.Dictionary<short, string> textTable_ = new System.Collections.Generic.Dictionary<short, string>();
		private	player_money_info moneyInfo_ = new player_money_info();

		public gc_ls_player_recommend_clan_req() 
		{
		}

		public gc_ls_player_recommend_clan_req(gc_ls_player_recommend_clan_req from) 
		{
			MergeFrom(from);
		}

		static private TypeInfo gc_ls_player_recommend_clan_reqTypeInfo_ = new TypeInfo(190759041U, 1, "revol.protocol.gc_ls_player_recommend_clan_req");

		static public TypeInfo StaticTypeInfo() 
		{
			return gc_ls_player_recommend_clan_reqTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo() 
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance() 
		{
			return new gc_ls_player_recommend_clan_req();
		}

		public IObjectBase Clone() 
		{
			return new gc_ls_player_recommend_clan_req(this);
		}

		public void Clear() 
		{
			requestInfo_.Clear();
			textTable_.Clear();
			moneyInfo_.Clear();
		}

		public bool Initialized() 
		{

			return true;
		}

		public int Size() 
		{
			int __innerSize = 0;

			__innerSize += Internal.Size(requestInfo_);
			// 4 counts the uint entry count that Serialize writes ahead of the entries.
			__innerSize += 4;
			// 2 per short key; with two entries this adds 4, so the table costs 8 before the
			// string sizes are added.
			__innerSize += 2 * textTable_.Count;
			foreach(System.Collections.Generic.KeyValuePair<short, string> _item in textTable_) {
				// Each string's size comes from Internal.SizeUnicodeString, the same helper family
				// Serialize uses to write it.
				__innerSize += Internal.SizeUnicodeString(_item.Value);
			}
			__innerSize += Internal.Size(moneyInfo_);

			return __innerSize;
		}

		public void CopyFrom(IObjectBase from) 
		{
			CopyFrom((gc_ls_player_recommend_clan_req)from);
		}

		public void CopyFrom(gc_ls_player_recommend_clan_req from) 
		{
			if (object.ReferenceEquals(from, this)) return;
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from) 
		{
			MergeFrom((gc_ls_player_recommend_clan_req)from);
		}

		public void MergeFrom(gc_ls_player_recommend_clan_req from) 
		{
			if (object.ReferenceEquals(from, this)) return;

			SetRequestInfo(from.GetRequestInfo());
			// Source entries are added, or overwrite entries with the same key; keys held only by
			// this instance remain, which is why CopyFrom calls Clear before merging.
			foreach(System.Collections.Generic.KeyValuePair<short, string> _item in from.GetTextTable()) {
				SetTextTable(_item.Key, _item.Value);
			}
			SetMoneyInfo(from.GetMoneyInfo());
		}

		public bool Serialize(System.IO.Stream stream) 
		{
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);

			if (!Internal.Serialize(bw, requestInfo_)) 
			{
				return false;
			}
			// The count is cast to uint and written before the entries so the reader knows how
			// many key/string pairs follow.
			uint textTableCount = (uint)textTable_.Count;
			if (!Internal.Serialize(bw, textTableCount)) 
			{
				return false;
			}
			// Pairs are written in the dictionary's enumeration order; the reader does not depend
			// on that order because it inserts each pair by key.
			foreach(System.Collections.Generic.KeyValuePair<short, string> _item in textTable_) {

				if (!Internal.Serialize(bw, _item.Key)) 
				{
					return false;
				}
				if (!Internal.SerializeUnicodeString(bw, _item.Value)) 
				{
					return false;
				}

			}
			if (!Internal.Serialize(bw, moneyInfo_)) 
			{
				return false;
			}
			return true;
		}

		public bool Deserialize(System.IO.Stream stream) 
		{
			System.IO.BinaryReader br = new System.IO.BinaryReader(stream);

			if (!Internal.Deserialize(br, requestInfo_)) 
			{
				return false;
			}
			// The count read here sets how many key/string pairs the loop reads; a read of zero
			// reads no pairs and goes straight to money info.
			uint textTableCount = 0;
			if (!Internal.Deserialize(br, out textTableCount)) 
			{
				return false;
			}
			for(uint _item_i = 0; _item_i < textTableCount; ++_item_i) 
			{
				short _item_key;
				if (!Internal.Deserialize(br, out _item_key)) 
				{
					return false;
				}
				string _item_value;
				if (!Internal.DeserializeUnicodeString(br, out _item_value)) 
				{
					return false;
				}
				// SetTextTable means a key repeated in the stream keeps its last string, and
				// entries already in the table before the read remain unless the stream overwrites
				// them.
				SetTextTable(_item_key, _item_value);
			}
			if (!Internal.Deserialize(br, moneyInfo_)) 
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

		/// <summary>
		/// Returns the live dictionary, so changes made through it alter this message and its next
		/// Serialize.
		/// </summary>
		public System.Collections.Generic.Dictionary<short, string> GetTextTable() 
		{
			return textTable_;
		}

		public bool GetTextTable(short key, out string value) 
		{
			// On a missing key this returns false and value is null, the default for string.
			return textTable_.TryGetValue(key, out value);
		}

		/// <summary>
		/// A missing key returns an empty string.
		/// </summary>
		public string GetTextTable(short key)
		{
			string __innerValue =  string.Empty;
			// TryGetValue sets the out value to null on a miss, overwriting the initial empty
			// string, so the branch puts string.Empty back.
			if (!textTable_.TryGetValue(key, out __innerValue)) { __innerValue = string.Empty; }
			return __innerValue;
		}

		public void SetTextTable(short key, string value) 
		{
			textTable_[key] = value;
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


	//--------------------------------------------------------
	// gc_ls_player_recommend_clan_ans
	//--------------------------------------------------------
	public class gc_ls_player_recommend_clan_ans : IObjectBase {
		/// <summary>
		/// Result code, written first; Clear resets it to 0.
		/// </summary>
		private	short result_ = 0;
		private	player_answer_info answerInfo_ = new player_answer_info();
		/// <summary>
		/// List info is the last field on the wire, after the result code and answer info.
		/// </summary>
		private	clan_list_info listInfo_ = new clan_list_info();

		public gc_ls_player_recommend_clan_ans() 
		{
		}

		/// <summary>
		/// The new instance ends up holding the same answer and list objects that from holds, since
		/// MergeFrom stores them through the setters.
		/// </summary>
		public gc_ls_player_recommend_clan_ans(gc_ls_player_recommend_clan_ans from) 
		{
			MergeFrom(from);
		}

		static private TypeInfo gc_ls_player_recommend_clan_ansTypeInfo_ = new TypeInfo(190775315U, 1, "revol.protocol.gc_ls_player_recommend_clan_ans");

		static public TypeInfo StaticTypeInfo() 
		{
			return gc_ls_player_recommend_clan_ansTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo() 
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance() 
		{
			return new gc_ls_player_recommend_clan_ans();
		}

		public IObjectBase Clone() 
		{
			return new gc_ls_player_recommend_clan_ans(this);
		}

		public void Clear() 
		{
			result_ = 0;
			answerInfo_.Clear();
			listInfo_.Clear();
		}

		public bool Initialized() 
		{

			return true;
		}

		/// <summary>
		/// The total is the sum of the three fields' Internal.Size values, in the order Serialize
		/// writes them.
		/// </summary>
		public int Size() 
		{
			int __innerSize = 0;
			__innerSize += Internal.Size(result_);

			__innerSize += Internal.Size(answerInfo_);
			__innerSize += Internal.Size(listInfo_);

			return __innerSize;
		}

		public void CopyFrom(IObjectBase from) 
		{
			CopyFrom((gc_ls_player_recommend_clan_ans)from);
		}

		public void CopyFrom(gc_ls_player_recommend_clan_ans from) 
		{
			if (object.ReferenceEquals(from, this)) return;
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from) 
		{
			MergeFrom((gc_ls_player_recommend_clan_ans)from);
		}

		public void MergeFrom(gc_ls_player_recommend_clan_ans from) 
		{
			// Self-merge returns early; otherwise all three fields are taken from from.
			if (object.ReferenceEquals(from, this)) return;

			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetListInfo(from.GetListInfo());
		}

		public bool Serialize(System.IO.Stream stream) 
		{
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);

			if (!Internal.Serialize(bw, result_)) 
			{
				return false;
			}
			if (!Internal.Serialize(bw, answerInfo_)) 
			{
				return false;
			}
			if (!Internal.Serialize(bw, listInfo_)) 
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns false at the first field that fails to read, leaving earlier fields overwritten.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream) 
		{
			System.IO.BinaryReader br = new System.IO.BinaryReader(stream);

			if (!Internal.Deserialize(br, out result_)) 
			{
				return false;
			}
			if (!Internal.Deserialize(br, answerInfo_)) 
			{
				return false;
			}
			if (!Internal.Deserialize(br, listInfo_)) 
			{
				return false;
			}
			return true;
		}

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

		public clan_list_info GetListInfo() 
		{
			return listInfo_;
		}

		public void SetListInfo(clan_list_info value) 
		{
			listInfo_ = value;
		}
	}


	//--------------------------------------------------------
	// gc_ls_player_make_clan_req
	//--------------------------------------------------------
	public class gc_ls_player_make_clan_req : IObjectBase {
		/// <summary>
		/// Wire order is request info, money info, then the text table, matching clan_rank_list_req
		/// and differing from recommend_clan_req.
		/// </summary>
		private	player_request_info requestInfo_ = new player_request_info();
		private	player_money_info moneyInfo_ = new player_money_info();
		private	System.Collections.Generic.Dictionary<short, string> textTable_ = new System.Collections.Generic.Dictionary<short, string>();

		public gc_ls_player_make_clan_req() 
		{
		}

		public gc_ls_player_make_clan_req(gc_ls_player_make_clan_req from) 
		{
			MergeFrom(from);
		}

		static private TypeInfo gc_ls_player_make_clan_reqTypeInfo_ = new TypeInfo(2434945U, 1, "revol.protocol.gc_ls_player_make_clan_req");

		static public TypeInfo StaticTypeInfo() 
		{
			return gc_ls_player_make_clan_reqTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo() 
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance() 
		{
			return new gc_ls_player_make_clan_req();
		}

		public IObjectBase Clone() 
		{
			return new gc_ls_player_make_clan_req(this);
		}

		public void Clear() 
		{
			requestInfo_.Clear();
			moneyInfo_.Clear();
			textTable_.Clear();
		}

		public bool Initialized() 
		{

			return true;
		}

		public int Size() 
		{
			int __innerSize = 0;

			__innerSize += Internal.Size(requestInfo_);
			__innerSize += Internal.Size(moneyInfo_);
			// 4 for the uint count, then 2 per short key; three entries give 4 + 6 = 10 bytes plus
			// the three string sizes.
			__innerSize += 4;
			__innerSize += 2 * textTable_.Count;
			foreach(System.Collections.Generic.KeyValuePair<short, string> _item in textTable_) {
				__innerSize += Internal.SizeUnicodeString(_item.Value);
			}

			return __innerSize;
		}

		public void CopyFrom(IObjectBase from) 
		{
			CopyFrom((gc_ls_player_make_clan_req)from);
		}

		public void CopyFrom(gc_ls_player_make_clan_req from) 
		{
			if (object.ReferenceEquals(from, this)) return;
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from) 
		{
			MergeFrom((gc_ls_player_make_clan_req)from);
		}

		public void MergeFrom(gc_ls_player_make_clan_req from) 
		{
			if (object.ReferenceEquals(from, this)) return;

			// Table entries merge by key after the two nested objects are stored, so stale keys
			// survive a plain MergeFrom but not CopyFrom.
			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			foreach(System.Collections.Generic.KeyValuePair<short, string> _item in from.GetTextTable()) {
				SetTextTable(_item.Key, _item.Value);
			}
		}

		public bool Serialize(System.IO.Stream stream) 
		{
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);

			if (!Internal.Serialize(bw, requestInfo_)) 
			{
				return false;
			}
			if (!Internal.Serialize(bw, moneyInfo_)) 
			{
				return false;
			}
			// The count is written as a uint after money info; the reader expects it at exactly
			// this point.
			uint textTableCount = (uint)textTable_.Count;
			if (!Internal.Serialize(bw, textTableCount)) 
			{
				return false;
			}
			foreach(System.Collections.Generic.KeyValuePair<short, string> _item in textTable_) {

				if (!Internal.Serialize(bw, _item.Key)) 
				{
					return false;
				}
				if (!Internal.SerializeUnicodeString(bw, _item.Value)) 
				{
					return false;
				}

			}
			return true;
		}

		public bool Deserialize(System.IO.Stream stream) 
		{
			System.IO.BinaryReader br = new System.IO.BinaryReader(stream);

			if (!Internal.Deserialize(br, requestInfo_)) 
			{
				return false;
			}
			if (!Internal.Deserialize(br, moneyInfo_)) 
			{
				return false;
			}
			uint textTableCount = 0;
			if (!Internal.Deserialize(br, out textTableCount)) 
			{
				return false;
			}
			// Reads exactly textTableCount pairs; if any key or string fails to read, false is
			// returned with the earlier pairs already in the table.
			for(uint _item_i = 0; _item_i < textTableCount; ++_item_i) 
			{
				short _item_key;
				if (!Internal.Deserialize(br, out _item_key)) 
				{
					return false;
				}
				string _item_value;
				if (!Internal.DeserializeUnicodeString(br, out _item_value)) 
				{
					return false;
				}
				// Goes through SetTextTable, so a duplicate key in the stream keeps the later
				// string.
				SetTextTable(_item_key, _item_value);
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

		public System.Collections.Generic.Dictionary<short, string> GetTextTable() 
		{
			return textTable_;
		}

		public bool GetTextTable(short key, out string value) 
		{
			return textTable_.TryGetValue(key, out value);
		}

		public string GetTextTable(short key)
		{
			string __innerValue =  string.Empty;
			// A miss leaves the out value null after TryGetValue, so string.Empty is assigned
			// again and callers never receive null here.
			if (!textTable_.TryGetValue(key, out __innerValue)) { __innerValue = string.Empty; }
			return __innerValue;
		}

		public void SetTextTable(short key, string value) 
		{
			textTable_[key] = value;
		}
	}


	//--------------------------------------------------------
	// gc_ls_player_make_clan_ans
	//--------------------------------------------------------
	public class gc_ls_player_make_clan_ans : IObjectBase {
		/// <summary>
		/// Result code, written first; Clear resets it to 0.
		/// </summary>
		private	short result_ = 0;
		private	player_answer_info answerInfo_ = new player_answer_info();
		/// <summary>
		/// Money info is the last field on the wire, read after answer info.
		/// </summary>
		private	player_money_info moneyInfo_ = new player_money_info();

		public gc_ls_player_make_clan_ans() 
		{
		}

		public gc_ls_player_make_clan_ans(gc_ls_player_make_clan_ans from) 
		{
			MergeFrom(from);
		}

		static private TypeInfo gc_ls_player_make_clan_ansTypeInfo_ = new TypeInfo(2431251U, 1, "revol.protocol.gc_ls_player_make_clan_ans");

		static public TypeInfo StaticTypeInfo() 
		{
			return gc_ls_player_make_clan_ansTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo() 
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance() 
		{
			return new gc_ls_player_make_clan_ans();
		}

		public IObjectBase Clone() 
		{
			return new gc_ls_player_make_clan_ans(this);
		}

		public void Clear() 
		{
			result_ = 0;
			answerInfo_.Clear();
			moneyInfo_.Clear();
		}

		public bool Initialized() 
		{

			return true;
		}

		/// <summary>
		/// Adds the three fields' sizes in the same order Serialize writes them.
		/// </summary>
		public int Size() 
		{
			int __innerSize = 0;
			__innerSize += Internal.Size(result_);

			__innerSize += Internal.Size(answerInfo_);
			__innerSize += Internal.Size(moneyInfo_);

			return __innerSize;
		}

		public void CopyFrom(IObjectBase from) 
		{
			CopyFrom((gc_ls_player_make_clan_ans)from);
		}

		public void CopyFrom(gc_ls_player_make_clan_ans from) 
		{
			// Returns early on self-copy, because Clear would otherwise empty the source before it
			// is read.
			if (object.ReferenceEquals(from, this)) return;
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from) 
		{
			MergeFrom((gc_ls_player_make_clan_ans)from);
		}

		public void MergeFrom(gc_ls_player_make_clan_ans from) 
		{
			if (object.ReferenceEquals(from, this)) return;

			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetMoneyInfo(from.GetMoneyInfo());
		}

		public bool Serialize(System.IO.Stream stream) 
		{
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);

			if (!Internal.Serialize(bw, result_)) 
			{
				return false;
			}
			if (!Internal.Serialize(bw, answerInfo_)) 
			{
				return false;
			}
			if (!Internal.Serialize(bw, moneyInfo_)) 
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fields are read in the order result, answer info, money info, stopping with false at the
		/// first one that fails.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream) 
		{
			System.IO.BinaryReader br = new System.IO.BinaryReader(stream);

			if (!Internal.Deserialize(br, out result_)) 
			{
				return false;
			}
			if (!Internal.Deserialize(br, answerInfo_)) 
			{
				return false;
			}
			if (!Internal.Deserialize(br, moneyInfo_)) 
			{
				return false;
			}
			return true;
		}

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
	}


	//--------------------------------------------------------
	// gc_ls_player_clan_rank_list_req
	//--------------------------------------------------------
	public class gc_ls_player_clan_rank_list_req : IObjectBase {
		/// <summary>
		/// Wire order is request info, money info, then the text table, the same layout as
		/// make_clan_req.
		/// </summary>
		private	player_request_info requestInfo_ = new player_request_info();
		private	player_money_info moneyInfo_ = new player_money_info();
		private	System.Collections.Generic.Dictionary<short, string> textTable_ = new System.Collections.Generic.Dictionary<short, string>();

		public gc_ls_player_clan_rank_list_req() 
		{
		}

		public gc_ls_player_clan_rank_list_req(gc_ls_player_clan_rank_list_req from) 
		{
			MergeFrom(from);
		}

		static private TypeInfo gc_ls_player_clan_rank_list_reqTypeInfo_ = new TypeInfo(22894385U, 1, "revol.protocol.gc_ls_player_clan_rank_list_req");

		static public TypeInfo StaticTypeInfo() 
		{
			return gc_ls_player_clan_rank_list_reqTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo() 
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance() 
		{
			return new gc_ls_player_clan_rank_list_req();
		}

		public IObjectBase Clone() 
		{
			return new gc_ls_player_clan_rank_list_req(this);
		}

		public void Clear() 
		{
			requestInfo_.Clear();
			moneyInfo_.Clear();
			textTable_.Clear();
		}

		public bool Initialized() 
		{

			return true;
		}

		public int Size() 
		{
			int __innerSize = 0;

			__innerSize += Internal.Size(requestInfo_);
			__innerSize += Internal.Size(moneyInfo_);
			// 4 is the uint count written before the table; an empty table therefore still adds 4
			// bytes.
			__innerSize += 4;
			// Adds 2 for each short key, for example 4 with two entries, before the string sizes
			// in the loop below.
			__innerSize += 2 * textTable_.Count;
			foreach(System.Collections.Generic.KeyValuePair<short, string> _item in textTable_) {
				__innerSize += Internal.SizeUnicodeString(_item.Value);
			}

			return __innerSize;
		}

		public void CopyFrom(IObjectBase from) 
		{
			CopyFrom((gc_ls_player_clan_rank_list_req)from);
		}

		public void CopyFrom(gc_ls_player_clan_rank_list_req from) 
		{
			// Self-copy returns early; otherwise Clear empties the table so that after MergeFrom
			// it holds exactly the source's keys.
			if (object.ReferenceEquals(from, this)) return;
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from) 
		{
			MergeFrom((gc_ls_player_clan_rank_list_req)from);
		}

		public void MergeFrom(gc_ls_player_clan_rank_list_req from) 
		{
			if (object.ReferenceEquals(from, this)) return;

			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			// Each source pair is added or overwrites the same key; this instance's other keys
			// remain.
			foreach(System.Collections.Generic.KeyValuePair<short, string> _item in from.GetTextTable()) {
				SetTextTable(_item.Key, _item.Value);
			}
		}

		public bool Serialize(System.IO.Stream stream) 
		{
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);

			if (!Internal.Serialize(bw, requestInfo_)) 
			{
				return false;
			}
			if (!Internal.Serialize(bw, moneyInfo_)) 
			{
				return false;
			}
			// Count is written as a uint ahead of the pairs; the reader uses it as its loop bound.
			uint textTableCount = (uint)textTable_.Count;
			if (!Internal.Serialize(bw, textTableCount)) 
			{
				return false;
			}
			// Each pair is a short key followed by its Unicode string, in dictionary enumeration
			// order.
			foreach(System.Collections.Generic.KeyValuePair<short, string> _item in textTable_) {

				if (!Internal.Serialize(bw, _item.Key)) 
				{
					return false;
				}
				if (!Internal.SerializeUnicodeString(bw, _item.Value)) 
				{
					return false;
				}

			}
			return true;
		}

		public bool Deserialize(System.IO.Stream stream) 
		{
			System.IO.BinaryReader br = new System.IO.BinaryReader(stream);

			if (!Internal.Deserialize(br, requestInfo_)) 
			{
				return false;
			}
			if (!Internal.Deserialize(br, moneyInfo_)) 
			{
				return false;
			}
			// The table is read last, after money info, so a stream shorter than the table leaves
			// both nested objects already filled.
			uint textTableCount = 0;
			if (!Internal.Deserialize(br, out textTableCount)) 
			{
				return false;
			}
			for(uint _item_i = 0; _item_i < textTableCount; ++_item_i) 
			{
				short _item_key;
				if (!Internal.Deserialize(br, out _item_key)) 
				{
					return false;
				}
				string _item_value;
				if (!Internal.DeserializeUnicodeString(br, out _item_value)) 
				{
					return false;
				}
				// SetTextTable adds the pair, or overwrites the string of a key already read or
				// already present before this call.
				SetTextTable(_item_key, _item_value);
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

		public System.Collections.Generic.Dictionary<short, string> GetTextTable() 
		{
			// Returns the live dictionary rather than a copy, so changes through it affect this
			// message.
			return textTable_;
		}

		public bool GetTextTable(short key, out string value) 
		{
			return textTable_.TryGetValue(key, out value);
		}

		public string GetTextTable(short key)
		{
			string __innerValue =  string.Empty;
			// On a miss TryGetValue leaves null in __innerValue, so it is reset to string.Empty
			// before returning.
			if (!textTable_.TryGetValue(key, out __innerValue)) { __innerValue = string.Empty; }
			return __innerValue;
		}

		public void SetTextTable(short key, string value) 
		{
			// The indexer assignment adds a new key or replaces the string of an existing one, so
			// the table never holds a key twice.
			textTable_[key] = value;
		}
	}

}
