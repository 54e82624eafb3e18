/*
 * Holds one race car's loading flags and its physics and nitro parameters. The full constructor
 * turns the server's integer stats into floats by scaling. Most values are multiplied by 0.01, so
 * 150 becomes 1.5, nitro charge is multiplied by 0.0001, and nitro volume is also scaled by
 * aiNitroPercent. Values come from three sources: the per-level stats, the per-car stats and the
 * shared common info in DataManager. If a source is null, the fields it would fill stay at zero.
 * The other fields, such as carGO, id, dirctionFriction and the combine modes, are not set by
 * either constructor and keep their defaults here.
 */
using UnityEngine;

using tellalix.protocol;

/// <summary>
/// レース中の車データ
/// レースインスタンスの各車の各種パラメータの格納用
/// </summary>
public class RaceCarData
{
	/// <summary>
	/// この車モデルがロード中か？
	/// </summary>
	public bool isLoaded; 
	/// <summary>
	/// レース開始可能な状態か？
	/// レース開始前にレーススタートページで使われる
	/// </summary>
	public bool isReadyToStart;
	
	/// <summary>
	/// 車ゲームオブジェクト
	/// プレハブからinstantiateされたもの
	/// </summary>
	public GameObject	carGO;
	
	/// <summary>
	/// 車No
	/// </summary>
	public int	carNo;		// 車No
	/// <summary>
	/// 車レベル
	/// </summary>
	public int	carLv;		// 車レベル
	/// <summary>
	/// ID
	/// </summary>
	public int	id;
	/// <summary>
	/// ユーザー名
	/// </summary>
	public string userName;
	
	/// <summary>
	/// ドライバーNo
	/// </summary>
	public int	driverNo;
	/// <summary>
	/// メカニックNo
	/// </summary>
	public int	mechanicNo;
	/// <summary>
	/// The P1 to P3 values for grip, accel and speed are filled only from the level stats, each
	/// scaled by 0.01.
	/// </summary>
	public float gripP1;
	public float gripP2;
	public float gripP3;
	public float accelP1;
	public float accelP2;
	public float accelP3;
	public float speedP1;
	public float speedP2;
	public float speedP3;	
	public float nitroCharge;	// ニトロ出現確率
	public float nitroPower;	// ニトロ使用時の加速力
	public float nitroVol;		// ニトロ継続時間
	public float nitroSpeed;	// ニトロ使用時の最高速
	public float balance;		// ニトロ使用時の車の姿勢安定力
	/// <summary>
	/// Steer, mass, nitroPower, staticFriction, the penalty values and brakePower come from the
	/// per-car info.
	/// </summary>
	public float steer;
	/// <summary>
	/// Drag, angularDrag, nitroSpeed, balance, bounciness and the *2 and edgeRoad friction values
	/// come from the common info.
	/// </summary>
	public float drag;
	public float angularDrag;
	public float mass;
	/// <summary>
	/// Y is always 0; X comes from the common info and Z from the car info.
	/// </summary>
	public Vector3 centerOfMass;
	public float penaltyGrip;
	public float penaltyDynamicFriction;
	public float penaltyRainOffGrip;
	public float penaltyRainOffDynamicFriction;
	public float penaltyRainOnGrip;
	public float brakePower;
	public float bounciness;
	public float staticFriction;
	public float staticFriction2;
	public float dynamicFriction2;
	public float edgeRoadGrip;
	public float edgeRoadDynamicFriction2;
	public Vector3 dirctionFriction;
	/// <summary>
	/// Starts as Maximum, while bounceCombine starts at the enum's zero value, Average.
	/// </summary>
	public PhysicMaterialCombine frictionCombine = PhysicMaterialCombine.Maximum;
	public PhysicMaterialCombine bounceCombine;
	
	public int startNitroRate = 1;	// スタート時のニトロゲージ初期値
	/// <summary>
	/// A percentage applied to nitroVol: 100 leaves it unchanged and 50 halves it.
	/// </summary>
	public int aiNitroPercent = 100;
	
	
	/// <summary>
	/// Sets only the car number and the two flags; every stat stays at zero.
	/// </summary>
	public RaceCarData(int carTypeNo){
		this.carNo = carTypeNo;
		isLoaded = false;
		isReadyToStart = false;
	}
	/// <summary>
	/// All arguments after carTypeNo are optional; a null carInfo or levelInfo skips its block, and
	/// the common block runs whenever DataManager has common info.
	/// </summary>
	public RaceCarData(int carTypeNo
	                 , game_car_info carInfo = null
	                 , game_car_level_stat_info levelInfo = null
	                 , int driverNo = 0
	                 ,int mechanicNo = 0
	                 ,string username = ""
	                 ,int carLv = 1
	                 ,int startNitroRate = 1
	                 ,int aiNitroPercent = 100
	                 )
	{
		this.userName = username;
		isLoaded = false;
		isReadyToStart = false;
		this.carNo = carTypeNo;
		this.carLv = carLv;
		this.driverNo = driverNo;
		this.mechanicNo = mechanicNo;
		this.startNitroRate = startNitroRate;
		this.aiNitroPercent = aiNitroPercent;
		// levelパラメータ
		if(levelInfo!=null){
			// For example, a level stat of 120 gives 1.2.
			this.speedP1 = levelInfo.GetPropTable((short)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_SPPED_UP_15 )*0.01f;
			this.speedP2 = levelInfo.GetPropTable((short)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_SPPED_UP_30)*0.01f;
			this.speedP3 = levelInfo.GetPropTable((short)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_SPPED_UP_60)*0.01f;
			this.accelP1 = levelInfo.GetPropTable((short)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_ACCEL_UP_15 )*0.01f;
			this.accelP2 = levelInfo.GetPropTable((short)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_ACCEL_UP_30)*0.01f;
			this.accelP3 = levelInfo.GetPropTable((short)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_ACCEL_UP_60)*0.01f;
			this.gripP1 = levelInfo.GetPropTable((short)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_GRIP_UP_15 )*0.01f;
			this.gripP2 = levelInfo.GetPropTable((short)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_GRIP_UP_30)*0.01f;
			this.gripP3 = levelInfo.GetPropTable((short)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_GRIP_UP_60)*0.01f;
			// For example, a stat of 300 with aiNitroPercent 50 gives 300 × 0.01 × 50 × 0.01 =
			// 1.5.
			this.nitroVol = levelInfo.GetPropTable((short)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_NITRO_VOLUME)*0.01f * aiNitroPercent*0.01f;
		}
		// 車パラメータ
		if(carInfo!=null){
			this.steer = carInfo.GetPropTable((short)game_car_prop_info_key.PLAYER_GAME_CAR_STEER)*0.01f;
			this.mass = carInfo.GetPropTable((short)game_car_prop_info_key.PLAYER_GAME_CAR_MASS)*0.01f;
			this.nitroPower = carInfo.GetPropTable((short)game_car_prop_info_key.PLAYER_GAME_CAR_NITRO_POWER)*0.01f;
			this.staticFriction = carInfo.GetPropTable((short)game_car_prop_info_key.PLAYER_GAME_CAR_STATIC_FRICTION)*0.01f;
			this.penaltyGrip = carInfo.GetPropTable((short)game_car_prop_info_key.PLAYER_GAME_CAR_PENALTY_GRIP)*0.01f;
			this.penaltyDynamicFriction = carInfo.GetPropTable((short)game_car_prop_info_key.PLAYER_GAME_CAR_PENALTY_DYNAMIC_FRICTION)*0.01f;
			this.penaltyRainOffGrip = carInfo.GetPropTable((short)game_car_prop_info_key.PLAYER_GAME_CAR_PENALTY_RAIN_OFF_GRIP)*0.01f;
			this.penaltyRainOffDynamicFriction = carInfo.GetPropTable((short)game_car_prop_info_key.PLAYER_GAME_CAR_PENALTY_RAIN_OFF_DYNAMIC_FRICTION)*0.01f;
			this.penaltyRainOnGrip = carInfo.GetPropTable((short)game_car_prop_info_key.PLAYER_GAME_CAR_PENALTY_RAIN_ON_GRIP)*0.01f;
			// This uses a finer scale than the other values: 2500 gives 0.25.
			this.nitroCharge = (float)carInfo.GetPropTable((short)game_car_prop_info_key.PLAYER_GAME_CAR_NITRO_CHARGE)*0.0001f;
			this.brakePower = carInfo.GetPropTable((short)game_car_prop_info_key.PLAYER_GAME_CAR_BRAKE_PAWER)*0.01f;
		}
		// 車共通パラメータ
		game_car_common_info commonInfo = DataManager.instance.carCommonInfo;
		// When DataManager has no common info, all of the common fields and centerOfMass stay at
		// zero.
		if(commonInfo!=null){
			this.drag = commonInfo.GetPropTable((short)game_car_common_prop_info_key.PLAYER_GAME_CAR_DRAG)*0.01f;
			this.angularDrag = commonInfo.GetPropTable((short)game_car_common_prop_info_key.PLAYER_GAME_CAR_ANGREL_DRAG)*0.01f;
			// Center of mass mixes the common X with the car's own Z, so it is set only when both
			// sources are present.
			if(carInfo!=null){
				this.centerOfMass = new Vector3(commonInfo.GetPropTable((short)game_car_common_prop_info_key.PLAYER_GAME_CAR_CENTER_OF_MASS_X)*0.01f
				                              , 0
									          , carInfo.GetPropTable((short)game_car_prop_info_key.PLAYER_GAME_CAR_CENTER_OF_MASS_Z)*0.01f);
			}
			this.nitroSpeed = commonInfo.GetPropTable((short)game_car_common_prop_info_key.PLAYER_GAME_CAR_NITRO_SPEED)*0.01f;
			this.balance = commonInfo.GetPropTable((short)game_car_common_prop_info_key.PLAYER_GAME_CAR_STABILITY)*0.01f;
			this.bounciness = commonInfo.GetPropTable((short)game_car_common_prop_info_key.PLAYER_GAME_CAR_BOUNCINESS)*0.01f;
			this.staticFriction2 = commonInfo.GetPropTable((short)game_car_common_prop_info_key.PLAYER_GAME_CAR_STATIC_FRICTION2)*0.01f;
			this.dynamicFriction2 =	commonInfo.GetPropTable((short)game_car_common_prop_info_key.PLAYER_GAME_CAR_DYNAMIC_FRICTION2)*0.01f;
			this.edgeRoadGrip =	commonInfo.GetPropTable((short)game_car_common_prop_info_key.PLAYER_GAME_CAR_EDGE_ROAD_GRIP)*0.01f;
			this.edgeRoadDynamicFriction2 = commonInfo.GetPropTable((short)game_car_common_prop_info_key.PLAYER_GAME_CAR_EDGE_ROAD_DYNAMIC_FRICTION2)*0.01f;
		}
	}
}
