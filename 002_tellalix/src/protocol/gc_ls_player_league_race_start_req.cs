/*
 * Holds a request message of two nested structures plus a variable-length list of short values,
 * and converts it to and from binary. The list goes on the wire as a uint count followed by each
 * value, and Size mirrors that with 4 bytes plus 2 per entry. Merging treats the parts
 * differently: the structures are replaced by reference, while the list is appended into this
 * message's own array.
 */
using System;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
	/*
		<gc_ls_player_league_race_start_req>
			<tellalix.protocol.gc_ls_player_league_race_start_req>
				<struct name="requestInfo" type="tellalix.protocol.player_request_info"/>
				<struct name="moneyInfo" type="tellalix.protocol.player_money_info"/>
				<short name="gameItems" type="vector"/>
			</tellalix.protocol.gc_ls_player_league_race_start_req>
		</gc_ls_player_league_race_start_req>
	*/
	public class gc_ls_player_league_race_start_req : IObjectBase
	{
		private player_request_info requestInfo_ = new player_request_info();
		private player_money_info moneyInfo_ = new player_money_info();
		/// <summary>
		/// Starts as an empty array, not null, because Size, Serialize and MergeFrom read its
		/// Length.
		/// </summary>
		private short[] gameItems_ = new short[]{};

		public gc_ls_player_league_race_start_req()
		{
		}

		public gc_ls_player_league_race_start_req(gc_ls_player_league_race_start_req from)
		{
			MergeFrom(from);
		}

		private static TypeInfo gc_ls_player_league_race_start_reqTypeInfo_ = new TypeInfo((uint)242620273, 1, "tellalix.protocol.gc_ls_player_league_race_start_req");
		public static TypeInfo StaticTypeInfo() { return gc_ls_player_league_race_start_reqTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

		public IObjectBase NewInstance() { return new gc_ls_player_league_race_start_req(); }
		public IObjectBase Clone() { return new gc_ls_player_league_race_start_req(this); }

		public void Clear()
		{
			requestInfo_.Clear();
			moneyInfo_.Clear();
			// Swaps in an empty array; an array obtained earlier from GetGameItems keeps its
			// values.
			Array.Resize(ref gameItems_, 0);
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
			// The 4 bytes match the uint count Serialize writes first; with three items this adds
			// 4 + 2 * 3 = 10 bytes after the two structures.
			size += 4;
			size += 2 * gameItems_.Length;
			return size;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_player_league_race_start_req)from);
		}

		public void CopyFrom(gc_ls_player_league_race_start_req from)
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
			MergeFrom((gc_ls_player_league_race_start_req)from);
		}

		public void MergeFrom(gc_ls_player_league_race_start_req from)
		{
			// For the list this guard also matters: merging with itself would append the array
			// onto itself and double it.
			if(from == this)
			{
				return;
			}
			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
			{
				// Appends rather than replaces: with [1, 2] here and [3] in from, insertPoint is
				// 2, the array grows to 3 and ends as [1, 2, 3]. CopyFrom clears first, so there
				// it yields an exact copy.
				int insertPoint = gameItems_.Length;
				Array.Resize(ref gameItems_, insertPoint + from.gameItems_.Length);
				Array.Copy(from.gameItems_, 0, gameItems_, insertPoint, from.gameItems_.Length);
			}
		}

		public bool Serialize(System.IO.Stream stream)
		{
			BinaryWriter bw = new BinaryWriter(stream);
			{
				if(!Internal.Serialize(bw, requestInfo_)) { return false;}
			}
			{
				if(!Internal.Serialize(bw, moneyInfo_)) { return false;}
			}
			{
				uint _count = (uint)gameItems_.Length;
				if(!Internal.Serialize(bw, _count)) { return false;}
				for(uint i = 0; i < _count; ++i)
				{
					if(!Internal.Serialize(bw, gameItems_[i])) { return false;}
				}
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
			{
				uint _count = 0;
				if(!Internal.Deserialize(br, out _count)) { return false;}
				// Array.Resize takes an int, so counts beyond int.MaxValue are refused before the
				// cast below.
				if(_count > int.MaxValue) { return false;}
				// Each entry needs 2 bytes, so on a seekable stream a count above half the
				// remaining bytes is refused before allocating; with 10 bytes left, a count of 6
				// fails since 6 > 5.
				if(stream.CanSeek && _count > (stream.Length - stream.Position) / 2) { return false;}
				Array.Resize(ref gameItems_, (int)_count);
				for(uint i = 0; i < _count; ++i)
				{
					if(!Internal.Deserialize(br, out gameItems_[i])) { return false;}
				}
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

		public void SetGameItems(int index, short value)
		{
			// Only overwrites an existing slot and throws IndexOutOfRangeException past the end;
			// AddGameItems grows the list.
			gameItems_[index] = value;
		}

		public void SetGameItems(short[] value)
		{
			gameItems_ = value;
		}

		public void AddGameItems(short value)
		{
			// Grows by one element per call, copying the whole array each time.
			Array.Resize(ref gameItems_, gameItems_.Length + 1);
			gameItems_[gameItems_.Length - 1] = value;
		}
	}
}
