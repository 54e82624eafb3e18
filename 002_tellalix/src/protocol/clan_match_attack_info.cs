/*
 * Holds one clan match attack record and moves it to and from a binary stream. The record has a
 * table of Int32 properties and a table of strings, both keyed by Int16, plus a 64-bit player
 * number and a nested race info object. Serialize writes the four fields in a fixed order:
 * property table, player number, text table, race info. Deserialize reads them back in that same
 * order, so the two methods must change together. Size predicts the byte count from the same
 * layout. Clone, CopyFrom and MergeFrom are all built on the public setters.
 */
using System;
using System.IO;
using System.Collections.Generic;

using PelteRa.NET.Wave;

namespace tellalix.protocol
{
public class clan_match_attack_info : IObjectBase
{
    /// <summary>
    /// Int16 keys to Int32 values, written as a count followed by key/value pairs, so Size charges
    /// 6 bytes per entry.
    /// </summary>
    private Dictionary<Int16, Int32> propTable_ = new Dictionary<Int16, Int32>();
    private Int64 playerNo_;
    private Dictionary<Int16, string> textTable_ = new Dictionary<Int16, string>();
    /// <summary>
    /// Starts as a fresh object so Size, Serialize and Deserialize can use it without a null check
    /// on a new instance.
    /// </summary>
    private game_clan_match_race_info raceInfo_ = new game_clan_match_race_info();

    public clan_match_attack_info()
    {
    }

    public clan_match_attack_info(clan_match_attack_info from)
    {
        // The field initializers have already run, so merging into these empty tables here amounts
        // to a copy of from.
        MergeFrom(from);
    }
    /// <summary>
    /// One TypeInfo is shared by every instance; StaticTypeInfo and RuntimeTypeInfo both return it.
    /// </summary>
    private static TypeInfo clan_match_attack_infoTypeInfo_ = new TypeInfo(50756847, 1, "tellalix.protocol.clan_match_attack_info");
    public static TypeInfo StaticTypeInfo()
    {
        return clan_match_attack_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    #region IObjectBase Members

    public IObjectBase NewInstance()
    {
        return new clan_match_attack_info();
    }

    public IObjectBase Clone()
    {
        return new clan_match_attack_info(this);
    }

    public void Clear()
    {
        propTable_.Clear();
        playerNo_ = 0;
        textTable_.Clear();
        raceInfo_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    public int Size()
    {
        // Worked case: three properties and no text give 4 + 2*3 + 4*3 = 22 bytes for the property
        // table, then 8 or so for the player number as Internal.Size reports it, 4 for the empty
        // text count, and the race info's own size.
        int bytesize = 0;

        // propTable
        bytesize += 4;
        bytesize += 2 * propTable_.Count;
        bytesize += 4 * propTable_.Count;
        // playerNo
        bytesize += Internal.Size(playerNo_);
        // textTable
        bytesize += 4;
        // Each text entry costs 2 bytes for its Int16 key plus whatever SizeUnicodeString reports
        // for the value.
        bytesize += 2 * textTable_.Count;
        foreach (var i in textTable_)
        {
            bytesize += Internal.SizeUnicodeString(i.Value);
        }
        // raceInfo
        bytesize += Internal.Size((IObjectBase)raceInfo_);

        return bytesize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((clan_match_attack_info)from);
    }

    public void CopyFrom(clan_match_attack_info from)
    {
        if(Object.ReferenceEquals(from, this))
            return;
        // Clearing first turns the merge into a replace; without it, keys that exist only in this
        // object would survive the copy.
        Clear();
        MergeFrom(from);
    }
    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((clan_match_attack_info)from);
    }

    public void MergeFrom(clan_match_attack_info from)
    {
        // A self-merge would change nothing, so it returns early; for any other source, keys
        // present in from overwrite matching keys here and all other keys are kept.
        if(Object.ReferenceEquals(from, this))
            return;
        // propTable_
        foreach (var i in from.GetPropTable())
            SetPropTable(i.Key, i.Value);
        // playerNo_
        SetPlayerNo(from.GetPlayerNo());
        // textTable_
        foreach (var i in from.GetTextTable())
            SetTextTable(i.Key, i.Value);
        // raceInfo
        SetRaceInfo(from.GetRaceInfo());
    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter Ostream = new BinaryWriter(stream);
        // propTable
        { 
            // The dictionary count is written as an unsigned value ahead of the entries so
            // Deserialize knows how many pairs to read.
            uint length = (uint)propTable_.Count;
            if (!Internal.Serialize(Ostream, length))
                return false;
            // Entries are written in Dictionary enumeration order, which is not sorted by key.
            foreach (var i in propTable_)
            {
                if (!Internal.Serialize(Ostream, i.Key))
                    return false;
                if (!Internal.Serialize(Ostream, i.Value))
                    return false;
            }
        }
        // playerNo
        if (!Internal.Serialize(Ostream, playerNo_))
            return false;
        // textTable
        { 
            uint length = (uint)textTable_.Count;
            if (!Internal.Serialize(Ostream, length))
                return false;
            foreach (var i in textTable_)
            {
                if (!Internal.Serialize(Ostream, i.Key))
                    return false;
                if (!Internal.SerializeUnicodeString(Ostream, i.Value))
                    return false;
            }
        }
        // raceInfo
        if (!Internal.Serialize(Ostream, (IObjectBase)raceInfo_))
            return false;

        return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader Istream = new BinaryReader(stream);
        // propTable
        { 
            uint length = 0;
            // Entries are added to whatever the tables already hold, so deserializing into a
            // non-empty object merges; a key repeated in the stream keeps its last value.
            if (!Internal.Deserialize(Istream, out length))
                return false;
            for (uint i = 0; i < length; ++i)
            {
                System.Int16 key;
                if (!Internal.Deserialize(Istream, out key))
                    return false;
                System.Int32 value;
                if (!Internal.Deserialize(Istream, out value))
                    return false;
                SetPropTable(key, value);
            }
        }
        // playerNo
        if (!Internal.Deserialize(Istream, out playerNo_))
            return false;
        // textTable
        { 
            uint length = 0;
            if (!Internal.Deserialize(Istream, out length))
                return false;
            for (uint i = 0; i < length; ++i)
            {
                System.Int16 key;
                if (!Internal.Deserialize(Istream, out key))
                    return false;
                string value;
                if (!Internal.DeserializeUnicodeString(Istream, out value))
                    return false;
                SetTextTable(key, value);
            }
        }
        // raceInfo
        if (!Internal.Deserialize(Istream, (IObjectBase)raceInfo_))
            return false;

        return true;
    }

    #endregion
    /// <summary>
    /// Returns the live dictionary rather than a copy, so edits through it are what Serialize later
    /// writes.
    /// </summary>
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
        // A missing key gives 0, the same result as a stored 0; use the out overload to tell the
        // two apart.
        Int32 value = 0;
        propTable_.TryGetValue(key, out value);
        return value;
    }

    public void SetPropTable(Int16 key, Int32 value)
    {
        propTable_[key] = value;
    }

    public Int64 GetPlayerNo()
    {
        return playerNo_;
    }

    public void SetPlayerNo(Int64 value)
    {
        playerNo_ = value;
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
    /// A missing key returns an empty string.
    /// </summary>
    public string GetTextTable(Int16 key)
    {
        string value = string.Empty;
        // TryGetValue sets value to null on a miss, which is why it is reset to string.Empty here.
        if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
        return value;
    }

    public void SetTextTable(Int16 key, string value)
    {
        textTable_[key] = value;
    }

    public game_clan_match_race_info GetRaceInfo()
    {
        return raceInfo_;
    }

    public void SetRaceInfo(game_clan_match_race_info value)
    {
        // Stores the given object in place of the current one rather than merging its contents.
        raceInfo_ = value;
    }
}
}
