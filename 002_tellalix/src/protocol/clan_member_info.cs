/*
 * Holds one clan member as an Int64 player number plus two keyed tables, Int16 keys to Int32
 * numbers and Int16 keys to strings, and converts it to and from a binary stream. Serialize writes
 * the number table (a UInt32 count, then its pairs), then the player number, then the string table
 * in the same form. Deserialize and Size follow the same order, so all three must change together.
 * The copy constructor, Clone and CopyFrom (after Clear) all copy through MergeFrom.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class clan_member_info:PelteRa.NET.Wave.IObjectBase{

        public clan_member_info() { }

        public clan_member_info(clan_member_info from) 
        {
            // Starting from an empty object, the merge reproduces both tables and the player
            // number exactly.
            MergeFrom(from);
        }


        //typeinfo building
        private static TypeInfo clan_member_infoTypeInfo_ = new TypeInfo( 116322191u, 1, "tellalix.protocol.clan_member_info");
        /// <summary>
        /// One static TypeInfo is shared by every instance and returned by both accessors.
        /// </summary>
        public static TypeInfo StaticTypeInfo()
        {
            return clan_member_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
    
        //building new instance
        public PelteRa.NET.Wave.IObjectBase NewInstance()
        {
            // Gives an empty member, not a copy; Clone copies the values.
            clan_member_info instance = new clan_member_info();
            return instance;
        }

        //building new instance and copy its value
        public PelteRa.NET.Wave.IObjectBase Clone()
        {
            return new clan_member_info(this);
        }


        public void Clear()
        {
            propTable_.Clear();
            // The player number goes back to 0 as the tables are emptied, matching a newly built
            // object.
            playerNo_ = 0L;
            textTable_.Clear();

        }

        //check if all important field are valid...
        public bool Initialized()
        {
            // No field is checked, so this always reports valid.
            return true;
        }

        //calculating serialize size
        public int Size()  {
            // Example: no numbers and two strings give 4 + 4 + 2*2 = 12 bytes, plus Internal.Size
            // of the player number and Internal.SizeUnicodeString of each string.
            int size = 0;
            //length in serialization
            size += sizeof(UInt32);
            //tag + key
            size += sizeof(Int16) * propTable_.Count;
            size += sizeof(Int32) * propTable_.Count;
            size += Internal.Size(playerNo_);
            //length in serialization
            size += sizeof(UInt32);
            //tag + key
            size += sizeof(Int16) * textTable_.Count;
            foreach (KeyValuePair<System.Int16, System.String> it in textTable_)
            {
                size += Internal.SizeUnicodeString(it.Value);
            }
        
 
            return size;
        }
        
        //copy from
        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)  { CopyFrom((clan_member_info)from); }
        public void CopyFrom(clan_member_info from)  {
            // Returning early on a self-copy keeps Clear from destroying the source before it is
            // read.
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }
        
        //merge from
        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)  { MergeFrom((clan_member_info)from); }
        public void MergeFrom(clan_member_info from)
        {
            if (from == this) return;
            // Matching keys take the source's values, and keys found only in this object are kept.
            foreach (KeyValuePair<System.Int16, System.Int32> it in from.GetPropTable())
            {
                SetPropTable( it.Key, it.Value);
            }
            // The player number is replaced unconditionally, even by a 0 from an empty source.
            SetPlayerNo( from.GetPlayerNo());
            foreach (KeyValuePair<System.Int16, System.String> it in from.GetTextTable())
            {
                SetTextTable( it.Key, it.Value);
            }
        
         }

        //serialize
        public bool Serialize(System.IO.Stream stream)
        {
            // Left undisposed so the stream remains open for the caller; a false return may follow
            // a partial write.
            BinaryWriter writer = new BinaryWriter(stream);
        
            UInt32 propTableSize = (UInt32)propTable_.Count;
            if (!Internal.Serialize(writer, propTableSize))
                {
                return false;
                }
            
            foreach (KeyValuePair<System.Int16, System.Int32> it in propTable_)
            {
                if (!Internal.Serialize(writer, it.Key)) {
                    return false;    
                }
                if (!Internal.Serialize(writer, it.Value)) {
                    return false;
                }
            
            }
    
            // Written between the two tables; Deserialize reads it at the same point.
            if (!Internal.Serialize(writer, playerNo_))
                {
                return false;
                }
            
            UInt32 textTableSize = (UInt32)textTable_.Count;
            if (!Internal.Serialize(writer, textTableSize))
                {
                return false;
                }
            
            foreach (KeyValuePair<System.Int16, System.String> it in textTable_)
            {
                if (!Internal.Serialize(writer, it.Key)) {
                    return false;    
                }
                if (!Internal.SerializeUnicodeString(writer, it.Value)) {
                    return false;
                }
            
            }
    
            return true;
           
        }

        //deserialize
        public bool Deserialize(System.IO.Stream stream)  {
            // Nothing is cleared before reading, so entries are added to the current tables, and a
            // failure partway keeps the entries already read.
            BinaryReader reader = new BinaryReader(stream);
        
            UInt32 propTableSize = 0u;
            if (!Internal.Deserialize(reader, out propTableSize))
            {
                return false;
            }
            for (UInt32 i = 0; i < propTableSize; ++i) {
            
                Int16 propTableKey;
                if (!Internal.Deserialize(reader, out propTableKey))
                    {
                    return false;
                    }
                Int32 propTableValue;
                if (!Internal.Deserialize(reader, out propTableValue))
                    {
                    return false;
                    }
                // Later occurrences of a key overwrite earlier ones.
                SetPropTable(propTableKey, propTableValue);
        
            }
            if (!Internal.Deserialize(reader, out playerNo_))
                {
                    return false;
                }
            
            UInt32 textTableSize = 0u;
            if (!Internal.Deserialize(reader, out textTableSize))
            {
                return false;
            }
            for (UInt32 i = 0; i < textTableSize; ++i) {
            
                Int16 textTableKey;
                if (!Internal.Deserialize(reader, out textTableKey))
                    {
                    return false;
                    }
                String textTableValue;
                if (!Internal.DeserializeUnicodeString(reader, out textTableValue))
                    {
                    return false;
                    }
                SetTextTable(textTableKey, textTableValue);
        
            }
            
            return true;
        }
    
        /// <summary>
        /// The dictionary returned is the live one, not a copy.
        /// </summary>
        public Dictionary<Int16, Int32>  GetPropTable()
        {
            return propTable_;
        }
        public bool GetPropTable(Int16 key, out Int32 value)
        {
            return propTable_.TryGetValue(key,out value);
        }
        /// <summary>
        /// A missing key and a stored 0 both give 0 here.
        /// </summary>
        public Int32 GetPropTable(Int16 key) { 
            Int32 value = 0;
            propTable_.TryGetValue(key,out value);
            return value;
        }
        public void SetPropTable(Int16 key, Int32 value) { propTable_[key] =  value; }
    
        public Int64 GetPlayerNo()
        {
            return playerNo_;
        }
        public void SetPlayerNo(Int64 value) {
            playerNo_ = value;
         }
    
        /// <summary>
        /// Live dictionary, as with the number table.
        /// </summary>
        public Dictionary<Int16, String>  GetTextTable()
        {
            return textTable_;
        }
        public bool GetTextTable(Int16 key, out String value)
        {
            return textTable_.TryGetValue(key, out value);
        }
        /// <summary>
        /// A missing key returns an empty string.
        /// </summary>
        public String GetTextTable(Int16 key) {
            String value = String.Empty;
            // Reassigned because TryGetValue leaves null on a miss.
            if (!textTable_.TryGetValue(key, out value)) { value = String.Empty; }
            return value;
        }
        public void SetTextTable(Int16 key, String value) { textTable_[key] =  value; }
    
        private Int64 playerNo_;
        private Dictionary<Int16, Int32> propTable_ = new Dictionary<Int16, Int32>();
        private Dictionary<Int16, String> textTable_ = new Dictionary<Int16, String>();
    }
}
