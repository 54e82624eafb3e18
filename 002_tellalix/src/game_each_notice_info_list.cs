/*
 * Keeps a table of game_notice_info_list values keyed by short, and implements the IObjectBase
 * operations over it: copy, merge, clear, size and binary read/write. The copy constructor, Clone
 * and CopyFrom all lead into MergeFrom, which writes each entry through SetInfoTable. Serialize
 * writes a uint count followed by key/value pairs. Deserialize reads that same shape back and adds
 * the entries to whatever the table already holds.
 */
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix
{
    namespace protocol
    {
	public class game_each_notice_info_list: IObjectBase
	{
		/// <summary>
		/// Values are stored by reference. Merging or cloning puts the same game_notice_info_list
		/// objects into the new table, so changing one of them is visible through both containers.
		/// </summary>
		private Dictionary<short, game_notice_info_list> infoTable_ = new Dictionary<short, game_notice_info_list>();


		//
		// Constructors
		//
		public game_each_notice_info_list()
		{
		}

		public game_each_notice_info_list( game_each_notice_info_list from )
		{
			MergeFrom( from );
		}

		//
		// Types
		//
		private static TypeInfo game_each_notice_info_listTypeInfo_ = new TypeInfo( 0x606ABE4, 1, "tellalix.protocol.game_each_notice_info_list" );

		public static TypeInfo StaticTypeInfo()
		{
			return game_each_notice_info_listTypeInfo_;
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
			return new game_each_notice_info_list();
		}

		public IObjectBase Clone()
		{
			return new game_each_notice_info_list( this );
		}

		public void Clear()
		{
			infoTable_.Clear();
		}

		public bool Initialized()
		{
			return true;
		}

		/// <summary>
		/// Counts 4 bytes for the entry count and 2 bytes per short key, then asks Internal.Size
		/// for each value. For example, 3 entries whose values each size to 10 give 4 + 6 + 30 =
		/// 40.
		/// </summary>
		public int Size()
		{
			int total_size = 0;

			total_size += 4;
			total_size += 2 * infoTable_.Count;
			foreach( KeyValuePair<short, game_notice_info_list> kvp in infoTable_ )
			{
				total_size += Internal.Size( kvp.Value );
			}

			return total_size;
		}

		public void CopyFrom( IObjectBase from )
		{
			CopyFrom((game_each_notice_info_list)from);
		}

		public void CopyFrom( game_each_notice_info_list from )
		{
			// This guard matters because CopyFrom on itself would otherwise Clear the table before
			// reading from it and end up empty.
			if (from == this)
			{
				return;
			}

			Clear();
			MergeFrom( from );
		}

		public void MergeFrom( IObjectBase from )
		{
			MergeFrom((game_each_notice_info_list)from);
		}

		public void MergeFrom( game_each_notice_info_list from )
		{
			if (from == this)
			{
				return;
			}
			// When a key is already present, the incoming value overwrites it. Keys that exist
			// only in this table are kept.
			foreach( KeyValuePair<short, game_notice_info_list> kvp in from.GetInfoTable() )
			{
				SetInfoTable( kvp.Key, kvp.Value );
			}
		}

		public bool Serialize( Stream stream )
		{
			BinaryWriter writer = new BinaryWriter( stream );

			uint infoTableCount;
			infoTableCount = (uint)infoTable_.Count;
			if (!Internal.Serialize( writer, infoTableCount ))
				return false;
			foreach( KeyValuePair<short, game_notice_info_list> infoTable in infoTable_ )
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
			// The table is not cleared first. If a read fails partway through, the entries read so
			// far stay in the table, and any key repeated in the stream keeps its last value.
			for (uint infoTableIndex = 0; infoTableIndex < infoTableCount; ++infoTableIndex)
			{
				short infoTableKey;
				if (!Internal.Deserialize( reader, out infoTableKey ))
					return false;
				game_notice_info_list infoTableValue = new game_notice_info_list();
				if (!Internal.Deserialize( reader, infoTableValue ))
					return false;
				SetInfoTable( infoTableKey, infoTableValue );
			}
			return true;
		}

		public Dictionary<short, game_notice_info_list> GetInfoTable()
		{
			return infoTable_;
		}

		public bool GetInfoTable( short key, out game_notice_info_list value )
		{
			return infoTable_.TryGetValue( key, out value );
		}

		public void SetInfoTable( short key, game_notice_info_list value )
		{
			infoTable_[ key ] = value;
		}

	}
    }
}
