/*
 * Holds a stage race start request: request info, money info, a variable-length array of short
 * game item values and a long rent player number. On the wire come the two nested objects, then
 * the item count as a uint with the items, then rentPlayerNo_. Deserialize reads them back in that
 * order. MergeFrom replaces the nested objects and the number but appends game items, which is why
 * CopyFrom clears first.
 */
using System;
using System.IO;

using PelteRa.NET.Wave;

namespace tellalix.protocol 
{
	public class gc_ls_player_stage_race_start_req: IObjectBase
	{
		private player_request_info requestInfo_ = new player_request_info();
		private player_money_info moneyInfo_ = new player_money_info();
		private short[] gameItems_ = new short[0];
		/// <summary>
		/// Written last, after the game items, so it is read only once the whole array has been
		/// read.
		/// </summary>
		private long rentPlayerNo_;
		
		static gc_ls_player_stage_race_start_req()
		{
		}
		
		public gc_ls_player_stage_race_start_req()
		{
		}

		public gc_ls_player_stage_race_start_req(gc_ls_player_stage_race_start_req from)
		{
			MergeFrom(from);
		}

		static private TypeInfo gc_ls_player_stage_race_start_reqTypeInfo_ = new TypeInfo(118955601, 1, "tellalix.protocol.gc_ls_player_stage_race_start_req");
		static public TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_stage_race_start_reqTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}
		public IObjectBase NewInstance()
		{
			return new gc_ls_player_stage_race_start_req();
		}
		public IObjectBase Clone()
		{
			return new gc_ls_player_stage_race_start_req(this);
		}

		public void Clear()
		{
			requestInfo_.Clear();
			moneyInfo_.Clear();
			Array.Resize(ref gameItems_, 0);
			rentPlayerNo_ = 0;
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
			size += sizeof(uint);
			// Two bytes per item after the 4-byte count: 2 items give 4 + 4 = 8 bytes before
			// rentPlayerNo_'s size is added.
			size += sizeof(short) * gameItems_.Length;
			size += Internal.Size(rentPlayerNo_);
			return size;
		}
		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_player_stage_race_start_req)from);
		}
		public void CopyFrom(gc_ls_player_stage_race_start_req from)
		{
			if (from == this) return;
			
			Clear();
			MergeFrom(from);
		}
		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_stage_race_start_req)from);
		}
		public void MergeFrom(gc_ls_player_stage_race_start_req from)
		{
			if (from == this) return;

				SetRequestInfo(from.GetRequestInfo());
				SetMoneyInfo(from.GetMoneyInfo());
			{
				// Appends rather than replaces, so merging [5] into an object holding [7] gives
				// [7, 5]. The rentPlayerNo_ below is still overwritten.
				int oldSize = gameItems_.Length;
				Array.Resize(ref gameItems_, oldSize + from.gameItems_.Length);
				Array.Copy(from.gameItems_, 0, gameItems_, oldSize, from.gameItems_.Length);
			}
				SetRentPlayerNo(from.GetRentPlayerNo());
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
			{
				uint size = (uint)gameItems_.Length;
				if (!Internal.Serialize(w, size)) {
					return false;
				}
				for (int i = 0; i < size; ++i) {
					if (!Internal.Serialize(w, gameItems_[i])) {
						return false;
					}
				}
			}
			if (!Internal.Serialize(w, rentPlayerNo_)) {
				return false;
			}
			return true;
		}
		
		public bool Deserialize(Stream stream)
		{
			BinaryReader r = new BinaryReader(stream);

			if (!Internal.Deserialize(r, requestInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, moneyInfo_)) {
				return false;
			}
			{
				uint size;
				if (!Internal.Deserialize(r, out size)) {
					return false;
				}
				// Before any allocation, rejects a count above int.MaxValue or, on a seekable
				// stream, one needing more than the remaining bytes at 2 bytes each.
				if (size > int.MaxValue || (stream.CanSeek && size > (stream.Length - stream.Position) / sizeof(short))) {
					return false;
				}
				Array.Resize(ref gameItems_, (int)size);
				for (int i = 0; i < size; ++i) {
					if (!Internal.Deserialize(r, out gameItems_[i])) {
						return false;
					}
				}
			}
			// Reached only after every game item is read, so a failed array read returns before
			// this and leaves rentPlayerNo_ unchanged.
			if (!Internal.Deserialize(r, out rentPlayerNo_)) {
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
		public short[] GetGameItems()
		{
			return gameItems_;
		}
		public short GetGameItems(int index)
		{
			return gameItems_[index];
		}
		/// <summary>
		/// The index must lie within the current length; AddGameItems is the way to grow the array.
		/// </summary>
		public void SetGameItems(int index, short value)
		{
			gameItems_[index] = value;
		}
		/// <summary>
		/// Keeps the caller's array itself. Passing null makes later calls that read its Length
		/// throw.
		/// </summary>
		public void SetGameItems(short[] value)
		{
			gameItems_ = value;
		}
		public void AddGameItems(short value)
		{
			Array.Resize(ref gameItems_, gameItems_.Length + 1);
			gameItems_[gameItems_.Length - 1] = value;
		}
		public long GetRentPlayerNo()
		{
			return rentPlayerNo_;
		}
		public void SetRentPlayerNo(long value)
		{
			rentPlayerNo_ = value;
		}
	}
}
