/*
 * Defines the wire bodies for clan match and clan mission exchanges: three request messages and
 * four answer messages, each a flat record of fields implementing IObjectBase. Every class uses
 * the same pattern. Fields start at zero or at a freshly constructed nested object. Serialize and
 * Deserialize walk the fields in one fixed order through the Internal helpers, using a
 * BinaryWriter or BinaryReader over the caller's stream, and Size sums the same fields. Copying
 * runs from CopyFrom to Clear to MergeFrom, and MergeFrom goes field by field through the public
 * getters and setters. A field added to any class must appear in Clear, Size, MergeFrom, Serialize
 * and Deserialize at the same position, or copies and the byte layout fall out of step.
 */
using System;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol 
{ 
//
// Description: gc_ls_player_clan_match_ans
//
public class gc_ls_player_clan_match_ans : IObjectBase
{
	/// <summary>
	/// Status code, written first on the wire and read first back. The initializer and Clear both
	/// set it to 0.
	/// </summary>
	private Int16 result_ = 0;
	private player_answer_info answerInfo_ = new player_answer_info();
	/// <summary>
	/// The two clan entries and the two odds lists are paired by their number. The wire order is
	/// result, answer info, clan 1, clan 2, odds 1, odds 2, so the clans come before the odds lists
	/// rather than being interleaved with them.
	/// </summary>
	private clan_simple_info clan1Info_ = new clan_simple_info();
	private clan_simple_info clan2Info_ = new clan_simple_info();
	private clan_match_odds_list_info odds1List_ = new clan_match_odds_list_info();
	private clan_match_odds_list_info odds2List_ = new clan_match_odds_list_info();

	public gc_ls_player_clan_match_ans()
	{
	}

	/// <summary>
	/// Copy constructor: it starts from the default field values and then replaces every field
	/// through MergeFrom. Clone builds its result this way.
	/// </summary>
	public gc_ls_player_clan_match_ans(gc_ls_player_clan_match_ans from)
	{
		MergeFrom(from);
	}

	/// <summary>
	/// Type descriptor shared by all instances. The numeric id, the 1 and the name string are
	/// passed to TypeInfo exactly as written, and nothing in this class computes them.
	/// </summary>
	private static TypeInfo gc_ls_player_clan_match_ansTypeInfo_ = new TypeInfo(179461699, 1, "revol.protocol.gc_ls_player_clan_match_ans");
	/// <summary>
	/// you can call this static method to get a type description
	/// </summary>
	/// <returns></returns>
	public static TypeInfo StaticTypeInfo() 
	{
		return gc_ls_player_clan_match_ansTypeInfo_;
	}

	/// <summary>
	/// you can call this member method to get a type description
	/// </summary>
	/// <returns></returns>
	public TypeInfo RuntimeTypeInfo() 
	{
		return StaticTypeInfo();
	}

	/// <summary>
	/// Returns a new instance holding only default values, unlike Clone, which carries every field
	/// value over.
	/// </summary>
	public IObjectBase NewInstance() 
	{
		return new gc_ls_player_clan_match_ans();
	}

	public IObjectBase Clone() 
	{
		return new gc_ls_player_clan_match_ans(this);
	}

	/// <summary>
	/// Resets the scalar to 0 and calls Clear on each nested field in place, rather than assigning
	/// new objects to them.
	/// </summary>
	public void Clear()
	{
		result_ = 0;
		answerInfo_.Clear();
		clan1Info_.Clear();
		clan2Info_.Clear();
		odds1List_.Clear();
		odds2List_.Clear();
	}

	/// <summary>
	/// Reports true unconditionally, because no field is checked here.
	/// </summary>
	public bool Initialized() 
	{
		return true;
	}

	/// <summary>
	/// The total is the sum of what Internal.Size reports for each of the six fields, and they are
	/// the same six that Serialize writes.
	/// </summary>
	public int Size()
	{
		int cb_size_total_ = 0;
		cb_size_total_ += Internal.Size(result_);
		cb_size_total_ += Internal.Size(answerInfo_);
		cb_size_total_ += Internal.Size(clan1Info_);
		cb_size_total_ += Internal.Size(clan2Info_);
		cb_size_total_ += Internal.Size(odds1List_);
		cb_size_total_ += Internal.Size(odds2List_);
		return cb_size_total_;
	}

	public void CopyFrom(IObjectBase from) 
	{
		// The explicit cast throws InvalidCastException when from is another message type. A null
		// passes the cast and the self check, so Clear empties this object before MergeFrom fails
		// on the first getter call.
		CopyFrom((gc_ls_player_clan_match_ans)from);
	}

	public void CopyFrom(gc_ls_player_clan_match_ans from) 
	{
		// The self check must come before Clear; without it, copying an object onto itself would
		// wipe the fields before MergeFrom read them back.
		if (ReferenceEquals(from, this)) return;
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from) 
	{
		MergeFrom((gc_ls_player_clan_match_ans)from);
	}

	public void MergeFrom(gc_ls_player_clan_match_ans from) 
	{
		if (ReferenceEquals(from, this)) return;

		// Each field is replaced by the source's value through the setters and none keeps its
		// previous value, so MergeFrom ends with the same field values as CopyFrom.
		SetResult(from.GetResult());
		SetAnswerInfo(from.GetAnswerInfo());
		SetClan1Info(from.GetClan1Info());
		SetClan2Info(from.GetClan2Info());
		SetOdds1List(from.GetOdds1List());
		SetOdds2List(from.GetOdds2List());
	}

	public bool Serialize(Stream stream) 
	{
		// The writer is never disposed, so the caller's stream is left open after the call
		// returns.
		BinaryWriter bw_ = new BinaryWriter(stream);		
		// Fields are written in declaration order. The first field the Internal helper reports as
		// failed makes the method return false, and bytes already written for earlier fields stay
		// in the stream.
		if (!Internal.Serialize(bw_, result_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, answerInfo_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, clan1Info_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, clan2Info_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, odds1List_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, odds2List_)) {
			return false;
		}

		return true; 
	}

	public bool Deserialize(Stream stream) 
	{
		BinaryReader br_ = new BinaryReader(stream);		
		// result_ is read straight into the field through out, while nested fields are filled in
		// place. On a failed read the method returns false with earlier fields already
		// overwritten, so the message holds a mix of new and old values.
		if (!Internal.Deserialize(br_, out result_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, answerInfo_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, clan1Info_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, clan2Info_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, odds1List_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, odds2List_)) {
			return false;
		}

		return true; 
	}

	public Int16 GetResult() {
		return result_;
	}

	public void SetResult(Int16 value) {
		result_ = value;
	}

	public player_answer_info GetAnswerInfo() {
		return answerInfo_;
	}

	public void SetAnswerInfo(player_answer_info value) {
		answerInfo_ = value;
	}

	public clan_simple_info GetClan1Info() {
		return clan1Info_;
	}

	public void SetClan1Info(clan_simple_info value) {
		clan1Info_ = value;
	}

	public clan_simple_info GetClan2Info() {
		return clan2Info_;
	}

	public void SetClan2Info(clan_simple_info value) {
		clan2Info_ = value;
	}

	public clan_match_odds_list_info GetOdds1List() {
		return odds1List_;
	}

	public void SetOdds1List(clan_match_odds_list_info value) {
		odds1List_ = value;
	}

	public clan_match_odds_list_info GetOdds2List() {
		return odds2List_;
	}

	public void SetOdds2List(clan_match_odds_list_info value) {
		odds2List_ = value;
	}
}

//
// Description: gc_ls_player_make_clan_mission_req
//
public class gc_ls_player_make_clan_mission_req : IObjectBase
{
	/// <summary>
	/// Mission key, written ahead of the request and money info. It is 0 after construction or
	/// Clear.
	/// </summary>
	private Int32 clanMissionKey_ = 0;
	private player_request_info requestInfo_ = new player_request_info();
	private player_money_info moneyInfo_ = new player_money_info();

	public gc_ls_player_make_clan_mission_req()
	{
	}

	/// <summary>
	/// Copy constructor, which Clone relies on: defaults first, then all three fields replaced
	/// through MergeFrom.
	/// </summary>
	public gc_ls_player_make_clan_mission_req(gc_ls_player_make_clan_mission_req from)
	{
		MergeFrom(from);
	}

	/// <summary>
	/// Type descriptor for this request, shared by all instances and passed to TypeInfo as written.
	/// </summary>
	private static TypeInfo gc_ls_player_make_clan_mission_reqTypeInfo_ = new TypeInfo(193929841, 1, "revol.protocol.gc_ls_player_make_clan_mission_req");
	/// <summary>
	/// you can call this static method to get a type description
	/// </summary>
	/// <returns></returns>
	public static TypeInfo StaticTypeInfo() 
	{
		return gc_ls_player_make_clan_mission_reqTypeInfo_;
	}

	/// <summary>
	/// you can call this member method to get a type description
	/// </summary>
	/// <returns></returns>
	public TypeInfo RuntimeTypeInfo() 
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance() 
	{
		return new gc_ls_player_make_clan_mission_req();
	}

	public IObjectBase Clone() 
	{
		return new gc_ls_player_make_clan_mission_req(this);
	}

	/// <summary>
	/// Zeroes the key and clears both nested fields in place.
	/// </summary>
	public void Clear()
	{
		clanMissionKey_ = 0;
		requestInfo_.Clear();
		moneyInfo_.Clear();
	}

	public bool Initialized() 
	{
		return true;
	}

	/// <summary>
	/// Sums the Internal.Size results for the key, the request info and the money info, the three
	/// fields Serialize writes.
	/// </summary>
	public int Size()
	{
		int cb_size_total_ = 0;
		cb_size_total_ += Internal.Size(clanMissionKey_);
		cb_size_total_ += Internal.Size(requestInfo_);
		cb_size_total_ += Internal.Size(moneyInfo_);
		return cb_size_total_;
	}

	public void CopyFrom(IObjectBase from) 
	{
		// A wrong message type fails at this cast with InvalidCastException before any field
		// changes.
		CopyFrom((gc_ls_player_make_clan_mission_req)from);
	}

	public void CopyFrom(gc_ls_player_make_clan_mission_req from) 
	{
		// Guards against self copy, which would otherwise clear the fields before they are read.
		if (ReferenceEquals(from, this)) return;
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from) 
	{
		MergeFrom((gc_ls_player_make_clan_mission_req)from);
	}

	public void MergeFrom(gc_ls_player_make_clan_mission_req from) 
	{
		if (ReferenceEquals(from, this)) return;

		// Same order as Serialize, though only the set of fields matters here since each
		// assignment is independent.
		SetClanMissionKey(from.GetClanMissionKey());
		SetRequestInfo(from.GetRequestInfo());
		SetMoneyInfo(from.GetMoneyInfo());
	}

	public bool Serialize(Stream stream) 
	{
		BinaryWriter bw_ = new BinaryWriter(stream);		
		// Wire order is key, request info, money info. Writing stops at the first failure, and
		// earlier bytes remain in the stream.
		if (!Internal.Serialize(bw_, clanMissionKey_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, requestInfo_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, moneyInfo_)) {
			return false;
		}

		return true; 
	}

	public bool Deserialize(Stream stream) 
	{
		BinaryReader br_ = new BinaryReader(stream);		
		// Reads in the same order Serialize wrote. A failure partway leaves the key or request
		// info already replaced.
		if (!Internal.Deserialize(br_, out clanMissionKey_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, requestInfo_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, moneyInfo_)) {
			return false;
		}

		return true; 
	}

	// <summary>
	// clanMissionKey_: [0]
	// </summary>
	public Int32 GetClanMissionKey() {
		return clanMissionKey_;
	}

	// <summary>
	// clanMissionKey_: [0]
	// </summary>
	public void SetClanMissionKey(Int32 value) {
		clanMissionKey_ = value;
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
}

//
// Description: gc_ls_player_make_clan_mission_ans
//
public class gc_ls_player_make_clan_mission_ans : IObjectBase
{
	/// <summary>
	/// This answer carries only a status code and the answer info, with no mission data.
	/// </summary>
	private Int16 result_ = 0;
	private player_answer_info answerInfo_ = new player_answer_info();

	public gc_ls_player_make_clan_mission_ans()
	{
	}

	/// <summary>
	/// Copy constructor used by Clone; MergeFrom replaces both fields.
	/// </summary>
	public gc_ls_player_make_clan_mission_ans(gc_ls_player_make_clan_mission_ans from)
	{
		MergeFrom(from);
	}

	/// <summary>
	/// Type descriptor for this answer, passed to TypeInfo as written.
	/// </summary>
	private static TypeInfo gc_ls_player_make_clan_mission_ansTypeInfo_ = new TypeInfo(193928931, 1, "revol.protocol.gc_ls_player_make_clan_mission_ans");
	/// <summary>
	/// you can call this static method to get a type description
	/// </summary>
	/// <returns></returns>
	public static TypeInfo StaticTypeInfo() 
	{
		return gc_ls_player_make_clan_mission_ansTypeInfo_;
	}

	/// <summary>
	/// you can call this member method to get a type description
	/// </summary>
	/// <returns></returns>
	public TypeInfo RuntimeTypeInfo() 
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance() 
	{
		return new gc_ls_player_make_clan_mission_ans();
	}

	public IObjectBase Clone() 
	{
		return new gc_ls_player_make_clan_mission_ans(this);
	}

	public void Clear()
	{
		// Resets the status to 0 and clears the answer info in place.
		result_ = 0;
		answerInfo_.Clear();
	}

	public bool Initialized() 
	{
		return true;
	}

	public int Size()
	{
		int cb_size_total_ = 0;
		// Two fields, matching the two that Serialize writes.
		cb_size_total_ += Internal.Size(result_);
		cb_size_total_ += Internal.Size(answerInfo_);
		return cb_size_total_;
	}

	public void CopyFrom(IObjectBase from) 
	{
		CopyFrom((gc_ls_player_make_clan_mission_ans)from);
	}

	public void CopyFrom(gc_ls_player_make_clan_mission_ans from) 
	{
		// The self check keeps Clear from wiping the source when both sides are the same object.
		if (ReferenceEquals(from, this)) return;
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from) 
	{
		MergeFrom((gc_ls_player_make_clan_mission_ans)from);
	}

	public void MergeFrom(gc_ls_player_make_clan_mission_ans from) 
	{
		if (ReferenceEquals(from, this)) return;

		SetResult(from.GetResult());
		SetAnswerInfo(from.GetAnswerInfo());
	}

	public bool Serialize(Stream stream) 
	{
		BinaryWriter bw_ = new BinaryWriter(stream);		
		// Status first, then answer info. Writing stops at the first failure.
		if (!Internal.Serialize(bw_, result_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, answerInfo_)) {
			return false;
		}

		return true; 
	}

	public bool Deserialize(Stream stream) 
	{
		BinaryReader br_ = new BinaryReader(stream);		
		// A failed answer-info read returns false after result_ has already been replaced.
		if (!Internal.Deserialize(br_, out result_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, answerInfo_)) {
			return false;
		}

		return true; 
	}

	// <summary>
	// result_ : [0]
	// </summary>
	public Int16 GetResult() {
		return result_;
	}

	// <summary>
	// result_ : [0]
	// </summary>
	public void SetResult(Int16 value) {
		result_ = value;
	}

	public player_answer_info GetAnswerInfo() {
		return answerInfo_;
	}

	public void SetAnswerInfo(player_answer_info value) {
		answerInfo_ = value;
	}
}

//
// Description: gc_ls_player_clan_mission_req
//
public class gc_ls_player_clan_mission_req : IObjectBase
{
	/// <summary>
	/// Holds the same two fields, in the same order, as the table request, so the Serialize output
	/// of the two classes has the same layout; in this file only the type descriptor tells them
	/// apart. The make-mission request adds its key in front of these two fields.
	/// </summary>
	private player_request_info requestInfo_ = new player_request_info();
	private player_money_info moneyInfo_ = new player_money_info();

	public gc_ls_player_clan_mission_req()
	{
	}

	/// <summary>
	/// Copy constructor used by Clone; both fields are replaced through MergeFrom.
	/// </summary>
	public gc_ls_player_clan_mission_req(gc_ls_player_clan_mission_req from)
	{
		MergeFrom(from);
	}

	/// <summary>
	/// Type descriptor for this request, passed to TypeInfo as written.
	/// </summary>
	private static TypeInfo gc_ls_player_clan_mission_reqTypeInfo_ = new TypeInfo(74052209, 1, "revol.protocol.gc_ls_player_clan_mission_req");
	/// <summary>
	/// you can call this static method to get a type description
	/// </summary>
	/// <returns></returns>
	public static TypeInfo StaticTypeInfo() 
	{
		return gc_ls_player_clan_mission_reqTypeInfo_;
	}

	/// <summary>
	/// you can call this member method to get a type description
	/// </summary>
	/// <returns></returns>
	public TypeInfo RuntimeTypeInfo() 
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance() 
	{
		return new gc_ls_player_clan_mission_req();
	}

	public IObjectBase Clone() 
	{
		return new gc_ls_player_clan_mission_req(this);
	}

	public void Clear()
	{
		// With no scalar field here, clearing means clearing both nested fields in place.
		requestInfo_.Clear();
		moneyInfo_.Clear();
	}

	public bool Initialized() 
	{
		return true;
	}

	public int Size()
	{
		int cb_size_total_ = 0;
		cb_size_total_ += Internal.Size(requestInfo_);
		cb_size_total_ += Internal.Size(moneyInfo_);
		return cb_size_total_;
	}

	public void CopyFrom(IObjectBase from) 
	{
		CopyFrom((gc_ls_player_clan_mission_req)from);
	}

	public void CopyFrom(gc_ls_player_clan_mission_req from) 
	{
		// Guards self copy before Clear runs.
		if (ReferenceEquals(from, this)) return;
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from) 
	{
		MergeFrom((gc_ls_player_clan_mission_req)from);
	}

	public void MergeFrom(gc_ls_player_clan_mission_req from) 
	{
		if (ReferenceEquals(from, this)) return;

		SetRequestInfo(from.GetRequestInfo());
		SetMoneyInfo(from.GetMoneyInfo());
	}

	public bool Serialize(Stream stream) 
	{
		BinaryWriter bw_ = new BinaryWriter(stream);		
		// Request info is written before money info, and Deserialize must read them in that order.
		if (!Internal.Serialize(bw_, requestInfo_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, moneyInfo_)) {
			return false;
		}

		return true; 
	}

	public bool Deserialize(Stream stream) 
	{
		BinaryReader br_ = new BinaryReader(stream);		
		// A failed money-info read returns false after the request info has already been
		// overwritten.
		if (!Internal.Deserialize(br_, requestInfo_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, moneyInfo_)) {
			return false;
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
}

//
// Description: gc_ls_player_clan_mission_ans
//
public class gc_ls_player_clan_mission_ans : IObjectBase
{
	/// <summary>
	/// Status code, followed on the wire by answer info, mission info and history list, in that
	/// order.
	/// </summary>
	private Int16 result_ = 0;
	private player_answer_info answerInfo_ = new player_answer_info();
	private game_clan_mission_info missionInfo_ = new game_clan_mission_info();
	private player_clan_mission_history_list_info historyListInfo_ = new player_clan_mission_history_list_info();

	public gc_ls_player_clan_mission_ans()
	{
	}

	/// <summary>
	/// Copy constructor used by Clone; all four fields are replaced through MergeFrom.
	/// </summary>
	public gc_ls_player_clan_mission_ans(gc_ls_player_clan_mission_ans from)
	{
		MergeFrom(from);
	}

	/// <summary>
	/// Type descriptor for this answer, passed to TypeInfo as written.
	/// </summary>
	private static TypeInfo gc_ls_player_clan_mission_ansTypeInfo_ = new TypeInfo(74043107, 1, "revol.protocol.gc_ls_player_clan_mission_ans");
	/// <summary>
	/// you can call this static method to get a type description
	/// </summary>
	/// <returns></returns>
	public static TypeInfo StaticTypeInfo() 
	{
		return gc_ls_player_clan_mission_ansTypeInfo_;
	}

	/// <summary>
	/// you can call this member method to get a type description
	/// </summary>
	/// <returns></returns>
	public TypeInfo RuntimeTypeInfo() 
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance() 
	{
		return new gc_ls_player_clan_mission_ans();
	}

	public IObjectBase Clone() 
	{
		return new gc_ls_player_clan_mission_ans(this);
	}

	public void Clear()
	{
		// Zeroes the status and clears the three nested fields in place.
		result_ = 0;
		answerInfo_.Clear();
		missionInfo_.Clear();
		historyListInfo_.Clear();
	}

	public bool Initialized() 
	{
		return true;
	}

	public int Size()
	{
		// Sums all four fields, matching what Serialize writes.
		int cb_size_total_ = 0;
		cb_size_total_ += Internal.Size(result_);
		cb_size_total_ += Internal.Size(answerInfo_);
		cb_size_total_ += Internal.Size(missionInfo_);
		cb_size_total_ += Internal.Size(historyListInfo_);
		return cb_size_total_;
	}

	public void CopyFrom(IObjectBase from) 
	{
		// A null from passes this cast, and CopyFrom then clears this object before failing on the
		// first getter.
		CopyFrom((gc_ls_player_clan_mission_ans)from);
	}

	public void CopyFrom(gc_ls_player_clan_mission_ans from) 
	{
		// The self check must precede Clear, or a self copy would erase the fields it is about to
		// read.
		if (ReferenceEquals(from, this)) return;
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from) 
	{
		MergeFrom((gc_ls_player_clan_mission_ans)from);
	}

	public void MergeFrom(gc_ls_player_clan_mission_ans from) 
	{
		if (ReferenceEquals(from, this)) return;

		// Each field is replaced by the source's value, so the mission info and the history list
		// from this object are not kept.
		SetResult(from.GetResult());
		SetAnswerInfo(from.GetAnswerInfo());
		SetMissionInfo(from.GetMissionInfo());
		SetHistoryListInfo(from.GetHistoryListInfo());
	}

	public bool Serialize(Stream stream) 
	{
		BinaryWriter bw_ = new BinaryWriter(stream);		
		// Fields are written in declaration order, and the method stops at the first one the
		// Internal helper rejects.
		if (!Internal.Serialize(bw_, result_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, answerInfo_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, missionInfo_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, historyListInfo_)) {
			return false;
		}

		return true; 
	}

	public bool Deserialize(Stream stream) 
	{
		BinaryReader br_ = new BinaryReader(stream);		
		// Reads mirror the write order. A failure on the history list still leaves result, answer
		// info and mission info replaced.
		if (!Internal.Deserialize(br_, out result_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, answerInfo_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, missionInfo_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, historyListInfo_)) {
			return false;
		}

		return true; 
	}

	public Int16 GetResult() {
		return result_;
	}

	public void SetResult(Int16 value) {
		result_ = value;
	}

	public player_answer_info GetAnswerInfo() {
		return answerInfo_;
	}

	public void SetAnswerInfo(player_answer_info value) {
		answerInfo_ = value;
	}

	// <summary>
	// missionInfo_: 클랜업에 관련된 미션 정보
	// </summary>
	public game_clan_mission_info GetMissionInfo() {
		return missionInfo_;
	}

	// <summary>
	// missionInfo_: 클랜업에 관련된 미션 정보
	// </summary>
	public void SetMissionInfo(game_clan_mission_info value) {
		missionInfo_ = value;
	}

	// <summary>
	// historyListInfo_: 각 게임별 미션 수행 기록
	// </summary>
	public player_clan_mission_history_list_info GetHistoryListInfo() {
		return historyListInfo_;
	}

	// <summary>
	// historyListInfo_: 각 게임별 미션 수행 기록
	// </summary>
	public void SetHistoryListInfo(player_clan_mission_history_list_info value) {
		historyListInfo_ = value;
	}
}

//
// Description: gc_ls_player_clan_mission_table_req
//
public class gc_ls_player_clan_mission_table_req : IObjectBase
{
	/// <summary>
	/// Same two fields as the plain mission request, in the same order.
	/// </summary>
	private player_request_info requestInfo_ = new player_request_info();
	private player_money_info moneyInfo_ = new player_money_info();

	public gc_ls_player_clan_mission_table_req()
	{
	}

	/// <summary>
	/// Copy constructor used by Clone; both fields are replaced through MergeFrom.
	/// </summary>
	public gc_ls_player_clan_mission_table_req(gc_ls_player_clan_mission_table_req from)
	{
		MergeFrom(from);
	}

	/// <summary>
	/// Type descriptor for the table request, passed to TypeInfo as written.
	/// </summary>
	private static TypeInfo gc_ls_player_clan_mission_table_reqTypeInfo_ = new TypeInfo(222599169, 1, "revol.protocol.gc_ls_player_clan_mission_table_req");
	/// <summary>
	/// you can call this static method to get a type description
	/// </summary>
	/// <returns></returns>
	public static TypeInfo StaticTypeInfo() 
	{
		return gc_ls_player_clan_mission_table_reqTypeInfo_;
	}

	/// <summary>
	/// you can call this member method to get a type description
	/// </summary>
	/// <returns></returns>
	public TypeInfo RuntimeTypeInfo() 
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance() 
	{
		return new gc_ls_player_clan_mission_table_req();
	}

	public IObjectBase Clone() 
	{
		return new gc_ls_player_clan_mission_table_req(this);
	}

	public void Clear()
	{
		// Clears both nested fields in place; there is no scalar field to reset.
		requestInfo_.Clear();
		moneyInfo_.Clear();
	}

	public bool Initialized() 
	{
		return true;
	}

	public int Size()
	{
		int cb_size_total_ = 0;
		cb_size_total_ += Internal.Size(requestInfo_);
		cb_size_total_ += Internal.Size(moneyInfo_);
		return cb_size_total_;
	}

	public void CopyFrom(IObjectBase from) 
	{
		CopyFrom((gc_ls_player_clan_mission_table_req)from);
	}

	public void CopyFrom(gc_ls_player_clan_mission_table_req from) 
	{
		// Guards self copy, which would otherwise clear the source before reading it.
		if (ReferenceEquals(from, this)) return;
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from) 
	{
		MergeFrom((gc_ls_player_clan_mission_table_req)from);
	}

	public void MergeFrom(gc_ls_player_clan_mission_table_req from) 
	{
		if (ReferenceEquals(from, this)) return;

		SetRequestInfo(from.GetRequestInfo());
		SetMoneyInfo(from.GetMoneyInfo());
	}

	public bool Serialize(Stream stream) 
	{
		BinaryWriter bw_ = new BinaryWriter(stream);		
		// Request info is written first, then money info. A failure on either returns false and
		// leaves any bytes already written in the stream.
		if (!Internal.Serialize(bw_, requestInfo_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, moneyInfo_)) {
			return false;
		}

		return true; 
	}

	public bool Deserialize(Stream stream) 
	{
		BinaryReader br_ = new BinaryReader(stream);		
		// A failed read partway leaves the request info replaced and the money info unchanged or
		// partly filled.
		if (!Internal.Deserialize(br_, requestInfo_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, moneyInfo_)) {
			return false;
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
}

//
// Description: gc_ls_player_clan_mission_table_ans
//
public class gc_ls_player_clan_mission_table_ans : IObjectBase
{
	/// <summary>
	/// Status code, followed by answer info and the two summary lists.
	/// </summary>
	private Int16 result_ = 0;
	private player_answer_info answerInfo_ = new player_answer_info();
	/// <summary>
	/// Both lists have the same type and are told apart only by their position. Swapping their
	/// order in Serialize or Deserialize alone would silently exchange them rather than fail.
	/// </summary>
	private game_clan_mission_summary_list_info availableListInfo_ = new game_clan_mission_summary_list_info();
	private game_clan_mission_summary_list_info disableListInfo_ = new game_clan_mission_summary_list_info();

	public gc_ls_player_clan_mission_table_ans()
	{
	}

	/// <summary>
	/// Copy constructor used by Clone; all four fields are replaced through MergeFrom.
	/// </summary>
	public gc_ls_player_clan_mission_table_ans(gc_ls_player_clan_mission_table_ans from)
	{
		MergeFrom(from);
	}

	/// <summary>
	/// Type descriptor for the table answer, passed to TypeInfo as written.
	/// </summary>
	private static TypeInfo gc_ls_player_clan_mission_table_ansTypeInfo_ = new TypeInfo(222603411, 1, "revol.protocol.gc_ls_player_clan_mission_table_ans");
	/// <summary>
	/// you can call this static method to get a type description
	/// </summary>
	/// <returns></returns>
	public static TypeInfo StaticTypeInfo() 
	{
		return gc_ls_player_clan_mission_table_ansTypeInfo_;
	}

	/// <summary>
	/// you can call this member method to get a type description
	/// </summary>
	/// <returns></returns>
	public TypeInfo RuntimeTypeInfo() 
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance() 
	{
		return new gc_ls_player_clan_mission_table_ans();
	}

	public IObjectBase Clone() 
	{
		return new gc_ls_player_clan_mission_table_ans(this);
	}

	public void Clear()
	{
		// Zeroes the status and clears answer info and both lists in place.
		result_ = 0;
		answerInfo_.Clear();
		availableListInfo_.Clear();
		disableListInfo_.Clear();
	}

	public bool Initialized() 
	{
		return true;
	}

	public int Size()
	{
		// Four fields, in the same order Serialize writes them.
		int cb_size_total_ = 0;
		cb_size_total_ += Internal.Size(result_);
		cb_size_total_ += Internal.Size(answerInfo_);
		cb_size_total_ += Internal.Size(availableListInfo_);
		cb_size_total_ += Internal.Size(disableListInfo_);
		return cb_size_total_;
	}

	public void CopyFrom(IObjectBase from) 
	{
		CopyFrom((gc_ls_player_clan_mission_table_ans)from);
	}

	public void CopyFrom(gc_ls_player_clan_mission_table_ans from) 
	{
		// The self check comes before Clear so a self copy leaves the fields intact.
		if (ReferenceEquals(from, this)) return;
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from) 
	{
		MergeFrom((gc_ls_player_clan_mission_table_ans)from);
	}

	public void MergeFrom(gc_ls_player_clan_mission_table_ans from) 
	{
		if (ReferenceEquals(from, this)) return;

		SetResult(from.GetResult());
		SetAnswerInfo(from.GetAnswerInfo());
		// The available list is copied before the disabled list, matching the wire order, though
		// here the order does not affect the result.
		SetAvailableListInfo(from.GetAvailableListInfo());
		SetDisableListInfo(from.GetDisableListInfo());
	}

	public bool Serialize(Stream stream) 
	{
		BinaryWriter bw_ = new BinaryWriter(stream);		
		// Wire order is result, answer info, available list, disabled list. Writing stops at the
		// first failure.
		if (!Internal.Serialize(bw_, result_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, answerInfo_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, availableListInfo_)) {
			return false;
		}
		if (!Internal.Serialize(bw_, disableListInfo_)) {
			return false;
		}

		return true; 
	}

	public bool Deserialize(Stream stream) 
	{
		BinaryReader br_ = new BinaryReader(stream);		
		// Reads in the same order. If the disabled list fails, the available list already holds
		// the new data when false is returned.
		if (!Internal.Deserialize(br_, out result_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, answerInfo_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, availableListInfo_)) {
			return false;
		}
		if (!Internal.Deserialize(br_, disableListInfo_)) {
			return false;
		}

		return true; 
	}

	public Int16 GetResult() {
		return result_;
	}

	public void SetResult(Int16 value) {
		result_ = value;
	}

	public player_answer_info GetAnswerInfo() {
		return answerInfo_;
	}

	public void SetAnswerInfo(player_answer_info value) {
		answerInfo_ = value;
	}

	public game_clan_mission_summary_list_info GetAvailableListInfo() {
		return availableListInfo_;
	}

	public void SetAvailableListInfo(game_clan_mission_summary_list_info value) {
		availableListInfo_ = value;
	}

	// <summary>
	// disableListInfo_: 만들어진 미션들
	// </summary>
	public game_clan_mission_summary_list_info GetDisableListInfo() {
		return disableListInfo_;
	}

	// <summary>
	// disableListInfo_: 만들어진 미션들
	// </summary>
	public void SetDisableListInfo(game_clan_mission_summary_list_info value) {
		disableListInfo_ = value;
	}
}

}
