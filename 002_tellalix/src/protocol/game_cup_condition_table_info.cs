/*
 * Maps short keys to nested game_cup_condition_info objects and writes that map to a stream or
 * reads it back. Serialize writes a UInt32 count, then for each entry the key and the nested
 * object. Deserialize builds a fresh condition object for each entry, fills it from the stream and
 * stores it under its key. MergeFrom, and through it Clone and CopyFrom, stores the source's
 * nested instances themselves, so the copy and the source share them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;
namespace tellalix.protocol {
public class game_cup_condition_table_info : IObjectBase
{
	public game_cup_condition_table_info()
	{
	}

	public game_cup_condition_table_info(game_cup_condition_table_info from)
	{
		MergeFrom(from);
	}

////////////////////////// game_cup_condition_table_info: TypeInfo //////////////////////////	
	static private TypeInfo game_cup_condition_table_infoTypeInfo_ = new TypeInfo(0x0bdfaccf, 1, "revol.protocol.game_cup_condition_table_info");
	static public TypeInfo StaticTypeInfo()
	{
		return game_cup_condition_table_infoTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new game_cup_condition_table_info();
	}

	public IObjectBase Clone()
	{
		return new game_cup_condition_table_info(this);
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
		size += 4;
		// The total is 4 for the count, plus 2 per key, plus whatever Internal.Size reports for
		// each nested value. With two entries of 22 bytes each: 4 + 4 + 44 = 52.
		size += 2 * conditionTable_.Count;
		foreach (KeyValuePair<short, game_cup_condition_info> item in conditionTable_)
		{
			size += Internal.Size(item.Value);
		}
		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_cup_condition_table_info)from);
	}

	public void CopyFrom(game_cup_condition_table_info from)
	{
		// Clearing before this check would wipe the source too when it is this same object.
		if ((object)from == (object)this)
		{
			return;
		}

		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_cup_condition_table_info)from);
	}

	public void MergeFrom(game_cup_condition_table_info from)
	{
		if ((object)from == (object)this)
		{
			return;
		}

		foreach (KeyValuePair<short, game_cup_condition_info> item in from.GetConditionTable())
		{
			// The source's instance is stored, not a copy, so editing a nested condition through
			// either table changes it for both.
			SetConditionTable(item.Key, item.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
		UInt32 conditionTableCount = (UInt32)conditionTable_.Count;
		if (!Internal.Serialize(bw, conditionTableCount))
		{
			return false;
		}
		foreach (KeyValuePair<short, game_cup_condition_info> item in conditionTable_)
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
		UInt32 conditionTableCount = 0;
		if (!Internal.Deserialize(br, out conditionTableCount))
		{
			return false;
		}
		// Entries are added without clearing the table first, so existing keys not in the stream
		// remain and a repeated key keeps its last object. The method returns false at the first
		// failed read.
		for (UInt32 i = 0; i < conditionTableCount; ++i)
		{
			short conditionTableKey;
			if (!Internal.Deserialize(br, out conditionTableKey))
			{
				return false;
			}
			// A new object per entry keeps each key's data apart; reusing one instance would leave
			// every key pointing at the same object.
			game_cup_condition_info conditionTableValue = new game_cup_condition_info();
			if (!Internal.Deserialize(br, conditionTableValue))
			{
				return false;
			}
			SetConditionTable(conditionTableKey, conditionTableValue);
		}
		return true;
	}

	//////// <conditionTable_> ////////
	public Dictionary<short, game_cup_condition_info> GetConditionTable()
	{
		return conditionTable_;
	}

	public bool GetConditionTable(short key, out game_cup_condition_info value)
	{
		// On a missing key this returns false and value is null, the default for the class type.
		return conditionTable_.TryGetValue(key, out value);
	}

	public void SetConditionTable(short key, game_cup_condition_info value)
	{
		conditionTable_[key] = value;
	}

	private Dictionary<short, game_cup_condition_info> conditionTable_ = new Dictionary<short, game_cup_condition_info>();
}

}  // end of revol.protocol 
