/*
 * Holds a request message of two parts, a player_request_info and a player_money_info, and writes
 * them to a stream or reads them from it in that order. The getters return the live nested objects
 * and the setters store the given reference, so MergeFrom, the copy constructor and Clone share
 * nested objects with their source instead of copying them.
 */
using PelteRa.NET.Wave;
using System.IO;

namespace tellalix.protocol
{
	public class gc_ls_player_league_history_rank_req : IObjectBase
	{		
		private player_request_info requestInfo_ = new player_request_info();
		private player_money_info moneyInfo_ = new player_money_info();

		public gc_ls_player_league_history_rank_req ()
		{
		}

		public gc_ls_player_league_history_rank_req (gc_ls_player_league_history_rank_req from)
		{
			MergeFrom (from);
		}

		private static TypeInfo gc_ls_player_league_history_rank_reqTypeInfo_ = new TypeInfo (206577553, 1, "tellalix.protocol.gc_ls_player_league_history_rank_req");
		public static TypeInfo StaticTypeInfo ()
		{
			return gc_ls_player_league_history_rank_reqTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo ()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance ()
		{
			return new gc_ls_player_league_history_rank_req();
		}

		public IObjectBase Clone()
		{
			return new gc_ls_player_league_history_rank_req(this);
		}

		/// <summary>
		/// Empties the nested objects in place rather than replacing them, so any other instance
		/// that shares them after a merge sees them emptied too.
		/// </summary>
		public void Clear ()
		{
			requestInfo_.Clear();
			moneyInfo_.Clear();
		}

		/// <summary>
		/// Always true: there is no required field to check.
		/// </summary>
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
			CopyFrom((gc_ls_player_league_history_rank_req)from);
		}
		
		/// <summary>
		/// The IObjectBase overload above throws InvalidCastException for any other type. Here,
		/// from == this returns early so that copying an object onto itself does not clear its own
		/// data first.
		/// </summary>
		public void CopyFrom (gc_ls_player_league_history_rank_req from)
		{
			if (from == this) return;
			Clear ();
			MergeFrom (from);
		}

		public void MergeFrom (IObjectBase from)
		{
			MergeFrom((gc_ls_player_league_history_rank_req)from);
		}

		public void MergeFrom (gc_ls_player_league_history_rank_req from)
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
