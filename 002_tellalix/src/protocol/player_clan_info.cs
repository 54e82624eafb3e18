/*
 * Defines message types that can be copied, merged, measured and written to or read from a binary
 * stream through a shared object interface. The types are a list of clan mission history records,
 * short-keyed integer property tables, two short-keyed tables of nested records, and a record
 * holding integer and text tables plus a raw byte block. Every type follows the same pattern:
 * Clear empties state, MergeFrom folds another instance in, CopyFrom is Clear followed by
 * MergeFrom, and the copy constructor and Clone reuse MergeFrom on an empty object. Serialize
 * writes each collection as a uint count followed by its entries, Deserialize reads them back in
 * the same order, and Size adds up the byte counts of those same parts.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{

/// <summary>
/// Ordered list of clan mission history records, kept in a plain array that is resized on every
/// add, remove or merge rather than in a growable list.
/// </summary>
public class player_clan_mission_history_list_info : IObjectBase
{
    /// <summary>
    /// Starts as an empty array, so Size, Serialize and MergeFrom can read Length on a fresh
    /// instance; SetListInfo can later replace it with whatever array the caller passes.
    /// </summary>
    private player_clan_mission_history_info[] listInfo_ = new player_clan_mission_history_info[0];

    public player_clan_mission_history_list_info()
    {
    }

    /// <summary>
    /// Merging into a fresh, empty array yields the same element sequence as the source, which
    /// makes this a copy.
    /// </summary>
    public player_clan_mission_history_list_info(player_clan_mission_history_list_info from)
    {
        MergeFrom(from);
    }

    /// <summary>
    /// One TypeInfo is shared by every instance; StaticTypeInfo and RuntimeTypeInfo both return it.
    /// </summary>
    private static TypeInfo player_clan_mission_history_list_infoTypeInfo_ = new TypeInfo(243990959u, 1, "revol.protocol.player_clan_mission_history_list_info");
    public static TypeInfo StaticTypeInfo()
    {
        return player_clan_mission_history_list_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    /// <summary>
    /// Returns an empty instance of the same type, unlike Clone, which also carries the contents.
    /// </summary>
    public IObjectBase NewInstance()
    {
        return new player_clan_mission_history_list_info();
    }

    public IObjectBase Clone()
    {
        return new player_clan_mission_history_list_info(this);
    }

    /// <summary>
    /// Array.Resize to zero allocates a new empty array, so an array handed out earlier by
    /// GetListInfo keeps its elements.
    /// </summary>
    public void Clear()
    {
        Array.Resize(ref listInfo_, 0);
    }

    /// <summary>
    /// No field is required, so an instance counts as initialized in any state.
    /// </summary>
    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Counts the 4-byte uint count prefix plus each record's size from Internal.Size, the same
    /// parts Serialize writes. With two records of 10 and 14 bytes, the result is 4 + 10 + 14 = 28.
    /// </summary>
    public int Size()
    {
        int size = 0;
        size += 4; // sizeof (uint)
        for (uint i = 0; i != listInfo_.Length; ++i)
        {
            size += Internal.Size(listInfo_[i]);
        }

        return size;
    }

    /// <summary>
    /// The cast throws InvalidCastException when from is a different IObjectBase type.
    /// </summary>
    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((player_clan_mission_history_list_info)from);
    }

    public void CopyFrom(player_clan_mission_history_list_info from)
    {
        // Without this guard, Clear would also empty the source, since it is the same object, and
        // the merge would then copy nothing.
        if (ReferenceEquals(from, this))
            return;

        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((player_clan_mission_history_list_info)from);
    }

    public void MergeFrom(player_clan_mission_history_list_info from)
    {
        // Merging an instance into itself is a no-op instead of doubling its list.
        if (ReferenceEquals(from, this))
            return;

        // Appends rather than replaces. With 2 records here and 3 in from, the array grows to 5,
        // and from's records land at indexes 2 to 4.
        int cursor = listInfo_.Length;
        Array.Resize(ref listInfo_, cursor + from.listInfo_.Length);
        Array.Copy(from.listInfo_, 0, listInfo_, cursor, from.listInfo_.Length);
    }

    public bool Serialize(Stream stream)
    {
        // The writer is not disposed, since disposing a BinaryWriter would also close the caller's
        // stream.
        BinaryWriter writer = new BinaryWriter(stream);

        // The count goes first so Deserialize knows how many records follow.
        uint listInfo_Length = (uint)listInfo_.Length;
        if (!Internal.Serialize(writer, listInfo_Length))
        {
            return false;
        }
        for (uint i = 0; i < listInfo_Length ; ++i )
        {
            // On the first failure this returns false with the earlier bytes already written to
            // the stream; nothing is rolled back.
            if (!Internal.Serialize(writer, listInfo_[i]))
            {
                return false;
            }
        }

        return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);

        uint listInfo_Length = 0;
        if (!Internal.Deserialize(reader, out listInfo_Length))
        {
            return false;
        }
        // Records are gathered in a temporary list and assigned to the field only after all of
        // them read successfully, so a failure leaves the current contents untouched. A success
        // replaces the old list rather than adding to it.
        List<player_clan_mission_history_info> listInfo_Items = new List<player_clan_mission_history_info>();
        for (uint i = 0; i < listInfo_Length ; ++i )
        {
            // A fresh record per entry, filled in place by Internal.Deserialize.
            player_clan_mission_history_info tmp_listInfo_ = new player_clan_mission_history_info();
            if (!Internal.Deserialize(reader, tmp_listInfo_))
            {
                return false;
            }
            listInfo_Items.Add(tmp_listInfo_);
        }
        listInfo_ = listInfo_Items.ToArray();

        return true;
    }

    /// <summary>
    /// Returns the live array, not a copy. Writing into it changes this object, but a later Add,
    /// Remove or Clear swaps in a new array that the caller's reference no longer sees.
    /// </summary>
    public player_clan_mission_history_info[] GetListInfo()
    {
        return listInfo_;
    }

    /// <summary>
    /// Throws IndexOutOfRangeException for an index outside 0 to Length - 1.
    /// </summary>
    public player_clan_mission_history_info GetListInfo(int index)
    {
        return listInfo_[index];
    }

    /// <summary>
    /// Stores the caller's array reference as is, so later writes through either reference are
    /// visible to both.
    /// </summary>
    public void SetListInfo(player_clan_mission_history_info[] listInfo)
    {
        listInfo_ = listInfo;
    }

    public void AddListInfo(player_clan_mission_history_info listInfo)
    {
        // Each add reallocates and copies the whole array, so building n records this way costs on
        // the order of n² element copies.
        Array.Resize(ref listInfo_, listInfo_.Length + 1);
        listInfo_[listInfo_.Length-1] = listInfo;
    }

    public void RemoveListInfo(player_clan_mission_history_info listInfo)
    {
        // Matches by reference identity, not value equality, and stops at the first match, so only
        // one occurrence is removed.
        int current = 0;
        for (; current < listInfo_.Length; ++current)
        {
            if (ReferenceEquals(listInfo_[current], listInfo))
                break;
        }
        // When no element matches, the array is left unchanged.
        if (current == listInfo_.Length)
            return;

        // Shifts later elements one slot left over the removed one, then drops the duplicated last
        // slot. Removing B from [A, B, C] first gives [A, C, C], and the resize trims it to [A,
        // C].
        for (; current < listInfo_.Length - 1; ++current)
        {
            listInfo_[current] = listInfo_[current + 1];
        }
        Array.Resize(ref listInfo_, listInfo_.Length - 1);
    }
}

/// <summary>
/// Short-keyed table of int values. player_gift_player_info and player_crew_info use the same
/// layout and methods.
/// </summary>
public class player_gift_count_info : IObjectBase
{
    private Dictionary<short, int> propTable_ = new Dictionary<short, int>();

    public player_gift_count_info()
    {
    }

    public player_gift_count_info(player_gift_count_info from)
    {
        MergeFrom(from);
    }

    private static TypeInfo player_gift_count_infoTypeInfo_ = new TypeInfo(223299551u, 1, "revol.protocol.player_gift_count_info");
    public static TypeInfo StaticTypeInfo()
    {
        return player_gift_count_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new player_gift_count_info();
    }

    public IObjectBase Clone()
    {
        return new player_gift_count_info(this);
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
    /// Every entry is a fixed 2-byte key plus a 4-byte value after the 4-byte count, so no
    /// per-entry lookup is needed. Three entries give 4 + 6 + 12 = 22 bytes.
    /// </summary>
    public int Size()
    {
        int size = 0;
        size += 4; // sizeof (uint)
        size += 2 * propTable_.Count; // keys are all fixed size
        size += 4 * propTable_.Count; // values are all fixed size

        return size;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((player_gift_count_info)from);
    }

    public void CopyFrom(player_gift_count_info from)
    {
        if (ReferenceEquals(from, this))
            return;

        // Clearing first keeps keys that exist only here from surviving the copy.
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((player_gift_count_info)from);
    }

    public void MergeFrom(player_gift_count_info from)
    {
        if (ReferenceEquals(from, this))
            return;

        // Keys from from overwrite matching keys here, and keys present only here are kept.
        // Merging {1:5} into {1:2, 3:7} gives {1:5, 3:7}.
        foreach (KeyValuePair<short, int> item in from.GetPropTable())
        {
            SetPropTable(item.Key, item.Value);
        }
    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);

        uint propTable_Length = (uint)propTable_.Count;
        if (!Internal.Serialize(writer, propTable_Length))
        {
            return false;
        }
        // Entries are written in Dictionary enumeration order, which is not sorted by key, so two
        // tables with equal contents need not produce identical bytes.
        foreach (var item in propTable_)
        {
            if (!Internal.Serialize(writer, item.Key))
            {
                return false;
            }
            if (!Internal.Serialize(writer, item.Value))
            {
                return false;
            }
        }

        return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);

        uint propTable_Length = 0;
        if (!Internal.Deserialize(reader, out propTable_Length))
        {
            return false;
        }
        // The table is not cleared first. Read entries are added on top of existing ones, a key
        // repeated in the stream keeps its last value, and a failure part way through leaves the
        // entries read so far in place.
        for (uint i = 0; i < propTable_Length; ++i)
        {
            short propTable_Key;
            if (!Internal.Deserialize(reader, out propTable_Key))
            {
                return false;
            }
            int propTable_Value;
            if (!Internal.Deserialize(reader, out propTable_Value))
            {
                return false;
            }
            SetPropTable(propTable_Key, propTable_Value);
        }

        return true;
    }

    public Dictionary<short, int> GetPropTable()
    {
        return propTable_;
    }

    /// <summary>
    /// Use this overload to tell a missing key from a stored zero.
    /// </summary>
    public bool GetPropTable(short key, out int value)
    {
        return propTable_.TryGetValue(key, out value);
    }

    public int GetPropTable(short key)
    {
        // A missing key yields 0, the same result as a stored 0.
        int value = 0;
        propTable_.TryGetValue(key, out value);
        return value;
    }

    public void SetPropTable(short key, int value)
    {
        // Indexer assignment adds a new key or overwrites an existing one, so duplicates never
        // throw.
        propTable_[key] = value;
    }
}

/// <summary>
/// Short-keyed int table with the same layout as player_gift_count_info; it is the value type
/// stored in player_gift_player_table_info.
/// </summary>
public class player_gift_player_info : IObjectBase
{
    private Dictionary<short, int> propTable_ = new Dictionary<short, int>();

    public player_gift_player_info()
    {
    }

    public player_gift_player_info(player_gift_player_info from)
    {
        MergeFrom(from);
    }

    private static TypeInfo player_gift_player_infoTypeInfo_ = new TypeInfo(116430783u, 1, "revol.protocol.player_gift_player_info");
    public static TypeInfo StaticTypeInfo()
    {
        return player_gift_player_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new player_gift_player_info();
    }

    public IObjectBase Clone()
    {
        return new player_gift_player_info(this);
    }

    public void Clear()
    {
        propTable_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    public int Size()
    {
        int size = 0;
        size += 4; // sizeof (uint)
        // An empty table is just the 4-byte count; one entry makes it 4 + 2 + 4 = 10.
        size += 2 * propTable_.Count; // keys are all fixed size
        size += 4 * propTable_.Count; // values are all fixed size

        return size;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((player_gift_player_info)from);
    }

    public void CopyFrom(player_gift_player_info from)
    {
        if (ReferenceEquals(from, this))
            return;

        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((player_gift_player_info)from);
    }

    public void MergeFrom(player_gift_player_info from)
    {
        if (ReferenceEquals(from, this))
            return;

        // Values from from win on shared keys, and the other keys here stay.
        foreach (KeyValuePair<short, int> item in from.GetPropTable())
        {
            SetPropTable(item.Key, item.Value);
        }
    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);

        uint propTable_Length = (uint)propTable_.Count;
        if (!Internal.Serialize(writer, propTable_Length))
        {
            return false;
        }
        foreach (var item in propTable_)
        {
            if (!Internal.Serialize(writer, item.Key))
            {
                return false;
            }
            if (!Internal.Serialize(writer, item.Value))
            {
                return false;
            }
        }

        return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);

        uint propTable_Length = 0;
        if (!Internal.Deserialize(reader, out propTable_Length))
        {
            return false;
        }
        // Entries are merged into the existing table rather than replacing it, and whatever was
        // read before a failure stays applied.
        for (uint i = 0; i < propTable_Length; ++i)
        {
            short propTable_Key;
            if (!Internal.Deserialize(reader, out propTable_Key))
            {
                return false;
            }
            int propTable_Value;
            if (!Internal.Deserialize(reader, out propTable_Value))
            {
                return false;
            }
            SetPropTable(propTable_Key, propTable_Value);
        }

        return true;
    }

    public Dictionary<short, int> GetPropTable()
    {
        return propTable_;
    }

    public bool GetPropTable(short key, out int value)
    {
        return propTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// Returns 0 when the key is absent; use the out overload to detect absence.
    /// </summary>
    public int GetPropTable(short key)
    {
        int value = 0;
        propTable_.TryGetValue(key, out value);
        return value;
    }

    public void SetPropTable(short key, int value)
    {
        propTable_[key] = value;
    }
}

/// <summary>
/// Table of player_gift_player_info records keyed by short.
/// </summary>
public class player_gift_player_table_info : IObjectBase
{
    private Dictionary<short, player_gift_player_info> giftPlayerTable_ = new Dictionary<short, player_gift_player_info>();

    public player_gift_player_table_info()
    {
    }

    public player_gift_player_table_info(player_gift_player_table_info from)
    {
        MergeFrom(from);
    }

    private static TypeInfo player_gift_player_table_infoTypeInfo_ = new TypeInfo(73806287u, 1, "revol.protocol.player_gift_player_table_info");
    public static TypeInfo StaticTypeInfo()
    {
        return player_gift_player_table_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new player_gift_player_table_info();
    }

    public IObjectBase Clone()
    {
        return new player_gift_player_table_info(this);
    }

    public void Clear()
    {
        giftPlayerTable_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Keys are a fixed 2 bytes each, but each value is a nested table whose size depends on its
    /// entry count, so values are summed one by one. For one key whose record Internal.Size reports
    /// as 16 bytes, the total is 4 + 2 + 16 = 22.
    /// </summary>
    public int Size()
    {
        int size = 0;
        size += 4; // sizeof (uint)
        size += 2 * giftPlayerTable_.Count; // keys are all fixed size
        foreach (var item in giftPlayerTable_)
        {
            size += Internal.Size(item.Value);
        }

        return size;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((player_gift_player_table_info)from);
    }

    public void CopyFrom(player_gift_player_table_info from)
    {
        if (ReferenceEquals(from, this))
            return;

        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((player_gift_player_table_info)from);
    }

    public void MergeFrom(player_gift_player_table_info from)
    {
        if (ReferenceEquals(from, this))
            return;

        // Stores from's record objects themselves, not copies. After MergeFrom, CopyFrom or Clone,
        // both tables hold the same player_gift_player_info instances, so a change to a nested
        // record through one table shows in the other.
        foreach (KeyValuePair<short, player_gift_player_info> item in from.GetGiftPlayerTable())
        {
            SetGiftPlayerTable(item.Key, item.Value);
        }
    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);

        uint giftPlayerTable_Length = (uint)giftPlayerTable_.Count;
        if (!Internal.Serialize(writer, giftPlayerTable_Length))
        {
            return false;
        }
        foreach (var item in giftPlayerTable_)
        {
            // Each entry is written as its key followed by the whole nested record.
            if (!Internal.Serialize(writer, item.Key))
            {
                return false;
            }
            if (!Internal.Serialize(writer, item.Value))
            {
                return false;
            }
        }

        return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);

        uint giftPlayerTable_Length = 0;
        if (!Internal.Deserialize(reader, out giftPlayerTable_Length))
        {
            return false;
        }
        for (uint i = 0; i < giftPlayerTable_Length; ++i)
        {
            short giftPlayerTable_Key;
            if (!Internal.Deserialize(reader, out giftPlayerTable_Key))
            {
                return false;
            }
            // A new record is built per entry. A key already present gets this record in place of
            // its old one; the two records are not merged.
            player_gift_player_info giftPlayerTable_Value = new player_gift_player_info();
            if (!Internal.Deserialize(reader, giftPlayerTable_Value))
            {
                return false;
            }
            SetGiftPlayerTable(giftPlayerTable_Key, giftPlayerTable_Value);
        }

        return true;
    }

    public Dictionary<short, player_gift_player_info> GetGiftPlayerTable()
    {
        return giftPlayerTable_;
    }

    public bool GetGiftPlayerTable(short key, out player_gift_player_info value)
    {
        return giftPlayerTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// Stores the given record by reference, replacing any record already under that key.
    /// </summary>
    public void SetGiftPlayerTable(short key, player_gift_player_info value)
    {
        giftPlayerTable_[key] = value;
    }
}


/// <summary>
/// Holds an int property table, a text table and a raw byte block, which are always written and
/// read in that order.
/// </summary>
public class player_ghost_play_table_info : IObjectBase
{
    private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
    private Dictionary<short, string> textTable_ = new Dictionary<short, string>();
    /// <summary>
    /// Starts as an empty byte array, so Size and MergeFrom can read Length on a fresh instance.
    /// </summary>
    private byte[] ghostInfo_ = new byte[0];

    public player_ghost_play_table_info()
    {
    }

    public player_ghost_play_table_info(player_ghost_play_table_info from)
    {
        MergeFrom(from);
    }

    private static TypeInfo player_ghost_play_table_infoTypeInfo_ = new TypeInfo(168044527u, 1, "revol.protocol.player_ghost_play_table_info");
    public static TypeInfo StaticTypeInfo()
    {
        return player_ghost_play_table_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new player_ghost_play_table_info();
    }

    public IObjectBase Clone()
    {
        return new player_ghost_play_table_info(this);
    }

    public void Clear()
    {
        propTable_.Clear();
        textTable_.Clear();
        Array.Resize(ref ghostInfo_, 0);
    }

    public bool Initialized()
    {
        return true;
    }

    /// <summary>
    /// Three length-prefixed parts: 4 bytes plus 6 per property, 4 bytes plus 2 per text key plus
    /// each string's size from Internal.SizeUnicodeString, and 4 bytes plus one per ghost byte. One
    /// property, no text and 10 bytes give 4 + 6 + 4 + 0 + 4 + 10 = 28.
    /// </summary>
    public int Size()
    {
        int size = 0;
        size += 4; // sizeof (uint)
        size += 2 * propTable_.Count; // keys are all fixed size
        size += 4 * propTable_.Count; // values are all fixed size
        size += 4; // sizeof (uint)
        size += 2 * textTable_.Count; // keys are all fixed size
        foreach (var item in textTable_)
        {
            size += Internal.SizeUnicodeString(item.Value);
        }
        size += 4; // sizeof (uint)
        size += 1 * ghostInfo_.Length;

        return size;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((player_ghost_play_table_info)from);
    }

    public void CopyFrom(player_ghost_play_table_info from)
    {
        if (ReferenceEquals(from, this))
            return;

        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((player_ghost_play_table_info)from);
    }

    public void MergeFrom(player_ghost_play_table_info from)
    {
        if (ReferenceEquals(from, this))
            return;

        // Both tables merge key by key, with from's values winning.
        foreach (KeyValuePair<short, int> item in from.GetPropTable())
        {
            SetPropTable(item.Key, item.Value);
        }
        foreach (KeyValuePair<short, string> item in from.GetTextTable())
        {
            SetTextTable(item.Key, item.Value);
        }
        // The byte block is appended, not replaced. Three bytes here and two in from become five,
        // with from's bytes at indexes 3 and 4.
        int cursor = ghostInfo_.Length;
        Array.Resize(ref ghostInfo_, cursor + from.ghostInfo_.Length);
        Array.Copy(from.ghostInfo_, 0, ghostInfo_, cursor, from.ghostInfo_.Length);
    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);

        uint propTable_Length = (uint)propTable_.Count;
        if (!Internal.Serialize(writer, propTable_Length))
        {
            return false;
        }
        foreach (var item in propTable_)
        {
            if (!Internal.Serialize(writer, item.Key))
            {
                return false;
            }
            if (!Internal.Serialize(writer, item.Value))
            {
                return false;
            }
        }
        // The text table follows the property table with its own uint count.
        uint textTable_Length = (uint)textTable_.Count;
        if (!Internal.Serialize(writer, textTable_Length))
        {
            return false;
        }
        foreach (var item in textTable_)
        {
            if (!Internal.Serialize(writer, item.Key))
            {
                return false;
            }
            if (!Internal.SerializeUnicodeString(writer, item.Value))
            {
                return false;
            }
        }
        // The byte block is passed to Internal.Serialize as a whole; Size counts 4 bytes plus its
        // length for it.
        if (!Internal.Serialize(writer, ghostInfo_))
        {
            return false;
        }

        return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);

        uint propTable_Length = 0;
        if (!Internal.Deserialize(reader, out propTable_Length))
        {
            return false;
        }
        // Like the other tables, properties and texts are merged into existing entries rather than
        // replacing them.
        for (uint i = 0; i < propTable_Length; ++i)
        {
            short propTable_Key;
            if (!Internal.Deserialize(reader, out propTable_Key))
            {
                return false;
            }
            int propTable_Value;
            if (!Internal.Deserialize(reader, out propTable_Value))
            {
                return false;
            }
            SetPropTable(propTable_Key, propTable_Value);
        }
        uint textTable_Length = 0;
        if (!Internal.Deserialize(reader, out textTable_Length))
        {
            return false;
        }
        for (uint i = 0; i < textTable_Length; ++i)
        {
            short textTable_Key;
            if (!Internal.Deserialize(reader, out textTable_Key))
            {
                return false;
            }
            string textTable_Value;
            if (!Internal.DeserializeUnicodeString(reader, out textTable_Value))
            {
                return false;
            }
            SetTextTable(textTable_Key, textTable_Value);
        }
        // An out argument must be assigned before the call returns, so this always overwrites
        // ghostInfo_, even when the call reports failure. Unlike the tables, the field ends up
        // holding only what this call produced.
        if (!Internal.Deserialize(reader, out ghostInfo_))
        {
            return false;
        }

        return true;
    }

    public Dictionary<short, int> GetPropTable()
    {
        return propTable_;
    }

    public bool GetPropTable(short key, out int value)
    {
        return propTable_.TryGetValue(key, out value);
    }

    public int GetPropTable(short key)
    {
        int value = 0;
        propTable_.TryGetValue(key, out value);
        return value;
    }

    public void SetPropTable(short key, int value)
    {
        propTable_[key] = value;
    }

    public Dictionary<short, string> GetTextTable()
    {
        return textTable_;
    }

    public bool GetTextTable(short key, out string value)
    {
        return textTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// TryGetValue sets value to null on a miss, so it is reset here and a missing key yields an
    /// empty string.
    /// </summary>
    public string GetTextTable(short key)
    {
        string value = string.Empty;
        if (!textTable_.TryGetValue(key, out value))
            value = string.Empty;
        return value;
    }

    public void SetTextTable(short key, string value)
    {
        textTable_[key] = value;
    }

    public byte[] GetGhostInfo()
    {
        return ghostInfo_;
    }

    /// <summary>
    /// Throws IndexOutOfRangeException for an index outside the current array.
    /// </summary>
    public byte GetGhostInfo(int index)
    {
        return ghostInfo_[index];
    }

    /// <summary>
    /// Writes in place and cannot grow the array, so an index at or past Length throws;
    /// AddGhostInfo appends.
    /// </summary>
    public void SetGhostInfo(int index, byte value)
    {
        ghostInfo_[index] = value;
    }

    /// <summary>
    /// Keeps the caller's array by reference.
    /// </summary>
    public void SetGhostInfo(byte[] value)
    {
        ghostInfo_ = value;
    }

    /// <summary>
    /// Reallocates on every byte, so passing a whole array to SetGhostInfo avoids repeated copying
    /// when there are many bytes.
    /// </summary>
    public void AddGhostInfo(byte value)
    {
        Array.Resize(ref ghostInfo_, ghostInfo_.Length + 1);
        ghostInfo_[ghostInfo_.Length-1] = value;
    }
}

/// <summary>
/// Short-keyed int table with the same layout as player_gift_count_info; it is the value type
/// stored in player_crew_table_info.
/// </summary>
public class player_crew_info : IObjectBase
{
    private Dictionary<short, int> propTable_ = new Dictionary<short, int>();

    public player_crew_info()
    {
    }

    public player_crew_info(player_crew_info from)
    {
        MergeFrom(from);
    }

    private static TypeInfo player_crew_infoTypeInfo_ = new TypeInfo(165340687u, 1, "revol.protocol.player_crew_info");
    public static TypeInfo StaticTypeInfo()
    {
        return player_crew_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new player_crew_info();
    }

    public IObjectBase Clone()
    {
        return new player_crew_info(this);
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
    /// An empty table sizes to 4 bytes; each entry adds 6.
    /// </summary>
    public int Size()
    {
        int size = 0;
        size += 4; // sizeof (uint)
        size += 2 * propTable_.Count; // keys are all fixed size
        size += 4 * propTable_.Count; // values are all fixed size

        return size;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((player_crew_info)from);
    }

    public void CopyFrom(player_crew_info from)
    {
        if (ReferenceEquals(from, this))
            return;

        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((player_crew_info)from);
    }

    public void MergeFrom(player_crew_info from)
    {
        if (ReferenceEquals(from, this))
            return;

        // Values from from win on shared keys, and the other keys here are kept.
        foreach (KeyValuePair<short, int> item in from.GetPropTable())
        {
            SetPropTable(item.Key, item.Value);
        }
    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);

        uint propTable_Length = (uint)propTable_.Count;
        if (!Internal.Serialize(writer, propTable_Length))
        {
            return false;
        }
        foreach (var item in propTable_)
        {
            if (!Internal.Serialize(writer, item.Key))
            {
                return false;
            }
            if (!Internal.Serialize(writer, item.Value))
            {
                return false;
            }
        }

        return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);

        uint propTable_Length = 0;
        if (!Internal.Deserialize(reader, out propTable_Length))
        {
            return false;
        }
        // Merges into the existing table; a key repeated in the stream keeps its last value.
        for (uint i = 0; i < propTable_Length; ++i)
        {
            short propTable_Key;
            if (!Internal.Deserialize(reader, out propTable_Key))
            {
                return false;
            }
            int propTable_Value;
            if (!Internal.Deserialize(reader, out propTable_Value))
            {
                return false;
            }
            SetPropTable(propTable_Key, propTable_Value);
        }

        return true;
    }

    public Dictionary<short, int> GetPropTable()
    {
        return propTable_;
    }

    public bool GetPropTable(short key, out int value)
    {
        return propTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// Returns 0 when the key is absent, which looks the same as a stored 0.
    /// </summary>
    public int GetPropTable(short key)
    {
        int value = 0;
        propTable_.TryGetValue(key, out value);
        return value;
    }

    public void SetPropTable(short key, int value)
    {
        propTable_[key] = value;
    }
}

/// <summary>
/// Table of player_crew_info records keyed by short, structured like player_gift_player_table_info.
/// </summary>
public class player_crew_table_info : IObjectBase
{
    private Dictionary<short, player_crew_info> crewTable_ = new Dictionary<short, player_crew_info>();

    public player_crew_table_info()
    {
    }

    public player_crew_table_info(player_crew_table_info from)
    {
        MergeFrom(from);
    }

    private static TypeInfo player_crew_table_infoTypeInfo_ = new TypeInfo(193757599u, 1, "revol.protocol.player_crew_table_info");
    public static TypeInfo StaticTypeInfo()
    {
        return player_crew_table_infoTypeInfo_;
    }

    public TypeInfo RuntimeTypeInfo()
    {
        return StaticTypeInfo();
    }

    public IObjectBase NewInstance()
    {
        return new player_crew_table_info();
    }

    public IObjectBase Clone()
    {
        return new player_crew_table_info(this);
    }

    public void Clear()
    {
        crewTable_.Clear();
    }

    public bool Initialized()
    {
        return true;
    }

    public int Size()
    {
        int size = 0;
        size += 4; // sizeof (uint)
        // Two bytes per key, plus each nested record's size summed in the loop below.
        size += 2 * crewTable_.Count; // keys are all fixed size
        foreach (var item in crewTable_)
        {
            size += Internal.Size(item.Value);
        }

        return size;
    }

    public void CopyFrom(IObjectBase from)
    {
        CopyFrom((player_crew_table_info)from);
    }

    public void CopyFrom(player_crew_table_info from)
    {
        if (ReferenceEquals(from, this))
            return;

        // Clearing first means the result holds exactly from's keys.
        Clear();
        MergeFrom(from);
    }

    public void MergeFrom(IObjectBase from)
    {
        MergeFrom((player_crew_table_info)from);
    }

    public void MergeFrom(player_crew_table_info from)
    {
        if (ReferenceEquals(from, this))
            return;

        // Copies the record references, so this table and from then share the same
        // player_crew_info objects.
        foreach (KeyValuePair<short, player_crew_info> item in from.GetCrewTable())
        {
            SetCrewTable(item.Key, item.Value);
        }
    }

    public bool Serialize(Stream stream)
    {
        BinaryWriter writer = new BinaryWriter(stream);

        uint crewTable_Length = (uint)crewTable_.Count;
        if (!Internal.Serialize(writer, crewTable_Length))
        {
            return false;
        }
        // Each entry is written as its key followed by the whole nested record.
        foreach (var item in crewTable_)
        {
            if (!Internal.Serialize(writer, item.Key))
            {
                return false;
            }
            if (!Internal.Serialize(writer, item.Value))
            {
                return false;
            }
        }

        return true;
    }

    public bool Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);

        uint crewTable_Length = 0;
        if (!Internal.Deserialize(reader, out crewTable_Length))
        {
            return false;
        }
        for (uint i = 0; i < crewTable_Length; ++i)
        {
            short crewTable_Key;
            if (!Internal.Deserialize(reader, out crewTable_Key))
            {
                return false;
            }
            // A new record is built per entry and replaces any record already under that key.
            player_crew_info crewTable_Value = new player_crew_info();
            if (!Internal.Deserialize(reader, crewTable_Value))
            {
                return false;
            }
            SetCrewTable(crewTable_Key, crewTable_Value);
        }

        return true;
    }

    public Dictionary<short, player_crew_info> GetCrewTable()
    {
        return crewTable_;
    }

    public bool GetCrewTable(short key, out player_crew_info value)
    {
        return crewTable_.TryGetValue(key, out value);
    }

    /// <summary>
    /// Stores the record by reference, replacing any existing record for the key.
    /// </summary>
    public void SetCrewTable(short key, player_crew_info value)
    {
        crewTable_[key] = value;
    }
}


} // namespace revol.protocol
