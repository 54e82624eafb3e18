/*
 * Holds a request message made of two nested structures and reads or writes them as binary. Size,
 * Serialize and Deserialize all handle requestInfo before moneyInfo, and that shared order is the
 * wire layout. Copying goes through MergeFrom, which takes the source's nested objects by
 * reference, so a clone and its source share them.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
	/*
		<gc_ls_player_league_all_race_rank_req>
			<tellalix.protocol.gc_ls_player_league_all_race_rank_req>
				<struct name="requestInfo" type="tellalix.protocol.player_request_info"/>
				<struct name="moneyInfo" type="tellalix.protocol.player_money_info"/>
			</tellalix.protocol.gc_ls_player_league_all_race_rank_req>
		</gc_ls_player_league_all_race_rank_req>
	*/
	public class gc_ls_player_league_all_race_rank_req : IObjectBase
	{
		/// <summary>
		/// Both fields start as fresh instances so the object is usable right after construction
		/// and Deserialize can fill them in place.
		/// </summary>
		private player_request_info requestInfo_ = new player_request_info();
		private player_money_info moneyInfo_ = new player_money_info();

		public gc_ls_player_league_all_race_rank_req()
		{
		}

		public gc_ls_player_league_all_race_rank_req(gc_ls_player_league_all_race_rank_req from)
		{
			MergeFrom(from);
		}

		private static TypeInfo gc_ls_player_league_all_race_rank_reqTypeInfo_ = new TypeInfo((uint)258447665, 1, "tellalix.protocol.gc_ls_player_league_all_race_rank_req");
		public static TypeInfo StaticTypeInfo() { return gc_ls_player_league_all_race_rank_reqTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

		public IObjectBase NewInstance() { return new gc_ls_player_league_all_race_rank_req(); }
		public IObjectBase Clone() { return new gc_ls_player_league_all_race_rank_req(this); }

		/// <summary>
		/// Empties the nested objects in place; if MergeFrom took them from another message, that
		/// message sees them emptied too.
		/// </summary>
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
			int size = 0;
			size += Internal.Size(requestInfo_);
			size += Internal.Size(moneyInfo_);
			return size;
		}

		public void CopyFrom(IObjectBase from)
		{
			// A message of another type throws InvalidCastException here. A null argument gets
			// past the cast, clears this object and then throws NullReferenceException when
			// MergeFrom reads from it.
			CopyFrom((gc_ls_player_league_all_race_rank_req)from);
		}

		public void CopyFrom(gc_ls_player_league_all_race_rank_req from)
		{
			if(from == this)
			{
				return;
			}
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_league_all_race_rank_req)from);
		}

		public void MergeFrom(gc_ls_player_league_all_race_rank_req from)
		{
			if(from == this)
			{
				return;
			}
			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
		}

		public bool Serialize(System.IO.Stream stream)
		{
			// The writer wraps the caller's stream. Each step stops at the first failed field,
			// leaving a partly written message in the stream.
			BinaryWriter bw = new BinaryWriter(stream);
			{
				if(!Internal.Serialize(bw, requestInfo_)) { return false;}
			}
			{
				if(!Internal.Serialize(bw, moneyInfo_)) { return false;}
			}
			return true;
		}

		public bool Deserialize(System.IO.Stream stream)
		{
			BinaryReader br = new BinaryReader(stream);
			{
				if(!Internal.Deserialize(br, requestInfo_)) { return false;}
			}
			{
				if(!Internal.Deserialize(br, moneyInfo_)) { return false;}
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
}
