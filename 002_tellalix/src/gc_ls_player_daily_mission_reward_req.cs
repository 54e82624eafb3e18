/*
 * Carries a player_request_info and a player_money_info and writes or reads them, in that order,
 * through the PelteRa.NET.Wave.Internal helpers on a binary stream. Size sums the same two fields.
 * The copy constructor, Clone and CopyFrom all go through MergeFrom, so the field list there, in
 * Clear and in the two stream methods must stay aligned.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix
{
	namespace protocol
	{
		public class gc_ls_player_daily_mission_reward_req : PelteRa.NET.Wave.IObjectBase
		{
			private player_request_info requestInfo_ = new player_request_info();
			private player_money_info moneyInfo_ = new player_money_info();
		
			public gc_ls_player_daily_mission_reward_req()
			{}
		
			public gc_ls_player_daily_mission_reward_req( gc_ls_player_daily_mission_reward_req from )
			{
				MergeFrom(from);
			}
		
			static PelteRa.NET.Wave.TypeInfo gc_ls_player_daily_mission_reward_reqTypeInfo_=new PelteRa.NET.Wave.TypeInfo( 20703137, 1, "tellalix.protocol.gc_ls_player_daily_mission_reward_req" );
		
			public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
			{
				return gc_ls_player_daily_mission_reward_reqTypeInfo_;
			}
		
			public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
			{
				return StaticTypeInfo();
			}
		
			public PelteRa.NET.Wave.IObjectBase NewInstance()
			{
				return new gc_ls_player_daily_mission_reward_req();
			}
		
			public PelteRa.NET.Wave.IObjectBase Clone()
			{
				return new gc_ls_player_daily_mission_reward_req( this );
			}
		
			public void Clear()
			{
				requestInfo_.Clear();
				moneyInfo_.Clear();
			}
		
			/// <summary>
			/// No field is checked, so Initialized reports true whatever the contents.
			/// </summary>
			public bool Initialized()
			{
				return true;
			}
		
			public int Size()
			{
				int t = 0;
				t += PelteRa.NET.Wave.Internal.Size(requestInfo_);
				t += PelteRa.NET.Wave.Internal.Size(moneyInfo_);
				return t;
			}
		
			/// <summary>
			/// Passing a different IObjectBase type makes this cast throw InvalidCastException
			/// instead of copying anything.
			/// </summary>
			public void CopyFrom( PelteRa.NET.Wave.IObjectBase from )
			{ CopyFrom((gc_ls_player_daily_mission_reward_req)from); }
		
			public void CopyFrom( gc_ls_player_daily_mission_reward_req from )
			{
				if (from == this) return;
		
				Clear();
				MergeFrom(from);
			}
		
			public void MergeFrom( PelteRa.NET.Wave.IObjectBase from )
			{ MergeFrom((gc_ls_player_daily_mission_reward_req)from); }
		
			public void MergeFrom( gc_ls_player_daily_mission_reward_req from )
			{
				if(from==this) return;
		
				SetRequestInfo(from.GetRequestInfo());
				SetMoneyInfo(from.GetMoneyInfo());
			}
		
			public bool Serialize(System.IO.Stream stream)
			{
				// The writer is not disposed, so the caller's stream stays open after this
				// returns.
				System.IO.BinaryWriter writer=new System.IO.BinaryWriter(stream);
		
				if( ! PelteRa.NET.Wave.Internal.Serialize(writer, requestInfo_) )
				{
					return false;
				}
		
				// If this write fails, requestInfo_'s bytes have already gone to the stream and
				// are not taken back.
				if( ! PelteRa.NET.Wave.Internal.Serialize(writer, moneyInfo_) )
				{
					return false;
				}
		
				return true;
			}
		
			public bool Deserialize(System.IO.Stream stream)
			{
				System.IO.BinaryReader reader=new System.IO.BinaryReader(stream);
		
				// The existing sub-object is handed to the helper rather than replaced, and the
				// reads run in order, so a failure on moneyInfo_ comes after requestInfo_ has
				// already been read.
				if( ! PelteRa.NET.Wave.Internal.Deserialize(reader, requestInfo_) )
				{
					return false;
				}
		
				if( ! PelteRa.NET.Wave.Internal.Deserialize(reader, moneyInfo_) )
				{
					return false;
				}
		
				return true;
			}
		
			public player_request_info GetRequestInfo() { return requestInfo_;}
			public void SetRequestInfo(player_request_info _value_) { requestInfo_ = _value_; }
			public player_money_info GetMoneyInfo() { return moneyInfo_;}
			public void SetMoneyInfo(player_money_info _value_) { moneyInfo_ = _value_; }
		}
	}
}
