/*
 * Five message types each wrap one dictionary keyed by short and carry it over a binary stream
 * through the IObjectBase contract. Two hold short-to-int tables, and three hold short-to-object
 * tables whose values are other message types: a car brand table nests car collections, and a coin
 * shop table nests coin shop cards. Every type follows the same order. Size adds a 4-byte count
 * and the per-entry sizes, Serialize writes the count and then the key/value pairs, and
 * Deserialize reads them back in that order and stores each pair through the Set method. CopyFrom
 * clears and then merges, while MergeFrom only overwrites or adds keys, so entries found only in
 * the target survive a merge.
 */
using System.Collections.Generic;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
/// <summary>
/// Holds one dictionary of progress entries keyed by short; Internal sizes and writes the nested
/// values.
/// </summary>
public class player_mission_progress_table_info : IObjectBase
{
	public player_mission_progress_table_info() {}
	/// <summary>
	/// The copy constructor runs MergeFrom on an empty table, so the new object receives every
	/// entry of the source; Clone relies on this.
	/// </summary>
	public player_mission_progress_table_info(player_mission_progress_table_info from) { MergeFrom(from); }
	/// <summary>
	/// The TypeInfo is created once per type and shared by every instance through StaticTypeInfo
	/// and RuntimeTypeInfo.
	/// </summary>
	private static TypeInfo player_mission_progress_table_infoTypeInfo_ = new TypeInfo(2575295, 1, "revol.protocol.player_mission_progress_table_info");
	public static TypeInfo StaticTypeInfo() { return player_mission_progress_table_infoTypeInfo_; }
	public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
	/// <summary>
	/// NewInstance gives an empty object of the same type, while Clone gives one already filled
	/// from this one.
	/// </summary>
	public IObjectBase NewInstance() { return new player_mission_progress_table_info(); }
	public IObjectBase Clone() { return new player_mission_progress_table_info(this); }
	public void Clear()
	{
		progressTable_.Clear();
	}
	public bool Initialized()
	{
		return true;
	}
	/// <summary>
	/// Size is the 4-byte count prefix, plus 2 bytes per short key, plus whatever Internal.Size
	/// reports for each value; an empty table gives 4.
	/// </summary>
	public int Size()
	{
		int size = 0;
		size += 4;
		size += 2 * progressTable_.Count;
		foreach (KeyValuePair<short,player_mission_progress_info> m in progressTable_)
		{
			size += Internal.Size(m.Value);
		}
		return size;
	}
	public void CopyFrom(IObjectBase from) { CopyFrom((player_mission_progress_table_info)from); }
	public void CopyFrom(player_mission_progress_table_info from)
	{
		// Without this guard, Clear would also empty the source, since it is the same dictionary,
		// and the copy would leave the object empty.
		if(from == this)
			return;
		Clear();
		MergeFrom(from);
	}
	public void MergeFrom(IObjectBase from) { MergeFrom((player_mission_progress_table_info)from); }
	/// <summary>
	/// Keys present in both tables take the source's value and keys only in this table are kept, so
	/// use CopyFrom when an exact copy is needed.
	/// </summary>
	public void MergeFrom(player_mission_progress_table_info from)
	{
		if(from == this)
			return;
		foreach(KeyValuePair<short,player_mission_progress_info> kv in from.GetProgressTable())
			SetProgressTable(kv.Key, kv.Value);
	}
	/// <summary>
	/// The count goes first so Deserialize knows how many pairs follow. Pairs are written in
	/// dictionary enumeration order, and the first failed write returns false with part of the
	/// output already in the stream.
	/// </summary>
	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
		uint progressTable_length = (uint)progressTable_.Count;
		if(!Internal.Serialize(writer, progressTable_length))
			return false;
		foreach(KeyValuePair<short,player_mission_progress_info> kv in progressTable_)
		{
			// The key precedes the value in each pair, the same order Deserialize reads them.
			if(!Internal.Serialize(writer, kv.Key))
				return false;
			if(!Internal.Serialize(writer, kv.Value))
				return false;
		}
		return true;
	}
	/// <summary>
	/// Entries are added to what the table already holds instead of replacing it, and a key
	/// repeated in the stream keeps its last value. On a failed read it returns false, and the
	/// pairs read so far stay stored.
	/// </summary>
	public bool Deserialize(System.IO.Stream stream)
	{
		System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
		uint progressTable_length = 0;
		if(!Internal.Deserialize(reader, out progressTable_length))
			return false;
		// The loop bound comes straight from the stream, so the count alone decides how many pairs
		// are read.
		for (uint i=0;i<progressTable_length;++i)
		{
			short k;
			if(!Internal.Deserialize(reader, out k))
				return false;
			// A fresh value is made for each entry, so each key gets its own object.
			player_mission_progress_info v = new player_mission_progress_info();
			if(!Internal.Deserialize(reader, v))
				return false;
			SetProgressTable(k, v);
		}
		return true;
	}
	private Dictionary<short,player_mission_progress_info> progressTable_ = new Dictionary<short,player_mission_progress_info>();
	/// <summary>
	/// Returns the live dictionary, not a copy, so changes made through it show up in Size,
	/// Serialize and later merges.
	/// </summary>
	public Dictionary<short,player_mission_progress_info> GetProgressTable() { return progressTable_; }
	public bool GetProgressTable(short key, out player_mission_progress_info value) { return progressTable_.TryGetValue(key, out value); }
	public void SetProgressTable(short key, player_mission_progress_info value) { progressTable_[key] = value; }
}
/// <summary>
/// Maps short keys to int values; every entry has a fixed size, so Size needs no loop.
/// </summary>
public class player_car_collection_info : IObjectBase
{
	public player_car_collection_info() {}
	public player_car_collection_info(player_car_collection_info from) { MergeFrom(from); }
	private static TypeInfo player_car_collection_infoTypeInfo_ = new TypeInfo(49092943, 1, "revol.protocol.player_car_collection_info");
	public static TypeInfo StaticTypeInfo() { return player_car_collection_infoTypeInfo_; }
	public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
	public IObjectBase NewInstance() { return new player_car_collection_info(); }
	public IObjectBase Clone() { return new player_car_collection_info(this); }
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
		int size = 0;
		// For example, three entries give 4 + 2*3 + 4*3 = 22.
		size += 4;
		size += 2 * carTable_.Count;
		size += 4 * carTable_.Count;
		return size;
	}
	public void CopyFrom(IObjectBase from) { CopyFrom((player_car_collection_info)from); }
	public void CopyFrom(player_car_collection_info from)
	{
		// Without this guard, Clear would empty the very table MergeFrom is about to read.
		if(from == this)
			return;
		Clear();
		MergeFrom(from);
	}
	public void MergeFrom(IObjectBase from) { MergeFrom((player_car_collection_info)from); }
	public void MergeFrom(player_car_collection_info from)
	{
		if(from == this)
			return;
		foreach(KeyValuePair<short,int> kv in from.GetCarTable())
			SetCarTable(kv.Key, kv.Value);
	}
	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
		uint carTable_length = (uint)carTable_.Count;
		if(!Internal.Serialize(writer, carTable_length))
			return false;
		foreach(KeyValuePair<short,int> kv in carTable_)
		{
			if(!Internal.Serialize(writer, kv.Key))
				return false;
			if(!Internal.Serialize(writer, kv.Value))
				return false;
		}
		return true;
	}
	public bool Deserialize(System.IO.Stream stream)
	{
		System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
		uint carTable_length = 0;
		// If the count fails to read, it returns false before any entry is stored.
		if(!Internal.Deserialize(reader, out carTable_length))
			return false;
		for (uint i=0;i<carTable_length;++i)
		{
			short k;
			if(!Internal.Deserialize(reader, out k))
				return false;
			int v;
			if(!Internal.Deserialize(reader, out v))
				return false;
			SetCarTable(k, v);
		}
		return true;
	}
	private Dictionary<short,int> carTable_ = new Dictionary<short,int>();
	public Dictionary<short,int> GetCarTable() { return carTable_; }
	public bool GetCarTable(short key, out int value) { return carTable_.TryGetValue(key, out value); }
	/// <summary>
	/// A missing key yields 0, the same as a stored 0; use the out overload to tell the two apart.
	/// </summary>
	public int GetCarTable(short key)
	{
		int value = 0;
		carTable_.TryGetValue(key, out value);
		return value;
	}
	public void SetCarTable(short key, int value) { carTable_[key] = value; }
}
/// <summary>
/// Maps short keys to whole car collections, so one instance serializes a table of tables.
/// </summary>
public class player_car_brand_collection_info : IObjectBase
{
	public player_car_brand_collection_info() {}
	public player_car_brand_collection_info(player_car_brand_collection_info from) { MergeFrom(from); }
	private static TypeInfo player_car_brand_collection_infoTypeInfo_ = new TypeInfo(77945039, 1, "revol.protocol.player_car_brand_collection_info");
	public static TypeInfo StaticTypeInfo() { return player_car_brand_collection_infoTypeInfo_; }
	public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
	public IObjectBase NewInstance() { return new player_car_brand_collection_info(); }
	public IObjectBase Clone() { return new player_car_brand_collection_info(this); }
	public void Clear()
	{
		carBrandTable_.Clear();
	}
	public bool Initialized()
	{
		return true;
	}
	public int Size()
	{
		int size = 0;
		size += 4;
		size += 2 * carBrandTable_.Count;
		foreach (KeyValuePair<short,player_car_collection_info> m in carBrandTable_)
		{
			size += Internal.Size(m.Value);
		}
		return size;
	}
	public void CopyFrom(IObjectBase from) { CopyFrom((player_car_brand_collection_info)from); }
	public void CopyFrom(player_car_brand_collection_info from)
	{
		if(from == this)
			return;
		Clear();
		MergeFrom(from);
	}
	public void MergeFrom(IObjectBase from) { MergeFrom((player_car_brand_collection_info)from); }
	/// <summary>
	/// Values are player_car_collection_info instances stored by reference, so after a merge or
	/// Clone both objects share the same nested collections, and editing the cars in one changes
	/// the other.
	/// </summary>
	public void MergeFrom(player_car_brand_collection_info from)
	{
		if(from == this)
			return;
		foreach(KeyValuePair<short,player_car_collection_info> kv in from.GetCarBrandTable())
			SetCarBrandTable(kv.Key, kv.Value);
	}
	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
		uint carBrandTable_length = (uint)carBrandTable_.Count;
		if(!Internal.Serialize(writer, carBrandTable_length))
			return false;
		foreach(KeyValuePair<short,player_car_collection_info> kv in carBrandTable_)
		{
			if(!Internal.Serialize(writer, kv.Key))
				return false;
			if(!Internal.Serialize(writer, kv.Value))
				return false;
		}
		return true;
	}
	public bool Deserialize(System.IO.Stream stream)
	{
		System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
		uint carBrandTable_length = 0;
		if(!Internal.Deserialize(reader, out carBrandTable_length))
			return false;
		for (uint i=0;i<carBrandTable_length;++i)
		{
			short k;
			if(!Internal.Deserialize(reader, out k))
				return false;
			// A new empty collection for each key keeps the entries of different brands apart.
			player_car_collection_info v = new player_car_collection_info();
			if(!Internal.Deserialize(reader, v))
				return false;
			SetCarBrandTable(k, v);
		}
		return true;
	}
	private Dictionary<short,player_car_collection_info> carBrandTable_ = new Dictionary<short,player_car_collection_info>();
	public Dictionary<short,player_car_collection_info> GetCarBrandTable() { return carBrandTable_; }
	public bool GetCarBrandTable(short key, out player_car_collection_info value) { return carBrandTable_.TryGetValue(key, out value); }
	/// <summary>
	/// Storing an existing key replaces the whole nested collection rather than merging its cars.
	/// </summary>
	public void SetCarBrandTable(short key, player_car_collection_info value) { carBrandTable_[key] = value; }
}
public class player_card_coin_shop_info : IObjectBase
{
	// Keys of a coin shop card, as GachaScrollList reads them bare.
	public static class Index
	{
		public const short PRESENT_INDEX = 302;	// card number
		public const short OPEN_USER_LV = 841;	// player level that opens it
	}

	/// <summary>
	/// Holds one card's properties as short-to-int pairs, read by keys such as those in Index.
	/// </summary>
	public player_card_coin_shop_info() {}
	public player_card_coin_shop_info(player_card_coin_shop_info from) { MergeFrom(from); }
	private static TypeInfo player_card_coin_shop_infoTypeInfo_ = new TypeInfo(36325375, 1, "revol.protocol.player_card_coin_shop_info");
	public static TypeInfo StaticTypeInfo() { return player_card_coin_shop_infoTypeInfo_; }
	public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
	public IObjectBase NewInstance() { return new player_card_coin_shop_info(); }
	public IObjectBase Clone() { return new player_card_coin_shop_info(this); }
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
		size += 4;
		size += 2 * propTable_.Count;
		// The 2 and 4 bytes match the short key and int value that Serialize writes for each
		// property.
		size += 4 * propTable_.Count;
		return size;
	}
	public void CopyFrom(IObjectBase from) { CopyFrom((player_card_coin_shop_info)from); }
	public void CopyFrom(player_card_coin_shop_info from)
	{
		if(from == this)
			return;
		Clear();
		MergeFrom(from);
	}
	public void MergeFrom(IObjectBase from) { MergeFrom((player_card_coin_shop_info)from); }
	/// <summary>
	/// Properties already on this card but absent from the source keep their old values.
	/// </summary>
	public void MergeFrom(player_card_coin_shop_info from)
	{
		if(from == this)
			return;
		foreach(KeyValuePair<short,int> kv in from.GetPropTable())
			SetPropTable(kv.Key, kv.Value);
	}
	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
		uint propTable_length = (uint)propTable_.Count;
		if(!Internal.Serialize(writer, propTable_length))
			return false;
		foreach(KeyValuePair<short,int> kv in propTable_)
		{
			if(!Internal.Serialize(writer, kv.Key))
				return false;
			if(!Internal.Serialize(writer, kv.Value))
				return false;
		}
		return true;
	}
	public bool Deserialize(System.IO.Stream stream)
	{
		System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
		uint propTable_length = 0;
		if(!Internal.Deserialize(reader, out propTable_length))
			return false;
		for (uint i=0;i<propTable_length;++i)
		{
			short k;
			if(!Internal.Deserialize(reader, out k))
				return false;
			int v;
			if(!Internal.Deserialize(reader, out v))
				return false;
			SetPropTable(k, v);
		}
		return true;
	}
	private Dictionary<short,int> propTable_ = new Dictionary<short,int>();
	public Dictionary<short,int> GetPropTable() { return propTable_; }
	public bool GetPropTable(short key, out int value) { return propTable_.TryGetValue(key, out value); }
	/// <summary>
	/// Returns 0 for a missing property, so a card lacking OPEN_USER_LV reads as level 0.
	/// </summary>
	public int GetPropTable(short key)
	{
		int value = 0;
		propTable_.TryGetValue(key, out value);
		return value;
	}
	public void SetPropTable(short key, int value) { propTable_[key] = value; }
}
/// <summary>
/// Maps short keys to coin shop cards, one player_card_coin_shop_info per key.
/// </summary>
public class player_card_coin_shop_table_info : IObjectBase
{
	public player_card_coin_shop_table_info() {}
	public player_card_coin_shop_table_info(player_card_coin_shop_table_info from) { MergeFrom(from); }
	private static TypeInfo player_card_coin_shop_table_infoTypeInfo_ = new TypeInfo(10264591, 1, "revol.protocol.player_card_coin_shop_table_info");
	public static TypeInfo StaticTypeInfo() { return player_card_coin_shop_table_infoTypeInfo_; }
	public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
	public IObjectBase NewInstance() { return new player_card_coin_shop_table_info(); }
	public IObjectBase Clone() { return new player_card_coin_shop_table_info(this); }
	public void Clear()
	{
		coinShopTable_.Clear();
	}
	public bool Initialized()
	{
		return true;
	}
	public int Size()
	{
		int size = 0;
		size += 4;
		size += 2 * coinShopTable_.Count;
		foreach (KeyValuePair<short,player_card_coin_shop_info> m in coinShopTable_)
		{
			// Each card contributes its own count prefix and property entries through
			// Internal.Size.
			size += Internal.Size(m.Value);
		}
		return size;
	}
	public void CopyFrom(IObjectBase from) { CopyFrom((player_card_coin_shop_table_info)from); }
	public void CopyFrom(player_card_coin_shop_table_info from)
	{
		if(from == this)
			return;
		Clear();
		MergeFrom(from);
	}
	public void MergeFrom(IObjectBase from) { MergeFrom((player_card_coin_shop_table_info)from); }
	public void MergeFrom(player_card_coin_shop_table_info from)
	{
		if(from == this)
			return;
		// As with the brand table, the cards are shared by reference between source and target
		// after a merge.
		foreach(KeyValuePair<short,player_card_coin_shop_info> kv in from.GetCoinShopTable())
			SetCoinShopTable(kv.Key, kv.Value);
	}
	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
		uint coinShopTable_length = (uint)coinShopTable_.Count;
		if(!Internal.Serialize(writer, coinShopTable_length))
			return false;
		foreach(KeyValuePair<short,player_card_coin_shop_info> kv in coinShopTable_)
		{
			if(!Internal.Serialize(writer, kv.Key))
				return false;
			if(!Internal.Serialize(writer, kv.Value))
				return false;
		}
		return true;
	}
	public bool Deserialize(System.IO.Stream stream)
	{
		System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
		uint coinShopTable_length = 0;
		if(!Internal.Deserialize(reader, out coinShopTable_length))
			return false;
		for (uint i=0;i<coinShopTable_length;++i)
		{
			short k;
			if(!Internal.Deserialize(reader, out k))
				return false;
			// Each card is read into a new empty instance, so properties never carry over between
			// cards.
			player_card_coin_shop_info v = new player_card_coin_shop_info();
			if(!Internal.Deserialize(reader, v))
				return false;
			SetCoinShopTable(k, v);
		}
		return true;
	}
	private Dictionary<short,player_card_coin_shop_info> coinShopTable_ = new Dictionary<short,player_card_coin_shop_info>();
	public Dictionary<short,player_card_coin_shop_info> GetCoinShopTable() { return coinShopTable_; }
	public bool GetCoinShopTable(short key, out player_card_coin_shop_info value) { return coinShopTable_.TryGetValue(key, out value); }
	public void SetCoinShopTable(short key, player_card_coin_shop_info value) { coinShopTable_[key] = value; }
}
}
