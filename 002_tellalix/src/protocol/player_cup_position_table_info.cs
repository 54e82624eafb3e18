/*
 * Defines binary records built from short-keyed dictionaries. There are two flat row types: one
 * with an int table and a string table, and one with only an int table. Three table types map
 * short keys to rows, and the summary table adds one more level, so summary key leads to rank
 * table, rank table to rank row, and rank row to int properties. Every type writes each dictionary
 * as a uint count then key/value pairs, reads them back in the same order without clearing first,
 * and sizes them with the same pieces. Nested values go through Internal.Serialize,
 * Internal.Deserialize and Internal.Size, and copying or merging a table shares nested objects
 * instead of duplicating them.
 */
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol {
public class player_cup_position_car_info : IObjectBase {
	public player_cup_position_car_info() {
	}
	/// <summary>
	/// MergeFrom fills the still-empty dictionaries; all values are ints and strings, so the new
	/// object shares nothing changeable with from.
	/// </summary>
	public player_cup_position_car_info(player_cup_position_car_info from) {
		MergeFrom(from);
	}
	/// <summary>
	/// StaticTypeInfo and RuntimeTypeInfo both return this single static object.
	/// </summary>
	private static TypeInfo player_cup_position_car_infoTypeInfo_ = new TypeInfo(64327135u, 1, "tellalix.protocol.player_cup_position_car_info");
	public static TypeInfo StaticTypeInfo() {
		return (player_cup_position_car_infoTypeInfo_);
	}
	public TypeInfo RuntimeTypeInfo() {
		return (StaticTypeInfo());
	}
	public IObjectBase NewInstance() {
		return (new player_cup_position_car_info());
	}
	public IObjectBase Clone() {
		return (new player_cup_position_car_info(this));
	}
	/// <summary>
	/// Empties both tables; CopyFrom depends on this to drop keys the source does not have.
	/// </summary>
	public void Clear() {
		propTable_.Clear();
		textTable_.Clear();
	}
	public bool Initialized() {
		return (true);
	}
	/// <summary>
	/// Mirrors Serialize: 4 for the prop count, 6 per prop (2-byte key, 4-byte int), 4 for the text
	/// count, 2 per text key and Internal.SizeUnicodeString per text; e.g. 2 props and 1 text give
	/// 4 + 12 + 4 + 2 = 22 bytes plus the string's size.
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
	/// <summary>
	/// A from of any other type makes the cast throw InvalidCastException.
	/// </summary>
	public void CopyFrom(IObjectBase from) {
		CopyFrom((player_cup_position_car_info)from);
	}
	public void CopyFrom(player_cup_position_car_info from) {
		// Without this check, Clear on the same object would wipe the entries MergeFrom is about
		// to read.
		if (((object)from) == ((object)this)) {
			return;
		}
		Clear();
		MergeFrom(from);
	}
	public void MergeFrom(IObjectBase from) {
		MergeFrom((player_cup_position_car_info)from);
	}
	/// <summary>
	/// Keys in from overwrite matching keys here; keys only here survive.
	/// </summary>
	public void MergeFrom(player_cup_position_car_info from) {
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
	/// The prop section is written before the text section, and Deserialize reads them in that
	/// order, so the two must change together; the first failed write returns false with part of
	/// the record already on the stream.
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
	/// Adds to whatever the tables already hold, so a clean read needs Clear first; a key seen
	/// twice keeps its later value, and a failure returns false with the entries read so far left
	/// in place.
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
	public bool GetPropTable(short key, out int value) {
		return (propTable_.TryGetValue(key, out value));
	}
	/// <summary>
	/// An absent key gives 0, the same as a stored 0; the out overload tells the two apart.
	/// </summary>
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
	/// An absent key gives null.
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
public class player_cup_position_table_info : IObjectBase {
	public player_cup_position_table_info() {
	}
	/// <summary>
	/// The copy holds the same player_cup_position_car_info objects as from, because MergeFrom
	/// stores references.
	/// </summary>
	public player_cup_position_table_info(player_cup_position_table_info from) {
		MergeFrom(from);
	}
	private static TypeInfo player_cup_position_table_infoTypeInfo_ = new TypeInfo(37742735u, 1, "tellalix.protocol.player_cup_position_table_info");
	public static TypeInfo StaticTypeInfo() {
		return (player_cup_position_table_infoTypeInfo_);
	}
	public TypeInfo RuntimeTypeInfo() {
		return (StaticTypeInfo());
	}
	public IObjectBase NewInstance() {
		return (new player_cup_position_table_info());
	}
	public IObjectBase Clone() {
		return (new player_cup_position_table_info(this));
	}
	public void Clear() {
		positionTable_.Clear();
	}
	public bool Initialized() {
		return (true);
	}
	/// <summary>
	/// A 4-byte count and 2 bytes per key, plus Internal.Size of each nested row.
	/// </summary>
	public int Size() {
		int byte_size = 0;
		byte_size += 4;
		byte_size += 2 * positionTable_.Count;
		foreach (KeyValuePair<short, player_cup_position_car_info> item in positionTable_) {
			byte_size += Internal.Size(item.Value);
		}
		return (byte_size);
	}
	public void CopyFrom(IObjectBase from) {
		CopyFrom((player_cup_position_table_info)from);
	}
	public void CopyFrom(player_cup_position_table_info from) {
		if (((object)from) == ((object)this)) {
			return;
		}
		Clear();
		MergeFrom(from);
	}
	public void MergeFrom(IObjectBase from) {
		MergeFrom((player_cup_position_table_info)from);
	}
	public void MergeFrom(player_cup_position_table_info from) {
		if (((object)from) == ((object)this)) {
			return;
		}
		// Stores the source's row objects, not copies, so editing a row afterwards shows in both
		// tables.
		foreach (KeyValuePair<short, player_cup_position_car_info> item in from.GetPositionTable()) {
			SetPositionTable(item.Key, item.Value);
		}
	}
	/// <summary>
	/// Writes the count, then each key followed by its nested row, in enumeration order, stopping
	/// at the first failure.
	/// </summary>
	public bool Serialize(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);
		var positionTableCount = (uint)positionTable_.Count;
		if (!Internal.Serialize(writer, positionTableCount)) {
			return (false);
		}
		foreach (KeyValuePair<short, player_cup_position_car_info> item in positionTable_) {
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
		uint positionTableCount = 0;
		if (!Internal.Deserialize(reader, out positionTableCount)) {
			return (false);
		}
		for (uint i = 0; i < positionTableCount; ++i) {
			short key;
			if (!Internal.Deserialize(reader, out key)) {
				return (false);
			}
			// A new row per entry; if reading it fails, the method returns before
			// SetPositionTable, so no half-read row is stored.
			player_cup_position_car_info value = new player_cup_position_car_info();
			if (!Internal.Deserialize(reader, value)) {
				return (false);
			}
			SetPositionTable(key, value);
		}
		return (true);
	}
	Dictionary<short, player_cup_position_car_info> positionTable_ = new Dictionary<short, player_cup_position_car_info>();
	/// <summary>
	/// Live dictionary, not a copy.
	/// </summary>
	public Dictionary<short, player_cup_position_car_info> GetPositionTable() {
		return (positionTable_);
	}
	public bool GetPositionTable(short key, out player_cup_position_car_info value) {
		return (positionTable_.TryGetValue(key, out value));
	}
	public void SetPositionTable(short key, player_cup_position_car_info value) {
		positionTable_[key] = value;
	}
};
public class player_cup_rank_info : IObjectBase {
	// Keys of a rank row, the numbers the other rank rows use bare: the player id halves, the
	// race time and the rank.
	public const int Int_Atcd_ID_Lower = 212;
	/// <summary>
	/// Nothing enforces these keys: SetPropTable and Deserialize accept any short, and GetPropTable
	/// returns 0 for any of them that is absent.
	/// </summary>
	public const int Int_Atcd_ID_Upper = 213;
	public const int Int_Record = 361;
	public const int Int_Rank = 434;

	public player_cup_rank_info() {
	}
	public player_cup_rank_info(player_cup_rank_info from) {
		MergeFrom(from);
	}
	private static TypeInfo player_cup_rank_infoTypeInfo_ = new TypeInfo(127181743u, 1, "tellalix.protocol.player_cup_rank_info");
	public static TypeInfo StaticTypeInfo() {
		return (player_cup_rank_infoTypeInfo_);
	}
	public TypeInfo RuntimeTypeInfo() {
		return (StaticTypeInfo());
	}
	public IObjectBase NewInstance() {
		return (new player_cup_rank_info());
	}
	public IObjectBase Clone() {
		return (new player_cup_rank_info(this));
	}
	public void Clear() {
		propTable_.Clear();
	}
	public bool Initialized() {
		return (true);
	}
	/// <summary>
	/// Only the int table is counted: 4 for the count and 6 per entry; e.g. a row holding all four
	/// keys above takes 4 + 24 = 28 bytes.
	/// </summary>
	public int Size() {
		int byte_size = 0;
		byte_size += 4;
		byte_size += 2 * propTable_.Count;
		byte_size += 4 * propTable_.Count;
		return (byte_size);
	}
	public void CopyFrom(IObjectBase from) {
		CopyFrom((player_cup_rank_info)from);
	}
	public void CopyFrom(player_cup_rank_info from) {
		if (((object)from) == ((object)this)) {
			return;
		}
		Clear();
		MergeFrom(from);
	}
	public void MergeFrom(IObjectBase from) {
		MergeFrom((player_cup_rank_info)from);
	}
	public void MergeFrom(player_cup_rank_info from) {
		if (((object)from) == ((object)this)) {
			return;
		}
		foreach (KeyValuePair<short, int> item in from.GetPropTable()) {
			SetPropTable(item.Key, item.Value);
		}
	}
	/// <summary>
	/// Writes a uint count, then short key and int value pairs in dictionary enumeration order, and
	/// returns false at the first failed write.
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
		return (true);
	}
	/// <summary>
	/// Adds to the existing table without clearing it; a repeated key keeps the last value read,
	/// and an early failure leaves the earlier entries in place.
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
		return (true);
	}
	Dictionary<short, int> propTable_ = new Dictionary<short, int>();
	public Dictionary<short, int> GetPropTable() {
		return (propTable_);
	}
	public bool GetPropTable(short key, out int value) {
		return (propTable_.TryGetValue(key, out value));
	}
	/// <summary>
	/// Returns 0 when the key is absent.
	/// </summary>
	public int GetPropTable(short key) {
		int value = default(int);
		propTable_.TryGetValue(key, out value);
		return (value);
	}
	public void SetPropTable(short key, int value) {
		propTable_[key] = value;
	}
};
public class player_cup_rank_table_info : IObjectBase {
	public player_cup_rank_table_info() {
	}
	public player_cup_rank_table_info(player_cup_rank_table_info from) {
		MergeFrom(from);
	}
	private static TypeInfo player_cup_rank_table_infoTypeInfo_ = new TypeInfo(88228927u, 1, "tellalix.protocol.player_cup_rank_table_info");
	public static TypeInfo StaticTypeInfo() {
		return (player_cup_rank_table_infoTypeInfo_);
	}
	public TypeInfo RuntimeTypeInfo() {
		return (StaticTypeInfo());
	}
	public IObjectBase NewInstance() {
		return (new player_cup_rank_table_info());
	}
	/// <summary>
	/// Shares every player_cup_rank_info with the original through MergeFrom.
	/// </summary>
	public IObjectBase Clone() {
		return (new player_cup_rank_table_info(this));
	}
	public void Clear() {
		rankTable_.Clear();
	}
	public bool Initialized() {
		return (true);
	}
	/// <summary>
	/// 4 for the count, 2 per key, plus what Internal.Size reports for each rank row.
	/// </summary>
	public int Size() {
		int byte_size = 0;
		byte_size += 4;
		byte_size += 2 * rankTable_.Count;
		foreach (KeyValuePair<short, player_cup_rank_info> item in rankTable_) {
			byte_size += Internal.Size(item.Value);
		}
		return (byte_size);
	}
	public void CopyFrom(IObjectBase from) {
		CopyFrom((player_cup_rank_table_info)from);
	}
	public void CopyFrom(player_cup_rank_table_info from) {
		if (((object)from) == ((object)this)) {
			return;
		}
		Clear();
		MergeFrom(from);
	}
	public void MergeFrom(IObjectBase from) {
		MergeFrom((player_cup_rank_table_info)from);
	}
	public void MergeFrom(player_cup_rank_table_info from) {
		if (((object)from) == ((object)this)) {
			return;
		}
		// Keeps the source's row references, so both tables point to the same rows afterwards.
		foreach (KeyValuePair<short, player_cup_rank_info> item in from.GetRankTable()) {
			SetRankTable(item.Key, item.Value);
		}
	}
	public bool Serialize(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);
		var rankTableCount = (uint)rankTable_.Count;
		if (!Internal.Serialize(writer, rankTableCount)) {
			return (false);
		}
		foreach (KeyValuePair<short, player_cup_rank_info> item in rankTable_) {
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
			// Each entry gets its own row object; a row whose read fails is never passed to
			// SetRankTable.
			player_cup_rank_info value = new player_cup_rank_info();
			if (!Internal.Deserialize(reader, value)) {
				return (false);
			}
			SetRankTable(key, value);
		}
		return (true);
	}
	Dictionary<short, player_cup_rank_info> rankTable_ = new Dictionary<short, player_cup_rank_info>();
	/// <summary>
	/// Live dictionary; changes made through it are what Serialize writes next.
	/// </summary>
	public Dictionary<short, player_cup_rank_info> GetRankTable() {
		return (rankTable_);
	}
	public bool GetRankTable(short key, out player_cup_rank_info value) {
		return (rankTable_.TryGetValue(key, out value));
	}
	public void SetRankTable(short key, player_cup_rank_info value) {
		rankTable_[key] = value;
	}
};
/// <summary>
/// Top of the nesting: each entry is a whole player_cup_rank_table_info, which in turn holds
/// player_cup_rank_info rows.
/// </summary>
public class player_cup_rank_summary_table_info : IObjectBase {
	public player_cup_rank_summary_table_info() {
	}
	public player_cup_rank_summary_table_info(player_cup_rank_summary_table_info from) {
		MergeFrom(from);
	}
	private static TypeInfo player_cup_rank_summary_table_infoTypeInfo_ = new TypeInfo(212748143u, 1, "tellalix.protocol.player_cup_rank_summary_table_info");
	public static TypeInfo StaticTypeInfo() {
		return (player_cup_rank_summary_table_infoTypeInfo_);
	}
	public TypeInfo RuntimeTypeInfo() {
		return (StaticTypeInfo());
	}
	public IObjectBase NewInstance() {
		return (new player_cup_rank_summary_table_info());
	}
	public IObjectBase Clone() {
		return (new player_cup_rank_summary_table_info(this));
	}
	public void Clear() {
		rankSummaryTable_.Clear();
	}
	public bool Initialized() {
		return (true);
	}
	/// <summary>
	/// A 4-byte count, 2 bytes per key, plus what Internal.Size reports for each nested rank table.
	/// </summary>
	public int Size() {
		int byte_size = 0;
		byte_size += 4;
		byte_size += 2 * rankSummaryTable_.Count;
		foreach (KeyValuePair<short, player_cup_rank_table_info> item in rankSummaryTable_) {
			byte_size += Internal.Size(item.Value);
		}
		return (byte_size);
	}
	public void CopyFrom(IObjectBase from) {
		CopyFrom((player_cup_rank_summary_table_info)from);
	}
	public void CopyFrom(player_cup_rank_summary_table_info from) {
		if (((object)from) == ((object)this)) {
			return;
		}
		Clear();
		MergeFrom(from);
	}
	public void MergeFrom(IObjectBase from) {
		MergeFrom((player_cup_rank_summary_table_info)from);
	}
	public void MergeFrom(player_cup_rank_summary_table_info from) {
		if (((object)from) == ((object)this)) {
			return;
		}
		// Stores the same rank table objects, so the copy and the source share whole subtrees of
		// tables and rows.
		foreach (KeyValuePair<short, player_cup_rank_table_info> item in from.GetRankSummaryTable()) {
			SetRankSummaryTable(item.Key, item.Value);
		}
	}
	/// <summary>
	/// Each nested rank table goes through Internal.Serialize after its key; writing stops at the
	/// first failure.
	/// </summary>
	public bool Serialize(Stream stream) {
		BinaryWriter writer = new BinaryWriter(stream);
		var rankSummaryTableCount = (uint)rankSummaryTable_.Count;
		if (!Internal.Serialize(writer, rankSummaryTableCount)) {
			return (false);
		}
		foreach (KeyValuePair<short, player_cup_rank_table_info> item in rankSummaryTable_) {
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
		uint rankSummaryTableCount = 0;
		if (!Internal.Deserialize(reader, out rankSummaryTableCount)) {
			return (false);
		}
		for (uint i = 0; i < rankSummaryTableCount; ++i) {
			short key;
			if (!Internal.Deserialize(reader, out key)) {
				return (false);
			}
			// A fresh rank table per entry; on a failed read the method returns before
			// SetRankSummaryTable, so it is not stored.
			player_cup_rank_table_info value = new player_cup_rank_table_info();
			if (!Internal.Deserialize(reader, value)) {
				return (false);
			}
			SetRankSummaryTable(key, value);
		}
		return (true);
	}
	Dictionary<short, player_cup_rank_table_info> rankSummaryTable_ = new Dictionary<short, player_cup_rank_table_info>();
	public Dictionary<short, player_cup_rank_table_info> GetRankSummaryTable() {
		return (rankSummaryTable_);
	}
	public bool GetRankSummaryTable(short key, out player_cup_rank_table_info value) {
		return (rankSummaryTable_.TryGetValue(key, out value));
	}
	/// <summary>
	/// Replaces any table already at key outright; its rows are not merged with the new one.
	/// </summary>
	public void SetRankSummaryTable(short key, player_cup_rank_table_info value) {
		rankSummaryTable_[key] = value;
	}
};
}
