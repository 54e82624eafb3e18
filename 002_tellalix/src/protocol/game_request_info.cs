/*
 * Holds a table of short keys to int values and moves it to and from a binary stream. Serialize
 * writes the entry count, then each key and value pair, and Deserialize reads the same layout
 * back. Each pair is stored through SetPropTable, so a repeated key overwrites the earlier value
 * instead of adding a second entry. Size predicts the encoded length from the entry count.
 * CopyFrom clears the table before merging, while MergeFrom only overlays entries.
 */
namespace tellalix.protocol
{
    using System.Collections.Generic;
    using System.IO;
    public class game_request_info : PelteRa.NET.Wave.IObjectBase
    {
        public game_request_info()
        {
        }
        public game_request_info(game_request_info from)
        {
            MergeFrom(from);
        }
        /// <summary>
        /// Type descriptor shared by every instance; RuntimeTypeInfo returns this same static
        /// object.
        /// </summary>
        private static PelteRa.NET.Wave.TypeInfo game_request_infoTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(0xa4a01f, 1, "tellalix.protocol.game_request_info");
        public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo(){ return game_request_infoTypeInfo_; }
        public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo(){ return StaticTypeInfo(); }
        public PelteRa.NET.Wave.IObjectBase NewInstance()
        {
            return new game_request_info();
        }
        public PelteRa.NET.Wave.IObjectBase Clone()
        {
            return new game_request_info(this);
        }
        public void Clear()
        {
            propTable_.Clear();
        }
        public bool Initialized()
        {
            return true;
        }
        /// <summary>
        /// Encoded length is a 4-byte count plus 2 bytes per key and 4 per value; with 3 entries
        /// that is 4 + 6 + 12 = 22 bytes.
        /// </summary>
        public int Size()
        {
            int size = 0;
            size += 4;
            size += 2 * propTable_.Count;
            size += 4 * propTable_.Count;
            return size;
        }
        public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
        {
            CopyFrom((game_request_info)from);
        }
        public void CopyFrom(game_request_info from)
        {
            // Self-copy returns early because Clear would otherwise empty the source before
            // merging it.
            if (from == this) return;
            Clear();
            MergeFrom(from);
        }
        public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
        {
            MergeFrom((game_request_info)from);
        }
        /// <summary>
        /// Overlays the other table: keys present in both take the other object's value, and keys
        /// only present here stay.
        /// </summary>
        public void MergeFrom(game_request_info from)
        {
            if (from == this) return;
            foreach (var iter in from.GetPropTable())
            {
                SetPropTable(iter.Key, iter.Value);
            }
        }
        /// <summary>
        /// Returns false as soon as any write fails; the count goes first so a reader knows how
        /// many pairs follow.
        /// </summary>
        public bool Serialize (System.IO.Stream stream) 
		{
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            uint count = (uint) propTable_.Count;
            if (!PelteRa.NET.Wave.Internal.Serialize(writer, count))
                return false;
            foreach( var iter in propTable_) 
			{
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, iter.Key))
                    return false;
                if (!PelteRa.NET.Wave.Internal.Serialize(writer, iter.Value))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Pairs are merged into the existing table rather than replacing it, so call Clear first
        /// for an exact copy; a failure partway returns false with the pairs read so far already
        /// stored.
        /// </summary>
        public bool Deserialize (System.IO.Stream stream)
		{
            System.IO.BinaryReader reader= new System.IO.BinaryReader(stream);
            uint iter_count = 0;
            if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out iter_count))
                return false;
            for (uint i = 0; i < iter_count; ++i) {
                short key;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out key))
                    return false;
                int  value;
                if (!PelteRa.NET.Wave.Internal.Deserialize(reader, out value))
                    return false;
                SetPropTable(key , value);
            }
            return true;
        }
        private Dictionary<short , int> propTable_ = new Dictionary<short , int>();
        /// <summary>
        /// Returns the live dictionary, so changes made through it alter this object.
        /// </summary>
        public Dictionary<short , int> GetPropTable() 
		{
            return propTable_;
        }
        public bool GetPropTable(short key, out int value) {
            return propTable_.TryGetValue(key, out value);
        }
        /// <summary>
        /// A missing key yields 0, the same as a stored 0; use the out overload to tell them apart.
        /// </summary>
        public int GetPropTable(short key) {
            int value = 0;
            propTable_.TryGetValue(key, out value);
            return value;
        }
        public void SetPropTable(short key , int value) {
            propTable_[key] = value;
        }
    }
}
