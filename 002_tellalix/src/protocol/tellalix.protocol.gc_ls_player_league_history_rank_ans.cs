/*
 * Holds one answer message made of a short result code, a player_answer_info and a
 * player_league_history_rank_table_info, and turns it into bytes and back. Serialize and
 * Deserialize go through the three fields in one fixed order using the Internal helpers, and Size
 * adds up the same fields. Clone and the copy constructor both go through MergeFrom, which hands
 * over the nested objects by reference, so a clone and its source share them.
 */
using PelteRa.NET.Wave;
using System.IO;

namespace tellalix.protocol
{
	public class gc_ls_player_league_history_rank_ans : IObjectBase
	{		
		private short result_ = 0;
		private player_answer_info answerInfo_ = new player_answer_info();
		private player_league_history_rank_table_info historyRankTable_ = new player_league_history_rank_table_info();

		public gc_ls_player_league_history_rank_ans ()
		{
		}

		public gc_ls_player_league_history_rank_ans (gc_ls_player_league_history_rank_ans from)
		{
			MergeFrom (from);
		}

		/// <summary>
		/// Created once for the class; RuntimeTypeInfo returns this same object, so an instance and
		/// its type report identical info.
		/// </summary>
		private static TypeInfo gc_ls_player_league_history_rank_ansTypeInfo_ = new TypeInfo (206577923, 1, "tellalix.protocol.gc_ls_player_league_history_rank_ans");
		public static TypeInfo StaticTypeInfo ()
		{
			return gc_ls_player_league_history_rank_ansTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo ()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance ()
		{
			return new gc_ls_player_league_history_rank_ans();
		}

		public IObjectBase Clone()
		{
			return new gc_ls_player_league_history_rank_ans(this);
		}

		public void Clear ()
		{
			result_ = 0;
			answerInfo_.Clear();
			historyRankTable_.Clear();
		}

		public bool Initialized ()
		{
			return true;
		}

		public int Size ()
		{
			int size = 0;
			size += Internal.Size(result_);
			size += Internal.Size(answerInfo_);
			size += Internal.Size(historyRankTable_);
			return size;
		}

		public void CopyFrom (IObjectBase from)
		{
			CopyFrom((gc_ls_player_league_history_rank_ans)from);
		}
		
		/// <summary>
		/// The self check matters: without it, Clear would empty this object and MergeFrom would
		/// then copy the emptied fields back.
		/// </summary>
		public void CopyFrom (gc_ls_player_league_history_rank_ans from)
		{
			if (from == this) return;
			Clear ();
			MergeFrom (from);
		}

		public void MergeFrom (IObjectBase from)
		{
			MergeFrom((gc_ls_player_league_history_rank_ans)from);
		}

		/// <summary>
		/// Only references are assigned, so later changes to the answer or table objects of from
		/// also show in this object. A null from throws NullReferenceException at the first getter.
		/// </summary>
		public void MergeFrom (gc_ls_player_league_history_rank_ans from)
		{
			if (from == this) return;
			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetHistoryRankTable(from.GetHistoryRankTable());
		}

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
			if (!Internal.Serialize(writer, historyRankTable_))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads in the order Serialize writes. On a false return, the fields read so far already
		/// hold new values, because result_ is an out target and the nested objects are filled in
		/// place.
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
			if (!Internal.Deserialize(reader, historyRankTable_))
			{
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

		public void SetAnswerInfo(player_answer_info value)
		{
			answerInfo_ = value;
		}

		public player_league_history_rank_table_info GetHistoryRankTable()
		{
			return historyRankTable_;
		}

		public void SetHistoryRankTable(player_league_history_rank_table_info value)
		{
			historyRankTable_ = value;
		}
		}

}
