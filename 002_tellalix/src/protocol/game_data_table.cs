/*
 * Defines keyed game data tables that implement IObjectBase, so each can be cloned, merged, sized,
 * and written to or read from a binary stream. Three classes hold a flat map from Int16 keys to
 * int values. The other five map Int16 keys to a nested record, and three of those nested record
 * types are the flat-map classes defined here. Every class uses the same stream layout: a uint
 * entry count, then each key followed by its value, with nested records handled by
 * Internal.Serialize and Internal.Deserialize. Copying goes through MergeFrom, which adds or
 * overwrites entries by key, while CopyFrom clears first so the result holds only the source's
 * entries.
 */
namespace tellalix.protocol
{
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;

/// <summary>
/// Maps an Int16 key to a game_crew_grade_info record. The map is the only instance state, so
/// Clear, Size, Serialize and Deserialize all work over it alone.
/// </summary>
public class game_crew_grade_table_info : IObjectBase
{
    public game_crew_grade_table_info()
    {
    }
    /// <summary>
    /// Builds a copy by merging into the still-empty map, so the new object ends up with exactly
    /// the source's keys; Clone depends on this constructor.
    /// </summary>
    public game_crew_grade_table_info(game_crew_grade_table_info from)
    {
        MergeFrom(from);
    }

    /// <summary>
    /// One TypeInfo is shared by every instance and is returned by both StaticTypeInfo and
    /// RuntimeTypeInfo, so all instances report the same type identity.
    /// </summary>
    private static TypeInfo game_crew_grade_table_infoTypeInfo_ = new TypeInfo(174537087, 1, "tellalix.protocol.game_crew_grade_table_info");
    public static TypeInfo StaticTypeInfo() { return game_crew_grade_table_infoTypeInfo_; }

    private Dictionary<Int16, game_crew_grade_info> crewGradeTable_ = new Dictionary<Int16, game_crew_grade_info>();

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new game_crew_grade_table_info();
    }

    public IObjectBase Clone()
    {
        return new game_crew_grade_table_info(this);
    }

    public void Clear()
    {
        crewGradeTable_.Clear();
    }

    /// <summary>
    /// Always true, because the class has no required fields and an empty map is a valid state.
    /// </summary>
    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Mirrors the layout that Serialize writes: four bytes for the uint count, two bytes per Int16
    /// key, plus whatever Internal.Size reports for each nested record. For example, two entries
    /// whose records size to 10 and 12 bytes give 4 + 2*2 + 10 + 12 = 30.
    /// </summary>
    public int Size()
    {
        int dataSize = 0;
        dataSize += sizeof(uint);
        dataSize += sizeof(Int16) * crewGradeTable_.Count;
        foreach (KeyValuePair<Int16, game_crew_grade_info> kv in crewGradeTable_) {
            dataSize += Internal.Size(kv.Value);
        }
        return dataSize;
    }

    /// <summary>
    /// The cast throws InvalidCastException when from is another IObjectBase type; a null reference
    /// passes through to the typed overload.
    /// </summary>
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((game_crew_grade_table_info)from);
    }

    /// <summary>
    /// The self check matters: without it, Clear would empty this map and the merge that follows
    /// would find nothing to copy. A null argument clears this object first, and then MergeFrom
    /// fails when it dereferences the argument.
    /// </summary>
    public void CopyFrom(game_crew_grade_table_info from)
    {
        if (from == this) {
            return;
        }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((game_crew_grade_table_info)from);
    }    
    
    /// <summary>
    /// Adds or overwrites entries by key through SetCrewGradeTable and leaves keys that exist only
    /// here untouched. Merging an object into itself returns early, so the map is never written to
    /// while it is being enumerated.
    /// </summary>
    public void MergeFrom(game_crew_grade_table_info from)
    {
        if (from == this) {
            return;
        }
        
        foreach (KeyValuePair<Int16, game_crew_grade_info> kv in from.GetCrewGradeTable()) {
            SetCrewGradeTable(kv.Key, kv.Value);
        }
    }
    
    /// <summary>
    /// Writes the entry count as a uint, then each key followed by its record, in the dictionary's
    /// enumeration order. Deserialize expects exactly this layout. If any Internal.Serialize call
    /// fails, the method returns false at once, and the bytes already written stay in the stream.
    /// </summary>
    public bool Serialize(Stream stream)
    {
        BinaryWriter os = new BinaryWriter(stream);

        uint numCrewGradeTable = (uint)crewGradeTable_.Count;
        if (!Internal.Serialize(os, numCrewGradeTable)) {return false;}
        foreach (KeyValuePair<Int16, game_crew_grade_info> kv in crewGradeTable_) {
            if (!Internal.Serialize(os, kv.Key)) {return false;}
            if (!Internal.Serialize(os, kv.Value)) {return false;}
        }
        
        
        return true;
    }

    /// <summary>
    /// Reads the count, then reads that many key/record pairs, constructing a fresh record for each
    /// before filling it. The map is not cleared first, so the entries read are added to the
    /// existing ones, and a repeated key keeps the last value read. On a false return, the entries
    /// read before the failure remain in the map.
    /// </summary>
    public bool Deserialize(Stream stream)
    {
        BinaryReader istm = new BinaryReader(stream);

        uint numCrewGradeTable = 0;
        if (!Internal.Deserialize(istm, out numCrewGradeTable)) {return false;}
        for (uint i = 0; i < numCrewGradeTable; ++i) {        
            Int16 key;
            if (!Internal.Deserialize(istm, out key)) {return false;}
            game_crew_grade_info value = new game_crew_grade_info();
            if (!Internal.Deserialize(istm, value)) {return false;}
            SetCrewGradeTable(key, value);
        }
        
        
        return true;
    }
    
    /// <summary>
    /// Returns the live map, not a copy, so changes made through it alter this object and its
    /// serialized output.
    /// </summary>
    public Dictionary<Int16, game_crew_grade_info> GetCrewGradeTable()
    {
        return crewGradeTable_;
    }
    /// <summary>
    /// Returns false and leaves value at its default when the key is absent.
    /// </summary>
    public bool GetCrewGradeTable(Int16 key, out game_crew_grade_info value)
    {
        return crewGradeTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// Inserts a new entry or replaces the value already stored under the key; MergeFrom and
    /// Deserialize both go through here.
    /// </summary>
    public void SetCrewGradeTable(Int16 key, game_crew_grade_info value)
    {
        crewGradeTable_[key] = value;
    }
}

/// <summary>
/// Holds a flat property map from Int16 keys to int values. It is used as the nested record of
/// game_car_gasoline_table_info.
/// </summary>
public class game_car_gasoline_info : IObjectBase
{
    public game_car_gasoline_info()
    {
    }
    public game_car_gasoline_info(game_car_gasoline_info from)
    {
        MergeFrom(from);
    }
    private static TypeInfo game_car_gasoline_infoTypeInfo_ = new TypeInfo(147651759, 1, "tellalix.protocol.game_car_gasoline_info");
    public static TypeInfo StaticTypeInfo() { return game_car_gasoline_infoTypeInfo_; }

    private Dictionary<Int16, int> propTable_ = new Dictionary<Int16, int>();
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new game_car_gasoline_info();
    }

    public IObjectBase Clone()
    {
        return new game_car_gasoline_info(this);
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
    /// Every entry here has a fixed size, so no loop is needed: four bytes for the count plus six
    /// per entry (two for the key, four for the value). Three entries give 4 + 3*2 + 3*4 = 22.
    /// </summary>
    public int Size()
    {
        int dataSize = 0;
        dataSize += sizeof(uint);
        dataSize += sizeof(Int16) * propTable_.Count;
        dataSize += sizeof(int) * propTable_.Count;
        return dataSize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((game_car_gasoline_info)from);
    }

    /// <summary>
    /// Without the self check, Clear would wipe the source too, because it is the same object, and
    /// nothing would be left to merge.
    /// </summary>
    public void CopyFrom(game_car_gasoline_info from)
    {
        if (from == this) {
            return;
        }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((game_car_gasoline_info)from);
    }    
    
    /// <summary>
    /// The values are plain ints, so the merged entries are independent of the source afterwards;
    /// later edits to either map do not affect the other.
    /// </summary>
    public void MergeFrom(game_car_gasoline_info from)
    {
        if (from == this) {
            return;
        }
        
        foreach (KeyValuePair<Int16, int> kv in from.GetPropTable()) {
            SetPropTable(kv.Key, kv.Value);
        }
    }
    
    /// <summary>
    /// Size assumes that each pair written here takes six bytes after the four-byte count; a change
    /// to the key or value type has to be made in both places.
    /// </summary>
    public bool Serialize(Stream stream)
    {
        BinaryWriter os = new BinaryWriter(stream);

        uint numPropTable = (uint)propTable_.Count;
        if (!Internal.Serialize(os, numPropTable)) {return false;}
        foreach (KeyValuePair<Int16, int> kv in propTable_) {
            if (!Internal.Serialize(os, kv.Key)) {return false;}
            if (!Internal.Serialize(os, kv.Value)) {return false;}
        }
        
        
        return true;
    }

    /// <summary>
    /// Each pair is read as an Int16 key and then an int value, and is applied through
    /// SetPropTable. A key that appears twice keeps its later value, and existing entries absent
    /// from the stream remain.
    /// </summary>
    public bool Deserialize(Stream stream)
    {
        BinaryReader istm = new BinaryReader(stream);

        uint numPropTable = 0;
        if (!Internal.Deserialize(istm, out numPropTable)) {return false;}
        for (uint i = 0; i < numPropTable; ++i) {        
            Int16 key;
            if (!Internal.Deserialize(istm, out key)) {return false;}
            int value;
            if (!Internal.Deserialize(istm, out value)) {return false;}
            SetPropTable(key, value);
        }
        
        
        return true;
    }
    
    public Dictionary<Int16, int> GetPropTable()
    {
        return propTable_;
    }
    public bool GetPropTable(Int16 key, out int value)
    {
        return propTable_.TryGetValue(key, out value);
    }
    /// <summary>
    /// Returns 0 for a missing key, which cannot be told apart from a stored 0; the bool overload
    /// above reports whether the key exists.
    /// </summary>
    public int GetPropTable(Int16 key)
    {
        int result = 0;
        propTable_.TryGetValue(key, out result);
        return result;
    }
    public void SetPropTable(Int16 key, int value)
    {
        propTable_[key] = value;
    }
}

/// <summary>
/// Maps Int16 keys to game_car_gasoline_info property maps, forming a two-level table. In the
/// stream, each inner record follows its outer key.
/// </summary>
public class game_car_gasoline_table_info : IObjectBase
{
    public game_car_gasoline_table_info()
    {
    }
    public game_car_gasoline_table_info(game_car_gasoline_table_info from)
    {
        MergeFrom(from);
    }

    private static TypeInfo game_car_gasoline_table_infoTypeInfo_ = new TypeInfo(175790911, 1, "tellalix.protocol.game_car_gasoline_table_info");
    public static TypeInfo StaticTypeInfo() { return game_car_gasoline_table_infoTypeInfo_; }

    private Dictionary<Int16, game_car_gasoline_info> gasolineTable_ = new Dictionary<Int16, game_car_gasoline_info>();

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new game_car_gasoline_table_info();
    }

    public IObjectBase Clone()
    {
        return new game_car_gasoline_table_info(this);
    }

    public void Clear()
    {
        gasolineTable_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// The outer part is four bytes for the count plus two per key; each inner map adds whatever
    /// Internal.Size reports for it. An empty outer map gives 4.
    /// </summary>
    public int Size()
    {
        int dataSize = 0;
        dataSize += sizeof(uint);
        dataSize += sizeof(Int16) * gasolineTable_.Count;
        foreach (KeyValuePair<Int16, game_car_gasoline_info> kv in gasolineTable_) {
            dataSize += Internal.Size(kv.Value);
        }
        return dataSize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((game_car_gasoline_table_info)from);
    }

    public void CopyFrom(game_car_gasoline_table_info from)
    {
        if (from == this) {
            return;
        }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((game_car_gasoline_table_info)from);
    }    
    
    /// <summary>
    /// Only the outer keys are merged. Each source record is stored under its key as is, and is not
    /// merged into a record that may already exist here.
    /// </summary>
    public void MergeFrom(game_car_gasoline_table_info from)
    {
        if (from == this) {
            return;
        }
        
        foreach (KeyValuePair<Int16, game_car_gasoline_info> kv in from.GetGasolineTable()) {
            SetGasolineTable(kv.Key, kv.Value);
        }
    }
    
    public bool Serialize(Stream stream)
    {
        BinaryWriter os = new BinaryWriter(stream);

        uint numGasolineTable = (uint)gasolineTable_.Count;
        if (!Internal.Serialize(os, numGasolineTable)) {return false;}
        foreach (KeyValuePair<Int16, game_car_gasoline_info> kv in gasolineTable_) {
            if (!Internal.Serialize(os, kv.Key)) {return false;}
            if (!Internal.Serialize(os, kv.Value)) {return false;}
        }
        
        
        return true;
    }

    /// <summary>
    /// A new game_car_gasoline_info is built for every key, so inner entries read for one key never
    /// mix with another key's. Only the outer map accumulates across repeated calls.
    /// </summary>
    public bool Deserialize(Stream stream)
    {
        BinaryReader istm = new BinaryReader(stream);

        uint numGasolineTable = 0;
        if (!Internal.Deserialize(istm, out numGasolineTable)) {return false;}
        for (uint i = 0; i < numGasolineTable; ++i) {        
            Int16 key;
            if (!Internal.Deserialize(istm, out key)) {return false;}
            game_car_gasoline_info value = new game_car_gasoline_info();
            if (!Internal.Deserialize(istm, value)) {return false;}
            SetGasolineTable(key, value);
        }
        
        
        return true;
    }
    
    public Dictionary<Int16, game_car_gasoline_info> GetGasolineTable()
    {
        return gasolineTable_;
    }
    /// <summary>
    /// Fills value with the inner property map for the key, or reports false when the key is not
    /// present.
    /// </summary>
    public bool GetGasolineTable(Int16 key, out game_car_gasoline_info value)
    {
        return gasolineTable_.TryGetValue(key, out value);
    }

    public void SetGasolineTable(Int16 key, game_car_gasoline_info value)
    {
        gasolineTable_[key] = value;
    }
}

/// <summary>
/// Uses the same flat Int16-to-int layout as game_car_gasoline_info but under its own TypeInfo, so
/// code that checks type identity treats the two as distinct. It is the nested record of
/// game_clan_match_race_table_info.
/// </summary>
public class game_clan_match_race_info : IObjectBase
{
    public game_clan_match_race_info()
    {
    }
    public game_clan_match_race_info(game_clan_match_race_info from)
    {
        MergeFrom(from);
    }
    private static TypeInfo game_clan_match_race_infoTypeInfo_ = new TypeInfo(212129311, 1, "tellalix.protocol.game_clan_match_race_info");
    public static TypeInfo StaticTypeInfo() { return game_clan_match_race_infoTypeInfo_; }

    private Dictionary<Int16, int> propTable_ = new Dictionary<Int16, int>();
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new game_clan_match_race_info();
    }

    public IObjectBase Clone()
    {
        return new game_clan_match_race_info(this);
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
    /// The result is 4 + 6 * Count; an empty map sizes to 4, matching the lone zero count that
    /// Serialize would write.
    /// </summary>
    public int Size()
    {
        int dataSize = 0;
        dataSize += sizeof(uint);
        dataSize += sizeof(Int16) * propTable_.Count;
        dataSize += sizeof(int) * propTable_.Count;
        return dataSize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((game_clan_match_race_info)from);
    }

    /// <summary>
    /// Clears before merging, so keys that exist only in this object are dropped; MergeFrom alone
    /// would keep them.
    /// </summary>
    public void CopyFrom(game_clan_match_race_info from)
    {
        if (from == this) {
            return;
        }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((game_clan_match_race_info)from);
    }    
    
    public void MergeFrom(game_clan_match_race_info from)
    {
        if (from == this) {
            return;
        }
        
        foreach (KeyValuePair<Int16, int> kv in from.GetPropTable()) {
            SetPropTable(kv.Key, kv.Value);
        }
    }
    
    /// <summary>
    /// The count is taken from the dictionary before the loop, and the loop writes exactly that
    /// many pairs because nothing modifies the map in between.
    /// </summary>
    public bool Serialize(Stream stream)
    {
        BinaryWriter os = new BinaryWriter(stream);

        uint numPropTable = (uint)propTable_.Count;
        if (!Internal.Serialize(os, numPropTable)) {return false;}
        foreach (KeyValuePair<Int16, int> kv in propTable_) {
            if (!Internal.Serialize(os, kv.Key)) {return false;}
            if (!Internal.Serialize(os, kv.Value)) {return false;}
        }
        
        
        return true;
    }

    /// <summary>
    /// A count of zero reads nothing further and returns true with the map unchanged.
    /// </summary>
    public bool Deserialize(Stream stream)
    {
        BinaryReader istm = new BinaryReader(stream);

        uint numPropTable = 0;
        if (!Internal.Deserialize(istm, out numPropTable)) {return false;}
        for (uint i = 0; i < numPropTable; ++i) {        
            Int16 key;
            if (!Internal.Deserialize(istm, out key)) {return false;}
            int value;
            if (!Internal.Deserialize(istm, out value)) {return false;}
            SetPropTable(key, value);
        }
        
        
        return true;
    }
    
    public Dictionary<Int16, int> GetPropTable()
    {
        return propTable_;
    }
    public bool GetPropTable(Int16 key, out int value)
    {
        return propTable_.TryGetValue(key, out value);
    }
    /// <summary>
    /// Missing keys yield 0 through the initial value of result, which TryGetValue resets to
    /// default on a miss.
    /// </summary>
    public int GetPropTable(Int16 key)
    {
        int result = 0;
        propTable_.TryGetValue(key, out result);
        return result;
    }
    public void SetPropTable(Int16 key, int value)
    {
        propTable_[key] = value;
    }
}

/// <summary>
/// Maps Int16 keys to game_clan_match_race_info property maps, using the same count-then-pairs
/// layout as the other nested tables.
/// </summary>
public class game_clan_match_race_table_info : IObjectBase
{
    public game_clan_match_race_table_info()
    {
    }
    public game_clan_match_race_table_info(game_clan_match_race_table_info from)
    {
        MergeFrom(from);
    }

    private static TypeInfo game_clan_match_race_table_infoTypeInfo_ = new TypeInfo(236089775, 1, "tellalix.protocol.game_clan_match_race_table_info");
    public static TypeInfo StaticTypeInfo() { return game_clan_match_race_table_infoTypeInfo_; }

    private Dictionary<Int16, game_clan_match_race_info> raceTable_ = new Dictionary<Int16, game_clan_match_race_info>();

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new game_clan_match_race_table_info();
    }

    public IObjectBase Clone()
    {
        return new game_clan_match_race_table_info(this);
    }

    public void Clear()
    {
        raceTable_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Two bytes per key plus each record's Internal.Size, after the four-byte count. For example,
    /// three races sized 10, 16 and 22 bytes give 4 + 6 + 48 = 58.
    /// </summary>
    public int Size()
    {
        int dataSize = 0;
        dataSize += sizeof(uint);
        dataSize += sizeof(Int16) * raceTable_.Count;
        foreach (KeyValuePair<Int16, game_clan_match_race_info> kv in raceTable_) {
            dataSize += Internal.Size(kv.Value);
        }
        return dataSize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((game_clan_match_race_table_info)from);
    }

    public void CopyFrom(game_clan_match_race_table_info from)
    {
        if (from == this) {
            return;
        }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((game_clan_match_race_table_info)from);
    }    
    
    /// <summary>
    /// Existing keys are replaced by the source's record for that key; keys found only in this
    /// object are kept.
    /// </summary>
    public void MergeFrom(game_clan_match_race_table_info from)
    {
        if (from == this) {
            return;
        }
        
        foreach (KeyValuePair<Int16, game_clan_match_race_info> kv in from.GetRaceTable()) {
            SetRaceTable(kv.Key, kv.Value);
        }
    }
    
    public bool Serialize(Stream stream)
    {
        BinaryWriter os = new BinaryWriter(stream);

        uint numRaceTable = (uint)raceTable_.Count;
        if (!Internal.Serialize(os, numRaceTable)) {return false;}
        foreach (KeyValuePair<Int16, game_clan_match_race_info> kv in raceTable_) {
            if (!Internal.Serialize(os, kv.Key)) {return false;}
            if (!Internal.Serialize(os, kv.Value)) {return false;}
        }
        
        
        return true;
    }

    /// <summary>
    /// A failure while reading a key or a record stops the loop and returns false. The record being
    /// read at that point is never added to the map, but earlier ones are.
    /// </summary>
    public bool Deserialize(Stream stream)
    {
        BinaryReader istm = new BinaryReader(stream);

        uint numRaceTable = 0;
        if (!Internal.Deserialize(istm, out numRaceTable)) {return false;}
        for (uint i = 0; i < numRaceTable; ++i) {        
            Int16 key;
            if (!Internal.Deserialize(istm, out key)) {return false;}
            game_clan_match_race_info value = new game_clan_match_race_info();
            if (!Internal.Deserialize(istm, value)) {return false;}
            SetRaceTable(key, value);
        }
        
        
        return true;
    }
    
    public Dictionary<Int16, game_clan_match_race_info> GetRaceTable()
    {
        return raceTable_;
    }
    /// <summary>
    /// Returns false with value null when the key is absent, since the stored type is a class
    /// constructed in this file.
    /// </summary>
    public bool GetRaceTable(Int16 key, out game_clan_match_race_info value)
    {
        return raceTable_.TryGetValue(key, out value);
    }

    public void SetRaceTable(Int16 key, game_clan_match_race_info value)
    {
        raceTable_[key] = value;
    }
}

/// <summary>
/// Maps Int16 keys to game_item_info records; it has no flat-map counterpart of its own in this
/// file.
/// </summary>
public class game_daily_reward_table_info : IObjectBase
{
    public game_daily_reward_table_info()
    {
    }
    public game_daily_reward_table_info(game_daily_reward_table_info from)
    {
        MergeFrom(from);
    }

    private static TypeInfo game_daily_reward_table_infoTypeInfo_ = new TypeInfo(183061551, 1, "tellalix.protocol.game_daily_reward_table_info");
    public static TypeInfo StaticTypeInfo() { return game_daily_reward_table_infoTypeInfo_; }

    private Dictionary<Int16, game_item_info> itemTable_ = new Dictionary<Int16, game_item_info>();

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new game_daily_reward_table_info();
    }

    public IObjectBase Clone()
    {
        return new game_daily_reward_table_info(this);
    }

    public void Clear()
    {
        itemTable_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// With an empty map the result is 4, the count alone. Each entry adds two bytes for its key
    /// plus whatever Internal.Size reports for its item.
    /// </summary>
    public int Size()
    {
        int dataSize = 0;
        dataSize += sizeof(uint);
        dataSize += sizeof(Int16) * itemTable_.Count;
        foreach (KeyValuePair<Int16, game_item_info> kv in itemTable_) {
            dataSize += Internal.Size(kv.Value);
        }
        return dataSize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((game_daily_reward_table_info)from);
    }

    /// <summary>
    /// Copies through Clear and then MergeFrom, so afterwards this object has the same key set as
    /// the source.
    /// </summary>
    public void CopyFrom(game_daily_reward_table_info from)
    {
        if (from == this) {
            return;
        }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((game_daily_reward_table_info)from);
    }    
    
    public void MergeFrom(game_daily_reward_table_info from)
    {
        if (from == this) {
            return;
        }
        
        foreach (KeyValuePair<Int16, game_item_info> kv in from.GetItemTable()) {
            SetItemTable(kv.Key, kv.Value);
        }
    }
    
    /// <summary>
    /// Entries are written in the dictionary's enumeration order, and Deserialize rebuilds them by
    /// key, so order on the wire does not affect the result.
    /// </summary>
    public bool Serialize(Stream stream)
    {
        BinaryWriter os = new BinaryWriter(stream);

        uint numItemTable = (uint)itemTable_.Count;
        if (!Internal.Serialize(os, numItemTable)) {return false;}
        foreach (KeyValuePair<Int16, game_item_info> kv in itemTable_) {
            if (!Internal.Serialize(os, kv.Key)) {return false;}
            if (!Internal.Serialize(os, kv.Value)) {return false;}
        }
        
        
        return true;
    }

    /// <summary>
    /// Each item is constructed empty and then filled by Internal.Deserialize before being stored.
    /// A false result from that call leaves the item out.
    /// </summary>
    public bool Deserialize(Stream stream)
    {
        BinaryReader istm = new BinaryReader(stream);

        uint numItemTable = 0;
        if (!Internal.Deserialize(istm, out numItemTable)) {return false;}
        for (uint i = 0; i < numItemTable; ++i) {        
            Int16 key;
            if (!Internal.Deserialize(istm, out key)) {return false;}
            game_item_info value = new game_item_info();
            if (!Internal.Deserialize(istm, value)) {return false;}
            SetItemTable(key, value);
        }
        
        
        return true;
    }
    
    public Dictionary<Int16, game_item_info> GetItemTable()
    {
        return itemTable_;
    }
    public bool GetItemTable(Int16 key, out game_item_info value)
    {
        return itemTable_.TryGetValue(key, out value);
    }

    public void SetItemTable(Int16 key, game_item_info value)
    {
        itemTable_[key] = value;
    }
}

/// <summary>
/// Another flat Int16-to-int property map under its own TypeInfo. It is the nested record of
/// game_daily_mission_table_info.
/// </summary>
public class game_daily_mission_info : IObjectBase
{
    public game_daily_mission_info()
    {
    }
    public game_daily_mission_info(game_daily_mission_info from)
    {
        MergeFrom(from);
    }
    private static TypeInfo game_daily_mission_infoTypeInfo_ = new TypeInfo(154108367, 1, "tellalix.protocol.game_daily_mission_info");
    public static TypeInfo StaticTypeInfo() { return game_daily_mission_infoTypeInfo_; }

    private Dictionary<Int16, int> propTable_ = new Dictionary<Int16, int>();
    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new game_daily_mission_info();
    }

    public IObjectBase Clone()
    {
        return new game_daily_mission_info(this);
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
    /// Two entries give 4 + 2*2 + 2*4 = 16 bytes.
    /// </summary>
    public int Size()
    {
        int dataSize = 0;
        dataSize += sizeof(uint);
        dataSize += sizeof(Int16) * propTable_.Count;
        dataSize += sizeof(int) * propTable_.Count;
        return dataSize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((game_daily_mission_info)from);
    }

    public void CopyFrom(game_daily_mission_info from)
    {
        if (from == this) {
            return;
        }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((game_daily_mission_info)from);
    }    
    
    /// <summary>
    /// Keys from the source overwrite matching keys here; an empty source leaves this map
    /// unchanged.
    /// </summary>
    public void MergeFrom(game_daily_mission_info from)
    {
        if (from == this) {
            return;
        }
        
        foreach (KeyValuePair<Int16, int> kv in from.GetPropTable()) {
            SetPropTable(kv.Key, kv.Value);
        }
    }
    
    public bool Serialize(Stream stream)
    {
        BinaryWriter os = new BinaryWriter(stream);

        uint numPropTable = (uint)propTable_.Count;
        if (!Internal.Serialize(os, numPropTable)) {return false;}
        foreach (KeyValuePair<Int16, int> kv in propTable_) {
            if (!Internal.Serialize(os, kv.Key)) {return false;}
            if (!Internal.Serialize(os, kv.Value)) {return false;}
        }
        
        
        return true;
    }

    /// <summary>
    /// The loop runs for whatever count was read, so a stream that ends early makes one of the
    /// inner reads fail and the method returns false.
    /// </summary>
    public bool Deserialize(Stream stream)
    {
        BinaryReader istm = new BinaryReader(stream);

        uint numPropTable = 0;
        if (!Internal.Deserialize(istm, out numPropTable)) {return false;}
        for (uint i = 0; i < numPropTable; ++i) {        
            Int16 key;
            if (!Internal.Deserialize(istm, out key)) {return false;}
            int value;
            if (!Internal.Deserialize(istm, out value)) {return false;}
            SetPropTable(key, value);
        }
        
        
        return true;
    }
    
    public Dictionary<Int16, int> GetPropTable()
    {
        return propTable_;
    }
    public bool GetPropTable(Int16 key, out int value)
    {
        return propTable_.TryGetValue(key, out value);
    }
    /// <summary>
    /// A returned 0 may mean either a stored 0 or no entry; use the bool overload when the
    /// difference matters.
    /// </summary>
    public int GetPropTable(Int16 key)
    {
        int result = 0;
        propTable_.TryGetValue(key, out result);
        return result;
    }
    public void SetPropTable(Int16 key, int value)
    {
        propTable_[key] = value;
    }
}

/// <summary>
/// Maps Int16 keys to game_daily_mission_info property maps, giving a two-level table keyed first
/// by the outer Int16 and then by each mission's property key.
/// </summary>
public class game_daily_mission_table_info : IObjectBase
{
    public game_daily_mission_table_info()
    {
    }
    public game_daily_mission_table_info(game_daily_mission_table_info from)
    {
        MergeFrom(from);
    }

    private static TypeInfo game_daily_mission_table_infoTypeInfo_ = new TypeInfo(194635359, 1, "tellalix.protocol.game_daily_mission_table_info");
    public static TypeInfo StaticTypeInfo() { return game_daily_mission_table_infoTypeInfo_; }

    private Dictionary<Int16, game_daily_mission_info> dailyMissionTable_ = new Dictionary<Int16, game_daily_mission_info>();

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new game_daily_mission_table_info();
    }

    public IObjectBase Clone()
    {
        return new game_daily_mission_table_info(this);
    }

    public void Clear()
    {
        dailyMissionTable_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Adds four bytes for the count, two per outer key, and each mission record's size as reported
    /// by Internal.Size.
    /// </summary>
    public int Size()
    {
        int dataSize = 0;
        dataSize += sizeof(uint);
        dataSize += sizeof(Int16) * dailyMissionTable_.Count;
        foreach (KeyValuePair<Int16, game_daily_mission_info> kv in dailyMissionTable_) {
            dataSize += Internal.Size(kv.Value);
        }
        return dataSize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((game_daily_mission_table_info)from);
    }

    public void CopyFrom(game_daily_mission_table_info from)
    {
        if (from == this) {
            return;
        }
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((game_daily_mission_table_info)from);
    }    
    
    /// <summary>
    /// Only the outer level is merged: for a key present in both objects, the source's mission
    /// record replaces this one rather than combining property entries.
    /// </summary>
    public void MergeFrom(game_daily_mission_table_info from)
    {
        if (from == this) {
            return;
        }
        
        foreach (KeyValuePair<Int16, game_daily_mission_info> kv in from.GetDailyMissionTable()) {
            SetDailyMissionTable(kv.Key, kv.Value);
        }
    }
    
    /// <summary>
    /// Writes the count, then each outer key followed by its mission record. A false return from
    /// either write stops immediately.
    /// </summary>
    public bool Serialize(Stream stream)
    {
        BinaryWriter os = new BinaryWriter(stream);

        uint numDailyMissionTable = (uint)dailyMissionTable_.Count;
        if (!Internal.Serialize(os, numDailyMissionTable)) {return false;}
        foreach (KeyValuePair<Int16, game_daily_mission_info> kv in dailyMissionTable_) {
            if (!Internal.Serialize(os, kv.Key)) {return false;}
            if (!Internal.Serialize(os, kv.Value)) {return false;}
        }
        
        
        return true;
    }

    /// <summary>
    /// Each key gets a freshly constructed game_daily_mission_info, so property entries from
    /// different missions never combine. Missions already in the map are kept unless a key read
    /// from the stream replaces them.
    /// </summary>
    public bool Deserialize(Stream stream)
    {
        BinaryReader istm = new BinaryReader(stream);

        uint numDailyMissionTable = 0;
        if (!Internal.Deserialize(istm, out numDailyMissionTable)) {return false;}
        for (uint i = 0; i < numDailyMissionTable; ++i) {        
            Int16 key;
            if (!Internal.Deserialize(istm, out key)) {return false;}
            game_daily_mission_info value = new game_daily_mission_info();
            if (!Internal.Deserialize(istm, value)) {return false;}
            SetDailyMissionTable(key, value);
        }
        
        
        return true;
    }
    
    /// <summary>
    /// Exposes the live outer map; callers may read or modify missions directly through it.
    /// </summary>
    public Dictionary<Int16, game_daily_mission_info> GetDailyMissionTable()
    {
        return dailyMissionTable_;
    }
    public bool GetDailyMissionTable(Int16 key, out game_daily_mission_info value)
    {
        return dailyMissionTable_.TryGetValue(key, out value);
    }

    public void SetDailyMissionTable(Int16 key, game_daily_mission_info value)
    {
        dailyMissionTable_[key] = value;
    }
}

}
