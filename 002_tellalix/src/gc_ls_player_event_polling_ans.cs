/*
 * Bundles a short result with seven sub-objects and serializes, deserializes and sizes them as one
 * unit on a binary stream. The seven are an answer record, a cup number table, a daily reward
 * table, obtained rewards, money, a card table and daily mission info. All stream-facing methods
 * visit the fields in one fixed order, result_ first and dailyMissionInfo_ last, and reading
 * depends on that order. Adding a field therefore means editing Clear, Size, MergeFrom, Serialize
 * and Deserialize together. Every copy path, including the copy constructor and Clone, ends in
 * MergeFrom.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix
{
	namespace protocol
	{
		public class gc_ls_player_event_polling_ans : PelteRa.NET.Wave.IObjectBase
		{
			private short result_ = (short)0;
			private player_answer_info answerInfo_ = new player_answer_info();
			private game_cup_no_table_info cupNoInfo_ = new game_cup_no_table_info();
			private game_daily_reward_table_info dailyRewardTable_ = new game_daily_reward_table_info();
			private game_item_info obtainedRewards_ = new game_item_info();
			private player_money_info moneyInfo_ = new player_money_info();
			private player_card_table_info cardTableInfo_ = new player_card_table_info();
			private game_daily_mission_info dailyMissionInfo_ = new game_daily_mission_info();
		
			public gc_ls_player_event_polling_ans()
			{}
		
			public gc_ls_player_event_polling_ans( gc_ls_player_event_polling_ans from )
			{
				MergeFrom(from);
			}
		
			/// <summary>
			/// The TypeInfo is created once for the class; StaticTypeInfo and RuntimeTypeInfo both
			/// return this one object.
			/// </summary>
			static PelteRa.NET.Wave.TypeInfo gc_ls_player_event_polling_ansTypeInfo_=new PelteRa.NET.Wave.TypeInfo( 212966323, 1, "tellalix.protocol.gc_ls_player_event_polling_ans" );
		
			public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
			{
				return gc_ls_player_event_polling_ansTypeInfo_;
			}
		
			public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
			{
				return StaticTypeInfo();
			}
		
			public PelteRa.NET.Wave.IObjectBase NewInstance()
			{
				return new gc_ls_player_event_polling_ans();
			}
		
			public PelteRa.NET.Wave.IObjectBase Clone()
			{
				return new gc_ls_player_event_polling_ans( this );
			}
		
			public void Clear()
			{
				result_ = (short)0;
				answerInfo_.Clear();
				cupNoInfo_.Clear();
				dailyRewardTable_.Clear();
				obtainedRewards_.Clear();
				moneyInfo_.Clear();
				cardTableInfo_.Clear();
				dailyMissionInfo_.Clear();
			}
		
			public bool Initialized()
			{
				return true;
			}
		
			public int Size()
			{
				// The total is the sum of the eight per-field sizes; a field written by Serialize
				// but left out here would make the count smaller than the bytes actually produced.
				int t = 0;
				t += PelteRa.NET.Wave.Internal.Size(result_);
				t += PelteRa.NET.Wave.Internal.Size(answerInfo_);
				t += PelteRa.NET.Wave.Internal.Size(cupNoInfo_);
				t += PelteRa.NET.Wave.Internal.Size(dailyRewardTable_);
				t += PelteRa.NET.Wave.Internal.Size(obtainedRewards_);
				t += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
				t += PelteRa.NET.Wave.Internal.Size(cardTableInfo_);
				t += PelteRa.NET.Wave.Internal.Size(dailyMissionInfo_);
				return t;
			}
		
			public void CopyFrom( PelteRa.NET.Wave.IObjectBase from )
			{ CopyFrom((gc_ls_player_event_polling_ans)from); }
		
			public void CopyFrom( gc_ls_player_event_polling_ans from )
			{
				// Returning early on self matters: otherwise Clear would reset every field, and
				// the following MergeFrom, seeing the same reference, would restore none of them.
				if (from == this) return;
		
				Clear();
				MergeFrom(from);
			}
		
			public void MergeFrom( PelteRa.NET.Wave.IObjectBase from )
			{ MergeFrom((gc_ls_player_event_polling_ans)from); }
		
			public void MergeFrom( gc_ls_player_event_polling_ans from )
			{
				if(from==this) return;
		
				// Fields are assigned one after another, so if the source is null the exception
				// comes on GetResult before anything here changes.
				SetResult(from.GetResult());
				SetAnswerInfo(from.GetAnswerInfo());
				SetCupNoInfo(from.GetCupNoInfo());
				SetDailyRewardTable(from.GetDailyRewardTable());
				SetObtainedRewards(from.GetObtainedRewards());
				SetMoneyInfo(from.GetMoneyInfo());
				SetCardTableInfo(from.GetCardTableInfo());
				SetDailyMissionInfo(from.GetDailyMissionInfo());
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
		
				if( ! PelteRa.NET.Wave.Internal.Serialize(writer, cupNoInfo_) )
				{
					return false;
				}
		
				if( ! PelteRa.NET.Wave.Internal.Serialize(writer, dailyRewardTable_) )
				{
					return false;
				}
		
				// Writing stops at the first field whose helper returns false; fields already
				// written, such as result_ and the two tables before this one, remain in the
				// stream.
				if( ! PelteRa.NET.Wave.Internal.Serialize(writer, obtainedRewards_) )
				{
					return false;
				}
		
				if( ! PelteRa.NET.Wave.Internal.Serialize(writer, moneyInfo_) )
				{
					return false;
				}
		
				if( ! PelteRa.NET.Wave.Internal.Serialize(writer, cardTableInfo_) )
				{
					return false;
				}
		
				if( ! PelteRa.NET.Wave.Internal.Serialize(writer, dailyMissionInfo_) )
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
		
				if( ! PelteRa.NET.Wave.Internal.Deserialize(reader, cupNoInfo_) )
				{
					return false;
				}
		
				if( ! PelteRa.NET.Wave.Internal.Deserialize(reader, dailyRewardTable_) )
				{
					return false;
				}
		
				if( ! PelteRa.NET.Wave.Internal.Deserialize(reader, obtainedRewards_) )
				{
					return false;
				}
		
				if( ! PelteRa.NET.Wave.Internal.Deserialize(reader, moneyInfo_) )
				{
					return false;
				}
		
				if( ! PelteRa.NET.Wave.Internal.Deserialize(reader, cardTableInfo_) )
				{
					return false;
				}
		
				// A false here comes after the seven earlier reads have already run, result_
				// included, so a failed read can leave the message partly updated.
				if( ! PelteRa.NET.Wave.Internal.Deserialize(reader, dailyMissionInfo_) )
				{
					return false;
				}
		
				return true;
			}
		
			public short GetResult() { return result_;}
			public void SetResult(short _value_) { result_ = _value_; }
			public player_answer_info GetAnswerInfo() { return answerInfo_;}
			public void SetAnswerInfo(player_answer_info _value_) { answerInfo_ = _value_; }
			public game_cup_no_table_info GetCupNoInfo() { return cupNoInfo_;}
			public void SetCupNoInfo(game_cup_no_table_info _value_) { cupNoInfo_ = _value_; }
			public game_daily_reward_table_info GetDailyRewardTable() { return dailyRewardTable_;}
			public void SetDailyRewardTable(game_daily_reward_table_info _value_) { dailyRewardTable_ = _value_; }
			public game_item_info GetObtainedRewards() { return obtainedRewards_;}
			public void SetObtainedRewards(game_item_info _value_) { obtainedRewards_ = _value_; }
			public player_money_info GetMoneyInfo() { return moneyInfo_;}
			public void SetMoneyInfo(player_money_info _value_) { moneyInfo_ = _value_; }
			public player_card_table_info GetCardTableInfo() { return cardTableInfo_;}
			public void SetCardTableInfo(player_card_table_info _value_) { cardTableInfo_ = _value_; }
			public game_daily_mission_info GetDailyMissionInfo() { return dailyMissionInfo_;}
			public void SetDailyMissionInfo(game_daily_mission_info _value_) { dailyMissionInfo_ = _value_; }
		}
	}
}
