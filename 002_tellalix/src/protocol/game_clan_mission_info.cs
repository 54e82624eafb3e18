/*
 * Holds a mission record and moves it to and from a binary stream. The record has Int16-keyed
 * integer properties, Int16-keyed text entries and one nested game_clan_mission_race_info.
 * Serialize writes the property count and pairs, then the text count and pairs, then the nested
 * object. Deserialize reads them back in that same order, so the two methods must change together,
 * and Size predicts the written length from the same layout. MergeFrom overwrites matching keys
 * and takes the source's nested object by reference. The copy constructor, Clone and CopyFrom all
 * build on MergeFrom, so a copy shares that nested object with its source.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{

public class game_clan_mission_info : PelteRa.NET.Wave.IObjectBase
{
    public game_clan_mission_info()
    {
    }

    public game_clan_mission_info(game_clan_mission_info from)
    {
        MergeFrom(from);
    }

    /// <summary>
    /// Integer properties by Int16 key; on the wire each entry takes a 2-byte key and a 4-byte
    /// value.
    /// </summary>
    private Dictionary<Int16, int> propTable_ = new Dictionary<Int16, int>();
    /// <summary>
    /// Text entries by Int16 key; on the wire each entry is a 2-byte key followed by a Unicode
    /// string.
    /// </summary>
    private Dictionary<Int16, string> textTable_ = new Dictionary<Int16, string>();
    /// <summary>
    /// Starts as an empty instance, so GetRaceInfo returns null only after SetRaceInfo has been
    /// given null.
    /// </summary>
    private game_clan_mission_race_info raceInfo_ = new game_clan_mission_race_info();

    /// <summary>
    /// One TypeInfo is shared by every instance, and RuntimeTypeInfo returns this same object.
    /// </summary>
    private static TypeInfo game_clan_mission_infoTypeInfo_ = new TypeInfo(26720255, 1, "revol.protocol.game_clan_mission_info");
    public static TypeInfo StaticTypeInfo()
    {
        return game_clan_mission_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public PelteRa.NET.Wave.IObjectBase NewInstance()
    {
        return new game_clan_mission_info();
    }

    public PelteRa.NET.Wave.IObjectBase Clone()
    {
        return new game_clan_mission_info(this);
    }
    
    /// <summary>
    /// The nested race info is emptied in place rather than replaced, so any other object holding
    /// the same reference sees it emptied too.
    /// </summary>
    public void Clear()
	{
        propTable_.Clear();
    
        textTable_.Clear();
    
        raceInfo_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Worked example: 2 properties and 1 text entry give 4 + 2*2 + 4*2 = 16 for the property table
    /// and 4 + 2 = 6 for the text table. Add the size of the string and the nested object's size.
    /// </summary>
    public int Size()
    {
        int size = 0;
        size += 4;
        size += 2 * propTable_.Count;
        size += 4 * propTable_.Count;
        size += 4;
        size += 2 * textTable_.Count;
        foreach (KeyValuePair<Int16, string> kvp in textTable_)
        {
            size += Internal.SizeUnicodeString(kvp.Value);
        }
        size += Internal.Size(raceInfo_);
        return size;
    }

    public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        CopyFrom((game_clan_mission_info)from);
    }

    /// <summary>
    /// The self-check matters here, because Clear would otherwise empty the source before MergeFrom
    /// reads from it.
    /// </summary>
    public void CopyFrom(game_clan_mission_info from)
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
        MergeFrom((game_clan_mission_info)from);
    }

    /// <summary>
    /// Keys found in both objects take the source's value and keys found only here are kept, so the
    /// result is a union rather than a replacement.
    /// </summary>
    public void MergeFrom(game_clan_mission_info from)
    {
        if (ReferenceEquals(from, this))
        {
            return;
        }
        
        foreach (KeyValuePair<Int16, int> kvp in from.GetPropTable())
        {
            SetPropTable(kvp.Key, kvp.Value);
        }
        
        foreach (KeyValuePair<Int16, string> kvp in from.GetTextTable())
        {
            SetTextTable(kvp.Key, kvp.Value);
        }
        
        // Adopts the source's nested object itself, not a copy of it.
        SetRaceInfo(from.GetRaceInfo());
    }

    public bool Serialize(Stream stream)
    {
        // The writer is never disposed, which leaves the caller's stream open.
        BinaryWriter writer = new BinaryWriter(stream);
        uint propTable_cnt = (uint)propTable_.Count;
        // On any false return, the bytes already written stay in the stream, so a failed call can
        // leave a partial record behind.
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
        
        uint textTable_cnt = (uint)textTable_.Count;
        if (!Internal.Serialize(writer, textTable_cnt))
		{
			return false;
		}
        foreach (KeyValuePair<Int16, string> kvp in textTable_)
        {
            if (!Internal.Serialize(writer, kvp.Key))
			{
				return false;
			}
			if (!Internal.SerializeUnicodeString(writer, kvp.Value))
			{
				return false;
			}
        }
        
        if (!Internal.Serialize(writer, raceInfo_))
        {
            return false;
        }
        
        return true;
    }
    
    /// <summary>
    /// Existing entries are not cleared first, so reading into a non-empty object merges the
    /// stream's contents with what it already held. Call Clear first to get an exact image of the
    /// stream.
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
			// A key that repeats in the stream overwrites its earlier value, so the last
			// occurrence wins.
			SetPropTable(key, value);
		}
        
        uint textTable_cnt = 0;
        if (!Internal.Deserialize(reader, out textTable_cnt))
		{
			return false;
		}
		for (uint i = 0; i < textTable_cnt; ++i)
		{
			Int16 key;
			if (!Internal.Deserialize(reader, out key))
			{
				return false;
			}
			String value;
			if (!Internal.DeserializeUnicodeString(reader, out value))
			{
				return false;
			}
			SetTextTable(key, value);
		}
        
        // Reads into the current nested object in place, so any instance that shares it through
        // MergeFrom also sees the new data.
        if (!Internal.Deserialize(reader, raceInfo_))
        {
            return false;
        }
        
        return true;
    }
    

    /// <summary>
    /// Returns the live dictionary, not a copy, so a caller that changes it changes this object.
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
    /// Returns 0 for a missing key, which looks the same as a stored 0. Use the out overload to
    /// tell the two apart.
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

    public Dictionary<Int16, string> GetTextTable()
    {
        return textTable_;
    }

    public bool GetTextTable(Int16 key, out string value)
    {
        return textTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// TryGetValue sets value to null on a miss, so this reset is what makes a missing key return
    /// an empty string.
    /// </summary>
    public string GetTextTable(Int16 key)
    {
        String value = String.Empty;
        if (!textTable_.TryGetValue(key, out value))
        {
            value = String.Empty;
        }
        return value;
    }

    public void SetTextTable(Int16 key, string value)
    {
        textTable_[key] = value;
    }

    public game_clan_mission_race_info GetRaceInfo()
    {
        return raceInfo_;
    }
    
    /// <summary>
    /// Stores the reference exactly as given, without copying it.
    /// </summary>
    public void SetRaceInfo(game_clan_mission_race_info value)
    {
            raceInfo_ = value;
    }
}

}
