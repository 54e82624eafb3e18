/*
 * Holds the result of a clan match and moves it to and from a binary stream. The result is an
 * Int16-keyed table of Int32 properties plus two clan_simple_info objects, one for each side.
 * Serialize, Deserialize and Size all walk the fields in the same order: property table, first
 * clan, second clan. MergeFrom copies property entries one by one but takes over the two clan
 * objects by reference.
 */
using System;
using System.IO;
using System.Collections.Generic;

using PelteRa.NET.Wave;

namespace tellalix.protocol
{
public class clan_match_result_info : IObjectBase
{
    /// <summary>
    /// Int16 keys to Int32 values, written as a count and then key/value pairs, costing 6 bytes per
    /// entry in Size.
    /// </summary>
    private Dictionary<Int16, Int32> propTable_ = new Dictionary<Int16, Int32>();
    private clan_simple_info clan1Info_ = new clan_simple_info();
    private clan_simple_info clan2Info_ = new clan_simple_info();

    public clan_match_result_info()
    {
    }

    public clan_match_result_info(clan_match_result_info from)
    {
        MergeFrom(from);
    }
    /// <summary>
    /// One TypeInfo is shared by all instances and returned by both StaticTypeInfo and
    /// RuntimeTypeInfo.
    /// </summary>
    private static TypeInfo clan_match_result_infoTypeInfo_ = new TypeInfo(191245375, 1, "tellalix.protocol.clan_match_result_info");
    public static TypeInfo StaticTypeInfo()
    {
        return clan_match_result_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    #region IObjectBase Members

    public IObjectBase NewInstance()
    {
        return new clan_match_result_info();
    }

    public IObjectBase Clone()
    {
        return new clan_match_result_info(this);
    }

    public void Clear()
    {
        propTable_.Clear();
        // The clan objects are emptied in place rather than replaced, so a clan_simple_info shared
        // with another result through SetClan1Info or SetClan2Info is emptied there as well.
        clan1Info_.Clear();
        clan2Info_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    public int Size()
    {
        int bytesize = 0;

        // propTable
        bytesize += 4;
        // Worked case: two properties give 4 + 2*2 + 4*2 = 16 bytes before the two clan sizes are
        // added.
        bytesize += 2 * propTable_.Count;
        bytesize += 4 * propTable_.Count;
        // clan1Info
        bytesize += Internal.Size((IObjectBase)clan1Info_);
        // clan2Info
        bytesize += Internal.Size((IObjectBase)clan2Info_);

        return bytesize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((clan_match_result_info)from);
    }

    public void CopyFrom(clan_match_result_info from)
    {
        if(Object.ReferenceEquals(from, this))
            return;
        Clear();
        // After Clear, the merge leaves this object holding from's properties and from's own two
        // clan objects.
        MergeFrom(from);
    }
    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((clan_match_result_info)from);
    }

    public void MergeFrom(clan_match_result_info from)
    {
        if(Object.ReferenceEquals(from, this))
            return;
        // propTable_
        foreach (var i in from.GetPropTable())
            SetPropTable(i.Key, i.Value);
        // clan1Info
        SetClan1Info(from.GetClan1Info());
        // clan2Info
        SetClan2Info(from.GetClan2Info());
    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter Ostream = new BinaryWriter(stream);
        // propTable
        { 
            uint length = (uint)propTable_.Count;
            if (!Internal.Serialize(Ostream, length))
                return false;
            // Pairs are written in Dictionary enumeration order, not sorted by key.
            foreach (var i in propTable_)
            {
                if (!Internal.Serialize(Ostream, i.Key))
                    return false;
                if (!Internal.Serialize(Ostream, i.Value))
                    return false;
            }
        }
        // clan1Info
        if (!Internal.Serialize(Ostream, (IObjectBase)clan1Info_))
            return false;
        // clan2Info
        if (!Internal.Serialize(Ostream, (IObjectBase)clan2Info_))
            return false;

        return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader Istream = new BinaryReader(stream);
        // propTable
        { 
            uint length = 0;
            // A missing or short count makes this return false before anything is read into the
            // tables.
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
                // Entries are added to the existing table; a key repeated in the stream keeps its
                // last value.
                SetPropTable(key, value);
            }
        }
        // clan1Info
        if (!Internal.Deserialize(Istream, (IObjectBase)clan1Info_))
            return false;
        // clan2Info
        if (!Internal.Deserialize(Istream, (IObjectBase)clan2Info_))
            return false;

        return true;
    }

    #endregion
    /// <summary>
    /// Returns the live dictionary, not a copy.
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
        Int32 value = 0;
        // A missing key leaves value at 0, which cannot be told apart from a stored 0 without the
        // out overload.
        propTable_.TryGetValue(key, out value);
        return value;
    }

    public void SetPropTable(Int16 key, Int32 value)
    {
        propTable_[key] = value;
    }

    public clan_simple_info GetClan1Info()
    {
        return clan1Info_;
    }

    public void SetClan1Info(clan_simple_info value)
    {
        // Replaces the reference with no copy and no null check; Size and Serialize then work on
        // whatever object was passed.
        clan1Info_ = value;
    }

    public clan_simple_info GetClan2Info()
    {
        return clan2Info_;
    }

    public void SetClan2Info(clan_simple_info value)
    {
        clan2Info_ = value;
    }
}
}
