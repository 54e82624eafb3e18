/*
 * Maps short keys to game_crew_const_info objects and implements IObjectBase over that map.
 * Serialize writes a uint count and then each key followed by its nested object through
 * Internal.Serialize. Deserialize reads the same order and builds a fresh game_crew_const_info for
 * every entry. Merging and copying store the source's object references, so a copy and its source
 * share nested objects.
 */
using PelteRa.NET.Wave;
using System.IO;
using System.Collections.Generic;

namespace tellalix.protocol
{
	// 类
	public class game_crew_const_table_info : IObjectBase
	{
		// 成员
		private Dictionary<short, game_crew_const_info> crewConstTable_ = new Dictionary<short, game_crew_const_info>(); 

		// 构造
		public game_crew_const_table_info() {}
		
		public game_crew_const_table_info(game_crew_const_table_info from)
		{
			MergeFrom(from);
		}
		private static TypeInfo game_crew_const_table_infoTypeInfo_ = new TypeInfo(173497183, 1, "revol.protocol.game_crew_const_table_info");
	    public static TypeInfo StaticTypeInfo()
	    {
		    return game_crew_const_table_infoTypeInfo_;
	    }
		
	    public TypeInfo RuntimeTypeInfo()
	    {
		    return StaticTypeInfo();
	    }
		
	    public IObjectBase NewInstance()
	    {
		    return new game_crew_const_table_info();
	    }

		public IObjectBase Clone()
	    {
		    return new game_crew_const_table_info(this);
	    }

	    public void Clear()
	    {
			crewConstTable_.Clear();
		}

	    public bool Initialized() 
	    {
		    return true;
	    }

	    public int Size()
	    {
		    int size = 0;
				// This counts 4 bytes for the count and 2 per short key, then adds whatever
				// Internal.Size reports for each nested value; two entries add 4 + 4 = 8 before
				// the nested sizes.
				size += 4;
				size += 2 * crewConstTable_.Count;
				foreach(var kv in crewConstTable_)
				{
					size += Internal.Size(kv.Value);
				}
			return size;
		}

        public void CopyFrom(IObjectBase from)
        {
		    CopyFrom((game_crew_const_table_info)from);
        }
		
		public void CopyFrom(game_crew_const_table_info from)
        {
           // Without this check, copying onto itself would clear the map first and leave it empty.
           if (from == this)
               return;
           Clear();
           MergeFrom(from);
        }

		public void MergeFrom(IObjectBase from)
        {
		    MergeFrom((game_crew_const_table_info)from);
        }
		
		public void MergeFrom(game_crew_const_table_info from)
        {
            if (from == this)
                return;
 			foreach (var kv in from.GetCrewConstTable ())
			{
				// This stores the same game_crew_const_info reference, not a copy, so a later
				// change to that object shows through both tables.
				SetCrewConstTable (kv.Key, kv.Value);
			}
        }
		
		public bool Serialize(System.IO.Stream stream)
        {
			BinaryWriter writer = new BinaryWriter(stream);
			{
				uint u = (uint)crewConstTable_.Count;
				if (!Internal.Serialize(writer, u)) return false;
				foreach (var kv in crewConstTable_)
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
				// Entries are added to the existing map, and a repeated key keeps the last object
				// read. A failed read returns false with the earlier entries already stored.
				for (uint c = 0; c < count; ++c)
				{
		            short key;
			        if (!Internal.Deserialize(reader, out key)) return false;
		            game_crew_const_info value = new game_crew_const_info();
			        if (!Internal.Deserialize(reader, value)) return false;
					SetCrewConstTable(key, value);					
				}
			}
			return true;
		}

		public Dictionary<short, game_crew_const_info> GetCrewConstTable() 
		{
			return this.crewConstTable_;
		}
		
		public bool GetCrewConstTable(short key, out game_crew_const_info value)
		{
			return this.crewConstTable_.TryGetValue(key, out value);
		}
		
		public void SetCrewConstTable(short key, game_crew_const_info value)
		{
			this.crewConstTable_[key] = value;
		}
		
	} // game_crew_const_table_info

	
} // namespace revol.protocol
