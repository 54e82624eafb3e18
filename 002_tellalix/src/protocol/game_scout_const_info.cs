/*
 * Combines a map from short keys to int values with one nested game_crew_const_table_info and
 * exposes both through IObjectBase. Serialize writes the map as a uint count and key/value pairs,
 * then the nested table, and Deserialize must read in that same order. MergeFrom copies the map
 * entries but replaces the nested table with the source's reference. After a copy or clone, both
 * objects therefore share one game_crew_const_table_info.
 */
using PelteRa.NET.Wave;
using System.IO;
using System.Collections.Generic;
using tellalix;

namespace tellalix.protocol
{
	// 类
	public class game_scout_const_info : IObjectBase
	{
		// 成员
		private Dictionary<short, int> propTable_ = new Dictionary<short, int>(); 
		/// <summary>
		/// This starts as an empty table; SetCrewConstTableInfo and MergeFrom replace the reference
		/// rather than copying entries into it.
		/// </summary>
		private game_crew_const_table_info crewConstTableInfo_ = new game_crew_const_table_info(); 

		// 构造
		public game_scout_const_info() {}
		
		public game_scout_const_info(game_scout_const_info from)
		{
			MergeFrom(from);
		}
		private static TypeInfo game_scout_const_infoTypeInfo_ = new TypeInfo(152728863, 1, "revol.protocol.game_scout_const_info");
	    public static TypeInfo StaticTypeInfo()
	    {
		    return game_scout_const_infoTypeInfo_;
	    }
		
	    public TypeInfo RuntimeTypeInfo()
	    {
		    return StaticTypeInfo();
	    }
		
	    public IObjectBase NewInstance()
	    {
		    return new game_scout_const_info();
	    }

		public IObjectBase Clone()
	    {
		    return new game_scout_const_info(this);
	    }

	    public void Clear()
	    {
			propTable_.Clear();
			crewConstTableInfo_.Clear();
		}

	    public bool Initialized() 
	    {
		    return true;
	    }

	    public int Size()
	    {
		    int size = 0;
				// This counts 4 bytes for the count, 6 per key/value pair and the nested table's
				// Internal.Size; two pairs give 4 + 4 + 8 = 16 before the nested part.
				size += 4;
				size += 2 * propTable_.Count;
				size += 4 * propTable_.Count;
				size += Internal.Size(crewConstTableInfo_);
			return size;
		}

        public void CopyFrom(IObjectBase from)
        {
		    CopyFrom((game_scout_const_info)from);
        }
		
		public void CopyFrom(game_scout_const_info from)
        {
           if (from == this)
               return;
           // Clear empties the nested table currently held before MergeFrom swaps in the source's
           // reference.
           Clear();
           MergeFrom(from);
        }

		public void MergeFrom(IObjectBase from)
        {
		    MergeFrom((game_scout_const_info)from);
        }
		
		public void MergeFrom(game_scout_const_info from)
        {
            if (from == this)
                return;
 			foreach (var kv in from.GetPropTable ())
			{
				SetPropTable (kv.Key, kv.Value);
			}
			// This assigns the source's table reference and discards whatever nested table this
			// object held, rather than merging entries into it.
			SetCrewConstTableInfo (from.GetCrewConstTableInfo());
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
			if (!Internal.Serialize(writer, crewConstTableInfo_)) return false;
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
		            int value;
			        if (!Internal.Deserialize(reader, out value)) return false;
					SetPropTable(key, value);					
				}
			}
	        // This reads into the nested table currently held, so any object sharing that
	        // reference sees the new entries, and entries already present are kept.
	        if (!Internal.Deserialize(reader, crewConstTableInfo_)) return false;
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
			int value = 0;
			// A missing key gives 0, the same as a stored 0.
			this.propTable_.TryGetValue(key, out value);
			return value;
		}
		
		public void SetPropTable(short key, int value)
		{
			this.propTable_[key] = value;
		}
		
		public game_crew_const_table_info GetCrewConstTableInfo()
		{
			return crewConstTableInfo_;
		}
		
		public void SetCrewConstTableInfo(game_crew_const_table_info value)
		{
			crewConstTableInfo_ = value;
		}
		
	} // game_scout_const_info

	
} // namespace revol.protocol
