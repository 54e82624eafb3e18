/*
 * Maps Int16 keys to game_crew_level_stat_info objects and moves the map to and from a binary
 * stream. On the wire the map is a 4-byte count followed by key–object pairs. Serialize and
 * Deserialize keep that order, and Size predicts the length from it. MergeFrom copies entry
 * references rather than the objects themselves. Because the copy constructor, Clone and CopyFrom
 * build on MergeFrom, copies share their stat objects with the source.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{

public class game_crew_level_stat_table_info : PelteRa.NET.Wave.IObjectBase
{
    public game_crew_level_stat_table_info()
    {
    }

    public game_crew_level_stat_table_info(game_crew_level_stat_table_info from)
    {
        MergeFrom(from);
    }

    /// <summary>
    /// Each entry is written as a 2-byte key followed by the stat object's own encoding.
    /// </summary>
    private Dictionary<Int16, game_crew_level_stat_info> levelStatTable_ = new Dictionary<Int16, game_crew_level_stat_info>();

    private static TypeInfo game_crew_level_stat_table_infoTypeInfo_ = new TypeInfo(66417183, 1, "revol.protocol.game_crew_level_stat_table_info");
    public static TypeInfo StaticTypeInfo()
    {
        return game_crew_level_stat_table_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public PelteRa.NET.Wave.IObjectBase NewInstance()
    {
        return new game_crew_level_stat_table_info();
    }

    public PelteRa.NET.Wave.IObjectBase Clone()
    {
        return new game_crew_level_stat_table_info(this);
    }
    
    /// <summary>
    /// Drops the entries from this table but leaves the stat objects themselves unchanged.
    /// </summary>
    public void Clear()
	{
        levelStatTable_.Clear();
    
    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Worked example: two levels give 4 + 2*2 = 8 bytes, plus what Internal.Size reports for each
    /// stat object.
    /// </summary>
    public int Size()
    {
        int size = 0;
        size += 4;
        size += 2 * levelStatTable_.Count;
        foreach (KeyValuePair<Int16, game_crew_level_stat_info> kvp in levelStatTable_)
        {
            size += Internal.Size(kvp.Value);
        }
        return size;
    }

    public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        CopyFrom((game_crew_level_stat_table_info)from);
    }

    /// <summary>
    /// Returns early on self-copy so that Clear does not empty the source before the merge.
    /// </summary>
    public void CopyFrom(game_crew_level_stat_table_info from)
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
        MergeFrom((game_crew_level_stat_table_info)from);
    }

    /// <summary>
    /// Only the references are copied. Editing a stat object through either table therefore changes
    /// it in both.
    /// </summary>
    public void MergeFrom(game_crew_level_stat_table_info from)
    {
        if (ReferenceEquals(from, this))
        {
            return;
        }
        
        foreach (KeyValuePair<Int16, game_crew_level_stat_info> kvp in from.GetLevelStatTable())
        {
            SetLevelStatTable(kvp.Key, kvp.Value);
        }
    }

    public bool Serialize(Stream stream)
    {
        // The writer is not disposed, so the caller's stream stays open.
        BinaryWriter writer = new BinaryWriter(stream);
        uint levelStatTable_cnt = (uint)levelStatTable_.Count;
        // On a false return, whatever was already written remains in the stream.
        if (!Internal.Serialize(writer, levelStatTable_cnt))
		{
			return false;
		}
        foreach (KeyValuePair<Int16, game_crew_level_stat_info> kvp in levelStatTable_)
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
    /// Entries already held are kept; the stream's entries are added to them or replace them.
    /// </summary>
    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);
        uint levelStatTable_cnt = 0;
        if (!Internal.Deserialize(reader, out levelStatTable_cnt))
		{
			return false;
		}
		for (uint i = 0; i < levelStatTable_cnt; ++i)
		{
			Int16 key;
			if (!Internal.Deserialize(reader, out key))
			{
				return false;
			}
			// A new object for each entry means entries read from the stream never share an
			// instance.
			var value = new game_crew_level_stat_info();
			if (!Internal.Deserialize(reader, value))
			{
				return false;
			}
			// A key that repeats in the stream ends up holding the last object read for it.
			SetLevelStatTable(key, value);
		}
        
        return true;
    }
    

    /// <summary>
    /// Returns the live dictionary, so a caller that changes it changes this table.
    /// </summary>
    public Dictionary<Int16, game_crew_level_stat_info> GetLevelStatTable()
    {
        return levelStatTable_;
    }

    /// <summary>
    /// On a miss, value is set to null and the method returns false.
    /// </summary>
    public bool GetLevelStatTable(Int16 key, out game_crew_level_stat_info value)
    {
        return levelStatTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// Stores the given reference, overwriting any existing entry for that key.
    /// </summary>
    public void SetLevelStatTable(Int16 key, game_crew_level_stat_info value)
    {
        levelStatTable_[key] = value;
    }
}

}
