/*
 * Keeps a short-to-int property table and implements the IObjectBase operations over it. Because
 * every key and value has a fixed width, Size is pure arithmetic and needs no loop. MergeFrom
 * copies pairs into the table, CopyFrom clears it first, and the stream methods write or read a
 * uint count followed by short/int pairs.
 */
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix
{
    namespace protocol
    {
	public class game_managed_event_info: IObjectBase
	{
		private Dictionary<short, int> propTable_ = new Dictionary<short, int>();


		//
		// Constructors
		//
		public game_managed_event_info()
		{
		}

		public game_managed_event_info( game_managed_event_info from )
		{
			MergeFrom( from );
		}

		//
		// Types
		//
		private static TypeInfo game_managed_event_infoTypeInfo_ = new TypeInfo( 0x4BBA04F, 1, "tellalix.protocol.game_managed_event_info" );

		public static TypeInfo StaticTypeInfo()
		{
			return game_managed_event_infoTypeInfo_;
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
			return new game_managed_event_info();
		}

		public IObjectBase Clone()
		{
			return new game_managed_event_info( this );
		}

		public void Clear()
		{
			propTable_.Clear();
		}

		public bool Initialized()
		{
			return true;
		}

		public int Size()
		{
			int total_size = 0;

			// The cost per entry is fixed at 6 bytes: 2 for the key and 4 for the value. With 3
			// properties, Size returns 4 + 6 + 12 = 22.
			total_size += 4;
			total_size += 2 * propTable_.Count;
			total_size += 4 * propTable_.Count;

			return total_size;
		}

		public void CopyFrom( IObjectBase from )
		{
			CopyFrom((game_managed_event_info)from);
		}

		public void CopyFrom( game_managed_event_info from )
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
			MergeFrom((game_managed_event_info)from);
		}

		public void MergeFrom( game_managed_event_info from )
		{
			if (from == this)
			{
				return;
			}
			// Ints are copied by value, so later changes in either table do not affect the other.
			foreach( KeyValuePair<short, int> kvp in from.GetPropTable() )
			{
				SetPropTable( kvp.Key, kvp.Value );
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
			return true;
		}

		public bool Deserialize( Stream stream )
		{
			BinaryReader reader = new BinaryReader( stream );

			uint propTableCount;
			if (!Internal.Deserialize( reader, out propTableCount ))
				return false;
			// Pairs are added on top of the existing table. A duplicate key in the stream
			// overwrites the earlier value.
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
		/// A missing key returns 0, which cannot be told apart from a stored 0. Use the bool
		/// overload when absence matters.
		/// </summary>
		public int GetPropTable( short key )
		{
			int value = 0;
			propTable_.TryGetValue( key, out value );
			return value;
		}

		public void SetPropTable( short key, int value )
		{
			// The indexer inserts or overwrites, so setting a key twice keeps only the latest
			// value.
			propTable_[ key ] = value;
		}
	}
    }
}
