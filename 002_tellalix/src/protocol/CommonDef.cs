/*
 * Defines the binary message classes for car data. Three classes are flat short-to-int property
 * tables: level limit, common and level info. Three are short-keyed tables that hold such objects:
 * the level limit table, the car table and the level table. game_car_info combines a property
 * table with a level-stat table and a level-limit table. Every class handles IObjectBase the same
 * way: Serialize writes a uint entry count followed by key and value pairs, Deserialize reads that
 * layout back through the setters, and Size predicts the bytes of that layout. CopyFrom clears and
 * then merges, MergeFrom overwrites matching keys, and Clone goes through the merging copy
 * constructor, so nested objects end up shared by reference with their source.
 */
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
	public class game_car_level_limit_info : IObjectBase
	{
		/// <summary>
		/// Keyed by a short property id; each key occurs once, so setting an existing key replaces
		/// its value instead of adding a second entry.
		/// </summary>
		private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
		public game_car_level_limit_info() { }
		public game_car_level_limit_info(game_car_level_limit_info from) { MergeFrom(from); }
		/// <summary>
		/// Each class has one TypeInfo instance, built once when the class is first used;
		/// StaticTypeInfo and RuntimeTypeInfo both hand back that same instance.
		/// </summary>
		static private TypeInfo game_car_level_limit_infoTypeInfo_ = new TypeInfo(0x0f6aff3f, 1, "revol.protocol.game_car_level_limit_info");
		static public TypeInfo StaticTypeInfo() { return game_car_level_limit_infoTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
		/// <summary>
		/// Returns an empty object of this type, unlike Clone, which carries the entries over.
		/// </summary>
		public IObjectBase NewInstance() { return new game_car_level_limit_info(); }
		public IObjectBase Clone() { return new game_car_level_limit_info(this); }
		public void Clear() { propTable_.Clear(); }
		/// <summary>
		/// No field is required, so an object counts as initialized even with an empty table.
		/// </summary>
		public bool Initialized() { return true; }
		/// <summary>
		/// Mirrors the layout Serialize writes: 4 bytes for the uint count, then 2 bytes per short
		/// key and 4 per int value; three entries give 4 + 6 + 12 = 22 bytes, and an empty table
		/// gives 4.
		/// </summary>
		public int Size()
		{
			int size = 0;
			size += 4;
			size += 2 * propTable_.Count;
			size += 4 * propTable_.Count;
			return size;
		}
		public void CopyFrom(IObjectBase from) { CopyFrom((game_car_level_limit_info)from); }
		public void CopyFrom(game_car_level_limit_info from)
		{
			// The self check matters: without it Clear would empty the source before MergeFrom
			// reads it, leaving the object empty.
			if (from == this) { return; }
			Clear();
			MergeFrom(from);
		}
		public void MergeFrom(IObjectBase from) { MergeFrom((game_car_level_limit_info)from); }
		public void MergeFrom(game_car_level_limit_info from)
		{
			if (from == this) { return; }
			// Source keys overwrite the same keys here and keys only present here are kept, so
			// merging {1:5} into {1:2, 2:7} gives {1:5, 2:7}.
			foreach (KeyValuePair<short, int> it in from.GetPropTable()) { SetPropTable(it.Key, it.Value); } 
		}
		public bool Serialize(Stream stream)
		{
			BinaryWriter w = new BinaryWriter(stream);
			// The count goes first so the reader knows how many pairs follow; pairs then come in
			// the dictionary's enumeration order, which need not be the order they were set in.
			if (!w.Serialize((uint)propTable_.Count)) { return false; }
			foreach (KeyValuePair<short, int> it in propTable_)
			{
				// A failed write returns false at once; bytes already written stay in the stream.
				if (!w.Serialize(it.Key)) { return false; }
				if (!w.Serialize(it.Value)) { return false; }
			}
			return true;
		}
		public bool Deserialize(Stream stream)
		{
			BinaryReader r = new BinaryReader(stream);
			uint propTable_count = 0;
			// Entries are added to whatever the table already holds, so call Clear first for a
			// plain read; a key repeated in the data keeps its last value.
			if (!r.Deserialize(out propTable_count)) { return false; }
			for (uint i = 0; i < propTable_count; ++i)
			{
				short tmp1;
				// If a read fails partway the method returns false, and the pairs read before the
				// failure remain in the table.
				if (!r.Deserialize(out tmp1)) { return false; }
				int tmp2;
				if (!r.Deserialize(out tmp2)) { return false; }
				SetPropTable(tmp1, tmp2);
			}
			return true;
		}
		/// <summary>
		/// Returns the live dictionary, not a copy; changing it changes this object, and MergeFrom
		/// reads its source this way.
		/// </summary>
		public Dictionary<short, int> GetPropTable() { return propTable_; }
		public bool GetPropTable(short key, out int value) { return propTable_.TryGetValue(key, out value); }
		/// <summary>
		/// A missing key yields 0, the same as a stored 0; use the out overload when the difference
		/// matters.
		/// </summary>
		public int GetPropTable(short key) 
		{ 
			int value = 0;
			propTable_.TryGetValue(key, out value);
		 	return value; 
		}
		public void SetPropTable(short key, int value) { propTable_[key] = value; }
	}
	public class game_car_level_limit_table_info : IObjectBase
	{
		/// <summary>
		/// Each value is a whole limit-info object held by reference, not a copied value.
		/// </summary>
		private Dictionary<short, game_car_level_limit_info> levelLimitTable_ = new Dictionary<short, game_car_level_limit_info>();
		public game_car_level_limit_table_info() { }
		public game_car_level_limit_table_info(game_car_level_limit_table_info from) { MergeFrom(from); }
		static private TypeInfo game_car_level_limit_table_infoTypeInfo_ = new TypeInfo(0x0ddc584f, 1, "revol.protocol.game_car_level_limit_table_info");
		static public TypeInfo StaticTypeInfo() { return game_car_level_limit_table_infoTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
		public IObjectBase NewInstance() { return new game_car_level_limit_table_info(); }
		public IObjectBase Clone() { return new game_car_level_limit_table_info(this); }
		public void Clear() { levelLimitTable_.Clear(); }
		public bool Initialized() { return true; }
		public int Size()
		{
			int size = 0;
			size += 4;
			size += 2 * levelLimitTable_.Count;
			// Adds 4 bytes for the count and 2 per short key, plus each nested object's size as
			// the library reports it; two entries cost 4 + 4 plus both nested sizes.
			foreach (KeyValuePair<short, game_car_level_limit_info> it in levelLimitTable_) { size += PelteRa.NET.Wave.Internal.Size(it.Value); }
			return size;
		}
		public void CopyFrom(IObjectBase from) { CopyFrom((game_car_level_limit_table_info)from); }
		public void CopyFrom(game_car_level_limit_table_info from)
		{
			if (from == this) { return; }
			Clear();
			MergeFrom(from);
		}
		public void MergeFrom(IObjectBase from) { MergeFrom((game_car_level_limit_table_info)from); }
		public void MergeFrom(game_car_level_limit_table_info from)
		{
			if (from == this) { return; }
			// Only references move: after a merge or Clone, both tables point at the same
			// limit-info objects, so editing one through either table shows in both.
			foreach (KeyValuePair<short, game_car_level_limit_info> it in from.GetLevelLimitTable()) { SetLevelLimitTable(it.Key, it.Value); } 
		}
		public bool Serialize(Stream stream)
		{
			BinaryWriter w = new BinaryWriter(stream);
			if (!w.Serialize((uint)levelLimitTable_.Count)) { return false; }
			foreach (KeyValuePair<short, game_car_level_limit_info> it in levelLimitTable_)
			{
				if (!w.Serialize(it.Key)) { return false; }
				// The nested object's own count and pairs follow right after its key, which is the
				// order Deserialize reads them in.
				if (!w.Serialize(it.Value)) { return false; }
			}
			return true;
		}
		public bool Deserialize(Stream stream)
		{
			BinaryReader r = new BinaryReader(stream);
			uint levelLimitTable_count = 0;
			if (!r.Deserialize(out levelLimitTable_count)) { return false; }
			for (uint i = 0; i < levelLimitTable_count; ++i)
			{
				short tmp1;
				if (!r.Deserialize(out tmp1)) { return false; }
				// A new object per entry is needed because SetLevelLimitTable stores the
				// reference; reusing one instance would make every key point at the same object.
				game_car_level_limit_info tmp2 = new game_car_level_limit_info();
				if (!r.Deserialize(tmp2)) { return false; }
				SetLevelLimitTable(tmp1, tmp2);
			}
			return true;
		}
		public Dictionary<short, game_car_level_limit_info> GetLevelLimitTable() { return levelLimitTable_; }
		public bool GetLevelLimitTable(short key, out game_car_level_limit_info value) { return levelLimitTable_.TryGetValue(key, out value); }
		/// <summary>
		/// Replaces any entry under the same key with the given reference, without copying it.
		/// </summary>
		public void SetLevelLimitTable(short key, game_car_level_limit_info value) { levelLimitTable_[key] = value; }
	}
	/// <summary>
	/// Same wire layout, size rule and merge rules as game_car_level_limit_info: a uint count, then
	/// 6 bytes per key and value pair.
	/// </summary>
	public class game_car_common_info : IObjectBase
	{
		private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
		public game_car_common_info() { }
		public game_car_common_info(game_car_common_info from) { MergeFrom(from); }
		static private TypeInfo game_car_common_infoTypeInfo_ = new TypeInfo(0x00ac374f, 1, "revol.protocol.game_car_common_info");
		static public TypeInfo StaticTypeInfo() { return game_car_common_infoTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
		public IObjectBase NewInstance() { return new game_car_common_info(); }
		public IObjectBase Clone() { return new game_car_common_info(this); }
		public void Clear() { propTable_.Clear(); }
		public bool Initialized() { return true; }
		public int Size()
		{
			int size = 0;
			// With no entries Size is 4, the zero count alone.
			size += 4;
			size += 2 * propTable_.Count;
			size += 4 * propTable_.Count;
			return size;
		}
		public void CopyFrom(IObjectBase from) { CopyFrom((game_car_common_info)from); }
		public void CopyFrom(game_car_common_info from)
		{
			if (from == this) { return; }
			Clear();
			MergeFrom(from);
		}
		public void MergeFrom(IObjectBase from) { MergeFrom((game_car_common_info)from); }
		public void MergeFrom(game_car_common_info from)
		{
			if (from == this) { return; }
			foreach (KeyValuePair<short, int> it in from.GetPropTable()) { SetPropTable(it.Key, it.Value); } 
		}
		public bool Serialize(Stream stream)
		{
			BinaryWriter w = new BinaryWriter(stream);
			if (!w.Serialize((uint)propTable_.Count)) { return false; }
			foreach (KeyValuePair<short, int> it in propTable_)
			{
				if (!w.Serialize(it.Key)) { return false; }
				if (!w.Serialize(it.Value)) { return false; }
			}
			return true;
		}
		public bool Deserialize(Stream stream)
		{
			BinaryReader r = new BinaryReader(stream);
			uint propTable_count = 0;
			// A count of 0 reads nothing more and leaves the table as it was.
			if (!r.Deserialize(out propTable_count)) { return false; }
			for (uint i = 0; i < propTable_count; ++i)
			{
				short tmp1;
				if (!r.Deserialize(out tmp1)) { return false; }
				int tmp2;
				if (!r.Deserialize(out tmp2)) { return false; }
				SetPropTable(tmp1, tmp2);
			}
			return true;
		}
		public Dictionary<short, int> GetPropTable() { return propTable_; }
		public bool GetPropTable(short key, out int value) { return propTable_.TryGetValue(key, out value); }
		public int GetPropTable(short key) 
		{ 
			int value = 0;
			propTable_.TryGetValue(key, out value);
		 	return value; 
		}
		public void SetPropTable(short key, int value) { propTable_[key] = value; }
	}
	public class game_car_info : IObjectBase
	{
		/// <summary>
		/// Road-type keys of the car's property table (1 = the car suits that road); the same keys
		/// as the bare 472-475 of GarageScrollList, whose order gives car types 0 to 3.
		/// </summary>
		public enum eProp { ROAD_TYPE_ONROAD = 472, ROAD_TYPE_OFFROAD = 473, ROAD_TYPE_RAIN = 474, ROAD_TYPE_OFFROAD_RAIN = 475 }

		// The grip key for a track side and weather: left is the on-road surface, right off-road.
		public const short Short_Grip_Left = (short)eProp.ROAD_TYPE_ONROAD;
		public const short Short_Grip_Left_Rain = (short)eProp.ROAD_TYPE_RAIN;
		public const short Short_Grip_Right = (short)eProp.ROAD_TYPE_OFFROAD;
		public const short Short_Grip_Right_Rain = (short)eProp.ROAD_TYPE_OFFROAD_RAIN;

		private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
		/// <summary>
		/// Both nested tables start as empty objects, so their getters return usable instances
		/// before any setter runs.
		/// </summary>
		private game_car_level_stat_table_info levelStatTableInfo_ = new game_car_level_stat_table_info();
		private game_car_level_limit_table_info levelLimitTableInfo_ = new game_car_level_limit_table_info();
		public game_car_info() { }
		public game_car_info(game_car_info from) { MergeFrom(from); }
		static private TypeInfo game_car_infoTypeInfo_ = new TypeInfo(0x05aafddf, 1, "revol.protocol.game_car_info");
		static public TypeInfo StaticTypeInfo() { return game_car_infoTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
		public IObjectBase NewInstance() { return new game_car_info(); }
		public IObjectBase Clone() { return new game_car_info(this); }
		/// <summary>
		/// Empties the nested tables in place rather than replacing them, so any other object
		/// holding the same table instances sees them emptied too.
		/// </summary>
		public void Clear() { propTable_.Clear(); levelStatTableInfo_.Clear(); levelLimitTableInfo_.Clear(); }
		public bool Initialized() { return true; }
		/// <summary>
		/// Property bytes are counted as in the flat classes, and the nested sizes come on top; two
		/// properties give 4 + 4 + 8 = 16 bytes before the two tables are added.
		/// </summary>
		public int Size()
		{
			int size = 0;
			size += 4;
			size += 2 * propTable_.Count;
			size += 4 * propTable_.Count;
			size += PelteRa.NET.Wave.Internal.Size(levelStatTableInfo_);
			size += PelteRa.NET.Wave.Internal.Size(levelLimitTableInfo_);
			return size;
		}
		public void CopyFrom(IObjectBase from) { CopyFrom((game_car_info)from); }
		public void CopyFrom(game_car_info from)
		{
			if (from == this) { return; }
			// Clear empties the current nested tables in place before MergeFrom swaps in the
			// source's references, so tables this object shared with another object are emptied
			// for that object as well.
			Clear();
			MergeFrom(from);
		}
		public void MergeFrom(IObjectBase from) { MergeFrom((game_car_info)from); }
		public void MergeFrom(game_car_info from)
		{
			if (from == this) { return; }
			foreach (KeyValuePair<short, int> it in from.GetPropTable()) { SetPropTable(it.Key, it.Value); } 
			// Unlike the property table, the nested tables are not merged: the source's references
			// replace this object's own, and both objects then share the same tables.
			SetLevelStatTableInfo(from.GetLevelStatTableInfo());
			SetLevelLimitTableInfo(from.GetLevelLimitTableInfo());
		}
		public bool Serialize(Stream stream)
		{
			BinaryWriter w = new BinaryWriter(stream);
			if (!w.Serialize((uint)propTable_.Count)) { return false; }
			foreach (KeyValuePair<short, int> it in propTable_)
			{
				if (!w.Serialize(it.Key)) { return false; }
				if (!w.Serialize(it.Value)) { return false; }
			}
			// This code writes no field tags, so the order of properties, stat table and limit
			// table must match Deserialize exactly, or the read will misplace bytes.
			if (!w.Serialize(levelStatTableInfo_)) { return false; }
			if (!w.Serialize(levelLimitTableInfo_)) { return false; }
			return true;
		}
		public bool Deserialize(Stream stream)
		{
			BinaryReader r = new BinaryReader(stream);
			uint propTable_count = 0;
			if (!r.Deserialize(out propTable_count)) { return false; }
			for (uint i = 0; i < propTable_count; ++i)
			{
				short tmp1;
				if (!r.Deserialize(out tmp1)) { return false; }
				int tmp2;
				if (!r.Deserialize(out tmp2)) { return false; }
				SetPropTable(tmp1, tmp2);
			}
			// Reads into the nested objects already held rather than new ones, so any object
			// sharing them through MergeFrom sees the result too.
			if (!r.Deserialize(levelStatTableInfo_)) { return false; }
			if (!r.Deserialize(levelLimitTableInfo_)) { return false; }
			return true;
		}
		public Dictionary<short, int> GetPropTable() { return propTable_; }
		public bool GetPropTable(short key, out int value) { return propTable_.TryGetValue(key, out value); }
		public int GetPropTable(short key) 
		{ 
			int value = 0;
			propTable_.TryGetValue(key, out value);
		 	return value; 
		}
		public void SetPropTable(short key, int value) { propTable_[key] = value; }
		public game_car_level_stat_table_info GetLevelStatTableInfo() { return levelStatTableInfo_; }
		/// <summary>
		/// Stores the reference as given, with no copy.
		/// </summary>
		public void SetLevelStatTableInfo(game_car_level_stat_table_info value) { levelStatTableInfo_ = value; }
		public game_car_level_limit_table_info GetLevelLimitTableInfo() { return levelLimitTableInfo_; }
		public void SetLevelLimitTableInfo(game_car_level_limit_table_info value) { levelLimitTableInfo_ = value; }
	}
	public class game_car_table_info : IObjectBase
	{
		/// <summary>
		/// Cars keyed by a short id; each game_car_info, together with its nested tables, is held
		/// by reference.
		/// </summary>
		private Dictionary<short, game_car_info> carTable_ = new Dictionary<short, game_car_info>();
		public game_car_table_info() { }
		public game_car_table_info(game_car_table_info from) { MergeFrom(from); }
		static private TypeInfo game_car_table_infoTypeInfo_ = new TypeInfo(0x071c5a6f, 1, "revol.protocol.game_car_table_info");
		static public TypeInfo StaticTypeInfo() { return game_car_table_infoTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
		public IObjectBase NewInstance() { return new game_car_table_info(); }
		public IObjectBase Clone() { return new game_car_table_info(this); }
		public void Clear() { carTable_.Clear(); }
		public bool Initialized() { return true; }
		public int Size()
		{
			int size = 0;
			size += 4;
			size += 2 * carTable_.Count;
			// Count and keys take 4 + 2 bytes per car, and each car adds its own property and
			// nested-table sizes; two cars take 8 bytes plus both car sizes.
			foreach (KeyValuePair<short, game_car_info> it in carTable_) { size += PelteRa.NET.Wave.Internal.Size(it.Value); }
			return size;
		}
		public void CopyFrom(IObjectBase from) { CopyFrom((game_car_table_info)from); }
		public void CopyFrom(game_car_table_info from)
		{
			if (from == this) { return; }
			Clear();
			MergeFrom(from);
		}
		public void MergeFrom(IObjectBase from) { MergeFrom((game_car_table_info)from); }
		public void MergeFrom(game_car_table_info from)
		{
			if (from == this) { return; }
			// After a merge or Clone the same game_car_info objects appear in both tables, so
			// changing a car's properties through one changes it in the other.
			foreach (KeyValuePair<short, game_car_info> it in from.GetCarTable()) { SetCarTable(it.Key, it.Value); } 
		}
		public bool Serialize(Stream stream)
		{
			BinaryWriter w = new BinaryWriter(stream);
			if (!w.Serialize((uint)carTable_.Count)) { return false; }
			foreach (KeyValuePair<short, game_car_info> it in carTable_)
			{
				if (!w.Serialize(it.Key)) { return false; }
				// Each car writes its properties and both nested tables right after its key.
				if (!w.Serialize(it.Value)) { return false; }
			}
			return true;
		}
		public bool Deserialize(Stream stream)
		{
			BinaryReader r = new BinaryReader(stream);
			uint carTable_count = 0;
			if (!r.Deserialize(out carTable_count)) { return false; }
			for (uint i = 0; i < carTable_count; ++i)
			{
				short tmp1;
				if (!r.Deserialize(out tmp1)) { return false; }
				// Each car starts with empty property and nested tables before its data is read
				// into it.
				game_car_info tmp2 = new game_car_info();
				if (!r.Deserialize(tmp2)) { return false; }
				SetCarTable(tmp1, tmp2);
			}
			return true;
		}
		public Dictionary<short, game_car_info> GetCarTable() { return carTable_; }
		/// <summary>
		/// When the key is absent this returns false and sets value to null.
		/// </summary>
		public bool GetCarTable(short key, out game_car_info value) { return carTable_.TryGetValue(key, out value); }
		public void SetCarTable(short key, game_car_info value) { carTable_[key] = value; }
	}
	/// <summary>
	/// Another flat short-to-int property table, with the same layout, size rule and merge rules as
	/// game_car_level_limit_info.
	/// </summary>
	public class game_car_level_info : IObjectBase
	{
		private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
		public game_car_level_info() { }
		public game_car_level_info(game_car_level_info from) { MergeFrom(from); }
		static private TypeInfo game_car_level_infoTypeInfo_ = new TypeInfo(0x0fced11f, 1, "revol.protocol.game_car_level_info");
		static public TypeInfo StaticTypeInfo() { return game_car_level_infoTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
		public IObjectBase NewInstance() { return new game_car_level_info(); }
		public IObjectBase Clone() { return new game_car_level_info(this); }
		public void Clear() { propTable_.Clear(); }
		public bool Initialized() { return true; }
		public int Size()
		{
			int size = 0;
			size += 4;
			size += 2 * propTable_.Count;
			// One entry gives 4 + 2 + 4 = 10 bytes.
			size += 4 * propTable_.Count;
			return size;
		}
		public void CopyFrom(IObjectBase from) { CopyFrom((game_car_level_info)from); }
		public void CopyFrom(game_car_level_info from)
		{
			if (from == this) { return; }
			Clear();
			MergeFrom(from);
		}
		public void MergeFrom(IObjectBase from) { MergeFrom((game_car_level_info)from); }
		public void MergeFrom(game_car_level_info from)
		{
			if (from == this) { return; }
			foreach (KeyValuePair<short, int> it in from.GetPropTable()) { SetPropTable(it.Key, it.Value); } 
		}
		public bool Serialize(Stream stream)
		{
			BinaryWriter w = new BinaryWriter(stream);
			if (!w.Serialize((uint)propTable_.Count)) { return false; }
			foreach (KeyValuePair<short, int> it in propTable_)
			{
				if (!w.Serialize(it.Key)) { return false; }
				if (!w.Serialize(it.Value)) { return false; }
			}
			return true;
		}
		public bool Deserialize(Stream stream)
		{
			BinaryReader r = new BinaryReader(stream);
			uint propTable_count = 0;
			// Entries are added on top of any held already, and if a read fails partway, the pairs
			// read before it stay.
			if (!r.Deserialize(out propTable_count)) { return false; }
			for (uint i = 0; i < propTable_count; ++i)
			{
				short tmp1;
				if (!r.Deserialize(out tmp1)) { return false; }
				int tmp2;
				if (!r.Deserialize(out tmp2)) { return false; }
				SetPropTable(tmp1, tmp2);
			}
			return true;
		}
		public Dictionary<short, int> GetPropTable() { return propTable_; }
		public bool GetPropTable(short key, out int value) { return propTable_.TryGetValue(key, out value); }
		public int GetPropTable(short key) 
		{ 
			int value = 0;
			propTable_.TryGetValue(key, out value);
		 	return value; 
		}
		public void SetPropTable(short key, int value) { propTable_[key] = value; }
	}
	public class game_car_level_table_info : IObjectBase
	{
		/// <summary>
		/// Level-info objects keyed by a short id and held by reference.
		/// </summary>
		private Dictionary<short, game_car_level_info> levelTable_ = new Dictionary<short, game_car_level_info>();
		public game_car_level_table_info() { }
		public game_car_level_table_info(game_car_level_table_info from) { MergeFrom(from); }
		static private TypeInfo game_car_level_table_infoTypeInfo_ = new TypeInfo(0x0d7876af, 1, "revol.protocol.game_car_level_table_info");
		static public TypeInfo StaticTypeInfo() { return game_car_level_table_infoTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
		public IObjectBase NewInstance() { return new game_car_level_table_info(); }
		public IObjectBase Clone() { return new game_car_level_table_info(this); }
		public void Clear() { levelTable_.Clear(); }
		public bool Initialized() { return true; }
		public int Size()
		{
			int size = 0;
			size += 4;
			size += 2 * levelTable_.Count;
			// 4 bytes for the count and 2 per key, plus each level object's own reported size.
			foreach (KeyValuePair<short, game_car_level_info> it in levelTable_) { size += PelteRa.NET.Wave.Internal.Size(it.Value); }
			return size;
		}
		public void CopyFrom(IObjectBase from) { CopyFrom((game_car_level_table_info)from); }
		public void CopyFrom(game_car_level_table_info from)
		{
			if (from == this) { return; }
			Clear();
			MergeFrom(from);
		}
		public void MergeFrom(IObjectBase from) { MergeFrom((game_car_level_table_info)from); }
		public void MergeFrom(game_car_level_table_info from)
		{
			if (from == this) { return; }
			// Copies references only, so the merged table and its source share the same level-info
			// objects.
			foreach (KeyValuePair<short, game_car_level_info> it in from.GetLevelTable()) { SetLevelTable(it.Key, it.Value); } 
		}
		public bool Serialize(Stream stream)
		{
			BinaryWriter w = new BinaryWriter(stream);
			if (!w.Serialize((uint)levelTable_.Count)) { return false; }
			foreach (KeyValuePair<short, game_car_level_info> it in levelTable_)
			{
				if (!w.Serialize(it.Key)) { return false; }
				if (!w.Serialize(it.Value)) { return false; }
			}
			return true;
		}
		public bool Deserialize(Stream stream)
		{
			BinaryReader r = new BinaryReader(stream);
			uint levelTable_count = 0;
			if (!r.Deserialize(out levelTable_count)) { return false; }
			for (uint i = 0; i < levelTable_count; ++i)
			{
				short tmp1;
				if (!r.Deserialize(out tmp1)) { return false; }
				game_car_level_info tmp2 = new game_car_level_info();
				// A new level-info object per entry, so no two keys end up sharing one instance.
				if (!r.Deserialize(tmp2)) { return false; }
				SetLevelTable(tmp1, tmp2);
			}
			return true;
		}
		public Dictionary<short, game_car_level_info> GetLevelTable() { return levelTable_; }
		public bool GetLevelTable(short key, out game_car_level_info value) { return levelTable_.TryGetValue(key, out value); }
		/// <summary>
		/// Overwrites any entry already under the key with the given reference, without copying it.
		/// </summary>
		public void SetLevelTable(short key, game_car_level_info value) { levelTable_[key] = value; }
	}
}
