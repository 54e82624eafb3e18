/*
 * Holds a request message carrying a player_request_info and a player_money_info, and converts it
 * to and from a stream in that order. It has the same field layout as the other request classes
 * here and differs from them only in its TypeInfo.
 */
using PelteRa.NET.Wave;
using System.IO;

namespace tellalix.protocol
{
	public class gc_ls_player_league_race_world_rank_req : IObjectBase
	{		
		private player_request_info requestInfo_ = new player_request_info();
		private player_money_info moneyInfo_ = new player_money_info();

		public gc_ls_player_league_race_world_rank_req ()
		{
		}

		public gc_ls_player_league_race_world_rank_req (gc_ls_player_league_race_world_rank_req from)
		{
			MergeFrom (from);
		}

		/// <summary>
		/// Created once for the class; StaticTypeInfo and RuntimeTypeInfo both return it.
		/// </summary>
		private static TypeInfo gc_ls_player_league_race_world_rank_reqTypeInfo_ = new TypeInfo (30214609, 1, "tellalix.protocol.gc_ls_player_league_race_world_rank_req");
		public static TypeInfo StaticTypeInfo ()
		{
			return gc_ls_player_league_race_world_rank_reqTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo ()
		{
			return StaticTypeInfo();
		}

		/// <summary>
		/// Returns a fresh, empty instance of this type; unlike Clone, it takes nothing from this
		/// object.
		/// </summary>
		public IObjectBase NewInstance ()
		{
			return new gc_ls_player_league_race_world_rank_req();
		}

		public IObjectBase Clone()
		{
			return new gc_ls_player_league_race_world_rank_req(this);
		}

		public void Clear ()
		{
			requestInfo_.Clear();
			moneyInfo_.Clear();
		}

		public bool Initialized ()
		{
			return true;
		}

		public int Size ()
		{
			int size = 0;
			size += Internal.Size(requestInfo_);
			size += Internal.Size(moneyInfo_);
			return size;
		}

		public void CopyFrom (IObjectBase from)
		{
			CopyFrom((gc_ls_player_league_race_world_rank_req)from);
		}
		
		/// <summary>
		/// Clears, then merges. The early return keeps a copy onto itself from wiping the data it
		/// is about to copy.
		/// </summary>
		public void CopyFrom (gc_ls_player_league_race_world_rank_req from)
		{
			if (from == this) return;
			Clear ();
			MergeFrom (from);
		}

		public void MergeFrom (IObjectBase from)
		{
			MergeFrom((gc_ls_player_league_race_world_rank_req)from);
		}

		public void MergeFrom (gc_ls_player_league_race_world_rank_req from)
		{
			if (from == this) return;
			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
		}

		public bool Serialize (System.IO.Stream stream)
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
		/// If the second step returns false, the data already read into requestInfo_ stays there,
		/// because that object is filled in place.
		/// </summary>
		public bool Deserialize (System.IO.Stream stream)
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

		/// <summary>
		/// Keeps the caller's object itself, so later changes the caller makes to it alter this
		/// message.
		/// </summary>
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
