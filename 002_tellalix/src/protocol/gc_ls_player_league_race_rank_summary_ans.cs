/*
 * Holds a large reply message, a short result code followed by twelve nested structures, and
 * converts it to and from binary. Size, Serialize and Deserialize visit the thirteen fields in one
 * fixed order, the same as the schema block above, and that order alone defines the byte layout.
 * Several fields share a type, so a swapped pair would still compile; only position tells them
 * apart on the wire. CopyFrom clears this object and then calls MergeFrom, which replaces each
 * field and shares nested objects with the source by reference.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
	/*
		<gc_ls_player_league_race_rank_summary_ans>
			<tellalix.protocol.gc_ls_player_league_race_rank_summary_ans>
				<short name="result"/>
				<struct name="answerInfo" type="tellalix.protocol.player_answer_info"/>
				<struct name="leagueRankTable" type="tellalix.protocol.player_league_rank_table_info"/>
				<struct name="allRaceRankTableInfo" type="tellalix.protocol.player_league_all_race_rank_table_info"/>
				<struct name="topRankTableInfo" type="tellalix.protocol.player_league_world_rank_table_info"/>
				<struct name="surroundRankTableInfo" type="tellalix.protocol.player_league_world_rank_table_info"/>
				<struct name="finalLeagueRankTable" type="tellalix.protocol.player_league_rank_table_info"/>
				<struct name="moneyInfo" type="tellalix.protocol.player_money_info"/>
				<struct name="cardTableInfo" type="tellalix.protocol.player_card_table_info"/>
				<struct name="leagueFinalRewardTable" type="tellalix.protocol.game_league_reward_table_info"/>
				<struct name="leagueDailyRewardTable" type="tellalix.protocol.game_league_reward_table_info"/>
				<struct name="leagueInfo" type="tellalix.protocol.game_league_info"/>
				<struct name="amateurLeagueInfo" type="tellalix.protocol.game_amateur_league_info"/>
			</tellalix.protocol.gc_ls_player_league_race_rank_summary_ans>
		</gc_ls_player_league_race_rank_summary_ans>
	*/
	public class gc_ls_player_league_race_rank_summary_ans : IObjectBase
	{
		private short result_;
		private player_answer_info answerInfo_ = new player_answer_info();
		/// <summary>
		/// Same type as finalLeagueRankTable_; the two are told apart only by their position in
		/// Serialize and Deserialize.
		/// </summary>
		private player_league_rank_table_info leagueRankTable_ = new player_league_rank_table_info();
		private player_league_all_race_rank_table_info allRaceRankTableInfo_ = new player_league_all_race_rank_table_info();
		/// <summary>
		/// topRankTableInfo_ and surroundRankTableInfo_ share a type, so swapping their order in
		/// Serialize or Deserialize would compile and silently exchange their contents on the wire.
		/// </summary>
		private player_league_world_rank_table_info topRankTableInfo_ = new player_league_world_rank_table_info();
		private player_league_world_rank_table_info surroundRankTableInfo_ = new player_league_world_rank_table_info();
		private player_league_rank_table_info finalLeagueRankTable_ = new player_league_rank_table_info();
		private player_money_info moneyInfo_ = new player_money_info();
		private player_card_table_info cardTableInfo_ = new player_card_table_info();
		/// <summary>
		/// Same type as leagueDailyRewardTable_ on the next line; keep both in this order in every
		/// serialization method.
		/// </summary>
		private game_league_reward_table_info leagueFinalRewardTable_ = new game_league_reward_table_info();
		private game_league_reward_table_info leagueDailyRewardTable_ = new game_league_reward_table_info();
		private game_league_info leagueInfo_ = new game_league_info();
		/// <summary>
		/// Last field on the wire; Deserialize reaches it only after the result and all eleven
		/// structures before it were read.
		/// </summary>
		private game_amateur_league_info amateurLeagueInfo_ = new game_amateur_league_info();

		public gc_ls_player_league_race_rank_summary_ans()
		{
		}

		public gc_ls_player_league_race_rank_summary_ans(gc_ls_player_league_race_rank_summary_ans from)
		{
			// The new instance already holds fresh nested objects from the field initializers;
			// MergeFrom then replaces each with the source's own instance.
			MergeFrom(from);
		}

		/// <summary>
		/// The type identity returned by StaticTypeInfo and RuntimeTypeInfo; every instance reports
		/// this one object.
		/// </summary>
		private static TypeInfo gc_ls_player_league_race_rank_summary_ansTypeInfo_ = new TypeInfo((uint)120857427, 1, "tellalix.protocol.gc_ls_player_league_race_rank_summary_ans");
		public static TypeInfo StaticTypeInfo() { return gc_ls_player_league_race_rank_summary_ansTypeInfo_; }
		public TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }

		public IObjectBase NewInstance() { return new gc_ls_player_league_race_rank_summary_ans(); }
		/// <summary>
		/// Goes through the copy constructor, whose MergeFrom stores the source's nested objects
		/// rather than copies, so the clone and this message share all twelve of them.
		/// </summary>
		public IObjectBase Clone() { return new gc_ls_player_league_race_rank_summary_ans(this); }

		public void Clear()
		{
			// Resets the code to zero and empties each nested object in place instead of replacing
			// it, so the field references stay the same.
			result_ = 0;
			answerInfo_.Clear();
			leagueRankTable_.Clear();
			allRaceRankTableInfo_.Clear();
			topRankTableInfo_.Clear();
			surroundRankTableInfo_.Clear();
			finalLeagueRankTable_.Clear();
			moneyInfo_.Clear();
			cardTableInfo_.Clear();
			leagueFinalRewardTable_.Clear();
			leagueDailyRewardTable_.Clear();
			leagueInfo_.Clear();
			amateurLeagueInfo_.Clear();
		}

		public bool Initialized()
		{
			// Reports ready unconditionally; no field is checked.
			return true;
		}

		public int Size()
		{
			// The total is the sum of each field's encoded size in the order Serialize writes
			// them, so adding a field means adding it here, in Serialize and in Deserialize.
			int size = 0;
			size += Internal.Size(result_);
			size += Internal.Size(answerInfo_);
			size += Internal.Size(leagueRankTable_);
			size += Internal.Size(allRaceRankTableInfo_);
			size += Internal.Size(topRankTableInfo_);
			size += Internal.Size(surroundRankTableInfo_);
			size += Internal.Size(finalLeagueRankTable_);
			size += Internal.Size(moneyInfo_);
			size += Internal.Size(cardTableInfo_);
			size += Internal.Size(leagueFinalRewardTable_);
			size += Internal.Size(leagueDailyRewardTable_);
			size += Internal.Size(leagueInfo_);
			size += Internal.Size(amateurLeagueInfo_);
			return size;
		}

		public void CopyFrom(IObjectBase from)
		{
			CopyFrom((gc_ls_player_league_race_rank_summary_ans)from);
		}

		public void CopyFrom(gc_ls_player_league_race_rank_summary_ans from)
		{
			// With from equal to this, Clear would wipe the very values MergeFrom was about to
			// read.
			if(from == this)
			{
				return;
			}
			Clear();
			MergeFrom(from);
		}

		public void MergeFrom(IObjectBase from)
		{
			// Throws InvalidCastException when given a message of another type.
			MergeFrom((gc_ls_player_league_race_rank_summary_ans)from);
		}

		public void MergeFrom(gc_ls_player_league_race_rank_summary_ans from)
		{
			if(from == this)
			{
				return;
			}
			// Every field is overwritten and none is combined; a null from throws
			// NullReferenceException at this first read.
			SetResult(from.GetResult());
			SetAnswerInfo(from.GetAnswerInfo());
			SetLeagueRankTable(from.GetLeagueRankTable());
			SetAllRaceRankTableInfo(from.GetAllRaceRankTableInfo());
			SetTopRankTableInfo(from.GetTopRankTableInfo());
			SetSurroundRankTableInfo(from.GetSurroundRankTableInfo());
			SetFinalLeagueRankTable(from.GetFinalLeagueRankTable());
			SetMoneyInfo(from.GetMoneyInfo());
			SetCardTableInfo(from.GetCardTableInfo());
			SetLeagueFinalRewardTable(from.GetLeagueFinalRewardTable());
			SetLeagueDailyRewardTable(from.GetLeagueDailyRewardTable());
			SetLeagueInfo(from.GetLeagueInfo());
			SetAmateurLeagueInfo(from.GetAmateurLeagueInfo());
		}

		public bool Serialize(System.IO.Stream stream)
		{
			// Writes field by field and returns false at the first failure, leaving the earlier
			// fields already in the stream.
			BinaryWriter bw = new BinaryWriter(stream);
			{
				if(!Internal.Serialize(bw, result_)) { return false;}
			}
			{
				if(!Internal.Serialize(bw, answerInfo_)) { return false;}
			}
			{
				if(!Internal.Serialize(bw, leagueRankTable_)) { return false;}
			}
			{
				if(!Internal.Serialize(bw, allRaceRankTableInfo_)) { return false;}
			}
			{
				if(!Internal.Serialize(bw, topRankTableInfo_)) { return false;}
			}
			{
				if(!Internal.Serialize(bw, surroundRankTableInfo_)) { return false;}
			}
			{
				if(!Internal.Serialize(bw, finalLeagueRankTable_)) { return false;}
			}
			{
				if(!Internal.Serialize(bw, moneyInfo_)) { return false;}
			}
			{
				if(!Internal.Serialize(bw, cardTableInfo_)) { return false;}
			}
			{
				if(!Internal.Serialize(bw, leagueFinalRewardTable_)) { return false;}
			}
			{
				if(!Internal.Serialize(bw, leagueDailyRewardTable_)) { return false;}
			}
			{
				if(!Internal.Serialize(bw, leagueInfo_)) { return false;}
			}
			{
				// The final write; reaching the true below means all thirteen fields went out in
				// schema order.
				if(!Internal.Serialize(bw, amateurLeagueInfo_)) { return false;}
			}
			return true;
		}

		public bool Deserialize(System.IO.Stream stream)
		{
			BinaryReader br = new BinaryReader(stream);
			{
				// result_ is read through an out argument, while each nested field below is filled
				// in its existing instance.
				if(!Internal.Deserialize(br, out result_)) { return false;}
			}
			{
				// A false return from any step leaves the fields before it replaced and the fields
				// after it untouched.
				if(!Internal.Deserialize(br, answerInfo_)) { return false;}
			}
			{
				if(!Internal.Deserialize(br, leagueRankTable_)) { return false;}
			}
			{
				if(!Internal.Deserialize(br, allRaceRankTableInfo_)) { return false;}
			}
			{
				if(!Internal.Deserialize(br, topRankTableInfo_)) { return false;}
			}
			{
				if(!Internal.Deserialize(br, surroundRankTableInfo_)) { return false;}
			}
			{
				if(!Internal.Deserialize(br, finalLeagueRankTable_)) { return false;}
			}
			{
				if(!Internal.Deserialize(br, moneyInfo_)) { return false;}
			}
			{
				if(!Internal.Deserialize(br, cardTableInfo_)) { return false;}
			}
			{
				if(!Internal.Deserialize(br, leagueFinalRewardTable_)) { return false;}
			}
			{
				if(!Internal.Deserialize(br, leagueDailyRewardTable_)) { return false;}
			}
			{
				if(!Internal.Deserialize(br, leagueInfo_)) { return false;}
			}
			{
				if(!Internal.Deserialize(br, amateurLeagueInfo_)) { return false;}
			}
			// True only after every one of the thirteen fields was read.
			return true;
		}

		public short GetResult()
		{
			return result_;
		}

		public void SetResult(short value)
		{
			result_ = value;
		}

		public player_answer_info GetAnswerInfo()
		{
			return answerInfo_;
		}

		public void SetAnswerInfo(player_answer_info value)
		{
			answerInfo_ = value;
		}

		public player_league_rank_table_info GetLeagueRankTable()
		{
			return leagueRankTable_;
		}

		public void SetLeagueRankTable(player_league_rank_table_info value)
		{
			leagueRankTable_ = value;
		}

		public player_league_all_race_rank_table_info GetAllRaceRankTableInfo()
		{
			return allRaceRankTableInfo_;
		}

		public void SetAllRaceRankTableInfo(player_league_all_race_rank_table_info value)
		{
			allRaceRankTableInfo_ = value;
		}

		public player_league_world_rank_table_info GetTopRankTableInfo()
		{
			return topRankTableInfo_;
		}

		public void SetTopRankTableInfo(player_league_world_rank_table_info value)
		{
			topRankTableInfo_ = value;
		}

		public player_league_world_rank_table_info GetSurroundRankTableInfo()
		{
			return surroundRankTableInfo_;
		}

		public void SetSurroundRankTableInfo(player_league_world_rank_table_info value)
		{
			surroundRankTableInfo_ = value;
		}

		public player_league_rank_table_info GetFinalLeagueRankTable()
		{
			return finalLeagueRankTable_;
		}

		public void SetFinalLeagueRankTable(player_league_rank_table_info value)
		{
			finalLeagueRankTable_ = value;
		}

		public player_money_info GetMoneyInfo()
		{
			return moneyInfo_;
		}

		public void SetMoneyInfo(player_money_info value)
		{
			moneyInfo_ = value;
		}

		public player_card_table_info GetCardTableInfo()
		{
			return cardTableInfo_;
		}

		/// <summary>
		/// Stores the caller's object itself, so later changes made through that reference appear
		/// in this message.
		/// </summary>
		public void SetCardTableInfo(player_card_table_info value)
		{
			cardTableInfo_ = value;
		}

		public game_league_reward_table_info GetLeagueFinalRewardTable()
		{
			return leagueFinalRewardTable_;
		}

		public void SetLeagueFinalRewardTable(game_league_reward_table_info value)
		{
			leagueFinalRewardTable_ = value;
		}

		public game_league_reward_table_info GetLeagueDailyRewardTable()
		{
			return leagueDailyRewardTable_;
		}

		public void SetLeagueDailyRewardTable(game_league_reward_table_info value)
		{
			leagueDailyRewardTable_ = value;
		}

		public game_league_info GetLeagueInfo()
		{
			return leagueInfo_;
		}

		public void SetLeagueInfo(game_league_info value)
		{
			leagueInfo_ = value;
		}

		public game_amateur_league_info GetAmateurLeagueInfo()
		{
			// Returns the live nested object, so edits through it change this message without a
			// setter call.
			return amateurLeagueInfo_;
		}

		public void SetAmateurLeagueInfo(game_amateur_league_info value)
		{
			amateurLeagueInfo_ = value;
		}
	}
}
