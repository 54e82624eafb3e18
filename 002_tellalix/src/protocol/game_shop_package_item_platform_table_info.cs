/*
 * Maps short keys to whole game_shop_package_item_table_info objects, each of which maps keys to
 * game_limited_item_info. Writing or reading this map therefore walks two nested levels. Serialize
 * writes a UInt32 count and then each key with its package table, which serializes its own
 * entries. Deserialize builds a fresh package table per key and fills it from the stream.
 * MergeFrom, Clone and CopyFrom store the source's package tables themselves, so both objects
 * share those nested tables and the limited items inside them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;
namespace tellalix.protocol {
public class game_shop_package_item_platform_table_info : IObjectBase
{
	public game_shop_package_item_platform_table_info()
	{
	}

	public game_shop_package_item_platform_table_info(game_shop_package_item_platform_table_info from)
	{
		MergeFrom(from);
	}

////////////////////////// game_shop_package_item_platform_table_info: TypeInfo //////////////////////////	
	static private TypeInfo game_shop_package_item_platform_table_infoTypeInfo_ = new TypeInfo(0x0e6886cf, 1, "revol.protocol.game_shop_package_item_platform_table_info");
	static public TypeInfo StaticTypeInfo()
	{
		return game_shop_package_item_platform_table_infoTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new game_shop_package_item_platform_table_info();
	}

	public IObjectBase Clone()
	{
		return new game_shop_package_item_platform_table_info(this);
	}

	public void Clear()
	{
		packageItemPlatformTable_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	public int Size()
	{
		int size = 0;
		size += 4;
		// The total is 4 for the count, plus 2 per key, plus each nested table's size as
		// Internal.Size reports it. With two package tables of 52 bytes each: 4 + 4 + 104 = 112.
		size += 2 * packageItemPlatformTable_.Count;
		foreach (KeyValuePair<short, game_shop_package_item_table_info> item in packageItemPlatformTable_)
		{
			size += Internal.Size(item.Value);
		}
		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_shop_package_item_platform_table_info)from);
	}

	public void CopyFrom(game_shop_package_item_platform_table_info from)
	{
		// If from is this object, Clear would empty the table the merge is about to read, so the
		// method returns here.
		if ((object)from == (object)this)
		{
			return;
		}

		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_shop_package_item_platform_table_info)from);
	}

	public void MergeFrom(game_shop_package_item_platform_table_info from)
	{
		if ((object)from == (object)this)
		{
			return;
		}

		foreach (KeyValuePair<short, game_shop_package_item_table_info> item in from.GetPackageItemPlatformTable())
		{
			// Stores the source's package table object, so changes to it are seen through both
			// platform tables.
			SetPackageItemPlatformTable(item.Key, item.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
		UInt32 packageItemPlatformTableCount = (UInt32)packageItemPlatformTable_.Count;
		if (!Internal.Serialize(bw, packageItemPlatformTableCount))
		{
			return false;
		}
		// Each key is followed at once by its nested table, so Deserialize must read a key and
		// then the complete nested table before the next key.
		foreach (KeyValuePair<short, game_shop_package_item_table_info> item in packageItemPlatformTable_)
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
		UInt32 packageItemPlatformTableCount = 0;
		if (!Internal.Deserialize(br, out packageItemPlatformTableCount))
		{
			return false;
		}
		// Entries are added to the existing table without clearing it; a key repeated in the
		// stream keeps the last table read. The first failed read returns false.
		for (UInt32 i = 0; i < packageItemPlatformTableCount; ++i)
		{
			short packageItemPlatformTableKey;
			if (!Internal.Deserialize(br, out packageItemPlatformTableKey))
			{
				return false;
			}
			// A new table per entry keeps each key's packages separate, so keys never share one
			// nested table.
			game_shop_package_item_table_info packageItemPlatformTableValue = new game_shop_package_item_table_info();
			if (!Internal.Deserialize(br, packageItemPlatformTableValue))
			{
				return false;
			}
			SetPackageItemPlatformTable(packageItemPlatformTableKey, packageItemPlatformTableValue);
		}
		return true;
	}

	//////// <packageItemPlatformTable_> ////////
	public Dictionary<short, game_shop_package_item_table_info> GetPackageItemPlatformTable()
	{
		// Returns the live map; nested tables reached through it are the stored objects
		// themselves.
		return packageItemPlatformTable_;
	}

	public bool GetPackageItemPlatformTable(short key, out game_shop_package_item_table_info value)
	{
		// On a missing key this returns false and sets value to null.
		return packageItemPlatformTable_.TryGetValue(key, out value);
	}

	public void SetPackageItemPlatformTable(short key, game_shop_package_item_table_info value)
	{
		packageItemPlatformTable_[key] = value;
	}

	private Dictionary<short, game_shop_package_item_table_info> packageItemPlatformTable_ = new Dictionary<short, game_shop_package_item_table_info>();
}

}  // end of revol.protocol 
