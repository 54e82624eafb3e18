/*
 * Holds one table of int values keyed by short and moves it to and from a binary stream through
 * the Internal helpers. Serialize writes the entry count and then each key followed by its value.
 * Deserialize reads that same sequence back and adds each entry through SetPropTable. Size
 * predicts the byte length of that layout. CopyFrom, Clone and the copy constructor all route
 * through MergeFrom, which writes entries one at a time into the table.
 */
using PelteRa.NET.Wave;
using System.Collections.Generic;
using System.IO;
namespace tellalix.protocol
{
    public class player_card_info:IObjectBase
    {
        /// <summary>
        /// Each key appears at most once; setting an existing key replaces its value rather than
        /// adding a second entry.
        /// </summary>
        private Dictionary<short, int> propTable_ = new Dictionary<short, int >();
        public player_card_info(){}
        public player_card_info(player_card_info from){MergeFrom(from);}
        private static TypeInfo player_card_infoTypeInfo_ = new TypeInfo(229303567u, 1, "revol.protocol.player_card_info");
        public static TypeInfo StaticTypeInfo(){return player_card_infoTypeInfo_;}
        public TypeInfo RuntimeTypeInfo(){return StaticTypeInfo();}
        public IObjectBase NewInstance(){return new player_card_info();}
        public IObjectBase Clone(){return new player_card_info(this);}
        public void Clear()
        {
            propTable_.Clear();
        }
        /// <summary>
        /// The type has no required fields, so every instance reports itself as initialized, even
        /// when its table is empty.
        /// </summary>
        public bool Initialized()
        {
            return true;
        }
        public int Size()
        {
            // Counts 4 bytes for the entry count, 2 per key and 4 per value. For example, three
            // entries give 4 + 6 + 12 = 22 bytes, and an empty table gives 4.
            int size = 0;
            size += 4;
            size += 2 * propTable_.Count;
            size += 4 * propTable_.Count;
            return size;
        }
        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((player_card_info)from);
        }
        public void CopyFrom(player_card_info from)
        {
            // The early return matters because Clear would otherwise empty the very table that
            // MergeFrom is about to read, leaving the object empty.
            if(from == this)
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((player_card_info)from);
        }
        /// <summary>
        /// Keys present in both tables take the source's value, and keys found only in this table
        /// are kept, so merging overlays rather than replaces.
        /// </summary>
        public void MergeFrom(player_card_info from)
        {
            if(from == this)
            {
                return;
            }
            foreach(KeyValuePair<short, int> pair in from.GetPropTable())
            {
                SetPropTable(pair.Key, pair.Value);
            }
        }
        /// <summary>
        /// Stops at the first failed write and returns false; anything written before that point
        /// stays on the stream.
        /// </summary>
        public bool Serialize(Stream stream)
        {
            BinaryWriter output = new BinaryWriter(stream);
            uint sizePropTable = (uint)propTable_.Count;
            if (!Internal.Serialize(output, sizePropTable))
            {
                return false;
            }
            foreach (KeyValuePair<short, int> pair in propTable_)
            {
                if (!Internal.Serialize(output, pair.Key))
                {
                    return false;
                }
                if (!Internal.Serialize(output, pair.Value))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// The table is not cleared first, so reading into a non-empty object merges the stream
        /// into the existing entries. A key repeated in the stream keeps its last value, and on
        /// failure the entries already read remain.
        /// </summary>
        public bool Deserialize(Stream stream)
        {
            BinaryReader input = new BinaryReader(stream);
            uint sizePropTable = 0;
            if (!Internal.Deserialize(input, out sizePropTable))
            {
                return false;
            }
            for (uint iPropTable = 0; iPropTable < sizePropTable; iPropTable++)
            {
                short key;
                if (!Internal.Deserialize(input, out key))
                {
                    return false;
                }
                int value;
                if (!Internal.Deserialize(input, out value))
                {
                    return false;
                }
                SetPropTable(key, value);
            }
            return true;
        }
        /// <summary>
        /// Returns the live dictionary, so changes made through it alter this object directly.
        /// </summary>
        public Dictionary<short, int> GetPropTable()
        {
            return propTable_;
        }
        public bool GetPropTable(short key, out int value)
        {
            return propTable_.TryGetValue(key, out value);
        }
        /// <summary>
        /// Returns 0 for a missing key, which can't be told apart from a stored 0; use the out
        /// overload when presence matters.
        /// </summary>
        public int GetPropTable(short key)
        {
            int value = 0;
            propTable_.TryGetValue(key, out value);
            return value;
        }
        public void SetPropTable(short key, int value)
        {
            propTable_[key] = value;
        }
    }
}
