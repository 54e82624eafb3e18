/*
 * Models a three-level reward lookup. game_cup_reward_table_info maps short keys to
 * game_cup_class_reward_table_info objects, each of those maps short keys to game_cup_reward_info
 * objects, and each of those maps short keys to game_item_info values. All three implement
 * IObjectBase with one pattern: a uint count and key/value pairs on the wire, a Size of 4 bytes
 * plus 2 per key plus the nested sizes, and copying that flows through MergeFrom. Serialize,
 * Deserialize and Size pass each nested value to the Internal helpers, so a call on the outer
 * table reaches every level. Lookups go from the outer table inward, and each level's bool getter
 * returns false for an absent key.
 */
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;


namespace tellalix.protocol
{
    /// <summary>
    /// The innermost level is a short-keyed map of game_item_info values.
    /// </summary>
    public class game_cup_reward_info : IObjectBase
    {
        public game_cup_reward_info()
        {
        }

        public game_cup_reward_info(
            game_cup_reward_info from
        )
        {
            // The copy starts empty and gets every source entry. The game_item_info values are
            // assigned as they are, with no Clone call here.
            MergeFrom(from);
        }

        /// <summary>
        /// Each entry costs 2 bytes of key in Size, plus what Internal.Size reports for its
        /// game_item_info.
        /// </summary>
        private Dictionary<short, game_item_info> rewardItem_ = new Dictionary<short, game_item_info>();

        static private TypeInfo game_cup_reward_infoTypeInfo_ = new TypeInfo( 68991839, 1, "tellalix.protocol.game_cup_reward_info" );
        static public TypeInfo StaticTypeInfo()
        {
            return game_cup_reward_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo() {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance() {
            return new game_cup_reward_info();
        }

        public IObjectBase Clone() {
            return new game_cup_reward_info( this );
        }

        public void Clear() {
            rewardItem_.Clear();
        }

        /// <summary>
        /// No entry is required, so an empty reward serializes as a bare zero count.
        /// </summary>
        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            // For example, a reward with 2 items adds 4 for the count and 2*2 for the keys, giving
            // 8 bytes plus the two item sizes.
            int size = 0;

            //rewardItem_
            size += 4;  //size
            size += 2 * rewardItem_.Count;   //key
            foreach( var value in rewardItem_ ) {
                size += Internal.Size( value.Value );
            }

            return size;
        }

        public void CopyFrom(
            IObjectBase from
        )
        {
            CopyFrom( (game_cup_reward_info)from );
        }

        public void CopyFrom(
            game_cup_reward_info from
        )
        {
            // Without this guard, Clear would empty the source as well, because it is this object,
            // and nothing would be copied back.
            if( from == this )
            {
                return;
            }

            Clear();
            
            MergeFrom( from );
        }
        
        public void MergeFrom(
            IObjectBase from
        )
        {
            MergeFrom( (game_cup_reward_info)from );
        }

        public void MergeFrom(
            game_cup_reward_info from
        )
        {
            if( from == this )
            {
                return;
            }

            // Existing keys are overwritten and keys missing from the source are kept. A null
            // source throws when GetRewardItem is called on it.
            foreach( var value in from.GetRewardItem() ) {
                SetRewardItem( value.Key, value.Value );
            }
        }

        public bool Serialize( Stream stream )
        {
            BinaryWriter writer = new BinaryWriter( stream );

            //rewardItem_
            uint rewardItemSize = (uint)rewardItem_.Count;
            // The uint count comes first so a reader knows how many key/item pairs follow.
            if( false == Internal.Serialize( writer, rewardItemSize ) ) {
                return false;
            }

            // Pairs are written in the dictionary's enumeration order, which Deserialize does not
            // depend on because it rebuilds by key.
            foreach( var item in rewardItem_ )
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
            // Adds into the current map without clearing it. A failed read returns false and keeps
            // whatever pairs were already added.
            BinaryReader reader = new BinaryReader( stream );

            //rewardItem_
            uint rewardItemSize = 0;
            if( false == Internal.Deserialize( reader, out rewardItemSize ) ) {
                return false;
            }

            for( uint i = 0; i < rewardItemSize; ++i )
            {
                short key;
                if( false == Internal.Deserialize( reader, out key ) ) {
                    return false;
                }

                // A new game_item_info per entry is filled by Internal.Deserialize before being
                // stored under its key.
                game_item_info value = new game_item_info();
                if( false == Internal.Deserialize( reader, value ) ) {
                    return false;
                }

                SetRewardItem( key, value );
            }
            
            return true;
        }
        
        /// <summary>
        /// The live map is returned, so callers can edit this reward's items in place.
        /// </summary>
        public Dictionary<short, game_item_info> GetRewardItem()
        {
            return rewardItem_;
        }

        public bool GetRewardItem( short key, out game_item_info value )
        {
            // Returns false and sets value to null when the key is absent.
            return rewardItem_.TryGetValue( key, out value );
        }

        public void SetRewardItem( short key, game_item_info value )
        {
            rewardItem_[key] = value;
        }
    }

    
    /// <summary>
    /// The middle level maps short keys to whole game_cup_reward_info objects.
    /// </summary>
    public class game_cup_class_reward_table_info : IObjectBase
    {
        public game_cup_class_reward_table_info()
        {
        }

        public game_cup_class_reward_table_info(
            game_cup_class_reward_table_info from
        )
        {
            // Inner game_cup_reward_info instances are shared with the source, not duplicated.
            // Adding an item to one object's reward also shows in the other.
            MergeFrom(from);
        }

        private Dictionary<short, game_cup_reward_info> classItemTable_ = new Dictionary<short, game_cup_reward_info>();

        static private TypeInfo game_cup_class_reward_table_infoTypeInfo_ = new TypeInfo( 265434127, 1, "tellalix.protocol.game_cup_class_reward_table_info" );
        static public TypeInfo StaticTypeInfo()
        {
            return game_cup_class_reward_table_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo() {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance() {
            return new game_cup_class_reward_table_info();
        }

        public IObjectBase Clone() {
            return new game_cup_class_reward_table_info( this );
        }

        public void Clear() {
            classItemTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        /// <summary>
        /// Adds 4 for the count and 2 per key, plus each inner reward's reported size. For example,
        /// one class holding a reward of 8 bytes gives 4 + 2 + 8 = 14.
        /// </summary>
        public int Size()
        {
            int size = 0;

            //classItemTable_
            size += 4;  //size
            size += 2 * classItemTable_.Count;   //key
            foreach( var value in classItemTable_ ) {
                size += Internal.Size( value.Value );
            }

            return size;
        }

        public void CopyFrom(
            IObjectBase from
        )
        {
            CopyFrom( (game_cup_class_reward_table_info)from );
        }

        public void CopyFrom(
            game_cup_class_reward_table_info from
        )
        {
            if( from == this )
            {
                return;
            }

            // Clearing before merging leaves exactly the source's keys, because MergeFrom alone
            // never removes any.
            Clear();
            
            MergeFrom( from );
        }
        
        public void MergeFrom(
            IObjectBase from
        )
        {
            MergeFrom( (game_cup_class_reward_table_info)from );
        }

        public void MergeFrom(
            game_cup_class_reward_table_info from
        )
        {
            // A self-merge would only reassign each key to itself, so it returns early.
            if( from == this )
            {
                return;
            }

            foreach( var value in from.GetClassItemTable() ) {
                SetClassItemTable( value.Key, value.Value );
            }
        }

        public bool Serialize( Stream stream )
        {
            BinaryWriter writer = new BinaryWriter( stream );

            //classItemTable_
            uint classItemTableSize = (uint)classItemTable_.Count;
            if( false == Internal.Serialize( writer, classItemTableSize ) ) {
                return false;
            }

            // Each inner reward is written right after its key through Internal.Serialize, so the
            // nested map's count and pairs follow that key in the stream.
            foreach( var item in classItemTable_ )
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

            //classItemTable_
            uint classItemTableSize = 0;
            if( false == Internal.Deserialize( reader, out classItemTableSize ) ) {
                return false;
            }

            // The loop runs once per counted entry and stops at the first false from a key or
            // nested read.
            for( uint i = 0; i < classItemTableSize; ++i )
            {
                short key;
                if( false == Internal.Deserialize( reader, out key ) ) {
                    return false;
                }

                // A fresh reward per key keeps deserialized classes from sharing inner maps.
                game_cup_reward_info value = new game_cup_reward_info();
                if( false == Internal.Deserialize( reader, value ) ) {
                    return false;
                }

                SetClassItemTable( key, value );
            }
            
            return true;
        }
        
        public Dictionary<short, game_cup_reward_info> GetClassItemTable()
        {
            return classItemTable_;
        }

        /// <summary>
        /// Returns false for an absent class key, leaving value null.
        /// </summary>
        public bool GetClassItemTable( short key, out game_cup_reward_info value )
        {
            return classItemTable_.TryGetValue( key, out value );
        }

        public void SetClassItemTable( short key, game_cup_reward_info value )
        {
            // Overwrites an existing key. The stored reward is the caller's instance, so later
            // edits to it are visible here.
            classItemTable_[key] = value;
        }
    }

    /// <summary>
    /// The outer level maps short keys to game_cup_class_reward_table_info tables. Serializing it
    /// writes the whole tree below.
    /// </summary>
    public class game_cup_reward_table_info : IObjectBase
    {
        public game_cup_reward_table_info()
        {
        }

        public game_cup_reward_table_info(
            game_cup_reward_table_info from
        )
        {
            // Only the outer map is rebuilt. The class tables, and the rewards inside them, remain
            // the source's objects.
            MergeFrom(from);
        }

        /// <summary>
        /// Each value holds a full class table, so one entry can account for many nested rewards in
        /// Size.
        /// </summary>
        private Dictionary<short, game_cup_class_reward_table_info> rewardItemTable_ = new Dictionary<short, game_cup_class_reward_table_info>();

        static private TypeInfo game_cup_reward_table_infoTypeInfo_ = new TypeInfo( 113908975, 1, "tellalix.protocol.game_cup_reward_table_info" );
        static public TypeInfo StaticTypeInfo()
        {
            return game_cup_reward_table_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo() {
            return StaticTypeInfo();
        }

        public IObjectBase NewInstance() {
            return new game_cup_reward_table_info();
        }

        public IObjectBase Clone() {
            return new game_cup_reward_table_info( this );
        }

        public void Clear() {
            rewardItemTable_.Clear();
        }

        public bool Initialized()
        {
            return true;
        }

        public int Size()
        {
            // The total adds up all three levels. For example, one outer key holding the 14-byte
            // class table above gives 4 + 2 + 14 = 20.
            int size = 0;

            //rewardItemTable_
            size += 4;  //size
            size += 2 * rewardItemTable_.Count;   //key
            foreach( var value in rewardItemTable_ ) {
                size += Internal.Size( value.Value );
            }

            return size;
        }

        public void CopyFrom(
            IObjectBase from
        )
        {
            CopyFrom( (game_cup_reward_table_info)from );
        }

        public void CopyFrom(
            game_cup_reward_table_info from
        )
        {
            if( from == this )
            {
                return;
            }

            // Clear first so that only the source's outer keys remain afterwards. The self-check
            // above keeps a self-copy from erasing its own data.
            Clear();
            
            MergeFrom( from );
        }
        
        public void MergeFrom(
            IObjectBase from
        )
        {
            MergeFrom( (game_cup_reward_table_info)from );
        }

        public void MergeFrom(
            game_cup_reward_table_info from
        )
        {
            if( from == this )
            {
                return;
            }

            // Source keys replace matching outer keys whole. Two class tables under one key are
            // not combined.
            foreach( var value in from.GetRewardItemTable() ) {
                SetRewardItemTable( value.Key, value.Value );
            }
        }

        public bool Serialize( Stream stream )
        {
            BinaryWriter writer = new BinaryWriter( stream );

            //rewardItemTable_
            uint rewardItemTableSize = (uint)rewardItemTable_.Count;
            // A false here means nothing of this table was written. A later false leaves earlier
            // pairs in the stream.
            if( false == Internal.Serialize( writer, rewardItemTableSize ) ) {
                return false;
            }

            foreach( var item in rewardItemTable_ )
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
            // Repeated outer keys in the stream keep the last class table read. Earlier entries
            // are kept in this map because it is not cleared.
            BinaryReader reader = new BinaryReader( stream );

            //rewardItemTable_
            uint rewardItemTableSize = 0;
            if( false == Internal.Deserialize( reader, out rewardItemTableSize ) ) {
                return false;
            }

            for( uint i = 0; i < rewardItemTableSize; ++i )
            {
                short key;
                if( false == Internal.Deserialize( reader, out key ) ) {
                    return false;
                }

                // A new class table is filled per key, and its own Deserialize path builds the
                // rewards beneath it.
                game_cup_class_reward_table_info value = new game_cup_class_reward_table_info();
                if( false == Internal.Deserialize( reader, value ) ) {
                    return false;
                }

                SetRewardItemTable( key, value );
            }
            
            return true;
        }
        
        public Dictionary<short, game_cup_class_reward_table_info> GetRewardItemTable()
        {
            // The live map is returned, and the class tables in it are the objects that Serialize
            // writes.
            return rewardItemTable_;
        }

        public bool GetRewardItemTable( short key, out game_cup_class_reward_table_info value )
        {
            return rewardItemTable_.TryGetValue( key, out value );
        }

        public void SetRewardItemTable( short key, game_cup_class_reward_table_info value )
        {
            // Assigning under an existing key replaces the entire class table stored there.
            rewardItemTable_[key] = value;
        }
    }
}
