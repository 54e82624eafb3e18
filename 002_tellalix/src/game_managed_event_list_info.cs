/*
 * Keeps an ordered array of game_managed_event_info and implements IObjectBase for it. Add,
 * remove, merge and clear all replace the array through Array.Resize instead of mutating a shared
 * buffer. Serialize writes a uint count and then each element through Internal, in array order.
 * Deserialize builds the new contents in a temporary List and swaps them in only after every
 * element has been read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix
{
    namespace protocol
    {
	public class game_managed_event_list_info: IObjectBase
	{
		/// <summary>
		/// This starts as an empty array, not null, so the Length-based loops work on a new
		/// instance.
		/// </summary>
		private game_managed_event_info[] infoList_ = new game_managed_event_info[ 0 ];


		//
		// Constructors
		//
		public game_managed_event_list_info()
		{
		}

		public game_managed_event_list_info( game_managed_event_list_info from )
		{
			MergeFrom( from );
		}

		//
		// Types
		//
		private static TypeInfo game_managed_event_list_infoTypeInfo_ = new TypeInfo( 0x2EE418F, 1, "tellalix.protocol.game_managed_event_list_info" );

		public static TypeInfo StaticTypeInfo()
		{
			return game_managed_event_list_infoTypeInfo_;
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
			return new game_managed_event_list_info();
		}

		public IObjectBase Clone()
		{
			return new game_managed_event_list_info( this );
		}

		public void Clear()
		{
			// Resizing to 0 assigns a new empty array. Arrays handed out earlier by GetInfoList
			// keep their elements.
			Array.Resize<game_managed_event_info>( ref infoList_, 0 );
		}

		public bool Initialized()
		{
			return true;
		}

		public int Size()
		{
			int total_size = 0;

			// The size is 4 bytes for the count plus the Internal.Size of each element, in order.
			total_size += 4;
			for (uint infoListIndex = 0; infoListIndex != infoList_.Length; ++infoListIndex)
			{
				total_size += Internal.Size( infoList_[ infoListIndex ] );
			}
			return total_size;
		}

		public void CopyFrom( IObjectBase from )
		{
			CopyFrom((game_managed_event_list_info)from);
		}

		public void CopyFrom( game_managed_event_list_info from )
		{
			if (from == this)
			{
				return;
			}

			Clear();
			MergeFrom( from );
		}

		public void MergeFrom( IObjectBase from )
		{
			MergeFrom((game_managed_event_list_info)from);
		}

		public void MergeFrom( game_managed_event_list_info from )
		{
			if (from == this)
			{
				return;
			}
			// The source's elements are appended after the current ones. For example, merging [c]
			// into [a, b] gives [a, b, c], and c is the same object in both lists.
			int addIndex = infoList_.Length;
			Array.Resize<game_managed_event_info>( ref infoList_, addIndex + from.infoList_.Length );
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
			// Collecting into a temporary list means that a failed element read returns false with
			// infoList_ still holding its previous contents.
			List<game_managed_event_info> infoList = new List<game_managed_event_info>();
			for (uint infoListIndex = 0; infoListIndex < infoListCount; ++infoListIndex)
			{
				game_managed_event_info obj = new game_managed_event_info();
				if (!Internal.Deserialize( reader, obj ))
					return false;
				infoList.Add( obj );
			}
			infoList_ = infoList.ToArray();
			return true;
		}

		public game_managed_event_info[] GetInfoList()
		{
			return infoList_;
		}

		public game_managed_event_info GetInfoList( int index )
		{
			// An index outside 0..Length-1 throws IndexOutOfRangeException.
			return infoList_[ index ];
		}

		public void SetInfoList( game_managed_event_info[] infoList )
		{
			// The caller's array becomes the field itself, so later writes to that array change
			// this object's contents.
			infoList_ = infoList;
		}

		public void AddInfoList( game_managed_event_info infoList )
		{
			// Each add allocates an array one slot longer and copies the old elements across, so
			// adding n items one at a time copies O(n²) elements in total.
			Array.Resize<game_managed_event_info>( ref infoList_, infoList_.Length + 1 );
			infoList_[ infoList_.Length - 1 ] = infoList;
		}

		public void RemoveInfoList( game_managed_event_info infoList )
		{
			// Uses reference comparison and removes only the first match. Removing b from [a, b,
			// c] finds i = 1, shifts c left and shrinks the array to [a, c]. If there is no match,
			// the method returns without changing anything.
			int i = 0;
			for (; i < infoList_.Length; ++i)
			{
				if (infoList_[ i ] == infoList)
					break;
			}
			if (i == infoList_.Length)
				return;
			for (; i < infoList_.Length-1; ++i)
			{
				infoList_[ i ] = infoList_[ i+1 ];
			}
			Array.Resize<game_managed_event_info>( ref infoList_, infoList_.Length-1 );
		}
	}
    }
}
