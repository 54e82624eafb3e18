/*
 * Holds an answer message with a short result code, a player_answer_info and two
 * player_world_rank_table_info objects, one for top ranks and one for surrounding ranks, and
 * converts it to and from a byte stream. Serialize, Deserialize and Size each visit the four
 * fields in the same order, and the Get and Set methods expose the nested objects by reference.
 * Copies made through MergeFrom, Clone or the copy constructor share nested objects with their
 * source.
 */
using PelteRa.NET.Wave;
using System.IO;

namespace tellalix.protocol
{
	public class gc_ls_player_league_race_world_rank_ans : IObjectBase
	{		
		private short result_ = 0;
		private player_answer_info answerInfo_ = new player_answer_info();
		/// <summary>
		/// The two table fields have the same type, so nothing in the bytes tells them apart; only
		/// their position does.
		/// </summary>
		private player_world_rank_table_info topRankTableInfo_ = new player_world_rank_table_info();
		private player_world_rank_table_info surroundRankTableInfo_ = new player_world_rank_table_info();

		public gc_ls_player_league_race_world_rank_ans ()
		{
		}

		public gc_ls_player_league_race_world_rank_ans (gc_ls_player_league_race_world_rank_ans from)
		{
			MergeFrom (from);
		}

		private static TypeInfo gc_ls_player_league_race_world_rank_ansTypeInfo_ = new TypeInfo (30226243, 1, "tellalix.protocol.gc_ls_player_league_race_world_rank_ans");
		public static TypeInfo StaticTypeInfo ()
		{
			return gc_ls_player_league_race_world_rank_ansTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo ()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance ()
		{
			return new gc_ls_player_league_race_world_rank_ans();
		}

		public IObjectBase Clone()
		{
			return new gc_ls_player_league_race_world_rank_ans(this);
		}

		public void Clear ()
		{
			result_ = 0;
			answerInfo_.Clear();
			topRankTableInfo_.Clear();
			surroundRankTableInfo_.Clear();
		}

		public bool Initialized ()
		{
			return true;
		}

		/// <summary>
		/// Adds the per-field sizes given by Internal.Size in serialization order; nothing extra is
		/// added here.
		/// </summary>
		public int Size ()
		{
			int size = 0;
			size += Internal.Size(result_);
			size += Internal.Size(answerInfo_);
			size += Internal.Size(topRankTableInfo_);
			size += Internal.Size(surroundRankTableInfo_);
			return size;
		}

		public void CopyFrom (IObjectBase from)
		{
			CopyFrom((gc_ls_player_league_race_world_rank_ans)from);
		}
		
		public void CopyFrom (gc_ls_player_league_race_world_rank_ans from)
		{
			if (from == this) return;
			Clear ();
			MergeFrom (from);
		}

		public void MergeFrom (IObjectBase from)
		{
			MergeFrom((gc_ls_player_league_race_world_rank_ans)from);
		}

		public void MergeFrom (gc_ls_player_league_race_world_rank_ans from)
		{
			if (from == this) return;
			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetTopRankTableInfo(from.GetTopRankTableInfo());
			SetSurroundRankTableInfo(from.GetSurroundRankTableInfo());
		}

		/// <summary>
		/// Stops at the first field whose write fails and returns false, leaving the earlier fields
		/// already written to the stream.
		/// </summary>
		public bool Serialize (System.IO.Stream stream)
		{
			System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
			if (!Internal.Serialize(writer, result_))
			{
				return false;
			}
			if (!Internal.Serialize(writer, answerInfo_))
			{
				return false;
			}
			if (!Internal.Serialize(writer, topRankTableInfo_))
			{
				return false;
			}
			if (!Internal.Serialize(writer, surroundRankTableInfo_))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The top table is read before the surround table. Swapping these two steps, or the
		/// matching ones in Serialize, would silently swap the tables, because both reads accept
		/// the same type.
		/// </summary>
		public bool Deserialize (System.IO.Stream stream)
		{
			System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
			if (!Internal.Deserialize(reader, out result_))
			{
				return false;
			}
			if (!Internal.Deserialize(reader, answerInfo_))
			{
				return false;
			}
			if (!Internal.Deserialize(reader, topRankTableInfo_))
			{
				return false;
			}
			if (!Internal.Deserialize(reader, surroundRankTableInfo_))
			{
				return false;
			}
			return true;
		}

		public short GetResult()
		{
			return result_;
		}

		/// <summary>
		/// Stores the value without checks; any short is accepted.
		/// </summary>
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
		}

}
