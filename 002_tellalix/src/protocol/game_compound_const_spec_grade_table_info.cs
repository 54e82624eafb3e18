/*
 * Holds a second-level table that maps an int16 key to a whole
 * game_compound_const_grade_table_info, so a value is found by two lookups: first here, then in
 * the returned grade table. Its stream layout is a uint count followed by pairs of a key and a
 * nested table, and each nested table is handed to Internal.Serialize. Size, Serialize and
 * Deserialize walk the same layout. Copying goes through MergeFrom, which writes each entry via
 * SetCompoundSpecGradeTable.
 */
using System.IO;
using System.Collections.Generic;

using PelteRa.NET.Wave;

namespace tellalix.protocol
{
	public class game_compound_const_spec_grade_table_info : IObjectBase
	{
		private Dictionary<short /*int16*/, game_compound_const_grade_table_info/*custom*/> compoundSpecGradeTable_ = new Dictionary<short /*int16*/, game_compound_const_grade_table_info/*custom*/>();

		public game_compound_const_spec_grade_table_info()
		{
		}

		public game_compound_const_spec_grade_table_info(game_compound_const_spec_grade_table_info from)
		{
			this.MergeFrom(from);
		}

		/// <summary>
		/// One TypeInfo shared by all instances and returned by both StaticTypeInfo and
		/// RuntimeTypeInfo.
		/// </summary>
		private static TypeInfo game_compound_const_spec_grade_table_infoTypeInfo_ = new TypeInfo(180303231, 1, "tellalix.protocol.game_compound_const_spec_grade_table_info");

		public static TypeInfo StaticTypeInfo()
		{
			return game_compound_const_spec_grade_table_infoTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			IObjectBase obj = new game_compound_const_spec_grade_table_info();
			return obj;
		}

		public IObjectBase Clone()
		{
			IObjectBase obj = new game_compound_const_spec_grade_table_info(this);
			return obj;
		}

		public void Clear()
		{
			compoundSpecGradeTable_.Clear();
		}

		public bool Initialized()
		{
			return true;
		}

		/// <summary>
		/// Counts 4 for the entry count and 2 per int16 key, then adds each nested table's size
		/// from Internal.Size; with three entries the keys alone add 6 bytes to the fixed 4 before
		/// any nested size is counted.
		/// </summary>
		public int Size()
		{
			int size = 0;
			size += 4;

			size += 2 * compoundSpecGradeTable_.Count;
			foreach ( KeyValuePair<short /*int16*/, game_compound_const_grade_table_info/*custom*/> item in compoundSpecGradeTable_ )
			{
				size += Internal.Size(item.Value);
			}

			return size;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((game_compound_const_spec_grade_table_info)from);
		}

		public void CopyFrom(game_compound_const_spec_grade_table_info from)
		{
			if ( from == this )
				return;

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((game_compound_const_spec_grade_table_info)from);
		}

		public void MergeFrom(game_compound_const_spec_grade_table_info from)
		{
			if ( from == this )
				return;

			foreach ( KeyValuePair<short /*int16*/, game_compound_const_grade_table_info/*custom*/> item in from.GetCompoundSpecGradeTable() )
			{
				SetCompoundSpecGradeTable(item.Key, item.Value);
			}
		}

		/// <summary>
		/// The writer is not disposed, so the caller's stream stays open; a false from any
		/// Internal.Serialize call stops at once and leaves a partly written stream.
		/// </summary>
		public bool Serialize(Stream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);

			// compoundSpecGradeTable
			uint compoundSpecGradeTableCount = (uint)compoundSpecGradeTable_.Count;
			if ( !Internal.Serialize(writer, compoundSpecGradeTableCount) )
				return false;
			foreach ( KeyValuePair<short /*int16*/, game_compound_const_grade_table_info/*custom*/> item in compoundSpecGradeTable_ )
			{
				if ( !Internal.Serialize(writer, item.Key) )
					return false;
				if ( !Internal.Serialize(writer, item.Value) )
					return false;
			}


			return true;
		}

		public bool Deserialize(Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);

			// compoundSpecGradeTable
			uint compoundSpecGradeTableCount = 0;
			if ( !Internal.Deserialize(reader, out compoundSpecGradeTableCount) )
				return false;
			for ( uint i = 0; i < compoundSpecGradeTableCount; ++i )
			{
				short key; // int16
				if ( !Internal.Deserialize(reader, out key) )
					return false;
				// A fresh grade table is built for every entry so each key ends up with its own
				// nested object, not one reused across the loop.
				game_compound_const_grade_table_info/*custom*/ value = new game_compound_const_grade_table_info/*custom*/();
				if ( !Internal.Deserialize(reader, value) )
					return false;
				SetCompoundSpecGradeTable(key, value); 
			}


			return true;
		}

		public Dictionary<short /*int16*/, game_compound_const_grade_table_info/*custom*/> GetCompoundSpecGradeTable()
		{
			return compoundSpecGradeTable_;
		}

		public bool GetCompoundSpecGradeTable(short key /*int16*/, out game_compound_const_grade_table_info/*custom*/ value)
		{
			return compoundSpecGradeTable_.TryGetValue(key, out value);
		}
		
		public void SetCompoundSpecGradeTable(short key /*int16*/, game_compound_const_grade_table_info/*custom*/ value)
		{
			compoundSpecGradeTable_[key] = value;
		}
	}
} // namespace tellalix.protocol
