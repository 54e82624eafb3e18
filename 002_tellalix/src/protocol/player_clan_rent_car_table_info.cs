/*
 * Maps Int64 keys to player_clan_rent_car_info records and moves the whole map to and from a
 * binary stream. The stream layout is a count followed by each key and its record. Deserialize
 * creates a new record for every entry it reads and adds it to the existing map. MergeFrom,
 * CopyFrom and Clone store the source's record objects themselves, so the copies share them with
 * the source.
 */
using System;
using System.IO;
using System.Collections.Generic;

using PelteRa.NET.Wave;

namespace tellalix.protocol
{
public class player_clan_rent_car_table_info : IObjectBase
{
    /// <summary>
    /// Each entry is an Int64 key and a record object; Size charges 8 bytes per key plus the
    /// record's own size.
    /// </summary>
    private Dictionary<Int64, player_clan_rent_car_info> carTable_ = new Dictionary<Int64, player_clan_rent_car_info>();

    public player_clan_rent_car_table_info()
    {
    }

    public player_clan_rent_car_table_info(player_clan_rent_car_table_info from)
    {
        MergeFrom(from);
    }
    /// <summary>
    /// One TypeInfo is shared by every instance of this class.
    /// </summary>
    private static TypeInfo player_clan_rent_car_table_infoTypeInfo_ = new TypeInfo(5304927, 1, "tellalix.protocol.player_clan_rent_car_table_info");
    public static TypeInfo StaticTypeInfo()
    {
        return player_clan_rent_car_table_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    #region IObjectBase Members

    public IObjectBase NewInstance()
    {
        return new player_clan_rent_car_table_info();
    }

    public IObjectBase Clone()
    {
        return new player_clan_rent_car_table_info(this);
    }

    public void Clear()
    {
        carTable_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    public int Size()
    {
        int bytesize = 0;

        // carTable
        bytesize += 4;
        // Worked case: two cars give 4 + 8*2 = 20 bytes, plus the Internal.Size of each of the two
        // records.
        bytesize += 8 * carTable_.Count;
        foreach (var i in carTable_)
        {
            bytesize += Internal.Size((IObjectBase)i.Value);
        }

        return bytesize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((player_clan_rent_car_table_info)from);
    }

    public void CopyFrom(player_clan_rent_car_table_info from)
    {
        if(Object.ReferenceEquals(from, this))
            return;
        Clear();
        MergeFrom(from);
    }
    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((player_clan_rent_car_table_info)from);
    }

    public void MergeFrom(player_clan_rent_car_table_info from)
    {
        if(Object.ReferenceEquals(from, this))
            return;
        // carTable_
        foreach (var i in from.GetCarTable())
            SetCarTable(i.Key, i.Value);
    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter Ostream = new BinaryWriter(stream);
        // carTable
        { 
            uint length = (uint)carTable_.Count;
            if (!Internal.Serialize(Ostream, length))
                return false;
            // Records are written in Dictionary enumeration order, each directly after its key,
            // which is the pairing Deserialize expects.
            foreach (var i in carTable_)
            {
                if (!Internal.Serialize(Ostream, i.Key))
                    return false;
                if (!Internal.Serialize(Ostream, (IObjectBase)i.Value))
                    return false;
            }
        }

        return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader Istream = new BinaryReader(stream);
        // carTable
        { 
            uint length = 0;
            if (!Internal.Deserialize(Istream, out length))
                return false;
            for (uint i = 0; i < length; ++i)
            {
                System.Int64 key;
                if (!Internal.Deserialize(Istream, out key))
                    return false;
                // A new record is made for every entry, so reading never reuses or merges into a
                // record already in the table; a repeated key replaces the earlier record.
                player_clan_rent_car_info value = new player_clan_rent_car_info();
                // On failure the method returns false, keeping the entries already read and
                // dropping the half-read record.
                if (!Internal.Deserialize(Istream, (IObjectBase)value))
                    return false;
                SetCarTable(key, value);
            }
        }

        return true;
    }

    #endregion
    public Dictionary<Int64, player_clan_rent_car_info> GetCarTable()
    {
        return carTable_;
    }

    public bool GetCarTable(Int64 key, out player_clan_rent_car_info value)
    {
        // Misses return false with value set to null.
        return carTable_.TryGetValue(key, out value);
    }

    public void SetCarTable(Int64 key, player_clan_rent_car_info value)
    {
        // Overwrites any record already stored under key; the object passed is stored as is.
        carTable_[key] = value;
    }
}
}
