/*
 * Holds an answer message with a short result code, a player_answer_info and a
 * player_message_box_table_info, and converts it to and from a byte stream in that field order.
 * Size, Serialize and Deserialize all follow the same order, and copy operations move the nested
 * objects by reference rather than duplicating them.
 */
using PelteRa.NET.Wave;
using System.IO;

namespace tellalix.protocol
{
	public class gc_ls_player_message_box_ans : IObjectBase
	{		
		private short result_ = 0;
		private player_answer_info answerInfo_ = new player_answer_info();
		private player_message_box_table_info messageBoxTable_ = new player_message_box_table_info();

		public gc_ls_player_message_box_ans ()
		{
		}

		public gc_ls_player_message_box_ans (gc_ls_player_message_box_ans from)
		{
			MergeFrom (from);
		}

		private static TypeInfo gc_ls_player_message_box_ansTypeInfo_ = new TypeInfo (90255331, 1, "tellalix.protocol.gc_ls_player_message_box_ans");
		public static TypeInfo StaticTypeInfo ()
		{
			return gc_ls_player_message_box_ansTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo ()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance ()
		{
			return new gc_ls_player_message_box_ans();
		}

		public IObjectBase Clone()
		{
			return new gc_ls_player_message_box_ans(this);
		}

		/// <summary>
		/// Resets result_ to 0 and empties the two nested objects in place; the field references
		/// themselves stay the same.
		/// </summary>
		public void Clear ()
		{
			result_ = 0;
			answerInfo_.Clear();
			messageBoxTable_.Clear();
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
			size += Internal.Size(messageBoxTable_);
			return size;
		}

		/// <summary>
		/// Casts to this class; passing any other IObjectBase throws InvalidCastException.
		/// </summary>
		public void CopyFrom (IObjectBase from)
		{
			CopyFrom((gc_ls_player_message_box_ans)from);
		}
		
		public void CopyFrom (gc_ls_player_message_box_ans from)
		{
			if (from == this) return;
			Clear ();
			MergeFrom (from);
		}

		public void MergeFrom (IObjectBase from)
		{
			MergeFrom((gc_ls_player_message_box_ans)from);
		}

		public void MergeFrom (gc_ls_player_message_box_ans from)
		{
			if (from == this) return;
			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetMessageBoxTable(from.GetMessageBoxTable());
		}

		/// <summary>
		/// A new BinaryWriter wraps the stream on each call. The result code goes first, then the
		/// answer info, then the message box table.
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
			if (!Internal.Serialize(writer, messageBoxTable_))
			{
				return false;
			}
			return true;
		}

		public bool Deserialize (System.IO.Stream stream)
		{
			System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
			// Because it is an out argument, result_ is overwritten even when this read returns
			// false.
			if (!Internal.Deserialize(reader, out result_))
			{
				return false;
			}
			if (!Internal.Deserialize(reader, answerInfo_))
			{
				return false;
			}
			if (!Internal.Deserialize(reader, messageBoxTable_))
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

		/// <summary>
		/// Returns the live table, so edits made through it change what Serialize writes later.
		/// </summary>
		public player_message_box_table_info GetMessageBoxTable()
		{
			return messageBoxTable_;
		}

		public void SetMessageBoxTable(player_message_box_table_info value)
		{
			messageBoxTable_ = value;
		}
		}

}
