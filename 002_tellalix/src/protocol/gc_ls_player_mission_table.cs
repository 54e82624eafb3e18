/*
 * A request and answer pair for mission data. The request carries request info and money info; the
 * answer carries a short result code, answer info, a mission table and a mission progress table.
 * Each class turns its fields into bytes and back in declaration order, Serialize through a
 * BinaryWriter and Deserialize through a BinaryReader, and Size adds the per-field sizes in that
 * same order. CopyFrom clears the target and then MergeFrom replaces every field through its
 * setter; Clone relies on the copy constructor, which skips the Clear.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
	//	(gs) player missiontable
	public class gc_ls_player_mission_table_req : IObjectBase
	{
		/// <summary>
		/// One TypeInfo for the request, created once and returned by both type info accessors.
		/// </summary>
		private static TypeInfo gc_ls_player_mission_table_reqTypeInfo_ = new TypeInfo(2895425U, 1, "revol.protocol.gc_ls_player_mission_table_req");

		private player_request_info requestInfo_ = new player_request_info();

		private player_money_info moneyInfo_ = new player_money_info();

		// TypeInfo
		// StaticTypeInfo
		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_mission_table_reqTypeInfo_;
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
			// An empty request with default field objects, for code that holds only an
			// IObjectBase.
			return new gc_ls_player_mission_table_req();
		}

		// Clone
		public IObjectBase Clone()
		{
			return new gc_ls_player_mission_table_req(this);
		}

		// constructor
		public gc_ls_player_mission_table_req()
		{
		}

		// copy constructor
		public gc_ls_player_mission_table_req(gc_ls_player_mission_table_req from)
		{
			MergeFrom(from);
		}

		// methods
		// Clear
		public void Clear()
		{
			// Clears both field objects in place instead of replacing them.
			requestInfo_.Clear();
			moneyInfo_.Clear();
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
			n += Internal.Size(requestInfo_);
			n += Internal.Size(moneyInfo_);
			return n;
		}

		// CopyFrom
		public void CopyFrom(IObjectBase from)
		{
			// A message of another type fails this cast with InvalidCastException.
			CopyFrom((gc_ls_player_mission_table_req)from);
		}

		// CopyFrom
		public void CopyFrom(gc_ls_player_mission_table_req from)
		{
			if (from == this)
				return;
			Clear();
			MergeFrom(from);
		}

		// MergeFrom
		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_mission_table_req)from);
		}

		// MergeFrom
		public void MergeFrom(gc_ls_player_mission_table_req from)
		{
			if (from == this)
				return;
			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
		}

		// Serialize
		public bool Serialize(Stream stream)
		{
			var writer = new BinaryWriter(stream);
			// Request info is written before money info; Deserialize must read them in this same
			// order.
			if (!Internal.Serialize(writer, requestInfo_))
				return false;
			if (!Internal.Serialize(writer, moneyInfo_))
				return false;
			return true;
		}

		// Deserialize
		public bool Deserialize(Stream stream)
		{
			var reader = new BinaryReader(stream);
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

	//	(ls) player missiontable
	public class gc_ls_player_mission_table_ans : IObjectBase
	{
		/// <summary>
		/// The answer's own identity, distinct from the request's TypeInfo above.
		/// </summary>
		private static TypeInfo gc_ls_player_mission_table_ansTypeInfo_ = new TypeInfo(2888403U, 1, "revol.protocol.gc_ls_player_mission_table_ans");

		/// <summary>
		/// Result code, written first and reset to 0 by Clear.
		/// </summary>
		private short result_;

		private player_answer_info answerInfo_ = new player_answer_info();

		/// <summary>
		/// Serialize and Deserialize handle this field directly before the progress table, so the
		/// two stay adjacent on the wire.
		/// </summary>
		private game_mission_table_info missionTableInfo_ = new game_mission_table_info();

		private player_mission_progress_table_info progressTableInfo_ = new player_mission_progress_table_info();

		// TypeInfo
		// StaticTypeInfo
		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_mission_table_ansTypeInfo_;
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
			return new gc_ls_player_mission_table_ans();
		}

		// Clone
		public IObjectBase Clone()
		{
			return new gc_ls_player_mission_table_ans(this);
		}

		// constructor
		public gc_ls_player_mission_table_ans()
		{
		}

		// copy constructor
		public gc_ls_player_mission_table_ans(gc_ls_player_mission_table_ans from)
		{
			MergeFrom(from);
		}

		// methods
		// Clear
		public void Clear()
		{
			// result_ is a value field, so it is zeroed, while the three object fields are cleared
			// in place.
			result_ = 0;
			answerInfo_.Clear();
			missionTableInfo_.Clear();
			progressTableInfo_.Clear();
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
			// For example, if the parts sized 2, 6, 40 and 24, n would be 72, counted in the same
			// order Serialize writes them.
			n += Internal.Size(result_);
			n += Internal.Size(answerInfo_);
			n += Internal.Size(missionTableInfo_);
			n += Internal.Size(progressTableInfo_);
			return n;
		}

		// CopyFrom
		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_player_mission_table_ans)from);
		}

		// CopyFrom
		public void CopyFrom(gc_ls_player_mission_table_ans from)
		{
			// Self-copy guard; otherwise Clear would empty this answer before MergeFrom copies
			// from it.
			if (from == this)
				return;
			Clear();
			MergeFrom(from);
		}

		// MergeFrom
		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_mission_table_ans)from);
		}

		// MergeFrom
		public void MergeFrom(gc_ls_player_mission_table_ans from)
		{
			if (from == this)
				return;
			// Replaces all four fields, so after CopyFrom nothing from the old answer remains.
			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetMissionTableInfo(from.GetMissionTableInfo());
			SetProgressTableInfo(from.GetProgressTableInfo());
		}

		// Serialize
		public bool Serialize(Stream stream)
		{
			var writer = new BinaryWriter(stream);
			// Stops at the first failed write and returns false; bytes for earlier fields stay in
			// the stream.
			if (!Internal.Serialize(writer, result_))
				return false;
			if (!Internal.Serialize(writer, answerInfo_))
				return false;
			if (!Internal.Serialize(writer, missionTableInfo_))
				return false;
			if (!Internal.Serialize(writer, progressTableInfo_))
				return false;
			return true;
		}

		// Deserialize
		public bool Deserialize(Stream stream)
		{
			var reader = new BinaryReader(stream);
			// result_ comes back through an out parameter while the table fields are filled in
			// place; a false return leaves the fields read earlier already changed.
			if (!Internal.Deserialize(reader, out result_))
				return false;
			if (!Internal.Deserialize(reader, answerInfo_))
				return false;
			if (!Internal.Deserialize(reader, missionTableInfo_))
				return false;
			if (!Internal.Deserialize(reader, progressTableInfo_))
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

		public game_mission_table_info GetMissionTableInfo()
		{
			return missionTableInfo_;
		}

		public void SetMissionTableInfo(game_mission_table_info value)
		{
			// Stored as given, with no null check; Size and Serialize use whatever is set here.
			missionTableInfo_ = value;
		}

		public player_mission_progress_table_info GetProgressTableInfo()
		{
			return progressTableInfo_;
		}

		public void SetProgressTableInfo(player_mission_progress_table_info value)
		{
			progressTableInfo_ = value;
		}
	};
};
