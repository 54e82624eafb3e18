/*
 * Holds one clan rental car record as two Int16-keyed tables, one of Int32 properties and one of
 * strings, and moves it to and from a binary stream. Serialize and Deserialize both handle the
 * property table first and the text table second, each as a count followed by its entries. Size
 * predicts the byte count from that same layout. Instances are stored as the values of
 * player_clan_rent_car_table_info, which serializes each one after its Int64 key.
 */
using System;
using System.IO;
using System.Collections.Generic;

using PelteRa.NET.Wave;

namespace tellalix.protocol
{
public class player_clan_rent_car_info : IObjectBase
{
    /// <summary>
    /// Int16 keys to Int32 values; each entry counts 2 + 4 bytes in Size.
    /// </summary>
    private Dictionary<Int16, Int32> propTable_ = new Dictionary<Int16, Int32>();
    /// <summary>
    /// Int16 keys to strings; each value's size comes from SizeUnicodeString, so the text table's
    /// size varies with its contents.
    /// </summary>
    private Dictionary<Int16, string> textTable_ = new Dictionary<Int16, string>();

    public player_clan_rent_car_info()
    {
    }

    public player_clan_rent_car_info(player_clan_rent_car_info from)
    {
        // Starts from the empty tables created by the field initializers, so the merge here is a
        // full copy of from.
        MergeFrom(from);
    }
    /// <summary>
    /// One TypeInfo is shared by every instance and returned by both type info methods.
    /// </summary>
    private static TypeInfo player_clan_rent_car_infoTypeInfo_ = new TypeInfo(48649679, 1, "tellalix.protocol.player_clan_rent_car_info");
    public static TypeInfo StaticTypeInfo()
    {
        return player_clan_rent_car_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    #region IObjectBase Members

    public IObjectBase NewInstance()
    {
        return new player_clan_rent_car_info();
    }

    public IObjectBase Clone()
    {
        return new player_clan_rent_car_info(this);
    }

    public void Clear()
    {
        propTable_.Clear();
        textTable_.Clear();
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
        // Worked case: one property and two text entries give 4 + 2 + 4 = 10 for the property
        // table, then 4 + 2*2 = 8 for the text table plus the SizeUnicodeString of both values.
        bytesize += 2 * propTable_.Count;
        bytesize += 4 * propTable_.Count;
        // textTable
        bytesize += 4;
        bytesize += 2 * textTable_.Count;
        foreach (var i in textTable_)
        {
            bytesize += Internal.SizeUnicodeString(i.Value);
        }

        return bytesize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((player_clan_rent_car_info)from);
    }

    public void CopyFrom(player_clan_rent_car_info from)
    {
        if(Object.ReferenceEquals(from, this))
            return;
        Clear();
        // Clearing first makes this a replace; MergeFrom alone would keep keys present only in
        // this object.
        MergeFrom(from);
    }
    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((player_clan_rent_car_info)from);
    }

    public void MergeFrom(player_clan_rent_car_info from)
    {
        // A self-merge would change nothing, so it returns early; otherwise each entry of from
        // overwrites the entry with the same key here and keys missing from from are kept.
        if(Object.ReferenceEquals(from, this))
            return;
        // propTable_
        foreach (var i in from.GetPropTable())
            SetPropTable(i.Key, i.Value);
        // textTable_
        foreach (var i in from.GetTextTable())
            SetTextTable(i.Key, i.Value);
    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter Ostream = new BinaryWriter(stream);
        // propTable
        { 
            uint length = (uint)propTable_.Count;
            // The count goes first so Deserialize knows how many pairs follow; a false return
            // stops writing, leaving earlier bytes in the stream.
            if (!Internal.Serialize(Ostream, length))
                return false;
            foreach (var i in propTable_)
            {
                if (!Internal.Serialize(Ostream, i.Key))
                    return false;
                if (!Internal.Serialize(Ostream, i.Value))
                    return false;
            }
        }
        // textTable
        { 
            uint length = (uint)textTable_.Count;
            if (!Internal.Serialize(Ostream, length))
                return false;
            // Text entries are written in Dictionary enumeration order, not sorted by key.
            foreach (var i in textTable_)
            {
                if (!Internal.Serialize(Ostream, i.Key))
                    return false;
                if (!Internal.SerializeUnicodeString(Ostream, i.Value))
                    return false;
            }
        }

        return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader Istream = new BinaryReader(stream);
        // propTable
        { 
            uint length = 0;
            // A failed count read returns false before either table is touched.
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
                // Adds to what the table already holds, so reading into a non-empty object merges,
                // and a duplicated key in the stream keeps its last value.
                SetPropTable(key, value);
            }
        }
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
                // On a failed string read the loop returns false, keeping the entries already
                // added; callers that need an all-or-nothing read should use a fresh or cleared
                // instance.
                SetTextTable(key, value);
            }
        }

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
        propTable_.TryGetValue(key, out value);
        // Missing keys yield 0, the same as a stored 0; use the out overload to tell them apart.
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

    /// <summary>
    /// A missing key returns an empty string.
    /// </summary>
    public string GetTextTable(Int16 key)
    {
        string value = string.Empty;
        // TryGetValue leaves value null on a miss, hence the reset to string.Empty.
        if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
        return value;
    }

    public void SetTextTable(Int16 key, string value)
    {
        // Replaces any value already stored for key.
        textTable_[key] = value;
    }
}
}
