/*
 * Defines two binary records built from short-keyed dictionaries. The row type holds an int table
 * and a string table, and the table type maps short keys to rows. Both types follow the same
 * pattern: Serialize writes each dictionary as a uint count followed by key/value pairs,
 * Deserialize reads them back in that same order, and Size adds up the same pieces. The table type
 * handles its rows through Internal.Serialize, Internal.Deserialize and Internal.Size. Copying or
 * merging a table stores the same row objects rather than copies of them.
 */
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol {
public class player_cup_class_rank_info : IObjectBase {
	public player_cup_class_rank_info() {
	}
	/// <summary>
	/// Runs MergeFrom into the still-empty dictionaries, so the new row holds the same entries;
	/// ints and strings are immutable, so the copy shares no changeable state with from.
	/// </summary>
	public player_cup_class_rank_info(player_cup_class_rank_info from) {
		MergeFrom(from);
	}
	/// <summary>
	/// StaticTypeInfo and RuntimeTypeInfo both return this one static object, so every instance
	/// reports the same type record.
	/// </summary>
	private static TypeInfo player_cup_class_rank_infoTypeInfo_ = new TypeInfo(255843151u, 1, "tellalix.protocol.player_cup_class_rank_info");
	public static TypeInfo StaticTypeInfo() {
		return (player_cup_class_rank_infoTypeInfo_);
	}
	public TypeInfo RuntimeTypeInfo() {
		return (StaticTypeInfo());
	}
	public IObjectBase NewInstance() {
		return (new player_cup_class_rank_info());
	}
	public IObjectBase Clone() {
		return (new player_cup_class_rank_info(this));
	}
	public void Clear() {
		propTable_.Clear();
		textTable_.Clear();
	}
	public bool Initialized() {
		return (true);
	}
	/// <summary>
	/// Counts 4 bytes for each uint count, 2 per short key, 4 per int value and
	/// Internal.SizeUnicodeString for each text, in the order Serialize writes them; e.g. 3 props
	/// and no texts give 4 + 6 + 12 + 4 = 26.
	/// </summary>
	public int Size() {
		int byte_size = 0;
		byte_size += 4;
		byte_size += 2 * propTable_.Count;
		byte_size += 4 * propTable_.Count;
		byte_size += 4;
		byte_size += 2 * textTable_.Count;
		foreach (KeyValuePair<short, string> item in textTable_) {
			byte_size += Internal.SizeUnicodeString(item.Value);
		}
		return (byte_size);
	}
	public void CopyFrom(IObjectBase from) {
		CopyFrom((player_cup_class_rank_info)from);
	}
	public void CopyFrom(player_cup_class_rank_info from) {
		// Without this check, Clear would empty the source itself before MergeFrom reads it.
		if (((object)from) == ((object)this)) {
			return;
		}
		Clear();
		MergeFrom(from);
	}
	public void MergeFrom(IObjectBase from) {
		MergeFrom((player_cup_class_rank_info)from);
	}
	/// <summary>
	/// Keys present in both objects take from's value, and keys only here stay; CopyFrom clears
	/// first to get an exact copy instead.
	/// </summary>
	public void MergeFrom(player_cup_class_rank_info from) {
		if (((object)from) == ((object)this)) {
			return;
		}
		foreach (KeyValuePair<short, int> item in from.GetPropTable()) {
			SetPropTable(item.Key, item.Value);
		}
		foreach (KeyValuePair<short, string> item in from.GetTextTable()) {
			SetTextTable(item.Key, item.Value);
		}
	}
	/// <summary>
	/// Entries go out in dictionary enumeration order, not sorted by key; the first failed write
	/// returns false with part of the record already on the stream.
	/// </summary>
	public bool Serialize(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);
		var propTableCount = (uint)propTable_.Count;
		if (!Internal.Serialize(writer, propTableCount)) {
			return (false);
		}
		foreach (KeyValuePair<short, int> item in propTable_) {
			if (!Internal.Serialize(writer, item.Key)) {
				return (false);
			}
			if (!Internal.Serialize(writer, item.Value)) {
				return (false);
			}
		}
		var textTableCount = (uint)textTable_.Count;
		if (!Internal.Serialize(writer, textTableCount)) {
			return (false);
		}
		foreach (KeyValuePair<short, string> item in textTable_) {
			if (!Internal.Serialize(writer, item.Key)) {
				return (false);
			}
			if (!Internal.SerializeUnicodeString(writer, item.Value)) {
				return (false);
			}
		}
		return (true);
	}
	/// <summary>
	/// Does not clear first, so reading into a used object merges into it; a key read twice keeps
	/// its later value, and on failure the entries read so far stay.
	/// </summary>
	public bool Deserialize(Stream stream) {
		BinaryReader reader = new BinaryReader(stream);
		uint propTableCount = 0;
		if (!Internal.Deserialize(reader, out propTableCount)) {
			return (false);
		}
		for (uint i = 0; i < propTableCount; ++i) {
			short key;
			if (!Internal.Deserialize(reader, out key)) {
				return (false);
			}
			int value;
			if (!Internal.Deserialize(reader, out value)) {
				return (false);
			}
			SetPropTable(key, value);
		}
		uint textTableCount = 0;
		if (!Internal.Deserialize(reader, out textTableCount)) {
			return (false);
		}
		for (uint i = 0; i < textTableCount; ++i) {
			short key;
			if (!Internal.Deserialize(reader, out key)) {
				return (false);
			}
			string value;
			if (!Internal.DeserializeUnicodeString(reader, out value)) {
				return (false);
			}
			SetTextTable(key, value);
		}
		return (true);
	}
	Dictionary<short, int> propTable_ = new Dictionary<short, int>();
	public Dictionary<short, int> GetPropTable() {
		return (propTable_);
	}
	/// <summary>
	/// Returns false for an absent key; the one-argument overload returns 0 instead, which cannot
	/// be told apart from a stored 0.
	/// </summary>
	public bool GetPropTable(short key, out int value) {
		return (propTable_.TryGetValue(key, out value));
	}
	public int GetPropTable(short key) {
		int value = default(int);
		propTable_.TryGetValue(key, out value);
		return (value);
	}
	public void SetPropTable(short key, int value) {
		propTable_[key] = value;
	}
	Dictionary<short, string> textTable_ = new Dictionary<short, string>();
	public Dictionary<short, string> GetTextTable() {
		return (textTable_);
	}
	public bool GetTextTable(short key, out string value) {
		return (textTable_.TryGetValue(key, out value));
	}
	/// <summary>
	/// Gives null when the key is absent.
	/// </summary>
	public string GetTextTable(short key) {
		string value = default(string);
		textTable_.TryGetValue(key, out value);
		return (value);
	}
	public void SetTextTable(short key, string value) {
		textTable_[key] = value;
	}
};
public class player_cup_class_rank_table_info : IObjectBase {
	public player_cup_class_rank_table_info() {
	}
	public player_cup_class_rank_table_info(player_cup_class_rank_table_info from) {
		MergeFrom(from);
	}
	private static TypeInfo player_cup_class_rank_table_infoTypeInfo_ = new TypeInfo(229211359u, 1, "tellalix.protocol.player_cup_class_rank_table_info");
	public static TypeInfo StaticTypeInfo() {
		return (player_cup_class_rank_table_infoTypeInfo_);
	}
	public TypeInfo RuntimeTypeInfo() {
		return (StaticTypeInfo());
	}
	public IObjectBase NewInstance() {
		return (new player_cup_class_rank_table_info());
	}
	/// <summary>
	/// MergeFrom stores the same player_cup_class_rank_info references, so editing a row through
	/// the clone also changes it in the original.
	/// </summary>
	public IObjectBase Clone() {
		return (new player_cup_class_rank_table_info(this));
	}
	public void Clear() {
		rankTable_.Clear();
	}
	public bool Initialized() {
		return (true);
	}
	/// <summary>
	/// A 4-byte count, 2 bytes per key, plus what Internal.Size reports for each row.
	/// </summary>
	public int Size() {
		int byte_size = 0;
		byte_size += 4;
		byte_size += 2 * rankTable_.Count;
		foreach (KeyValuePair<short, player_cup_class_rank_info> item in rankTable_) {
			byte_size += Internal.Size(item.Value);
		}
		return (byte_size);
	}
	public void CopyFrom(IObjectBase from) {
		CopyFrom((player_cup_class_rank_table_info)from);
	}
	public void CopyFrom(player_cup_class_rank_table_info from) {
		if (((object)from) == ((object)this)) {
			return;
		}
		Clear();
		MergeFrom(from);
	}
	public void MergeFrom(IObjectBase from) {
		MergeFrom((player_cup_class_rank_table_info)from);
	}
	public void MergeFrom(player_cup_class_rank_table_info from) {
		if (((object)from) == ((object)this)) {
			return;
		}
		foreach (KeyValuePair<short, player_cup_class_rank_info> item in from.GetRankTable()) {
			SetRankTable(item.Key, item.Value);
		}
	}
	public bool Serialize(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);
		var rankTableCount = (uint)rankTable_.Count;
		if (!Internal.Serialize(writer, rankTableCount)) {
			return (false);
		}
		foreach (KeyValuePair<short, player_cup_class_rank_info> item in rankTable_) {
			if (!Internal.Serialize(writer, item.Key)) {
				return (false);
			}
			if (!Internal.Serialize(writer, item.Value)) {
				return (false);
			}
		}
		return (true);
	}
	public bool Deserialize(Stream stream) {
		BinaryReader reader = new BinaryReader(stream);
		uint rankTableCount = 0;
		if (!Internal.Deserialize(reader, out rankTableCount)) {
			return (false);
		}
		for (uint i = 0; i < rankTableCount; ++i) {
			short key;
			if (!Internal.Deserialize(reader, out key)) {
				return (false);
			}
			// A fresh row per entry keeps entries from sharing one instance; if its read fails,
			// the method returns before SetRankTable, so the partial row is not stored.
			player_cup_class_rank_info value = new player_cup_class_rank_info();
			if (!Internal.Deserialize(reader, value)) {
				return (false);
			}
			SetRankTable(key, value);
		}
		return (true);
	}
	Dictionary<short, player_cup_class_rank_info> rankTable_ = new Dictionary<short, player_cup_class_rank_info>();
	/// <summary>
	/// Returns the live dictionary, not a copy; edits made through it change what Serialize writes.
	/// </summary>
	public Dictionary<short, player_cup_class_rank_info> GetRankTable() {
		return (rankTable_);
	}
	public bool GetRankTable(short key, out player_cup_class_rank_info value) {
		return (rankTable_.TryGetValue(key, out value));
	}
	public void SetRankTable(short key, player_cup_class_rank_info value) {
		rankTable_[key] = value;
	}
};
}
