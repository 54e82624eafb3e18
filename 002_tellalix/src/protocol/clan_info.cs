/*
 * Holds a clan record as two keyed tables and converts it to and from a binary stream. One table
 * maps Int16 keys to Int32 numbers and the other maps Int16 keys to strings. Serialize writes the
 * number table as a UInt32 count followed by its key/value pairs, then writes the string table the
 * same way. Deserialize reads them back in that order, and Size counts the same fields, so these
 * three methods must change together. The copy constructor, Clone and CopyFrom (after Clear) all
 * copy through MergeFrom and the public setters.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
    public class clan_info:PelteRa.NET.Wave.IObjectBase{

        public clan_info() { }

        /// <summary>
        /// The new object starts with both tables empty, so the merge produces an exact copy.
        /// Strings are immutable, so the copy shares no mutable state with the source.
        /// </summary>
        public clan_info(clan_info from) 
        {
            MergeFrom(from);
        }


        //typeinfo building
        private static TypeInfo clan_infoTypeInfo_ = new TypeInfo( 212438607u, 1, "tellalix.protocol.clan_info");
        /// <summary>
        /// StaticTypeInfo and RuntimeTypeInfo return the same single static TypeInfo, so every
        /// clan_info shares one type descriptor.
        /// </summary>
        public static TypeInfo StaticTypeInfo()
        {
            return clan_infoTypeInfo_;
        }

        public TypeInfo RuntimeTypeInfo()
        {
            return StaticTypeInfo();
        }
    
        //building new instance
        public PelteRa.NET.Wave.IObjectBase NewInstance()
        {
            // Returns an empty object of this type, not a copy; code that holds only an
            // IObjectBase can use it as a factory, and Clone when it needs the values too.
            clan_info instance = new clan_info();
            return instance;
        }

        //building new instance and copy its value
        public PelteRa.NET.Wave.IObjectBase Clone()
        {
            return new clan_info(this);
        }


        public void Clear()
        {
            propTable_.Clear();
            textTable_.Clear();

        }

        //check if all important field are valid...
        public bool Initialized()
        {
            // No field is required, so any state counts as valid, including two empty tables.
            return true;
        }

        //calculating serialize size
        public int Size()  {
            // Example: two numbers and one string give 4 + 2*2 + 4*2 + 4 + 2*1 = 22 bytes, plus
            // what Internal.SizeUnicodeString reports for the string. An empty object gives 8
            // bytes, which is just the two counts.
            int size = 0;
            //length in serialization
            size += sizeof(UInt32);
            //tag + key
            size += sizeof(Int16) * propTable_.Count;
            size += sizeof(Int32) * propTable_.Count;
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
        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)  { CopyFrom((clan_info)from); }
        public void CopyFrom(clan_info from)  {
            // The early return on a self-copy is needed: without it, Clear would empty the tables
            // before MergeFrom read them, and all data would be lost.
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }
        
        //merge from
        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)  { MergeFrom((clan_info)from); }
        public void MergeFrom(clan_info from)
        {
            if (from == this) return;
            // A key already present takes the source's value, and keys found only in this object
            // are kept, so a merge is a union in which the source wins.
            foreach (KeyValuePair<System.Int16, System.Int32> it in from.GetPropTable())
            {
                SetPropTable( it.Key, it.Value);
            }
            foreach (KeyValuePair<System.Int16, System.String> it in from.GetTextTable())
            {
                SetTextTable( it.Key, it.Value);
            }
        
         }

        //serialize
        public bool Serialize(System.IO.Stream stream)
        {
            // The writer is not disposed, because disposing a BinaryWriter also closes the
            // caller's stream. A false return can leave part of the record already written.
            BinaryWriter writer = new BinaryWriter(stream);
        
            UInt32 propTableSize = (UInt32)propTable_.Count;
            if (!Internal.Serialize(writer, propTableSize))
                {
                return false;
                }
            
            // Pairs are written in the dictionary's enumeration order; Deserialize stores each
            // pair by key, so it does not depend on that order.
            foreach (KeyValuePair<System.Int16, System.Int32> it in propTable_)
            {
                if (!Internal.Serialize(writer, it.Key)) {
                    return false;    
                }
                if (!Internal.Serialize(writer, it.Value)) {
                    return false;
                }
            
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
            // Entries read here are added to whatever the tables already hold, since nothing is
            // cleared first; call Clear beforehand to get exactly the stream's contents. A failed
            // read returns false and keeps the pairs read before it.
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
                // A key that appears twice in the stream keeps its last value.
                SetPropTable(propTableKey, propTableValue);
        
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
        /// Returns the live dictionary, not a copy, so changes made through it alter this object
        /// and what it serializes.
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
        /// A missing key gives 0, the same as a stored 0; use the bool overload to tell the two
        /// apart.
        /// </summary>
        public Int32 GetPropTable(Int16 key) { 
            Int32 value = 0;
            propTable_.TryGetValue(key,out value);
            return value;
        }
        public void SetPropTable(Int16 key, Int32 value) { propTable_[key] =  value; }
    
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
            // TryGetValue sets value to null on a miss, so the empty string must be assigned again
            // here.
            if (!textTable_.TryGetValue(key, out value)) { value = String.Empty; }
            return value;
        }
        public void SetTextTable(Int16 key, String value) { textTable_[key] =  value; }
    
        private Dictionary<Int16, Int32> propTable_ = new Dictionary<Int16, Int32>();
        private Dictionary<Int16, String> textTable_ = new Dictionary<Int16, String>();
    }
}
