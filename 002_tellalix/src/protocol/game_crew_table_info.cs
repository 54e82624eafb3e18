/*
 * Maps Int16 keys to game_crew_info records and moves the map to and from a binary stream. On the
 * wire the map is a count followed by pairs, each a key and then the record's own encoding. Size,
 * Serialize and Deserialize all follow that layout. MergeFrom, which the copy constructor, Clone
 * and CopyFrom rely on, copies references, so copies share their crew records with the source.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{

public class game_crew_table_info : PelteRa.NET.Wave.IObjectBase
{
    public game_crew_table_info()
    {
    }

    public game_crew_table_info(game_crew_table_info from)
    {
        MergeFrom(from);
    }

    /// <summary>
    /// Crew records by Int16 key; each entry costs 2 bytes plus its record's encoded size.
    /// </summary>
    private Dictionary<Int16, game_crew_info> crewTable_ = new Dictionary<Int16, game_crew_info>();

    private static TypeInfo game_crew_table_infoTypeInfo_ = new TypeInfo(15913263, 1, "revol.protocol.game_crew_table_info");
    public static TypeInfo StaticTypeInfo()
    {
        return game_crew_table_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public PelteRa.NET.Wave.IObjectBase NewInstance()
    {
        return new game_crew_table_info();
    }

    public PelteRa.NET.Wave.IObjectBase Clone()
    {
        return new game_crew_table_info(this);
    }
    
    public void Clear()
	{
        crewTable_.Clear();
    
    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Worked example: three crews give 4 + 6 = 10 bytes, plus Internal.Size of each of the three
    /// records.
    /// </summary>
    public int Size()
    {
        int size = 0;
        size += 4;
        size += 2 * crewTable_.Count;
        foreach (KeyValuePair<Int16, game_crew_info> kvp in crewTable_)
        {
            size += Internal.Size(kvp.Value);
        }
        return size;
    }

    public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        CopyFrom((game_crew_table_info)from);
    }

    /// <summary>
    /// The self-check prevents Clear from emptying the source before MergeFrom reads from it.
    /// </summary>
    public void CopyFrom(game_crew_table_info from)
    {
        if (ReferenceEquals(from, this))
        {
            return;
        }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        MergeFrom((game_crew_table_info)from);
    }

    /// <summary>
    /// The crew objects are shared rather than copied, so editing one through either table shows in
    /// both.
    /// </summary>
    public void MergeFrom(game_crew_table_info from)
    {
        if (ReferenceEquals(from, this))
        {
            return;
        }
        
        foreach (KeyValuePair<Int16, game_crew_info> kvp in from.GetCrewTable())
        {
            SetCrewTable(kvp.Key, kvp.Value);
        }
    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);
        uint crewTable_cnt = (uint)crewTable_.Count;
        // A false return leaves a partial table in the stream.
        if (!Internal.Serialize(writer, crewTable_cnt))
		{
			return false;
		}
        foreach (KeyValuePair<Int16, game_crew_info> kvp in crewTable_)
        {
            if (!Internal.Serialize(writer, kvp.Key))
			{
				return false;
			}
			if (!Internal.Serialize(writer, kvp.Value))
			{
				return false;
			}
        }
        
        return true;
    }
    
    /// <summary>
    /// The table is not cleared first, so the stream's crews merge into the ones already held.
    /// </summary>
    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);
        uint crewTable_cnt = 0;
        if (!Internal.Deserialize(reader, out crewTable_cnt))
		{
			return false;
		}
		for (uint i = 0; i < crewTable_cnt; ++i)
		{
			Int16 key;
			if (!Internal.Deserialize(reader, out key))
			{
				return false;
			}
			// Each entry gets its own new record, so records read from the stream are never shared
			// with each other.
			var value = new game_crew_info();
			if (!Internal.Deserialize(reader, value))
			{
				return false;
			}
			// A key that appears twice in the stream keeps the later record.
			SetCrewTable(key, value);
		}
        
        return true;
    }
    

    /// <summary>
    /// Returns the live dictionary, so edits made by a caller change this table.
    /// </summary>
    public Dictionary<Int16, game_crew_info> GetCrewTable()
    {
        return crewTable_;
    }

    /// <summary>
    /// Sets value to null and returns false when the key is absent.
    /// </summary>
    public bool GetCrewTable(Int16 key, out game_crew_info value)
    {
        return crewTable_.TryGetValue(key, out value);
    }

    public void SetCrewTable(Int16 key, game_crew_info value)
    {
        // Keeps the caller's reference and overwrites any record already stored under that key.
        crewTable_[key] = value;
    }
}

}
