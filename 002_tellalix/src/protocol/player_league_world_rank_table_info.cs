/*
 * Maps Int32 keys to player_world_rank_table_info objects and converts the map to and from a
 * binary stream. The stream form is a UInt32 count followed, for each entry, by the key and then
 * the nested object written through Internal's IObjectBase serialization. Size, Serialize and
 * Deserialize follow that layout. Copying and merging put the source's value objects into this map
 * by reference, so nested objects are shared rather than duplicated.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class player_league_world_rank_table_info:PelteRa.NET.Wave.IObjectBase{

        public player_league_world_rank_table_info() { }

        public player_league_world_rank_table_info(player_league_world_rank_table_info from) 
        {
            // The new map gets its own dictionary, but its values are the source's nested objects.
            MergeFrom(from);
        }


        //typeinfo building
        private static TypeInfo player_league_world_rank_table_infoTypeInfo_ = new TypeInfo( 115869727u, 1, "tellalix.protocol.player_league_world_rank_table_info");
        /// <summary>
        /// One static TypeInfo is returned by both accessors.
        /// </summary>
        public static TypeInfo StaticTypeInfo()
        {
            return player_league_world_rank_table_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
    
        //building new instance
        public PelteRa.NET.Wave.IObjectBase NewInstance()
        {
            // Returns an empty map, not a copy.
            player_league_world_rank_table_info instance = new player_league_world_rank_table_info();
            return instance;
        }

        //building new instance and copy its value
        public PelteRa.NET.Wave.IObjectBase Clone()
        {
            return new player_league_world_rank_table_info(this);
        }


        public void Clear()
        {
            leagueWorldRankTable_.Clear();

        }

        //check if all important field are valid...
        public bool Initialized()
        {
            // Nothing is checked, so every state passes.
            return true;
        }

        //calculating serialize size
        public int Size()  {
            // Example: two entries give 4 + 4*2 = 12 bytes, plus Internal.Size of each nested
            // object.
            int size = 0;
            //length in serialization
            size += sizeof(UInt32);
            //tag + key
            size += sizeof(Int32) * leagueWorldRankTable_.Count;
            foreach (KeyValuePair<System.Int32, player_world_rank_table_info> it in leagueWorldRankTable_)
            {
                size += Internal.Size((PelteRa.NET.Wave.IObjectBase)it.Value);
            }
        
 
            return size;
        }
        
        //copy from
        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)  { CopyFrom((player_league_world_rank_table_info)from); }
        public void CopyFrom(player_league_world_rank_table_info from)  {
            // The self-check stops Clear from emptying the map that MergeFrom would then read.
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }
        
        //merge from
        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)  { MergeFrom((player_league_world_rank_table_info)from); }
        public void MergeFrom(player_league_world_rank_table_info from)
        {
            if (from == this) return;
            // An existing key gets the source's object in place of its own, with nothing merged
            // into the old object; keys found only here are kept.
            foreach (KeyValuePair<System.Int32, player_world_rank_table_info> it in from.GetLeagueWorldRankTable())
            {
                SetLeagueWorldRankTable( it.Key, it.Value);
            }
        
         }

        //serialize
        public bool Serialize(System.IO.Stream stream)
        {
            // Not disposed, which keeps the caller's stream open; a false return may leave a
            // partial write.
            BinaryWriter writer = new BinaryWriter(stream);
        
            UInt32 leagueWorldRankTableSize = (UInt32)leagueWorldRankTable_.Count;
            if (!Internal.Serialize(writer, leagueWorldRankTableSize))
                {
                return false;
                }
            
            foreach (KeyValuePair<System.Int32, player_world_rank_table_info> it in leagueWorldRankTable_)
            {
                if (!Internal.Serialize(writer, it.Key)) {
                    return false;    
                }
                if (!Internal.Serialize(writer, (PelteRa.NET.Wave.IObjectBase)it.Value)) {
                    return false;
                }
            
            }
    
            return true;
           
        }

        //deserialize
        public bool Deserialize(System.IO.Stream stream)  {
            // Entries are added to the current map without clearing it, and a failure partway
            // keeps the entries read before it.
            BinaryReader reader = new BinaryReader(stream);
        
            UInt32 leagueWorldRankTableSize = 0u;
            if (!Internal.Deserialize(reader, out leagueWorldRankTableSize))
            {
                return false;
            }
            for (UInt32 i = 0; i < leagueWorldRankTableSize; ++i) {
            
                Int32 leagueWorldRankTableKey;
                if (!Internal.Deserialize(reader, out leagueWorldRankTableKey))
                    {
                    return false;
                    }
                // Each entry is read into a new object, so values from the stream never share
                // state with objects already in the map.
                player_world_rank_table_info leagueWorldRankTableValue = new player_world_rank_table_info();
                if (!Internal.Deserialize(reader, (PelteRa.NET.Wave.IObjectBase)leagueWorldRankTableValue))
                    {
                    return false;
                    }
                SetLeagueWorldRankTable(leagueWorldRankTableKey, leagueWorldRankTableValue);
        
            }
            
            return true;
        }

        /// <summary>
        /// Returns the live dictionary; edits made through it change what this object serializes.
        /// </summary>
        public Dictionary<Int32, player_world_rank_table_info>  GetLeagueWorldRankTable()
        {
            return leagueWorldRankTable_;
        }
        /// <summary>
        /// This is the only single-key lookup; on a miss it returns false and sets value to null.
        /// </summary>
        public bool GetLeagueWorldRankTable(Int32 key, out player_world_rank_table_info value)
        {
            return leagueWorldRankTable_.TryGetValue(key, out value);
        }
        /// <summary>
        /// Stores the caller's object by reference, so later changes to that object show in this
        /// map and in its serialized form.
        /// </summary>
        public void SetLeagueWorldRankTable(Int32 key, player_world_rank_table_info value) { leagueWorldRankTable_[key] =  value; }
    
        private Dictionary<Int32, player_world_rank_table_info> leagueWorldRankTable_ = new Dictionary<Int32, player_world_rank_table_info>();
    }
}
