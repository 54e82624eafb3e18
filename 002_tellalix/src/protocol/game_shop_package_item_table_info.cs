/*
 * Maps short keys to game_limited_item_info objects and writes that map to a stream or reads it
 * back. Serialize writes a UInt32 count, then each key followed by its limited item, which writes
 * its own tables and item info. Deserialize creates a new limited item for each entry, fills it
 * from the stream and stores it. MergeFrom, and through it Clone and CopyFrom, stores the source's
 * limited item objects themselves rather than copies.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;
namespace tellalix.protocol {
public class game_shop_package_item_table_info : IObjectBase
{
	public game_shop_package_item_table_info()
	{
	}

	public game_shop_package_item_table_info(game_shop_package_item_table_info from)
	{
		MergeFrom(from);
	}

////////////////////////// game_shop_package_item_table_info: TypeInfo //////////////////////////	
	static private TypeInfo game_shop_package_item_table_infoTypeInfo_ = new TypeInfo(0x0a442d0f, 1, "revol.protocol.game_shop_package_item_table_info");
	static public TypeInfo StaticTypeInfo()
	{
		return game_shop_package_item_table_infoTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new game_shop_package_item_table_info();
	}

	public IObjectBase Clone()
	{
		return new game_shop_package_item_table_info(this);
	}

	public void Clear()
	{
		packageTable_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	public int Size()
	{
		int size = 0;
		size += 4;
		// The total is 4 for the count, plus 2 per key, plus Internal.Size of each limited item.
		// With one item of 30 bytes: 4 + 2 + 30 = 36.
		size += 2 * packageTable_.Count;
		foreach (KeyValuePair<short, game_limited_item_info> item in packageTable_)
		{
			size += Internal.Size(item.Value);
		}
		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_shop_package_item_table_info)from);
	}

	public void CopyFrom(game_shop_package_item_table_info from)
	{
		// Returning here stops Clear from wiping the source when it is this same object.
		if ((object)from == (object)this)
		{
			return;
		}

		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_shop_package_item_table_info)from);
	}

	public void MergeFrom(game_shop_package_item_table_info from)
	{
		if ((object)from == (object)this)
		{
			return;
		}

		foreach (KeyValuePair<short, game_limited_item_info> item in from.GetPackageTable())
		{
			// The same limited item object ends up in both tables, so editing it through one table
			// shows through the other.
			SetPackageTable(item.Key, item.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
		UInt32 packageTableCount = (UInt32)packageTable_.Count;
		if (!Internal.Serialize(bw, packageTableCount))
		{
			return false;
		}
		foreach (KeyValuePair<short, game_limited_item_info> item in packageTable_)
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
		UInt32 packageTableCount = 0;
		if (!Internal.Deserialize(br, out packageTableCount))
		{
			return false;
		}
		// Entries merge into the current table; existing keys absent from the stream are kept. A
		// read failure returns false with the partial table in place.
		for (UInt32 i = 0; i < packageTableCount; ++i)
		{
			short packageTableKey;
			if (!Internal.Deserialize(br, out packageTableKey))
			{
				return false;
			}
			// A new limited item per key keeps entries independent of each other.
			game_limited_item_info packageTableValue = new game_limited_item_info();
			if (!Internal.Deserialize(br, packageTableValue))
			{
				return false;
			}
			SetPackageTable(packageTableKey, packageTableValue);
		}
		return true;
	}

	//////// <packageTable_> ////////
	public Dictionary<short, game_limited_item_info> GetPackageTable()
	{
		// Exposes the internal table itself, not a copy.
		return packageTable_;
	}

	public bool GetPackageTable(short key, out game_limited_item_info value)
	{
		// Returns false and sets value to null when the key is absent.
		return packageTable_.TryGetValue(key, out value);
	}

	public void SetPackageTable(short key, game_limited_item_info value)
	{
		packageTable_[key] = value;
	}

	private Dictionary<short, game_limited_item_info> packageTable_ = new Dictionary<short, game_limited_item_info>();
}

}  // end of revol.protocol 
