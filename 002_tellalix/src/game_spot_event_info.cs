/*
 * Holds two tables keyed by short: one maps to ints and the other to strings. It implements
 * IObjectBase over both. Each operation handles the int table first and the text table second, and
 * the stream layout follows that same order, with a uint count and pairs for each table. Merging
 * overwrites matching keys in both tables, and Deserialize adds to the existing contents.
 */
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix
{
    namespace protocol
    {
	public class game_spot_event_info: IObjectBase
	{
		/// <summary>
		/// Each table has its own key space, so the same short can appear in both without conflict.
		/// </summary>
		private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
		private Dictionary<short, string> textTable_ = new Dictionary<short, string>();


		//
		// Constructors
		//
		public game_spot_event_info()
		{
		}

		public game_spot_event_info( game_spot_event_info from )
		{
			MergeFrom( from );
		}

		//
		// Types
		//
		private static TypeInfo game_spot_event_infoTypeInfo_ = new TypeInfo( 0xDF1AA4F, 1, "tellalix.protocol.game_spot_event_info" );

		public static TypeInfo StaticTypeInfo()
		{
			return game_spot_event_infoTypeInfo_;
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
			return new game_spot_event_info();
		}

		public IObjectBase Clone()
		{
			return new game_spot_event_info( this );
		}

		public void Clear()
		{
			propTable_.Clear();
			textTable_.Clear();
		}

		public bool Initialized()
		{
			return true;
		}

		public int Size()
		{
			int total_size = 0;

			// Each table costs a 4-byte count and 2 bytes per key. Ints add 4 bytes each, and
			// strings add their SizeUnicodeString. For 2 properties and 1 text entry, Size is 4 +
			// 4 + 8 + 4 + 2 plus that string's size.
			total_size += 4;
			total_size += 2 * propTable_.Count;
			total_size += 4 * propTable_.Count;

			total_size += 4;
			total_size += 2 * textTable_.Count;
			foreach( KeyValuePair<short, string> kvp in textTable_ )
			{
				total_size += Internal.SizeUnicodeString( kvp.Value );
			}

			return total_size;
		}

		public void CopyFrom( IObjectBase from )
		{
			CopyFrom((game_spot_event_info)from);
		}

		public void CopyFrom( game_spot_event_info from )
		{
			if (from == this)
			{
				return;
			}

			// Both tables are emptied before merging, so the result matches the source exactly.
			Clear();
			MergeFrom( from );
		}

		public void MergeFrom( IObjectBase from )
		{
			MergeFrom((game_spot_event_info)from);
		}

		public void MergeFrom( game_spot_event_info from )
		{
			if (from == this)
			{
				return;
			}
			foreach( KeyValuePair<short, int> kvp in from.GetPropTable() )
			{
				SetPropTable( kvp.Key, kvp.Value );
			}
			// Strings are immutable, so sharing them between the two objects carries no risk of
			// aliasing.
			foreach( KeyValuePair<short, string> kvp in from.GetTextTable() )
			{
				SetTextTable( kvp.Key, kvp.Value );
			}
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
			// The second table starts right after the last property pair, with its own count.
			uint textTableCount;
			textTableCount = (uint)textTable_.Count;
			if (!Internal.Serialize( writer, textTableCount ))
				return false;
			foreach( KeyValuePair<short, string> textTable in textTable_ )
			{
				if (!Internal.Serialize( writer, textTable.Key ))
					return false;
				if (!Internal.SerializeUnicodeString( writer, textTable.Value ))
					return false;
			}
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
			// If the property block fails to read, the method returns before the text table is
			// touched. If the text block fails partway, the properties read so far remain.
			uint textTableCount;
			if (!Internal.Deserialize( reader, out textTableCount ))
				return false;
			for (uint textTableIndex = 0; textTableIndex < textTableCount; ++textTableIndex)
			{
				short textTableKey;
				if (!Internal.Deserialize( reader, out textTableKey ))
					return false;
				string textTableValue;
				if (!Internal.DeserializeUnicodeString( reader, out textTableValue ))
					return false;
				SetTextTable( textTableKey, textTableValue );
			}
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
		/// A missing key returns 0. Use the bool overload to tell it apart from a stored 0.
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
		public Dictionary<short, string> GetTextTable()
		{
			return textTable_;
		}

		/// <summary>
		/// Returns false for a missing key, which is the reliable way to test whether a text entry
		/// exists.
		/// </summary>
		public bool GetTextTable( short key, out string value )
		{
			return textTable_.TryGetValue( key, out value );
		}

		public string GetTextTable( short key )
		{
			string value = string.Empty;
			textTable_.TryGetValue( key, out value );
			return value;
		}

		/// <summary>
		/// Inserts the key or overwrites its existing value. The string is stored as given.
		/// </summary>
		public void SetTextTable( short key, string value )
		{
			textTable_[ key ] = value;
		}
	}
    }
}
