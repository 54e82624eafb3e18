/*
 * Holds a request message with request info, money info and a variable-length list of 16-bit game
 * items, and converts it to and from a binary stream. Both directions use the same order: the two
 * nested objects, then a UInt32 item count, then each item. Size adds up exactly that layout.
 * Merging takes the nested objects by reference but appends the items, so CopyFrom clears before
 * merging to end up with only the source's items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;
namespace tellalix.protocol
{
public class gc_ls_player_clan_match_defence_race_start_req : IObjectBase
{
	private static TypeInfo gc_ls_player_clan_match_defence_race_start_reqTypeInfo_ = new TypeInfo(242204289, 1, "revol.protocol.gc_ls_player_clan_match_defence_race_start_req");
	public static TypeInfo StaticTypeInfo()
	{
		return gc_ls_player_clan_match_defence_race_start_reqTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new gc_ls_player_clan_match_defence_race_start_req();
	}

	public gc_ls_player_clan_match_defence_race_start_req()
	{

	}

	public gc_ls_player_clan_match_defence_race_start_req(gc_ls_player_clan_match_defence_race_start_req from)
	{
		// The new instance starts with an empty item array, so the appending merge leaves it with
		// exactly the source's items, held in an array of its own.
		MergeFrom(from);
	}

	public IObjectBase Clone()
	{
		return new gc_ls_player_clan_match_defence_race_start_req(this);
	}

	public void Clear()
	{
		requestInfo_.Clear();

		moneyInfo_.Clear();

		Array.Resize<Int16>(ref gameItems_, 0);

	}

	public bool Initialized()
	{

		return true;
	}

	public int Size()
	{
		int t = 0;

		t += Internal.Size(requestInfo_);

		t += Internal.Size(moneyInfo_);

		t += sizeof(UInt32);
		// With five items the list adds 4 + 5 * 2 = 14 bytes.
		t += sizeof(Int16) * gameItems_.Length;

		return t;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((gc_ls_player_clan_match_defence_race_start_req)from);
	}

	public void CopyFrom(gc_ls_player_clan_match_defence_race_start_req from)
	{
		if(System.Object.ReferenceEquals(from, this))
		{
			return;
		}

		Clear();

		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((gc_ls_player_clan_match_defence_race_start_req)from);
	}

	public void MergeFrom(gc_ls_player_clan_match_defence_race_start_req from)
	{
		if(System.Object.ReferenceEquals(from, this))
		{
			return;
		}

		SetRequestInfo(from.GetRequestInfo());

		SetMoneyInfo(from.GetMoneyInfo());

		// Appends the source items after the existing ones. Merging a 1-item source into a 4-item
		// message gives 5 items, with the new one at index 4.
		int t = gameItems_.Length;
		Array.Resize<Int16>(ref gameItems_, t + from.gameItems_.Length);
		Array.Copy(from.gameItems_, 0, gameItems_, t, from.gameItems_.Length);
	}

	public bool Serialize(Stream stream)
	{
		BinaryWriter bw = new BinaryWriter(stream);

		if(!Internal.Serialize(bw, requestInfo_))
		{
			return false;
		}

		if(!Internal.Serialize(bw, moneyInfo_))
		{
			return false;
		}

		UInt32 gameItemsSize = (UInt32)gameItems_.Length;
		if(!Internal.Serialize(bw, gameItemsSize))
		{
			return false;
		}

		for(UInt32 i = 0; i < gameItemsSize; ++i)
		{
			if(!Internal.Serialize(bw, gameItems_[i]))
			{
				return false;
			}
		}

		return true;
	}

	public bool Deserialize(Stream stream)
	{
		BinaryReader br = new BinaryReader(stream);

		if(!Internal.Deserialize(br, requestInfo_))
		{
			return false;
		}

		if(!Internal.Deserialize(br, moneyInfo_))
		{
			return false;
		}

		UInt32 gameItemsSize = 0;
		if(!Internal.Deserialize(br, out gameItemsSize))
		{
			return false;
		}
		// A stated count above Int32.MaxValue is refused at once, since no array could hold that
		// many items.
		if(gameItemsSize > (UInt32)Int32.MaxValue)
		{
			return false;
		}
		// gameItems_ is replaced only after every item reads correctly, so a short stream leaves
		// the previous items untouched.
		List<Int16> gameItems = new List<Int16>();
		for(UInt32 i = 0; i < gameItemsSize; ++i)
		{
			Int16 gameItem;
			if(!Internal.Deserialize(br, out gameItem))
			{
				return false;
			}
			gameItems.Add(gameItem);
		}
		gameItems_ = gameItems.ToArray();

		return true;
	}

	private player_request_info requestInfo_ = new player_request_info();
	public player_request_info GetRequestInfo()
	{
		return requestInfo_;
	}

	public void SetRequestInfo(player_request_info value)
	{
		requestInfo_ = value;
	}

	private player_money_info moneyInfo_ = new player_money_info();
	public player_money_info GetMoneyInfo()
	{
		return moneyInfo_;
	}

	public void SetMoneyInfo(player_money_info value)
	{
		moneyInfo_ = value;
	}

	private Int16[] gameItems_ = new Int16[0];
	public Int16[] GetGameItems()
	{
		return gameItems_;
	}

	public Int16 GetGameItems(int index)
	{
		return gameItems_[index];
	}

	public void SetGameItems(int index, Int16 value)
	{
		gameItems_[index] = value;
	}

	public void SetGameItems(Int16[] value)
	{
		gameItems_ = value;
	}

	/// <summary>
	/// Grows the array by one on every call, so adding n items one at a time copies the array n
	/// times.
	/// </summary>
	public void AddGameItems(Int16 value)
	{
		Array.Resize<Int16>(ref gameItems_, gameItems_.Length + 1);
		gameItems_[gameItems_.Length - 1] = value;
	}
}
}
