/*
 * Holds one level's crew stats as Int16-keyed integer properties and moves them to and from a
 * binary stream. On the wire the record is a 4-byte count followed by 2-byte keys, each paired
 * with a 4-byte value. Size predicts that layout, and Serialize and Deserialize must keep the same
 * order. MergeFrom copies each pair over any existing key, and the copy constructor, Clone and
 * CopyFrom are built on it. An eProp value has to be cast to Int16 before it can be passed to
 * GetPropTable or SetPropTable.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{

public class game_crew_level_stat_info : PelteRa.NET.Wave.IObjectBase
{
    /// <summary>
    /// Engineer rates, in 1/10000 (tuning cost down, tuning exp up, card sale price up), among the
    /// engineer's stat keys 700-704 that the crew screens show.
    /// </summary>
    public enum eProp { TUNING_COIN_COST = 700, TUNING_CAR_EXP = 701, SALE_COIN = 704 }

    public game_crew_level_stat_info()
    {
    }

    public game_crew_level_stat_info(game_crew_level_stat_info from)
    {
        MergeFrom(from);
    }

    /// <summary>
    /// Stat values by Int16 key, stored as plain ints with no range checks.
    /// </summary>
    private Dictionary<Int16, int> propTable_ = new Dictionary<Int16, int>();

    private static TypeInfo game_crew_level_stat_infoTypeInfo_ = new TypeInfo(21222799, 1, "revol.protocol.game_crew_level_stat_info");
    public static TypeInfo StaticTypeInfo()
    {
        return game_crew_level_stat_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public PelteRa.NET.Wave.IObjectBase NewInstance()
    {
        return new game_crew_level_stat_info();
    }

    public PelteRa.NET.Wave.IObjectBase Clone()
    {
        return new game_crew_level_stat_info(this);
    }
    
    public void Clear()
	{
        propTable_.Clear();
    
    
    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Worked example: the three eProp keys 700, 701 and 704 give 4 + 3*2 + 3*4 = 22 bytes.
    /// </summary>
    public int Size()
    {
        int size = 0;
        size += 4;
        size += 2 * propTable_.Count;
        size += 4 * propTable_.Count;
        return size;
    }

    public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        CopyFrom((game_crew_level_stat_info)from);
    }

    /// <summary>
    /// The self-check keeps Clear from wiping the source before MergeFrom reads it.
    /// </summary>
    public void CopyFrom(game_crew_level_stat_info from)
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
        MergeFrom((game_crew_level_stat_info)from);
    }

    /// <summary>
    /// Keys held only by this object are kept, and keys shared with the source take the source's
    /// value.
    /// </summary>
    public void MergeFrom(game_crew_level_stat_info from)
    {
        if (ReferenceEquals(from, this))
        {
            return;
        }
        
        foreach (KeyValuePair<Int16, int> kvp in from.GetPropTable())
        {
            SetPropTable(kvp.Key, kvp.Value);
        }
    }

    public bool Serialize(Stream stream)
    {
        // The writer is not disposed, so the caller's stream stays open.
        BinaryWriter writer = new BinaryWriter(stream);
        uint propTable_cnt = (uint)propTable_.Count;
        // A false return at any step leaves a partial record in the stream.
        if (!Internal.Serialize(writer, propTable_cnt))
		{
			return false;
		}
        foreach (KeyValuePair<Int16, int> kvp in propTable_)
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
    /// Reads into the current table without clearing it first, so old keys that are missing from
    /// the stream remain.
    /// </summary>
    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);
        uint propTable_cnt = 0;
        if (!Internal.Deserialize(reader, out propTable_cnt))
		{
			return false;
		}
		for (uint i = 0; i < propTable_cnt; ++i)
		{
			Int16 key;
			if (!Internal.Deserialize(reader, out key))
			{
				return false;
			}
			Int32 value;
			if (!Internal.Deserialize(reader, out value))
			{
				return false;
			}
			// If the stream repeats a key, the later value replaces the earlier one.
			SetPropTable(key, value);
		}
        
        return true;
    }
    

    /// <summary>
    /// Returns the live dictionary, so a caller's edits change this object.
    /// </summary>
    public Dictionary<Int16, int> GetPropTable()
    {
        return propTable_;
    }

    public bool GetPropTable(Int16 key, out int value)
    {
        return propTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// A missing stat returns 0, the same as a stored 0; the out overload reports whether the key
    /// exists.
    /// </summary>
    public int GetPropTable(Int16 key)
    {
        int value = 0;
        propTable_.TryGetValue(key, out value);
        return value;
    }

    public void SetPropTable(Int16 key, int value)
    {
        propTable_[key] = value;
    }
}

}
