/*
 * Holds a request message made of a player_request_info and a player_money_info, and writes or
 * reads the two in that order through the Internal helpers. An instance owns its nested objects
 * only until a setter or MergeFrom replaces them with another instance's references.
 */
using PelteRa.NET.Wave;
using System.IO;

namespace tellalix.protocol
{
	public class gc_ls_player_message_box_read_req : IObjectBase
	{		
		private player_request_info requestInfo_ = new player_request_info();
		private player_money_info moneyInfo_ = new player_money_info();

		public gc_ls_player_message_box_read_req ()
		{
		}

		/// <summary>
		/// Starts with default nested objects, then MergeFrom swaps them for those of from, so the
		/// new message shares them with from. A null from throws NullReferenceException.
		/// </summary>
		public gc_ls_player_message_box_read_req (gc_ls_player_message_box_read_req from)
		{
			MergeFrom (from);
		}

		private static TypeInfo gc_ls_player_message_box_read_reqTypeInfo_ = new TypeInfo (3176913, 1, "tellalix.protocol.gc_ls_player_message_box_read_req");
		public static TypeInfo StaticTypeInfo ()
		{
			return gc_ls_player_message_box_read_reqTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo ()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance ()
		{
			return new gc_ls_player_message_box_read_req();
		}

		/// <summary>
		/// A shallow copy: the clone and this object hold the same nested objects.
		/// </summary>
		public IObjectBase Clone()
		{
			return new gc_ls_player_message_box_read_req(this);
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

		/// <summary>
		/// Adds up the same two fields, in the same order, that Serialize writes.
		/// </summary>
		public int Size ()
		{
			int size = 0;
			size += Internal.Size(requestInfo_);
			size += Internal.Size(moneyInfo_);
			return size;
		}

		public void CopyFrom (IObjectBase from)
		{
			CopyFrom((gc_ls_player_message_box_read_req)from);
		}
		
		public void CopyFrom (gc_ls_player_message_box_read_req from)
		{
			if (from == this) return;
			Clear ();
			MergeFrom (from);
		}

		public void MergeFrom (IObjectBase from)
		{
			MergeFrom((gc_ls_player_message_box_read_req)from);
		}

		public void MergeFrom (gc_ls_player_message_box_read_req from)
		{
			if (from == this) return;
			SetRequestInfo(from.GetRequestInfo());
			SetMoneyInfo(from.GetMoneyInfo());
		}

		/// <summary>
		/// Returns false as soon as one field fails to write, so moneyInfo_ is not written when
		/// requestInfo_ fails.
		/// </summary>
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

		public void SetMoneyInfo(player_money_info value)
		{
			moneyInfo_ = value;
		}
		}

}
