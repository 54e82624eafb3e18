/*
 * Keeps an ordered array of game_notice_info and implements IObjectBase for it. Every change swaps
 * in a new array: Array.Resize is used for add, remove, merge and clear, and Deserialize assigns a
 * freshly built array. The stream form is a uint element count followed by each element written
 * through Internal, in order. Merging and cloning share element objects rather than duplicating
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix
{
    namespace protocol
    {
	public class game_notice_info_list: IObjectBase
	{
		private game_notice_info[] infoList_ = new game_notice_info[ 0 ];


		//
		// Constructors
		//
		public game_notice_info_list()
		{
		}

		public game_notice_info_list( game_notice_info_list from )
		{
			MergeFrom( from );
		}

		//
		// Types
		//
		private static TypeInfo game_notice_info_listTypeInfo_ = new TypeInfo( 0xDD5B5A4, 1, "tellalix.protocol.game_notice_info_list" );

		public static TypeInfo StaticTypeInfo()
		{
			return game_notice_info_listTypeInfo_;
		}

		//
		// Methods
		//
		public TypeInfo RuntimeTypeInfo()
		{
			return StaticTypeInfo();
		}

		public IObjectBase NewInstance()
		{
			return new game_notice_info_list();
		}

		public IObjectBase Clone()
		{
			return new game_notice_info_list( this );
		}

		public void Clear()
		{
			// Because a new empty array is assigned, arrays previously returned by GetInfoList are
			// left as they were.
			Array.Resize<game_notice_info>( ref infoList_, 0 );
		}

		public bool Initialized()
		{
			return true;
		}

		public int Size()
		{
			int total_size = 0;

			// Adds 4 bytes for the count and then each element's Internal.Size. An empty list
			// sizes to 4.
			total_size += 4;
			for (uint infoListIndex = 0; infoListIndex != infoList_.Length; ++infoListIndex)
			{
				total_size += Internal.Size( infoList_[ infoListIndex ] );
			}
			return total_size;
		}

		public void CopyFrom( IObjectBase from )
		{
			CopyFrom((game_notice_info_list)from);
		}

		public void CopyFrom( game_notice_info_list from )
		{
			if (from == this)
			{
				return;
			}

			// Clearing first makes this a replacement. The self check above keeps a list from
			// emptying itself.
			Clear();
			MergeFrom( from );
		}

		public void MergeFrom( IObjectBase from )
		{
			MergeFrom((game_notice_info_list)from);
		}

		public void MergeFrom( game_notice_info_list from )
		{
			if (from == this)
			{
				return;
			}
			// Grows the array by the source's length and copies the source's references into the
			// new tail. Existing elements stay in front.
			int addIndex = infoList_.Length;
			Array.Resize<game_notice_info>( ref infoList_, addIndex + from.infoList_.Length );
			Array.Copy( from.infoList_, 0, infoList_, addIndex, from.infoList_.Length );
		}

		public bool Serialize( Stream stream )
		{
			BinaryWriter writer = new BinaryWriter( stream );

			uint infoListCount;
			infoListCount = (uint)infoList_.Length;
			if (!Internal.Serialize( writer, infoListCount ))
				return false;
			for (uint infoListIndex = 0; infoListIndex < infoListCount; ++infoListIndex)
			{
				if (!Internal.Serialize( writer, infoList_[ infoListIndex ] ))
					return false;
			}
			return true;
		}

		public bool Deserialize( Stream stream )
		{
			BinaryReader reader = new BinaryReader( stream );

			uint infoListCount;
			if (!Internal.Deserialize( reader, out infoListCount ))
				return false;
			// Elements are staged here and assigned only once all of them have been read, so a
			// false return leaves the old list intact.
			List<game_notice_info> infoList = new List<game_notice_info>();
			for (uint infoListIndex = 0; infoListIndex < infoListCount; ++infoListIndex)
			{
				game_notice_info obj = new game_notice_info();
				if (!Internal.Deserialize( reader, obj ))
					return false;
				infoList.Add( obj );
			}
			infoList_ = infoList.ToArray();
			return true;
		}

		public game_notice_info[] GetInfoList()
		{
			return infoList_;
		}

		public game_notice_info GetInfoList( int index )
		{
			return infoList_[ index ];
		}

		/// <summary>
		/// This keeps the caller's array rather than a copy, so the caller and this object see the
		/// same contents.
		/// </summary>
		public void SetInfoList( game_notice_info[] infoList )
		{
			infoList_ = infoList;
		}

		public void AddInfoList( game_notice_info infoList )
		{
			// Grows the array by one slot and writes the new element into the last index, so
			// insertion order is preserved.
			Array.Resize<game_notice_info>( ref infoList_, infoList_.Length + 1 );
			infoList_[ infoList_.Length - 1 ] = infoList;
		}

		public void RemoveInfoList( game_notice_info infoList )
		{
			// The first loop finds the first element that is the same reference. If it reaches
			// Length, nothing matched and the method returns.
			int i = 0;
			for (; i < infoList_.Length; ++i)
			{
				if (infoList_[ i ] == infoList)
					break;
			}
			if (i == infoList_.Length)
				return;
			// Shifts every later element down one slot, then drops the now-duplicated last slot.
			// With [a, b, c, d], removing b gives [a, c, d].
			for (; i < infoList_.Length-1; ++i)
			{
				infoList_[ i ] = infoList_[ i+1 ];
			}
			Array.Resize<game_notice_info>( ref infoList_, infoList_.Length-1 );
		}

	}
    }
}
