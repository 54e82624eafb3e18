/*
 * Holds a short result code together with a player_answer_info and a player_money_info, and moves
 * them to and from a binary stream through the PelteRa.NET.Wave.Internal helpers. Serialize,
 * Deserialize and Size each walk the same three fields in the same order: result_, answerInfo_,
 * then moneyInfo_. A change to one of these lists must be made in all three, or the byte layout
 * and the reported size stop matching. The copy constructor, Clone and CopyFrom all copy through
 * MergeFrom, while NewInstance returns a default-constructed message.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix
{
	namespace protocol
	{
		public class gc_ls_player_daily_mission_reward_ans : PelteRa.NET.Wave.IObjectBase
		{
			private short result_ = (short)0;
			private player_answer_info answerInfo_ = new player_answer_info();
			private player_money_info moneyInfo_ = new player_money_info();
		
			public gc_ls_player_daily_mission_reward_ans()
			{}
		
			public gc_ls_player_daily_mission_reward_ans( gc_ls_player_daily_mission_reward_ans from )
			{
				MergeFrom(from);
			}
		
			/// <summary>
			/// One TypeInfo object is built once for the class and shared by every instance;
			/// StaticTypeInfo and RuntimeTypeInfo both hand back this same reference.
			/// </summary>
			static PelteRa.NET.Wave.TypeInfo gc_ls_player_daily_mission_reward_ansTypeInfo_=new PelteRa.NET.Wave.TypeInfo( 20699443, 1, "tellalix.protocol.gc_ls_player_daily_mission_reward_ans" );
		
			public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
			{
				return gc_ls_player_daily_mission_reward_ansTypeInfo_;
			}
		
			public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
			{
				return StaticTypeInfo();
			}
		
			public PelteRa.NET.Wave.IObjectBase NewInstance()
			{
				return new gc_ls_player_daily_mission_reward_ans();
			}
		
			public PelteRa.NET.Wave.IObjectBase Clone()
			{
				return new gc_ls_player_daily_mission_reward_ans( this );
			}
		
			public void Clear()
			{
				result_ = (short)0;
				answerInfo_.Clear();
				moneyInfo_.Clear();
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
				t += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
				return t;
			}
		
			public void CopyFrom( PelteRa.NET.Wave.IObjectBase from )
			{ CopyFrom((gc_ls_player_daily_mission_reward_ans)from); }
		
			public void CopyFrom( gc_ls_player_daily_mission_reward_ans from )
			{
				// Without this check, copying an instance onto itself would Clear it first, and
				// MergeFrom would then return early on the same reference, leaving the object
				// emptied.
				if (from == this) return;
		
				Clear();
				MergeFrom(from);
			}
		
			public void MergeFrom( PelteRa.NET.Wave.IObjectBase from )
			{ MergeFrom((gc_ls_player_daily_mission_reward_ans)from); }
		
			public void MergeFrom( gc_ls_player_daily_mission_reward_ans from )
			{
				if(from==this) return;
		
				// Each setter overwrites the current value rather than combining with it, so
				// afterwards every field holds what the source's getters returned; a null source
				// throws on this first getter call, before anything here changes.
				SetResult(from.GetResult());
				SetAnswerInfo(from.GetAnswerInfo());
				SetMoneyInfo(from.GetMoneyInfo());
			}
		
			public bool Serialize(System.IO.Stream stream)
			{
				System.IO.BinaryWriter writer=new System.IO.BinaryWriter(stream);
		
				if( ! PelteRa.NET.Wave.Internal.Serialize(writer, result_) )
				{
					return false;
				}
		
				if( ! PelteRa.NET.Wave.Internal.Serialize(writer, answerInfo_) )
				{
					return false;
				}
		
				if( ! PelteRa.NET.Wave.Internal.Serialize(writer, moneyInfo_) )
				{
					return false;
				}
		
				return true;
			}
		
			public bool Deserialize(System.IO.Stream stream)
			{
				System.IO.BinaryReader reader=new System.IO.BinaryReader(stream);
		
				if( ! PelteRa.NET.Wave.Internal.Deserialize(reader, out result_) )
				{
					return false;
				}
		
				if( ! PelteRa.NET.Wave.Internal.Deserialize(reader, answerInfo_) )
				{
					return false;
				}
		
				if( ! PelteRa.NET.Wave.Internal.Deserialize(reader, moneyInfo_) )
				{
					return false;
				}
		
				return true;
			}
		
			public short GetResult() { return result_;}
			public void SetResult(short _value_) { result_ = _value_; }
			public player_answer_info GetAnswerInfo() { return answerInfo_;}
			public void SetAnswerInfo(player_answer_info _value_) { answerInfo_ = _value_; }
			public player_money_info GetMoneyInfo() { return moneyInfo_;}
			public void SetMoneyInfo(player_money_info _value_) { moneyInfo_ = _value_; }
		}
	}
}
