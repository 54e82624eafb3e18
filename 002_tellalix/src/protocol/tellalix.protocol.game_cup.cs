/*
 * Defines tables keyed by Int16 whose values are Int32 numbers or further tables, each
 * implementing the same object interface for cloning, copying, merging, sizing and binary stream
 * round trips. Serialize writes a uint entry count and then each key followed by its value,
 * handing nested values to the Internal helpers. Deserialize reads that layout back and adds the
 * entries to whatever the object already holds. CopyFrom clears and then merges, MergeFrom
 * overwrites matching keys and keeps the rest, and Clone goes through the copy constructor. For
 * the table-valued types shown here, a copy and its source therefore share the same nested table
 * objects. Three nestings are built: classes holding cups, per-race condition maps of Int32, and
 * per-race position tables holding per-position Int32 property maps.
 */
using System;
using PelteRa.NET.Wave;
///ツールで自動生成しているので、編集しないでください
namespace tellalix.protocol {

/// <summary>
/// Maps an Int16 key to a game_cup_info and exposes a property read that looks through those cups.
/// </summary>
public class game_cup_class_info : PelteRa.NET.Wave.IObjectBase
{
	/// <summary>
	/// Created once with the object and never replaced; Clear empties it in place, so references
	/// returned by GetCupTable() stay valid.
	/// </summary>
	private System.Collections.Generic.Dictionary<System.Int16, game_cup_info> cupTable_ = new System.Collections.Generic.Dictionary<System.Int16, game_cup_info>();
	
	public game_cup_class_info()
	{
		
	}
	
	/// <summary>
	/// Starts from an empty table and merges, so each stored game_cup_info reference is copied into
	/// this table rather than rebuilt.
	/// </summary>
	public game_cup_class_info(game_cup_class_info from)
	{
		MergeFrom(from);
	}
	
	/// <summary>
	/// A single static instance is shared by every object of this type, and both StaticTypeInfo and
	/// RuntimeTypeInfo return it.
	/// </summary>
	private static TypeInfo game_cup_class_infoTypeInfo_ = new TypeInfo(190807919u, 1, "tellalix.protocol.game_cup_class_info");
	
	public static TypeInfo StaticTypeInfo()
	{
		return game_cup_class_infoTypeInfo_;
	}
	
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	
	/// <summary>
	/// Gives an empty object of the same type, unlike Clone, which carries the entries over.
	/// </summary>
	public IObjectBase NewInstance()
	{
		return new game_cup_class_info();
	}
	
	public IObjectBase Clone()
	{
		return new game_cup_class_info(this);
	}

	public void Clear()
	{
		cupTable_.Clear();
	}

	/// <summary>
	/// Returns true without checking the table, because this type has no field that must be set
	/// before it is used.
	/// </summary>
	public bool Initialized()
	{
		return true;
	}

	public int Size()
	{
		// Counts 4 bytes for the uint count and 2 per Int16 key, then adds each value's size from
		// Internal.Size, in the same order that Serialize writes these parts.
		int size = 0;
		size += 4;	// count
		size += 2 * cupTable_.Count;
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, game_cup_info> pair in cupTable_)
		{
			size += Internal.Size(pair.Value);
		}

		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		// The cast throws InvalidCastException when given any other IObjectBase type.
		CopyFrom((game_cup_class_info)from);
	}
	
	public void CopyFrom(game_cup_class_info from)
	{
		// Copying onto itself would clear the table before reading it and leave it empty, so that
		// case returns early.
		if (from == this)
		{
			return;
		}

		// Clearing first drops keys that exist only here, so the result holds exactly the source's
		// keys.
		Clear();
		MergeFrom(from);
	}
	
	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_cup_class_info)from);
	}
	
	public void MergeFrom(game_cup_class_info from)
	{
		// Merging an object into itself would change nothing, so it returns at once; a null from
		// passes this check and throws when its table is read.
		if (from == this)
		{
			return;
		}
		// A key already present here gets the source's value, and a key present only here is kept;
		// for example, merging {1:A} into {1:X, 2:Y} gives {1:A, 2:Y}.
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, game_cup_info> pair in from.GetCupTable())
		{
			SetCupTable(pair.Key, pair.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		// The writer is left undisposed, because disposing a BinaryWriter also closes the caller's
		// stream.
		System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
		
		// Dictionary.Count is never negative, so the cast to uint keeps its value.
		uint cupTableCount = (uint)cupTable_.Count;
		// The count goes first so that Deserialize knows how many key/value pairs to read.
		if (!Internal.Serialize(writer, cupTableCount)) { return false; }
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, game_cup_info> pair in cupTable_)
		{
			// Pairs come out in dictionary enumeration order; if a write fails, the method returns
			// false at once with the earlier bytes already in the stream.
			if (!Internal.Serialize(writer, pair.Key)) { return false; }
			if (!Internal.Serialize(writer, pair.Value)) { return false; }
		}
		
		return true;
	}

	public bool Deserialize(System.IO.Stream stream)
	{
		System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
		
		// The table is not cleared first, so read entries are added to the existing ones; call
		// Clear beforehand to get only the stream's contents.
		uint cupTableCount = 0;
		if (!Internal.Deserialize(reader, out cupTableCount)) { return false; }
		for (uint i = 0; i < cupTableCount; ++i)
		{
			System.Int16 mapKey;
			// A fresh value per entry keeps entries from sharing one object.
			game_cup_info mapValue = new game_cup_info();
			if (!Internal.Deserialize(reader, out mapKey)) { return false; }
			// On a failed read the method returns false and keeps the entries already added.
			if (!Internal.Deserialize(reader, mapValue)) { return false; }
			// A key that appears twice in the stream keeps the value read last.
			SetCupTable(mapKey, mapValue);
		}
		
		return true;
	}

	/// <summary>
	/// Returns the live dictionary rather than a copy, so changes a caller makes to it change this
	/// object.
	/// </summary>
	public System.Collections.Generic.Dictionary<System.Int16, game_cup_info> GetCupTable() { return cupTable_; }
	/// <summary>
	/// Returns false and sets value to null when the key is absent.
	/// </summary>
	public bool GetCupTable(System.Int16 key, out game_cup_info value){ return cupTable_.TryGetValue(key, out value); }
	public void SetCupTable(System.Int16 key, game_cup_info value){ cupTable_[key] = value; }

	/// <summary>
	/// A class's properties are those of its cup: the key is read from the last cup in the table,
	/// as CupManager takes the last cup of a class. 0 when the class has no cup or the cup lacks
	/// the key.
	/// </summary>
	public System.Int32 GetPropTable(System.Int16 key)
	{
		System.Int32 value = 0;
		// An empty table skips the loop and returns 0.
		foreach (game_cup_info cup in cupTable_.Values)
		{
			// Each pass overwrites value instead of combining it, so only the cup enumerated last
			// decides the result.
			value = cup.GetPropTable(key);
		}
		return value;
	}
}

/// <summary>
/// Maps an Int16 key to a game_cup_class_info, giving a two-level nesting of keys down to cups.
/// </summary>
public class game_cup_class_table_info : PelteRa.NET.Wave.IObjectBase
{
	/// <summary>
	/// Owned by this object and emptied in place by Clear; GetClassTable hands out this same
	/// instance.
	/// </summary>
	private System.Collections.Generic.Dictionary<System.Int16, game_cup_class_info> classTable_ = new System.Collections.Generic.Dictionary<System.Int16, game_cup_class_info>();
	
	public game_cup_class_table_info()
	{
		
	}
	
	/// <summary>
	/// The class objects are shared by reference with from, so changing a class's cups through the
	/// clone also changes them in the source.
	/// </summary>
	public game_cup_class_table_info(game_cup_class_table_info from)
	{
		MergeFrom(from);
	}
	
	/// <summary>
	/// One TypeInfo shared by all instances of this type.
	/// </summary>
	private static TypeInfo game_cup_class_table_infoTypeInfo_ = new TypeInfo(168417535u, 1, "tellalix.protocol.game_cup_class_table_info");
	
	public static TypeInfo StaticTypeInfo()
	{
		return game_cup_class_table_infoTypeInfo_;
	}
	
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	
	public IObjectBase NewInstance()
	{
		return new game_cup_class_table_info();
	}
	
	public IObjectBase Clone()
	{
		// A shallow copy: the outer dictionary is new, but each game_cup_class_info in it is the
		// same object the source holds.
		return new game_cup_class_table_info(this);
	}

	public void Clear()
	{
		classTable_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	public int Size()
	{
		// For two classes the fixed part is 4 + 2 × 2 = 8 bytes, plus each class's nested size.
		int size = 0;
		size += 4;	// count
		size += 2 * classTable_.Count;
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, game_cup_class_info> pair in classTable_)
		{
			size += Internal.Size(pair.Value);
		}

		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_cup_class_table_info)from);
	}
	
	public void CopyFrom(game_cup_class_table_info from)
	{
		// Guards against clearing the source itself before merging from it.
		if (from == this)
		{
			return;
		}

		Clear();
		MergeFrom(from);
	}
	
	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_cup_class_table_info)from);
	}
	
	public void MergeFrom(game_cup_class_table_info from)
	{
		if (from == this)
		{
			return;
		}
		// Whole class objects are replaced by key rather than merged cup by cup, so a class
		// present in both ends up as the source's object.
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, game_cup_class_info> pair in from.GetClassTable())
		{
			SetClassTable(pair.Key, pair.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
		
		uint classTableCount = (uint)classTable_.Count;
		// Written as a 4-byte count ahead of the pairs, matching the 4 bytes counted in Size.
		if (!Internal.Serialize(writer, classTableCount)) { return false; }
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, game_cup_class_info> pair in classTable_)
		{
			if (!Internal.Serialize(writer, pair.Key)) { return false; }
			// Each class value goes through Internal.Serialize, so its own count and cups follow
			// its key in the stream.
			if (!Internal.Serialize(writer, pair.Value)) { return false; }
		}
		
		return true;
	}

	public bool Deserialize(System.IO.Stream stream)
	{
		System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
		
		uint classTableCount = 0;
		// If the count cannot be read, nothing is added and false is returned.
		if (!Internal.Deserialize(reader, out classTableCount)) { return false; }
		for (uint i = 0; i < classTableCount; ++i)
		{
			System.Int16 mapKey;
			// Created empty and filled from the stream, so every class read here is a separate
			// object.
			game_cup_class_info mapValue = new game_cup_class_info();
			if (!Internal.Deserialize(reader, out mapKey)) { return false; }
			if (!Internal.Deserialize(reader, mapValue)) { return false; }
			SetClassTable(mapKey, mapValue);
		}
		
		return true;
	}

	/// <summary>
	/// The live dictionary; MergeFrom on another object iterates it directly.
	/// </summary>
	public System.Collections.Generic.Dictionary<System.Int16, game_cup_class_info> GetClassTable() { return classTable_; }
	public bool GetClassTable(System.Int16 key, out game_cup_class_info value){ return classTable_.TryGetValue(key, out value); }
	public void SetClassTable(System.Int16 key, game_cup_class_info value){ classTable_[key] = value; }
}

/// <summary>
/// Maps an Int16 key to a plain Int32, with no nested objects.
/// </summary>
public class game_race_condition_table_info : PelteRa.NET.Wave.IObjectBase
{
	/// <summary>
	/// Values are value types, so copies made through MergeFrom are fully independent of the
	/// source.
	/// </summary>
	private System.Collections.Generic.Dictionary<System.Int16, System.Int32> conditionTable_ = new System.Collections.Generic.Dictionary<System.Int16, System.Int32>();
	
	public game_race_condition_table_info()
	{
		
	}
	
	public game_race_condition_table_info(game_race_condition_table_info from)
	{
		MergeFrom(from);
	}
	
	private static TypeInfo game_race_condition_table_infoTypeInfo_ = new TypeInfo(106778015u, 1, "tellalix.protocol.game_race_condition_table_info");
	
	public static TypeInfo StaticTypeInfo()
	{
		return game_race_condition_table_infoTypeInfo_;
	}
	
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	
	public IObjectBase NewInstance()
	{
		return new game_race_condition_table_info();
	}
	
	public IObjectBase Clone()
	{
		return new game_race_condition_table_info(this);
	}

	public void Clear()
	{
		conditionTable_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	public int Size()
	{
		int size = 0;
		// Fixed-width entries of 2-byte key plus 4-byte value: three entries give 4 + 6 + 12 = 22
		// bytes.
		size += 4;	// count
		size += 2 * conditionTable_.Count;
		size += 4 * conditionTable_.Count;

		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_race_condition_table_info)from);
	}
	
	public void CopyFrom(game_race_condition_table_info from)
	{
		if (from == this)
		{
			return;
		}

		// Leaves this table equal to from's keys and values, as the values are Int32 and copied
		// directly.
		Clear();
		MergeFrom(from);
	}
	
	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_race_condition_table_info)from);
	}
	
	public void MergeFrom(game_race_condition_table_info from)
	{
		if (from == this)
		{
			return;
		}
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, System.Int32> pair in from.GetConditionTable())
		{
			// An existing key takes the source's number, and keys missing from the source stay as
			// they are.
			SetConditionTable(pair.Key, pair.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
		
		uint conditionTableCount = (uint)conditionTable_.Count;
		// Count, then key/value pairs of Int16 and Int32 in enumeration order.
		if (!Internal.Serialize(writer, conditionTableCount)) { return false; }
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, System.Int32> pair in conditionTable_)
		{
			if (!Internal.Serialize(writer, pair.Key)) { return false; }
			if (!Internal.Serialize(writer, pair.Value)) { return false; }
		}
		
		return true;
	}

	public bool Deserialize(System.IO.Stream stream)
	{
		System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
		
		uint conditionTableCount = 0;
		// Reads into the current table without clearing it.
		if (!Internal.Deserialize(reader, out conditionTableCount)) { return false; }
		for (uint i = 0; i < conditionTableCount; ++i)
		{
			System.Int16 mapKey;
			System.Int32 mapValue;
			if (!Internal.Deserialize(reader, out mapKey)) { return false; }
			if (!Internal.Deserialize(reader, out mapValue)) { return false; }
			// Uses the indexer, so a duplicate key in the stream replaces the earlier number
			// instead of throwing.
			SetConditionTable(mapKey, mapValue);
		}
		
		return true;
	}

	public System.Collections.Generic.Dictionary<System.Int16, System.Int32> GetConditionTable() { return conditionTable_; }
	/// <summary>
	/// Use this form when a stored 0 must be told apart from a missing key.
	/// </summary>
	public bool GetConditionTable(System.Int16 key, out System.Int32 value){ return conditionTable_.TryGetValue(key, out value); }
	/// <summary>
	/// Returns 0 for an absent key, so a missing key and a stored 0 give the same result.
	/// </summary>
	public System.Int32 GetConditionTable(System.Int16 key)
	{
		System.Int32 value = 0;
		// TryGetValue sets value to default(int), which is 0, when the key is missing, so the
		// initial 0 above is kept either way.
		conditionTable_.TryGetValue(key, out value);
		return value;
	}
	public void SetConditionTable(System.Int16 key, System.Int32 value){ conditionTable_[key] = value; }
}

/// <summary>
/// Maps an Int16 key to a game_race_condition_table_info, so a lookup takes an outer key and then
/// an inner key to reach an Int32.
/// </summary>
public class game_each_race_condition_table_info : PelteRa.NET.Wave.IObjectBase
{
	/// <summary>
	/// Holds references to inner condition tables; Clear drops them from this table but leaves the
	/// inner objects untouched.
	/// </summary>
	private System.Collections.Generic.Dictionary<System.Int16, game_race_condition_table_info> raceConditionTable_ = new System.Collections.Generic.Dictionary<System.Int16, game_race_condition_table_info>();
	
	public game_each_race_condition_table_info()
	{
		
	}
	
	/// <summary>
	/// Inner condition tables are shared with from, so setting a number through one object is seen
	/// through the other.
	/// </summary>
	public game_each_race_condition_table_info(game_each_race_condition_table_info from)
	{
		MergeFrom(from);
	}
	
	private static TypeInfo game_each_race_condition_table_infoTypeInfo_ = new TypeInfo(66703215u, 1, "tellalix.protocol.game_each_race_condition_table_info");
	
	public static TypeInfo StaticTypeInfo()
	{
		return game_each_race_condition_table_infoTypeInfo_;
	}
	
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	
	public IObjectBase NewInstance()
	{
		return new game_each_race_condition_table_info();
	}
	
	public IObjectBase Clone()
	{
		return new game_each_race_condition_table_info(this);
	}

	public void Clear()
	{
		raceConditionTable_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	public int Size()
	{
		int size = 0;
		size += 4;	// count
		// Only keys are fixed-width at this level; each inner table's count and pairs are added
		// through Internal.Size.
		size += 2 * raceConditionTable_.Count;
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, game_race_condition_table_info> pair in raceConditionTable_)
		{
			size += Internal.Size(pair.Value);
		}

		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_each_race_condition_table_info)from);
	}
	
	public void CopyFrom(game_each_race_condition_table_info from)
	{
		// Returns early so that Clear cannot empty the object it is about to copy from.
		if (from == this)
		{
			return;
		}

		Clear();
		MergeFrom(from);
	}
	
	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_each_race_condition_table_info)from);
	}
	
	public void MergeFrom(game_each_race_condition_table_info from)
	{
		if (from == this)
		{
			return;
		}
		// Replaces inner tables by outer key; the inner entries of a table being replaced are not
		// combined with the incoming one.
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, game_race_condition_table_info> pair in from.GetRaceConditionTable())
		{
			SetRaceConditionTable(pair.Key, pair.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
		
		uint raceConditionTableCount = (uint)raceConditionTable_.Count;
		if (!Internal.Serialize(writer, raceConditionTableCount)) { return false; }
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, game_race_condition_table_info> pair in raceConditionTable_)
		{
			if (!Internal.Serialize(writer, pair.Key)) { return false; }
			// The inner table follows its key in the stream, so a reader must read the key before
			// the nested table.
			if (!Internal.Serialize(writer, pair.Value)) { return false; }
		}
		
		return true;
	}

	public bool Deserialize(System.IO.Stream stream)
	{
		System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
		
		uint raceConditionTableCount = 0;
		// Fails before touching the table if the count cannot be read.
		if (!Internal.Deserialize(reader, out raceConditionTableCount)) { return false; }
		for (uint i = 0; i < raceConditionTableCount; ++i)
		{
			System.Int16 mapKey;
			// A new inner table per entry; reading into it fills only that table.
			game_race_condition_table_info mapValue = new game_race_condition_table_info();
			if (!Internal.Deserialize(reader, out mapKey)) { return false; }
			if (!Internal.Deserialize(reader, mapValue)) { return false; }
			SetRaceConditionTable(mapKey, mapValue);
		}
		
		return true;
	}

	public System.Collections.Generic.Dictionary<System.Int16, game_race_condition_table_info> GetRaceConditionTable() { return raceConditionTable_; }
	/// <summary>
	/// The out form leaves value null on a miss, so check the return before using value.
	/// </summary>
	public bool GetRaceConditionTable(System.Int16 key, out game_race_condition_table_info value){ return raceConditionTable_.TryGetValue(key, out value); }
	public void SetRaceConditionTable(System.Int16 key, game_race_condition_table_info value){ raceConditionTable_[key] = value; }
}

/// <summary>
/// Maps an Int16 key to an Int32 number, laid out on the wire like the condition table.
/// </summary>
public class game_cup_no_table_info : PelteRa.NET.Wave.IObjectBase
{
	/// <summary>
	/// Holds Int32 values by value, so copies do not share state.
	/// </summary>
	private System.Collections.Generic.Dictionary<System.Int16, System.Int32> cupNoTable_ = new System.Collections.Generic.Dictionary<System.Int16, System.Int32>();
	
	public game_cup_no_table_info()
	{
		
	}
	
	public game_cup_no_table_info(game_cup_no_table_info from)
	{
		MergeFrom(from);
	}
	
	private static TypeInfo game_cup_no_table_infoTypeInfo_ = new TypeInfo(72441743u, 1, "tellalix.protocol.game_cup_no_table_info");
	
	public static TypeInfo StaticTypeInfo()
	{
		return game_cup_no_table_infoTypeInfo_;
	}
	
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	
	public IObjectBase NewInstance()
	{
		return new game_cup_no_table_info();
	}
	
	public IObjectBase Clone()
	{
		return new game_cup_no_table_info(this);
	}

	public void Clear()
	{
		cupNoTable_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	public int Size()
	{
		int size = 0;
		// One entry takes 4 + 2 + 4 = 10 bytes, and each further entry adds 6.
		size += 4;	// count
		size += 2 * cupNoTable_.Count;
		size += 4 * cupNoTable_.Count;

		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_cup_no_table_info)from);
	}
	
	public void CopyFrom(game_cup_no_table_info from)
	{
		if (from == this)
		{
			return;
		}

		Clear();
		// Clear, then merge, so keys absent from from are removed here.
		MergeFrom(from);
	}
	
	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_cup_no_table_info)from);
	}
	
	public void MergeFrom(game_cup_no_table_info from)
	{
		if (from == this)
		{
			return;
		}
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, System.Int32> pair in from.GetCupNoTable())
		{
			// Later values for a key replace earlier ones; no number is summed or compared.
			SetCupNoTable(pair.Key, pair.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
		
		uint cupNoTableCount = (uint)cupNoTable_.Count;
		// A failed count write returns false before any pair is written.
		if (!Internal.Serialize(writer, cupNoTableCount)) { return false; }
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, System.Int32> pair in cupNoTable_)
		{
			if (!Internal.Serialize(writer, pair.Key)) { return false; }
			if (!Internal.Serialize(writer, pair.Value)) { return false; }
		}
		
		return true;
	}

	public bool Deserialize(System.IO.Stream stream)
	{
		System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
		
		uint cupNoTableCount = 0;
		// An empty stream section, with a count of 0, leaves the table unchanged and returns true.
		if (!Internal.Deserialize(reader, out cupNoTableCount)) { return false; }
		for (uint i = 0; i < cupNoTableCount; ++i)
		{
			System.Int16 mapKey;
			System.Int32 mapValue;
			if (!Internal.Deserialize(reader, out mapKey)) { return false; }
			if (!Internal.Deserialize(reader, out mapValue)) { return false; }
			// Adds the entry to existing contents, so deserializing twice without Clear combines
			// both reads.
			SetCupNoTable(mapKey, mapValue);
		}
		
		return true;
	}

	public System.Collections.Generic.Dictionary<System.Int16, System.Int32> GetCupNoTable() { return cupNoTable_; }
	public bool GetCupNoTable(System.Int16 key, out System.Int32 value){ return cupNoTable_.TryGetValue(key, out value); }
	/// <summary>
	/// Falls back to 0 for a missing key; use the bool overload to detect absence.
	/// </summary>
	public System.Int32 GetCupNoTable(System.Int16 key)
	{
		System.Int32 value = 0;
		cupNoTable_.TryGetValue(key, out value);
		return value;
	}
	public void SetCupNoTable(System.Int16 key, System.Int32 value){ cupNoTable_[key] = value; }
}

/// <summary>
/// Maps an Int16 property key to an Int32 value for a single position.
/// </summary>
public class game_race_position_info : PelteRa.NET.Wave.IObjectBase
{
	/// <summary>
	/// The property map itself; its Int32 values are copied out on every read.
	/// </summary>
	private System.Collections.Generic.Dictionary<System.Int16, System.Int32> propTable_ = new System.Collections.Generic.Dictionary<System.Int16, System.Int32>();
	
	public game_race_position_info()
	{
		
	}
	
	public game_race_position_info(game_race_position_info from)
	{
		MergeFrom(from);
	}
	
	private static TypeInfo game_race_position_infoTypeInfo_ = new TypeInfo(157390943u, 1, "tellalix.protocol.game_race_position_info");
	
	public static TypeInfo StaticTypeInfo()
	{
		return game_race_position_infoTypeInfo_;
	}
	
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	
	public IObjectBase NewInstance()
	{
		return new game_race_position_info();
	}
	
	public IObjectBase Clone()
	{
		return new game_race_position_info(this);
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
		size += 4;	// count
		size += 2 * propTable_.Count;
		// Each property entry counts 6 bytes after the 4-byte count.
		size += 4 * propTable_.Count;

		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_race_position_info)from);
	}
	
	public void CopyFrom(game_race_position_info from)
	{
		if (from == this)
		{
			return;
		}

		Clear();
		// Replaces the whole property set with from's properties.
		MergeFrom(from);
	}
	
	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_race_position_info)from);
	}
	
	public void MergeFrom(game_race_position_info from)
	{
		if (from == this)
		{
			return;
		}
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, System.Int32> pair in from.GetPropTable())
		{
			// Properties set in from overwrite the same keys here, and other properties remain.
			SetPropTable(pair.Key, pair.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
		
		uint propTableCount = (uint)propTable_.Count;
		// Writes the property count, then key/value pairs.
		if (!Internal.Serialize(writer, propTableCount)) { return false; }
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, System.Int32> pair in propTable_)
		{
			if (!Internal.Serialize(writer, pair.Key)) { return false; }
			if (!Internal.Serialize(writer, pair.Value)) { return false; }
		}
		
		return true;
	}

	public bool Deserialize(System.IO.Stream stream)
	{
		System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
		
		uint propTableCount = 0;
		// A failed count read returns false before any property is added.
		if (!Internal.Deserialize(reader, out propTableCount)) { return false; }
		for (uint i = 0; i < propTableCount; ++i)
		{
			System.Int16 mapKey;
			System.Int32 mapValue;
			if (!Internal.Deserialize(reader, out mapKey)) { return false; }
			if (!Internal.Deserialize(reader, out mapValue)) { return false; }
			// Adds properties to the existing set; a repeated key keeps the last value read.
			SetPropTable(mapKey, mapValue);
		}
		
		return true;
	}

	public System.Collections.Generic.Dictionary<System.Int16, System.Int32> GetPropTable() { return propTable_; }
	public bool GetPropTable(System.Int16 key, out System.Int32 value){ return propTable_.TryGetValue(key, out value); }
	/// <summary>
	/// Missing properties read as 0.
	/// </summary>
	public System.Int32 GetPropTable(System.Int16 key)
	{
		System.Int32 value = 0;
		propTable_.TryGetValue(key, out value);
		return value;
	}
	public void SetPropTable(System.Int16 key, System.Int32 value){ propTable_[key] = value; }
}

/// <summary>
/// Maps an Int16 key to a game_race_position_info, each holding its own property map.
/// </summary>
public class game_race_position_table_info : PelteRa.NET.Wave.IObjectBase
{
	/// <summary>
	/// Holds position objects by reference; handing one out lets callers change its properties in
	/// place.
	/// </summary>
	private System.Collections.Generic.Dictionary<System.Int16, game_race_position_info> positionTable_ = new System.Collections.Generic.Dictionary<System.Int16, game_race_position_info>();
	
	public game_race_position_table_info()
	{
		
	}
	
	public game_race_position_table_info(game_race_position_table_info from)
	{
		// Position objects are shared with from rather than duplicated.
		MergeFrom(from);
	}
	
	private static TypeInfo game_race_position_table_infoTypeInfo_ = new TypeInfo(198655983u, 1, "tellalix.protocol.game_race_position_table_info");
	
	public static TypeInfo StaticTypeInfo()
	{
		return game_race_position_table_infoTypeInfo_;
	}
	
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	
	public IObjectBase NewInstance()
	{
		return new game_race_position_table_info();
	}
	
	public IObjectBase Clone()
	{
		return new game_race_position_table_info(this);
	}

	public void Clear()
	{
		positionTable_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	public int Size()
	{
		int size = 0;
		size += 4;	// count
		// Adds 2 bytes per key, then each position's own size from Internal.Size.
		size += 2 * positionTable_.Count;
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, game_race_position_info> pair in positionTable_)
		{
			size += Internal.Size(pair.Value);
		}

		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_race_position_table_info)from);
	}
	
	public void CopyFrom(game_race_position_table_info from)
	{
		if (from == this)
		{
			return;
		}

		Clear();
		// Clear empties only this table's dictionary, so position objects still referenced by from
		// are not modified.
		MergeFrom(from);
	}
	
	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_race_position_table_info)from);
	}
	
	public void MergeFrom(game_race_position_table_info from)
	{
		if (from == this)
		{
			return;
		}
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, game_race_position_info> pair in from.GetPositionTable())
		{
			// A position present in both tables becomes the source's object, dropping any
			// properties set only on the old one.
			SetPositionTable(pair.Key, pair.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
		
		uint positionTableCount = (uint)positionTable_.Count;
		// The count precedes the pairs so the reader can loop a known number of times.
		if (!Internal.Serialize(writer, positionTableCount)) { return false; }
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, game_race_position_info> pair in positionTable_)
		{
			if (!Internal.Serialize(writer, pair.Key)) { return false; }
			// The nested position's count and properties follow its key in the stream.
			if (!Internal.Serialize(writer, pair.Value)) { return false; }
		}
		
		return true;
	}

	public bool Deserialize(System.IO.Stream stream)
	{
		System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
		
		uint positionTableCount = 0;
		// A failed count read leaves the table as it was.
		if (!Internal.Deserialize(reader, out positionTableCount)) { return false; }
		for (uint i = 0; i < positionTableCount; ++i)
		{
			System.Int16 mapKey;
			// Each read position is a separate object filled from the stream.
			game_race_position_info mapValue = new game_race_position_info();
			if (!Internal.Deserialize(reader, out mapKey)) { return false; }
			if (!Internal.Deserialize(reader, mapValue)) { return false; }
			// The first failed read above returns false; entries added before it remain.
			SetPositionTable(mapKey, mapValue);
		}
		
		return true;
	}

	public System.Collections.Generic.Dictionary<System.Int16, game_race_position_info> GetPositionTable() { return positionTable_; }
	/// <summary>
	/// A miss returns false and leaves value null.
	/// </summary>
	public bool GetPositionTable(System.Int16 key, out game_race_position_info value){ return positionTable_.TryGetValue(key, out value); }
	public void SetPositionTable(System.Int16 key, game_race_position_info value){ positionTable_[key] = value; }
}

/// <summary>
/// The outermost position level: an Int16 key maps to a whole position table, giving three key
/// levels down to an Int32 property.
/// </summary>
public class game_each_race_position_table_info : PelteRa.NET.Wave.IObjectBase
{
	/// <summary>
	/// Owns references to position tables; Clone and the copy constructor share them with the
	/// source.
	/// </summary>
	private System.Collections.Generic.Dictionary<System.Int16, game_race_position_table_info> racePositionTable_ = new System.Collections.Generic.Dictionary<System.Int16, game_race_position_table_info>();
	
	public game_each_race_position_table_info()
	{
		
	}
	
	public game_each_race_position_table_info(game_each_race_position_table_info from)
	{
		MergeFrom(from);
	}
	
	private static TypeInfo game_each_race_position_table_infoTypeInfo_ = new TypeInfo(185431951u, 1, "tellalix.protocol.game_each_race_position_table_info");
	
	public static TypeInfo StaticTypeInfo()
	{
		return game_each_race_position_table_infoTypeInfo_;
	}
	
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}
	
	public IObjectBase NewInstance()
	{
		return new game_each_race_position_table_info();
	}
	
	public IObjectBase Clone()
	{
		return new game_each_race_position_table_info(this);
	}

	public void Clear()
	{
		racePositionTable_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	public int Size()
	{
		int size = 0;
		size += 4;	// count
		// Two bytes per outer key here; the nested tables' sizes come from Internal.Size and
		// include their own counts.
		size += 2 * racePositionTable_.Count;
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, game_race_position_table_info> pair in racePositionTable_)
		{
			size += Internal.Size(pair.Value);
		}

		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_each_race_position_table_info)from);
	}
	
	public void CopyFrom(game_each_race_position_table_info from)
	{
		if (from == this)
		{
			return;
		}

		Clear();
		// Replaces all outer keys with from's; the position tables themselves are then the same
		// objects as from's.
		MergeFrom(from);
	}
	
	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_each_race_position_table_info)from);
	}
	
	public void MergeFrom(game_each_race_position_table_info from)
	{
		if (from == this)
		{
			return;
		}
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, game_race_position_table_info> pair in from.GetRacePositionTable())
		{
			// Outer keys in from take over whole position tables, and outer keys only here keep
			// theirs.
			SetRacePositionTable(pair.Key, pair.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
		
		uint racePositionTableCount = (uint)racePositionTable_.Count;
		// The outer count is written first, followed by each key and its nested position table.
		if (!Internal.Serialize(writer, racePositionTableCount)) { return false; }
		foreach (System.Collections.Generic.KeyValuePair<System.Int16, game_race_position_table_info> pair in racePositionTable_)
		{
			if (!Internal.Serialize(writer, pair.Key)) { return false; }
			if (!Internal.Serialize(writer, pair.Value)) { return false; }
		}
		
		return true;
	}

	public bool Deserialize(System.IO.Stream stream)
	{
		System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
		
		uint racePositionTableCount = 0;
		// Reading stops with false if the outer count is missing.
		if (!Internal.Deserialize(reader, out racePositionTableCount)) { return false; }
		for (uint i = 0; i < racePositionTableCount; ++i)
		{
			System.Int16 mapKey;
			// A fresh table per outer entry, filled with its own positions from the stream.
			game_race_position_table_info mapValue = new game_race_position_table_info();
			if (!Internal.Deserialize(reader, out mapKey)) { return false; }
			if (!Internal.Deserialize(reader, mapValue)) { return false; }
			// Added without clearing, so entries read earlier or already present stay unless the
			// same key is read again.
			SetRacePositionTable(mapKey, mapValue);
		}
		
		return true;
	}

	/// <summary>
	/// Returns the live outer dictionary; edits through it change this object.
	/// </summary>
	public System.Collections.Generic.Dictionary<System.Int16, game_race_position_table_info> GetRacePositionTable() { return racePositionTable_; }
	public bool GetRacePositionTable(System.Int16 key, out game_race_position_table_info value){ return racePositionTable_.TryGetValue(key, out value); }
	public void SetRacePositionTable(System.Int16 key, game_race_position_table_info value){ racePositionTable_[key] = value; }
}
}
