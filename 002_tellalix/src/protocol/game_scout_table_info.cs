/*
 * Maps short keys to game_scout_info objects through IObjectBase. Serialize writes a uint count
 * and then each key followed by its nested game_scout_info. Deserialize reads the same sequence,
 * creating a new game_scout_info per entry before adding it. MergeFrom, and through it CopyFrom
 * and the copy constructor, stores the source's entry references, so copies share their
 * game_scout_info objects.
 */
using PelteRa.NET.Wave;
using System.IO;
using System.Collections.Generic;

namespace tellalix.protocol
{
	// 类
	public class game_scout_table_info : IObjectBase
	{
		// 成员
		private Dictionary<short, game_scout_info> scoutTable_ = new Dictionary<short, game_scout_info>(); 

		// 构造
		public game_scout_table_info() {}
		
		public game_scout_table_info(game_scout_table_info from)
		{
			MergeFrom(from);
		}
		private static TypeInfo game_scout_table_infoTypeInfo_ = new TypeInfo(21583583, 1, "revol.protocol.game_scout_table_info");
	    public static TypeInfo StaticTypeInfo()
	    {
		    return game_scout_table_infoTypeInfo_;
	    }
		
	    public TypeInfo RuntimeTypeInfo()
	    {
		    return StaticTypeInfo();
	    }
		
	    public IObjectBase NewInstance()
	    {
		    return new game_scout_table_info();
	    }

		public IObjectBase Clone()
	    {
		    return new game_scout_table_info(this);
	    }

	    public void Clear()
	    {
			scoutTable_.Clear();
		}

	    public bool Initialized() 
	    {
		    return true;
	    }

	    public int Size()
	    {
		    int size = 0;
				// This counts 4 bytes for the count, 2 per key and each entry's Internal.Size;
				// four entries make a fixed 4 + 8 = 12 plus the nested sizes.
				size += 4;
				size += 2 * scoutTable_.Count;
				foreach(var kv in scoutTable_)
				{
					size += Internal.Size(kv.Value);
				}
			return size;
		}

        public void CopyFrom(IObjectBase from)
        {
		    CopyFrom((game_scout_table_info)from);
        }
		
		public void CopyFrom(game_scout_table_info from)
        {
           // Without this check, a self-copy would clear the map before merging and end up empty.
           if (from == this)
               return;
           Clear();
           MergeFrom(from);
        }

		public void MergeFrom(IObjectBase from)
        {
		    MergeFrom((game_scout_table_info)from);
        }
		
		public void MergeFrom(game_scout_table_info from)
        {
            if (from == this)
                return;
 			foreach (var kv in from.GetScoutTable ())
			{
				// The source's game_scout_info is stored as is, so changing its map through one
				// table changes it in the other.
				SetScoutTable (kv.Key, kv.Value);
			}
        }
		
		public bool Serialize(System.IO.Stream stream)
        {
			BinaryWriter writer = new BinaryWriter(stream);
			{
				uint u = (uint)scoutTable_.Count;
				if (!Internal.Serialize(writer, u)) return false;
				foreach (var kv in scoutTable_)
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
				// read. A failed read returns false with the earlier entries kept.
				for (uint c = 0; c < count; ++c)
				{
		            short key;
			        if (!Internal.Deserialize(reader, out key)) return false;
		            game_scout_info value = new game_scout_info();
			        if (!Internal.Deserialize(reader, value)) return false;
					SetScoutTable(key, value);					
				}
			}
			return true;
		}

		public Dictionary<short, game_scout_info> GetScoutTable() 
		{
			return this.scoutTable_;
		}
		
		/// <summary>
		/// For a missing key this returns false and sets value to null, as Dictionary.TryGetValue
		/// does for a reference type.
		/// </summary>
		public bool GetScoutTable(short key, out game_scout_info value)
		{
			return this.scoutTable_.TryGetValue(key, out value);
		}
		
		public void SetScoutTable(short key, game_scout_info value)
		{
			this.scoutTable_[key] = value;
		}
		
	} // game_scout_table_info

	
} // namespace revol.protocol
