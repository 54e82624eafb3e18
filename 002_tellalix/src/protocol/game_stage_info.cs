/*
 * Defines eight serializable records that implement IObjectBase, each wrapping one dictionary
 * keyed by short. Four of them hold short-to-int tables. The other four map short keys to
 * instances of those tables or of each other, nesting three deep: game_each_race_reward_table_info
 * holds game_race_reward_type_table_info, which holds game_race_reward_item_table_info. Each class
 * writes a uint entry count and then its key/value pairs, and reads that layout back by merging
 * entries into its existing table. Nested values are passed to Internal's Serialize, Deserialize
 * and Size overloads. Copying is built on MergeFrom, which stores child references for the table
 * types.
 */
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
	/// <summary>
	/// Holds a short-to-int property table. It is encoded as a uint count followed by each key and
	/// value, in the order the dictionary enumerates them.
	/// </summary>
	public class game_stage_info : PelteRa.NET.Wave.IObjectBase
	{
		public game_stage_info()
		{
		}
		/// <summary>
		/// The new object starts empty, so MergeFrom here amounts to a full copy of the source's
		/// entries. A null source throws inside MergeFrom when it reads the table.
		/// </summary>
		public game_stage_info( game_stage_info from )
		{
			MergeFrom( from );
		}
		/// <summary>
		/// One TypeInfo is shared by all instances. StaticTypeInfo and RuntimeTypeInfo both return
		/// it, so the type can be identified with or without an instance.
		/// </summary>
		private static TypeInfo game_stage_infoTypeInfo_ = new TypeInfo( 47178591, 1, "tellalix.protocol.game_stage_info" );
		public static TypeInfo StaticTypeInfo()
		{
			return game_stage_infoTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new game_stage_info();
		}
		public IObjectBase Clone()
		{
			return new game_stage_info( this );
		}
		public void Clear()
		{
			propTable_.Clear();
		}
		/// <summary>
		/// There are no required fields to check, so every instance reports itself initialized.
		/// </summary>
		public bool Initialized()
		{
			return true;
		}
		/// <summary>
		/// Counts a fixed 4 bytes for the entry count, then 6 bytes per entry. For example, 3
		/// entries give 4 + 6 + 12 = 22. The figure assumes Internal writes a uint in 4 bytes, a
		/// short in 2 and an int in 4.
		/// </summary>
		public int Size()
		{
			int ByteSize = 0;
			{
				ByteSize += 4;
				ByteSize += 2 * propTable_.Count;	// only include key's size
				ByteSize += 4 * propTable_.Count;	// only include value's size
			}
			return ByteSize;
		}
		/// <summary>
		/// Casts to the concrete type, so an IObjectBase of any other class throws
		/// InvalidCastException here.
		/// </summary>
		public void CopyFrom( IObjectBase from )  // ( game_stage_info from )
		{
			CopyFrom( ( game_stage_info )from );
		}
		public void CopyFrom( game_stage_info from )
		{
			// Without this guard, Clear would empty the source before MergeFrom reads it, and a
			// self-copy would leave the object blank.
			if( from == this )
			{
				return;
			}
			// A null source still reaches this point, so the table is emptied before MergeFrom
			// throws on it.
			Clear();
			MergeFrom( from );
		}
		public void MergeFrom( IObjectBase from )  // ( game_stage_info from )
		{
			MergeFrom( ( game_stage_info )from );
		}
		/// <summary>
		/// Overlays the source's entries onto this table. Keys already present take the source's
		/// values, and keys found only here are kept. A self-merge has nothing to add, so it
		/// returns at once.
		/// </summary>
		public void MergeFrom( game_stage_info from )
		{
			if( from == this )
			{
				return;
			}
			foreach( KeyValuePair< short, int > pair in from.GetPropTable() )
			{
				SetPropTable( pair.Key, pair.Value );
			}
		}
		/// <summary>
		/// The BinaryWriter is never disposed, so the caller's stream stays open. On the first
		/// failed write the method returns false, and the bytes written before that remain in the
		/// stream.
		/// </summary>
		public bool Serialize( Stream stream )
		{
			BinaryWriter	__writer = new BinaryWriter( stream );
			// The count is written first so that Deserialize knows how many pairs follow.
			uint __size = ( uint )propTable_.Count;
			if( !Internal.Serialize( __writer, __size ) )
			{
				return false;
			}
			foreach( KeyValuePair< short, int > pairPropTable in propTable_ )
			{
				if( !Internal.Serialize( __writer, pairPropTable.Key ) )
				{
					return false;
				}
				if( !Internal.Serialize( __writer, pairPropTable.Value ) )
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Reads the layout that Serialize writes. Entries are added through SetPropTable without
		/// clearing first, so existing keys absent from the stream survive, and a key repeated in
		/// the stream keeps its last value. If a read fails partway, the pairs already read stay in
		/// the table.
		/// </summary>
		public bool Deserialize( Stream stream )
		{
			BinaryReader	__reader = new BinaryReader( stream );
			uint __size = 0;
			if( !Internal.Deserialize( __reader, out __size ) )
			{
				return false;
			}
			// Loops exactly the stored count. If the count is larger than the data present, a read
			// fails and the method returns false.
			for( uint i = 0; i < __size; ++i )
			{
				short KeyPropTable = 0;
				if( !Internal.Deserialize( __reader, out KeyPropTable ) )
				{
					return false;
				}
				int ValuePropTable = 0;
				if( !Internal.Deserialize( __reader, out ValuePropTable ) )
				{
					return false;
				}
				SetPropTable( KeyPropTable, ValuePropTable );
			}
			return true;
		}
		/// <summary>
		/// Returns the live dictionary, not a copy. Changes made through it alter this object and
		/// what Serialize writes.
		/// </summary>
		public Dictionary< short, int > GetPropTable()
		{
			return propTable_;
		}
		public bool GetPropTable( short key, out int value )
		{
			return propTable_.TryGetValue( key, out value );
		}
		/// <summary>
		/// Returns 0 for an absent key, which looks the same as a stored 0. Use the out overload to
		/// tell the two cases apart.
		/// </summary>
		public int GetPropTable( short key )
		{
			int valueout = 0;
			propTable_.TryGetValue( key, out valueout );
			return valueout;
		}
		/// <summary>
		/// Indexer assignment adds a new key or replaces the value of an existing one.
		/// </summary>
		public void SetPropTable( short key, int value )
		{
			propTable_[ key ] = value;
		}
		/// <summary>
		/// Assigned only here and never reassigned, so the getters never return null.
		/// </summary>
		private Dictionary< short, int >	propTable_ = new Dictionary< short, int >();
	}

	/// <summary>
	/// Maps short keys to game_stage_info objects. It is encoded as the count, then each key
	/// followed by the nested object passed to Internal.Serialize.
	/// </summary>
	public class game_stage_table_info : PelteRa.NET.Wave.IObjectBase
	{
		public game_stage_table_info()
		{
		}
		/// <summary>
		/// The nested game_stage_info objects are shared with the source, not duplicated, because
		/// MergeFrom stores the references it reads. A later edit inside one of them shows in both
		/// tables, and Clone behaves the same way.
		/// </summary>
		public game_stage_table_info( game_stage_table_info from )
		{
			MergeFrom( from );
		}
		private static TypeInfo game_stage_table_infoTypeInfo_ = new TypeInfo( 7963887, 1, "tellalix.protocol.game_stage_table_info" );
		public static TypeInfo StaticTypeInfo()
		{
			return game_stage_table_infoTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new game_stage_table_info();
		}
		public IObjectBase Clone()
		{
			return new game_stage_table_info( this );
		}
		public void Clear()
		{
			stageTable_.Clear();
		}
		public bool Initialized()
		{
			return true;
		}
		/// <summary>
		/// Uses the same 4-byte count and 2 bytes per key as the flat tables. Each value's share
		/// comes from Internal.Size on the nested object, so the total is 4 + 2 × count plus the
		/// sum of those nested sizes, recomputed on every call.
		/// </summary>
		public int Size()
		{
			int ByteSize = 0;
			{
				ByteSize += 4;
				ByteSize += 2 * stageTable_.Count;	// only include key's size
				foreach( KeyValuePair< short, game_stage_info > pairStageTable in stageTable_ )
				{
					ByteSize += Internal.Size( pairStageTable.Value );
				}
			}
			return ByteSize;
		}
		public void CopyFrom( IObjectBase from )  // ( game_stage_table_info from )
		{
			CopyFrom( ( game_stage_table_info )from );
		}
		public void CopyFrom( game_stage_table_info from )
		{
			if( from == this )
			{
				return;
			}
			// Clear drops only the references held here. The nested objects are left unchanged and
			// may still be held by another table.
			Clear();
			MergeFrom( from );
		}
		public void MergeFrom( IObjectBase from )  // ( game_stage_table_info from )
		{
			MergeFrom( ( game_stage_table_info )from );
		}
		/// <summary>
		/// For each key in the source, stores the source's own object, replacing any object held
		/// under that key here.
		/// </summary>
		public void MergeFrom( game_stage_table_info from )
		{
			if( from == this )
			{
				return;
			}
			foreach( KeyValuePair< short, game_stage_info > pair in from.GetStageTable() )
			{
				SetStageTable( pair.Key, pair.Value );
			}
		}
		public bool Serialize( Stream stream )
		{
			BinaryWriter	__writer = new BinaryWriter( stream );
			uint __size = ( uint )stageTable_.Count;
			if( !Internal.Serialize( __writer, __size ) )
			{
				return false;
			}
			foreach( KeyValuePair< short, game_stage_info > pairStageTable in stageTable_ )
			{
				if( !Internal.Serialize( __writer, pairStageTable.Key ) )
				{
					return false;
				}
				if( !Internal.Serialize( __writer, pairStageTable.Value ) )
				{
					return false;
				}
			}
			return true;
		}
		public bool Deserialize( Stream stream )
		{
			// Like the flat tables, this adds to the existing entries rather than replacing them,
			// and keeps the entries read before a failed read.
			BinaryReader	__reader = new BinaryReader( stream );
			uint __size = 0;
			if( !Internal.Deserialize( __reader, out __size ) )
			{
				return false;
			}
			for( uint i = 0; i < __size; ++i )
			{
				short KeyStageTable = 0;
				if( !Internal.Deserialize( __reader, out KeyStageTable ) )
				{
					return false;
				}
				// A fresh object is created for each entry, so every key gets its own instance,
				// and its content is only what the stream holds for it.
				game_stage_info ValueStageTable = new game_stage_info();
				if( !Internal.Deserialize( __reader, ValueStageTable ) )
				{
					return false;
				}
				SetStageTable( KeyStageTable, ValueStageTable );
			}
			return true;
		}
		public Dictionary< short, game_stage_info > GetStageTable()
		{
			return stageTable_;
		}
		/// <summary>
		/// When the key is absent, value is set to null, because TryGetValue yields the default for
		/// a reference type.
		/// </summary>
		public bool GetStageTable( short key, out game_stage_info value )
		{
			return stageTable_.TryGetValue( key, out value );
		}
		public void SetStageTable( short key, game_stage_info value )
		{
			// Stores the given reference as is, replacing any object held under that key.
			stageTable_[ key ] = value;
		}
		private Dictionary< short, game_stage_info >	stageTable_ = new Dictionary< short, game_stage_info >();
	}

	/// <summary>
	/// A flat short-to-int table with the same encoding, Size rule and merge behaviour as
	/// game_stage_info.
	/// </summary>
	public class game_stage_race_info : PelteRa.NET.Wave.IObjectBase
	{
		public game_stage_race_info()
		{
		}
		public game_stage_race_info( game_stage_race_info from )
		{
			MergeFrom( from );
		}
		private static TypeInfo game_stage_race_infoTypeInfo_ = new TypeInfo( 10047183, 1, "tellalix.protocol.game_stage_race_info" );
		public static TypeInfo StaticTypeInfo()
		{
			return game_stage_race_infoTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new game_stage_race_info();
		}
		public IObjectBase Clone()
		{
			return new game_stage_race_info( this );
		}
		public void Clear()
		{
			propTable_.Clear();
		}
		public bool Initialized()
		{
			return true;
		}
		/// <summary>
		/// An empty table still costs 4 bytes for its count. One entry raises the total to 10.
		/// </summary>
		public int Size()
		{
			int ByteSize = 0;
			{
				ByteSize += 4;
				ByteSize += 2 * propTable_.Count;	// only include key's size
				ByteSize += 4 * propTable_.Count;	// only include value's size
			}
			return ByteSize;
		}
		public void CopyFrom( IObjectBase from )  // ( game_stage_race_info from )
		{
			CopyFrom( ( game_stage_race_info )from );
		}
		public void CopyFrom( game_stage_race_info from )
		{
			if( from == this )
			{
				return;
			}
			Clear();
			MergeFrom( from );
		}
		public void MergeFrom( IObjectBase from )  // ( game_stage_race_info from )
		{
			MergeFrom( ( game_stage_race_info )from );
		}
		/// <summary>
		/// Existing keys take the source's values, and keys found only here remain. The self check
		/// skips a merge that could change nothing.
		/// </summary>
		public void MergeFrom( game_stage_race_info from )
		{
			if( from == this )
			{
				return;
			}
			foreach( KeyValuePair< short, int > pair in from.GetPropTable() )
			{
				SetPropTable( pair.Key, pair.Value );
			}
		}
		public bool Serialize( Stream stream )
		{
			BinaryWriter	__writer = new BinaryWriter( stream );
			uint __size = ( uint )propTable_.Count;
			if( !Internal.Serialize( __writer, __size ) )
			{
				return false;
			}
			foreach( KeyValuePair< short, int > pairPropTable in propTable_ )
			{
				if( !Internal.Serialize( __writer, pairPropTable.Key ) )
				{
					return false;
				}
				if( !Internal.Serialize( __writer, pairPropTable.Value ) )
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Nothing is cleared first. The result holds only the stream's entries when the instance
		/// starts empty, for example after Clear or when it is newly constructed.
		/// </summary>
		public bool Deserialize( Stream stream )
		{
			BinaryReader	__reader = new BinaryReader( stream );
			uint __size = 0;
			if( !Internal.Deserialize( __reader, out __size ) )
			{
				return false;
			}
			for( uint i = 0; i < __size; ++i )
			{
				short KeyPropTable = 0;
				if( !Internal.Deserialize( __reader, out KeyPropTable ) )
				{
					return false;
				}
				int ValuePropTable = 0;
				if( !Internal.Deserialize( __reader, out ValuePropTable ) )
				{
					return false;
				}
				SetPropTable( KeyPropTable, ValuePropTable );
			}
			return true;
		}
		public Dictionary< short, int > GetPropTable()
		{
			return propTable_;
		}
		public bool GetPropTable( short key, out int value )
		{
			return propTable_.TryGetValue( key, out value );
		}
		/// <summary>
		/// Returns 0 for a missing key, the same result as for a key whose stored value is 0.
		/// </summary>
		public int GetPropTable( short key )
		{
			int valueout = 0;
			propTable_.TryGetValue( key, out valueout );
			return valueout;
		}
		public void SetPropTable( short key, int value )
		{
			propTable_[ key ] = value;
		}
		private Dictionary< short, int >	propTable_ = new Dictionary< short, int >();
	}

	/// <summary>
	/// Maps short keys to game_stage_race_info objects. It mirrors game_stage_table_info in layout,
	/// sizing and reference sharing.
	/// </summary>
	public class game_stage_race_table_info : PelteRa.NET.Wave.IObjectBase
	{
		public game_stage_race_table_info()
		{
		}
		public game_stage_race_table_info( game_stage_race_table_info from )
		{
			MergeFrom( from );
		}
		private static TypeInfo game_stage_race_table_infoTypeInfo_ = new TypeInfo( 38775135, 1, "tellalix.protocol.game_stage_race_table_info" );
		public static TypeInfo StaticTypeInfo()
		{
			return game_stage_race_table_infoTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new game_stage_race_table_info();
		}
		public IObjectBase Clone()
		{
			return new game_stage_race_table_info( this );
		}
		public void Clear()
		{
			stageRaceTable_.Clear();
		}
		public bool Initialized()
		{
			return true;
		}
		/// <summary>
		/// For example, with two entries the fixed part is 4 + 2 × 2 = 8 bytes, and each nested
		/// table's Internal.Size is added on top.
		/// </summary>
		public int Size()
		{
			int ByteSize = 0;
			{
				ByteSize += 4;
				ByteSize += 2 * stageRaceTable_.Count;	// only include key's size
				foreach( KeyValuePair< short, game_stage_race_info > pairStageRaceTable in stageRaceTable_ )
				{
					ByteSize += Internal.Size( pairStageRaceTable.Value );
				}
			}
			return ByteSize;
		}
		public void CopyFrom( IObjectBase from )  // ( game_stage_race_table_info from )
		{
			CopyFrom( ( game_stage_race_table_info )from );
		}
		public void CopyFrom( game_stage_race_table_info from )
		{
			if( from == this )
			{
				return;
			}
			Clear();
			// After Clear, MergeFrom refills the table with the source's objects themselves, so
			// the copy and the source share every nested table.
			MergeFrom( from );
		}
		public void MergeFrom( IObjectBase from )  // ( game_stage_race_table_info from )
		{
			MergeFrom( ( game_stage_race_table_info )from );
		}
		/// <summary>
		/// Nested values are stored by reference, so this table and the source then point at the
		/// same game_stage_race_info objects.
		/// </summary>
		public void MergeFrom( game_stage_race_table_info from )
		{
			if( from == this )
			{
				return;
			}
			foreach( KeyValuePair< short, game_stage_race_info > pair in from.GetStageRaceTable() )
			{
				SetStageRaceTable( pair.Key, pair.Value );
			}
		}
		public bool Serialize( Stream stream )
		{
			BinaryWriter	__writer = new BinaryWriter( stream );
			uint __size = ( uint )stageRaceTable_.Count;
			if( !Internal.Serialize( __writer, __size ) )
			{
				return false;
			}
			foreach( KeyValuePair< short, game_stage_race_info > pairStageRaceTable in stageRaceTable_ )
			{
				if( !Internal.Serialize( __writer, pairStageRaceTable.Key ) )
				{
					return false;
				}
				if( !Internal.Serialize( __writer, pairStageRaceTable.Value ) )
				{
					return false;
				}
			}
			return true;
		}
		public bool Deserialize( Stream stream )
		{
			BinaryReader	__reader = new BinaryReader( stream );
			uint __size = 0;
			if( !Internal.Deserialize( __reader, out __size ) )
			{
				return false;
			}
			for( uint i = 0; i < __size; ++i )
			{
				short KeyStageRaceTable = 0;
				if( !Internal.Deserialize( __reader, out KeyStageRaceTable ) )
				{
					return false;
				}
				// A new object per entry keeps entries read earlier from being overwritten by
				// later ones.
				game_stage_race_info ValueStageRaceTable = new game_stage_race_info();
				if( !Internal.Deserialize( __reader, ValueStageRaceTable ) )
				{
					return false;
				}
				SetStageRaceTable( KeyStageRaceTable, ValueStageRaceTable );
			}
			return true;
		}
		public Dictionary< short, game_stage_race_info > GetStageRaceTable()
		{
			return stageRaceTable_;
		}
		public bool GetStageRaceTable( short key, out game_stage_race_info value )
		{
			// Sets value to null when the key is missing.
			return stageRaceTable_.TryGetValue( key, out value );
		}
		public void SetStageRaceTable( short key, game_stage_race_info value )
		{
			stageRaceTable_[ key ] = value;
		}
		private Dictionary< short, game_stage_race_info >	stageRaceTable_ = new Dictionary< short, game_stage_race_info >();
	}

	/// <summary>
	/// A flat short-to-int table. It is the innermost level of the reward nesting:
	/// game_race_reward_type_table_info holds these tables, and game_each_race_reward_table_info
	/// holds those.
	/// </summary>
	public class game_race_reward_item_table_info : PelteRa.NET.Wave.IObjectBase
	{
		public game_race_reward_item_table_info()
		{
		}
		public game_race_reward_item_table_info( game_race_reward_item_table_info from )
		{
			MergeFrom( from );
		}
		private static TypeInfo game_race_reward_item_table_infoTypeInfo_ = new TypeInfo( 126676911, 1, "tellalix.protocol.game_race_reward_item_table_info" );
		public static TypeInfo StaticTypeInfo()
		{
			return game_race_reward_item_table_infoTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new game_race_reward_item_table_info();
		}
		public IObjectBase Clone()
		{
			return new game_race_reward_item_table_info( this );
		}
		public void Clear()
		{
			itemTable_.Clear();
		}
		public bool Initialized()
		{
			return true;
		}
		/// <summary>
		/// For example, 5 entries give 4 + 10 + 20 = 34 bytes.
		/// </summary>
		public int Size()
		{
			int ByteSize = 0;
			{
				ByteSize += 4;
				ByteSize += 2 * itemTable_.Count;	// only include key's size
				ByteSize += 4 * itemTable_.Count;	// only include value's size
			}
			return ByteSize;
		}
		public void CopyFrom( IObjectBase from )  // ( game_race_reward_item_table_info from )
		{
			CopyFrom( ( game_race_reward_item_table_info )from );
		}
		public void CopyFrom( game_race_reward_item_table_info from )
		{
			if( from == this )
			{
				return;
			}
			Clear();
			MergeFrom( from );
		}
		public void MergeFrom( IObjectBase from )  // ( game_race_reward_item_table_info from )
		{
			MergeFrom( ( game_race_reward_item_table_info )from );
		}
		/// <summary>
		/// Copies each key and int value from the source. Ints are values, so later changes to
		/// either table do not affect the other.
		/// </summary>
		public void MergeFrom( game_race_reward_item_table_info from )
		{
			if( from == this )
			{
				return;
			}
			foreach( KeyValuePair< short, int > pair in from.GetItemTable() )
			{
				SetItemTable( pair.Key, pair.Value );
			}
		}
		public bool Serialize( Stream stream )
		{
			BinaryWriter	__writer = new BinaryWriter( stream );
			uint __size = ( uint )itemTable_.Count;
			if( !Internal.Serialize( __writer, __size ) )
			{
				return false;
			}
			foreach( KeyValuePair< short, int > pairItemTable in itemTable_ )
			{
				if( !Internal.Serialize( __writer, pairItemTable.Key ) )
				{
					return false;
				}
				if( !Internal.Serialize( __writer, pairItemTable.Value ) )
				{
					return false;
				}
			}
			return true;
		}
		public bool Deserialize( Stream stream )
		{
			// The reader is never disposed, so the caller's stream remains usable after the call.
			BinaryReader	__reader = new BinaryReader( stream );
			uint __size = 0;
			if( !Internal.Deserialize( __reader, out __size ) )
			{
				return false;
			}
			for( uint i = 0; i < __size; ++i )
			{
				short KeyItemTable = 0;
				if( !Internal.Deserialize( __reader, out KeyItemTable ) )
				{
					return false;
				}
				int ValueItemTable = 0;
				if( !Internal.Deserialize( __reader, out ValueItemTable ) )
				{
					return false;
				}
				// A later pair with the same key overwrites an earlier one, so the table can end
				// up with fewer entries than the stored count.
				SetItemTable( KeyItemTable, ValueItemTable );
			}
			return true;
		}
		public Dictionary< short, int > GetItemTable()
		{
			return itemTable_;
		}
		public bool GetItemTable( short key, out int value )
		{
			return itemTable_.TryGetValue( key, out value );
		}
		/// <summary>
		/// Returns 0 when the key is missing.
		/// </summary>
		public int GetItemTable( short key )
		{
			int valueout = 0;
			itemTable_.TryGetValue( key, out valueout );
			return valueout;
		}
		public void SetItemTable( short key, int value )
		{
			itemTable_[ key ] = value;
		}
		private Dictionary< short, int >	itemTable_ = new Dictionary< short, int >();
	}

	/// <summary>
	/// The middle level of the reward nesting, mapping short keys to
	/// game_race_reward_item_table_info tables.
	/// </summary>
	public class game_race_reward_type_table_info : PelteRa.NET.Wave.IObjectBase
	{
		public game_race_reward_type_table_info()
		{
		}
		public game_race_reward_type_table_info( game_race_reward_type_table_info from )
		{
			MergeFrom( from );
		}
		private static TypeInfo game_race_reward_type_table_infoTypeInfo_ = new TypeInfo( 202118351, 1, "tellalix.protocol.game_race_reward_type_table_info" );
		public static TypeInfo StaticTypeInfo()
		{
			return game_race_reward_type_table_infoTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new game_race_reward_type_table_info();
		}
		public IObjectBase Clone()
		{
			return new game_race_reward_type_table_info( this );
		}
		public void Clear()
		{
			rewardTypeTable_.Clear();
		}
		public bool Initialized()
		{
			return true;
		}
		/// <summary>
		/// Sizes this level by adding the 4-byte count, 2 bytes per key and Internal.Size of each
		/// item table.
		/// </summary>
		public int Size()
		{
			int ByteSize = 0;
			{
				ByteSize += 4;
				ByteSize += 2 * rewardTypeTable_.Count;	// only include key's size
				foreach( KeyValuePair< short, game_race_reward_item_table_info > pairRewardTypeTable in rewardTypeTable_ )
				{
					ByteSize += Internal.Size( pairRewardTypeTable.Value );
				}
			}
			return ByteSize;
		}
		public void CopyFrom( IObjectBase from )  // ( game_race_reward_type_table_info from )
		{
			CopyFrom( ( game_race_reward_type_table_info )from );
		}
		public void CopyFrom( game_race_reward_type_table_info from )
		{
			if( from == this )
			{
				return;
			}
			Clear();
			MergeFrom( from );
		}
		public void MergeFrom( IObjectBase from )  // ( game_race_reward_type_table_info from )
		{
			MergeFrom( ( game_race_reward_type_table_info )from );
		}
		/// <summary>
		/// Shares the source's item tables rather than copying them, so an edit inside one shows in
		/// both parents.
		/// </summary>
		public void MergeFrom( game_race_reward_type_table_info from )
		{
			if( from == this )
			{
				return;
			}
			foreach( KeyValuePair< short, game_race_reward_item_table_info > pair in from.GetRewardTypeTable() )
			{
				SetRewardTypeTable( pair.Key, pair.Value );
			}
		}
		public bool Serialize( Stream stream )
		{
			BinaryWriter	__writer = new BinaryWriter( stream );
			uint __size = ( uint )rewardTypeTable_.Count;
			if( !Internal.Serialize( __writer, __size ) )
			{
				return false;
			}
			foreach( KeyValuePair< short, game_race_reward_item_table_info > pairRewardTypeTable in rewardTypeTable_ )
			{
				if( !Internal.Serialize( __writer, pairRewardTypeTable.Key ) )
				{
					return false;
				}
				if( !Internal.Serialize( __writer, pairRewardTypeTable.Value ) )
				{
					return false;
				}
			}
			return true;
		}
		public bool Deserialize( Stream stream )
		{
			BinaryReader	__reader = new BinaryReader( stream );
			uint __size = 0;
			if( !Internal.Deserialize( __reader, out __size ) )
			{
				return false;
			}
			for( uint i = 0; i < __size; ++i )
			{
				short KeyRewardTypeTable = 0;
				if( !Internal.Deserialize( __reader, out KeyRewardTypeTable ) )
				{
					return false;
				}
				// Each entry gets a newly created item table, which is filled from the stream
				// through Internal.Deserialize.
				game_race_reward_item_table_info ValueRewardTypeTable = new game_race_reward_item_table_info();
				if( !Internal.Deserialize( __reader, ValueRewardTypeTable ) )
				{
					return false;
				}
				SetRewardTypeTable( KeyRewardTypeTable, ValueRewardTypeTable );
			}
			return true;
		}
		public Dictionary< short, game_race_reward_item_table_info > GetRewardTypeTable()
		{
			return rewardTypeTable_;
		}
		public bool GetRewardTypeTable( short key, out game_race_reward_item_table_info value )
		{
			// Sets value to null when the key is missing.
			return rewardTypeTable_.TryGetValue( key, out value );
		}
		public void SetRewardTypeTable( short key, game_race_reward_item_table_info value )
		{
			rewardTypeTable_[ key ] = value;
		}
		private Dictionary< short, game_race_reward_item_table_info >	rewardTypeTable_ = new Dictionary< short, game_race_reward_item_table_info >();
	}

	/// <summary>
	/// The top of the reward nesting. It maps short keys to game_race_reward_type_table_info
	/// tables, each of which holds item tables.
	/// </summary>
	public class game_each_race_reward_table_info : PelteRa.NET.Wave.IObjectBase
	{
		public game_each_race_reward_table_info()
		{
		}
		public game_each_race_reward_table_info( game_each_race_reward_table_info from )
		{
			MergeFrom( from );
		}
		private static TypeInfo game_each_race_reward_table_infoTypeInfo_ = new TypeInfo( 76323471, 1, "tellalix.protocol.game_each_race_reward_table_info" );
		public static TypeInfo StaticTypeInfo()
		{
			return game_each_race_reward_table_infoTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new game_each_race_reward_table_info();
		}
		/// <summary>
		/// NewInstance returns an empty table. Clone copies the top-level entries but shares the
		/// middle-level tables, and through them every item table below.
		/// </summary>
		public IObjectBase Clone()
		{
			return new game_each_race_reward_table_info( this );
		}
		public void Clear()
		{
			raceRewardTable_.Clear();
		}
		public bool Initialized()
		{
			return true;
		}
		/// <summary>
		/// Recomputed on each call by iterating the entries, since nothing is cached. Each
		/// middle-level table's share comes from Internal.Size.
		/// </summary>
		public int Size()
		{
			int ByteSize = 0;
			{
				ByteSize += 4;
				ByteSize += 2 * raceRewardTable_.Count;	// only include key's size
				foreach( KeyValuePair< short, game_race_reward_type_table_info > pairRaceRewardTable in raceRewardTable_ )
				{
					ByteSize += Internal.Size( pairRaceRewardTable.Value );
				}
			}
			return ByteSize;
		}
		public void CopyFrom( IObjectBase from )  // ( game_each_race_reward_table_info from )
		{
			CopyFrom( ( game_each_race_reward_table_info )from );
		}
		public void CopyFrom( game_each_race_reward_table_info from )
		{
			if( from == this )
			{
				return;
			}
			// Clear removes only this level's references, so the middle-level tables it held stay
			// intact.
			Clear();
			MergeFrom( from );
		}
		public void MergeFrom( IObjectBase from )  // ( game_each_race_reward_table_info from )
		{
			MergeFrom( ( game_each_race_reward_table_info )from );
		}
		/// <summary>
		/// Keys are copied but values are shared. A later SetRaceRewardTable on one parent affects
		/// only that parent, while changes made inside a shared middle-level table show in both.
		/// </summary>
		public void MergeFrom( game_each_race_reward_table_info from )
		{
			if( from == this )
			{
				return;
			}
			foreach( KeyValuePair< short, game_race_reward_type_table_info > pair in from.GetRaceRewardTable() )
			{
				SetRaceRewardTable( pair.Key, pair.Value );
			}
		}
		public bool Serialize( Stream stream )
		{
			BinaryWriter	__writer = new BinaryWriter( stream );
			uint __size = ( uint )raceRewardTable_.Count;
			if( !Internal.Serialize( __writer, __size ) )
			{
				return false;
			}
			foreach( KeyValuePair< short, game_race_reward_type_table_info > pairRaceRewardTable in raceRewardTable_ )
			{
				if( !Internal.Serialize( __writer, pairRaceRewardTable.Key ) )
				{
					return false;
				}
				// Each middle-level table is passed to Internal.Serialize right after its key, so
				// the decoder reads a key, then a whole nested table, before the next key.
				if( !Internal.Serialize( __writer, pairRaceRewardTable.Value ) )
				{
					return false;
				}
			}
			return true;
		}
		public bool Deserialize( Stream stream )
		{
			BinaryReader	__reader = new BinaryReader( stream );
			uint __size = 0;
			if( !Internal.Deserialize( __reader, out __size ) )
			{
				return false;
			}
			for( uint i = 0; i < __size; ++i )
			{
				short KeyRaceRewardTable = 0;
				if( !Internal.Deserialize( __reader, out KeyRaceRewardTable ) )
				{
					return false;
				}
				// A fresh middle-level table per entry starts empty, so it holds only what the
				// stream supplies for that key.
				game_race_reward_type_table_info ValueRaceRewardTable = new game_race_reward_type_table_info();
				if( !Internal.Deserialize( __reader, ValueRaceRewardTable ) )
				{
					return false;
				}
				SetRaceRewardTable( KeyRaceRewardTable, ValueRaceRewardTable );
			}
			return true;
		}
		public Dictionary< short, game_race_reward_type_table_info > GetRaceRewardTable()
		{
			return raceRewardTable_;
		}
		public bool GetRaceRewardTable( short key, out game_race_reward_type_table_info value )
		{
			// Sets value to null when the key is missing.
			return raceRewardTable_.TryGetValue( key, out value );
		}
		public void SetRaceRewardTable( short key, game_race_reward_type_table_info value )
		{
			raceRewardTable_[ key ] = value;
		}
		private Dictionary< short, game_race_reward_type_table_info >	raceRewardTable_ = new Dictionary< short, game_race_reward_type_table_info >();
	}

	/// <summary>
	/// Another flat short-to-int table with the same layout and Size rule as game_stage_info.
	/// Serialize writes no type marker, so equal contents produce the same bytes, and the two
	/// classes differ only in their TypeInfo.
	/// </summary>
	public class game_mission_race_info : PelteRa.NET.Wave.IObjectBase
	{
		public game_mission_race_info()
		{
		}
		public game_mission_race_info( game_mission_race_info from )
		{
			MergeFrom( from );
		}
		private static TypeInfo game_mission_race_infoTypeInfo_ = new TypeInfo( 163928271, 1, "tellalix.protocol.game_mission_race_info" );
		public static TypeInfo StaticTypeInfo()
		{
			return game_mission_race_infoTypeInfo_;
		}
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new game_mission_race_info();
		}
		public IObjectBase Clone()
		{
			return new game_mission_race_info( this );
		}
		public void Clear()
		{
			propTable_.Clear();
		}
		public bool Initialized()
		{
			return true;
		}
		/// <summary>
		/// For example, 2 entries give 4 + 4 + 8 = 16 bytes.
		/// </summary>
		public int Size()
		{
			int ByteSize = 0;
			{
				ByteSize += 4;
				ByteSize += 2 * propTable_.Count;	// only include key's size
				ByteSize += 4 * propTable_.Count;	// only include value's size
			}
			return ByteSize;
		}
		public void CopyFrom( IObjectBase from )  // ( game_mission_race_info from )
		{
			CopyFrom( ( game_mission_race_info )from );
		}
		public void CopyFrom( game_mission_race_info from )
		{
			if( from == this )
			{
				return;
			}
			Clear();
			MergeFrom( from );
		}
		public void MergeFrom( IObjectBase from )  // ( game_mission_race_info from )
		{
			MergeFrom( ( game_mission_race_info )from );
		}
		/// <summary>
		/// Overwrites matching keys with the source's values and keeps keys found only here.
		/// </summary>
		public void MergeFrom( game_mission_race_info from )
		{
			if( from == this )
			{
				return;
			}
			foreach( KeyValuePair< short, int > pair in from.GetPropTable() )
			{
				SetPropTable( pair.Key, pair.Value );
			}
		}
		public bool Serialize( Stream stream )
		{
			BinaryWriter	__writer = new BinaryWriter( stream );
			uint __size = ( uint )propTable_.Count;
			if( !Internal.Serialize( __writer, __size ) )
			{
				return false;
			}
			foreach( KeyValuePair< short, int > pairPropTable in propTable_ )
			{
				if( !Internal.Serialize( __writer, pairPropTable.Key ) )
				{
					return false;
				}
				if( !Internal.Serialize( __writer, pairPropTable.Value ) )
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Merges into the current table, so keys already present but absent from the stream remain
		/// after the call.
		/// </summary>
		public bool Deserialize( Stream stream )
		{
			BinaryReader	__reader = new BinaryReader( stream );
			uint __size = 0;
			if( !Internal.Deserialize( __reader, out __size ) )
			{
				return false;
			}
			for( uint i = 0; i < __size; ++i )
			{
				short KeyPropTable = 0;
				if( !Internal.Deserialize( __reader, out KeyPropTable ) )
				{
					return false;
				}
				int ValuePropTable = 0;
				if( !Internal.Deserialize( __reader, out ValuePropTable ) )
				{
					return false;
				}
				SetPropTable( KeyPropTable, ValuePropTable );
			}
			return true;
		}
		public Dictionary< short, int > GetPropTable()
		{
			return propTable_;
		}
		public bool GetPropTable( short key, out int value )
		{
			return propTable_.TryGetValue( key, out value );
		}
		/// <summary>
		/// Returns 0 for a missing key. The out overload reports whether the key exists.
		/// </summary>
		public int GetPropTable( short key )
		{
			int valueout = 0;
			propTable_.TryGetValue( key, out valueout );
			return valueout;
		}
		public void SetPropTable( short key, int value )
		{
			propTable_[ key ] = value;
		}
		private Dictionary< short, int >	propTable_ = new Dictionary< short, int >();
	}
}
