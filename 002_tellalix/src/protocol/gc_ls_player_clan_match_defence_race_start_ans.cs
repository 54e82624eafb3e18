/*
 * Holds a reply message with a result code, five nested info objects and a variable-length list of
 * 16-bit game items, and moves it to and from a binary stream. The scalar and nested fields are
 * written and read in one fixed order, followed by the list as a UInt32 count and then each item.
 * Size mirrors that layout, so the three methods must be changed together. MergeFrom replaces the
 * nested objects by reference but appends the game items, which is why CopyFrom clears first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PelteRa.NET.Wave;
namespace tellalix.protocol
{
public class gc_ls_player_clan_match_defence_race_start_ans : IObjectBase
{
	private static TypeInfo gc_ls_player_clan_match_defence_race_start_ansTypeInfo_ = new TypeInfo(242188819, 1, "revol.protocol.gc_ls_player_clan_match_defence_race_start_ans");
	public static TypeInfo StaticTypeInfo()
	{
		return gc_ls_player_clan_match_defence_race_start_ansTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new gc_ls_player_clan_match_defence_race_start_ans();
	}

	public gc_ls_player_clan_match_defence_race_start_ans()
	{

	}

	public gc_ls_player_clan_match_defence_race_start_ans(gc_ls_player_clan_match_defence_race_start_ans from)
	{
		MergeFrom(from);
	}

	public IObjectBase Clone()
	{
		return new gc_ls_player_clan_match_defence_race_start_ans(this);
	}

	public void Clear()
	{
		result_ = 0;

		answerInfo_.Clear();

		moneyInfo_.Clear();

		carTableInfo_.Clear();

		ghostTableInfo_.Clear();

		carLevelStatInfo_.Clear();

		// Shrinking to length zero keeps the array non-null, which Size, Serialize and MergeFrom
		// rely on when they read its Length.
		Array.Resize<Int16>(ref gameItems_, 0);

	}

	public bool Initialized()
	{

		return true;
	}

	public int Size()
	{
		int t = 0;

		t += Internal.Size(result_);

		t += Internal.Size(answerInfo_);

		t += Internal.Size(moneyInfo_);

		t += Internal.Size(carTableInfo_);

		t += Internal.Size(ghostTableInfo_);

		t += Internal.Size(carLevelStatInfo_);

		// The list costs a 4-byte count plus 2 bytes per item: for three items that is 4 + 3 * 2 =
		// 10 bytes on top of the other fields.
		t += sizeof(UInt32);
		t += sizeof(Int16) * gameItems_.Length;

		return t;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((gc_ls_player_clan_match_defence_race_start_ans)from);
	}

	public void CopyFrom(gc_ls_player_clan_match_defence_race_start_ans from)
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
		MergeFrom((gc_ls_player_clan_match_defence_race_start_ans)from);
	}

	public void MergeFrom(gc_ls_player_clan_match_defence_race_start_ans from)
	{
		if(System.Object.ReferenceEquals(from, this))
		{
			return;
		}

		SetResult(from.GetResult());

		SetAnswerInfo(from.GetAnswerInfo());

		SetMoneyInfo(from.GetMoneyInfo());

		SetCarTableInfo(from.GetCarTableInfo());

		SetGhostTableInfo(from.GetGhostTableInfo());

		SetCarLevelStatInfo(from.GetCarLevelStatInfo());

		// Items are appended, not replaced. With 2 items here and 3 in the source, the array grows
		// to 5 and the source items land at indices 2 to 4. Array.Resize makes a new array when
		// the length changes, so the items are copied rather than shared.
		int t = gameItems_.Length;
		Array.Resize<Int16>(ref gameItems_, t + from.gameItems_.Length);
		Array.Copy(from.gameItems_, 0, gameItems_, t, from.gameItems_.Length);
	}

	public bool Serialize(Stream stream)
	{
		BinaryWriter bw = new BinaryWriter(stream);

		if(!Internal.Serialize(bw, result_))
		{
			return false;
		}

		if(!Internal.Serialize(bw, answerInfo_))
		{
			return false;
		}

		if(!Internal.Serialize(bw, moneyInfo_))
		{
			return false;
		}

		if(!Internal.Serialize(bw, carTableInfo_))
		{
			return false;
		}

		if(!Internal.Serialize(bw, ghostTableInfo_))
		{
			return false;
		}

		if(!Internal.Serialize(bw, carLevelStatInfo_))
		{
			return false;
		}

		// The count is written before the items so that Deserialize knows how many Int16 values to
		// read back.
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

		if(!Internal.Deserialize(br, out result_))
		{
			return false;
		}

		if(!Internal.Deserialize(br, answerInfo_))
		{
			return false;
		}

		if(!Internal.Deserialize(br, moneyInfo_))
		{
			return false;
		}

		if(!Internal.Deserialize(br, carTableInfo_))
		{
			return false;
		}

		if(!Internal.Deserialize(br, ghostTableInfo_))
		{
			return false;
		}

		if(!Internal.Deserialize(br, carLevelStatInfo_))
		{
			return false;
		}

		UInt32 gameItemsSize = 0;
		if(!Internal.Deserialize(br, out gameItemsSize))
		{
			return false;
		}
		// A count above Int32.MaxValue cannot fit in a .NET array, so the message is rejected
		// before any item is read.
		if(gameItemsSize > (UInt32)Int32.MaxValue)
		{
			return false;
		}
		// Items gather in a temporary list and replace gameItems_ only once all of them have been
		// read. A failure midway leaves the old items in place, though the earlier fields are
		// already overwritten.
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

	private Int16 result_;
	public Int16 GetResult()
	{
		return result_;
	}

	public void SetResult(Int16 value)
	{
		result_ = value;
	}

	private player_answer_info answerInfo_ = new player_answer_info();
	public player_answer_info GetAnswerInfo()
	{
		return answerInfo_;
	}

	public void SetAnswerInfo(player_answer_info value)
	{
		answerInfo_ = value;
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

	private player_car_table_info carTableInfo_ = new player_car_table_info();
	public player_car_table_info GetCarTableInfo()
	{
		return carTableInfo_;
	}

	public void SetCarTableInfo(player_car_table_info value)
	{
		carTableInfo_ = value;
	}

	private player_ghost_play_table_info ghostTableInfo_ = new player_ghost_play_table_info();
	public player_ghost_play_table_info GetGhostTableInfo()
	{
		return ghostTableInfo_;
	}

	public void SetGhostTableInfo(player_ghost_play_table_info value)
	{
		ghostTableInfo_ = value;
	}

	private game_car_level_stat_info carLevelStatInfo_ = new game_car_level_stat_info();
	public game_car_level_stat_info GetCarLevelStatInfo()
	{
		return carLevelStatInfo_;
	}

	public void SetCarLevelStatInfo(game_car_level_stat_info value)
	{
		carLevelStatInfo_ = value;
	}

	private Int16[] gameItems_ = new Int16[0];
	public Int16[] GetGameItems()
	{
		return gameItems_;
	}

	/// <summary>
	/// An index outside the current array throws, since no bounds check is done here.
	/// </summary>
	public Int16 GetGameItems(int index)
	{
		return gameItems_[index];
	}

	public void SetGameItems(int index, Int16 value)
	{
		gameItems_[index] = value;
	}

	/// <summary>
	/// The given array is stored as is, so later changes the caller makes to it show through here.
	/// </summary>
	public void SetGameItems(Int16[] value)
	{
		gameItems_ = value;
	}

	public void AddGameItems(Int16 value)
	{
		// Each call reallocates the array one slot larger and writes the value into the new last
		// slot.
		Array.Resize<Int16>(ref gameItems_, gameItems_.Length + 1);
		gameItems_[gameItems_.Length - 1] = value;
	}
}
}
