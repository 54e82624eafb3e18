/*
 * Packs a player_request_info followed by a player_money_info onto a binary stream and reads them
 * back in the same order, with Size adding up those two fields. Instances are copied through
 * MergeFrom, which the copy constructor, Clone and CopyFrom reuse, and Clear calls Clear on both
 * sub-objects.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix
{
	namespace protocol
	{
		public class gc_ls_player_event_polling_req : PelteRa.NET.Wave.IObjectBase
		{
			private player_request_info requestInfo_ = new player_request_info();
			private player_money_info moneyInfo_ = new player_money_info();
		
			public gc_ls_player_event_polling_req()
			{}
		
			public gc_ls_player_event_polling_req( gc_ls_player_event_polling_req from )
			{
				MergeFrom(from);
			}
		
			/// <summary>
			/// Shared by all instances: StaticTypeInfo returns it, and RuntimeTypeInfo forwards to
			/// StaticTypeInfo.
			/// </summary>
			static PelteRa.NET.Wave.TypeInfo gc_ls_player_event_polling_reqTypeInfo_=new PelteRa.NET.Wave.TypeInfo( 212968737, 1, "tellalix.protocol.gc_ls_player_event_polling_req" );
		
			public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo()
			{
				return gc_ls_player_event_polling_reqTypeInfo_;
			}
		
			public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo()
			{
				return StaticTypeInfo();
			}
		
			public PelteRa.NET.Wave.IObjectBase NewInstance()
			{
				return new gc_ls_player_event_polling_req();
			}
		
			public PelteRa.NET.Wave.IObjectBase Clone()
			{
				return new gc_ls_player_event_polling_req( this );
			}
		
			public void Clear()
			{
				requestInfo_.Clear();
				moneyInfo_.Clear();
			}
		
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
		
			public void CopyFrom( PelteRa.NET.Wave.IObjectBase from )
			{ CopyFrom((gc_ls_player_event_polling_req)from); }
		
			public void CopyFrom( gc_ls_player_event_polling_req from )
			{
				// A self-copy is skipped because clearing first would reset the data that
				// MergeFrom was meant to read.
				if (from == this) return;
		
				Clear();
				MergeFrom(from);
			}
		
			/// <summary>
			/// A source of another IObjectBase type makes the cast throw InvalidCastException.
			/// </summary>
			public void MergeFrom( PelteRa.NET.Wave.IObjectBase from )
			{ MergeFrom((gc_ls_player_event_polling_req)from); }
		
			public void MergeFrom( gc_ls_player_event_polling_req from )
			{
				if(from==this) return;
		
				// Both setters replace the current values outright, so merging is a full overwrite
				// of the two fields.
				SetRequestInfo(from.GetRequestInfo());
				SetMoneyInfo(from.GetMoneyInfo());
			}
		
			public bool Serialize(System.IO.Stream stream)
			{
				System.IO.BinaryWriter writer=new System.IO.BinaryWriter(stream);
		
				if( ! PelteRa.NET.Wave.Internal.Serialize(writer, requestInfo_) )
				{
					return false;
				}
		
				// A false result here returns at once, with requestInfo_ already written to the
				// stream.
				if( ! PelteRa.NET.Wave.Internal.Serialize(writer, moneyInfo_) )
				{
					return false;
				}
		
				return true;
			}
		
			public bool Deserialize(System.IO.Stream stream)
			{
				System.IO.BinaryReader reader=new System.IO.BinaryReader(stream);
		
				// The existing sub-objects are passed to the helper in order; if moneyInfo_ then
				// fails, requestInfo_ has already been read from the stream.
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
