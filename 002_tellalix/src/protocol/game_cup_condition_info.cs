/*
 * Keeps a table of short keys to int values and writes it to a stream or reads it back through the
 * IObjectBase members. Serialize writes a UInt32 entry count and then each key followed by its
 * value. Deserialize reads the same layout and stores every pair through SetPropTable. CopyFrom
 * clears the table first and then merges. MergeFrom and the copy constructor only add or overwrite
 * keys, so a key the target holds and the source lacks survives a merge.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelteRa.NET.Wave;
namespace tellalix.protocol {
public class game_cup_condition_info : IObjectBase
{
	public game_cup_condition_info()
	{
	}

	public game_cup_condition_info(game_cup_condition_info from)
	{
		MergeFrom(from);
	}

////////////////////////// game_cup_condition_info: TypeInfo //////////////////////////	
	static private TypeInfo game_cup_condition_infoTypeInfo_ = new TypeInfo(0x096944bf, 1, "revol.protocol.game_cup_condition_info");
	static public TypeInfo StaticTypeInfo()
	{
		return game_cup_condition_infoTypeInfo_;
	}
	public TypeInfo RuntimeTypeInfo()
	{
		// Every instance returns the one static TypeInfo shared by the whole class.
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new game_cup_condition_info();
	}

	public IObjectBase Clone()
	{
		return new game_cup_condition_info(this);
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
		size += 4;
		// After the 4-byte count, each entry adds a 2-byte short key and a 4-byte int value. For
		// three entries: 4 + 6 + 12 = 22.
		size += 2 * propTable_.Count;
		size += 4 * propTable_.Count;
		return size;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((game_cup_condition_info)from);
	}

	public void CopyFrom(game_cup_condition_info from)
	{
		// Without this check, Clear would also empty the source, since it is the same object, and
		// the merge would then copy nothing.
		if ((object)from == (object)this)
		{
			return;
		}

		Clear();
		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((game_cup_condition_info)from);
	}

	public void MergeFrom(game_cup_condition_info from)
	{
		if ((object)from == (object)this)
		{
			return;
		}

		// A key the target already holds takes the source's value; other existing keys stay as
		// they are.
		foreach (KeyValuePair<short, int> item in from.GetPropTable())
		{
			SetPropTable(item.Key, item.Value);
		}
	}

	public bool Serialize(System.IO.Stream stream)
	{
		System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
		UInt32 propTableCount = (UInt32)propTable_.Count;
		if (!Internal.Serialize(bw, propTableCount))
		{
			return false;
		}
		// Entries are written in the dictionary's enumeration order. A failure returns false, and
		// the bytes already written stay in the stream.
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
		// Pairs are added to the current table without clearing it first, so reading into a
		// non-empty object merges the two, and a key repeated in the stream keeps its last value.
		// A failed read returns false and keeps the pairs read so far.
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
		return true;
	}

	//////// <propTable_> ////////
	public Dictionary<short, int> GetPropTable()
	{
		// Returns the live dictionary rather than a copy, so changes made through it alter this
		// object.
		return propTable_;
	}

	public bool GetPropTable(short key, out int value)
	{
		return propTable_.TryGetValue(key, out value);
	}

	public int GetPropTable(short key)
	{
		// A missing key yields 0, the same as a stored 0; use the out overload to tell the two
		// apart.
		int value = 0;
		propTable_.TryGetValue(key, out value);
		return value;
	}

	public void SetPropTable(short key, int value)
	{
		propTable_[key] = value;
	}

	private Dictionary<short, int> propTable_ = new Dictionary<short, int>();
}

}  // end of revol.protocol 
