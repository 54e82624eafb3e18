/*
 * Holds a short result and a player_answer_info, writes and reads them in that order on a binary
 * stream, and gives their size as the sum of both. CopyFrom, Clone and the copy constructor all
 * depend on MergeFrom. Clear returns result_ to 0 and calls Clear on answerInfo_.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix
{
	namespace protocol
	{
		public class gc_ls_player_language_set_ans : PelteRa.NET.Wave.IObjectBase
		{
			private short result_ = (short)0;
			private player_answer_info answerInfo_ = new player_answer_info();
		
			public gc_ls_player_language_set_ans()
			{}
		
			public gc_ls_player_language_set_ans( gc_ls_player_language_set_ans from )
			{
				MergeFrom(from);
			}
		
			/// <summary>
			/// There is one static TypeInfo for the class, returned unchanged by both
			/// StaticTypeInfo and RuntimeTypeInfo.
			/// </summary>
			static PelteRa.NET.Wave.TypeInfo gc_ls_player_language_set_ansTypeInfo_=new PelteRa.NET.Wave.TypeInfo( 248888083, 1, "tellalix.protocol.gc_ls_player_language_set_ans" );
		
			public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
			{
				return gc_ls_player_language_set_ansTypeInfo_;
			}
		
			public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
			{
				return StaticTypeInfo();
			}
		
			public PelteRa.NET.Wave.IObjectBase NewInstance()
			{
				return new gc_ls_player_language_set_ans();
			}
		
			public PelteRa.NET.Wave.IObjectBase Clone()
			{
				return new gc_ls_player_language_set_ans( this );
			}
		
			public void Clear()
			{
				result_ = (short)0;
				answerInfo_.Clear();
			}
		
			public bool Initialized()
			{
				return true;
			}
		
			public int Size()
			{
				int t = 0;
				t += PelteRa.NET.Wave.Internal.Size(result_);
				t += PelteRa.NET.Wave.Internal.Size(answerInfo_);
				return t;
			}
		
			public void CopyFrom( PelteRa.NET.Wave.IObjectBase from )
			{ CopyFrom((gc_ls_player_language_set_ans)from); }
		
			public void CopyFrom( gc_ls_player_language_set_ans from )
			{
				// Skipping a self-copy keeps Clear from resetting the very fields that MergeFrom
				// would then decline to read back.
				if (from == this) return;
		
				Clear();
				MergeFrom(from);
			}
		
			public void MergeFrom( PelteRa.NET.Wave.IObjectBase from )
			{ MergeFrom((gc_ls_player_language_set_ans)from); }
		
			public void MergeFrom( gc_ls_player_language_set_ans from )
			{
				if(from==this) return;
		
				SetResult(from.GetResult());
				SetAnswerInfo(from.GetAnswerInfo());
			}
		
			public bool Serialize(System.IO.Stream stream)
			{
				// The BinaryWriter is not disposed, because disposing it would also close the
				// caller's stream.
				System.IO.BinaryWriter writer=new System.IO.BinaryWriter(stream);
		
				if( ! PelteRa.NET.Wave.Internal.Serialize(writer, result_) )
				{
					return false;
				}
		
				if( ! PelteRa.NET.Wave.Internal.Serialize(writer, answerInfo_) )
				{
					return false;
				}
		
				return true;
			}
		
			public bool Deserialize(System.IO.Stream stream)
			{
				System.IO.BinaryReader reader=new System.IO.BinaryReader(stream);
		
				// If the short cannot be read, the method fails before answerInfo_ is touched; a
				// later failure leaves result_ already updated.
				if( ! PelteRa.NET.Wave.Internal.Deserialize(reader, out result_) )
				{
					return false;
				}
		
				if( ! PelteRa.NET.Wave.Internal.Deserialize(reader, answerInfo_) )
				{
					return false;
				}
		
				return true;
			}
		
			/// <summary>
			/// Getters hand back the stored fields directly, and setters replace them without any
			/// check.
			/// </summary>
			public short GetResult() { return result_;}
			public void SetResult(short _value_) { result_ = _value_; }
			public player_answer_info GetAnswerInfo() { return answerInfo_;}
			public void SetAnswerInfo(player_answer_info _value_) { answerInfo_ = _value_; }
		}
	}
}
