/*
 * Defines three request messages that carry only a request-info block and three answer messages
 * that carry a short result plus nested table or league blocks. Every class implements IObjectBase
 * in the same way. A static TypeInfo identifies the class. Size, Serialize and Deserialize walk
 * the fields in one fixed order through the Internal helpers. CopyFrom clears the message and then
 * calls MergeFrom, which reassigns each field through its setter. Getters and setters pass
 * references, so merged or cloned messages share their nested objects with the source.
 */
using UnityEngine;
using System.IO;
using PelteRa.NET.Wave;
using tellalix.protocol;
using tellalix.server;
// **************************
// Module: gc_ls_game_const_table
// **************************
namespace tellalix.protocol
{
	/// <summary>
	/// Holds a short result, an answer-info block and eleven table blocks. The field initializers
	/// create all twelve nested objects, so a new instance can be cleared, sized or serialized
	/// straight away.
	/// </summary>
	public class gc_ls_game_const_table_ans : IObjectBase
	{
		private short result_;
		private game_answer_info answerInfo_ = new game_answer_info();
		private game_car_table_info carTableInfo_ = new game_car_table_info();
		private game_car_common_info carCommonInfo_ = new game_car_common_info();
		private game_crew_level_table_info crewLevelTableInfo_ = new game_crew_level_table_info();
		private game_crew_table_info crewTableInfo_ = new game_crew_table_info();
		private game_scout_table_info scoutTableInfo_ = new game_scout_table_info();
		private game_car_gasoline_table_info carGasolineTableInfo_ = new game_car_gasoline_table_info();
		private game_car_level_table_info carLevelTableInfo_ = new game_car_level_table_info();
		private game_stage_table_info stageTableInfo_ = new game_stage_table_info();
		private game_track_table_info trackTableInfo_ = new game_track_table_info();
		private game_player_level_table_info playerLevelTableInfo_ = new game_player_level_table_info();
		private game_card_table_info cardTableInfo_ = new game_card_table_info();

		public gc_ls_game_const_table_ans()
		{
		}


		/// <summary>
		/// The field initializers run before this body, so twelve fresh nested objects are built
		/// first. MergeFrom then replaces them with references to the objects held by from, so the
		/// copy shares them with from.
		/// </summary>
		public gc_ls_game_const_table_ans(gc_ls_game_const_table_ans from)
		{
			MergeFrom(from);
		}


		/// <summary>
		/// Built once per class from a numeric id, a 1 and the full type name. Each class in this
		/// code uses a different id, and RuntimeTypeInfo returns this same object for every
		/// instance.
		/// </summary>
		private static TypeInfo gc_ls_game_const_table_ansTypeInfo_ = new TypeInfo((uint)(152385859), 1, "tellalix.protocol.gc_ls_game_const_table_ans");


		public static TypeInfo StaticTypeInfo() {
			return gc_ls_game_const_table_ansTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo() {
			return StaticTypeInfo();
		}

		/// <summary>
		/// Returns an empty message of the same type, whereas Clone carries the current values.
		/// </summary>
		public IObjectBase NewInstance() {
			return new gc_ls_game_const_table_ans();
		}

		/// <summary>
		/// Clone goes through the copy constructor, so it is shallow. result_ is copied by value,
		/// but the clone and this message hold the same nested table objects, and a change through
		/// one shows in the other.
		/// </summary>
		public IObjectBase Clone() {
			return new gc_ls_game_const_table_ans(this);
		}

		/// <summary>
		/// Nested blocks are emptied in place, not replaced. Any other message holding the same
		/// objects, such as one this message was merged from, sees them emptied too.
		/// </summary>
		public void Clear() {
			result_ = 0;
			answerInfo_.Clear();
			carTableInfo_.Clear();
			carCommonInfo_.Clear();
			crewLevelTableInfo_.Clear();
			crewTableInfo_.Clear();
			scoutTableInfo_.Clear();
			carGasolineTableInfo_.Clear();
			carLevelTableInfo_.Clear();
			stageTableInfo_.Clear();
			trackTableInfo_.Clear();
			playerLevelTableInfo_.Clear();
			cardTableInfo_.Clear();
		}
		/// <summary>
		/// There is no required-field check, so any instance, even a cleared one, reports true.
		/// </summary>
		public bool Initialized() {
			return true;
		}

		/// <summary>
		/// Adds up the per-field sizes from Internal, in the same field order that Serialize
		/// writes. A new field has to be added here, in Serialize, Deserialize, Clear and MergeFrom
		/// together, or the size and the wire layout drift apart.
		/// </summary>
		public int Size() {
			int __size__ = 0;
			__size__ += Internal.Size(result_);
			__size__ += Internal.Size(answerInfo_);
			__size__ += Internal.Size(carTableInfo_);
			__size__ += Internal.Size(carCommonInfo_);
			__size__ += Internal.Size(crewLevelTableInfo_);
			__size__ += Internal.Size(crewTableInfo_);
			__size__ += Internal.Size(scoutTableInfo_);
			__size__ += Internal.Size(carGasolineTableInfo_);
			__size__ += Internal.Size(carLevelTableInfo_);
			__size__ += Internal.Size(stageTableInfo_);
			__size__ += Internal.Size(trackTableInfo_);
			__size__ += Internal.Size(playerLevelTableInfo_);
			__size__ += Internal.Size(cardTableInfo_);
			return __size__;
		}

		/// <summary>
		/// The explicit cast throws InvalidCastException when from is a different message type. A
		/// null passes the cast and reaches the typed overload.
		/// </summary>
		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_game_const_table_ans) from);
		}


		/// <summary>
		/// With a null argument, Clear runs first and MergeFrom then throws NullReferenceException
		/// on from.GetResult, so this message is left cleared.
		/// </summary>
		public void CopyFrom(gc_ls_game_const_table_ans from)
		{
			// Without this guard, copying a message onto itself would clear it, and MergeFrom's
			// own self-check would then return, so the contents would be lost.
			if ((object) from == this) {
				return;
			}
			// MergeFrom overwrites every field anyway. What Clear adds here is that the nested
			// objects held before the copy are emptied before they are dropped.
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_game_const_table_ans) from);
		}


		/// <summary>
		/// Despite its name, this overwrites every field. result_ is copied by value, and each
		/// nested block becomes the very object that from holds, so nothing of this message's
		/// earlier nested content remains attached.
		/// </summary>
		public void MergeFrom(gc_ls_game_const_table_ans from)
		{
			// The cast to object makes this a plain reference comparison, unaffected by any ==
			// operator overload.
			if ((object) from == this) {
				return;
			}
			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetCarTableInfo(from.GetCarTableInfo());
			SetCarCommonInfo(from.GetCarCommonInfo());
			SetCrewLevelTableInfo(from.GetCrewLevelTableInfo());
			SetCrewTableInfo(from.GetCrewTableInfo());
			SetScoutTableInfo(from.GetScoutTableInfo());
			SetCarGasolineTableInfo(from.GetCarGasolineTableInfo());
			SetCarLevelTableInfo(from.GetCarLevelTableInfo());
			SetStageTableInfo(from.GetStageTableInfo());
			SetTrackTableInfo(from.GetTrackTableInfo());
			SetPlayerLevelTableInfo(from.GetPlayerLevelTableInfo());
			SetCardTableInfo(from.GetCardTableInfo());
		}

		public bool Serialize(Stream stream)
		{
			// The BinaryWriter wraps the caller's stream and is never disposed. Disposing it would
			// close the underlying stream, so leaving it open lets the caller keep writing.
			BinaryWriter os = new BinaryWriter(stream);
			// Writing stops at the first field whose Internal.Serialize returns false. Fields
			// already written stay in the stream, so after a false result the stream holds an
			// incomplete message.
			if(!(Internal.Serialize(os, result_))) {
				return false;
			}
			if(!(Internal.Serialize(os, answerInfo_))) {
				return false;
			}
			if(!(Internal.Serialize(os, carTableInfo_))) {
				return false;
			}
			if(!(Internal.Serialize(os, carCommonInfo_))) {
				return false;
			}
			if(!(Internal.Serialize(os, crewLevelTableInfo_))) {
				return false;
			}
			if(!(Internal.Serialize(os, crewTableInfo_))) {
				return false;
			}
			if(!(Internal.Serialize(os, scoutTableInfo_))) {
				return false;
			}
			if(!(Internal.Serialize(os, carGasolineTableInfo_))) {
				return false;
			}
			if(!(Internal.Serialize(os, carLevelTableInfo_))) {
				return false;
			}
			if(!(Internal.Serialize(os, stageTableInfo_))) {
				return false;
			}
			if(!(Internal.Serialize(os, trackTableInfo_))) {
				return false;
			}
			if(!(Internal.Serialize(os, playerLevelTableInfo_))) {
				return false;
			}
			if(!(Internal.Serialize(os, cardTableInfo_))) {
				return false;
			}
			return true;
		}

		public bool Deserialize(Stream stream)
		{
			// Reads the fields in exactly the order Serialize writes them. Swapping two fields on
			// either side misaligns every field after them.
			BinaryReader __is__ = new BinaryReader(stream);
			// result_ is a value type, so it is filled through out. The nested blocks are passed
			// as references and filled in place.
			if(!(Internal.Deserialize(__is__, out result_))) {
				return false;
			}
			// Nothing is cleared first. Suppose the read of carTableInfo_ returns false: result_
			// and answerInfo_ already hold the new values, carTableInfo_ holds whatever the failed
			// call stored, and the ten tables after it keep their earlier contents.
			if(!(Internal.Deserialize(__is__, answerInfo_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, carTableInfo_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, carCommonInfo_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, crewLevelTableInfo_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, crewTableInfo_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, scoutTableInfo_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, carGasolineTableInfo_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, carLevelTableInfo_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, stageTableInfo_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, trackTableInfo_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, playerLevelTableInfo_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, cardTableInfo_))) {
				return false;
			}
			return true;
		}
		public short GetResult() {
			return result_;
		}

		public void SetResult(short value) {
			result_ = value;
		}

		/// <summary>
		/// Returns the live nested object, not a copy. Edits made through it change this message
		/// and every message sharing that object.
		/// </summary>
		public game_answer_info GetAnswerInfo() {
			return answerInfo_;
		}

		/// <summary>
		/// Stores the given reference as it is. The previous object is dropped from this message
		/// but is not cleared.
		/// </summary>
		public void SetAnswerInfo(game_answer_info value) {
			answerInfo_ = value;
		}

		public game_car_table_info GetCarTableInfo() {
			return carTableInfo_;
		}

		public void SetCarTableInfo(game_car_table_info value) {
			carTableInfo_ = value;
		}

		public game_car_common_info GetCarCommonInfo() {
			return carCommonInfo_;
		}

		public void SetCarCommonInfo(game_car_common_info value) {
			carCommonInfo_ = value;
		}

		public game_crew_level_table_info GetCrewLevelTableInfo() {
			return crewLevelTableInfo_;
		}

		public void SetCrewLevelTableInfo(game_crew_level_table_info value) {
			crewLevelTableInfo_ = value;
		}

		public game_crew_table_info GetCrewTableInfo() {
			return crewTableInfo_;
		}

		public void SetCrewTableInfo(game_crew_table_info value) {
			crewTableInfo_ = value;
		}

		public game_scout_table_info GetScoutTableInfo() {
			return scoutTableInfo_;
		}

		public void SetScoutTableInfo(game_scout_table_info value) {
			scoutTableInfo_ = value;
		}

		public game_car_gasoline_table_info GetCarGasolineTableInfo() {
			return carGasolineTableInfo_;
		}

		public void SetCarGasolineTableInfo(game_car_gasoline_table_info value) {
			carGasolineTableInfo_ = value;
		}

		public game_car_level_table_info GetCarLevelTableInfo() {
			return carLevelTableInfo_;
		}

		public void SetCarLevelTableInfo(game_car_level_table_info value) {
			carLevelTableInfo_ = value;
		}

		public game_stage_table_info GetStageTableInfo() {
			return stageTableInfo_;
		}

		public void SetStageTableInfo(game_stage_table_info value) {
			stageTableInfo_ = value;
		}

		public game_track_table_info GetTrackTableInfo() {
			return trackTableInfo_;
		}

		public void SetTrackTableInfo(game_track_table_info value) {
			trackTableInfo_ = value;
		}

		public game_player_level_table_info GetPlayerLevelTableInfo() {
			return playerLevelTableInfo_;
		}

		public void SetPlayerLevelTableInfo(game_player_level_table_info value) {
			playerLevelTableInfo_ = value;
		}

		public game_card_table_info GetCardTableInfo() {
			return cardTableInfo_;
		}

		public void SetCardTableInfo(game_card_table_info value) {
			cardTableInfo_ = value;
		}

	}
}



// **************************
// Module: gc_ls_game_gacha_table
// **************************
namespace tellalix.protocol
{
	/// <summary>
	/// Holds only a request-info block, so its size and wire form are exactly those of that block.
	/// </summary>
	public class gc_ls_game_gacha_table_req : IObjectBase
	{
		private game_request_info requestInfo_ = new game_request_info();

		public gc_ls_game_gacha_table_req()
		{
		}


		/// <summary>
		/// The new request shares its requestInfo_ object with from.
		/// </summary>
		public gc_ls_game_gacha_table_req(gc_ls_game_gacha_table_req from)
		{
			MergeFrom(from);
		}


		/// <summary>
		/// This id differs from those of the answer and the other requests, so it is the only thing
		/// here that tells this request apart from the league and shop requests, which have the
		/// same fields.
		/// </summary>
		private static TypeInfo gc_ls_game_gacha_table_reqTypeInfo_ = new TypeInfo((uint)(89785025), 1, "tellalix.protocol.gc_ls_game_gacha_table_req");


		public static TypeInfo StaticTypeInfo() {
			return gc_ls_game_gacha_table_reqTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo() {
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance() {
			return new gc_ls_game_gacha_table_req();
		}

		public IObjectBase Clone() {
			return new gc_ls_game_gacha_table_req(this);
		}

		/// <summary>
		/// Empties requestInfo_ in place, which also affects any message that shares that object.
		/// </summary>
		public void Clear() {
			requestInfo_.Clear();
		}
		public bool Initialized() {
			return true;
		}

		public int Size() {
			int __size__ = 0;
			__size__ += Internal.Size(requestInfo_);
			return __size__;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_game_gacha_table_req) from);
		}


		public void CopyFrom(gc_ls_game_gacha_table_req from)
		{
			// Prevents a self-copy from clearing requestInfo_. The MergeFrom guard would then
			// return, leaving the request empty.
			if ((object) from == this) {
				return;
			}
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_game_gacha_table_req) from);
		}


		public void MergeFrom(gc_ls_game_gacha_table_req from)
		{
			if ((object) from == this) {
				return;
			}
			// After this call both requests point to the same request-info object.
			SetRequestInfo(from.GetRequestInfo());
		}

		public bool Serialize(Stream stream)
		{
			// The writer is left undisposed so that the caller's stream stays open.
			BinaryWriter os = new BinaryWriter(stream);
			if(!(Internal.Serialize(os, requestInfo_))) {
				return false;
			}
			return true;
		}

		public bool Deserialize(Stream stream)
		{
			BinaryReader __is__ = new BinaryReader(stream);
			// On false, requestInfo_ keeps whatever Internal.Deserialize stored before it stopped,
			// because nothing is reset beforehand.
			if(!(Internal.Deserialize(__is__, requestInfo_))) {
				return false;
			}
			return true;
		}
		public game_request_info GetRequestInfo() {
			return requestInfo_;
		}

		public void SetRequestInfo(game_request_info value) {
			requestInfo_ = value;
		}

	}
}


namespace tellalix.protocol
{
	/// <summary>
	/// Holds a short result, an answer-info block, a gacha table block and a player-answer-info
	/// block. Among the answers here, it is the only one that carries player_answer_info.
	/// </summary>
	public class gc_ls_game_gacha_table_ans : IObjectBase
	{
		private short result_;
		private game_answer_info answerInfo_ = new game_answer_info();
		private game_gacha_table_info gachaTableInfo_ = new game_gacha_table_info();
		private player_answer_info playerAnswerInfo_ = new player_answer_info();

		public gc_ls_game_gacha_table_ans()
		{
		}


		/// <summary>
		/// The nested blocks are shared with from, not duplicated, and only result_ is copied by
		/// value.
		/// </summary>
		public gc_ls_game_gacha_table_ans(gc_ls_game_gacha_table_ans from)
		{
			MergeFrom(from);
		}


		/// <summary>
		/// This id differs from that of the matching request, so a reader can tell the request and
		/// the answer apart even though both belong to the gacha table exchange.
		/// </summary>
		private static TypeInfo gc_ls_game_gacha_table_ansTypeInfo_ = new TypeInfo((uint)(89800275), 1, "tellalix.protocol.gc_ls_game_gacha_table_ans");


		public static TypeInfo StaticTypeInfo() {
			return gc_ls_game_gacha_table_ansTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo() {
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance() {
			return new gc_ls_game_gacha_table_ans();
		}

		public IObjectBase Clone() {
			return new gc_ls_game_gacha_table_ans(this);
		}

		/// <summary>
		/// Sets the result back to 0 and empties the three nested blocks in place.
		/// </summary>
		public void Clear() {
			result_ = 0;
			answerInfo_.Clear();
			gachaTableInfo_.Clear();
			playerAnswerInfo_.Clear();
		}
		public bool Initialized() {
			return true;
		}

		public int Size() {
			int __size__ = 0;
			__size__ += Internal.Size(result_);
			__size__ += Internal.Size(answerInfo_);
			__size__ += Internal.Size(gachaTableInfo_);
			__size__ += Internal.Size(playerAnswerInfo_);
			return __size__;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_game_gacha_table_ans) from);
		}


		public void CopyFrom(gc_ls_game_gacha_table_ans from)
		{
			// Copying onto itself would otherwise clear all four fields with nothing to restore
			// them.
			if ((object) from == this) {
				return;
			}
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_game_gacha_table_ans) from);
		}


		public void MergeFrom(gc_ls_game_gacha_table_ans from)
		{
			if ((object) from == this) {
				return;
			}
			// Four assignments. The result is copied, and the three nested references now point to
			// from's objects.
			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetGachaTableInfo(from.GetGachaTableInfo());
			SetPlayerAnswerInfo(from.GetPlayerAnswerInfo());
		}

		public bool Serialize(Stream stream)
		{
			// The wire order is result, answer info, gacha table, player answer info. Deserialize
			// must read in the same order.
			BinaryWriter os = new BinaryWriter(stream);
			if(!(Internal.Serialize(os, result_))) {
				return false;
			}
			if(!(Internal.Serialize(os, answerInfo_))) {
				return false;
			}
			if(!(Internal.Serialize(os, gachaTableInfo_))) {
				return false;
			}
			if(!(Internal.Serialize(os, playerAnswerInfo_))) {
				return false;
			}
			return true;
		}

		public bool Deserialize(Stream stream)
		{
			BinaryReader __is__ = new BinaryReader(stream);
			// If any of the four reads returns false, the fields read before it keep their new
			// values and the later ones keep their old values.
			if(!(Internal.Deserialize(__is__, out result_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, answerInfo_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, gachaTableInfo_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, playerAnswerInfo_))) {
				return false;
			}
			return true;
		}
		public short GetResult() {
			return result_;
		}

		public void SetResult(short value) {
			result_ = value;
		}

		public game_answer_info GetAnswerInfo() {
			return answerInfo_;
		}

		public void SetAnswerInfo(game_answer_info value) {
			answerInfo_ = value;
		}

		public game_gacha_table_info GetGachaTableInfo() {
			return gachaTableInfo_;
		}

		public void SetGachaTableInfo(game_gacha_table_info value) {
			gachaTableInfo_ = value;
		}

		/// <summary>
		/// Shares the player-answer-info object with the caller. Changes made through the returned
		/// reference show in this answer.
		/// </summary>
		public player_answer_info GetPlayerAnswerInfo() {
			return playerAnswerInfo_;
		}

		public void SetPlayerAnswerInfo(player_answer_info value) {
			playerAnswerInfo_ = value;
		}

	}
}



// **************************
// Module: gc_ls_game_league
// **************************
namespace tellalix.protocol
{
	/// <summary>
	/// Has the same fields and behaviour as gc_ls_game_gacha_table_req. Only the class name and the
	/// TypeInfo set the two apart.
	/// </summary>
	public class gc_ls_game_league_req : IObjectBase
	{
		private game_request_info requestInfo_ = new game_request_info();

		public gc_ls_game_league_req()
		{
		}


		/// <summary>
		/// The copy shares requestInfo_ with from.
		/// </summary>
		public gc_ls_game_league_req(gc_ls_game_league_req from)
		{
			MergeFrom(from);
		}


		private static TypeInfo gc_ls_game_league_reqTypeInfo_ = new TypeInfo((uint)(133993441), 1, "tellalix.protocol.gc_ls_game_league_req");


		public static TypeInfo StaticTypeInfo() {
			return gc_ls_game_league_reqTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo() {
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance() {
			return new gc_ls_game_league_req();
		}

		public IObjectBase Clone() {
			return new gc_ls_game_league_req(this);
		}

		/// <summary>
		/// Empties the shared request-info object in place and does not replace it.
		/// </summary>
		public void Clear() {
			requestInfo_.Clear();
		}
		public bool Initialized() {
			return true;
		}

		public int Size() {
			int __size__ = 0;
			__size__ += Internal.Size(requestInfo_);
			return __size__;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_game_league_req) from);
		}


		public void CopyFrom(gc_ls_game_league_req from)
		{
			// The self-copy guard keeps Clear from emptying the only request-info block before the
			// merge.
			if ((object) from == this) {
				return;
			}
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_game_league_req) from);
		}


		public void MergeFrom(gc_ls_game_league_req from)
		{
			if ((object) from == this) {
				return;
			}
			SetRequestInfo(from.GetRequestInfo());
		}

		public bool Serialize(Stream stream)
		{
			// Writes only the request-info block, so a false result means nothing else was
			// written.
			BinaryWriter os = new BinaryWriter(stream);
			if(!(Internal.Serialize(os, requestInfo_))) {
				return false;
			}
			return true;
		}

		public bool Deserialize(Stream stream)
		{
			BinaryReader __is__ = new BinaryReader(stream);
			if(!(Internal.Deserialize(__is__, requestInfo_))) {
				return false;
			}
			return true;
		}
		public game_request_info GetRequestInfo() {
			return requestInfo_;
		}

		public void SetRequestInfo(game_request_info value) {
			requestInfo_ = value;
		}

	}
}


namespace tellalix.protocol
{
	/// <summary>
	/// Holds a short result, an answer-info block, a league block and an amateur-league block. Its
	/// answer-info accessors are GetGameAnswerInfo and SetGameAnswerInfo, not the GetAnswerInfo and
	/// SetAnswerInfo used by the other answers, so code written against those answers cannot reuse
	/// those names here.
	/// </summary>
	public class gc_ls_game_league_ans : IObjectBase
	{
		private short result_;
		private game_answer_info gameAnswerInfo_ = new game_answer_info();
		private game_league_info leagueInfo_ = new game_league_info();
		private game_amateur_league_info amateurLeagueInfo_ = new game_amateur_league_info();

		public gc_ls_game_league_ans()
		{
		}


		public gc_ls_game_league_ans(gc_ls_game_league_ans from)
		{
			MergeFrom(from);
		}


		/// <summary>
		/// This id differs from that of gc_ls_game_league_req, so it identifies the league answer
		/// apart from the league request.
		/// </summary>
		private static TypeInfo gc_ls_game_league_ansTypeInfo_ = new TypeInfo((uint)(133999987), 1, "tellalix.protocol.gc_ls_game_league_ans");


		public static TypeInfo StaticTypeInfo() {
			return gc_ls_game_league_ansTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo() {
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance() {
			return new gc_ls_game_league_ans();
		}

		public IObjectBase Clone() {
			return new gc_ls_game_league_ans(this);
		}

		/// <summary>
		/// Resets the result to 0 and empties the league and amateur-league blocks in place,
		/// together with the answer block.
		/// </summary>
		public void Clear() {
			result_ = 0;
			gameAnswerInfo_.Clear();
			leagueInfo_.Clear();
			amateurLeagueInfo_.Clear();
		}
		public bool Initialized() {
			return true;
		}

		public int Size() {
			int __size__ = 0;
			__size__ += Internal.Size(result_);
			__size__ += Internal.Size(gameAnswerInfo_);
			__size__ += Internal.Size(leagueInfo_);
			__size__ += Internal.Size(amateurLeagueInfo_);
			return __size__;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_game_league_ans) from);
		}


		public void CopyFrom(gc_ls_game_league_ans from)
		{
			// Without the guard, a self-copy would clear this answer and then return from
			// MergeFrom with nothing merged back.
			if ((object) from == this) {
				return;
			}
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_game_league_ans) from);
		}


		public void MergeFrom(gc_ls_game_league_ans from)
		{
			if ((object) from == this) {
				return;
			}
			// Copies the result by value. The other three fields end up as references to from's
			// objects.
			SetResult(from.GetResult());
			SetGameAnswerInfo(from.GetGameAnswerInfo());
			SetLeagueInfo(from.GetLeagueInfo());
			SetAmateurLeagueInfo(from.GetAmateurLeagueInfo());
		}

		public bool Serialize(Stream stream)
		{
			// Writes result, game answer info, league and amateur league, stopping at the first
			// false result.
			BinaryWriter os = new BinaryWriter(stream);
			if(!(Internal.Serialize(os, result_))) {
				return false;
			}
			if(!(Internal.Serialize(os, gameAnswerInfo_))) {
				return false;
			}
			if(!(Internal.Serialize(os, leagueInfo_))) {
				return false;
			}
			if(!(Internal.Serialize(os, amateurLeagueInfo_))) {
				return false;
			}
			return true;
		}

		public bool Deserialize(Stream stream)
		{
			BinaryReader __is__ = new BinaryReader(stream);
			// Must read in the same four-field order that Serialize writes. Fields after a failed
			// read keep their previous values.
			if(!(Internal.Deserialize(__is__, out result_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, gameAnswerInfo_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, leagueInfo_))) {
				return false;
			}
			if(!(Internal.Deserialize(__is__, amateurLeagueInfo_))) {
				return false;
			}
			return true;
		}
		public short GetResult() {
			return result_;
		}

		public void SetResult(short value) {
			result_ = value;
		}

		public game_answer_info GetGameAnswerInfo() {
			return gameAnswerInfo_;
		}

		public void SetGameAnswerInfo(game_answer_info value) {
			gameAnswerInfo_ = value;
		}

		public game_league_info GetLeagueInfo() {
			return leagueInfo_;
		}

		public void SetLeagueInfo(game_league_info value) {
			leagueInfo_ = value;
		}

		/// <summary>
		/// Returns the live amateur-league object. Edits through it change this answer.
		/// </summary>
		public game_amateur_league_info GetAmateurLeagueInfo() {
			return amateurLeagueInfo_;
		}

		public void SetAmateurLeagueInfo(game_amateur_league_info value) {
			amateurLeagueInfo_ = value;
		}

	}
}



// **************************
// Module: gc_ls_game_shop
// **************************
namespace tellalix.protocol
{
	/// <summary>
	/// A third request that holds only a request-info block. Apart from its name and TypeInfo it
	/// has the same layout as the gacha table and league requests.
	/// </summary>
	public class gc_ls_game_shop_req : IObjectBase
	{
		private game_request_info requestInfo_ = new game_request_info();

		public gc_ls_game_shop_req()
		{
		}


		public gc_ls_game_shop_req(gc_ls_game_shop_req from)
		{
			MergeFrom(from);
		}


		/// <summary>
		/// This id differs from every other message id in this code, and it is the only
		/// field-independent marker of a shop request.
		/// </summary>
		private static TypeInfo gc_ls_game_shop_reqTypeInfo_ = new TypeInfo((uint)(255667073), 1, "tellalix.protocol.gc_ls_game_shop_req");


		public static TypeInfo StaticTypeInfo() {
			return gc_ls_game_shop_reqTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo() {
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance() {
			return new gc_ls_game_shop_req();
		}

		public IObjectBase Clone() {
			return new gc_ls_game_shop_req(this);
		}

		public void Clear() {
			requestInfo_.Clear();
		}
		public bool Initialized() {
			return true;
		}

		public int Size() {
			int __size__ = 0;
			__size__ += Internal.Size(requestInfo_);
			return __size__;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_game_shop_req) from);
		}


		public void CopyFrom(gc_ls_game_shop_req from)
		{
			if ((object) from == this) {
				return;
			}
			// Clear empties the old requestInfo_ object before MergeFrom swaps in from's object.
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_game_shop_req) from);
		}


		public void MergeFrom(gc_ls_game_shop_req from)
		{
			if ((object) from == this) {
				return;
			}
			// Both requests now hold the same request-info object, so a later Clear on either one
			// empties it for both.
			SetRequestInfo(from.GetRequestInfo());
		}

		public bool Serialize(Stream stream)
		{
			// The serialized form is exactly the request-info block, written through an undisposed
			// writer so that the stream stays open.
			BinaryWriter os = new BinaryWriter(stream);
			if(!(Internal.Serialize(os, requestInfo_))) {
				return false;
			}
			return true;
		}

		public bool Deserialize(Stream stream)
		{
			BinaryReader __is__ = new BinaryReader(stream);
			// No reset happens beforehand, so on false requestInfo_ holds whatever the failed read
			// left in it.
			if(!(Internal.Deserialize(__is__, requestInfo_))) {
				return false;
			}
			return true;
		}
		public game_request_info GetRequestInfo() {
			return requestInfo_;
		}

		/// <summary>
		/// Replaces the block by reference without copying it.
		/// </summary>
		public void SetRequestInfo(game_request_info value) {
			requestInfo_ = value;
		}

	}
}
