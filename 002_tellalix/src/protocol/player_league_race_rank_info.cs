/*
 * Carries two keyed tables, one of int properties and one of text values, and moves both to and
 * from a binary stream. Serialize writes the int table first and the text table second, each as a
 * uint count followed by key and value pairs. Deserialize must read them in that same order, or
 * text entries would be read as int pairs. Size mirrors the layout, taking text lengths from
 * Internal.SizeUnicodeString. Copying and cloning go through MergeFrom, which overlays both tables
 * entry by entry.
 */
using PelteRa.NET.Wave;
using System.Collections.Generic;
using System.IO;
namespace tellalix.protocol
{
    public class player_league_race_rank_info:IObjectBase
    {
        /// <summary>
        /// Int values keyed by short; each key appears once, and a repeated set overwrites.
        /// </summary>
        private Dictionary<short, int> propTable_ = new Dictionary<short, int >();
        /// <summary>
        /// Text values keyed by short, written and read with the Unicode string helpers rather than
        /// the plain Serialize overloads.
        /// </summary>
        private Dictionary<short, string> textTable_ = new Dictionary<short, string >();
        public player_league_race_rank_info(){}
        public player_league_race_rank_info(player_league_race_rank_info from){MergeFrom(from);}
        private static TypeInfo player_league_race_rank_infoTypeInfo_ = new TypeInfo(42615007u, 1, "revol.protocol.player_league_race_rank_info");
        public static TypeInfo StaticTypeInfo(){return player_league_race_rank_infoTypeInfo_;}
        public TypeInfo RuntimeTypeInfo(){return StaticTypeInfo();}
        public IObjectBase NewInstance(){return new player_league_race_rank_info();}
        public IObjectBase Clone(){return new player_league_race_rank_info(this);}
        public void Clear()
        {
            // Empties both tables so that CopyFrom leaves no entry from before the copy.
            propTable_.Clear();
            textTable_.Clear();
        }
        public bool Initialized()
        {
            // No field is required, so even an empty record reports itself as initialized.
            return true;
        }
        public int Size()
        {
            // Adds a 4-byte count and 6 bytes per entry for the int table, then a 4-byte count, 2
            // bytes per key and the Unicode string size of each value for the text table. With 2
            // ints and 1 text, the fixed part is 4 + 12 + 4 + 2 = 22 bytes plus that string's
            // size.
            int size = 0;
            size += 4;
            size += 2 * propTable_.Count;
            size += 4 * propTable_.Count;
            size += 4;
            size += 2 * textTable_.Count;
            foreach(KeyValuePair<short, string> pair in textTable_)
            {
                size += Internal.SizeUnicodeString(pair.Value);
            }
            return size;
        }
        public void CopyFrom(IObjectBase from)
        {
            CopyFrom((player_league_race_rank_info)from);
        }
        public void CopyFrom(player_league_race_rank_info from)
        {
            // Skipping self-copy keeps Clear from wiping both tables before MergeFrom reads them.
            if(from == this)
            {
                return;
            }
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(IObjectBase from)
        {
            MergeFrom((player_league_race_rank_info)from);
        }
        /// <summary>
        /// Both tables are overlaid: matching keys take the source's value and other keys stay.
        /// Strings are immutable, so a text value copied here can't later change through the
        /// source.
        /// </summary>
        public void MergeFrom(player_league_race_rank_info from)
        {
            if(from == this)
            {
                return;
            }
            foreach(KeyValuePair<short, int> pair in from.GetPropTable())
            {
                SetPropTable(pair.Key, pair.Value);
            }
            foreach(KeyValuePair<short, string> pair in from.GetTextTable())
            {
                SetTextTable(pair.Key, pair.Value);
            }
        }
        public bool Serialize(Stream stream)
        {
            BinaryWriter output = new BinaryWriter(stream);
            uint sizePropTable = (uint)propTable_.Count;
            // A failed write returns false at once, leaving any earlier bytes on the stream.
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
            // The text table's count follows the last int pair directly, so a reader finds it only
            // by first reading exactly the declared number of int pairs.
            uint sizeTextTable = (uint)textTable_.Count;
            if (!Internal.Serialize(output, sizeTextTable))
            {
                return false;
            }
            foreach (KeyValuePair<short, string> pair in textTable_)
            {
                if (!Internal.Serialize(output, pair.Key))
                {
                    return false;
                }
                if (!Internal.SerializeUnicodeString(output, pair.Value))
                {
                    return false;
                }
            }
            return true;
        }
        public bool Deserialize(Stream stream)
        {
            BinaryReader input = new BinaryReader(stream);
            // Neither table is cleared, so reading into a used object merges the stream's entries
            // into what is already there.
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
            uint sizeTextTable = 0;
            if (!Internal.Deserialize(input, out sizeTextTable))
            {
                return false;
            }
            for (uint iTextTable = 0; iTextTable < sizeTextTable; iTextTable++)
            {
                short key;
                if (!Internal.Deserialize(input, out key))
                {
                    return false;
                }
                string value;
                // Text goes through the Unicode string reader to match SerializeUnicodeString on
                // the writing side.
                if (!Internal.DeserializeUnicodeString(input, out value))
                {
                    return false;
                }
                SetTextTable(key, value);
            }
            return true;
        }
        public Dictionary<short, int> GetPropTable()
        {
            return propTable_;
        }
        public bool GetPropTable(short key, out int value)
        {
            return propTable_.TryGetValue(key, out value);
        }
        /// <summary>
        /// Returns 0 for a missing key, the same as a stored zero.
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
        /// <summary>
        /// Returns the live dictionary, so edits through it change this record.
        /// </summary>
        public Dictionary<short, string> GetTextTable()
        {
            return textTable_;
        }
        public bool GetTextTable(short key, out string value)
        {
            return textTable_.TryGetValue(key, out value);
        }
        /// <summary>
        /// A missing key returns string.Empty, so absence and a stored empty string look the same;
        /// the out overload instead returns false and sets value to null.
        /// </summary>
        public string GetTextTable(short key)
        {
            string value;
            if (!textTable_.TryGetValue(key, out value))
            {
                value = string.Empty;
            }
            return value;
        }
        public void SetTextTable(short key, string value)
        {
            textTable_[key] = value;
        }
    }
}
