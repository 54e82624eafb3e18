/*
 * Holds the answer to a finished stage race: a short result code plus eleven nested info objects
 * covering answer, level, money, owned and reward car tables, cards, stage tables, two world rank
 * tables and a limited item. Serialize and Deserialize pass these through the Internal helpers in
 * one fixed order and stop at the first failure. Size adds up the same fields to give a byte
 * count. CopyFrom, MergeFrom, Clone and the copy constructor all go through the setters, which
 * store references, so a copy shares its nested objects with its source.
 */
using System.IO;

using PelteRa.NET.Wave;

namespace tellalix.protocol 
{
	public class gc_ls_player_stage_race_finish_ans: IObjectBase
	{
		private short result_;
		private player_answer_info answerInfo_ = new player_answer_info();
		private player_level_info levelInfo_ = new player_level_info();
		private player_money_info moneyInfo_ = new player_money_info();
		private player_car_table_info carTableInfo_ = new player_car_table_info();
		/// <summary>
		/// Same type as carTableInfo_ but a separate instance, written right after it. Swapping the
		/// two in Serialize or Deserialize would mix up which table is which on the wire.
		/// </summary>
		private player_car_table_info rewardCarTableInfo_ = new player_car_table_info();
		private player_card_table_info cardTableInfo_ = new player_card_table_info();
		private player_stage_table_info stageTableInfo_ = new player_stage_table_info();
		private player_stage_current_table_info stageCurTableInfo_ = new player_stage_current_table_info();
		/// <summary>
		/// Both rank tables share one type, so only their place in the field order tells them apart
		/// when read back.
		/// </summary>
		private player_world_rank_table_info topRankTableInfo_ = new player_world_rank_table_info();
		private player_world_rank_table_info surroundRankTableInfo_ = new player_world_rank_table_info();
		private game_limited_item_info limitedItemInfo_ = new game_limited_item_info();
		
		static gc_ls_player_stage_race_finish_ans()
		{
		}
		
		public gc_ls_player_stage_race_finish_ans()
		{
		}

		/// <summary>
		/// Starts from the field defaults and takes over from's values through MergeFrom. The new
		/// object then holds the same nested instances as from, not copies of them.
		/// </summary>
		public gc_ls_player_stage_race_finish_ans(gc_ls_player_stage_race_finish_ans from)
		{
			MergeFrom(from);
		}

		/// <summary>
		/// One type descriptor per class, built once and returned by both StaticTypeInfo and
		/// RuntimeTypeInfo.
		/// </summary>
		static private TypeInfo gc_ls_player_stage_race_finish_ansTypeInfo_ = new TypeInfo(141187987, 1, "tellalix.protocol.gc_ls_player_stage_race_finish_ans");
		static public TypeInfo StaticTypeInfo()
		{
			return gc_ls_player_stage_race_finish_ansTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}
		/// <summary>
		/// Returns an empty object. Clone, by contrast, carries over values.
		/// </summary>
		public IObjectBase NewInstance()
		{
			return new gc_ls_player_stage_race_finish_ans();
		}
		public IObjectBase Clone()
		{
			return new gc_ls_player_stage_race_finish_ans(this);
		}

		/// <summary>
		/// Clears nested objects in place instead of replacing them, so any other message sharing
		/// those instances sees them cleared too.
		/// </summary>
		public void Clear()
		{
			result_ = 0;
			answerInfo_.Clear();
			levelInfo_.Clear();
			moneyInfo_.Clear();
			carTableInfo_.Clear();
			rewardCarTableInfo_.Clear();
			cardTableInfo_.Clear();
			stageTableInfo_.Clear();
			stageCurTableInfo_.Clear();
			topRankTableInfo_.Clear();
			surroundRankTableInfo_.Clear();
			limitedItemInfo_.Clear();
		}
		/// <summary>
		/// Always true, because no field is checked here.
		/// </summary>
		public bool Initialized()
		{
			return true;
		}
		/// <summary>
		/// Sums what Internal.Size reports for each field, in the same order Serialize writes them.
		/// With no arrays here, the total depends only on those per-field sizes.
		/// </summary>
		public int Size()
		{
			int size = 0;
			size += Internal.Size(result_);
			size += Internal.Size(answerInfo_);
			size += Internal.Size(levelInfo_);
			size += Internal.Size(moneyInfo_);
			size += Internal.Size(carTableInfo_);
			size += Internal.Size(rewardCarTableInfo_);
			size += Internal.Size(cardTableInfo_);
			size += Internal.Size(stageTableInfo_);
			size += Internal.Size(stageCurTableInfo_);
			size += Internal.Size(topRankTableInfo_);
			size += Internal.Size(surroundRankTableInfo_);
			size += Internal.Size(limitedItemInfo_);
			return size;
		}
		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_player_stage_race_finish_ans)from);
		}
		/// <summary>
		/// Returns at once on a self-copy, because Clear would otherwise wipe this object before
		/// MergeFrom reads from it.
		/// </summary>
		public void CopyFrom(gc_ls_player_stage_race_finish_ans from)
		{
			if (from == this) return;
			
			Clear();
			MergeFrom(from);
		}
		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_stage_race_finish_ans)from);
		}
		/// <summary>
		/// Replaces every field with from's value rather than combining them. Nested objects are
		/// taken by reference, so later edits through either message show in both.
		/// </summary>
		public void MergeFrom(gc_ls_player_stage_race_finish_ans from)
		{
			if (from == this) return;

				SetResult(from.GetResult());
				SetAnswerInfo(from.GetAnswerInfo());
				SetLevelInfo(from.GetLevelInfo());
				SetMoneyInfo(from.GetMoneyInfo());
				SetCarTableInfo(from.GetCarTableInfo());
				SetRewardCarTableInfo(from.GetRewardCarTableInfo());
				SetCardTableInfo(from.GetCardTableInfo());
				SetStageTableInfo(from.GetStageTableInfo());
				SetStageCurTableInfo(from.GetStageCurTableInfo());
				SetTopRankTableInfo(from.GetTopRankTableInfo());
				SetSurroundRankTableInfo(from.GetSurroundRankTableInfo());
				SetLimitedItemInfo(from.GetLimitedItemInfo());
		}

		/// <summary>
		/// Writes result_ and then the eleven nested objects in the order Deserialize reads them.
		/// The first failing write returns false, with the earlier fields already on the stream.
		/// The writer is not disposed here, so the caller keeps the stream.
		/// </summary>
		public bool Serialize(Stream stream)
		{
			BinaryWriter w = new BinaryWriter(stream);

			if (!Internal.Serialize(w, result_)) {
				return false;
			}
			if (!Internal.Serialize(w, answerInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, levelInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, moneyInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, carTableInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, rewardCarTableInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, cardTableInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, stageTableInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, stageCurTableInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, topRankTableInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, surroundRankTableInfo_)) {
				return false;
			}
			if (!Internal.Serialize(w, limitedItemInfo_)) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Reads into the existing nested objects in the order Serialize wrote them. A failure
		/// returns false at once, and the fields read before it are already overwritten.
		/// </summary>
		public bool Deserialize(Stream stream)
		{
			BinaryReader r = new BinaryReader(stream);

			if (!Internal.Deserialize(r, out result_)) {
				return false;
			}
			if (!Internal.Deserialize(r, answerInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, levelInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, moneyInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, carTableInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, rewardCarTableInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, cardTableInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, stageTableInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, stageCurTableInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, topRankTableInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, surroundRankTableInfo_)) {
				return false;
			}
			if (!Internal.Deserialize(r, limitedItemInfo_)) {
				return false;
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
		/// <summary>
		/// Stores the given instance itself, so the caller and this message share it from then on.
		/// </summary>
		public void SetAnswerInfo(player_answer_info value)
		{
			answerInfo_ = value;
		}
		public player_level_info GetLevelInfo()
		{
			return levelInfo_;
		}
		public void SetLevelInfo(player_level_info value)
		{
			levelInfo_ = value;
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
		public player_car_table_info GetRewardCarTableInfo()
		{
			return rewardCarTableInfo_;
		}
		public void SetRewardCarTableInfo(player_car_table_info value)
		{
			rewardCarTableInfo_ = value;
		}
		public player_card_table_info GetCardTableInfo()
		{
			return cardTableInfo_;
		}
		public void SetCardTableInfo(player_card_table_info value)
		{
			cardTableInfo_ = value;
		}
		public player_stage_table_info GetStageTableInfo()
		{
			return stageTableInfo_;
		}
		public void SetStageTableInfo(player_stage_table_info value)
		{
			stageTableInfo_ = value;
		}
		public player_stage_current_table_info GetStageCurTableInfo()
		{
			return stageCurTableInfo_;
		}
		public void SetStageCurTableInfo(player_stage_current_table_info value)
		{
			stageCurTableInfo_ = value;
		}
		public player_world_rank_table_info GetTopRankTableInfo()
		{
			return topRankTableInfo_;
		}
		public void SetTopRankTableInfo(player_world_rank_table_info value)
		{
			topRankTableInfo_ = value;
		}
		public player_world_rank_table_info GetSurroundRankTableInfo()
		{
			return surroundRankTableInfo_;
		}
		public void SetSurroundRankTableInfo(player_world_rank_table_info value)
		{
			surroundRankTableInfo_ = value;
		}
		public game_limited_item_info GetLimitedItemInfo()
		{
			return limitedItemInfo_;
		}
		public void SetLimitedItemInfo(game_limited_item_info value)
		{
			limitedItemInfo_ = value;
		}
	}
}
