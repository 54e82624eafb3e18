/*
 * Stores spot events as an array-backed list in game_spot_event_list_info and groups such lists
 * under short keys in game_spot_event_table_info. Both implement IObjectBase. The list writes a
 * uint count followed by each element with no keys, and it reallocates its array on every add,
 * remove, clear or merge. The table follows the keyed pattern: a uint count, then each short key
 * with its list, which is handed to the Internal helpers. MergeFrom appends for the list but
 * overwrites by key for the table, and the list's Deserialize replaces its contents while the
 * table's adds to them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;


namespace tellalix.protocol
{
    
    public class game_spot_event_list_info : IObjectBase
    {
        public game_spot_event_list_info()
        {
        }

        public game_spot_event_list_info(
            game_spot_event_list_info from
        )
        {
            MergeFrom(from);
        }

        /// <summary>
        /// Starts as an empty array rather than null, so Length and Size work before anything is
        /// added, unless SetInfoList later stores null.
        /// </summary>
        private game_spot_event_info[] infoList_ = new game_spot_event_info[0];

        static private TypeInfo game_spot_event_list_infoTypeInfo_ = new TypeInfo( 39510319, 1, "tellalix.protocol.game_spot_event_list_info" );
        static public TypeInfo StaticTypeInfo()
        {
            return game_spot_event_list_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo() {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance() {
            return new game_spot_event_list_info();
        }

        public IObjectBase Clone() {
            return new game_spot_event_list_info( this );
        }

        public void Clear() {
            // Array.Resize installs a new empty array. Arrays handed out earlier by GetInfoList
            // keep their old elements.
            Array.Resize( ref infoList_, 0 );
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            // Adds 4 for the count plus each element's reported size, with no key bytes. For
            // example, three events of 10 bytes each give 4 + 30 = 34.
            int size = 0;

            //infoList_
            size += 4;
            for( uint i = 0; i != infoList_.Length; ++i ) {
                size += Internal.Size( infoList_[ i ] );
            }

            return size;
        }

        public void CopyFrom(
            IObjectBase from
        )
        {
            CopyFrom( (game_spot_event_list_info)from );
        }

        public void CopyFrom(
            game_spot_event_list_info from
        )
        {
            if( from == this )
            {
                // Guarding here keeps Clear from emptying the source before MergeFrom reads it.
                return;
            }

            Clear();
            
            MergeFrom( from );
        }
        
        public void MergeFrom(
            IObjectBase from
        )
        {
            MergeFrom( (game_spot_event_list_info)from );
        }

        public void MergeFrom(
            game_spot_event_list_info from
        )
        {
            // Without this guard, a self-merge would read from.infoList_ after the resize, see the
            // doubled length, and Array.Copy would run past the end of the array.
            if( from == this )
            {
                return;
            }

            // The merge appends rather than replaces. With 2 existing and 3 incoming events, the
            // array grows to 5, and the incoming elements land at indexes 2 to 4 in their source
            // order.
            int i = infoList_.Length;
            Array.Resize( ref infoList_, i + from.infoList_.Length );
            Array.Copy( from.infoList_, 0, infoList_, i, from.infoList_.Length );
        }

        public bool Serialize( Stream stream )
        {
            BinaryWriter writer = new BinaryWriter( stream );

            //infoList_
            uint infoListSize = (uint)infoList_.Length;
            if( false == Internal.Serialize( writer, infoListSize ) ) {
                return false;
            }

            // Elements are written in index order, and Deserialize restores them in the same
            // order.
            for( uint i = 0; i < infoListSize; ++i ) {
                if( false == Internal.Serialize( writer, infoList_[ i ] ) ) {
                    return false;
                }
            }
            
            return true;
        }

        public bool Deserialize( Stream stream )
        {
            BinaryReader reader = new BinaryReader( stream );

            //infoList_
            uint infoListSize = 0;
            if( false == Internal.Deserialize( reader, out infoListSize ) ) {
                return false;
            }

            // Elements are collected in a temporary List and assigned only after every read
            // succeeds. A failed read therefore leaves infoList_ unchanged, and a successful one
            // replaces it rather than appending.
            List<game_spot_event_info> infoList = new List<game_spot_event_info>();
            for( uint i = 0; i < infoListSize; ++i ) {
                game_spot_event_info tmp_value = new game_spot_event_info();
                if( false == Internal.Deserialize( reader, tmp_value ) ) {
                    return false;
                }
                infoList.Add( tmp_value );
            }
            infoList_ = infoList.ToArray();

            return true;
        }
        
        public game_spot_event_info[] GetInfoList()
        {
            return infoList_;
        }

        public game_spot_event_info GetInfoList( int index )
        {
            // An index outside 0 to Length-1 throws IndexOutOfRangeException.
            return infoList_[ index ];
        }

        public void SetInfoList( game_spot_event_info[] infoList )
        {
            // Stores the caller's array itself, so element writes through either reference are
            // shared until a resize swaps in a new array.
            infoList_ = infoList;
        }
        
        public void AddInfoList( game_spot_event_info infoList )
        {
            // Each add copies the whole array into one slot larger, so n adds copy on the order of
            // n squared elements.
            Array.Resize( ref infoList_, infoList_.Length + 1 );
            infoList_[ infoList_.Length - 1 ] = infoList;
        }

        public void RemoveInfoList( game_spot_event_info infoList )
        {
            // Finds the first element equal to the argument under ==. Only that one occurrence is
            // removed.
            int i = 0;
            for( ; i < infoList_.Length; ++i ) {
                if( infoList_[ i ] == infoList ) {
                    break;
                }
            }

            // If no element matches, the list stays as it was.
            if( i == infoList_.Length ) {
                return;
            }

            // Shifts the later elements left over the match. For example, removing B from [A, B,
            // C] copies C to index 1, and the resize then trims the array to [A, C].
            for( ; i < infoList_.Length - 1; ++i )
            {
                infoList_[ i ] = infoList_[ i + 1 ];
            }

            Array.Resize( ref infoList_, infoList_.Length - 1 );
        }
    }

    public class game_spot_event_table_info : IObjectBase
    {
        public game_spot_event_table_info()
        {
        }

        public game_spot_event_table_info(
            game_spot_event_table_info from
        )
        {
            MergeFrom(from);
        }

        /// <summary>
        /// Each key holds a whole event list. Size charges 2 bytes per key plus the list's reported
        /// size.
        /// </summary>
        private Dictionary<short, game_spot_event_list_info> infoTable_ = new Dictionary<short, game_spot_event_list_info>();

        static private TypeInfo game_spot_event_table_infoTypeInfo_ = new TypeInfo( 258428383, 1, "tellalix.protocol.game_spot_event_table_info" );
        static public TypeInfo StaticTypeInfo()
        {
            return game_spot_event_table_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo() {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance() {
            return new game_spot_event_table_info();
        }

        public IObjectBase Clone() {
            return new game_spot_event_table_info( this );
        }

        public void Clear() {
            infoTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            // For example, two keys whose lists measure 34 and 4 bytes give 4 + 2*2 + 34 + 4 = 46.
            int size = 0;

            //infoTable_
            size += 4;  //size
            size += 2 * infoTable_.Count;   //key
            foreach( var value in infoTable_ ) {
                size += Internal.Size( value.Value );
            }

            return size;
        }

        public void CopyFrom(
            IObjectBase from
        )
        {
            CopyFrom( (game_spot_event_table_info)from );
        }

        public void CopyFrom(
            game_spot_event_table_info from
        )
        {
            if( from == this )
            {
                return;
            }

            // Clearing before merging leaves exactly the source's keys. The guard above keeps a
            // self-copy from clearing its own source.
            Clear();
            
            MergeFrom( from );
        }
        
        public void MergeFrom(
            IObjectBase from
        )
        {
            MergeFrom( (game_spot_event_table_info)from );
        }

        public void MergeFrom(
            game_spot_event_table_info from
        )
        {
            if( from == this )
            {
                return;
            }

            // Source lists replace lists under matching keys instead of being appended to them,
            // and the list objects are shared with the source.
            foreach( var value in from.GetInfoTable() ) {
                SetInfoTable( value.Key, value.Value );
            }
        }

        public bool Serialize( Stream stream )
        {
            BinaryWriter writer = new BinaryWriter( stream );

            //infoTable_
            uint infoTableSize = (uint)infoTable_.Count;
            if( false == Internal.Serialize( writer, infoTableSize ) ) {
                return false;
            }

            // Each key is followed directly by its list's count and elements, because the list
            // goes through Internal.Serialize.
            foreach( var item in infoTable_ )
            {
                if( false == Internal.Serialize( writer, item.Key ) ) {
                    return false;
                }

                if( false == Internal.Serialize( writer, item.Value ) ) {
                    return false;
                }
            }
            
            return true;
        }

        public bool Deserialize( Stream stream )
        {
            // Pairs are added to the current table without clearing it. A repeated key keeps the
            // last list read, and a false return leaves earlier pairs in place.
            BinaryReader reader = new BinaryReader( stream );

            //infoTable_
            uint infoTableSize = 0;
            if( false == Internal.Deserialize( reader, out infoTableSize ) ) {
                return false;
            }

            for( uint i = 0; i < infoTableSize; ++i )
            {
                short key;
                if( false == Internal.Deserialize( reader, out key ) ) {
                    return false;
                }

                // A fresh list per key is filled by Internal.Deserialize before being stored.
                game_spot_event_list_info value = new game_spot_event_list_info();
                if( false == Internal.Deserialize( reader, value ) ) {
                    return false;
                }

                SetInfoTable( key, value );
            }
            
            return true;
        }
        
        public Dictionary<short, game_spot_event_list_info> GetInfoTable()
        {
            // The live dictionary is returned, so lists added or edited through it become part of
            // this table's next serialization.
            return infoTable_;
        }

        public bool GetInfoTable( short key, out game_spot_event_list_info value )
        {
            return infoTable_.TryGetValue( key, out value );
        }

        public void SetInfoTable( short key, game_spot_event_list_info value )
        {
            // Replaces any list already stored under the key. The caller's list object is kept as
            // is.
            infoTable_[key] = value;
        }
    }
}
