/*
 * Keeps a map from short keys to int values behind the IObjectBase operations: clone, copy, merge,
 * size and stream I/O. The stream layout is a uint entry count followed by each short key and its
 * int value. Serialize writes it, and Deserialize reads it back through SetPropTable. CopyFrom
 * clears and then merges, and the copy constructor merges into an empty map.
 */
using PelteRa.NET.Wave;
using System.IO;
using System.Collections.Generic;
using tellalix;

namespace tellalix.protocol
{
	// 类
	public class game_crew_grade_info : IObjectBase
	{
		// 成员
		private Dictionary<short, int> propTable_ = new Dictionary<short, int>(); 

		// 构造
		public game_crew_grade_info() {}
		
		public game_crew_grade_info(game_crew_grade_info from)
		{
			MergeFrom(from);
		}
		private static TypeInfo game_crew_grade_infoTypeInfo_ = new TypeInfo(150052591, 1, "revol.protocol.game_crew_grade_info");
	    public static TypeInfo StaticTypeInfo()
	    {
		    return game_crew_grade_infoTypeInfo_;
	    }
		
	    public TypeInfo RuntimeTypeInfo()
	    {
		    return StaticTypeInfo();
	    }
		
	    public IObjectBase NewInstance()
	    {
		    return new game_crew_grade_info();
	    }

		public IObjectBase Clone()
	    {
		    return new game_crew_grade_info(this);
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
				// The count costs 4 bytes, each key 2 and each value 4, so two entries give 4 + 4
				// + 8 = 16.
				size += 4;
				size += 2 * propTable_.Count;
				size += 4 * propTable_.Count;
			return size;
		}

        public void CopyFrom(IObjectBase from)
        {
		    CopyFrom((game_crew_grade_info)from);
        }
		
		public void CopyFrom(game_crew_grade_info from)
        {
           // Skipping a self-copy matters because Clear would otherwise empty the map before the
           // merge could read it.
           if (from == this)
               return;
           Clear();
           MergeFrom(from);
        }

		public void MergeFrom(IObjectBase from)
        {
		    MergeFrom((game_crew_grade_info)from);
        }
		
		public void MergeFrom(game_crew_grade_info from)
        {
            if (from == this)
                return;
 			// A merge overwrites shared keys with the source value and leaves keys found only here
 			// untouched.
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
				// Reading adds to what the map already holds, and a duplicate key in the stream
				// ends with its last value. On a failed read, false is returned with the earlier
				// pairs kept.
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
			// Missing keys read as 0, which can't be told from a stored 0 unless the out overload
			// is used.
			int value = 0;
			this.propTable_.TryGetValue(key, out value);
			return value;
		}
		
		public void SetPropTable(short key, int value)
		{
			this.propTable_[key] = value;
		}
		
	} // game_crew_grade_info

	
} // namespace revol.protocol
