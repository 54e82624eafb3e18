/*
 * Maps short keys to game_crew_level_info objects under the IObjectBase operations. Serialize
 * writes a uint count and then, per entry, the key and the nested object via Internal.Serialize.
 * Deserialize reads them in that order, creating a new game_crew_level_info for every entry before
 * filling it. MergeFrom, and through it CopyFrom and the copy constructor, stores the source's
 * nested object references.
 */
using PelteRa.NET.Wave;
using System.IO;
using System.Collections.Generic;

namespace tellalix.protocol
{
	// 类
	public class game_crew_level_table_info : IObjectBase
	{
		// 成员
		private Dictionary<short, game_crew_level_info> levelTable_ = new Dictionary<short, game_crew_level_info>(); 

		// 构造
		public game_crew_level_table_info() {}
		
		public game_crew_level_table_info(game_crew_level_table_info from)
		{
			MergeFrom(from);
		}
		private static TypeInfo game_crew_level_table_infoTypeInfo_ = new TypeInfo(148307439, 1, "revol.protocol.game_crew_level_table_info");
	    public static TypeInfo StaticTypeInfo()
	    {
		    return game_crew_level_table_infoTypeInfo_;
	    }
		
	    public TypeInfo RuntimeTypeInfo()
	    {
		    return StaticTypeInfo();
	    }
		
	    public IObjectBase NewInstance()
	    {
		    return new game_crew_level_table_info();
	    }

		public IObjectBase Clone()
	    {
		    return new game_crew_level_table_info(this);
	    }

	    public void Clear()
	    {
			levelTable_.Clear();
		}

	    public bool Initialized() 
	    {
		    return true;
	    }

	    public int Size()
	    {
		    int size = 0;
				// This adds 4 bytes for the count plus 2 per key, then each nested value's
				// Internal.Size; with three entries the fixed part is 4 + 6 = 10.
				size += 4;
				size += 2 * levelTable_.Count;
				foreach(var kv in levelTable_)
				{
					size += Internal.Size(kv.Value);
				}
			return size;
		}

        public void CopyFrom(IObjectBase from)
        {
		    CopyFrom((game_crew_level_table_info)from);
        }
		
		public void CopyFrom(game_crew_level_table_info from)
        {
           // Copying onto itself would otherwise clear the map and leave nothing to merge.
           if (from == this)
               return;
           Clear();
           MergeFrom(from);
        }

		public void MergeFrom(IObjectBase from)
        {
		    MergeFrom((game_crew_level_table_info)from);
        }
		
		public void MergeFrom(game_crew_level_table_info from)
        {
            if (from == this)
                return;
 			foreach (var kv in from.GetLevelTable ())
			{
				// The source object itself is stored, so editing a level entry in a clone also
				// changes the original.
				SetLevelTable (kv.Key, kv.Value);
			}
        }
		
		public bool Serialize(System.IO.Stream stream)
        {
			BinaryWriter writer = new BinaryWriter(stream);
			{
				uint u = (uint)levelTable_.Count;
				if (!Internal.Serialize(writer, u)) return false;
				foreach (var kv in levelTable_)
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
				for (uint c = 0; c < count; ++c)
				{
		            short key;
			        if (!Internal.Deserialize(reader, out key)) return false;
		            game_crew_level_info value = new game_crew_level_info();
			        // A failed read returns false with the earlier entries already in the map, and
			        // the object built for this entry is dropped. A repeated key keeps the last
			        // entry read.
			        if (!Internal.Deserialize(reader, value)) return false;
					SetLevelTable(key, value);					
				}
			}
			return true;
		}

		public Dictionary<short, game_crew_level_info> GetLevelTable() 
		{
			return this.levelTable_;
		}
		
		public bool GetLevelTable(short key, out game_crew_level_info value)
		{
			return this.levelTable_.TryGetValue(key, out value);
		}
		
		public void SetLevelTable(short key, game_crew_level_info value)
		{
			this.levelTable_[key] = value;
		}
		
	} // game_crew_level_table_info

	
} // namespace revol.protocol
