/*
 * Holds a reply message made of a short result code and two nested structures, and moves it to and
 * from a binary stream. Size, Serialize and Deserialize walk the same three fields in the same
 * order: result, then answerInfo, then allRaceRankTableInfo. That shared order is the byte layout,
 * so changing one method without the others breaks it. CopyFrom clears and then merges, and
 * merging replaces each field, taking nested objects by reference rather than duplicating them.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
	/*
		<gc_ls_player_league_all_race_rank_ans>
			<tellalix.protocol.gc_ls_player_league_all_race_rank_ans>
				<short name="result"/>
				<struct name="answerInfo" type="tellalix.protocol.player_answer_info"/>
				<struct name="allRaceRankTableInfo" type="tellalix.protocol.player_league_all_race_rank_table_info"/>
			</tellalix.protocol.gc_ls_player_league_all_race_rank_ans>
		</gc_ls_player_league_all_race_rank_ans>
	*/
	public class gc_ls_player_league_all_race_rank_ans : IObjectBase
	{
		private short result_;
		/// <summary>
		/// Created up front so Clear, Size and Deserialize can work on it without a null check;
		/// Deserialize fills this instance in place.
		/// </summary>
		private player_answer_info answerInfo_ = new player_answer_info();
		private player_league_all_race_rank_table_info allRaceRankTableInfo_ = new player_league_all_race_rank_table_info();

		public gc_ls_player_league_all_race_rank_ans()
		{
		}

		public gc_ls_player_league_all_race_rank_ans(gc_ls_player_league_all_race_rank_ans from)
		{
			MergeFrom(from);
		}

		/// <summary>
		/// The one type identity that StaticTypeInfo and RuntimeTypeInfo both return, so every
		/// instance answers with the same object.
		/// </summary>
		private static TypeInfo gc_ls_player_league_all_race_rank_ansTypeInfo_ = new TypeInfo((uint)258451363, 1, "tellalix.protocol.gc_ls_player_league_all_race_rank_ans");
		public static TypeInfo StaticTypeInfo() { return gc_ls_player_league_all_race_rank_ansTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

		public IObjectBase NewInstance() { return new gc_ls_player_league_all_race_rank_ans(); }
		public IObjectBase Clone() { return new gc_ls_player_league_all_race_rank_ans(this); }

		public void Clear()
		{
			result_ = 0;
			answerInfo_.Clear();
			allRaceRankTableInfo_.Clear();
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
			size += Internal.Size(allRaceRankTableInfo_);
			return size;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_player_league_all_race_rank_ans)from);
		}

		public void CopyFrom(gc_ls_player_league_all_race_rank_ans from)
		{
			// Without this guard, Clear would empty the source before MergeFrom read from it.
			if(from == this)
			{
				return;
			}
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((gc_ls_player_league_all_race_rank_ans)from);
		}

		public void MergeFrom(gc_ls_player_league_all_race_rank_ans from)
		{
			if(from == this)
			{
				return;
			}
			// Replaces rather than combines; the nested objects are taken by reference, so later
			// changes through either message show in both.
			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetAllRaceRankTableInfo(from.GetAllRaceRankTableInfo());
		}

		public bool Serialize(System.IO.Stream stream)
		{
			BinaryWriter bw = new BinaryWriter(stream);
			{
				if(!Internal.Serialize(bw, result_)) { return false;}
			}
			{
				if(!Internal.Serialize(bw, answerInfo_)) { return false;}
			}
			{
				if(!Internal.Serialize(bw, allRaceRankTableInfo_)) { return false;}
			}
			return true;
		}

		public bool Deserialize(System.IO.Stream stream)
		{
			BinaryReader br = new BinaryReader(stream);
			{
				// A false return from any step leaves the fields read so far overwritten, so the
				// object may then hold a mix of old and new values.
				if(!Internal.Deserialize(br, out result_)) { return false;}
			}
			{
				if(!Internal.Deserialize(br, answerInfo_)) { return false;}
			}
			{
				if(!Internal.Deserialize(br, allRaceRankTableInfo_)) { return false;}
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

		public player_league_all_race_rank_table_info GetAllRaceRankTableInfo()
		{
			return allRaceRankTableInfo_;
		}

		public void SetAllRaceRankTableInfo(player_league_all_race_rank_table_info value)
		{
			allRaceRankTableInfo_ = value;
		}
	}
}
