/*
 * Defines five binary-serializable records built on IObjectBase, in two nested groups. In one
 * group, game_gacha_table_info maps short keys to game_gacha_info objects. In the other,
 * game_gacha_pool_table_info maps short keys to game_gacha_pool_info objects, and each of those
 * maps short keys to game_card_ratio_info objects. Every class writes its collections to a stream
 * as count-prefixed sections in a fixed order, hands nested objects to Internal, and reads them
 * back in that same order. CopyFrom is Clear followed by MergeFrom, and the copy constructors and
 * Clone both go through MergeFrom.
 */
using System;
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
/// <summary>
/// Holds four collections: a short-to-int property table, two short lists and a short-to-string
/// text table. Serialize and Deserialize both use that order, so the two must change together.
/// </summary>
public class game_gacha_info : IObjectBase
{
	public game_gacha_info()
	{
	}
	/// <summary>
	/// Merging into a fresh, empty object yields a copy. The lists are copied element by element
	/// into new arrays, so the copy does not share arrays with the source.
	/// </summary>
	public game_gacha_info(game_gacha_info from)
	{
		MergeFrom(from);
	}

	/// <summary>
	/// One TypeInfo instance per class; StaticTypeInfo and RuntimeTypeInfo both return it.
	/// </summary>
	private static TypeInfo game_gacha_infoTypeInfo_ = new TypeInfo(0x018CBEBFU, 1, "revol.protocol.game_gacha_info");
	public static TypeInfo StaticTypeInfo()
	{
		return game_gacha_infoTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	public IObjectBase NewInstance()
	{
		return new game_gacha_info();
	}
	public IObjectBase Clone()
	{
		return new game_gacha_info(this);
	}

	/// <summary>
	/// Array.Resize to zero assigns a new empty array, so arrays already returned by GetGradeList
	/// or GetCardList keep their old contents.
	/// </summary>
	public void Clear()
	{
		propTable_.Clear();
		Array.Resize(ref gradeList_, 0);
		Array.Resize(ref cardList_, 0);
		textTable_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	/// <summary>
	/// Sums 4 bytes for each of the four count prefixes, 2 per short key or list element, and 4 per
	/// int value. For example, 3 properties, 2 grades, 1 card and no texts give 4+6+12 + 4+4 + 4+2
	/// + 4 = 40.
	/// </summary>
	public int Size()
	{
		var size = 0;
		size += 4;
		size += 2 * propTable_.Count;
		size += 4 * propTable_.Count;
		size += 4;
		size += 2 * gradeList_.Length;
		size += 4;
		size += 2 * cardList_.Length;
		size += 4;
		size += 2 * textTable_.Count;
		// Only text values vary in length, so each one is measured through
		// Internal.SizeUnicodeString.
		foreach (var _node in textTable_)
		{
			size += Internal.SizeUnicodeString(_node.Value);
		}
		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_gacha_info)from);
	}
	/// <summary>
	/// The identity check matters because Clear runs first. Without it, copying an object onto
	/// itself would wipe the source before MergeFrom reads it.
	/// </summary>
	public void CopyFrom(game_gacha_info from)
	{
		if ((object)from == (object)this)
		{
			return;
		}
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_gacha_info)from);
	}
	/// <summary>
	/// Table entries from the source overwrite entries with the same key, while the lists are
	/// appended. For example, grades {1,2} merged with {3} become {1,2,3}. Self-merge returns
	/// early, which otherwise would double both lists.
	/// </summary>
	public void MergeFrom(game_gacha_info from)
	{
		if ((object)from == (object)this)
		{
			return;	
		}
		foreach (var _element in from.GetPropTable())
		{
			SetPropTable(_element.Key, _element.Value);
		}
		// The old length is captured before the resize and used as the offset at which the source
		// elements are copied.
		var _length_0 = (int)gradeList_.Length;
		Array.Resize(ref gradeList_, _length_0 + from.gradeList_.Length);
		Array.Copy(from.gradeList_, 0, gradeList_, _length_0, from.gradeList_.Length);
		var _length_1 = (int)cardList_.Length;
		Array.Resize(ref cardList_, _length_1 + from.cardList_.Length);
		Array.Copy(from.cardList_, 0, cardList_, _length_1, from.cardList_.Length);
		foreach (var _element in from.GetTextTable())
		{
			SetTextTable(_element.Key, _element.Value);
		}
	}

	/// <summary>
	/// Writes the properties, grades, cards and texts in that order. Each section is a uint count
	/// followed by its entries. The method stops and returns false at the first failed write, and
	/// bytes already written stay in the stream.
	/// </summary>
	public bool Serialize(System.IO.Stream stream)
	{
		var writer = new System.IO.BinaryWriter(stream);
		var propTableSize = (uint)propTable_.Count;
		if (!Internal.Serialize(writer, propTableSize))
		{
			return false;
		}
		// Entries follow the dictionary's enumeration order, each written as its key then its
		// value. The count above tells the reader how many pairs follow.
		foreach (var _node in propTable_)
		{
			if (!Internal.Serialize(writer, _node.Key))
			{
				return false;
			}
			if (!Internal.Serialize(writer, _node.Value))
			{
				return false;
			}
		}
		var gradeListSize = (uint)gradeList_.Length;
		if (!Internal.Serialize(writer, gradeListSize))
		{
			return false;
		}
		for (uint _i = 0; _i < gradeListSize; _i++)
		{
			if (!Internal.Serialize(writer, gradeList_[_i]))
			{
				return false;
			}
		}
		var cardListSize = (uint)cardList_.Length;
		if (!Internal.Serialize(writer, cardListSize))
		{
			return false;
		}
		for (uint _i = 0; _i < cardListSize; _i++)
		{
			if (!Internal.Serialize(writer, cardList_[_i]))
			{
				return false;
			}
		}
		var textTableSize = (uint)textTable_.Count;
		if (!Internal.Serialize(writer, textTableSize))
		{
			return false;
		}
		// Text values are written with SerializeUnicodeString, matched on the read side by
		// DeserializeUnicodeString.
		foreach (var _node in textTable_)
		{
			if (!Internal.Serialize(writer, _node.Key))
			{
				return false;
			}
			if (!Internal.SerializeUnicodeString(writer, _node.Value))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Does not clear first. Table entries read here are merged over existing ones by key, while
	/// both lists are replaced outright. If a read fails midway, the object keeps whatever was
	/// applied before the failure.
	/// </summary>
	public bool Deserialize(System.IO.Stream stream)
	{
		var reader = new System.IO.BinaryReader(stream);
		var propTableSize = 0u;
		if (!Internal.Deserialize(reader, out propTableSize))
		{
			return false;
		}
		// The loop bound comes from the stream. A key that appears twice keeps its last value.
		for (var _i = 0u; _i < propTableSize; _i++)
		{
			short _key_0;
			if (!Internal.Deserialize(reader, out _key_0))
			{
				return false;
			}
			int _value_1;
			if (!Internal.Deserialize(reader, out _value_1))
			{
				return false;
			}
			SetPropTable(_key_0, _value_1);
		}
		var gradeListSize = 0u;
		if (!Internal.Deserialize(reader, out gradeListSize))
		{
			return false;
		}
		// The list field changes only if every element reads successfully; see
		// DeserializeShortList.
		if (!DeserializeShortList(reader, gradeListSize, ref gradeList_))
		{
			return false;
		}
		var cardListSize = 0u;
		if (!Internal.Deserialize(reader, out cardListSize))
		{
			return false;
		}
		if (!DeserializeShortList(reader, cardListSize, ref cardList_))
		{
			return false;
		}
		var textTableSize = 0u;
		if (!Internal.Deserialize(reader, out textTableSize))
		{
			return false;
		}
		for (var _i = 0u; _i < textTableSize; _i++)
		{
			short _key_1;
			if (!Internal.Deserialize(reader, out _key_1))
			{
				return false;
			}
			string _value_1;
			if (!Internal.DeserializeUnicodeString(reader, out _value_1))
			{
				return false;
			}
			SetTextTable(_key_1, _value_1);
		}
		return true;
	}

	/// <summary>
	/// Reads count shorts into a temporary list and assigns the result to the caller's field only
	/// after all of them succeed. A failure therefore leaves the previous array in place, and a
	/// count of zero yields an empty array.
	/// </summary>
	private static bool DeserializeShortList(System.IO.BinaryReader reader, uint count, ref short[] list)
	{
		var items = new List<short>();
		for (var _i = 0u; _i < count; _i++)
		{
			short _item;
			if (!Internal.Deserialize(reader, out _item))
			{
				return false;
			}
			items.Add(_item);
		}
		list = items.ToArray();
		return true;
	}

	Dictionary<short, int> propTable_ = new Dictionary<short, int>();
	/// <summary>
	/// Returns the live dictionary, so changes the caller makes to it are changes to this object.
	/// MergeFrom iterates the source through this accessor.
	/// </summary>
	public Dictionary<short, int> GetPropTable()
	{
		return propTable_;
	}
	public bool GetPropTable(short key, out int value)
	{
		return propTable_.TryGetValue(key, out value);
	}
	/// <summary>
	/// Returns 0 for a missing key, which cannot be told apart from a stored 0. The out overload
	/// reports whether the key exists.
	/// </summary>
	public int GetPropTable(short key)
	{
		int _item;
		propTable_.TryGetValue(key, out _item);
		return _item;
	}
	public void SetPropTable(short key, int value)
	{
		propTable_[key] = value;
	}

	/// <summary>
	/// Starts as an empty array so that Size, MergeFrom and Serialize can read Length on a new
	/// object.
	/// </summary>
	short[] gradeList_ = new short[0];
	public short[] GetGradeList()
	{
		return gradeList_;
	}
	/// <summary>
	/// Indexes the array directly, so an index outside 0..Length-1 throws IndexOutOfRangeException.
	/// </summary>
	public short GetGradeList(int index)
	{
		return gradeList_[index];
	}
	public void SetGradeList(int index, short value)
	{
		gradeList_[index] = value;
	}
	/// <summary>
	/// Stores the caller's array reference, so later writes to that array show through this object.
	/// </summary>
	public void SetGradeList(short[] value)
	{
		gradeList_ = value;
	}
	/// <summary>
	/// Each call reallocates the array one element larger and copies the old contents. N calls
	/// therefore copy on the order of N squared elements.
	/// </summary>
	public void AddGradeList(short value)
	{
		var _index = gradeList_.Length;
		Array.Resize(ref gradeList_, gradeList_.Length + 1);
		gradeList_[_index] = value;
	}

	short[] cardList_ = new short[0];
	public short[] GetCardList()
	{
		return cardList_;
	}
	public short GetCardList(int index)
	{
		return cardList_[index];
	}
	public void SetCardList(int index, short value)
	{
		cardList_[index] = value;
	}
	public void SetCardList(short[] value)
	{
		cardList_ = value;
	}
	public void AddCardList(short value)
	{
		var _index = cardList_.Length;
		Array.Resize(ref cardList_, cardList_.Length + 1);
		cardList_[_index] = value;
	}

	Dictionary<short, string> textTable_ = new Dictionary<short, string>();
	public Dictionary<short, string> GetTextTable()
	{
		return textTable_;
	}
	public bool GetTextTable(short key, out string value)
	{
		return textTable_.TryGetValue(key, out value);
	}
	/// <summary>
	/// Returns null for a missing key; use the out overload to tell absence from a stored null.
	/// </summary>
	public string GetTextTable(short key)
	{
		string _item;
		textTable_.TryGetValue(key, out _item);
		return _item;
	}
	public void SetTextTable(short key, string value)
	{
		textTable_[key] = value;
	}
}
/// <summary>
/// Single dictionary from short keys to nested game_gacha_info records.
/// </summary>
public class game_gacha_table_info : IObjectBase
{
	public game_gacha_table_info()
	{
	}
	/// <summary>
	/// MergeFrom stores the source's value references, so the new table shares its game_gacha_info
	/// objects with the source. An edit through either table is seen by both.
	/// </summary>
	public game_gacha_table_info(game_gacha_table_info from)
	{
		MergeFrom(from);
	}

	private static TypeInfo game_gacha_table_infoTypeInfo_ = new TypeInfo(0x033A1ACFU, 1, "revol.protocol.game_gacha_table_info");
	public static TypeInfo StaticTypeInfo()
	{
		return game_gacha_table_infoTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	public IObjectBase NewInstance()
	{
		return new game_gacha_table_info();
	}
	public IObjectBase Clone()
	{
		return new game_gacha_table_info(this);
	}

	public void Clear()
	{
		gachaTable_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	/// <summary>
	/// Counts 4 for the entry count and 2 per key, then asks Internal.Size for each nested record.
	/// For example, two records of sizes 16 and 20 give 4 + 4 + 36 = 44.
	/// </summary>
	public int Size()
	{
		var size = 0;
		size += 4;
		size += 2 * gachaTable_.Count;
		foreach (var _node in gachaTable_)
		{
			size += Internal.Size(_node.Value);
		}
		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_gacha_table_info)from);
	}
	public void CopyFrom(game_gacha_table_info from)
	{
		if ((object)from == (object)this)
		{
			return;
		}
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_gacha_table_info)from);
	}
	/// <summary>
	/// Copies references rather than cloning the values. An existing key is replaced by the
	/// source's object.
	/// </summary>
	public void MergeFrom(game_gacha_table_info from)
	{
		if ((object)from == (object)this)
		{
			return;	
		}
		foreach (var _element in from.GetGachaTable())
		{
			SetGachaTable(_element.Key, _element.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		var writer = new System.IO.BinaryWriter(stream);
		var gachaTableSize = (uint)gachaTable_.Count;
		if (!Internal.Serialize(writer, gachaTableSize))
		{
			return false;
		}
		foreach (var _node in gachaTable_)
		{
			if (!Internal.Serialize(writer, _node.Key))
			{
				return false;
			}
			if (!Internal.Serialize(writer, _node.Value)) 
			{ 
				return false; 
			}
		}
		return true;
	}

	/// <summary>
	/// Each value is a newly constructed game_gacha_info filled by Internal.Deserialize, so nothing
	/// is shared with earlier entries. A duplicate key in the stream keeps the last record.
	/// </summary>
	public bool Deserialize(System.IO.Stream stream)
	{
		var reader = new System.IO.BinaryReader(stream);
		var gachaTableSize = 0u;
		if (!Internal.Deserialize(reader, out gachaTableSize))
		{
			return false;
		}
		for (var _i = 0u; _i < gachaTableSize; _i++)
		{
			short _key;
			if (!Internal.Deserialize(reader, out _key))
			{
				return false;
			}
			var _value = new game_gacha_info();
			if (!Internal.Deserialize(reader, _value))
			{ 
				return false; 
			}
			SetGachaTable(_key, _value);
		}
		return true;
	}

	/// <summary>
	/// Keyed by short; SetGachaTable overwrites on an existing key.
	/// </summary>
	Dictionary<short, game_gacha_info> gachaTable_ = new Dictionary<short, game_gacha_info>();
	public Dictionary<short, game_gacha_info> GetGachaTable()
	{
		return gachaTable_;
	}
	public bool GetGachaTable(short key, out game_gacha_info value)
	{
		return gachaTable_.TryGetValue(key, out value);
	}
	public void SetGachaTable(short key, game_gacha_info value)
	{
		gachaTable_[key] = value;
	}
}
/// <summary>
/// Holds only a short-to-int property table, used as the nested value type of game_gacha_pool_info.
/// </summary>
public class game_card_ratio_info : IObjectBase
{
	public game_card_ratio_info()
	{
	}
	public game_card_ratio_info(game_card_ratio_info from)
	{
		MergeFrom(from);
	}

	private static TypeInfo game_card_ratio_infoTypeInfo_ = new TypeInfo(0x0A42FD3FU, 1, "revol.protocol.game_card_ratio_info");
	public static TypeInfo StaticTypeInfo()
	{
		return game_card_ratio_infoTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	public IObjectBase NewInstance()
	{
		return new game_card_ratio_info();
	}
	public IObjectBase Clone()
	{
		return new game_card_ratio_info(this);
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
	/// 4 for the count plus 6 per entry (2-byte key, 4-byte value). For example, 2 entries give 4 +
	/// 4 + 8 = 16.
	/// </summary>
	public int Size()
	{
		var size = 0;
		size += 4;
		size += 2 * propTable_.Count;
		size += 4 * propTable_.Count;
		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_card_ratio_info)from);
	}
	public void CopyFrom(game_card_ratio_info from)
	{
		if ((object)from == (object)this)
		{
			return;
		}
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_card_ratio_info)from);
	}
	/// <summary>
	/// Source entries overwrite entries with the same key; entries only in this object are kept.
	/// </summary>
	public void MergeFrom(game_card_ratio_info from)
	{
		if ((object)from == (object)this)
		{
			return;	
		}
		foreach (var _element in from.GetPropTable())
		{
			SetPropTable(_element.Key, _element.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		var writer = new System.IO.BinaryWriter(stream);
		var propTableSize = (uint)propTable_.Count;
		if (!Internal.Serialize(writer, propTableSize))
		{
			return false;
		}
		foreach (var _node in propTable_)
		{
			if (!Internal.Serialize(writer, _node.Key))
			{
				return false;
			}
			if (!Internal.Serialize(writer, _node.Value))
			{
				return false;
			}
		}
		return true;
	}

	public bool Deserialize(System.IO.Stream stream)
	{
		var reader = new System.IO.BinaryReader(stream);
		var propTableSize = 0u;
		if (!Internal.Deserialize(reader, out propTableSize))
		{
			return false;
		}
		for (var _i = 0u; _i < propTableSize; _i++)
		{
			short _key_0;
			if (!Internal.Deserialize(reader, out _key_0))
			{
				return false;
			}
			int _value_1;
			if (!Internal.Deserialize(reader, out _value_1))
			{
				return false;
			}
			SetPropTable(_key_0, _value_1);
		}
		return true;
	}

	Dictionary<short, int> propTable_ = new Dictionary<short, int>();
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
		int _item;
		propTable_.TryGetValue(key, out _item);
		return _item;
	}
	public void SetPropTable(short key, int value)
	{
		propTable_[key] = value;
	}
}
/// <summary>
/// Holds five collections: properties, texts, a table of nested card-ratio records, and card and
/// grade lists. Its wire order differs from game_gacha_info, so neither order can be copied from
/// the other.
/// </summary>
public class game_gacha_pool_info : IObjectBase
{
	public game_gacha_pool_info()
	{
	}
	public game_gacha_pool_info(game_gacha_pool_info from)
	{
		MergeFrom(from);
	}

	private static TypeInfo game_gacha_pool_infoTypeInfo_ = new TypeInfo(0x031D11CFU, 1, "revol.protocol.game_gacha_pool_info");
	public static TypeInfo StaticTypeInfo()
	{
		return game_gacha_pool_infoTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	public IObjectBase NewInstance()
	{
		return new game_gacha_pool_info();
	}
	public IObjectBase Clone()
	{
		return new game_gacha_pool_info(this);
	}

	/// <summary>
	/// The card-ratio records are dropped from this table, not cleared, so other references to them
	/// keep their data.
	/// </summary>
	public void Clear()
	{
		propTable_.Clear();
		textTable_.Clear();
		cardRatioTable_.Clear();
		Array.Resize(ref cardList_, 0);
		Array.Resize(ref gradeList_, 0);
	}

	public bool Initialized()
	{
		return true;
	}

	/// <summary>
	/// Adds up the sections in the same order Serialize writes them. Text values and nested records
	/// are the only variable-length parts.
	/// </summary>
	public int Size()
	{
		var size = 0;
		size += 4;
		size += 2 * propTable_.Count;
		size += 4 * propTable_.Count;
		size += 4;
		size += 2 * textTable_.Count;
		foreach (var _node in textTable_)
		{
			size += Internal.SizeUnicodeString(_node.Value);
		}
		size += 4;
		size += 2 * cardRatioTable_.Count;
		foreach (var _node in cardRatioTable_)
		{
			size += Internal.Size(_node.Value);
		}
		size += 4;
		size += 2 * cardList_.Length;
		size += 4;
		size += 2 * gradeList_.Length;
		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_gacha_pool_info)from);
	}
	public void CopyFrom(game_gacha_pool_info from)
	{
		if ((object)from == (object)this)
		{
			return;
		}
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_gacha_pool_info)from);
	}
	/// <summary>
	/// The tables overwrite by key, with card-ratio records shared by reference. The card and grade
	/// lists are appended to this object's lists.
	/// </summary>
	public void MergeFrom(game_gacha_pool_info from)
	{
		if ((object)from == (object)this)
		{
			return;	
		}
		foreach (var _element in from.GetPropTable())
		{
			SetPropTable(_element.Key, _element.Value);
		}
		foreach (var _element in from.GetTextTable())
		{
			SetTextTable(_element.Key, _element.Value);
		}
		foreach (var _element in from.GetCardRatioTable())
		{
			SetCardRatioTable(_element.Key, _element.Value);
		}
		var _length_0 = (int)cardList_.Length;
		Array.Resize(ref cardList_, _length_0 + from.cardList_.Length);
		Array.Copy(from.cardList_, 0, cardList_, _length_0, from.cardList_.Length);
		var _length_1 = (int)gradeList_.Length;
		Array.Resize(ref gradeList_, _length_1 + from.gradeList_.Length);
		Array.Copy(from.gradeList_, 0, gradeList_, _length_1, from.gradeList_.Length);
	}

	/// <summary>
	/// Writes properties, texts, card-ratio records, cards and grades, in that order. Deserialize
	/// reads exactly this order, so any reordering must be made in both.
	/// </summary>
	public bool Serialize(System.IO.Stream stream)
	{
		var writer = new System.IO.BinaryWriter(stream);
		var propTableSize = (uint)propTable_.Count;
		if (!Internal.Serialize(writer, propTableSize))
		{
			return false;
		}
		foreach (var _node in propTable_)
		{
			if (!Internal.Serialize(writer, _node.Key))
			{
				return false;
			}
			if (!Internal.Serialize(writer, _node.Value))
			{
				return false;
			}
		}
		var textTableSize = (uint)textTable_.Count;
		if (!Internal.Serialize(writer, textTableSize))
		{
			return false;
		}
		foreach (var _node in textTable_)
		{
			if (!Internal.Serialize(writer, _node.Key))
			{
				return false;
			}
			if (!Internal.SerializeUnicodeString(writer, _node.Value))
			{
				return false;
			}
		}
		var cardRatioTableSize = (uint)cardRatioTable_.Count;
		if (!Internal.Serialize(writer, cardRatioTableSize))
		{
			return false;
		}
		// Nested records are written through Internal.Serialize after their short key, and a
		// failed nested write stops the whole serialization.
		foreach (var _node in cardRatioTable_)
		{
			if (!Internal.Serialize(writer, _node.Key))
			{
				return false;
			}
			if (!Internal.Serialize(writer, _node.Value)) 
			{ 
				return false; 
			}
		}
		var cardListSize = (uint)cardList_.Length;
		if (!Internal.Serialize(writer, cardListSize))
		{
			return false;
		}
		for (uint _i = 0; _i < cardListSize; _i++)
		{
			if (!Internal.Serialize(writer, cardList_[_i]))
			{
				return false;
			}
		}
		var gradeListSize = (uint)gradeList_.Length;
		if (!Internal.Serialize(writer, gradeListSize))
		{
			return false;
		}
		for (uint _i = 0; _i < gradeListSize; _i++)
		{
			if (!Internal.Serialize(writer, gradeList_[_i]))
			{
				return false;
			}
		}
		return true;
	}

	public bool Deserialize(System.IO.Stream stream)
	{
		var reader = new System.IO.BinaryReader(stream);
		var propTableSize = 0u;
		if (!Internal.Deserialize(reader, out propTableSize))
		{
			return false;
		}
		for (var _i = 0u; _i < propTableSize; _i++)
		{
			short _key_0;
			if (!Internal.Deserialize(reader, out _key_0))
			{
				return false;
			}
			int _value_1;
			if (!Internal.Deserialize(reader, out _value_1))
			{
				return false;
			}
			SetPropTable(_key_0, _value_1);
		}
		var textTableSize = 0u;
		if (!Internal.Deserialize(reader, out textTableSize))
		{
			return false;
		}
		for (var _i = 0u; _i < textTableSize; _i++)
		{
			short _key_2;
			if (!Internal.Deserialize(reader, out _key_2))
			{
				return false;
			}
			string _value_3;
			if (!Internal.DeserializeUnicodeString(reader, out _value_3))
			{
				return false;
			}
			SetTextTable(_key_2, _value_3);
		}
		var cardRatioTableSize = 0u;
		if (!Internal.Deserialize(reader, out cardRatioTableSize))
		{
			return false;
		}
		// Builds a new game_card_ratio_info for every entry, so the records are not shared with
		// any previous contents.
		for (var _i = 0u; _i < cardRatioTableSize; _i++)
		{
			short _key_4;
			if (!Internal.Deserialize(reader, out _key_4))
			{
				return false;
			}
			var _value_5 = new game_card_ratio_info();
			if (!Internal.Deserialize(reader, _value_5))
			{ 
				return false; 
			}
			SetCardRatioTable(_key_4, _value_5);
		}
		var cardListSize = 0u;
		if (!Internal.Deserialize(reader, out cardListSize))
		{
			return false;
		}
		if (!DeserializeShortList(reader, cardListSize, ref cardList_))
		{
			return false;
		}
		var gradeListSize = 0u;
		if (!Internal.Deserialize(reader, out gradeListSize))
		{
			return false;
		}
		if (!DeserializeShortList(reader, gradeListSize, ref gradeList_))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// A private copy of the helper in game_gacha_info with the same behaviour: the field is
	/// assigned only after all count shorts read successfully.
	/// </summary>
	private static bool DeserializeShortList(System.IO.BinaryReader reader, uint count, ref short[] list)
	{
		var items = new List<short>();
		for (var _i = 0u; _i < count; _i++)
		{
			short _item;
			if (!Internal.Deserialize(reader, out _item))
			{
				return false;
			}
			items.Add(_item);
		}
		list = items.ToArray();
		return true;
	}

	Dictionary<short, int> propTable_ = new Dictionary<short, int>();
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
		int _item;
		propTable_.TryGetValue(key, out _item);
		return _item;
	}
	public void SetPropTable(short key, int value)
	{
		propTable_[key] = value;
	}

	Dictionary<short, string> textTable_ = new Dictionary<short, string>();
	public Dictionary<short, string> GetTextTable()
	{
		return textTable_;
	}
	public bool GetTextTable(short key, out string value)
	{
		return textTable_.TryGetValue(key, out value);
	}
	public string GetTextTable(short key)
	{
		string _item;
		textTable_.TryGetValue(key, out _item);
		return _item;
	}
	public void SetTextTable(short key, string value)
	{
		textTable_[key] = value;
	}

	/// <summary>
	/// Values are game_card_ratio_info objects stored by reference; SetCardRatioTable replaces any
	/// existing record for the key.
	/// </summary>
	Dictionary<short, game_card_ratio_info> cardRatioTable_ = new Dictionary<short, game_card_ratio_info>();
	public Dictionary<short, game_card_ratio_info> GetCardRatioTable()
	{
		return cardRatioTable_;
	}
	public bool GetCardRatioTable(short key, out game_card_ratio_info value)
	{
		return cardRatioTable_.TryGetValue(key, out value);
	}
	public void SetCardRatioTable(short key, game_card_ratio_info value)
	{
		cardRatioTable_[key] = value;
	}

	/// <summary>
	/// Starts empty so that Length is always readable by Size, MergeFrom and Serialize on a new
	/// object.
	/// </summary>
	short[] cardList_ = new short[0];
	public short[] GetCardList()
	{
		return cardList_;
	}
	public short GetCardList(int index)
	{
		return cardList_[index];
	}
	public void SetCardList(int index, short value)
	{
		cardList_[index] = value;
	}
	public void SetCardList(short[] value)
	{
		cardList_ = value;
	}
	public void AddCardList(short value)
	{
		var _index = cardList_.Length;
		Array.Resize(ref cardList_, cardList_.Length + 1);
		cardList_[_index] = value;
	}

	short[] gradeList_ = new short[0];
	public short[] GetGradeList()
	{
		return gradeList_;
	}
	public short GetGradeList(int index)
	{
		return gradeList_[index];
	}
	public void SetGradeList(int index, short value)
	{
		gradeList_[index] = value;
	}
	public void SetGradeList(short[] value)
	{
		gradeList_ = value;
	}
	public void AddGradeList(short value)
	{
		var _index = gradeList_.Length;
		Array.Resize(ref gradeList_, gradeList_.Length + 1);
		gradeList_[_index] = value;
	}
}
/// <summary>
/// Top-level dictionary from short keys to game_gacha_pool_info records, following the same copy,
/// merge and count-prefixed wire pattern as game_gacha_table_info.
/// </summary>
public class game_gacha_pool_table_info : IObjectBase
{
	public game_gacha_pool_table_info()
	{
	}
	public game_gacha_pool_table_info(game_gacha_pool_table_info from)
	{
		MergeFrom(from);
	}

	private static TypeInfo game_gacha_pool_table_infoTypeInfo_ = new TypeInfo(0x01CBB65FU, 1, "revol.protocol.game_gacha_pool_table_info");
	public static TypeInfo StaticTypeInfo()
	{
		return game_gacha_pool_table_infoTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	public IObjectBase NewInstance()
	{
		return new game_gacha_pool_table_info();
	}
	public IObjectBase Clone()
	{
		return new game_gacha_pool_table_info(this);
	}

	public void Clear()
	{
		tableInfo_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	/// <summary>
	/// Count prefix and 2 per key, plus Internal.Size of each nested pool record, which includes
	/// that record's own tables and lists.
	/// </summary>
	public int Size()
	{
		var size = 0;
		size += 4;
		size += 2 * tableInfo_.Count;
		foreach (var _node in tableInfo_)
		{
			size += Internal.Size(_node.Value);
		}
		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_gacha_pool_table_info)from);
	}
	public void CopyFrom(game_gacha_pool_table_info from)
	{
		if ((object)from == (object)this)
		{
			return;
		}
		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_gacha_pool_table_info)from);
	}
	/// <summary>
	/// Shares the source's pool records by reference and overwrites entries with matching keys.
	/// </summary>
	public void MergeFrom(game_gacha_pool_table_info from)
	{
		if ((object)from == (object)this)
		{
			return;	
		}
		foreach (var _element in from.GetTableInfo())
		{
			SetTableInfo(_element.Key, _element.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		var writer = new System.IO.BinaryWriter(stream);
		var tableInfoSize = (uint)tableInfo_.Count;
		if (!Internal.Serialize(writer, tableInfoSize))
		{
			return false;
		}
		foreach (var _node in tableInfo_)
		{
			if (!Internal.Serialize(writer, _node.Key))
			{
				return false;
			}
			if (!Internal.Serialize(writer, _node.Value)) 
			{ 
				return false; 
			}
		}
		return true;
	}

	/// <summary>
	/// Reads a uint count, then that many key-and-record pairs, each into a new
	/// game_gacha_pool_info. On a failed read it returns false with the earlier pairs already
	/// stored.
	/// </summary>
	public bool Deserialize(System.IO.Stream stream)
	{
		var reader = new System.IO.BinaryReader(stream);
		var tableInfoSize = 0u;
		if (!Internal.Deserialize(reader, out tableInfoSize))
		{
			return false;
		}
		for (var _i = 0u; _i < tableInfoSize; _i++)
		{
			short _key;
			if (!Internal.Deserialize(reader, out _key))
			{
				return false;
			}
			var _value = new game_gacha_pool_info();
			if (!Internal.Deserialize(reader, _value))
			{ 
				return false; 
			}
			SetTableInfo(_key, _value);
		}
		return true;
	}

	/// <summary>
	/// Keyed by short; the accessor returns the live dictionary, and the setter overwrites any
	/// existing record for the key.
	/// </summary>
	Dictionary<short, game_gacha_pool_info> tableInfo_ = new Dictionary<short, game_gacha_pool_info>();
	public Dictionary<short, game_gacha_pool_info> GetTableInfo()
	{
		return tableInfo_;
	}
	public bool GetTableInfo(short key, out game_gacha_pool_info value)
	{
		return tableInfo_.TryGetValue(key, out value);
	}
	public void SetTableInfo(short key, game_gacha_pool_info value)
	{
		tableInfo_[key] = value;
	}
}
}
