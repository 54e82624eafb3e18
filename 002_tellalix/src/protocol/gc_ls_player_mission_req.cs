/*
 * A request message holds request info and money info, the same two-field layout as the all-read
 * request, so its bytes follow that type's pattern and only its TypeInfo differs. Serialize and
 * Deserialize walk both fields in order through a BinaryWriter or BinaryReader and return false at
 * the first failure.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
	//	(ls) player current mission ui data
	public class gc_ls_player_mission_req : IObjectBase
	{
		private static TypeInfo gc_ls_player_mission_reqTypeInfo_ = new TypeInfo(117523649U, 1, "revol.protocol.gc_ls_player_mission_req");

		private player_request_info requestInfo_ = new player_request_info();

		private player_money_info moneyInfo_ = new player_money_info();

		// TypeInfo
		// StaticTypeInfo
		public static TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_mission_reqTypeInfo_;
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
			return new gc_ls_player_mission_req();
		}

		// Clone
		public IObjectBase Clone()
		{
			return new gc_ls_player_mission_req(this);
		}

		// constructor
		public gc_ls_player_mission_req()
		{
		}

		// copy constructor
		public gc_ls_player_mission_req(gc_ls_player_mission_req from)
		{
			// MergeFrom replaces both fields, so no Clear is needed on a fresh instance.
			MergeFrom(from);
		}

		// methods
		// Clear
		public void Clear()
		{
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
			// Both parts are summed in wire order; for example, sizes of 10 and 8 give 18.
			n += Internal.Size(requestInfo_);
			n += Internal.Size(moneyInfo_);
			return n;
		}

		// CopyFrom
		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_player_mission_req)from);
		}

		// CopyFrom
		public void CopyFrom(gc_ls_player_mission_req from)
		{
			// Self-copy guard: without it, Clear would empty both fields before MergeFrom reads
			// them.
			if (from == this)
				return;
			Clear();
			MergeFrom(from);
		}

		// MergeFrom
		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_mission_req)from);
		}

		// MergeFrom
		public void MergeFrom(gc_ls_player_mission_req from)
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
			// Must mirror the write order in Serialize; a field read before a failure keeps its
			// new value.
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
};
