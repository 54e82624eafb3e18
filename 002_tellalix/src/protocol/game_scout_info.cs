/*
 * Holds a map from short keys to int values and implements IObjectBase over it. Serialize writes a
 * uint count followed by every key/value pair, and Deserialize reads the same layout back via
 * SetPropTable. CopyFrom clears and then merges, and the copy constructor merges into an empty
 * map, so both end with the source's entries.
 */
using PelteRa.NET.Wave;
using System.IO;
using System.Collections.Generic;
using tellalix;

namespace tellalix.protocol
{
	// 类
	public class game_scout_info : IObjectBase
	{
		// 成员
		private Dictionary<short, int> propTable_ = new Dictionary<short, int>(); 

		// 构造
		public game_scout_info() {}
		
		public game_scout_info(game_scout_info from)
		{
			MergeFrom(from);
		}
		private static TypeInfo game_scout_infoTypeInfo_ = new TypeInfo(60813647, 1, "revol.protocol.game_scout_info");
	    public static TypeInfo StaticTypeInfo()
	    {
		    return game_scout_infoTypeInfo_;
	    }
		
	    public TypeInfo RuntimeTypeInfo()
	    {
		    return StaticTypeInfo();
	    }
		
	    public IObjectBase NewInstance()
	    {
		    return new game_scout_info();
	    }

		public IObjectBase Clone()
	    {
		    return new game_scout_info(this);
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
				// This counts 4 bytes for the count, 2 per short key and 4 per int value, so five
				// entries give 4 + 10 + 20 = 34.
				size += 4;
				size += 2 * propTable_.Count;
				size += 4 * propTable_.Count;
			return size;
		}

        public void CopyFrom(IObjectBase from)
        {
		    CopyFrom((game_scout_info)from);
        }
		
		public void CopyFrom(game_scout_info from)
        {
           // This guards a self-copy, because Clear would otherwise wipe the map before MergeFrom
           // reads it.
           if (from == this)
               return;
           Clear();
           MergeFrom(from);
        }

		public void MergeFrom(IObjectBase from)
        {
		    MergeFrom((game_scout_info)from);
        }
		
		public void MergeFrom(game_scout_info from)
        {
            if (from == this)
                return;
 			// Shared keys take the source value, and keys held only here remain.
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
				// Pairs join the existing map, and a repeated key ends with its last value. A
				// failed read returns false, leaving the earlier pairs stored.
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
			// Missing keys yield 0, the same as a stored 0; use the out overload to tell them
			// apart.
			int value = 0;
			this.propTable_.TryGetValue(key, out value);
			return value;
		}
		
		public void SetPropTable(short key, int value)
		{
			this.propTable_[key] = value;
		}
		
	} // game_scout_info

	
} // namespace revol.protocol
