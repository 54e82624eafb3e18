/*
 * Maps short keys to game_shop_item_info values and writes that map to a stream or reads it back.
 * Serialize writes a UInt32 count, then each key and its value. Deserialize creates a new value
 * object for each entry, fills it from the stream and stores it. CopyFrom clears and then merges.
 * MergeFrom stores the source's values as they are, without calling Clone on them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;
namespace tellalix.protocol {
public class game_shop_item_table_info : IObjectBase
{
	public game_shop_item_table_info()
	{
	}

	public game_shop_item_table_info(game_shop_item_table_info from)
	{
		MergeFrom(from);
	}

////////////////////////// game_shop_item_table_info: TypeInfo //////////////////////////	
	static private TypeInfo game_shop_item_table_infoTypeInfo_ = new TypeInfo(0x0228199f, 1, "revol.protocol.game_shop_item_table_info");
	static public TypeInfo StaticTypeInfo()
	{
		return game_shop_item_table_infoTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new game_shop_item_table_info();
	}

	public IObjectBase Clone()
	{
		return new game_shop_item_table_info(this);
	}

	public void Clear()
	{
		itemTable_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	public int Size()
	{
		int size = 0;
		size += 4;
		// The total is 4 for the count, plus 2 per key, plus Internal.Size of each value. With
		// three values of 10 bytes each: 4 + 6 + 30 = 40.
		size += 2 * itemTable_.Count;
		foreach (KeyValuePair<short, game_shop_item_info> item in itemTable_)
		{
			size += Internal.Size(item.Value);
		}
		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_shop_item_table_info)from);
	}

	public void CopyFrom(game_shop_item_table_info from)
	{
		// The self check stops Clear from emptying the source when it is this object.
		if ((object)from == (object)this)
		{
			return;
		}

		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_shop_item_table_info)from);
	}

	public void MergeFrom(game_shop_item_table_info from)
	{
		if ((object)from == (object)this)
		{
			return;
		}

		foreach (KeyValuePair<short, game_shop_item_info> item in from.GetItemTable())
		{
			// Matching keys are overwritten with the source's value; other keys stay.
			SetItemTable(item.Key, item.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
		UInt32 itemTableCount = (UInt32)itemTable_.Count;
		if (!Internal.Serialize(bw, itemTableCount))
		{
			return false;
		}
		// Entries are written in dictionary enumeration order; the first failed write returns
		// false.
		foreach (KeyValuePair<short, game_shop_item_info> item in itemTable_)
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
		return true;
	}

	public bool Deserialize(System.IO.Stream stream)
	{
		System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
		UInt32 itemTableCount = 0;
		if (!Internal.Deserialize(br, out itemTableCount))
		{
			return false;
		}
		// Entries are added to whatever the table already holds; a key repeated in the stream
		// keeps its last value.
		for (UInt32 i = 0; i < itemTableCount; ++i)
		{
			short itemTableKey;
			if (!Internal.Deserialize(br, out itemTableKey))
			{
				return false;
			}
			// Each entry gets its own new value object to deserialize into.
			game_shop_item_info itemTableValue = new game_shop_item_info();
			if (!Internal.Deserialize(br, itemTableValue))
			{
				return false;
			}
			SetItemTable(itemTableKey, itemTableValue);
		}
		return true;
	}

	//////// <itemTable_> ////////
	public Dictionary<short, game_shop_item_info> GetItemTable()
	{
		// Gives direct access to the internal table; edits through it change this object.
		return itemTable_;
	}

	public bool GetItemTable(short key, out game_shop_item_info value)
	{
		// Returns false when the key is absent.
		return itemTable_.TryGetValue(key, out value);
	}

	public void SetItemTable(short key, game_shop_item_info value)
	{
		itemTable_[key] = value;
	}

	private Dictionary<short, game_shop_item_info> itemTable_ = new Dictionary<short, game_shop_item_info>();
}

}  // end of revol.protocol 
