/*
 * Holds a table of game_compound_const_table_info entries keyed by int16 and moves it to and from
 * a binary stream through the IObjectBase contract. Serialize writes a uint entry count followed
 * by each key and value, and Deserialize reads the same layout back, adding entries through
 * SetCompoundGradeTable. Size predicts the encoded length from the same layout. CopyFrom clears
 * before merging. MergeFrom and the copy constructor both feed entries through
 * SetCompoundGradeTable, so a repeated key keeps the last value.
 */
using System.IO;
using System.Collections.Generic;

using PelteRa.NET.Wave;

namespace tellalix.protocol
{
	public class game_compound_const_grade_table_info : IObjectBase
	{
		/// <summary>
		/// Backing map for every accessor; GetCompoundGradeTable hands out this same instance, so
		/// callers that change it change this object.
		/// </summary>
		private Dictionary<short /*int16*/, game_compound_const_table_info/*custom*/> compoundGradeTable_ = new Dictionary<short /*int16*/, game_compound_const_table_info/*custom*/>();

		public game_compound_const_grade_table_info()
		{
		}

		public game_compound_const_grade_table_info(game_compound_const_grade_table_info from)
		{
			this.MergeFrom(from);
		}

		private static TypeInfo game_compound_const_grade_table_infoTypeInfo_ = new TypeInfo(83495023, 1, "tellalix.protocol.game_compound_const_grade_table_info");

		public static TypeInfo StaticTypeInfo()
		{
			return game_compound_const_grade_table_infoTypeInfo_;
		}

		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			IObjectBase obj = new game_compound_const_grade_table_info();
			return obj;
		}

		public IObjectBase Clone()
		{
			IObjectBase obj = new game_compound_const_grade_table_info(this);
			return obj;
		}

		public void Clear()
		{
			compoundGradeTable_.Clear();
		}

		public bool Initialized()
		{
			return true;
		}

		/// <summary>
		/// The fixed 4 covers the uint entry count, and each entry adds 2 bytes for its int16 key
		/// plus its value's Size; two entries whose values size 10 and 12 give 4 + 2 * 2 + 10 + 12
		/// = 30.
		/// </summary>
		public int Size()
		{
			int size = 0;
			size += 4;

			size += 2 * compoundGradeTable_.Count;
			foreach ( KeyValuePair<short /*int16*/, game_compound_const_table_info/*custom*/> item in compoundGradeTable_ )
			{
				size += Internal.Size(item.Value);
			}

			return size;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((game_compound_const_grade_table_info)from);
		}

		/// <summary>
		/// The self check matters because Clear runs first and would empty the source before
		/// MergeFrom reads it.
		/// </summary>
		public void CopyFrom(game_compound_const_grade_table_info from)
		{
			if ( from == this )
				return;

			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			MergeFrom((game_compound_const_grade_table_info)from);
		}

		public void MergeFrom(game_compound_const_grade_table_info from)
		{
			if ( from == this )
				return;

			foreach ( KeyValuePair<short /*int16*/, game_compound_const_table_info/*custom*/> item in from.GetCompoundGradeTable() )
			{
				SetCompoundGradeTable(item.Key, item.Value);
			}
		}

		public bool Serialize(Stream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);

			// compoundGradeTable
			uint compoundGradeTableCount = (uint)compoundGradeTable_.Count;
			if ( !Internal.Serialize(writer, compoundGradeTableCount) )
				return false;
			foreach ( KeyValuePair<short /*int16*/, game_compound_const_table_info/*custom*/> item in compoundGradeTable_ )
			{
				if ( !Internal.Serialize(writer, item.Key) )
					return false;
				if ( !Internal.Serialize(writer, item.Value) )
					return false;
			}


			return true;
		}

		/// <summary>
		/// Entries are added on top of whatever the table already holds, and a repeated key in the
		/// stream overwrites the earlier one. A failed read returns false with the entries read so
		/// far still in place.
		/// </summary>
		public bool Deserialize(Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);

			// compoundGradeTable
			uint compoundGradeTableCount = 0;
			if ( !Internal.Deserialize(reader, out compoundGradeTableCount) )
				return false;
			for ( uint i = 0; i < compoundGradeTableCount; ++i )
			{
				short key; // int16
				if ( !Internal.Deserialize(reader, out key) )
					return false;
				game_compound_const_table_info/*custom*/ value = new game_compound_const_table_info/*custom*/();
				if ( !Internal.Deserialize(reader, value) )
					return false;
				SetCompoundGradeTable(key, value); 
			}


			return true;
		}

		public Dictionary<short /*int16*/, game_compound_const_table_info/*custom*/> GetCompoundGradeTable()
		{
			return compoundGradeTable_;
		}

		public bool GetCompoundGradeTable(short key /*int16*/, out game_compound_const_table_info/*custom*/ value)
		{
			return compoundGradeTable_.TryGetValue(key, out value);
		}
		
		public void SetCompoundGradeTable(short key /*int16*/, game_compound_const_table_info/*custom*/ value)
		{
			compoundGradeTable_[key] = value;
		}
	}
} // namespace tellalix.protocol
