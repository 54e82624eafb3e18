/*
 * Holds a reply message made of a 16-bit result code and two nested info objects, and moves it to
 * and from a binary stream. Serialize and Deserialize walk the fields in one fixed order (result,
 * then answer info, then money info), and Size sums the same three fields, so all three methods
 * must change together. CopyFrom clears this object and then merges. MergeFrom and the copy
 * constructor assign the nested objects by reference, so a copy shares them with its source.
 */
using System;
using System.IO;
using PelteRa.NET.Wave;
namespace tellalix.protocol
{
public class gc_ls_player_clan_match_defence_race_finish_ans : IObjectBase
{
	/// <summary>
	/// One static TypeInfo is shared by every instance, and RuntimeTypeInfo returns it too, so the
	/// type reports the same identity whether it is asked statically or through an instance.
	/// </summary>
	private static TypeInfo gc_ls_player_clan_match_defence_race_finish_ansTypeInfo_ = new TypeInfo(266622563, 1, "revol.protocol.gc_ls_player_clan_match_defence_race_finish_ans");
	public static TypeInfo StaticTypeInfo()
	{
		return gc_ls_player_clan_match_defence_race_finish_ansTypeInfo_;
	}

	public TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public IObjectBase NewInstance()
	{
		return new gc_ls_player_clan_match_defence_race_finish_ans();
	}

	public gc_ls_player_clan_match_defence_race_finish_ans()
	{

	}

	public gc_ls_player_clan_match_defence_race_finish_ans(gc_ls_player_clan_match_defence_race_finish_ans from)
	{
		MergeFrom(from);
	}

	public IObjectBase Clone()
	{
		return new gc_ls_player_clan_match_defence_race_finish_ans(this);
	}

	public void Clear()
	{
		result_ = 0;

		answerInfo_.Clear();

		moneyInfo_.Clear();

	}

	/// <summary>
	/// There are no required fields to check, so this reports true even right after construction or
	/// Clear.
	/// </summary>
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

		return t;
	}

	public void CopyFrom(IObjectBase from)
	{
		CopyFrom((gc_ls_player_clan_match_defence_race_finish_ans)from);
	}

	public void CopyFrom(gc_ls_player_clan_match_defence_race_finish_ans from)
	{
		// The early return on a self-copy matters: without it, Clear would reset this object to
		// zero and empty state before MergeFrom could read from it.
		if(System.Object.ReferenceEquals(from, this))
		{
			return;
		}

		Clear();

		MergeFrom(from);
	}

	public void MergeFrom(IObjectBase from)
	{
		MergeFrom((gc_ls_player_clan_match_defence_race_finish_ans)from);
	}

	public void MergeFrom(gc_ls_player_clan_match_defence_race_finish_ans from)
	{
		if(System.Object.ReferenceEquals(from, this))
		{
			return;
		}

		SetResult(from.GetResult());

		SetAnswerInfo(from.GetAnswerInfo());

		SetMoneyInfo(from.GetMoneyInfo());

	}

	public bool Serialize(Stream stream)
	{
		// The writer is never disposed, so the caller's stream stays open after writing.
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

		return true;
	}

	public bool Deserialize(Stream stream)
	{
		// On a failed read, any field read before the failure keeps its new value, and the method
		// just returns false.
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
}
}
