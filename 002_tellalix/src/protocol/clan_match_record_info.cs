/*
 * Holds one clan match record and converts it to and from a binary stream. The record is an Int64
 * player number plus two keyed tables: Int16 keys to Int32 numbers, and Int16 keys to strings. The
 * stream order is the number table (a UInt32 count, then its key/value pairs), then the player
 * number, then the string table in the same form. Serialize, Deserialize and Size all follow that
 * order and must change together. The copy constructor, Clone and CopyFrom (after Clear) all copy
 * through MergeFrom.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class clan_match_record_info:PelteRa.NET.Wave.IObjectBase{

        public clan_match_record_info() { }

        public clan_match_record_info(clan_match_record_info from) 
        {
            // The new object starts empty with a player number of 0, so the merge gives an exact
            // copy.
            MergeFrom(from);
        }


        //typeinfo building
        private static TypeInfo clan_match_record_infoTypeInfo_ = new TypeInfo( 6715647u, 1, "tellalix.protocol.clan_match_record_info");
        /// <summary>
        /// Both type accessors return the same single static TypeInfo.
        /// </summary>
        public static TypeInfo StaticTypeInfo()
        {
            return clan_match_record_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
    
        //building new instance
        public PelteRa.NET.Wave.IObjectBase NewInstance()
        {
            // Returns an empty record, not a copy.
            clan_match_record_info instance = new clan_match_record_info();
            return instance;
        }

        //building new instance and copy its value
        public PelteRa.NET.Wave.IObjectBase Clone()
        {
            return new clan_match_record_info(this);
        }


        public void Clear()
        {
            propTable_.Clear();
            // The player number is reset to 0 along with emptying both tables, which leaves the
            // same state as a newly built object.
            playerNo_ = 0L;
            textTable_.Clear();

        }

        //check if all important field are valid...
        public bool Initialized()
        {
            // No field is required, so any state is accepted.
            return true;
        }

        //calculating serialize size
        public int Size()  {
            // Example: one number entry and no strings give 4 + 2 + 4 + 4 = 14 bytes, plus
            // Internal.Size of the player number.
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
        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)  { CopyFrom((clan_match_record_info)from); }
        public void CopyFrom(clan_match_record_info from)  {
            // The self-check keeps Clear from wiping the data that MergeFrom is about to read.
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }
        
        //merge from
        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)  { MergeFrom((clan_match_record_info)from); }
        public void MergeFrom(clan_match_record_info from)
        {
            if (from == this) return;
            // Source keys overwrite matching keys here, and keys found only in this object
            // survive.
            foreach (KeyValuePair<System.Int16, System.Int32> it in from.GetPropTable())
            {
                SetPropTable( it.Key, it.Value);
            }
            // Unlike the tables, the player number is always replaced by the source's value, even
            // when the source still holds 0.
            SetPlayerNo( from.GetPlayerNo());
            foreach (KeyValuePair<System.Int16, System.String> it in from.GetTextTable())
            {
                SetTextTable( it.Key, it.Value);
            }
        
         }

        //serialize
        public bool Serialize(System.IO.Stream stream)
        {
            // The writer is not disposed, so the caller's stream stays open. A false return can
            // leave a partly written record.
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
    
            // The player number sits between the two tables, so it is written after the last
            // number pair and before the string count.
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
            // Entries are added to the existing tables without clearing them, and a failed read
            // keeps whatever was read before it.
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
                // A key repeated in the stream keeps its last value.
                SetPropTable(propTableKey, propTableValue);
        
            }
            // Read straight into the field, at the same position Serialize wrote it.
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
        /// Returns the live dictionary, so edits made through it change this record.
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
        /// Returns 0 both for a missing key and for a stored 0; the bool overload tells them apart.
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
            // A miss makes TryGetValue set value to null, so the empty string is assigned again.
            if (!textTable_.TryGetValue(key, out value)) { value = String.Empty; }
            return value;
        }
        public void SetTextTable(Int16 key, String value) { textTable_[key] =  value; }
    
        private Int64 playerNo_;
        private Dictionary<Int16, Int32> propTable_ = new Dictionary<Int16, Int32>();
        private Dictionary<Int16, String> textTable_ = new Dictionary<Int16, String>();
    }
}
