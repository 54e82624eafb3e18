/*
 * Bundles an int property table, a table of Unicode strings and one game_item_info, and writes
 * them to a stream or reads them back. Serialize writes the property count and pairs, then the
 * text count and pairs, then the item info. Deserialize reads them back in that same order, so the
 * two methods must change together. Clear empties both tables and calls Clear on the item info.
 * CopyFrom relies on that before MergeFrom adds the source's entries and takes over its item info.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;
namespace tellalix.protocol {
public class game_limited_item_info : IObjectBase
{
	public game_limited_item_info()
	{
	}

	public game_limited_item_info(game_limited_item_info from)
	{
		MergeFrom(from);
	}

////////////////////////// game_limited_item_info: TypeInfo //////////////////////////	
	static private TypeInfo game_limited_item_infoTypeInfo_ = new TypeInfo(0x01419a9f, 1, "revol.protocol.game_limited_item_info");
	static public TypeInfo StaticTypeInfo()
	{
		return game_limited_item_infoTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new game_limited_item_info();
	}

	public IObjectBase Clone()
	{
		return new game_limited_item_info(this);
	}

	public void Clear()
	{
		propTable_.Clear();
		textTable_.Clear();
		itemInfo_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	public int Size()
	{
		int size = 0;
		size += 4;
		size += 2 * propTable_.Count;
		size += 4 * propTable_.Count;
		// The second 4 is the text table's count. Each string adds what SizeUnicodeString reports,
		// so the text part depends on content. With one property, two texts and their strings: 4 +
		// 6 + 4 + 4 + string sizes + item info size.
		size += 4;
		size += 2 * textTable_.Count;
		foreach (KeyValuePair<short, string> item in textTable_)
		{
			size += Internal.SizeUnicodeString(item.Value);
		}
		size += Internal.Size(itemInfo_);
		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_limited_item_info)from);
	}

	public void CopyFrom(game_limited_item_info from)
	{
		// Without this check, Clear would empty the source too, because it is the same object.
		if ((object)from == (object)this)
		{
			return;
		}

		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_limited_item_info)from);
	}

	public void MergeFrom(game_limited_item_info from)
	{
		if ((object)from == (object)this)
		{
			return;
		}

		// Both tables merge key by key, overwriting matches and keeping keys the source lacks.
		foreach (KeyValuePair<short, int> item in from.GetPropTable())
		{
			SetPropTable(item.Key, item.Value);
		}
		foreach (KeyValuePair<short, string> item in from.GetTextTable())
		{
			SetTextTable(item.Key, item.Value);
		}
		// The item info is not merged: the field is assigned the value the source holds.
		SetItemInfo(from.GetItemInfo());
	}

	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
		UInt32 propTableCount = (UInt32)propTable_.Count;
		if (!Internal.Serialize(bw, propTableCount))
		{
			return false;
		}
		// Property pairs are written first, in dictionary enumeration order. Deserialize expects
		// them before the text count.
		foreach (KeyValuePair<short, int> item in propTable_)
		{
			if (!Internal.Serialize(bw, item.Key))
			{
				return false;
			}
			if (!Internal.Serialize(bw, item.Value))
			{
				return false;
			}
		}
		UInt32 textTableCount = (UInt32)textTable_.Count;
		if (!Internal.Serialize(bw, textTableCount))
		{
			return false;
		}
		foreach (KeyValuePair<short, string> item in textTable_)
		{
			if (!Internal.Serialize(bw, item.Key))
			{
				return false;
			}
			// Text values go through the Unicode string routines, which Size mirrors with
			// SizeUnicodeString.
			if (!Internal.SerializeUnicodeString(bw, item.Value))
			{
				return false;
			}
		}
		if (!Internal.Serialize(bw, itemInfo_))
		{
			return false;
		}
		return true;
	}

	public bool Deserialize(System.IO.Stream stream)
	{
		System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
		UInt32 propTableCount = 0;
		if (!Internal.Deserialize(br, out propTableCount))
		{
			return false;
		}
		// Pairs are added to the current tables without clearing them, so reading into a filled
		// object merges. Any failed read returns false and leaves the parts already read in place.
		for (UInt32 i = 0; i < propTableCount; ++i)
		{
			short propTableKey;
			if (!Internal.Deserialize(br, out propTableKey))
			{
				return false;
			}
			int propTableValue;
			if (!Internal.Deserialize(br, out propTableValue))
			{
				return false;
			}
			SetPropTable(propTableKey, propTableValue);
		}
		UInt32 textTableCount = 0;
		if (!Internal.Deserialize(br, out textTableCount))
		{
			return false;
		}
		for (UInt32 i = 0; i < textTableCount; ++i)
		{
			short textTableKey;
			if (!Internal.Deserialize(br, out textTableKey))
			{
				return false;
			}
			string textTableValue;
			if (!Internal.DeserializeUnicodeString(br, out textTableValue))
			{
				return false;
			}
			SetTextTable(textTableKey, textTableValue);
		}
		// The item info is read into the existing itemInfo_ object rather than into a new one.
		if (!Internal.Deserialize(br, itemInfo_))
		{
			return false;
		}
		return true;
	}

	//////// <propTable_> ////////
	public Dictionary<short, int> GetPropTable()
	{
		// Returns the live table rather than a copy.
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
	//////// </propTable_> ////////
	//////// <textTable_> ////////
	public Dictionary<short, string> GetTextTable()
	{
		return textTable_;
	}

	public bool GetTextTable(short key, out string value)
	{
		return textTable_.TryGetValue(key, out value);
	}

	/// <summary>
	/// A missing key returns an empty string.
	/// </summary>
	public string GetTextTable(short key)
	{
		string value = string.Empty;
		// TryGetValue leaves value null on a miss, so it is reset here.
		if (!textTable_.TryGetValue(key, out value)) { value = string.Empty; }
		return value;
	}

	public void SetTextTable(short key, string value)
	{
		textTable_[key] = value;
	}
	//////// </textTable_> ////////
	//////// <itemInfo_> ////////
	public game_item_info GetItemInfo()
	{
		// Returns the field itself, not a copy.
		return itemInfo_;
	}

	public void SetItemInfo(game_item_info value)
	{
		itemInfo_ = value;
	}
	//////// </itemInfo_> ////////

	private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
	private Dictionary<short, string> textTable_ = new Dictionary<short, string>();
	/// <summary>
	/// Starts as a new instance, so Size, Serialize and Clear have an object to work on before
	/// SetItemInfo is ever called.
	/// </summary>
	private game_item_info itemInfo_ = new game_item_info();
}

}  // end of revol.protocol 
