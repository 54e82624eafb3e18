/*
 * Stores a map from short keys to int values and implements IObjectBase over it for cloning,
 * copying, merging, sizing and stream I/O. Serialize writes a uint count and then each key/value
 * pair, and Deserialize reads that layout back through SetPropTable. CopyFrom clears and then
 * calls MergeFrom, and the copy constructor merges into an empty map.
 */
using PelteRa.NET.Wave;
using System.IO;
using System.Collections.Generic;
using tellalix;

namespace tellalix.protocol
{
	// 类
	public class game_crew_const_info : IObjectBase
	{
		// 成员
		private Dictionary<short, int> propTable_ = new Dictionary<short, int>(); 

		// 构造
		public game_crew_const_info() {}
		
		public game_crew_const_info(game_crew_const_info from)
		{
			MergeFrom(from);
		}
		private static TypeInfo game_crew_const_infoTypeInfo_ = new TypeInfo(149028047, 1, "revol.protocol.game_crew_const_info");
	    public static TypeInfo StaticTypeInfo()
	    {
		    return game_crew_const_infoTypeInfo_;
	    }
		
	    public TypeInfo RuntimeTypeInfo()
	    {
		    return StaticTypeInfo();
	    }
		
	    public IObjectBase NewInstance()
	    {
		    return new game_crew_const_info();
	    }

		public IObjectBase Clone()
	    {
		    return new game_crew_const_info(this);
	    }

	    public void Clear()
	    {
			propTable_.Clear();
		}

	    public bool Initialized() 
	    {
		    return true;
	    }

	    public int Size()
	    {
		    int size = 0;
				// This counts 4 bytes for the count, 2 per short key and 4 per int value, so three
				// entries give 4 + 6 + 12 = 22.
				size += 4;
				size += 2 * propTable_.Count;
				size += 4 * propTable_.Count;
			return size;
		}

        public void CopyFrom(IObjectBase from)
        {
		    CopyFrom((game_crew_const_info)from);
        }
		
		public void CopyFrom(game_crew_const_info from)
        {
           // Without this check, copying onto itself would clear the map before merging and leave
           // it empty.
           if (from == this)
               return;
           Clear();
           MergeFrom(from);
        }

		public void MergeFrom(IObjectBase from)
        {
		    MergeFrom((game_crew_const_info)from);
        }
		
		public void MergeFrom(game_crew_const_info from)
        {
            if (from == this)
                return;
 			// Keys in both maps take the source value and keys only in this map are kept, so a
 			// merge adds entries rather than replacing the map.
 			foreach (var kv in from.GetPropTable ())
			{
				SetPropTable (kv.Key, kv.Value);
			}
        }
		
		public bool Serialize(System.IO.Stream stream)
        {
			BinaryWriter writer = new BinaryWriter(stream);
			{
				uint u = (uint)propTable_.Count;
				if (!Internal.Serialize(writer, u)) return false;
				foreach (var kv in propTable_)
				{
					if(!Internal.Serialize(writer, kv.Key)) return false;
					if(!Internal.Serialize(writer, kv.Value)) return false;
				}
			}
			return true;
		}
		
		public bool Deserialize(System.IO.Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
			{
				uint count = 0;
				if (!Internal.Deserialize(reader, out count)) return false;
				// Pairs are added to the existing entries, and a key repeated in the stream keeps
				// its last value. A failed read returns false with the earlier pairs already
				// stored.
				for (uint c = 0; c < count; ++c)
				{
		            short key;
			        if (!Internal.Deserialize(reader, out key)) return false;
		            int value;
			        if (!Internal.Deserialize(reader, out value)) return false;
					SetPropTable(key, value);					
				}
			}
			return true;
		}

		public Dictionary<short, int> GetPropTable() 
		{
			return this.propTable_;
		}
		
		public bool GetPropTable(short key, out int value)
		{
			return this.propTable_.TryGetValue(key, out value);
		}

		public int GetPropTable(short key)
		{
			// A missing key gives 0, the same as a stored 0; the out overload tells them apart.
			int value = 0;
			this.propTable_.TryGetValue(key, out value);
			return value;
		}
		
		public void SetPropTable(short key, int value)
		{
			this.propTable_[key] = value;
		}
		
	} // game_crew_const_info

	
} // namespace revol.protocol
