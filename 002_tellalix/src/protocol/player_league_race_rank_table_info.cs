/*
 * Six map-based records, each keyed by Int16, that copy themselves, report a byte size and read
 * and write themselves on a binary stream through the IObjectBase contract and the Internal
 * helpers. Some records nest. An outer table maps keys to inner objects that use the same
 * count-then-pairs layout, so Serialize recurses through Internal.Serialize into each inner
 * object, and Deserialize builds a fresh inner object for each entry it reads. The leaf records
 * hold Int16-to-Int32 maps, and one of them also holds an Int16-to-string map that is written
 * after the numeric one. Every table goes on the stream as a uint entry count followed by a key
 * and a value for each entry, so a reader must take fields in exactly the order the writer
 * produced them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{

//auto_gen_table_info5mplayer_league_race_rank_table_info 
public class player_league_race_rank_table_info : IObjectBase
{
	/// <summary>
	/// Holds a single map from Int16 keys to player_league_race_rank_info values. That map is the
	/// whole state, so Clear, Size, the copy methods and both stream methods each work only on
	/// leagueRaceRankTable_.
	/// </summary>
	public player_league_race_rank_table_info()
	{
	}

    public player_league_race_rank_table_info(player_league_race_rank_table_info from)
    {
        // Fills the new, empty map through MergeFrom, so the copy gets every key of the source.
        // Values are passed to the setter as they are, with no Clone call on them.
        MergeFrom(from);
    }

    #region class type operate
    /// <summary>
    /// One TypeInfo per class, built once and shared by all instances. StaticTypeInfo and
    /// RuntimeTypeInfo both hand back this same object.
    /// </summary>
    private static TypeInfo player_league_race_rank_table_infoTypeInfo_ = 
        new TypeInfo(3975023u, 1, "tellalix.protocol.player_league_race_rank_table_info");
    
    public static TypeInfo StaticTypeInfo()
    {
        return player_league_race_rank_table_infoTypeInfo_;
        }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        // Yields an empty object of the same class, unlike Clone, which also brings over the
        // entries.
        return new player_league_race_rank_table_info();
    }

    public IObjectBase Clone()
    {
        // Clone is only as deep as MergeFrom: the map is new, but its entries are handed over
        // without being cloned.
        return new player_league_race_rank_table_info(this);
    }

    public void Clear()
    {
	// Removes entries only. The static TypeInfo and the map object itself stay the same.
	leagueRaceRankTable_.Clear();
    }

    public bool Initialized()
    {
        // No field is required, so the check passes for any state, including an empty map.
        return true;
    }

    public Int32 Size()
    {
        // Sums a uint for the entry count, an Int16 for each key and whatever Internal.Size
        // reports for each value. For example, two entries give 4 + 2*2 = 8 plus the two value
        // sizes, and an empty map gives 4.
        Int32 dataSize = 0;
        dataSize += sizeof(uint);
            dataSize += sizeof(Int16) * leagueRaceRankTable_.Count;
            foreach (var _Itr1 in leagueRaceRankTable_)
            {
            dataSize += Internal.Size(_Itr1.Value);
        }
        
        return dataSize;
    }

    public void CopyFrom(IObjectBase from)
    {
        // The cast throws InvalidCastException when from is another IObjectBase type. A null
        // passes the cast and reaches the typed overload.
        CopyFrom((player_league_race_rank_table_info)from);
    }

    public void CopyFrom(player_league_race_rank_table_info from)
    {
        // This guard is essential here. Without it, Clear would empty the source as well as the
        // target, and the merge would then copy nothing. A null from passes the check, clears this
        // map, and then throws NullReferenceException inside MergeFrom.
        if (from == this)
            return;

        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((player_league_race_rank_table_info)from);
    }

    public void MergeFrom(player_league_race_rank_table_info from)
    {
        // Merging an object into itself would change nothing, so the method returns at once.
        if (from == this)
            return;

            // Keys in both objects take from's value, keys only in from are added, and keys only
            // in this are kept. For example, this {1:a, 2:b} merged with from {2:c, 3:d} gives
            // {1:a, 2:c, 3:d}.
            foreach (var _Itr2 in from.GetLeagueRaceRankTable())
            {
        SetLeagueRaceRankTable(_Itr2.Key, _Itr2.Value);
            }

    }

    public bool Serialize(Stream stream)
    {
        // The writer wraps the caller's stream and is neither flushed, closed nor disposed here,
        // so the stream stays usable for whatever the caller writes next.
        BinaryWriter _binaryWriter = new BinaryWriter(stream);
        // The count goes first so that Deserialize knows how many pairs follow. Entries then
        // appear in the Dictionary's enumeration order, which is not sorted by key.
        uint leagueRaceRankTableSize = (uint)leagueRaceRankTable_.Count;
        if ( !Internal.Serialize(_binaryWriter, leagueRaceRankTableSize)) {
            return false;
        }
        foreach (KeyValuePair<Int16, player_league_race_rank_info> _Itr3 in leagueRaceRankTable_)
        {
                if (!Internal.Serialize(_binaryWriter, _Itr3.Key))
                {
                    return false;
                }
                // Each nested value goes through the IObjectBase overload. The first failing call
                // returns false, and the bytes already written stay in the stream.
                if (!Internal.Serialize(_binaryWriter, (IObjectBase)_Itr3.Value))
                {
                    return false;
                }
        }

	return true;
    }

    public bool Deserialize(Stream stream)
    {
        // Reads into the current map rather than replacing it, so callers wanting an exact image
        // of the stream should call Clear first. If a key repeats in the stream, its last value
        // wins. If a read fails midway, the pairs read before it stay in the map.
        BinaryReader _binaryReader = new BinaryReader(stream);
        uint leagueRaceRankTableSize;
        if ( !Internal.Deserialize(_binaryReader, out leagueRaceRankTableSize)) {
            return false;
        }   
        // The loop bound comes straight from the stream, so a large count is limited only by how
        // soon a read fails. A short stream ends the loop through a false return.
        for (uint i = 0; i < leagueRaceRankTableSize; ++i)
        {
            Int16 key;
            if (!Internal.Deserialize(_binaryReader, out key))
            {
                return false;
            }
            // A new value object is built for each entry, so after reading, no two keys hold the
            // same instance.
            player_league_race_rank_info value = new player_league_race_rank_info();
            if (!Internal.Deserialize(_binaryReader, (IObjectBase)value))
            {
                return false;
            }
            // Stored only after the value has been read in full. A value that fails to read is
            // dropped, not inserted.
            SetLeagueRaceRankTable(key, value);
        }

	return true;
    }
    #endregion

    #region accessor

	public Dictionary<Int16, player_league_race_rank_info> GetLeagueRaceRankTable()
	{
	    // Returns the live map, not a copy: edits made through it change this object directly, and
	    // MergeFrom reads its source through this getter.
	    return leagueRaceRankTable_;
	}

	public bool GetLeagueRaceRankTable(Int16 key, out player_league_race_rank_info value)
	{
        // Returns false when the key is absent and leaves value at its type's default.
        return leagueRaceRankTable_.TryGetValue(key, out value);
	}

    public void SetLeagueRaceRankTable(Int16 key, player_league_race_rank_info value)
    {
        // Index assignment inserts a new key or overwrites an existing one, so a repeated key
        // never throws. Deserialize and MergeFrom both depend on this.
        leagueRaceRankTable_[key] = value;
    }


    #endregion

    #region members
	/// <summary>
	/// Created with the object and never reassigned, so every method can use it without a null
	/// check.
	/// </summary>
	private Dictionary<Int16, player_league_race_rank_info> leagueRaceRankTable_ = new Dictionary<Int16, player_league_race_rank_info>();
    #endregion

    
} //end of >player_league_race_rank_table_info< 

//auto_gen_table_info5mplayer_league_all_race_rank_table_info 
public class player_league_all_race_rank_table_info : IObjectBase
{
	/// <summary>
	/// Outer level of a two-level table: each Int16 key maps to a whole
	/// player_league_race_rank_table_info, so its bytes nest one count-then-pairs block inside
	/// another.
	/// </summary>
	public player_league_all_race_rank_table_info()
	{
	}

    public player_league_all_race_rank_table_info(player_league_all_race_rank_table_info from)
    {
        // MergeFrom stores the source's inner tables as references, so the new object and the
        // source share every player_league_race_rank_table_info. A change to an inner table made
        // through one is seen through the other.
        MergeFrom(from);
    }

    #region class type operate
    private static TypeInfo player_league_all_race_rank_table_infoTypeInfo_ = 
        new TypeInfo(264915263u, 1, "tellalix.protocol.player_league_all_race_rank_table_info");
    
    public static TypeInfo StaticTypeInfo()
    {
        return player_league_all_race_rank_table_infoTypeInfo_;
        }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new player_league_all_race_rank_table_info();
    }

    public IObjectBase Clone()
    {
        // Only the outer map is new. Every inner table is the same instance in the clone and in
        // the original.
        return new player_league_all_race_rank_table_info(this);
    }

    public void Clear()
    {
	// Drops the outer entries only. The inner tables are not cleared and stay intact for anyone
	// else who holds them.
	allRaceRankTable_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    public Int32 Size()
    {
        // Adds up the outer count, one Int16 for each outer key, and Internal.Size for each inner
        // table. For example, three outer entries give 4 + 3*2 = 10 plus the three inner sizes.
        Int32 dataSize = 0;
        dataSize += sizeof(uint);
            dataSize += sizeof(Int16) * allRaceRankTable_.Count;
            foreach (var _Itr4 in allRaceRankTable_)
            {
            dataSize += Internal.Size(_Itr4.Value);
        }
        
        return dataSize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((player_league_all_race_rank_table_info)from);
    }

    public void CopyFrom(player_league_all_race_rank_table_info from)
    {
        // Clearing before merging makes the outer keys match from exactly, but the inner tables
        // end up shared with from.
        if (from == this)
            return;

        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((player_league_all_race_rank_table_info)from);
    }

    public void MergeFrom(player_league_all_race_rank_table_info from)
    {
        // A self-merge would only reassign each key to its own value, so the method skips it.
        if (from == this)
            return;

            // When both objects have a key, this object takes from's inner table whole. The two
            // inner tables are not merged entry by entry. For example, this {5:T1} merged with
            // from {5:T2} gives {5:T2}, and T1's entries are no longer reachable through this
            // object.
            foreach (var _Itr5 in from.GetAllRaceRankTable())
            {
        SetAllRaceRankTable(_Itr5.Key, _Itr5.Value);
            }

    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter _binaryWriter = new BinaryWriter(stream);
        // The outer count is written before any inner data, so a reader knows how many key and
        // inner-table pairs to expect.
        uint allRaceRankTableSize = (uint)allRaceRankTable_.Count;
        if ( !Internal.Serialize(_binaryWriter, allRaceRankTableSize)) {
            return false;
        }
        foreach (KeyValuePair<Int16, player_league_race_rank_table_info> _Itr6 in allRaceRankTable_)
        {
                if (!Internal.Serialize(_binaryWriter, _Itr6.Key))
                {
                    return false;
                }
                // Each inner table is written through the IObjectBase overload, so its own count
                // and pairs land here, before the next outer key.
                if (!Internal.Serialize(_binaryWriter, (IObjectBase)_Itr6.Value))
                {
                    return false;
                }
        }

	return true;
    }

    public bool Deserialize(Stream stream)
    {
        // Adds to existing outer entries instead of replacing them. A failed inner read leaves the
        // outer entries read so far in place and returns false.
        BinaryReader _binaryReader = new BinaryReader(stream);
        uint allRaceRankTableSize;
        if ( !Internal.Deserialize(_binaryReader, out allRaceRankTableSize)) {
            return false;
        }   
        for (uint i = 0; i < allRaceRankTableSize; ++i)
        {
            Int16 key;
            if (!Internal.Deserialize(_binaryReader, out key))
            {
                return false;
            }
            // Each inner table starts empty and is filled by its own Deserialize before it is
            // stored. If that read fails, the table is discarded.
            player_league_race_rank_table_info value = new player_league_race_rank_table_info();
            if (!Internal.Deserialize(_binaryReader, (IObjectBase)value))
            {
                return false;
            }
            SetAllRaceRankTable(key, value);
        }

	return true;
    }
    #endregion

    #region accessor

	public Dictionary<Int16, player_league_race_rank_table_info> GetAllRaceRankTable()
	{
	    // The live outer map. Its values are the live inner tables, so edits at either level
	    // change this object.
	    return allRaceRankTable_;
	}

	public bool GetAllRaceRankTable(Int16 key, out player_league_race_rank_table_info value)
	{
        return allRaceRankTable_.TryGetValue(key, out value);
	}

    public void SetAllRaceRankTable(Int16 key, player_league_race_rank_table_info value)
    {
        // Stores the given inner table as it is. Later changes made to that table through the
        // caller's reference show up here.
        allRaceRankTable_[key] = value;
    }


    #endregion

    #region members
	/// <summary>
	/// The outer map itself. Its values may be shared with other objects after copying or merging.
	/// </summary>
	private Dictionary<Int16, player_league_race_rank_table_info> allRaceRankTable_ = new Dictionary<Int16, player_league_race_rank_table_info>();
    #endregion

    
} //end of >player_league_all_race_rank_table_info< 

//auto_gen_table_info5mplayer_league_race_rank_summary_info 
public class player_league_race_rank_summary_info : IObjectBase
{
	/// <summary>
	/// A flat record: one Int16-to-Int32 map with no nested objects, so its byte length depends
	/// only on how many entries it holds.
	/// </summary>
	public player_league_race_rank_summary_info()
	{
	}

    public player_league_race_rank_summary_info(player_league_race_rank_summary_info from)
    {
        MergeFrom(from);
    }

    #region class type operate
    private static TypeInfo player_league_race_rank_summary_infoTypeInfo_ = 
        new TypeInfo(10868175u, 1, "tellalix.protocol.player_league_race_rank_summary_info");
    
    public static TypeInfo StaticTypeInfo()
    {
        return player_league_race_rank_summary_infoTypeInfo_;
        }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new player_league_race_rank_summary_info();
    }

    public IObjectBase Clone()
    {
        // Since keys and values are plain numbers, this clone has no shared parts with the
        // original.
        return new player_league_race_rank_summary_info(this);
    }

    public void Clear()
    {
	propTable_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    public Int32 Size()
    {
        // Each entry costs a fixed 2 + 4 bytes on top of the 4-byte count, so no per-entry loop is
        // needed. For example, three entries give 4 + 6 + 12 = 22.
        Int32 dataSize = 0;
        dataSize += sizeof(uint);
            dataSize += sizeof(Int16) * propTable_.Count;
            dataSize += sizeof(Int32) * propTable_.Count;
        
        return dataSize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((player_league_race_rank_summary_info)from);
    }

    public void CopyFrom(player_league_race_rank_summary_info from)
    {
        if (from == this)
            return;

        Clear();
        // After Clear, MergeFrom inserts every key from the source, so the result holds exactly
        // the same pairs as from.
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((player_league_race_rank_summary_info)from);
    }

    public void MergeFrom(player_league_race_rank_summary_info from)
    {
        if (from == this)
            return;

            // Overwrites shared keys and keeps keys that only this object holds. Both the keys and
            // the values are copied by value.
            foreach (var _Itr7 in from.GetPropTable())
            {
        SetPropTable(_Itr7.Key, _Itr7.Value);
            }

    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter _binaryWriter = new BinaryWriter(stream);
        uint propTableSize = (uint)propTable_.Count;
        if ( !Internal.Serialize(_binaryWriter, propTableSize)) {
            return false;
        }
        // Each pair is written as an Int16 key followed by an Int32 value, using the primitive
        // overloads rather than the IObjectBase one.
        foreach (KeyValuePair<Int16, Int32> _Itr8 in propTable_)
        {
                if (!Internal.Serialize(_binaryWriter, _Itr8.Key))
                {
                    return false;
                }
                if (!Internal.Serialize(_binaryWriter, _Itr8.Value))
                {
                    return false;
                }
        }

	return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader _binaryReader = new BinaryReader(stream);
        uint propTableSize;
        if ( !Internal.Deserialize(_binaryReader, out propTableSize)) {
            return false;
        }   
        for (uint i = 0; i < propTableSize; ++i)
        {
                // The key is read before the value, mirroring the write order. Swapping them would
                // misalign every field that follows.
                Int16 key;
                if (!Internal.Deserialize(_binaryReader, out key)) {
                    return false;
                }
                Int32 value;
                if (!Internal.Deserialize(_binaryReader, out value)) {
                    return false;
                }
            // A duplicate key in the stream overwrites the earlier value without raising an error.
            SetPropTable(key, value);
        }

	return true;
    }
    #endregion

    #region accessor

	public Dictionary<Int16, Int32> GetPropTable()
	{
	    return propTable_;
	}

	public bool GetPropTable(Int16 key, out Int32 value)
	{
        // Use this overload to tell a missing key from one that is stored with the value 0.
        return propTable_.TryGetValue(key, out value);
	}

    public Int32 GetPropTable(Int16 key)
    {
        // A missing key reads as 0, exactly like a key stored with the value 0.
        int value = 0;
        propTable_.TryGetValue(key, out value);
        return value;
    }

    public void SetPropTable(Int16 key, Int32 value)
    {
        propTable_[key] = value;
    }


    #endregion

    #region members
	private Dictionary<Int16, Int32> propTable_ = new Dictionary<Int16, Int32>();
    #endregion

    
} //end of >player_league_race_rank_summary_info< 

//auto_gen_table_info5mplayer_league_race_rank_summary_table_info 
public class player_league_race_rank_summary_table_info : IObjectBase
{
	/// <summary>
	/// Maps Int16 keys to summary records. Like the other outer tables, it shares its values with
	/// whatever it is copied or merged from.
	/// </summary>
	public player_league_race_rank_summary_table_info()
	{
	}

    public player_league_race_rank_summary_table_info(player_league_race_rank_summary_table_info from)
    {
        // The summary records are not cloned, so this copy and its source refer to the same
        // player_league_race_rank_summary_info objects.
        MergeFrom(from);
    }

    #region class type operate
    private static TypeInfo player_league_race_rank_summary_table_infoTypeInfo_ = 
        new TypeInfo(34828895u, 1, "tellalix.protocol.player_league_race_rank_summary_table_info");
    
    public static TypeInfo StaticTypeInfo()
    {
        return player_league_race_rank_summary_table_infoTypeInfo_;
        }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new player_league_race_rank_summary_table_info();
    }

    public IObjectBase Clone()
    {
        return new player_league_race_rank_summary_table_info(this);
    }

    public void Clear()
    {
	leagueRaceRankSummaryTable_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    public Int32 Size()
    {
        // Adds the count, the key widths and Internal.Size for each summary record. For example,
        // two records give 4 + 4 plus their two sizes.
        Int32 dataSize = 0;
        dataSize += sizeof(uint);
            dataSize += sizeof(Int16) * leagueRaceRankSummaryTable_.Count;
            foreach (var _Itr9 in leagueRaceRankSummaryTable_)
            {
            dataSize += Internal.Size(_Itr9.Value);
        }
        
        return dataSize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((player_league_race_rank_summary_table_info)from);
    }

    public void CopyFrom(player_league_race_rank_summary_table_info from)
    {
        if (from == this)
            return;

        Clear();
        // The self check runs first because Clear followed by a merge from this same object would
        // leave the map empty.
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((player_league_race_rank_summary_table_info)from);
    }

    public void MergeFrom(player_league_race_rank_summary_table_info from)
    {
        if (from == this)
            return;

            foreach (var _Itr10 in from.GetLeagueRaceRankSummaryTable())
            {
        // A summary under a key present in both objects is replaced whole, not combined property
        // by property.
        SetLeagueRaceRankSummaryTable(_Itr10.Key, _Itr10.Value);
            }

    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter _binaryWriter = new BinaryWriter(stream);
        uint leagueRaceRankSummaryTableSize = (uint)leagueRaceRankSummaryTable_.Count;
        if ( !Internal.Serialize(_binaryWriter, leagueRaceRankSummaryTableSize)) {
            return false;
        }
        foreach (KeyValuePair<Int16, player_league_race_rank_summary_info> _Itr11 in leagueRaceRankSummaryTable_)
        {
                if (!Internal.Serialize(_binaryWriter, _Itr11.Key))
                {
                    return false;
                }
                // Each summary record writes its own count and its key and value pairs at this
                // point in the stream.
                if (!Internal.Serialize(_binaryWriter, (IObjectBase)_Itr11.Value))
                {
                    return false;
                }
        }

	return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader _binaryReader = new BinaryReader(stream);
        uint leagueRaceRankSummaryTableSize;
        if ( !Internal.Deserialize(_binaryReader, out leagueRaceRankSummaryTableSize)) {
            return false;
        }   
        for (uint i = 0; i < leagueRaceRankSummaryTableSize; ++i)
        {
            Int16 key;
            if (!Internal.Deserialize(_binaryReader, out key))
            {
                return false;
            }
            // A fresh summary record for each key, filled from the stream before it is stored.
            player_league_race_rank_summary_info value = new player_league_race_rank_summary_info();
            if (!Internal.Deserialize(_binaryReader, (IObjectBase)value))
            {
                return false;
            }
            // Reached only after the summary record has been read without error.
            SetLeagueRaceRankSummaryTable(key, value);
        }

	return true;
    }
    #endregion

    #region accessor

	public Dictionary<Int16, player_league_race_rank_summary_info> GetLeagueRaceRankSummaryTable()
	{
	    // The live map of summary records. Adding to it bypasses nothing, because the setter does
	    // the same index assignment.
	    return leagueRaceRankSummaryTable_;
	}

	public bool GetLeagueRaceRankSummaryTable(Int16 key, out player_league_race_rank_summary_info value)
	{
        return leagueRaceRankSummaryTable_.TryGetValue(key, out value);
	}

    public void SetLeagueRaceRankSummaryTable(Int16 key, player_league_race_rank_summary_info value)
    {
        // Stores the reference it is given, so the caller and this table share that summary
        // record.
        leagueRaceRankSummaryTable_[key] = value;
    }


    #endregion

    #region members
	private Dictionary<Int16, player_league_race_rank_summary_info> leagueRaceRankSummaryTable_ = new Dictionary<Int16, player_league_race_rank_summary_info>();
    #endregion

    
} //end of >player_league_race_rank_summary_table_info< 

//auto_gen_table_info5mplayer_league_position_car_info 
public class player_league_position_car_info : IObjectBase
{
	/// <summary>
	/// Holds two maps, a numeric one and a text one. Every stream method handles the numeric map
	/// first and the text map second, and that fixed order is the byte layout.
	/// </summary>
	public player_league_position_car_info()
	{
	}

    public player_league_position_car_info(player_league_position_car_info from)
    {
        MergeFrom(from);
    }

    #region class type operate
    private static TypeInfo player_league_position_car_infoTypeInfo_ = 
        new TypeInfo(137726239u, 1, "tellalix.protocol.player_league_position_car_info");
    
    public static TypeInfo StaticTypeInfo()
    {
        return player_league_position_car_infoTypeInfo_;
        }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new player_league_position_car_info();
    }

    public IObjectBase Clone()
    {
        // Ints and strings are carried over as they are. Strings cannot be altered in place, so
        // the clone is independent of the original.
        return new player_league_position_car_info(this);
    }

    public void Clear()
    {
	propTable_.Clear();
	// Both maps have to be emptied, or CopyFrom would leave stale text entries behind.
	textTable_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    public Int32 Size()
    {
        // Each map brings its own 4-byte count. The numeric map costs 6 bytes per entry and the
        // text map 2 bytes per key plus SizeUnicodeString for each string. For example, 2 numbers
        // and 1 string give 4 + 4 + 8 + 4 + 2 = 22 plus the string's size.
        Int32 dataSize = 0;
        dataSize += sizeof(uint);
            dataSize += sizeof(Int16) * propTable_.Count;
            dataSize += sizeof(Int32) * propTable_.Count;
        dataSize += sizeof(uint);
            dataSize += sizeof(Int16) * textTable_.Count;
            foreach (var _Itr12 in textTable_)
            {
            dataSize += Internal.SizeUnicodeString(_Itr12.Value);
        }
        
        return dataSize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((player_league_position_car_info)from);
    }

    public void CopyFrom(player_league_position_car_info from)
    {
        if (from == this)
            return;

        Clear();
        // Leaves both maps equal to from's maps, as long as from is not null.
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((player_league_position_car_info)from);
    }

    public void MergeFrom(player_league_position_car_info from)
    {
        if (from == this)
            return;

            // The two maps merge independently. The same key may exist in both, because they are
            // separate dictionaries.
            foreach (var _Itr13 in from.GetPropTable())
            {
        SetPropTable(_Itr13.Key, _Itr13.Value);
            }
            foreach (var _Itr14 in from.GetTextTable())
            {
        SetTextTable(_Itr14.Key, _Itr14.Value);
            }

    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter _binaryWriter = new BinaryWriter(stream);
        uint propTableSize = (uint)propTable_.Count;
        if ( !Internal.Serialize(_binaryWriter, propTableSize)) {
            return false;
        }
        foreach (KeyValuePair<Int16, Int32> _Itr15 in propTable_)
        {
                if (!Internal.Serialize(_binaryWriter, _Itr15.Key))
                {
                    return false;
                }
                if (!Internal.Serialize(_binaryWriter, _Itr15.Value))
                {
                    return false;
                }
        }

        // The text block starts right after the last numeric pair, with its own count.
        uint textTableSize = (uint)textTable_.Count;
        if ( !Internal.Serialize(_binaryWriter, textTableSize)) {
            return false;
        }
        foreach (KeyValuePair<Int16, string> _Itr16 in textTable_)
        {
                if (!Internal.Serialize(_binaryWriter, _Itr16.Key))
                {
                    return false;
                }
                // Strings go through the Unicode helper, which pairs with SizeUnicodeString in
                // Size and DeserializeUnicodeString on read.
                if (!Internal.SerializeUnicodeString(_binaryWriter, _Itr16.Value))
                {
                    return false;
                }
        }

	return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader _binaryReader = new BinaryReader(stream);
        uint propTableSize;
        // The numeric count and its pairs must be consumed in full before the text count can be
        // read.
        if ( !Internal.Deserialize(_binaryReader, out propTableSize)) {
            return false;
        }   
        for (uint i = 0; i < propTableSize; ++i)
        {
                Int16 key;
                if (!Internal.Deserialize(_binaryReader, out key)) {
                    return false;
                }
                Int32 value;
                if (!Internal.Deserialize(_binaryReader, out value)) {
                    return false;
                }
            SetPropTable(key, value);
        }
        uint textTableSize;
        // This count is read only after every numeric pair has been taken from the stream.
        if ( !Internal.Deserialize(_binaryReader, out textTableSize)) {
            return false;
        }   
        for (uint i = 0; i < textTableSize; ++i)
        {
                Int16 key;
                if (!Internal.Deserialize(_binaryReader, out key)) {
                    return false;
                }
                string value;
                // A false return here leaves all numeric entries, and any text entries read so
                // far, in place.
                if (!Internal.DeserializeUnicodeString(_binaryReader, out value)) {
                    return false;
                }
            SetTextTable(key, value);
        }

	return true;
    }
    #endregion

    #region accessor

	public Dictionary<Int16, Int32> GetPropTable()
	{
	    return propTable_;
	}

	public bool GetPropTable(Int16 key, out Int32 value)
	{
        return propTable_.TryGetValue(key, out value);
	}

    public Int32 GetPropTable(Int16 key)
    {
        int value = 0;
        // An absent key falls back to 0. This overload cannot tell a missing key from a stored 0.
        propTable_.TryGetValue(key, out value);
        return value;
    }

    public void SetPropTable(Int16 key, Int32 value)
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

    public string GetTextTable(Int16 key)
    {
        string value = string.Empty;
        // A missing key gives string.Empty. A key stored with null returns null, because
        // TryGetValue succeeds for it.
        if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
        return value;
    }

    public void SetTextTable(Int16 key, string value)
    {
        // The dictionary accepts null as a value, so the string getter above can return null.
        textTable_[key] = value;
    }


    #endregion

    #region members
	private Dictionary<Int16, Int32> propTable_ = new Dictionary<Int16, Int32>();
	/// <summary>
	/// Kept apart from propTable_, so numeric and text keys never collide.
	/// </summary>
	private Dictionary<Int16, string> textTable_ = new Dictionary<Int16, string>();
    #endregion

    
} //end of >player_league_position_car_info< 

//auto_gen_table_info5mplayer_league_position_table_info 
public class player_league_position_table_info : IObjectBase
{
	/// <summary>
	/// Maps Int16 keys to car records, each holding a numeric map and a text map. Copying shares
	/// those records rather than duplicating them.
	/// </summary>
	public player_league_position_table_info()
	{
	}

    public player_league_position_table_info(player_league_position_table_info from)
    {
        MergeFrom(from);
    }

    #region class type operate
    private static TypeInfo player_league_position_table_infoTypeInfo_ = 
        new TypeInfo(37430063u, 1, "tellalix.protocol.player_league_position_table_info");
    
    public static TypeInfo StaticTypeInfo()
    {
        return player_league_position_table_infoTypeInfo_;
        }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new player_league_position_table_info();
    }

    public IObjectBase Clone()
    {
        // The outer map is new, but the car records are the same instances in the clone and the
        // original.
        return new player_league_position_table_info(this);
    }

    public void Clear()
    {
	positionTable_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    public Int32 Size()
    {
        Int32 dataSize = 0;
        dataSize += sizeof(uint);
            dataSize += sizeof(Int16) * positionTable_.Count;
            foreach (var _Itr17 in positionTable_)
            {
            // Adds the count, 2 bytes for each key and each car record's reported size. For
            // example, one car gives 4 + 2 + its size.
            dataSize += Internal.Size(_Itr17.Value);
        }
        
        return dataSize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((player_league_position_table_info)from);
    }

    public void CopyFrom(player_league_position_table_info from)
    {
        if (from == this)
            return;

        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((player_league_position_table_info)from);
    }

    public void MergeFrom(player_league_position_table_info from)
    {
        if (from == this)
            return;

            foreach (var _Itr18 in from.GetPositionTable())
            {
        // A car record under a key present in both objects is swapped whole. Its props and texts
        // are not merged.
        SetPositionTable(_Itr18.Key, _Itr18.Value);
            }

    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter _binaryWriter = new BinaryWriter(stream);
        uint positionTableSize = (uint)positionTable_.Count;
        if ( !Internal.Serialize(_binaryWriter, positionTableSize)) {
            return false;
        }
        foreach (KeyValuePair<Int16, player_league_position_car_info> _Itr19 in positionTable_)
        {
                if (!Internal.Serialize(_binaryWriter, _Itr19.Key))
                {
                    return false;
                }
                // Each car record writes both of its maps here before the next position key.
                if (!Internal.Serialize(_binaryWriter, (IObjectBase)_Itr19.Value))
                {
                    return false;
                }
        }

	return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader _binaryReader = new BinaryReader(stream);
        uint positionTableSize;
        if ( !Internal.Deserialize(_binaryReader, out positionTableSize)) {
            return false;
        }   
        for (uint i = 0; i < positionTableSize; ++i)
        {
            Int16 key;
            if (!Internal.Deserialize(_binaryReader, out key))
            {
                return false;
            }
            // Each car record starts empty, so it holds nothing from earlier reads.
            player_league_position_car_info value = new player_league_position_car_info();
            if (!Internal.Deserialize(_binaryReader, (IObjectBase)value))
            {
                return false;
            }
            // Reached only after both of the car record's maps have been read without error.
            SetPositionTable(key, value);
        }

	return true;
    }
    #endregion

    #region accessor

	public Dictionary<Int16, player_league_position_car_info> GetPositionTable()
	{
	    // The live map of car records. Edits made through it, or through the records in it, change
	    // this object.
	    return positionTable_;
	}

	public bool GetPositionTable(Int16 key, out player_league_position_car_info value)
	{
        return positionTable_.TryGetValue(key, out value);
	}

    public void SetPositionTable(Int16 key, player_league_position_car_info value)
    {
        positionTable_[key] = value;
    }


    #endregion

    #region members
	/// <summary>
	/// The map of position keys to car records, created with the object and never reassigned.
	/// </summary>
	private Dictionary<Int16, player_league_position_car_info> positionTable_ = new Dictionary<Int16, player_league_position_car_info>();
    #endregion

    
} //end of >player_league_position_table_info< 

}
