/*
 * Maps Int16 keys to game_clan_mission_race_info objects and moves the map to and from a binary
 * stream. On the wire the map is a count followed by key–object pairs. Serialize and Deserialize
 * must keep that order, and Size predicts the length from the same layout. MergeFrom copies the
 * entry references from the source. As a result, the copy constructor, Clone and CopyFrom produce
 * tables whose entries are the very same objects as the source's.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{

public class game_clan_mission_race_table_info : PelteRa.NET.Wave.IObjectBase
{
    public game_clan_mission_race_table_info()
    {
    }

    public game_clan_mission_race_table_info(game_clan_mission_race_table_info from)
    {
        MergeFrom(from);
    }

    /// <summary>
    /// Each entry is written as a 2-byte key followed by the nested object's own encoding.
    /// </summary>
    private Dictionary<Int16, game_clan_mission_race_info> raceTable_ = new Dictionary<Int16, game_clan_mission_race_info>();

    private static TypeInfo game_clan_mission_race_table_infoTypeInfo_ = new TypeInfo(142224927, 1, "revol.protocol.game_clan_mission_race_table_info");
    public static TypeInfo StaticTypeInfo()
    {
        return game_clan_mission_race_table_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public PelteRa.NET.Wave.IObjectBase NewInstance()
    {
        return new game_clan_mission_race_table_info();
    }

    public PelteRa.NET.Wave.IObjectBase Clone()
    {
        return new game_clan_mission_race_table_info(this);
    }
    
    /// <summary>
    /// Only drops the dictionary's slots; the race info objects themselves are left untouched.
    /// </summary>
    public void Clear()
	{
        raceTable_.Clear();
    
    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Worked example: two entries give 4 for the count plus 2*2 for the keys, plus what
    /// Internal.Size reports for each of the two objects.
    /// </summary>
    public int Size()
    {
        int size = 0;
        size += 4;
        size += 2 * raceTable_.Count;
        foreach (KeyValuePair<Int16, game_clan_mission_race_info> kvp in raceTable_)
        {
            size += Internal.Size(kvp.Value);
        }
        return size;
    }

    public void CopyFrom(PelteRa.NET.Wave.IObjectBase from)
    {
        CopyFrom((game_clan_mission_race_table_info)from);
    }

    /// <summary>
    /// Returns early on self-copy, because Clear would otherwise wipe the source before the merge
    /// reads it.
    /// </summary>
    public void CopyFrom(game_clan_mission_race_table_info from)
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
        MergeFrom((game_clan_mission_race_table_info)from);
    }

    /// <summary>
    /// Only the dictionary slots are copied, and the nested objects are shared. A change made to an
    /// entry through either table therefore shows in both.
    /// </summary>
    public void MergeFrom(game_clan_mission_race_table_info from)
    {
        if (ReferenceEquals(from, this))
        {
            return;
        }
        
        foreach (KeyValuePair<Int16, game_clan_mission_race_info> kvp in from.GetRaceTable())
        {
            SetRaceTable(kvp.Key, kvp.Value);
        }
    }

    public bool Serialize(Stream stream)
    {
        // The writer is not disposed, so the caller's stream stays open.
        BinaryWriter writer = new BinaryWriter(stream);
        uint raceTable_cnt = (uint)raceTable_.Count;
        // Any false return leaves the bytes already written in the stream.
        if (!Internal.Serialize(writer, raceTable_cnt))
		{
			return false;
		}
        foreach (KeyValuePair<Int16, game_clan_mission_race_info> kvp in raceTable_)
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
    /// The table is not cleared first, so the stream's entries are merged into whatever this object
    /// already holds.
    /// </summary>
    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);
        uint raceTable_cnt = 0;
        if (!Internal.Deserialize(reader, out raceTable_cnt))
		{
			return false;
		}
		for (uint i = 0; i < raceTable_cnt; ++i)
		{
			Int16 key;
			if (!Internal.Deserialize(reader, out key))
			{
				return false;
			}
			// A fresh object for each entry keeps the entries read from the stream from sharing
			// one instance.
			var value = new game_clan_mission_race_info();
			if (!Internal.Deserialize(reader, value))
			{
				return false;
			}
			// If a key appears twice in the stream, the later entry replaces the earlier one.
			SetRaceTable(key, value);
		}
        
        return true;
    }
    

    /// <summary>
    /// Returns the live dictionary, so changes made by the caller land directly in this table.
    /// </summary>
    public Dictionary<Int16, game_clan_mission_race_info> GetRaceTable()
    {
        return raceTable_;
    }

    /// <summary>
    /// On a miss, value is set to null and the method returns false.
    /// </summary>
    public bool GetRaceTable(Int16 key, out game_clan_mission_race_info value)
    {
        return raceTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// Stores the given reference, replacing any existing entry for that key.
    /// </summary>
    public void SetRaceTable(Int16 key, game_clan_mission_race_info value)
    {
        raceTable_[key] = value;
    }
}

}
