/*
 * Holds the request sent when a stage race finishes: a request info object followed by a money
 * info object. Serialize and Deserialize move both through the Internal helpers, request info
 * first. CopyFrom, MergeFrom and Clone pass the objects by reference through the setters, so
 * copies share them with their source.
 */
using System.IO;

using PelteRa.NET.Wave;

namespace tellalix.protocol 
{
	public class gc_ls_player_stage_race_finish_req: IObjectBase
	{
		private player_request_info requestInfo_ = new player_request_info();
		private player_money_info moneyInfo_ = new player_money_info();
		
		static gc_ls_player_stage_race_finish_req()
		{
		}
		
		public gc_ls_player_stage_race_finish_req()
		{
		}

		public gc_ls_player_stage_race_finish_req(gc_ls_player_stage_race_finish_req from)
		{
			MergeFrom(from);
		}

		static private TypeInfo gc_ls_player_stage_race_finish_reqTypeInfo_ = new TypeInfo(141190401, 1, "tellalix.protocol.gc_ls_player_stage_race_finish_req");
		static public TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_stage_race_finish_reqTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}
		public IObjectBase NewInstance()
		{
			return new gc_ls_player_stage_race_finish_req();
		}
		public IObjectBase Clone()
		{
			return new gc_ls_player_stage_race_finish_req(this);
		}

		/// <summary>
		/// Clears the two nested objects in place rather than replacing them, which also clears any
		/// message sharing them.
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
			CopyFrom((gc_ls_player_stage_race_finish_req)from);
		}
		/// <summary>
		/// The self check keeps Clear from wiping the source before MergeFrom reads it.
		/// </summary>
		public void CopyFrom(gc_ls_player_stage_race_finish_req from)
		{
			if (from == this) return;
			
			Clear();
			MergeFrom(from);
		}
		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_stage_race_finish_req)from);
		}
		/// <summary>
		/// Overwrites both fields with from's instances; nothing is combined.
		/// </summary>
		public void MergeFrom(gc_ls_player_stage_race_finish_req from)
		{
			if (from == this) return;

				SetRequestInfo(from.GetRequestInfo());
				SetMoneyInfo(from.GetMoneyInfo());
		}

		public bool Serialize(Stream stream)
		{
			BinaryWriter w = new BinaryWriter(stream);

			if (!Internal.Serialize(w, requestInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, moneyInfo_)) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Must read in the order Serialize writes. If moneyInfo_ fails, requestInfo_ already holds
		/// the new data.
		/// </summary>
		public bool Deserialize(Stream stream)
		{
			BinaryReader r = new BinaryReader(stream);

			if (!Internal.Deserialize(r, requestInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, moneyInfo_)) {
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
