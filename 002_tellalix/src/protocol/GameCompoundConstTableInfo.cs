/*
 * Holds two short-keyed tables, one with int values (propTable_) and one with game_card_ratio_info
 * values (cardRatioTable_), plus an outer table that maps short keys to whole
 * game_compound_const_info objects. Both types implement IObjectBase the same way. On the wire,
 * each table is a uint entry count followed by its key/value pairs, and Size estimates that
 * length. Copying always runs through MergeFrom: the copy constructor merges into an empty object,
 * Clone calls that constructor, and CopyFrom clears and then merges. Nested values go to
 * Internal.Serialize, Internal.Deserialize and Internal.Size, so the outer table's encoding embeds
 * the inner one once per key.
 */
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;


namespace tellalix.protocol
{
    public class game_compound_const_info : IObjectBase
    {
        public game_compound_const_info()
        {
        }

        public game_compound_const_info(
            game_compound_const_info from
        )
        {
            // Merging into a freshly built, empty object acts as a copy. Entries are re-added one
            // by one, and card ratio values are assigned as they are, with no Clone call on them.
            MergeFrom(from);
        }

        /// <summary>
        /// Size counts 2 bytes per short key and 4 bytes per int value in this table.
        /// </summary>
        private Dictionary<short, int> propTable_ = new Dictionary<short, int>();

        private Dictionary<short, game_card_ratio_info> cardRatioTable_ = new Dictionary<short, game_card_ratio_info>();

        /// <summary>
        /// One static TypeInfo is shared by every instance. StaticTypeInfo and RuntimeTypeInfo both
        /// return it.
        /// </summary>
        static private TypeInfo game_compound_const_infoTypeInfo_ = new TypeInfo( 211470255, 1, "tellalix.protocol.game_compound_const_info" );
        static public TypeInfo StaticTypeInfo()
        {
            return game_compound_const_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo() {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance() {
            return new game_compound_const_info();
        }

        public IObjectBase Clone() {
            return new game_compound_const_info( this );
        }

        public void Clear() {
            propTable_.Clear();
            cardRatioTable_.Clear();
        }

        /// <summary>
        /// No field is required, so this reports ready unconditionally, even with both tables
        /// empty.
        /// </summary>
        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            // Each table adds a 4-byte count, then 2 bytes per key and the value sizes. For
            // example, 3 props and 2 card ratios give 4 + 3*2 + 3*4 + 4 + 2*2 = 30 bytes, plus
            // whatever Internal.Size reports for the two ratio values.
            int size = 0;

            //propTable_
            size += 4;  //size
            size += 2 * propTable_.Count;   //key
            size += 4 * propTable_.Count;   //value
            //cardRatioTable_
            size += 4;  //size
            size += 2 * cardRatioTable_.Count;   //key
            foreach( var value in cardRatioTable_ ) {
                size += Internal.Size( value.Value );
            }

            return size;
        }

        public void CopyFrom(
            IObjectBase from
        )
        {
            // A different IObjectBase type makes this cast throw InvalidCastException, because
            // nothing checks the type first.
            CopyFrom( (game_compound_const_info)from );
        }

        public void CopyFrom(
            game_compound_const_info from
        )
        {
            // Without this guard, Clear would also empty the source, since it is the same object,
            // and the merge that follows would copy nothing.
            if( from == this )
            {
                return;
            }

            // Clearing first makes keys that are absent from the source disappear; MergeFrom alone
            // only adds or overwrites.
            Clear();
            
            MergeFrom( from );
        }
        
        public void MergeFrom(
            IObjectBase from
        )
        {
            MergeFrom( (game_compound_const_info)from );
        }

        public void MergeFrom(
            game_compound_const_info from
        )
        {
            // Merging into itself would only rewrite each key with its own value, so it returns
            // early.
            if( from == this )
            {
                return;
            }

            // Source keys overwrite matching keys, and keys found only in this object are kept. A
            // null source throws as soon as its tables are read.
            foreach( var value in from.GetPropTable() ) {
                SetPropTable( value.Key, value.Value );
            }

            foreach( var value in from.GetCardRatioTable() ) {
                SetCardRatioTable( value.Key, value.Value );
            }
        }

        /// <summary>
        /// Writes propTable_ first and then cardRatioTable_. Each is a uint count followed by
        /// key/value pairs in the dictionary's enumeration order, and Deserialize reads them back
        /// in that same order.
        /// </summary>
        public bool Serialize( Stream stream )
        {
            BinaryWriter writer = new BinaryWriter( stream );

            //propTable_
            uint propTableSize = (uint)propTable_.Count;
            // Returns false at the first failed write. Earlier writes are not rolled back, so the
            // stream may hold a partial record.
            if( false == Internal.Serialize( writer, propTableSize ) ) {
                return false;
            }

            foreach( var item in propTable_ )
            {
                if( false == Internal.Serialize( writer, item.Key ) ) {
                    return false;
                }

                if( false == Internal.Serialize( writer, item.Value ) ) {
                    return false;
                }
            }

            //cardRatioTable_
            uint cardRatioTableSize = (uint)cardRatioTable_.Count;
            if( false == Internal.Serialize( writer, cardRatioTableSize ) ) {
                return false;
            }

            foreach( var item in cardRatioTable_ )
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
            // Entries go into the existing tables through the setters, without clearing first.
            // Call Clear beforehand to hold only the stream's contents. If a key repeats in the
            // stream, the later value wins.
            BinaryReader reader = new BinaryReader( stream );

            //propTable_
            uint propTableSize = 0;
            if( false == Internal.Deserialize( reader, out propTableSize ) ) {
                return false;
            }

            for( uint i = 0; i < propTableSize; ++i )
            {
                short key;
                // On any false return the method stops, and entries already read stay in the
                // tables.
                if( false == Internal.Deserialize( reader, out key ) ) {
                    return false;
                }

                int value;
                if( false == Internal.Deserialize( reader, out value ) ) {
                    return false;
                }

                SetPropTable( key, value );
            }

            //cardRatioTable_
            uint cardRatioTableSize = 0;
            if( false == Internal.Deserialize( reader, out cardRatioTableSize ) ) {
                return false;
            }

            for( uint i = 0; i < cardRatioTableSize; ++i )
            {
                short key;
                if( false == Internal.Deserialize( reader, out key ) ) {
                    return false;
                }

                // A fresh instance per entry, filled by Internal.Deserialize, keeps entries from
                // sharing one object.
                game_card_ratio_info value = new game_card_ratio_info();
                if( false == Internal.Deserialize( reader, value ) ) {
                    return false;
                }

                SetCardRatioTable( key, value );
            }
            
            return true;
        }
        
        /// <summary>
        /// Returns the live dictionary, so changes made through it alter this object and what it
        /// serializes next.
        /// </summary>
        public Dictionary<short, int> GetPropTable()
        {
            return propTable_;
        }

        public bool GetPropTable( short key, out int value )
        {
            return propTable_.TryGetValue( key, out value );
        }

        /// <summary>
        /// A missing key yields 0, the same as a stored 0. Use the bool overload to tell the two
        /// apart.
        /// </summary>
        public int GetPropTable( short key )
        {
            int value = 0;
            propTable_.TryGetValue( key, out value );
            return value;
        }

        public void SetPropTable( short key, int value )
        {
            // Indexer assignment inserts or overwrites, so a duplicate key replaces the old value
            // instead of throwing.
            propTable_[key] = value;
        }

        public Dictionary<short, game_card_ratio_info> GetCardRatioTable()
        {
            return cardRatioTable_;
        }

        public bool GetCardRatioTable( short key, out game_card_ratio_info value )
        {
            return cardRatioTable_.TryGetValue( key, out value );
        }

        public void SetCardRatioTable( short key, game_card_ratio_info value )
        {
            cardRatioTable_[key] = value;
        }
    }

    
    /// <summary>
    /// Each value is a complete game_compound_const_info, so this table nests the inner encoding
    /// once per key.
    /// </summary>
    public class game_compound_const_table_info : IObjectBase
    {
        public game_compound_const_table_info()
        {
        }

        public game_compound_const_table_info(
            game_compound_const_table_info from
        )
        {
            // MergeFrom assigns the source's inner game_compound_const_info instances as they are.
            // A clone therefore shares inner objects with its source, and edits to an inner table
            // show through both.
            MergeFrom(from);
        }

        private Dictionary<short, game_compound_const_info> compoundConstTable_ = new Dictionary<short, game_compound_const_info>();

        static private TypeInfo game_compound_const_table_infoTypeInfo_ = new TypeInfo( 239870015, 1, "tellalix.protocol.game_compound_const_table_info" );
        static public TypeInfo StaticTypeInfo()
        {
            return game_compound_const_table_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo() {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance() {
            return new game_compound_const_table_info();
        }

        public IObjectBase Clone() {
            return new game_compound_const_table_info( this );
        }

        public void Clear() {
            compoundConstTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            // Adds 4 for the count, 2 per key, and what Internal.Size reports for each inner
            // object. For example, two entries measuring 30 and 8 give 4 + 4 + 30 + 8 = 46.
            int size = 0;

            //compoundConstTable_
            size += 4;  //size
            size += 2 * compoundConstTable_.Count;   //key
            foreach( var value in compoundConstTable_ ) {
                size += Internal.Size( value.Value );
            }

            return size;
        }

        public void CopyFrom(
            IObjectBase from
        )
        {
            CopyFrom( (game_compound_const_table_info)from );
        }

        public void CopyFrom(
            game_compound_const_table_info from
        )
        {
            if( from == this )
            {
                return;
            }

            // Clearing first drops keys the source lacks. The guard above stops a self-copy from
            // wiping itself.
            Clear();
            
            MergeFrom( from );
        }
        
        public void MergeFrom(
            IObjectBase from
        )
        {
            MergeFrom( (game_compound_const_table_info)from );
        }

        public void MergeFrom(
            game_compound_const_table_info from
        )
        {
            if( from == this )
            {
                return;
            }

            foreach( var value in from.GetCompoundConstTable() ) {
                // Source keys overwrite matching ones, and the inner object is shared, not
                // duplicated.
                SetCompoundConstTable( value.Key, value.Value );
            }
        }

        public bool Serialize( Stream stream )
        {
            BinaryWriter writer = new BinaryWriter( stream );

            //compoundConstTable_
            uint compoundConstTableSize = (uint)compoundConstTable_.Count;
            if( false == Internal.Serialize( writer, compoundConstTableSize ) ) {
                return false;
            }

            // Keys and inner objects are written in enumeration order. A false from any write
            // stops the method and leaves a partial record.
            foreach( var item in compoundConstTable_ )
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
            BinaryReader reader = new BinaryReader( stream );

            //compoundConstTable_
            uint compoundConstTableSize = 0;
            if( false == Internal.Deserialize( reader, out compoundConstTableSize ) ) {
                return false;
            }

            for( uint i = 0; i < compoundConstTableSize; ++i )
            {
                short key;
                if( false == Internal.Deserialize( reader, out key ) ) {
                    return false;
                }

                // Each key gets its own new inner object. Existing keys are overwritten in the
                // table as it stands, which is not cleared first.
                game_compound_const_info value = new game_compound_const_info();
                if( false == Internal.Deserialize( reader, value ) ) {
                    return false;
                }

                SetCompoundConstTable( key, value );
            }
            
            return true;
        }
        
        public Dictionary<short, game_compound_const_info> GetCompoundConstTable()
        {
            // The live dictionary is returned, and inner objects reached through it are the ones
            // this table serializes.
            return compoundConstTable_;
        }

        public bool GetCompoundConstTable( short key, out game_compound_const_info value )
        {
            return compoundConstTable_.TryGetValue( key, out value );
        }

        public void SetCompoundConstTable( short key, game_compound_const_info value )
        {
            compoundConstTable_[key] = value;
        }
    }
}
