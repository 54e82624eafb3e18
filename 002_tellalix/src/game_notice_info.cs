/*
 * Holds one notice: a short-to-int property table and a message string. It implements IObjectBase
 * over both fields. The properties always come first and the message second, in Size, Serialize
 * and Deserialize alike. MergeFrom folds in the source's properties and then takes its message,
 * and CopyFrom clears both fields before doing the same.
 */
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix
{
    namespace protocol
    {
	public class game_notice_info: IObjectBase
	{
		private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
		/// <summary>
		/// Starts empty, and Clear resets it to empty again, so a new or cleared notice carries no
		/// message.
		/// </summary>
		private string noticeMessage_ = string.Empty;


		//
		// Constructors
		//
		public game_notice_info()
		{
		}

		public game_notice_info( game_notice_info from )
		{
			MergeFrom( from );
		}

		//
		// Types
		//
		private static TypeInfo game_notice_infoTypeInfo_ = new TypeInfo( 0x81850CF, 1, "tellalix.protocol.game_notice_info" );

		public static TypeInfo StaticTypeInfo()
		{
			return game_notice_infoTypeInfo_;
		}

		//
		// Methods
		//
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new game_notice_info();
		}

		public IObjectBase Clone()
		{
			return new game_notice_info( this );
		}

		public void Clear()
		{
			propTable_.Clear();
			noticeMessage_ = string.Empty;
		}

		public bool Initialized()
		{
			return true;
		}

		public int Size()
		{
			int total_size = 0;

			// The property block is a 4-byte count plus 6 bytes per pair, and
			// Internal.SizeUnicodeString adds the message's cost. Two properties give 4 + 4 + 8 =
			// 16 before the message is counted.
			total_size += 4;
			total_size += 2 * propTable_.Count;
			total_size += 4 * propTable_.Count;

			total_size += Internal.SizeUnicodeString( noticeMessage_ );

			return total_size;
		}

		public void CopyFrom( IObjectBase from )
		{
			CopyFrom((game_notice_info)from);
		}

		public void CopyFrom( game_notice_info from )
		{
			if (from == this)
			{
				return;
			}

			Clear();
			MergeFrom( from );
		}

		public void MergeFrom( IObjectBase from )
		{
			MergeFrom((game_notice_info)from);
		}

		public void MergeFrom( game_notice_info from )
		{
			if (from == this)
			{
				return;
			}
			foreach( KeyValuePair<short, int> kvp in from.GetPropTable() )
			{
				SetPropTable( kvp.Key, kvp.Value );
			}
			// Unlike the property table, the message is replaced outright, even when the source's
			// message is empty.
			SetNoticeMessage( from.GetNoticeMessage() );
		}

		public bool Serialize( Stream stream )
		{
			BinaryWriter writer = new BinaryWriter( stream );

			uint propTableCount;
			propTableCount = (uint)propTable_.Count;
			if (!Internal.Serialize( writer, propTableCount ))
				return false;
			foreach( KeyValuePair<short, int> propTable in propTable_ )
			{
				if (!Internal.Serialize( writer, propTable.Key ))
					return false;
				if (!Internal.Serialize( writer, propTable.Value ))
					return false;
			}
			// The message follows the property pairs, so Deserialize has to read them in the same
			// order.
			if (!Internal.SerializeUnicodeString( writer, noticeMessage_ ))
				return false;
			return true;
		}

		public bool Deserialize( Stream stream )
		{
			BinaryReader reader = new BinaryReader( stream );

			uint propTableCount;
			if (!Internal.Deserialize( reader, out propTableCount ))
				return false;
			for (uint propTableIndex = 0; propTableIndex < propTableCount; ++propTableIndex)
			{
				short propTableKey;
				if (!Internal.Deserialize( reader, out propTableKey ))
					return false;
				int propTableValue;
				if (!Internal.Deserialize( reader, out propTableValue ))
					return false;
				SetPropTable( propTableKey, propTableValue );
			}
			// The message is read directly into the field. A failure here comes after the property
			// pairs have already been added.
			if (!Internal.DeserializeUnicodeString( reader, out noticeMessage_ ))
				return false;
			return true;
		}

		public Dictionary<short, int> GetPropTable()
		{
			return propTable_;
		}

		public bool GetPropTable( short key, out int value )
		{
			return propTable_.TryGetValue( key, out value );
		}

		/// <summary>
		/// A key that is not present yields 0 because that is int's default.
		/// </summary>
		public int GetPropTable( short key )
		{
			int value = 0;
			propTable_.TryGetValue( key, out value );
			return value;
		}

		public void SetPropTable( short key, int value )
		{
			propTable_[ key ] = value;
		}
		public string GetNoticeMessage()
		{
			return noticeMessage_;
		}

		/// <summary>
		/// The value is stored as given, with no check.
		/// </summary>
		public void SetNoticeMessage( string value )
		{
			noticeMessage_ = value;
		}

	}
    }
}
