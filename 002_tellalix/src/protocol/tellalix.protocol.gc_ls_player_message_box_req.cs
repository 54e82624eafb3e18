/*
 * Holds a request message made of a player_request_info and a player_money_info, and serializes
 * them to or from a stream in that order. Copying through the constructor, Clone or MergeFrom
 * shares the nested objects with the source instead of duplicating them.
 */
using PelteRa.NET.Wave;
using System.IO;

namespace tellalix.protocol
{
	public class gc_ls_player_message_box_req : IObjectBase
	{		
		private player_request_info requestInfo_ = new player_request_info();
		private player_money_info moneyInfo_ = new player_money_info();

		public gc_ls_player_message_box_req ()
		{
		}

		public gc_ls_player_message_box_req (gc_ls_player_message_box_req from)
		{
			MergeFrom (from);
		}

		/// <summary>
		/// The only member that differs from the other request classes here, which have the same
		/// two fields.
		/// </summary>
		private static TypeInfo gc_ls_player_message_box_reqTypeInfo_ = new TypeInfo (90247537, 1, "tellalix.protocol.gc_ls_player_message_box_req");
		public static TypeInfo StaticTypeInfo ()
		{
			return gc_ls_player_message_box_reqTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo ()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance ()
		{
			return new gc_ls_player_message_box_req();
		}

		public IObjectBase Clone()
		{
			return new gc_ls_player_message_box_req(this);
		}

		public void Clear ()
		{
			requestInfo_.Clear();
			moneyInfo_.Clear();
		}

		public bool Initialized ()
		{
			return true;
		}

		public int Size ()
		{
			int size = 0;
			size += Internal.Size(requestInfo_);
			size += Internal.Size(moneyInfo_);
			return size;
		}

		public void CopyFrom (IObjectBase from)
		{
			CopyFrom((gc_ls_player_message_box_req)from);
		}
		
		/// <summary>
		/// Clear runs on the current nested objects before MergeFrom replaces them, so if those
		/// objects are shared with another message, that message loses their data too.
		/// </summary>
		public void CopyFrom (gc_ls_player_message_box_req from)
		{
			if (from == this) return;
			Clear ();
			MergeFrom (from);
		}

		public void MergeFrom (IObjectBase from)
		{
			MergeFrom((gc_ls_player_message_box_req)from);
		}

		public void MergeFrom (gc_ls_player_message_box_req from)
		{
			if (from == this) return;
			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
		}

		public bool Serialize (System.IO.Stream stream)
		{
			System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
			if (!Internal.Serialize(writer, requestInfo_))
			{
				return false;
			}
			if (!Internal.Serialize(writer, moneyInfo_))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Must read in the order Serialize writes: request info first, then money info.
		/// </summary>
		public bool Deserialize (System.IO.Stream stream)
		{
			System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
			if (!Internal.Deserialize(reader, requestInfo_))
			{
				return false;
			}
			if (!Internal.Deserialize(reader, moneyInfo_))
			{
				return false;
			}
			return true;
		}

		public player_request_info GetRequestInfo()
		{
			return requestInfo_;
		}

		public void SetRequestInfo(player_request_info value)
		{
			requestInfo_ = value;
		}

		public player_money_info GetMoneyInfo()
		{
			return moneyInfo_;
		}

		/// <summary>
		/// Stores the reference as given; a null here makes a later Clear throw
		/// NullReferenceException.
		/// </summary>
		public void SetMoneyInfo(player_money_info value)
		{
			moneyInfo_ = value;
		}
		}

}
