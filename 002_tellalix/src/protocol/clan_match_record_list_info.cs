/*
 * Holds an ordered list of clan match records in a plain array and moves it to and from a binary
 * stream. The stream layout is a count followed by each record in turn. The array is resized by
 * exactly one element on every add and remove. MergeFrom appends the other list's records after
 * the existing ones, and Deserialize replaces the whole array only once every record has been
 * read.
 */
using System;
using System.IO;
using System.Collections.Generic;

using PelteRa.NET.Wave;

namespace tellalix.protocol
{
public class clan_match_record_list_info : IObjectBase
{
    /// <summary>
    /// Starts as an empty array, not null, so Length and the loops in Size and Serialize work on a
    /// new instance.
    /// </summary>
    private clan_match_record_info[] recordList_ = new clan_match_record_info[0];

    public clan_match_record_list_info()
    {
    }

    public clan_match_record_list_info(clan_match_record_list_info from)
    {
        MergeFrom(from);
    }
    private static TypeInfo clan_match_record_list_infoTypeInfo_ = new TypeInfo(161716239, 1, "tellalix.protocol.clan_match_record_list_info");
    public static TypeInfo StaticTypeInfo()
    {
        return clan_match_record_list_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    #region IObjectBase Members

    public IObjectBase NewInstance()
    {
        return new clan_match_record_list_info();
    }

    public IObjectBase Clone()
    {
        return new clan_match_record_list_info(this);
    }

    public void Clear()
    {
        // Resizing to zero leaves recordList_ as an empty array, keeping the non-null rule that
        // the other methods rely on.
        Array.Resize(ref recordList_, 0);
    }

    public bool Initialized()
    {
        return true;
    }

    public int Size()
    {
        int bytesize = 0;

        // recordList
        bytesize += 4;
        // Worked case: two records give 4 for the count plus each record's own size as reported by
        // Internal.Size.
        for (uint i = 0; i != recordList_.Length; ++i)
        {
            bytesize += Internal.Size((IObjectBase)recordList_[i]);
        }

        return bytesize;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((clan_match_record_list_info)from);
    }

    public void CopyFrom(clan_match_record_list_info from)
    {
        if(Object.ReferenceEquals(from, this))
            return;
        Clear();
        MergeFrom(from);
    }
    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((clan_match_record_list_info)from);
    }

    public void MergeFrom(clan_match_record_list_info from)
    {
        if(Object.ReferenceEquals(from, this))
            return;
        // recordList_
        {
            int count = recordList_.Length;
            // Appends rather than replaces: with 2 records here and 3 in from, the array grows to
            // 5 and from's records land at indices 2 to 4, in their original order.
            Array.Resize(ref recordList_, count + from.recordList_.Length);
            Array.Copy(from.recordList_, 0, recordList_, count, from.recordList_.Length);
        }
    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter Ostream = new BinaryWriter(stream);
        // recordList
        { 
            uint length = (uint)recordList_.Length;
            if (!Internal.Serialize(Ostream, length))
                return false;
            for (uint i = 0; i < length; ++i)
            {
                if (!Internal.Serialize(Ostream, (IObjectBase)recordList_[i]))
                    return false;
            }
        }

        return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader Istream = new BinaryReader(stream);
        // recordList
        { 
            uint length = 0;
            if (!Internal.Deserialize(Istream, out length))
                return false;
            // Records are gathered in a list and stored only after all of them are read. A failed
            // read therefore leaves the previous array untouched, while success replaces the
            // existing records rather than adding to them.
            List<clan_match_record_info> records = new List<clan_match_record_info>();
            for (uint i = 0; i < length; ++i)
            {
                clan_match_record_info value = new clan_match_record_info();
                if (!Internal.Deserialize(Istream, (IObjectBase)value))
                    return false;
                records.Add(value);
            }
            recordList_ = records.ToArray();
        }

        return true;
    }

    #endregion
    public clan_match_record_info[] GetRecordList()
    {
        return recordList_;
    }

    public clan_match_record_info GetRecordList(int index)
    {
        // The index is not checked here; a value outside 0 to Length - 1 throws
        // IndexOutOfRangeException.
        return recordList_[index];
    }

    public void SetRecordList(clan_match_record_info[] recordList)
    {
        // Keeps the caller's array itself, so later changes to that array show up in this object
        // and in what Serialize writes.
        recordList_ = recordList;
    }

    public void AddRecordList(clan_match_record_info recordList)
    {
        // Each call allocates a new array one element longer and copies the old elements, so
        // adding n records one at a time copies O(n²) elements in total.
        Array.Resize(ref recordList_, recordList_.Length + 1);
        recordList_[recordList_.Length - 1] = recordList;
    }

    public void RemoveRecordList(clan_match_record_info recordList)
    {
        int i;
        for (i = 0; i < recordList_.Length; i++)
        {
            // Matches by reference, not by contents, and stops at the first match, so only one
            // occurrence is removed.
            if (Object.ReferenceEquals(recordList_[i], recordList))
                break;
        }
        // When nothing matches, the array is left as it was.
        if (i == recordList_.Length)
            return;
        // Worked case: removing b from [a, b, c] stops with i at 1, moves c into index 1, then
        // resizes the array to [a, c].
        for (; i < recordList_.Length - 1; i++)
        {
            recordList_[i] = recordList_[i + 1];
        }
        Array.Resize(ref recordList_, recordList_.Length - 1);
    }
}
}
