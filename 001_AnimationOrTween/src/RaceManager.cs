using UnityEngine;
using System.Collections.Generic;
using tellalix.protocol;

/// <summary>
/// The race being started. The garage hands each mode's race start answer to an Initialize* method,
/// which turns it, with the race tables the mode's manager holds, into the RaceData that the race scene
/// reads (BaseGameLogic, Spawner, GameUIHandler and the result screens), and then moves to the race
/// scene. raceServerKey is the start answer's key (732), sent back in every finish request. Made on
/// first use and kept across scene loads.
///
/// From the tables: a race info gives track 308, weather 182 (2 is rain), direction 191 (2 is
/// reversed), laps 357, hurdles 477 and, for missions, the race mode 211 (the RaceMode number). A
/// position table gives the opponents, keyed by their grid slot (from 1): car 303, level 324 and, for
/// cup and league, the name in text 403; the player takes the first slot left free. A ghost table
/// gives the ghost's car 303, level 324, grid slot 363 (from 1) and name 403. Mission condition n is
/// mission parameter n-1.
/// </summary>
public class RaceManager : MonoBehaviour
{
	public static int raceServerKey;

	private static RaceManager m_instance;

	public RaceData raceData;

	public static RaceManager instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = new GameObject("RaceManager").AddComponent<RaceManager>();
			}
			return m_instance;
		}
	}

	void Awake()
	{
		if (m_instance != null && m_instance != this)
		{
			Destroy(gameObject);
			return;
		}
		m_instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void InitializeMission(short carNo, int raceNo, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		StageManager stage = StageManager.instance;
		InitializeStageRace(carNo, raceNo, stage.raceTable.GetStageRaceTable()[(short)raceNo].GetPropTable(),
		                    stage.racePosTable.GetRacePositionTable()[(short)raceNo], stage.raceConTable.GetRaceConditionTable()[(short)raceNo],
		                    teamSkillLv, teamSkillDur, teamSkillVol, items, levelStatInfo);
	}

	public void InitializeSpecialMission(short carNo, int raceNo, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		StageManager stage = StageManager.instance;
		int difficultyNo = stage.selectedSpecialMissionDifficultyNo;
		InitializeStageRace(carNo, raceNo, stage.selectedSpecialMissionInfo.GetRaceTableInfo().GetMissionRaceTable()[(short)raceNo].GetPropTable(),
		                    stage.specialMissionRacePosTable.GetRacePositionTable()[(short)raceNo], stage.specialMissionRaceConTable.GetRaceConditionTable()[(short)raceNo],
		                    teamSkillLv, teamSkillDur, teamSkillVol, items, levelStatInfo, difficultyNo);
	}

	public void InitializeCup(short carNo, int classNo, Dictionary<short, player_cup_position_car_info> positionTable, player_cup_class_rank_table_info rankTable, player_ghost_play_table_info ghostPlayTable, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		// The class's first cup, as the garage shows it.
		game_cup_class_info classInfo;
		CupManager.instance.CupClassInfo.GetClassTable((short)classNo, out classInfo);
		int cupNo = 0;
		game_cup_info cupInfo = null;
		foreach (KeyValuePair<short, game_cup_info> cup in classInfo.GetCupTable())
		{
			cupNo = cup.Key;
			cupInfo = cup.Value;
			break;
		}

		SortedDictionary<int, RaceCarData> opponents = new SortedDictionary<int, RaceCarData>();
		foreach (KeyValuePair<short, player_cup_position_car_info> position in positionTable)
		{
			opponents[position.Key] = OpponentCar(position.Value.GetPropTable(), position.Value.GetTextTable((short)403));
		}

		raceData = NewRaceData(RaceMode.Cup, 0, cupInfo.GetPropTable(), carNo, levelStatInfo, opponents, ghostPlayTable, teamSkillLv, teamSkillDur, teamSkillVol, items);
		raceData.classNo = classNo;
		raceData.cupNo = cupNo;
		raceData.cupRaceRankTable = rankTable;
		TransitionManager.instance.TransitionMainToRace(LoadingScreenController.LoadingScreenType.StartCup);
	}

	public void InitializeLeague(short carNo, int trackNo, Dictionary<short, player_league_position_car_info> positionTable, player_league_race_rank_table_info rankTable, player_ghost_play_table_info ghostPlayTable, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		SortedDictionary<int, RaceCarData> opponents = new SortedDictionary<int, RaceCarData>();
		foreach (KeyValuePair<short, player_league_position_car_info> position in positionTable)
		{
			opponents[position.Key] = OpponentCar(position.Value.GetPropTable(), position.Value.GetTextTable((short)403));
		}

		raceData = NewRaceData(RaceMode.League, trackNo, LeagueManager.instance.leagueRaceInfo[(short)trackNo].GetTrackInfo().GetPropTable(), carNo, levelStatInfo, opponents, ghostPlayTable, teamSkillLv, teamSkillDur, teamSkillVol, items);
		raceData.trackUniqNo = LeagueManager.instance.selectTrackUniqNo;
		raceData.leagueRaceRankTable = rankTable;
		TransitionManager.instance.TransitionMainToRace(LoadingScreenController.LoadingScreenType.StartLeague);
	}

	public void InitializeClanMission(short carNo, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		ClanMissionManager clanMission = ClanMissionManager.instance;
		raceData = NewRaceData(RaceMode.ClanMission, 0, clanMission.mRaceInfo.GetPropTable(), carNo, levelStatInfo, Opponents(clanMission.mClanMissionPositionTableInfo), null, teamSkillLv, teamSkillDur, teamSkillVol, items);
		// The clock starts at the mission's condition time (361, ms); laps add nothing to it.
		raceData.missionParams[0] = clanMission.mRaceInfo.GetPropTable((short)361);
		TransitionManager.instance.TransitionMainToRace(LoadingScreenController.LoadingScreenType.StartClanMission);
	}

	public void InitializeClanRecord(player_ghost_play_table_info ghostPlayTable, short carNo, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		InitializeClanMatch(RaceMode.ClanRecord, carNo, ghostPlayTable, teamSkillLv, teamSkillDur, teamSkillVol, items, levelStatInfo);
	}

	public void InitializeClanMatchAttack(short carNo, player_ghost_play_table_info ghostPlayTable, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		InitializeClanMatch(RaceMode.ClanAttack, carNo, ghostPlayTable, teamSkillLv, teamSkillDur, teamSkillVol, items, levelStatInfo);
	}

	public void InitializeClanMatchDefence(short carNo, player_ghost_play_table_info ghostPlayTable, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		InitializeClanMatch(RaceMode.ClanDefence, carNo, ghostPlayTable, teamSkillLv, teamSkillDur, teamSkillVol, items, levelStatInfo);
	}

	/// <summary>
	/// A clan match race: the player alone on the chosen race (ClanManager), against the ghost.
	/// </summary>
	private void InitializeClanMatch(RaceMode mode, short carNo, player_ghost_play_table_info ghostPlayTable, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		raceData = NewRaceData(mode, 0, ClanManager.instance.mMatchRaceInfo.GetPropTable(), carNo, levelStatInfo, new SortedDictionary<int, RaceCarData>(), ghostPlayTable, teamSkillLv, teamSkillDur, teamSkillVol, items);
		raceData.trackUniqNo = ClanManager.instance.mSelectTrackUniqueNo;
		TransitionManager.instance.TransitionMainToRace(LoadingScreenController.LoadingScreenType.StartClanBattle);
	}

	/// <summary>
	/// A mission or special mission race: the mode comes from the race info (211), the opponents from
	/// the race's position table and the mission parameters from its condition table.
	/// </summary>
	private void InitializeStageRace(short carNo, int raceNo, Dictionary<short, int> raceInfo, game_race_position_table_info positionTable, game_race_condition_table_info conditionTable, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo, int difficultyNo = 0)
	{
		raceData = NewRaceData((RaceMode)Prop(raceInfo, 211), raceNo, raceInfo, carNo, levelStatInfo, Opponents(positionTable), null, teamSkillLv, teamSkillDur, teamSkillVol, items);
		raceData.difficultyNo = difficultyNo;

		Dictionary<short, int> conditions = conditionTable.GetConditionTable();
		int count = raceData.missionParams.Length;
		foreach (short key in conditions.Keys)
		{
			count = Mathf.Max(count, key);
		}
		raceData.missionParams = new int[count];
		foreach (KeyValuePair<short, int> condition in conditions)
		{
			if (condition.Key >= 1)
			{
				raceData.missionParams[condition.Key - 1] = condition.Value;
			}
		}
		TransitionManager.instance.TransitionMainToRace(LoadingScreenController.LoadingScreenType.StartMission);
	}

	/// <summary>
	/// The race data for the player's car, the opponents by grid slot and the ghost, when the ghost
	/// table has a car. Car 0 is the player, the opponents follow in slot order and the ghost comes last,
	/// as Spawner gives out the car ids. The race items chosen in the race garage work by their type in
	/// its item shop (514): 1 the nitro charger, 2 the nitro tank, 3 the cheer.
	/// </summary>
	private RaceData NewRaceData(RaceMode mode, int raceNo, Dictionary<short, int> trackInfo, short carNo, game_car_level_stat_info levelStatInfo, SortedDictionary<int, RaceCarData> opponents, player_ghost_play_table_info ghostPlayTable, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items)
	{
		int ghostCarNo = (ghostPlayTable == null) ? 0 : ghostPlayTable.GetPropTable((short)303);
		RaceData data = new RaceData(1 + opponents.Count + (ghostCarNo > 0 ? 1 : 0));

		data.raceMode = mode;
		data.raceModeNo = (int)mode;
		data.raceNo = raceNo;
		data.trackNo = Prop(trackInfo, 308);
		data.weather = Prop(trackInfo, 182);
		data.isReverseTrack = Prop(trackInfo, 191) == 2;
		data.numOfLap = Prop(trackInfo, 357);
		data.obstacles = Prop(trackInfo, 477);
		// In a Reverse race the player drives the wrong way round.
		data.wrongWay = (mode == RaceMode.Reverse) ? 1 : 0;
		data.missionParams = new int[data.numOfLap + 1];
		data.teamSkillLv = teamSkillLv;
		data.teamSkillDur = teamSkillDur;
		data.teamSkillVol = teamSkillVol;
		data.ghostPlayTable = ghostPlayTable;
		foreach (short item in items)
		{
			game_shop_item_info itemInfo = ShopDataManager.instance.GetSelectCarShopItemInfo(item);
			int type = (itemInfo == null) ? 0 : itemInfo.GetPropTable((short)514);
			data.nitroCharger |= type == 1;
			data.nitroTank |= type == 2;
			data.cheer |= type == 3;
		}

		data.carNo = carNo;
		player_car_info playerCar;
		data.carLv = DataManager.instance.playerCarDictionary.TryGetValue(carNo, out playerCar) ? playerCar.GetPropTable((short)324) : GarageDataManager.rentCarLevel;

		DataManager dataMan = DataManager.instance;
		data.raceCarData = new RaceCarData[data.numOfPlayer];
		data.raceCarData[0] = new RaceCarData(carNo, GarageDataManager.instance.GetGameCarInfo(carNo), levelStatInfo,
		                                      dataMan.playerCrewSetInfo.GetPropTable((short)688), dataMan.playerCrewSetInfo.GetPropTable((short)689),
		                                      dataMan.playerNickName, data.carLv);

		int slot = 0;
		while (opponents.ContainsKey(slot + 1))
		{
			slot++;
		}
		data.startPosition[0] = slot;

		int car = 1;
		foreach (KeyValuePair<int, RaceCarData> opponent in opponents)
		{
			data.startPosition[car] = opponent.Key - 1;
			data.raceCarData[car] = opponent.Value;
			car++;
		}

		if (ghostCarNo > 0)
		{
			data.ghostCarNo = ghostCarNo;
			data.ghostPosition = ghostPlayTable.GetPropTable((short)363);
			data.startPosition[car] = data.ghostPosition - 1;
			data.raceCarData[car] = OpponentCar(ghostPlayTable.GetPropTable(), ghostPlayTable.GetTextTable((short)403));
		}

		for (int i = 0; i < data.numOfPlayer; i++)
		{
			data.finishedPosition[i] = -1;
		}
		return data;
	}

	/// <summary>
	/// The AI opponents of a position table, named as the race names its cars.
	/// </summary>
	private static SortedDictionary<int, RaceCarData> Opponents(game_race_position_table_info positionTable)
	{
		SortedDictionary<int, RaceCarData> opponents = new SortedDictionary<int, RaceCarData>();
		foreach (KeyValuePair<short, game_race_position_info> position in positionTable.GetPositionTable())
		{
			opponents[position.Key] = OpponentCar(position.Value.GetPropTable(), Localization.Localize("MIG_CAR") + position.Key);
		}
		return opponents;
	}

	/// <summary>
	/// An opponent's car at its level, from the car table.
	/// </summary>
	private static RaceCarData OpponentCar(Dictionary<short, int> carProps, string userName)
	{
		int carNo = Prop(carProps, 303);
		int carLv = Prop(carProps, 324);
		game_car_info carInfo = GarageDataManager.instance.GetGameCarInfo((short)carNo);
		game_car_level_stat_info levelInfo = null;
		if (carInfo != null)
		{
			carInfo.GetLevelStatTableInfo().GetLevelStatTable().TryGetValue((short)carLv, out levelInfo);
		}
		return new RaceCarData(carNo, carInfo, levelInfo, 0, 0, userName, carLv);
	}

	private static int Prop(Dictionary<short, int> table, short key)
	{
		int value;
		table.TryGetValue(key, out value);
		return value;
	}
}
