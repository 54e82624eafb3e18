/*
 * Holds a crew record and moves it to and from a binary stream. The record has Int16-keyed integer
 * properties plus one nested game_crew_level_stat_table_info. Serialize writes the property count,
 * then the key–value pairs, then the nested table. Deserialize reads them in that same order, and
 * Size predicts the length from the same layout. MergeFrom overwrites matching property keys and
 * takes the source's nested table by reference. The copy constructor, Clone and CopyFrom rely on
 * MergeFrom, so a copy and its source share that nested table.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{

public class game_crew_info : PelteRa.NET.Wave.IObjectBase
{
    public game_crew_info()
    {
    }

    public game_crew_info(game_crew_info from)
    {
        MergeFrom(from);
    }

    /// <summary>
    /// Crew properties by Int16 key; each entry takes 2 bytes for the key and 4 for the value.
    /// </summary>
    private Dictionary<Int16, int> propTable_ = new Dictionary<Int16, int>();
    /// <summary>
    /// Starts empty rather than null, so Clear, Size and Deserialize can use it at once.
    /// </summary>
    private game_crew_level_stat_table_info levelStatTableInfo_ = new game_crew_level_stat_table_info();

    private static TypeInfo game_crew_infoTypeInfo_ = new TypeInfo(38041247, 1, "revol.protocol.game_crew_info");
    public static TypeInfo StaticTypeInfo()
    {
        return game_crew_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public PelteRa.NET.Wave.IObjectBase NewInstance()
    {
        return new game_crew_info();
    }

    public PelteRa.NET.Wave.IObjectBase Clone()
    {
        return new game_crew_info(this);
    }
    
    /// <summary>
    /// Empties the nested table in place, so any instance that shares it through MergeFrom loses
    /// its entries too.
    /// </summary>
    public void Clear()
	{
        propTable_.Clear();
    
        levelStatTableInfo_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Worked example: 3 properties give 4 + 6 + 12 = 22 bytes, plus whatever Internal.Size reports
    /// for the nested table.
    /// </summary>
    public int Size()
    {
        int size = 0;
        size += 4;
        size += 2 * propTable_.Count;
        size += 4 * propTable_.Count;
        size += Internal.Size(levelStatTableInfo_);
        return size;
    }

    public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        CopyFrom((game_crew_info)from);
    }

    /// <summary>
    /// The self-check stops Clear from emptying the very object that MergeFrom is about to read.
    /// </summary>
    public void CopyFrom(game_crew_info from)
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
        MergeFrom((game_crew_info)from);
    }

    /// <summary>
    /// A key that exists in both objects takes the source's value, while a key found only here is
    /// kept.
    /// </summary>
    public void MergeFrom(game_crew_info from)
    {
        if (ReferenceEquals(from, this))
        {
            return;
        }
        
        foreach (KeyValuePair<Int16, int> kvp in from.GetPropTable())
        {
            SetPropTable(kvp.Key, kvp.Value);
        }
        
        // Takes the source's nested table itself, not a copy of it.
        SetLevelStatTableInfo(from.GetLevelStatTableInfo());
    }

    public bool Serialize(Stream stream)
    {
        // Left undisposed, which keeps the caller's stream open for whatever comes next.
        BinaryWriter writer = new BinaryWriter(stream);
        uint propTable_cnt = (uint)propTable_.Count;
        // A false return at any step leaves a partly written record in the stream.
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
        
        if (!Internal.Serialize(writer, levelStatTableInfo_))
        {
            return false;
        }
        
        return true;
    }
    
    /// <summary>
    /// Nothing is cleared first, so the stream's properties merge into any that are already held.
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
			// A key that repeats in the stream keeps only its last value.
			SetPropTable(key, value);
		}
        
        // Fills the existing nested table in place rather than a new one.
        if (!Internal.Deserialize(reader, levelStatTableInfo_))
        {
            return false;
        }
        
        return true;
    }
    

    /// <summary>
    /// Returns the live dictionary, so edits made by the caller change this record.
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
    /// A missing key yields 0, which cannot be told apart from a stored 0 without the out overload.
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

    public game_crew_level_stat_table_info GetLevelStatTableInfo()
    {
        return levelStatTableInfo_;
    }
    
    /// <summary>
    /// Keeps the given reference, so the caller and this record share the same table.
    /// </summary>
    public void SetLevelStatTableInfo(game_crew_level_stat_table_info value)
    {
            levelStatTableInfo_ = value;
    }
}

}
