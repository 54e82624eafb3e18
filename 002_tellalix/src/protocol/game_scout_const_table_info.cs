/*
 * Maps short keys to game_scout_const_info objects through IObjectBase, and each of those entries
 * holds its own game_crew_const_table_info. Serialize writes a uint count, then each key with its
 * nested object. Deserialize reads the same sequence, creating a new game_scout_const_info per
 * entry. Copies and merges store the source's entry references rather than duplicating them.
 */
using PelteRa.NET.Wave;
using System.IO;
using System.Collections.Generic;

namespace tellalix.protocol
{
	// 类
	public class game_scout_const_table_info : IObjectBase
	{
		// 成员
		private Dictionary<short, game_scout_const_info> scoutConstTable_ = new Dictionary<short, game_scout_const_info>(); 

		// 构造
		public game_scout_const_table_info() {}
		
		public game_scout_const_table_info(game_scout_const_table_info from)
		{
			MergeFrom(from);
		}
		private static TypeInfo game_scout_const_table_infoTypeInfo_ = new TypeInfo(197972655, 1, "revol.protocol.game_scout_const_table_info");
	    public static TypeInfo StaticTypeInfo()
	    {
		    return game_scout_const_table_infoTypeInfo_;
	    }
		
	    public TypeInfo RuntimeTypeInfo()
	    {
		    return StaticTypeInfo();
	    }
		
	    public IObjectBase NewInstance()
	    {
		    return new game_scout_const_table_info();
	    }

		public IObjectBase Clone()
	    {
		    return new game_scout_const_table_info(this);
	    }

	    public void Clear()
	    {
			scoutConstTable_.Clear();
		}

	    public bool Initialized() 
	    {
		    return true;
	    }

	    public int Size()
	    {
		    int size = 0;
				// This counts 4 bytes for the count, 2 per key and each entry's Internal.Size; one
				// entry adds 4 + 2 = 6 before its nested size.
				size += 4;
				size += 2 * scoutConstTable_.Count;
				foreach(var kv in scoutConstTable_)
				{
					size += Internal.Size(kv.Value);
				}
			return size;
		}

        public void CopyFrom(IObjectBase from)
        {
		    CopyFrom((game_scout_const_table_info)from);
        }
		
		public void CopyFrom(game_scout_const_table_info from)
        {
           // A self-copy would clear the map before merging and end up empty.
           if (from == this)
               return;
           Clear();
           MergeFrom(from);
        }

		public void MergeFrom(IObjectBase from)
        {
		    MergeFrom((game_scout_const_table_info)from);
        }
		
		public void MergeFrom(game_scout_const_table_info from)
        {
            if (from == this)
                return;
 			foreach (var kv in from.GetScoutConstTable ())
			{
				// This shares the entry object with the source, so a clone's entries are the same
				// game_scout_const_info instances as the original's.
				SetScoutConstTable (kv.Key, kv.Value);
			}
        }
		
		public bool Serialize(System.IO.Stream stream)
        {
			BinaryWriter writer = new BinaryWriter(stream);
			{
				uint u = (uint)scoutConstTable_.Count;
				if (!Internal.Serialize(writer, u)) return false;
				foreach (var kv in scoutConstTable_)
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
				// Entries are added to the existing map, and a repeated key keeps the last entry
				// read. A failed read returns false with the earlier entries already stored.
				for (uint c = 0; c < count; ++c)
				{
		            short key;
			        if (!Internal.Deserialize(reader, out key)) return false;
		            game_scout_const_info value = new game_scout_const_info();
			        if (!Internal.Deserialize(reader, value)) return false;
					SetScoutConstTable(key, value);					
				}
			}
			return true;
		}

		public Dictionary<short, game_scout_const_info> GetScoutConstTable() 
		{
			return this.scoutConstTable_;
		}
		
		public bool GetScoutConstTable(short key, out game_scout_const_info value)
		{
			return this.scoutConstTable_.TryGetValue(key, out value);
		}
		
		public void SetScoutConstTable(short key, game_scout_const_info value)
		{
			this.scoutConstTable_[key] = value;
		}
		
	} // game_scout_const_table_info

	
} // namespace revol.protocol
