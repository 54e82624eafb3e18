/*
 * Keeps a table of game_managed_event_list_info values keyed by short and gives it the IObjectBase
 * copy, merge, size and stream operations. Whole-object copies are built from MergeFrom: CopyFrom
 * clears and then merges, and the copy constructor merges into an empty table. On the wire the
 * table is a uint count followed by one short key and one nested value per entry. Deserialize adds
 * to the existing table instead of replacing it.
 */
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix
{
    namespace protocol
    {
	public class game_managed_event_each_type_info: IObjectBase
	{
		/// <summary>
		/// Nested values are shared rather than duplicated when one container is merged or cloned
		/// from another.
		/// </summary>
		private Dictionary<short, game_managed_event_list_info> infoTable_ = new Dictionary<short, game_managed_event_list_info>();


		//
		// Constructors
		//
		public game_managed_event_each_type_info()
		{
		}

		public game_managed_event_each_type_info( game_managed_event_each_type_info from )
		{
			MergeFrom( from );
		}

		//
		// Types
		//
		private static TypeInfo game_managed_event_each_type_infoTypeInfo_ = new TypeInfo( 0x5CF351F, 1, "tellalix.protocol.game_managed_event_each_type_info" );

		public static TypeInfo StaticTypeInfo()
		{
			return game_managed_event_each_type_infoTypeInfo_;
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
			return new game_managed_event_each_type_info();
		}

		public IObjectBase Clone()
		{
			return new game_managed_event_each_type_info( this );
		}

		public void Clear()
		{
			infoTable_.Clear();
		}

		public bool Initialized()
		{
			return true;
		}

		public int Size()
		{
			int total_size = 0;

			// The size is the 4-byte count plus 2 bytes per key plus each value's Internal.Size.
			// For an empty table this is just 4.
			total_size += 4;
			total_size += 2 * infoTable_.Count;
			foreach( KeyValuePair<short, game_managed_event_list_info> kvp in infoTable_ )
			{
				total_size += Internal.Size( kvp.Value );
			}

			return total_size;
		}

		public void CopyFrom( IObjectBase from )
		{
			CopyFrom((game_managed_event_each_type_info)from);
		}

		public void CopyFrom( game_managed_event_each_type_info from )
		{
			if (from == this)
			{
				return;
			}

			// Clearing first turns the merge into a full replacement, so keys that exist only in
			// the old table do not survive.
			Clear();
			MergeFrom( from );
		}

		public void MergeFrom( IObjectBase from )
		{
			MergeFrom((game_managed_event_each_type_info)from);
		}

		public void MergeFrom( game_managed_event_each_type_info from )
		{
			if (from == this)
			{
				return;
			}
			foreach( KeyValuePair<short, game_managed_event_list_info> kvp in from.GetInfoTable() )
			{
				SetInfoTable( kvp.Key, kvp.Value );
			}
		}

		public bool Serialize( Stream stream )
		{
			// The writer is never disposed, so the caller's stream stays open after the call.
			BinaryWriter writer = new BinaryWriter( stream );

			uint infoTableCount;
			infoTableCount = (uint)infoTable_.Count;
			if (!Internal.Serialize( writer, infoTableCount ))
				return false;
			// Pairs are written in the dictionary's enumeration order, which is not sorted by key.
			foreach( KeyValuePair<short, game_managed_event_list_info> infoTable in infoTable_ )
			{
				if (!Internal.Serialize( writer, infoTable.Key ))
					return false;
				if (!Internal.Serialize( writer, infoTable.Value ))
					return false;
			}
			return true;
		}

		public bool Deserialize( Stream stream )
		{
			BinaryReader reader = new BinaryReader( stream );

			uint infoTableCount;
			if (!Internal.Deserialize( reader, out infoTableCount ))
				return false;
			for (uint infoTableIndex = 0; infoTableIndex < infoTableCount; ++infoTableIndex)
			{
				short infoTableKey;
				if (!Internal.Deserialize( reader, out infoTableKey ))
					return false;
				// Each entry gets a fresh value object, and Internal.Deserialize fills it from the
				// reader. A false result stops the loop and leaves the entries added so far in
				// place.
				game_managed_event_list_info infoTableValue = new game_managed_event_list_info();
				if (!Internal.Deserialize( reader, infoTableValue ))
					return false;
				SetInfoTable( infoTableKey, infoTableValue );
			}
			return true;
		}

		public Dictionary<short, game_managed_event_list_info> GetInfoTable()
		{
			return infoTable_;
		}

		public bool GetInfoTable( short key, out game_managed_event_list_info value )
		{
			return infoTable_.TryGetValue( key, out value );
		}

		public void SetInfoTable( short key, game_managed_event_list_info value )
		{
			infoTable_[ key ] = value;
		}
	}
    }
}
