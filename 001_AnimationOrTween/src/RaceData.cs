using UnityEngine;
using System;

using MTCryptDataType;
using tellalix.protocol;

public class RaceData
{
	// レース基本情報
	/// <summary>
	/// レース番号
	/// </summary>
	public int raceNo;
	/// <summary>
	/// 難易度
	/// </summary>
	public int difficultyNo;
	/// <summary>
	/// 車番
	/// </summary>
	public int carNo;
	/// <summary>
	/// 車レベル
	/// </summary>
	public int carLv;
	
	/// <summary>
	/// 車スロットNO
	/// </summary>
	public int carSlotNo;
	/// <summary>
	/// クラス
	/// 昇降格時等に使う
	/// </summary>
	public int classNo;
	
	/// <summary>
	/// カップNo
	/// </summary>
	public int cupNo;
	/// <summary>
	/// レースモード
	/// </summary>
	public RaceMode raceMode;
	/// <summary>
	/// レースモードNo
	/// </summary>
	public int raceModeNo;
	/// <summary>
	/// プレイヤー数
	/// </summary>
	public int numOfPlayer;
	/// <summary>
	/// トラックNo
	/// </summary>
	public int trackNo;
	/// <summary>
	/// トラックユニークNo
	/// </summary>
	public int trackUniqNo;
	/// <summary>
	/// 逆走フラグ
	/// </summary>
	public int wrongWay;
	/// <summary>
	/// 逆走トラックかどうか
	/// </summary>
	public bool isReverseTrack;
	/// <summary>
	/// 天候フラグ
	/// </summary>
	public int weather;
	/// <summary>
	///  周回数
	/// </summary>
	public int numOfLap;
	
	// レーシング車インスタンス
	/// <summary>
	/// プレイヤー数分の、レース中の車データ
	/// </summary>
	public RaceCarData[] raceCarData;
	/// <summary>
	/// ゴースト車種データ
	/// </summary>
	public GameObject ghostCarGo;
	
	// リザルト情報
	/// <summary>
	/// 開始時の順位
	/// </summary>
	public int[] startPosition;
	/// <summary>
	/// 終わり順位
	/// </summary>
	public int[] finishedPosition;
	/// <summary>
	/// レースタイム
	/// </summary>
	public MTCryptDataType.MTFloat[] raceTime;
	/// <summary>
	/// 1周ベストタイム
	/// </summary>
	public float[] bestLapTime;
	/// <summary>
	/// 拾う確率
	/// </summary>
	public int[] pickupProbability;
	
	/// <summary>
	/// ソルバ最大回数
	/// </summary>
	public int solverIterationCountMax;
	/// <summary>
	/// ソルバ最小回数
	/// </summary>
	public int solverIterationCountMin;
	
	// ミッション情報
	/// <summary>
	/// ミッションパラメータ
	/// </summary>
	public int[] missionParams;
	/// <summary>
	/// ミッションクリアフラグ
	/// </summary>
	public bool missionClear;

	// レース結果情報
	/// <summary>
	/// レースランク
	/// </summary>
	public int raceRank;
	/// <summary>
	/// 走行済み周回数
	/// </summary>
	public int racedLap;
	/// <summary>
	/// レベル値
	/// </summary>
	public int resultLevel;
	/// <summary>
	/// リザルト経験値
	/// </summary>
	public int resultExp;
	/// <summary>
	/// リザルト金額
	/// </summary>
	public int resultMoney;
	/// <summary>
	/// リザルトカード数
	/// </summary>
	public int resultCard;
	/// <summary>
	/// ゴースト順位
	/// </summary>
	public int ghostPosition;
	public int ghostCarNo;

	/// <summary>
	/// 障害物数
	/// </summary>
	public int obstacles;

	// チームスキル情報
	/// <summary>
	/// チームスキルレベル
	/// </summary>
	public int teamSkillLv;
	/// <summary>
	/// チームスキルタイミング
	/// </summary>
	public int teamSkillDur; 
	/// <summary>
	/// チームスキルボリューム
	/// </summary>
	public int teamSkillVol; 
	/// <summary>
	/// ニトロチャージ
	/// </summary>
	public bool nitroCharger;
	/// <summary>
	/// ニトロタンク
	/// </summary>
	public bool nitroTank;
	/// <summary>
	/// 歓声効果
	/// </summary>
	public bool cheer;
	
	/// <summary>
	/// ラップタイム毎のマークの配置位置
	/// </summary>
	public Transform[] lapMarkerTransforms;
	/// <summary>
	/// ゴーストプレイテーブルインフォ
	/// </summary>
	public player_ghost_play_table_info ghostPlayTable;
	/// <summary>
	/// リーグレースランクテーブルインフォ
	/// </summary>
	public player_league_race_rank_table_info leagueRaceRankTable;
	/// <summary>
	/// カップレースランクテーブルインフォ
	/// </summary>
	public player_cup_class_rank_table_info cupRaceRankTable;
	
	/// <summary>
	/// AIニトロ許可
	/// </summary>
	public bool allowAINitro = true;
	
	/// <summary>
	/// RaceData
	/// </summary>
	/// <param name="p_numOfPlayer">Player数</param>
	public RaceData(int p_numOfPlayer){
		// Arrays are sized by the player count, so player indexes must stay below p_numOfPlayer; a
		// count of 0 gives empty arrays, and a negative count throws.
		solverIterationCountMax = 0;
		solverIterationCountMin = 0;
		numOfPlayer = p_numOfPlayer;
		startPosition = new int[numOfPlayer];
		finishedPosition = new int[numOfPlayer];
		raceTime = new MTCryptDataType.MTFloat[numOfPlayer];
		for (int i = 0; i < numOfPlayer; i++)
		{
			// Each race time is an MTFloat with its own random key, so every slot is encrypted
			// independently.
			raceTime[i] = new MTCryptDataType.MTFloat(0f);
			// The handler is set before the key, so a corruption found while keying already quits
			// the game.
			raceTime[i].SetCryptErrorHandler(MemoryCorruptionDetected);
			// Range with int bounds excludes int.MaxValue, and the cast to uint reinterprets
			// negative results as large values.
			raceTime[i].SetCryptKey((uint)UnityEngine.Random.Range(int.MinValue, int.MaxValue));
		}
		
		bestLapTime = new float[numOfPlayer]; 
		
		// The eight pickup slots alternate 0 and 1, starting with 0 at index 0.
		int maxItemNum = 8;
		pickupProbability = new int[maxItemNum];
		for (int i = 0; i < maxItemNum; i++)	{
			pickupProbability[i] = i % 2;	
		}
		
		racedLap = 0;
		
		// Weather starts as sunny until the caller sets it.
		this.weather = (int)game_trial_weather.WEATHER_SUNNY;	// 初期値
	}
	
	/// <summary>
	/// ゲーム異常終了処理
	/// </summary>
	/// <param name="errorMessage"></param>
	/// <returns></returns>
	private bool MemoryCorruptionDetected(string errorMessage)
	{
		// Online resources and the play session are released before quitting, since
		// Application.Quit ends the process on device.
		CalreLorPlugin.GooglePlayOnDestroy();	// オンラインゲームリソース開放
		CalreLorPlugin.CylarixStopSession();	// プレイセッションの終了
		Application.Quit();
		// Always returns true after asking the application to quit; in the editor Quit does
		// nothing, so execution continues.
		return true;
	}
}
