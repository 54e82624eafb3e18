/*
 * Defines seven IObjectBase message types for badge gacha entries, league reward tables,
 * achievement tables and league race tables, each with the same set of copy, size and binary
 * read/write methods. Serialize and Deserialize go through the fields in one fixed order, using a
 * BinaryWriter or BinaryReader over the caller's stream and handing each field to Internal. Both
 * stop with false at the first failed step. The types nest: the list holds game_badge_gacha_info
 * entries, the reward table holds item and achievement tables, and the race table holds race info
 * that wraps track info. Copies and merges assign nested objects by reference, so the source and
 * the copy share them.
 */
#pragma warning disable 414, 1591

namespace tellalix.protocol
{
using PelteRa.NET.Wave;

/// <summary>
/// Holds a short ratio, two int dates and one nested game_item_info. The numbers default to zero
/// and the nested object starts as a fresh empty instance, so GetItemInfo returns null only after
/// SetItemInfo is given null.
/// </summary>
public class game_badge_gacha_info : IObjectBase 
{
	public game_badge_gacha_info() 
	{
	}

	/// <summary>
	/// Calling MergeFrom on a freshly built object overwrites every field, so the result matches
	/// from, but itemInfo_ then refers to the very same game_item_info as from.
	/// </summary>
	public game_badge_gacha_info(game_badge_gacha_info from) 
	{
		MergeFrom(from);
	}

	/// <summary>
	/// One TypeInfo per class, shared by all its instances and returned by both StaticTypeInfo and
	/// RuntimeTypeInfo, so every instance reports the identical object.
	/// </summary>
	static private TypeInfo game_badge_gacha_infoTypeInfo_ = new TypeInfo(213465375, 1, "tellalix.protocol.game_badge_gacha_info");
	static public TypeInfo StaticTypeInfo() 
	{
		return game_badge_gacha_infoTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new game_badge_gacha_info();
	}

	public IObjectBase Clone()
	{
		return new game_badge_gacha_info(this);
	}
	
	/// <summary>
	/// Zeroes the numbers and empties the held game_item_info in place instead of replacing it. If
	/// that object is shared with another instance through MergeFrom or Clone, the other instance
	/// sees it emptied too.
	/// </summary>
	public void Clear()
	{
		ratio_ = 0;
		startDate_ = 0;
		endDate_ = 0;
		itemInfo_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}
	
	/// <summary>
	/// Sums Internal's size for each field in the order Serialize writes them; keep the two in step
	/// when adding a field.
	/// </summary>
	public int Size()
	{
		int size = 0;

		size += Internal.Size(ratio_);
		size += Internal.Size(startDate_);
		size += Internal.Size(endDate_);
		size += Internal.Size(itemInfo_);
		return size;
	}
	
	public void CopyFrom(IObjectBase from) 
	{
		// The cast throws InvalidCastException when from is another IObjectBase type; the same
		// holds for each IObjectBase overload of CopyFrom and MergeFrom in this file.
		CopyFrom((game_badge_gacha_info)from);
	}

	public void CopyFrom(game_badge_gacha_info from) 
	{
		// Without this guard, Clear would wipe the source before MergeFrom read from it, leaving
		// an empty object.
		if (from == this) return;
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_badge_gacha_info)from);
	}

	/// <summary>
	/// Every field is overwritten rather than combined, so for this class merge and copy give the
	/// same values. itemInfo_ is assigned by reference, not cloned.
	/// </summary>
	public void MergeFrom(game_badge_gacha_info from)
	{
		if (from == this) return;
		SetRatio(from.GetRatio());
		SetStartDate(from.GetStartDate());
		SetEndDate(from.GetEndDate());
		SetItemInfo(from.GetItemInfo());
		}

	/// <summary>
	/// The writer is left undisposed, which keeps the caller's stream open, because disposing a
	/// BinaryWriter closes its stream. On a false return the earlier fields have already been
	/// written, so the stream holds a partial record.
	/// </summary>
	public bool Serialize(System.IO.Stream stream) 
	{
		System.IO.BinaryWriter w = new System.IO.BinaryWriter(stream);

		if (!Internal.Serialize(w, ratio_)) return false;
		if (!Internal.Serialize(w, startDate_)) return false;
		if (!Internal.Serialize(w, endDate_)) return false;
		if (!Internal.Serialize(w, itemInfo_)) return false;

		return true;
	}

	/// <summary>
	/// Reads straight into the fields in write order, so a failure partway leaves the fields read
	/// so far overwritten and the rest as they were. itemInfo_ is passed as the existing object,
	/// not by out, so whatever Internal reads lands in that object and in any instance sharing it.
	/// </summary>
	public bool Deserialize(System.IO.Stream stream) 
	{
		System.IO.BinaryReader r = new System.IO.BinaryReader(stream);

		if (!Internal.Deserialize(r, out ratio_)) return false;
		if (!Internal.Deserialize(r, out startDate_)) return false;
		if (!Internal.Deserialize(r, out endDate_)) return false;
		if (!Internal.Deserialize(r, itemInfo_)) return false;

		return true;
	}
	
public short GetRatio() { return ratio_; }
public void SetRatio(short value) { ratio_ = value; }

public int GetStartDate() { return startDate_; }
public void SetStartDate(int value) { startDate_ = value; }

public int GetEndDate() { return endDate_; }
public void SetEndDate(int value) { endDate_ = value; }

public game_item_info GetItemInfo() { return itemInfo_; }
public void SetItemInfo(game_item_info value) { itemInfo_ = value; }

	short ratio_;
	int startDate_;
	int endDate_;
	/// <summary>
	/// Starts as an empty object so Size, Serialize, Clear and Deserialize can use it before any
	/// setter runs.
	/// </summary>
	game_item_info itemInfo_ = new game_item_info();
}

/// <summary>
/// Wraps a variable-length array of game_badge_gacha_info, written as a uint count followed by each
/// entry in array order.
/// </summary>
public class game_badge_gacha_list_info : IObjectBase 
{
	public game_badge_gacha_list_info() 
	{
	}

	public game_badge_gacha_list_info(game_badge_gacha_list_info from) 
	{
		MergeFrom(from);
	}

	static private TypeInfo game_badge_gacha_list_infoTypeInfo_ = new TypeInfo(124671007, 1, "tellalix.protocol.game_badge_gacha_list_info");
	static public TypeInfo StaticTypeInfo() 
	{
		return game_badge_gacha_list_infoTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new game_badge_gacha_list_info();
	}

	public IObjectBase Clone()
	{
		return new game_badge_gacha_list_info(this);
	}
	
	public void Clear()
	{
		// Resizing to zero gives listInfo_ a new empty array; arrays already handed out by
		// GetListInfo keep their old elements.
		System.Array.Resize(ref listInfo_, 0);
	}

	public bool Initialized()
	{
		return true;
	}
	
	public int Size()
	{
		int size = 0;

		// The 4 covers the count written first, and each entry adds its own size. For example,
		// three entries of 20 bytes each give 4 + 60 = 64.
		size += 4;
		for (uint i0 = 0; i0 != listInfo_.Length; ++i0) 
		{
			size += Internal.Size(listInfo_[i0]);
		}
		return size;
	}
	
	public void CopyFrom(IObjectBase from) 
	{
		CopyFrom((game_badge_gacha_list_info)from);
	}

	public void CopyFrom(game_badge_gacha_list_info from) 
	{
		if (from == this) return;
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_badge_gacha_list_info)from);
	}

	/// <summary>
	/// Appends from's entries after the existing ones instead of replacing them; CopyFrom gets
	/// replacement by clearing first. Array.Copy copies references, so both lists hold the same
	/// entry objects.
	/// </summary>
	public void MergeFrom(game_badge_gacha_list_info from)
	{
		// Here the guard also keeps self-merge from failing. With three entries the array would
		// grow to six, then from.listInfo_ would already be the new array, and copying six
		// elements to index 3 would run past its end.
		if (from == this) return;
		int i0 = listInfo_.Length;
		System.Array.Resize(ref listInfo_, i0 + from.listInfo_.Length);
		System.Array.Copy(from.listInfo_, 0, listInfo_, i0, from.listInfo_.Length);
	}

	public bool Serialize(System.IO.Stream stream) 
	{
		System.IO.BinaryWriter w = new System.IO.BinaryWriter(stream);

		uint len_listInfo = (uint)listInfo_.Length;
		if (!Internal.Serialize(w, len_listInfo)) return false;
		for (uint i0 = 0; i0 < len_listInfo; ++i0) 
		{
			if (!Internal.Serialize(w, listInfo_[i0])) return false;
		}

		return true;
	}

	public bool Deserialize(System.IO.Stream stream) 
	{
		System.IO.BinaryReader r = new System.IO.BinaryReader(stream);

		uint len_listInfo;
		if (!Internal.Deserialize(r, out len_listInfo)) return false;
		// A count above int.MaxValue fails at once, before any entry is read.
		if (len_listInfo > int.MaxValue) return false;
		// Entries collect in a temporary list and replace listInfo_ only after all have been read,
		// so a failed read returns false with the old contents intact. Unlike MergeFrom, a
		// successful read replaces the entries rather than appending to them.
		System.Collections.Generic.List<game_badge_gacha_info> listInfo = new System.Collections.Generic.List<game_badge_gacha_info>();
		for (uint i0 = 0; i0 < len_listInfo; ++i0) 
		{
			game_badge_gacha_info value = new game_badge_gacha_info();
			if (!Internal.Deserialize(r, value)) return false;
			listInfo.Add(value);
		}
		listInfo_ = listInfo.ToArray();

		return true;
	}
	
public game_badge_gacha_info[] GetListInfo() { return listInfo_; }
/// <summary>
/// Plain array indexing: an index outside 0 to Length - 1 throws IndexOutOfRangeException.
/// </summary>
public game_badge_gacha_info GetListInfo(int index) { return listInfo_[index]; }
/// <summary>
/// Stores the caller's array itself, so later changes to that array show through. The array must
/// not be null, because Length is read by Size, Serialize, MergeFrom and the add and remove
/// methods.
/// </summary>
public void SetListInfo(game_badge_gacha_info[] listInfo) { listInfo_ = listInfo; }
/// <summary>
/// Grows the array by one slot per call and puts the new entry last, so each call copies the whole
/// array.
/// </summary>
public void AddListInfo(game_badge_gacha_info listInfo) 
{
	System.Array.Resize(ref listInfo_, listInfo_.Length + 1);
	listInfo_[listInfo_.Length - 1] = listInfo;
}
/// <summary>
/// Removes only the first entry that is the same object as listInfo, since the element type defines
/// no equality operator and == compares references. If none matches it returns unchanged. Later
/// entries shift down one place before the array shrinks: removing b from [a, b, c] gives [a, c].
/// </summary>
public void RemoveListInfo(game_badge_gacha_info listInfo) 
{
	int i;
	for (i = 0; i < listInfo_.Length; ++i) 
	{
		if (listInfo_[i] == listInfo) break;
	}
	if (i == listInfo_.Length) return;

	for (; i < listInfo_.Length - 1; ++i)
	{
		listInfo_[i] = listInfo_[i + 1];
	}
	System.Array.Resize(ref listInfo_, listInfo_.Length - 1);
}

	/// <summary>
	/// Starts as an empty array rather than null so Length can be read before anything is added.
	/// </summary>
	game_badge_gacha_info[] listInfo_ = new game_badge_gacha_info[0];
}

/// <summary>
/// Two short-keyed tables, reward items and achievement tables. Each is written as a uint count
/// followed by key and value pairs, the reward table first.
/// </summary>
public class game_league_reward_table_info : IObjectBase 
{
	public game_league_reward_table_info() 
	{
	}

	public game_league_reward_table_info(game_league_reward_table_info from) 
	{
		MergeFrom(from);
	}

	static private TypeInfo game_league_reward_table_infoTypeInfo_ = new TypeInfo(199040895, 1, "tellalix.protocol.game_league_reward_table_info");
	static public TypeInfo StaticTypeInfo() 
	{
		return game_league_reward_table_infoTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new game_league_reward_table_info();
	}

	public IObjectBase Clone()
	{
		return new game_league_reward_table_info(this);
	}
	
	public void Clear()
	{
		rewardItemTable_.Clear();
		achieveTable_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}
	
	public int Size()
	{
		int size = 0;

		// Per table: 4 bytes for the count, 2 for each short key, plus Internal's size for each
		// value. For example, two entries whose values take 10 bytes each give 4 + 4 + 20 = 28.
		size += 4;
		size += 2 * rewardItemTable_.Count;
		foreach (var kvp in rewardItemTable_) 
		{
			size += Internal.Size(kvp.Value);
		}

		size += 4;
		size += 2 * achieveTable_.Count;
		foreach (var kvp in achieveTable_) 
		{
			size += Internal.Size(kvp.Value);
		}
		return size;
	}
	
	public void CopyFrom(IObjectBase from) 
	{
		CopyFrom((game_league_reward_table_info)from);
	}

	public void CopyFrom(game_league_reward_table_info from) 
	{
		if (from == this) return;
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_league_reward_table_info)from);
	}

	/// <summary>
	/// Adds or overwrites the source's keys but never removes keys this object already has. The
	/// values are shared by reference, not cloned.
	/// </summary>
	public void MergeFrom(game_league_reward_table_info from)
	{
		if (from == this) return;
		foreach (var kvp in from.GetRewardItemTable()) 
		{
			SetRewardItemTable(kvp.Key, kvp.Value);
		}
		foreach (var kvp in from.GetAchieveTable()) 
		{
			SetAchieveTable(kvp.Key, kvp.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream) 
	{
		System.IO.BinaryWriter w = new System.IO.BinaryWriter(stream);

		uint len_rewardItemTable = (uint)rewardItemTable_.Count;
		if (!Internal.Serialize(w, len_rewardItemTable)) return false;
		// Pairs go out in the dictionary's enumeration order, and Deserialize rebuilds them by
		// key, so the reader does not rely on that order.
		foreach (var kvp in rewardItemTable_) 
		{
			if (!Internal.Serialize(w, kvp.Key)) return false;
			if (!Internal.Serialize(w, kvp.Value)) return false;
		}

		uint len_achieveTable = (uint)achieveTable_.Count;
		if (!Internal.Serialize(w, len_achieveTable)) return false;
		foreach (var kvp in achieveTable_) 
		{
			if (!Internal.Serialize(w, kvp.Key)) return false;
			if (!Internal.Serialize(w, kvp.Value)) return false;
		}

		return true;
	}

	/// <summary>
	/// Pairs are stored straight into the existing dictionaries without clearing them first. Keys
	/// already present but absent from the stream survive, and pairs read before a failure stay in
	/// place, so call Clear first for a clean read. A key repeated in the stream keeps the last
	/// value read.
	/// </summary>
	public bool Deserialize(System.IO.Stream stream) 
	{
		System.IO.BinaryReader r = new System.IO.BinaryReader(stream);

		uint len_rewardItemTable;
		if (!Internal.Deserialize(r, out len_rewardItemTable)) return false;
		for (uint i0 = 0; i0 < len_rewardItemTable; ++i0) 
		{
			short key;
			if (!Internal.Deserialize(r, out key)) return false;
			game_item_info value = new game_item_info();
			if (!Internal.Deserialize(r, value)) return false;
			SetRewardItemTable(key, value);
		}

		uint len_achieveTable;
		if (!Internal.Deserialize(r, out len_achieveTable)) return false;
		for (uint i0 = 0; i0 < len_achieveTable; ++i0) 
		{
			short key;
			if (!Internal.Deserialize(r, out key)) return false;
			game_amateur_achieve_table_info value = new game_amateur_achieve_table_info();
			if (!Internal.Deserialize(r, value)) return false;
			SetAchieveTable(key, value);
		}

		return true;
	}
	
public System.Collections.Generic.Dictionary<short, game_item_info> GetRewardItemTable() { return rewardItemTable_; }
/// <summary>
/// TryGetValue returns false and sets value to null when the key is absent.
/// </summary>
public bool GetRewardItemTable(short key, out game_item_info value)
{
	return rewardItemTable_.TryGetValue(key, out value);
}
public void SetRewardItemTable(short key, game_item_info value) { rewardItemTable_[key] = value; }

public System.Collections.Generic.Dictionary<short, game_amateur_achieve_table_info> GetAchieveTable() { return achieveTable_; }
public bool GetAchieveTable(short key, out game_amateur_achieve_table_info value)
{
	return achieveTable_.TryGetValue(key, out value);
}
public void SetAchieveTable(short key, game_amateur_achieve_table_info value) { achieveTable_[key] = value; }

	System.Collections.Generic.Dictionary<short, game_item_info> rewardItemTable_ = new System.Collections.Generic.Dictionary<short, game_item_info>();
	System.Collections.Generic.Dictionary<short, game_amateur_achieve_table_info> achieveTable_ = new System.Collections.Generic.Dictionary<short, game_amateur_achieve_table_info>();
}

/// <summary>
/// Two short-to-int tables, each written as a uint count and then key and value pairs, props before
/// items.
/// </summary>
public class game_amateur_achieve_table_info : IObjectBase 
{
	public game_amateur_achieve_table_info() 
	{
	}

	public game_amateur_achieve_table_info(game_amateur_achieve_table_info from) 
	{
		MergeFrom(from);
	}

	static private TypeInfo game_amateur_achieve_table_infoTypeInfo_ = new TypeInfo(92240415, 1, "tellalix.protocol.game_amateur_achieve_table_info");
	static public TypeInfo StaticTypeInfo() 
	{
		return game_amateur_achieve_table_infoTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new game_amateur_achieve_table_info();
	}

	public IObjectBase Clone()
	{
		return new game_amateur_achieve_table_info(this);
	}
	
	public void Clear()
	{
		propTable_.Clear();
		itemTable_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}
	
	public int Size()
	{
		int size = 0;

		// Entries are fixed-size: 4 bytes for the count, plus 2 per short key and 4 per int value.
		// A table of three entries takes 4 + 6 + 12 = 22 bytes, and an empty one takes 4.
		size += 4;
		size += 2 * propTable_.Count;
		size += 4 * propTable_.Count;

		size += 4;
		size += 2 * itemTable_.Count;
		size += 4 * itemTable_.Count;
		return size;
	}
	
	public void CopyFrom(IObjectBase from) 
	{
		CopyFrom((game_amateur_achieve_table_info)from);
	}

	public void CopyFrom(game_amateur_achieve_table_info from) 
	{
		if (from == this) return;
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_amateur_achieve_table_info)from);
	}

	/// <summary>
	/// Both tables hold plain ints, so unlike the other map types the merged values are independent
	/// copies.
	/// </summary>
	public void MergeFrom(game_amateur_achieve_table_info from)
	{
		if (from == this) return;
		foreach (var kvp in from.GetPropTable()) 
		{
			SetPropTable(kvp.Key, kvp.Value);
		}
		foreach (var kvp in from.GetItemTable()) 
		{
			SetItemTable(kvp.Key, kvp.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream) 
	{
		System.IO.BinaryWriter w = new System.IO.BinaryWriter(stream);

		uint len_propTable = (uint)propTable_.Count;
		if (!Internal.Serialize(w, len_propTable)) return false;
		foreach (var kvp in propTable_) 
		{
			if (!Internal.Serialize(w, kvp.Key)) return false;
			if (!Internal.Serialize(w, kvp.Value)) return false;
		}

		uint len_itemTable = (uint)itemTable_.Count;
		if (!Internal.Serialize(w, len_itemTable)) return false;
		foreach (var kvp in itemTable_) 
		{
			if (!Internal.Serialize(w, kvp.Key)) return false;
			if (!Internal.Serialize(w, kvp.Value)) return false;
		}

		return true;
	}

	public bool Deserialize(System.IO.Stream stream) 
	{
		System.IO.BinaryReader r = new System.IO.BinaryReader(stream);

		// Like the other table readers, this fills the existing dictionaries key by key, so
		// earlier contents and pairs read before a failure remain.
		uint len_propTable;
		if (!Internal.Deserialize(r, out len_propTable)) return false;
		for (uint i0 = 0; i0 < len_propTable; ++i0) 
		{
			short key;
			if (!Internal.Deserialize(r, out key)) return false;
			int value;
			if (!Internal.Deserialize(r, out value)) return false;
			SetPropTable(key, value);
		}

		uint len_itemTable;
		if (!Internal.Deserialize(r, out len_itemTable)) return false;
		for (uint i0 = 0; i0 < len_itemTable; ++i0) 
		{
			short key;
			if (!Internal.Deserialize(r, out key)) return false;
			int value;
			if (!Internal.Deserialize(r, out value)) return false;
			SetItemTable(key, value);
		}

		return true;
	}
	
public System.Collections.Generic.Dictionary<short, int> GetPropTable() { return propTable_; }
public bool GetPropTable(short key, out int value)
{
	return propTable_.TryGetValue(key, out value);
}
/// <summary>
/// Returns 0 for a missing key, which looks the same as a stored 0; use the bool overload to tell
/// the two apart.
/// </summary>
public int GetPropTable(short key) 
{
	int value = 0;
	propTable_.TryGetValue(key, out value);
	return value;
}
public void SetPropTable(short key, int value) { propTable_[key] = value; }

public System.Collections.Generic.Dictionary<short, int> GetItemTable() { return itemTable_; }
public bool GetItemTable(short key, out int value)
{
	return itemTable_.TryGetValue(key, out value);
}
public int GetItemTable(short key) 
{
	int value = 0;
	itemTable_.TryGetValue(key, out value);
	return value;
}
public void SetItemTable(short key, int value) { itemTable_[key] = value; }

	System.Collections.Generic.Dictionary<short, int> propTable_ = new System.Collections.Generic.Dictionary<short, int>();
	System.Collections.Generic.Dictionary<short, int> itemTable_ = new System.Collections.Generic.Dictionary<short, int>();
}

/// <summary>
/// One short-keyed table of game_league_race_info, written as a uint count followed by key and
/// value pairs.
/// </summary>
public class game_league_race_table_info : IObjectBase 
{
	public game_league_race_table_info() 
	{
	}

	public game_league_race_table_info(game_league_race_table_info from) 
	{
		MergeFrom(from);
	}

	static private TypeInfo game_league_race_table_infoTypeInfo_ = new TypeInfo(180530623, 1, "tellalix.protocol.game_league_race_table_info");
	static public TypeInfo StaticTypeInfo() 
	{
		return game_league_race_table_infoTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new game_league_race_table_info();
	}

	public IObjectBase Clone()
	{
		return new game_league_race_table_info(this);
	}
	
	public void Clear()
	{
		raceTable_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}
	
	public int Size()
	{
		int size = 0;

		// 4 bytes for the count, 2 per short key, and Internal's size for each race value.
		size += 4;
		size += 2 * raceTable_.Count;
		foreach (var kvp in raceTable_) 
		{
			size += Internal.Size(kvp.Value);
		}
		return size;
	}
	
	public void CopyFrom(IObjectBase from) 
	{
		CopyFrom((game_league_race_table_info)from);
	}

	public void CopyFrom(game_league_race_table_info from) 
	{
		if (from == this) return;
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_league_race_table_info)from);
	}

	/// <summary>
	/// Adds or overwrites keys and shares each race object by reference with the source.
	/// </summary>
	public void MergeFrom(game_league_race_table_info from)
	{
		if (from == this) return;
		foreach (var kvp in from.GetRaceTable()) 
		{
			SetRaceTable(kvp.Key, kvp.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream) 
	{
		System.IO.BinaryWriter w = new System.IO.BinaryWriter(stream);

		uint len_raceTable = (uint)raceTable_.Count;
		if (!Internal.Serialize(w, len_raceTable)) return false;
		foreach (var kvp in raceTable_) 
		{
			if (!Internal.Serialize(w, kvp.Key)) return false;
			if (!Internal.Serialize(w, kvp.Value)) return false;
		}

		return true;
	}

	public bool Deserialize(System.IO.Stream stream) 
	{
		System.IO.BinaryReader r = new System.IO.BinaryReader(stream);

		// Reads into the existing dictionary, so pairs read before a failure stay and unrelated
		// existing keys are kept.
		uint len_raceTable;
		if (!Internal.Deserialize(r, out len_raceTable)) return false;
		for (uint i0 = 0; i0 < len_raceTable; ++i0) 
		{
			short key;
			if (!Internal.Deserialize(r, out key)) return false;
			game_league_race_info value = new game_league_race_info();
			if (!Internal.Deserialize(r, value)) return false;
			SetRaceTable(key, value);
		}

		return true;
	}
	
public System.Collections.Generic.Dictionary<short, game_league_race_info> GetRaceTable() { return raceTable_; }
public bool GetRaceTable(short key, out game_league_race_info value)
{
	return raceTable_.TryGetValue(key, out value);
}
public void SetRaceTable(short key, game_league_race_info value) { raceTable_[key] = value; }

	System.Collections.Generic.Dictionary<short, game_league_race_info> raceTable_ = new System.Collections.Generic.Dictionary<short, game_league_race_info>();
}

/// <summary>
/// Wraps one game_league_race_track_info, and every method works on that single field.
/// </summary>
public class game_league_race_info : IObjectBase 
{
	public game_league_race_info() 
	{
	}

	public game_league_race_info(game_league_race_info from) 
	{
		MergeFrom(from);
	}

	static private TypeInfo game_league_race_infoTypeInfo_ = new TypeInfo(135547439, 1, "tellalix.protocol.game_league_race_info");
	static public TypeInfo StaticTypeInfo() 
	{
		return game_league_race_infoTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new game_league_race_info();
	}

	public IObjectBase Clone()
	{
		return new game_league_race_info(this);
	}
	
	public void Clear()
	{
		trackInfo_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}
	
	public int Size()
	{
		int size = 0;

		size += Internal.Size(trackInfo_);
		return size;
	}
	
	public void CopyFrom(IObjectBase from) 
	{
		CopyFrom((game_league_race_info)from);
	}

	public void CopyFrom(game_league_race_info from) 
	{
		if (from == this) return;
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_league_race_info)from);
	}

	public void MergeFrom(game_league_race_info from)
	{
		if (from == this) return;
		// Shares the source's track object by reference, so a later Clear on either instance
		// empties the track for both.
		SetTrackInfo(from.GetTrackInfo());
		}

	public bool Serialize(System.IO.Stream stream) 
	{
		System.IO.BinaryWriter w = new System.IO.BinaryWriter(stream);

		if (!Internal.Serialize(w, trackInfo_)) return false;

		return true;
	}

	public bool Deserialize(System.IO.Stream stream) 
	{
		System.IO.BinaryReader r = new System.IO.BinaryReader(stream);

		// trackInfo_ is passed as the existing object, so the data read lands in it and in any
		// instance sharing it.
		if (!Internal.Deserialize(r, trackInfo_)) return false;

		return true;
	}
	
public game_league_race_track_info GetTrackInfo() { return trackInfo_; }
public void SetTrackInfo(game_league_race_track_info value) { trackInfo_ = value; }

	game_league_race_track_info trackInfo_ = new game_league_race_track_info();
}

/// <summary>
/// A single short-to-int table with the same layout, sizing and lookups as the prop table in
/// game_amateur_achieve_table_info.
/// </summary>
public class game_league_race_track_info : IObjectBase 
{
	public game_league_race_track_info() 
	{
	}

	public game_league_race_track_info(game_league_race_track_info from) 
	{
		MergeFrom(from);
	}

	static private TypeInfo game_league_race_track_infoTypeInfo_ = new TypeInfo(35820127, 1, "tellalix.protocol.game_league_race_track_info");
	static public TypeInfo StaticTypeInfo() 
	{
		return game_league_race_track_infoTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new game_league_race_track_info();
	}

	public IObjectBase Clone()
	{
		return new game_league_race_track_info(this);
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

		// 4 bytes for the count plus 6 per entry: two entries take 4 + 12 = 16 bytes.
		size += 4;
		size += 2 * propTable_.Count;
		size += 4 * propTable_.Count;
		return size;
	}
	
	public void CopyFrom(IObjectBase from) 
	{
		CopyFrom((game_league_race_track_info)from);
	}

	public void CopyFrom(game_league_race_track_info from) 
	{
		if (from == this) return;
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_league_race_track_info)from);
	}

	public void MergeFrom(game_league_race_track_info from)
	{
		if (from == this) return;
		foreach (var kvp in from.GetPropTable()) 
		{
			SetPropTable(kvp.Key, kvp.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream) 
	{
		System.IO.BinaryWriter w = new System.IO.BinaryWriter(stream);

		uint len_propTable = (uint)propTable_.Count;
		if (!Internal.Serialize(w, len_propTable)) return false;
		foreach (var kvp in propTable_) 
		{
			if (!Internal.Serialize(w, kvp.Key)) return false;
			if (!Internal.Serialize(w, kvp.Value)) return false;
		}

		return true;
	}

	public bool Deserialize(System.IO.Stream stream) 
	{
		System.IO.BinaryReader r = new System.IO.BinaryReader(stream);

		uint len_propTable;
		if (!Internal.Deserialize(r, out len_propTable)) return false;
		for (uint i0 = 0; i0 < len_propTable; ++i0) 
		{
			short key;
			if (!Internal.Deserialize(r, out key)) return false;
			int value;
			if (!Internal.Deserialize(r, out value)) return false;
			SetPropTable(key, value);
		}

		return true;
	}
	
public System.Collections.Generic.Dictionary<short, int> GetPropTable() { return propTable_; }
public bool GetPropTable(short key, out int value)
{
	return propTable_.TryGetValue(key, out value);
}
/// <summary>
/// A missing key gives 0, the same as a stored 0; the bool overload tells them apart.
/// </summary>
public int GetPropTable(short key) 
{
	int value = 0;
	propTable_.TryGetValue(key, out value);
	return value;
}
public void SetPropTable(short key, int value) { propTable_[key] = value; }

	System.Collections.Generic.Dictionary<short, int> propTable_ = new System.Collections.Generic.Dictionary<short, int>();
}

}
#pragma warning restore 414, 1591
