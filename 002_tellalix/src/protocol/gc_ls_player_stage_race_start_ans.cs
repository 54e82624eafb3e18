/*
 * Holds the answer to a stage race start: a short result code, answer, money, car table and car
 * level stat objects, and a variable-length array of short game item values. Serialize writes the
 * fixed fields and then the array as a uint count followed by each value. Deserialize reads the
 * same layout and checks the count before sizing the array. MergeFrom replaces the other fields by
 * reference but appends game items, so CopyFrom clears first to get an exact copy.
 */
using System;
using System.IO;

using PelteRa.NET.Wave;

namespace tellalix.protocol 
{
	public class gc_ls_player_stage_race_start_ans: IObjectBase
	{
		private short result_;
		private player_answer_info answerInfo_ = new player_answer_info();
		private player_money_info moneyInfo_ = new player_money_info();
		private player_car_table_info carTableInfo_ = new player_car_table_info();
		private game_car_level_stat_info carLevelStatInfo_ = new game_car_level_stat_info();
		/// <summary>
		/// Starts as an empty array, and Clear shrinks it back to length 0.
		/// </summary>
		private short[] gameItems_ = new short[0];
		
		static gc_ls_player_stage_race_start_ans()
		{
		}
		
		public gc_ls_player_stage_race_start_ans()
		{
		}

		public gc_ls_player_stage_race_start_ans(gc_ls_player_stage_race_start_ans from)
		{
			MergeFrom(from);
		}

		static private TypeInfo gc_ls_player_stage_race_start_ansTypeInfo_ = new TypeInfo(118956739, 1, "tellalix.protocol.gc_ls_player_stage_race_start_ans");
		static public TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_stage_race_start_ansTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}
		public IObjectBase NewInstance()
		{
			return new gc_ls_player_stage_race_start_ans();
		}
		public IObjectBase Clone()
		{
			return new gc_ls_player_stage_race_start_ans(this);
		}

		public void Clear()
		{
			result_ = 0;
			answerInfo_.Clear();
			moneyInfo_.Clear();
			carTableInfo_.Clear();
			carLevelStatInfo_.Clear();
			Array.Resize(ref gameItems_, 0);
		}
		public bool Initialized()
		{
			return true;
		}
		public int Size()
		{
			int size = 0;
			size += Internal.Size(result_);
			size += Internal.Size(answerInfo_);
			size += Internal.Size(moneyInfo_);
			size += Internal.Size(carTableInfo_);
			size += Internal.Size(carLevelStatInfo_);
			// Room for the count prefix that Serialize writes before the items. For example, 3
			// items add 4 + 2 * 3 = 10 bytes here.
			size += sizeof(uint);
			size += sizeof(short) * gameItems_.Length;
			return size;
		}
		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_player_stage_race_start_ans)from);
		}
		/// <summary>
		/// Clearing first matters here, because otherwise MergeFrom would append game items to the
		/// ones already held.
		/// </summary>
		public void CopyFrom(gc_ls_player_stage_race_start_ans from)
		{
			if (from == this) return;
			
			Clear();
			MergeFrom(from);
		}
		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_stage_race_start_ans)from);
		}
		public void MergeFrom(gc_ls_player_stage_race_start_ans from)
		{
			if (from == this) return;

				SetResult(from.GetResult());
				SetAnswerInfo(from.GetAnswerInfo());
				SetMoneyInfo(from.GetMoneyInfo());
				SetCarTableInfo(from.GetCarTableInfo());
				SetCarLevelStatInfo(from.GetCarLevelStatInfo());
			{
				// Appends from's items after the current ones, so [1, 2] merged with [3] gives [1,
				// 2, 3]. The items land in a new array, so unlike the nested objects they are not
				// shared with from.
				int oldSize = gameItems_.Length;
				Array.Resize(ref gameItems_, oldSize + from.gameItems_.Length);
				Array.Copy(from.gameItems_, 0, gameItems_, oldSize, from.gameItems_.Length);
			}
		}

		public bool Serialize(Stream stream)
		{
			BinaryWriter w = new BinaryWriter(stream);

			if (!Internal.Serialize(w, result_)) {
				return false;
			}
			if (!Internal.Serialize(w, answerInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, moneyInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, carTableInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, carLevelStatInfo_)) {
				return false;
			}
			{
				// The count goes first so that Deserialize knows how many values follow.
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
			return true;
		}
		
		public bool Deserialize(Stream stream)
		{
			BinaryReader r = new BinaryReader(stream);

			if (!Internal.Deserialize(r, out result_)) {
				return false;
			}
			if (!Internal.Deserialize(r, answerInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, moneyInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, carTableInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, carLevelStatInfo_)) {
				return false;
			}
			{
				uint size;
				if (!Internal.Deserialize(r, out size)) {
					return false;
				}
				// Rejects counts that do not fit an int. On seekable streams it also rejects
				// counts larger than the remaining bytes allow at 2 bytes each: with 10 bytes
				// left, at most 5 items pass. The check runs before the array is allocated.
				if (size > int.MaxValue || (stream.CanSeek && size > (stream.Length - stream.Position) / sizeof(short))) {
					return false;
				}
				// Every slot is overwritten by the loop. If a read fails, the array keeps its new
				// size, and the slots after the failure hold old or zero values.
				Array.Resize(ref gameItems_, (int)size);
				for (int i = 0; i < size; ++i) {
					if (!Internal.Deserialize(r, out gameItems_[i])) {
						return false;
					}
				}
			}
			return true;
		}
		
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
		public player_money_info GetMoneyInfo()
		{
			return moneyInfo_;
		}
		public void SetMoneyInfo(player_money_info value)
		{
			moneyInfo_ = value;
		}
		public player_car_table_info GetCarTableInfo()
		{
			return carTableInfo_;
		}
		public void SetCarTableInfo(player_car_table_info value)
		{
			carTableInfo_ = value;
		}
		public game_car_level_stat_info GetCarLevelStatInfo()
		{
			return carLevelStatInfo_;
		}
		public void SetCarLevelStatInfo(game_car_level_stat_info value)
		{
			carLevelStatInfo_ = value;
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
			gameItems_[index] = value;
		}
		/// <summary>
		/// Stores the given array itself, so later changes through either reference show in both.
		/// </summary>
		public void SetGameItems(short[] value)
		{
			gameItems_ = value;
		}
		/// <summary>
		/// Grows the array by one on each call, copying it every time.
		/// </summary>
		public void AddGameItems(short value)
		{
			Array.Resize(ref gameItems_, gameItems_.Length + 1);
			gameItems_[gameItems_.Length - 1] = value;
		}
	}
}
