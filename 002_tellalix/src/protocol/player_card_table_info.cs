/*
 * Maps short keys to nested player_card_info objects, forming a two-level table. It is serialized
 * as an entry count followed by each key and its nested object. Deserialize creates a fresh
 * player_card_info for each entry and fills it from the stream before storing it. Size adds 4
 * bytes for the count, 2 per key and whatever Internal.Size reports for each nested object.
 * Copying and cloning go through MergeFrom, which stores the same nested object references rather
 * than copies.
 */
using PelteRa.NET.Wave;
using System.Collections.Generic;
using System.IO;
namespace tellalix.protocol
{
    public class player_card_table_info:IObjectBase
    {
        public player_card_table_info(){}
        /// <summary>
        /// A clone built here shares its player_card_info instances with the source, so changing a
        /// nested card's properties through either one is seen by both.
        /// </summary>
        public player_card_table_info(player_card_table_info from){MergeFrom(from);}
        private static TypeInfo player_card_table_infoTypeInfo_ = new TypeInfo(253526687u, 1, "revol.protocol.player_card_table_info");
        public static TypeInfo StaticTypeInfo(){return player_card_table_infoTypeInfo_;}
        public TypeInfo RuntimeTypeInfo(){return StaticTypeInfo();}
        public IObjectBase NewInstance(){return new player_card_table_info();}
        public IObjectBase Clone(){return new player_card_table_info(this);}
        /// <summary>
        /// Only drops this table's references; nested objects still held elsewhere keep their
        /// contents.
        /// </summary>
        public void Clear()
        {
            cardTable_.Clear();
        }
        public bool Initialized()
        {
            return true;
        }
        public int Size()
        {
            // Nested sizes come from Internal.Size for each player_card_info, so an empty table
            // costs 4 bytes and each entry adds 2 plus its nested size.
            int size = 0;
            size += 4;
            size += 2 * cardTable_.Count;
            foreach(KeyValuePair<short, player_card_info> pair in cardTable_)
            {
                size += Internal.Size(pair.Value);
            }
            return size;
        }
        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((player_card_table_info)from);
        }
        public void CopyFrom(player_card_table_info from)
        {
            if(from == this)
            {
                // Without this return, Clear would empty the source, which is also the target,
                // before MergeFrom could read it.
                return;
            }
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((player_card_table_info)from);
        }
        /// <summary>
        /// An existing key is overwritten with the source's nested object as a whole, not merged
        /// field by field, so the properties of a replaced card are dropped from this table.
        /// </summary>
        public void MergeFrom(player_card_table_info from)
        {
            if(from == this)
            {
                return;
            }
            foreach(KeyValuePair<short, player_card_info> pair in from.GetCardTable())
            {
                SetCardTable(pair.Key, pair.Value);
            }
        }
        public bool Serialize(Stream stream)
        {
            BinaryWriter output = new BinaryWriter(stream);
            uint sizeCardTable = (uint)cardTable_.Count;
            if (!Internal.Serialize(output, sizeCardTable))
            {
                return false;
            }
            // Each nested object is written right after its key, and Deserialize relies on that
            // interleaving to know which key a nested object belongs to.
            foreach (KeyValuePair<short, player_card_info> pair in cardTable_)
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
        public bool Deserialize(Stream stream)
        {
            BinaryReader input = new BinaryReader(stream);
            uint sizeCardTable = 0;
            if (!Internal.Deserialize(input, out sizeCardTable))
            {
                return false;
            }
            // The loop runs as many times as the count read just before it, adding to any entries
            // already present; a key repeated in the stream keeps its last object.
            for (uint iCardTable = 0; iCardTable < sizeCardTable; iCardTable++)
            {
                short key;
                if (!Internal.Deserialize(input, out key))
                {
                    return false;
                }
                // A new instance per entry keeps each key's card separate; reusing one object
                // would leave every key pointing at the same card.
                player_card_info value = new player_card_info();
                if (!Internal.Deserialize(input, value))
                {
                    return false;
                }
                SetCardTable(key, value);
            }
            return true;
        }
        /// <summary>
        /// Returns the live dictionary, so edits through it change this table.
        /// </summary>
        public Dictionary<short, player_card_info> GetCardTable()
        {
            return cardTable_;
        }
        public bool GetCardTable(short key, out player_card_info value)
        {
            return cardTable_.TryGetValue(key, out value);
        }
        public void SetCardTable(short key, player_card_info value)
        {
            cardTable_[key] = value;
        }
        /// <summary>
        /// Though declared after the methods, this instance field is initialized before any
        /// constructor body runs, so the copy constructor's MergeFrom finds it ready.
        /// </summary>
        private Dictionary<short, player_card_info> cardTable_ = new Dictionary<short, player_card_info >();
    }
}
