/*
 * Defines a set of message types, each holding its data only in dictionaries: short-to-int prop
 * tables, short-to-string text tables, and tables that map a key to a nested message of another
 * type here. Serialize writes each dictionary as a uint count followed by its key/value pairs, and
 * Deserialize reads them back in that same order, so the two must change together. CopyFrom clears
 * and then merges, while MergeFrom overwrites matching keys one by one. Size adds up a 4-byte
 * count per dictionary, fixed widths for keys and ints, and helper-reported sizes for strings and
 * nested messages.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::PelteRa.NET.Wave;
using System;

#region "message player_league_history_summary_info"

namespace tellalix.protocol {


	/// <summary>
	/// Holds one short-keyed table of int values and nothing else. It is the element type stored in
	/// player_league_history_summary_table_info.
	/// </summary>
	public class player_league_history_summary_info : pb::IObjectBase {
		/// <summary>
		/// The only state of the message, and every other member reads or writes it. Keys are
		/// unique, so setting a key twice keeps only the last value.
		/// </summary>
		private System.Collections.Generic.Dictionary<global::System.Int16, global::System.Int32> propTable_ = new System.Collections.Generic.Dictionary<global::System.Int16, global::System.Int32>();

		public player_league_history_summary_info() {
		}

		/// <summary>
		/// Merges into a fresh, empty table, so the result holds exactly the source's entries. A
		/// null source throws when its table is read.
		/// </summary>
		public player_league_history_summary_info(player_league_history_summary_info from) {
			this.MergeFrom(from);
		}

        /// <summary>
        /// A single TypeInfo is shared by all instances, and both StaticTypeInfo and
        /// RuntimeTypeInfo return it.
        /// </summary>
        private static pb::TypeInfo player_league_history_summary_infoTypeInfo_ = new pb::TypeInfo(219414943, 1, "tellalix.protocol.player_league_history_summary_info");
		public static pb::TypeInfo StaticTypeInfo() {
			return player_league_history_summary_infoTypeInfo_;
		}

		public pb::TypeInfo RuntimeTypeInfo() {
			return StaticTypeInfo();
		} 

		/// <summary>
		/// Returns an empty instance, unlike Clone, which returns one filled with this object's
		/// entries.
		/// </summary>
		public pb::IObjectBase NewInstance() {
			return new player_league_history_summary_info();
		}

		/// <summary>
		/// The ints are copied by value, so the clone's table can change without affecting this
		/// one.
		/// </summary>
		public pb::IObjectBase Clone() {
			return new player_league_history_summary_info(this);
		}

		public void Clear() {
			this.propTable_.Clear();
		}

		/// <summary>
		/// No field is required, so any state, including an empty table, counts as initialized.
		/// </summary>
		public bool Initialized() {
			return true;
		}

		/// <summary>
		/// Counts 4 bytes for the entry count, then 2 per short key and 4 per int value. With 3
		/// entries that is 4 + 6 + 12 = 22, and an empty table still gives 4.
		/// </summary>
		public int Size() {
			int size = 0;
			{
				size += 4;
				size += 2 * this.propTable_.Count;
				size += 4 * this.propTable_.Count;
			}
			return size;
		}

		/// <summary>
		/// The cast throws InvalidCastException when from is a different message type.
		/// </summary>
		public void CopyFrom(pb::IObjectBase from) {
			this.CopyFrom((player_league_history_summary_info) from);
		}

		public void CopyFrom(player_league_history_summary_info from) {
			// Without this check, Clear would also empty the source, since both are the same
			// object, and nothing would be left to merge.
			if (object.ReferenceEquals(from, this)) {
				return;
			}
			this.Clear();
			this.MergeFrom(from);
		}

		public void MergeFrom(pb::IObjectBase from) {
			this.MergeFrom((player_league_history_summary_info) from);
		}

		/// <summary>
		/// Copies entry by entry through the setter, so a key present in both takes from's value
		/// and keys only in this table stay. For example, {1:5, 2:7} merged with {2:9} gives {1:5,
		/// 2:9}.
		/// </summary>
		public void MergeFrom(player_league_history_summary_info from) {
			if (object.ReferenceEquals(from, this)) {
				return;
			}
			foreach (var kv in from.GetPropTable()) {
				this.SetPropTable(kv.Key, kv.Value);
			}
		}

		/// <summary>
		/// Writes a uint count, then each key and value in the dictionary's enumeration order. It
		/// stops at the first write that reports failure, and bytes already written stay in the
		/// stream.
		/// </summary>
		public bool Serialize(System.IO.Stream stream) {
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
			{
				uint len = (uint)this.propTable_.Count;
				if (!pb::Internal.Serialize(bw, len)) {
					return false;
				}
				foreach (var kv in this.propTable_) {
					if (!pb::Internal.Serialize(bw, kv.Key)) {
						return false;
					}
					if (!pb::Internal.Serialize(bw, kv.Value)) {
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Reads the layout Serialize writes: a uint count, then that many short/int pairs. The
		/// table is not cleared first, so read entries are added to or overwrite existing ones, and
		/// a failed read returns false while keeping the entries read so far.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream) {
			System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
			{
				uint length = 0;
				if (!pb::Internal.Deserialize(br, out length)) {
					return false;
				}

				for (uint i = 0; i < length; i++) {
					global::System.Int16 key;
					if (!pb::Internal.Deserialize(br, out key)) {
						return false;
					}
					global::System.Int32 val;
					if (!pb::Internal.Deserialize(br, out val)) {
						return false;
					}
					// Goes through the setter, so a key that is repeated in the stream keeps its
					// last value.
					this.SetPropTable(key, val);
				}
			}
			return true;
		}

		/// <summary>Field propTable getter</summary>
		public global::System.Collections.Generic.Dictionary<global::System.Int16, global::System.Int32> GetPropTable() {
			// Returns the live dictionary, not a copy, so changes made through it change this
			// message directly.
			return this.propTable_;
		}
		/// <summary>Field propTable getter</summary>
		public bool GetPropTable(global::System.Int16 key, out global::System.Int32 value) {
			// Use this overload to tell a missing key apart from a stored zero.
			return this.propTable_.TryGetValue(key, out value);
		}

		/// <summary>Field propTable getter</summary>
		public global::System.Int32 GetPropTable(global::System.Int16 key) {
			// TryGetValue sets value to 0 on a miss, so both a missing key and a stored 0 return
			// 0.
			global::System.Int32 value = (global::System.Int32)0;
			this.propTable_.TryGetValue(key, out value);
			return value;
		}

		/// <summary>Field propTable setter</summary>
		public void SetPropTable(global::System.Int16 key, global::System.Int32 value) {
			this.propTable_[key] = (global::System.Int32) value;
		}

	}
} // package end

#endregion


#region "message player_league_history_summary_table_info"

namespace tellalix.protocol {


	/// <summary>
	/// Maps a short key to a whole player_league_history_summary_info, nesting that message inside
	/// a table.
	/// </summary>
	public class player_league_history_summary_table_info : pb::IObjectBase {
		/// <summary>
		/// Values are object references, and the table holds no copies of the summaries it is
		/// given.
		/// </summary>
		private System.Collections.Generic.Dictionary<global::System.Int16, player_league_history_summary_info> historySummaryTable_ = new System.Collections.Generic.Dictionary<global::System.Int16, player_league_history_summary_info>();

		public player_league_history_summary_table_info() {
		}

		public player_league_history_summary_table_info(player_league_history_summary_table_info from) {
			// The merge stores references, so this copy and from share the same nested summary
			// objects.
			this.MergeFrom(from);
		}

        private static pb::TypeInfo player_league_history_summary_table_infoTypeInfo_ = new pb::TypeInfo(264594991, 1, "tellalix.protocol.player_league_history_summary_table_info");
		public static pb::TypeInfo StaticTypeInfo() {
			return player_league_history_summary_table_infoTypeInfo_;
		}

		public pb::TypeInfo RuntimeTypeInfo() {
			return StaticTypeInfo();
		} 

		public pb::IObjectBase NewInstance() {
			return new player_league_history_summary_table_info();
		}

		public pb::IObjectBase Clone() {
			// The clone gets its own dictionary but the same summary instances, so editing a
			// nested summary through either table shows in both.
			return new player_league_history_summary_table_info(this);
		}

		public void Clear() {
			this.historySummaryTable_.Clear();
		}

		public bool Initialized() {
			return true;
		}

		/// <summary>
		/// Counts 4 bytes for the entry count and 2 per short key, then adds each nested summary's
		/// size from the Internal helper. For example, two summaries of sizes 22 and 10 give 4 + 4
		/// + 32 = 40.
		/// </summary>
		public int Size() {
			int size = 0;
			{
				size += 4;
				size += 2 * this.historySummaryTable_.Count;
				foreach (var kv in this.historySummaryTable_) {
					size += pb::Internal.Size(kv.Value);
				}
			}
			return size;
		}

		public void CopyFrom(pb::IObjectBase from) {
			this.CopyFrom((player_league_history_summary_table_info) from);
		}

		public void CopyFrom(player_league_history_summary_table_info from) {
			if (object.ReferenceEquals(from, this)) {
				return;
			}
			// Clear only drops the references, and nested summaries still held elsewhere are left
			// as they are.
			this.Clear();
			this.MergeFrom(from);
		}

		public void MergeFrom(pb::IObjectBase from) {
			this.MergeFrom((player_league_history_summary_table_info) from);
		}

		/// <summary>
		/// A key present in both ends up pointing at from's summary object, so the existing nested
		/// summary is replaced rather than merged.
		/// </summary>
		public void MergeFrom(player_league_history_summary_table_info from) {
			if (object.ReferenceEquals(from, this)) {
				return;
			}
			foreach (var kv in from.GetHistorySummaryTable()) {
				this.SetHistorySummaryTable(kv.Key, kv.Value);
			}
		}

		public bool Serialize(System.IO.Stream stream) {
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
			{
				uint len = (uint)this.historySummaryTable_.Count;
				if (!pb::Internal.Serialize(bw, len)) {
					return false;
				}
				// Each nested value is handed to the Internal message writer right after its key,
				// and Deserialize reads the entries back in that order.
				foreach (var kv in this.historySummaryTable_) {
					if (!pb::Internal.Serialize(bw, kv.Key)) {
						return false;
					}
					if (!pb::Internal.Serialize(bw, kv.Value)) {
						return false;
					}
				}
			}
			return true;
		}

		public bool Deserialize(System.IO.Stream stream) {
			System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
			{
				uint length = 0;
				if (!pb::Internal.Deserialize(br, out length)) {
					return false;
				}

				for (uint i = 0; i < length; i++) {
					global::System.Int16 key;
					if (!pb::Internal.Deserialize(br, out key)) {
						return false;
					}
					// A fresh summary is created per entry, so entries read from the stream never
					// share an object.
					player_league_history_summary_info val = new player_league_history_summary_info();
					if (!pb::Internal.Deserialize(br, val)) {
						return false;
					}
					// If the key already exists, the newly read summary replaces the old one.
					this.SetHistorySummaryTable(key, val);
				}
			}
			return true;
		}

		/// <summary>Field historySummaryTable getter</summary>
		public global::System.Collections.Generic.Dictionary<global::System.Int16, player_league_history_summary_info> GetHistorySummaryTable() {
			return this.historySummaryTable_;
		}
		/// <summary>Field historySummaryTable getter</summary>
		public bool GetHistorySummaryTable(global::System.Int16 key, out player_league_history_summary_info value) {
			// On a miss the out value is null, since TryGetValue gives the default for a reference
			// type.
			return this.historySummaryTable_.TryGetValue(key, out value);
		}

		/// <summary>Field historySummaryTable setter</summary>
		public void SetHistorySummaryTable(global::System.Int16 key, player_league_history_summary_info value) {
			// Stores the given reference, not a copy, so later edits to that summary show up in
			// this table.
			this.historySummaryTable_[key] = (player_league_history_summary_info) value;
		}

	}
} // package end

#endregion


#region "message player_league_history_rank_info"

namespace tellalix.protocol {


	/// <summary>
	/// Carries two short-keyed tables, one of ints and one of strings. It is the element type of
	/// player_league_history_rank_table_info.
	/// </summary>
	public class player_league_history_rank_info : pb::IObjectBase {
		private System.Collections.Generic.Dictionary<global::System.Int16, global::System.Int32> propTable_ = new System.Collections.Generic.Dictionary<global::System.Int16, global::System.Int32>();

		/// <summary>
		/// Text values are kept apart from the int values, so the same key can appear in both
		/// tables without clashing.
		/// </summary>
		private System.Collections.Generic.Dictionary<global::System.Int16, string> textTable_ = new System.Collections.Generic.Dictionary<global::System.Int16, string>();

		public player_league_history_rank_info() {
		}

		public player_league_history_rank_info(player_league_history_rank_info from) {
			this.MergeFrom(from);
		}

        private static pb::TypeInfo player_league_history_rank_infoTypeInfo_ = new pb::TypeInfo(158910559, 1, "tellalix.protocol.player_league_history_rank_info");
		public static pb::TypeInfo StaticTypeInfo() {
			return player_league_history_rank_infoTypeInfo_;
		}

		public pb::TypeInfo RuntimeTypeInfo() {
			return StaticTypeInfo();
		} 

		public pb::IObjectBase NewInstance() {
			return new player_league_history_rank_info();
		}

		public pb::IObjectBase Clone() {
			return new player_league_history_rank_info(this);
		}

		/// <summary>
		/// Both tables are emptied, and CopyFrom relies on this to drop keys the source lacks.
		/// </summary>
		public void Clear() {
			this.propTable_.Clear();
			this.textTable_.Clear();
		}

		public bool Initialized() {
			return true;
		}

		/// <summary>
		/// Counts two blocks, one per table, each starting with a 4-byte count. The int block adds
		/// 6 bytes per entry, and the text block adds 2 per key plus SizeUnicodeString for each
		/// string, so 2 ints and 1 text give 4 + 12 + 4 + 2 = 22 before the string's own size.
		/// </summary>
		public int Size() {
			int size = 0;
			{
				size += 4;
				size += 2 * this.propTable_.Count;
				size += 4 * this.propTable_.Count;
				size += 4;
				size += 2 * this.textTable_.Count;
				foreach (var kv in this.textTable_) {
					size += pb::Internal.SizeUnicodeString(kv.Value);
				}
			}
			return size;
		}

		public void CopyFrom(pb::IObjectBase from) {
			this.CopyFrom((player_league_history_rank_info) from);
		}

		public void CopyFrom(player_league_history_rank_info from) {
			if (object.ReferenceEquals(from, this)) {
				return;
			}
			this.Clear();
			this.MergeFrom(from);
		}

		public void MergeFrom(pb::IObjectBase from) {
			this.MergeFrom((player_league_history_rank_info) from);
		}

		/// <summary>
		/// Merges the prop table first and then the text table, each by its own keys, with from
		/// winning on keys present in both.
		/// </summary>
		public void MergeFrom(player_league_history_rank_info from) {
			if (object.ReferenceEquals(from, this)) {
				return;
			}
			foreach (var kv in from.GetPropTable()) {
				this.SetPropTable(kv.Key, kv.Value);
			}
			foreach (var kv in from.GetTextTable()) {
				this.SetTextTable(kv.Key, kv.Value);
			}
		}

		/// <summary>
		/// The prop block is written before the text block, and Deserialize reads them in that same
		/// order, so changing one without the other would misread the stream.
		/// </summary>
		public bool Serialize(System.IO.Stream stream) {
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
			{
				uint len = (uint)this.propTable_.Count;
				if (!pb::Internal.Serialize(bw, len)) {
					return false;
				}
				foreach (var kv in this.propTable_) {
					if (!pb::Internal.Serialize(bw, kv.Key)) {
						return false;
					}
					if (!pb::Internal.Serialize(bw, kv.Value)) {
						return false;
					}
				}
			}
			{
				// Sits in its own block so the name len can be declared again for the second
				// table.
				uint len = (uint)this.textTable_.Count;
				if (!pb::Internal.Serialize(bw, len)) {
					return false;
				}
				foreach (var kv in this.textTable_) {
					if (!pb::Internal.Serialize(bw, kv.Key)) {
						return false;
					}
					// Strings go through the Internal unicode string writer, the counterpart of
					// DeserializeUnicodeString below.
					if (!pb::Internal.SerializeUnicodeString(bw, kv.Value)) {
						return false;
					}
				}
			}
			return true;
		}

		public bool Deserialize(System.IO.Stream stream) {
			System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
			{
				uint length = 0;
				if (!pb::Internal.Deserialize(br, out length)) {
					return false;
				}

				for (uint i = 0; i < length; i++) {
					global::System.Int16 key;
					if (!pb::Internal.Deserialize(br, out key)) {
						return false;
					}
					global::System.Int32 val;
					if (!pb::Internal.Deserialize(br, out val)) {
						return false;
					}
					this.SetPropTable(key, val);
				}
			}
			{
				// A second count, read only after all prop entries have been consumed.
				uint length = 0;
				if (!pb::Internal.Deserialize(br, out length)) {
					return false;
				}

				for (uint i = 0; i < length; i++) {
					global::System.Int16 key;
					if (!pb::Internal.Deserialize(br, out key)) {
						return false;
					}
					string val;
					// A failure here returns false, with the whole prop table and any earlier text
					// entries already stored.
					if (!pb::Internal.DeserializeUnicodeString(br, out val)) {
						return false;
					}
					this.SetTextTable(key, val);
				}
			}
			return true;
		}

		/// <summary>Field propTable getter</summary>
		public global::System.Collections.Generic.Dictionary<global::System.Int16, global::System.Int32> GetPropTable() {
			return this.propTable_;
		}
		/// <summary>Field propTable getter</summary>
		public bool GetPropTable(global::System.Int16 key, out global::System.Int32 value) {
			return this.propTable_.TryGetValue(key, out value);
		}

		/// <summary>Field propTable getter</summary>
		public global::System.Int32 GetPropTable(global::System.Int16 key) {
			global::System.Int32 value = (global::System.Int32)0;
			this.propTable_.TryGetValue(key, out value);
			return value;
		}

		/// <summary>Field propTable setter</summary>
		public void SetPropTable(global::System.Int16 key, global::System.Int32 value) {
			this.propTable_[key] = (global::System.Int32) value;
		}

		/// <summary>Field textTable getter</summary>
		public global::System.Collections.Generic.Dictionary<global::System.Int16, string> GetTextTable() {
			return this.textTable_;
		}
		/// <summary>Field textTable getter</summary>
		public bool GetTextTable(global::System.Int16 key, out string value) {
			return this.textTable_.TryGetValue(key, out value);
		}

		/// <summary>Field textTable getter</summary>
		public string GetTextTable(global::System.Int16 key) {
			// On a miss TryGetValue sets value to null, so the branch resets it to the empty
			// string. A missing key therefore reads as "", while a stored null is still returned
			// as null.
			string value = (string)"";
			if (!this.textTable_.TryGetValue(key, out value)) {
				value = "";
			}
			return value;
		}

		/// <summary>Field textTable setter</summary>
		public void SetTextTable(global::System.Int16 key, string value) {
			// Strings are immutable, so storing the reference is enough for MergeFrom and Clone to
			// give independent tables.
			this.textTable_[key] = (string) value;
		}

	}
} // package end

#endregion


#region "message player_league_history_rank_table_info"

namespace tellalix.protocol {


	/// <summary>
	/// Maps a short key to a player_league_history_rank_info, storing references just as the
	/// summary table does.
	/// </summary>
	public class player_league_history_rank_table_info : pb::IObjectBase {
		private System.Collections.Generic.Dictionary<global::System.Int16, player_league_history_rank_info> historyRankTable_ = new System.Collections.Generic.Dictionary<global::System.Int16, player_league_history_rank_info>();

		public player_league_history_rank_table_info() {
		}

		public player_league_history_rank_table_info(player_league_history_rank_table_info from) {
			this.MergeFrom(from);
		}

        private static pb::TypeInfo player_league_history_rank_table_infoTypeInfo_ = new pb::TypeInfo(200159215, 1, "tellalix.protocol.player_league_history_rank_table_info");
		public static pb::TypeInfo StaticTypeInfo() {
			return player_league_history_rank_table_infoTypeInfo_;
		}

		public pb::TypeInfo RuntimeTypeInfo() {
			return StaticTypeInfo();
		} 

		public pb::IObjectBase NewInstance() {
			return new player_league_history_rank_table_info();
		}

		public pb::IObjectBase Clone() {
			// The clone has its own dictionary but holds the same nested rank objects as this
			// table.
			return new player_league_history_rank_table_info(this);
		}

		public void Clear() {
			this.historyRankTable_.Clear();
		}

		public bool Initialized() {
			return true;
		}

		/// <summary>
		/// Adds 4 for the count and 2 per short key, plus each nested rank message's size from the
		/// Internal helper. For example, ranks of sizes 30 and 26 give 4 + 4 + 56 = 64.
		/// </summary>
		public int Size() {
			int size = 0;
			{
				size += 4;
				size += 2 * this.historyRankTable_.Count;
				foreach (var kv in this.historyRankTable_) {
					size += pb::Internal.Size(kv.Value);
				}
			}
			return size;
		}

		public void CopyFrom(pb::IObjectBase from) {
			this.CopyFrom((player_league_history_rank_table_info) from);
		}

		public void CopyFrom(player_league_history_rank_table_info from) {
			if (object.ReferenceEquals(from, this)) {
				return;
			}
			this.Clear();
			this.MergeFrom(from);
		}

		public void MergeFrom(pb::IObjectBase from) {
			this.MergeFrom((player_league_history_rank_table_info) from);
		}

		/// <summary>
		/// Replaces nested rank objects by key rather than merging their prop and text tables.
		/// </summary>
		public void MergeFrom(player_league_history_rank_table_info from) {
			if (object.ReferenceEquals(from, this)) {
				return;
			}
			foreach (var kv in from.GetHistoryRankTable()) {
				this.SetHistoryRankTable(kv.Key, kv.Value);
			}
		}

		public bool Serialize(System.IO.Stream stream) {
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
			{
				uint len = (uint)this.historyRankTable_.Count;
				if (!pb::Internal.Serialize(bw, len)) {
					return false;
				}
				foreach (var kv in this.historyRankTable_) {
					if (!pb::Internal.Serialize(bw, kv.Key)) {
						return false;
					}
					if (!pb::Internal.Serialize(bw, kv.Value)) {
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Each entry is a short key followed by a nested rank message filled by the Internal
		/// message reader. The table is not cleared first.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream) {
			System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
			{
				uint length = 0;
				if (!pb::Internal.Deserialize(br, out length)) {
					return false;
				}

				for (uint i = 0; i < length; i++) {
					global::System.Int16 key;
					if (!pb::Internal.Deserialize(br, out key)) {
						return false;
					}
					// A new instance per entry keeps the entries read from the stream independent
					// of each other.
					player_league_history_rank_info val = new player_league_history_rank_info();
					if (!pb::Internal.Deserialize(br, val)) {
						return false;
					}
					this.SetHistoryRankTable(key, val);
				}
			}
			return true;
		}

		/// <summary>Field historyRankTable getter</summary>
		public global::System.Collections.Generic.Dictionary<global::System.Int16, player_league_history_rank_info> GetHistoryRankTable() {
			return this.historyRankTable_;
		}
		/// <summary>Field historyRankTable getter</summary>
		public bool GetHistoryRankTable(global::System.Int16 key, out player_league_history_rank_info value) {
			// A miss leaves value null.
			return this.historyRankTable_.TryGetValue(key, out value);
		}

		/// <summary>Field historyRankTable setter</summary>
		public void SetHistoryRankTable(global::System.Int16 key, player_league_history_rank_info value) {
			this.historyRankTable_[key] = (player_league_history_rank_info) value;
		}

	}
} // package end

#endregion


#region "message player_message_box_info"

namespace tellalix.protocol {


	/// <summary>
	/// Has the same two-table shape as the rank message, with argName naming the keys it uses.
	/// </summary>
	public class player_message_box_info : pb::IObjectBase {
		/// <summary>
		/// Keys of a message: MESSAGE_TYPE and REMAIN_TIME (seconds) in the prop table, the texts
		/// in the text table.
		/// </summary>
		public enum argName { MESSAGE_TYPE = 880, REMAIN_TIME = 881, TITLE = 882, DESC = 883, BODY = 884 }

		/// <summary>
		/// The keys are shorts, so argName values need a cast, for example
		/// GetPropTable((short)argName.REMAIN_TIME).
		/// </summary>
		private System.Collections.Generic.Dictionary<global::System.Int16, global::System.Int32> propTable_ = new System.Collections.Generic.Dictionary<global::System.Int16, global::System.Int32>();

		/// <summary>
		/// Text keys share the argName numbering with the prop keys but live in their own
		/// dictionary, so no key collides across the two.
		/// </summary>
		private System.Collections.Generic.Dictionary<global::System.Int16, string> textTable_ = new System.Collections.Generic.Dictionary<global::System.Int16, string>();

		public player_message_box_info() {
		}

		public player_message_box_info(player_message_box_info from) {
			this.MergeFrom(from);
		}

        private static pb::TypeInfo player_message_box_infoTypeInfo_ = new pb::TypeInfo(258730319, 1, "tellalix.protocol.player_message_box_info");
		public static pb::TypeInfo StaticTypeInfo() {
			return player_message_box_infoTypeInfo_;
		}

		public pb::TypeInfo RuntimeTypeInfo() {
			return StaticTypeInfo();
		} 

		public pb::IObjectBase NewInstance() {
			return new player_message_box_info();
		}

		public pb::IObjectBase Clone() {
			return new player_message_box_info(this);
		}

		public void Clear() {
			this.propTable_.Clear();
			this.textTable_.Clear();
		}

		public bool Initialized() {
			return true;
		}

		/// <summary>
		/// Sized the same way as the rank message. A box with only MESSAGE_TYPE and REMAIN_TIME set
		/// and no texts comes to 4 + 12 + 4 = 20.
		/// </summary>
		public int Size() {
			int size = 0;
			{
				size += 4;
				size += 2 * this.propTable_.Count;
				size += 4 * this.propTable_.Count;
				size += 4;
				size += 2 * this.textTable_.Count;
				foreach (var kv in this.textTable_) {
					size += pb::Internal.SizeUnicodeString(kv.Value);
				}
			}
			return size;
		}

		public void CopyFrom(pb::IObjectBase from) {
			this.CopyFrom((player_message_box_info) from);
		}

		public void CopyFrom(player_message_box_info from) {
			if (object.ReferenceEquals(from, this)) {
				return;
			}
			// Clearing before the merge ensures the copy keeps no keys left over from an earlier
			// message.
			this.Clear();
			this.MergeFrom(from);
		}

		public void MergeFrom(pb::IObjectBase from) {
			this.MergeFrom((player_message_box_info) from);
		}

		public void MergeFrom(player_message_box_info from) {
			if (object.ReferenceEquals(from, this)) {
				return;
			}
			foreach (var kv in from.GetPropTable()) {
				this.SetPropTable(kv.Key, kv.Value);
			}
			foreach (var kv in from.GetTextTable()) {
				this.SetTextTable(kv.Key, kv.Value);
			}
		}

		/// <summary>
		/// The prop table is written before the text table, the order Deserialize expects.
		/// </summary>
		public bool Serialize(System.IO.Stream stream) {
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
			{
				uint len = (uint)this.propTable_.Count;
				if (!pb::Internal.Serialize(bw, len)) {
					return false;
				}
				foreach (var kv in this.propTable_) {
					if (!pb::Internal.Serialize(bw, kv.Key)) {
						return false;
					}
					if (!pb::Internal.Serialize(bw, kv.Value)) {
						return false;
					}
				}
			}
			{
				uint len = (uint)this.textTable_.Count;
				if (!pb::Internal.Serialize(bw, len)) {
					return false;
				}
				foreach (var kv in this.textTable_) {
					if (!pb::Internal.Serialize(bw, kv.Key)) {
						return false;
					}
					if (!pb::Internal.SerializeUnicodeString(bw, kv.Value)) {
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Reads the prop block and then the text block into the existing tables, adding to or
		/// overwriting what is already there.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream) {
			System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
			{
				uint length = 0;
				if (!pb::Internal.Deserialize(br, out length)) {
					return false;
				}

				for (uint i = 0; i < length; i++) {
					global::System.Int16 key;
					if (!pb::Internal.Deserialize(br, out key)) {
						return false;
					}
					global::System.Int32 val;
					if (!pb::Internal.Deserialize(br, out val)) {
						return false;
					}
					this.SetPropTable(key, val);
				}
			}
			{
				uint length = 0;
				if (!pb::Internal.Deserialize(br, out length)) {
					return false;
				}

				for (uint i = 0; i < length; i++) {
					global::System.Int16 key;
					if (!pb::Internal.Deserialize(br, out key)) {
						return false;
					}
					string val;
					if (!pb::Internal.DeserializeUnicodeString(br, out val)) {
						return false;
					}
					this.SetTextTable(key, val);
				}
			}
			return true;
		}

		/// <summary>Field propTable getter</summary>
		public global::System.Collections.Generic.Dictionary<global::System.Int16, global::System.Int32> GetPropTable() {
			return this.propTable_;
		}
		/// <summary>Field propTable getter</summary>
		public bool GetPropTable(global::System.Int16 key, out global::System.Int32 value) {
			return this.propTable_.TryGetValue(key, out value);
		}

		/// <summary>Field propTable getter</summary>
		public global::System.Int32 GetPropTable(global::System.Int16 key) {
			// A box without REMAIN_TIME reads as 0 here, the same as one that stores 0.
			global::System.Int32 value = (global::System.Int32)0;
			this.propTable_.TryGetValue(key, out value);
			return value;
		}

		/// <summary>Field propTable setter</summary>
		public void SetPropTable(global::System.Int16 key, global::System.Int32 value) {
			this.propTable_[key] = (global::System.Int32) value;
		}

		/// <summary>Field textTable getter</summary>
		public global::System.Collections.Generic.Dictionary<global::System.Int16, string> GetTextTable() {
			return this.textTable_;
		}
		/// <summary>Field textTable getter</summary>
		public bool GetTextTable(global::System.Int16 key, out string value) {
			return this.textTable_.TryGetValue(key, out value);
		}

		/// <summary>Field textTable getter</summary>
		public string GetTextTable(global::System.Int16 key) {
			// A missing TITLE, DESC or BODY reads as an empty string rather than null.
			string value = (string)"";
			if (!this.textTable_.TryGetValue(key, out value)) {
				value = "";
			}
			return value;
		}

		/// <summary>Field textTable setter</summary>
		public void SetTextTable(global::System.Int16 key, string value) {
			this.textTable_[key] = (string) value;
		}

	}
} // package end

#endregion


#region "message player_message_box_table_info"

namespace tellalix.protocol {


	/// <summary>
	/// Maps an int key, not a short one, to a player_message_box_info.
	/// </summary>
	public class player_message_box_table_info : pb::IObjectBase {
		/// <summary>
		/// The Int32 keys make each key count 4 bytes in Size, where the short-keyed tables count
		/// 2.
		/// </summary>
		private System.Collections.Generic.Dictionary<global::System.Int32, player_message_box_info> msgTable_ = new System.Collections.Generic.Dictionary<global::System.Int32, player_message_box_info>();

		public player_message_box_table_info() {
		}

		public player_message_box_table_info(player_message_box_table_info from) {
			this.MergeFrom(from);
		}

        private static pb::TypeInfo player_message_box_table_infoTypeInfo_ = new pb::TypeInfo(232623839, 1, "tellalix.protocol.player_message_box_table_info");
		public static pb::TypeInfo StaticTypeInfo() {
			return player_message_box_table_infoTypeInfo_;
		}

		public pb::TypeInfo RuntimeTypeInfo() {
			return StaticTypeInfo();
		} 

		public pb::IObjectBase NewInstance() {
			return new player_message_box_table_info();
		}

		public pb::IObjectBase Clone() {
			return new player_message_box_table_info(this);
		}

		public void Clear() {
			this.msgTable_.Clear();
		}

		public bool Initialized() {
			return true;
		}

		/// <summary>
		/// Counts 4 for the entry count, 4 per int key, and each box's own size. For example, two
		/// boxes of sizes 20 and 30 give 4 + 8 + 50 = 62.
		/// </summary>
		public int Size() {
			int size = 0;
			{
				size += 4;
				size += 4 * this.msgTable_.Count;
				foreach (var kv in this.msgTable_) {
					size += pb::Internal.Size(kv.Value);
				}
			}
			return size;
		}

		public void CopyFrom(pb::IObjectBase from) {
			this.CopyFrom((player_message_box_table_info) from);
		}

		public void CopyFrom(player_message_box_table_info from) {
			if (object.ReferenceEquals(from, this)) {
				return;
			}
			this.Clear();
			this.MergeFrom(from);
		}

		public void MergeFrom(pb::IObjectBase from) {
			this.MergeFrom((player_message_box_table_info) from);
		}

		/// <summary>
		/// Copies references, so after a merge both tables point at the same box objects for the
		/// copied keys.
		/// </summary>
		public void MergeFrom(player_message_box_table_info from) {
			if (object.ReferenceEquals(from, this)) {
				return;
			}
			foreach (var kv in from.GetMsgTable()) {
				this.SetMsgTable(kv.Key, kv.Value);
			}
		}

		public bool Serialize(System.IO.Stream stream) {
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
			{
				uint len = (uint)this.msgTable_.Count;
				if (!pb::Internal.Serialize(bw, len)) {
					return false;
				}
				foreach (var kv in this.msgTable_) {
					if (!pb::Internal.Serialize(bw, kv.Key)) {
						return false;
					}
					if (!pb::Internal.Serialize(bw, kv.Value)) {
						return false;
					}
				}
			}
			return true;
		}

		public bool Deserialize(System.IO.Stream stream) {
			System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
			{
				uint length = 0;
				if (!pb::Internal.Deserialize(br, out length)) {
					return false;
				}

				for (uint i = 0; i < length; i++) {
					// The key is read as an Int32 to match the Int32 key that Serialize writes.
					global::System.Int32 key;
					if (!pb::Internal.Deserialize(br, out key)) {
						return false;
					}
					// A fresh box per entry, so entries never share state.
					player_message_box_info val = new player_message_box_info();
					if (!pb::Internal.Deserialize(br, val)) {
						return false;
					}
					this.SetMsgTable(key, val);
				}
			}
			return true;
		}

		/// <summary>Field msgTable getter</summary>
		public global::System.Collections.Generic.Dictionary<global::System.Int32, player_message_box_info> GetMsgTable() {
			return this.msgTable_;
		}
		/// <summary>Field msgTable getter</summary>
		public bool GetMsgTable(global::System.Int32 key, out player_message_box_info value) {
			return this.msgTable_.TryGetValue(key, out value);
		}

		/// <summary>Field msgTable setter</summary>
		public void SetMsgTable(global::System.Int32 key, player_message_box_info value) {
			// Overwrites any box already stored under the key, keeping the given reference.
			this.msgTable_[key] = (player_message_box_info) value;
		}

	}
} // package end

#endregion


#region "message player_stage_info"

namespace tellalix.protocol {


	/// <summary>
	/// Has the same shape as the summary message: one short-to-int table and no text.
	/// </summary>
	public class player_stage_info : pb::IObjectBase {
		private System.Collections.Generic.Dictionary<global::System.Int16, global::System.Int32> propTable_ = new System.Collections.Generic.Dictionary<global::System.Int16, global::System.Int32>();

		public player_stage_info() {
		}

		public player_stage_info(player_stage_info from) {
			this.MergeFrom(from);
		}

        private static pb::TypeInfo player_stage_infoTypeInfo_ = new pb::TypeInfo(224717551, 1, "tellalix.protocol.player_stage_info");
		public static pb::TypeInfo StaticTypeInfo() {
			return player_stage_infoTypeInfo_;
		}

		public pb::TypeInfo RuntimeTypeInfo() {
			return StaticTypeInfo();
		} 

		public pb::IObjectBase NewInstance() {
			return new player_stage_info();
		}

		public pb::IObjectBase Clone() {
			return new player_stage_info(this);
		}

		public void Clear() {
			this.propTable_.Clear();
		}

		public bool Initialized() {
			return true;
		}

		/// <summary>
		/// With 4 entries this gives 4 + 8 + 16 = 28, and an empty stage gives 4.
		/// </summary>
		public int Size() {
			int size = 0;
			{
				size += 4;
				size += 2 * this.propTable_.Count;
				size += 4 * this.propTable_.Count;
			}
			return size;
		}

		public void CopyFrom(pb::IObjectBase from) {
			this.CopyFrom((player_stage_info) from);
		}

		public void CopyFrom(player_stage_info from) {
			if (object.ReferenceEquals(from, this)) {
				return;
			}
			// Clear runs only after the self-check, so copying a stage onto itself leaves it
			// intact.
			this.Clear();
			this.MergeFrom(from);
		}

		public void MergeFrom(pb::IObjectBase from) {
			this.MergeFrom((player_stage_info) from);
		}

		/// <summary>
		/// A key in both takes from's value, and keys only in this stage stay.
		/// </summary>
		public void MergeFrom(player_stage_info from) {
			if (object.ReferenceEquals(from, this)) {
				return;
			}
			foreach (var kv in from.GetPropTable()) {
				this.SetPropTable(kv.Key, kv.Value);
			}
		}

		/// <summary>
		/// Writes the count and then the pairs, stopping at the first failed write.
		/// </summary>
		public bool Serialize(System.IO.Stream stream) {
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(stream);
			{
				uint len = (uint)this.propTable_.Count;
				if (!pb::Internal.Serialize(bw, len)) {
					return false;
				}
				foreach (var kv in this.propTable_) {
					if (!pb::Internal.Serialize(bw, kv.Key)) {
						return false;
					}
					if (!pb::Internal.Serialize(bw, kv.Value)) {
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Adds the read pairs onto the current table, so call Clear first if the result must match
		/// the stream exactly.
		/// </summary>
		public bool Deserialize(System.IO.Stream stream) {
			System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
			{
				uint length = 0;
				if (!pb::Internal.Deserialize(br, out length)) {
					return false;
				}

				for (uint i = 0; i < length; i++) {
					global::System.Int16 key;
					if (!pb::Internal.Deserialize(br, out key)) {
						return false;
					}
					global::System.Int32 val;
					if (!pb::Internal.Deserialize(br, out val)) {
						return false;
					}
					this.SetPropTable(key, val);
				}
			}
			return true;
		}

		/// <summary>Field propTable getter</summary>
		public global::System.Collections.Generic.Dictionary<global::System.Int16, global::System.Int32> GetPropTable() {
			return this.propTable_;
		}
		/// <summary>Field propTable getter</summary>
		public bool GetPropTable(global::System.Int16 key, out global::System.Int32 value) {
			return this.propTable_.TryGetValue(key, out value);
		}

		/// <summary>Field propTable getter</summary>
		public global::System.Int32 GetPropTable(global::System.Int16 key) {
			// A missing key returns 0.
			global::System.Int32 value = (global::System.Int32)0;
			this.propTable_.TryGetValue(key, out value);
			return value;
		}

		/// <summary>Field propTable setter</summary>
		public void SetPropTable(global::System.Int16 key, global::System.Int32 value) {
			this.propTable_[key] = (global::System.Int32) value;
		}

	}
} // package end

#endregion


#pragma warning restore 1591, 0612, 3021
