/*
 * Holds a request message with two nested info objects and writes or reads them in binary form.
 * Serialize, Deserialize and Size all cover request info and then money info in that order, so a
 * field added to one must be added to all three at the same position. CopyFrom clears this object
 * and then merges, and merging takes the source's nested objects by reference rather than copying
 * them.
 */
using System;
using System.IO;
using PelteRa.NET.Wave;
namespace tellalix.protocol
{
public class gc_ls_player_clan_match_defence_race_finish_req : IObjectBase
{
	private static TypeInfo gc_ls_player_clan_match_defence_race_finish_reqTypeInfo_ = new TypeInfo(266627825, 1, "revol.protocol.gc_ls_player_clan_match_defence_race_finish_req");
	public static TypeInfo StaticTypeInfo()
	{
		return gc_ls_player_clan_match_defence_race_finish_reqTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new gc_ls_player_clan_match_defence_race_finish_req();
	}

	public gc_ls_player_clan_match_defence_race_finish_req()
	{

	}

	public gc_ls_player_clan_match_defence_race_finish_req(gc_ls_player_clan_match_defence_race_finish_req from)
	{
		// The new instance starts with fresh nested objects of its own. MergeFrom then replaces
		// them with the source's references, so a clone shares them with the original.
		MergeFrom(from);
	}

	public IObjectBase Clone()
	{
		return new gc_ls_player_clan_match_defence_race_finish_req(this);
	}

	public void Clear()
	{
		requestInfo_.Clear();

		moneyInfo_.Clear();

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

		return t;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((gc_ls_player_clan_match_defence_race_finish_req)from);
	}

	public void CopyFrom(gc_ls_player_clan_match_defence_race_finish_req from)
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
		MergeFrom((gc_ls_player_clan_match_defence_race_finish_req)from);
	}

	public void MergeFrom(gc_ls_player_clan_match_defence_race_finish_req from)
	{
		if(System.Object.ReferenceEquals(from, this))
		{
			return;
		}

		SetRequestInfo(from.GetRequestInfo());

		SetMoneyInfo(from.GetMoneyInfo());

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

		return true;
	}

	public bool Deserialize(Stream stream)
	{
		BinaryReader br = new BinaryReader(stream);

		// The nested fields are passed without out, so they keep pointing at the same instances
		// they held before the read. A false result can leave request info updated but money info
		// not.
		if(!Internal.Deserialize(br, requestInfo_))
		{
			return false;
		}

		if(!Internal.Deserialize(br, moneyInfo_))
		{
			return false;
		}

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
}
}
