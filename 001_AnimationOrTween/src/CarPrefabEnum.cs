using UnityEngine;

/// <summary>
/// 車プレハブデータとして使うenum
/// </summary>
public class CarPrefabEnum
{
	/// <summary>
	/// エンジン音
	/// </summary>
	public enum EngineSound
	{
		/// <summary>
		/// Buggy is pinned to 0 and the rest follow in order, so inserting or reordering changes
		/// the stored values of later entries and the values serialized on prefabs.
		/// </summary>
		Buggy = 0,		//バギー	
		Bus,			//バス
		FourWD,			//4WD
		Muscle,			//マッスル
		Racer,			//レーサー
		Trike,			//トライク
		Van,			//バン
		Foo,			//フー
		sleigh			//そり
	}
	/// <summary>
	/// ブレーキ音
	/// </summary>
	public enum SkidSound
	{
		/// <summary>
		/// Values follow declaration order from 0, so reordering changes what serialized fields
		/// point to.
		/// </summary>
		Bitumen01,		//スキッド音_アスファルト01
		Bitumen02,		//スキッド音_アスファルト02
		Break01,		//スキッド音_ブレーキ01
		Break02,		//スキッド音_ブレーキ02
		Gravel01,		//スキッド音_砂地01
		GravelLoop01,	//スキッド音_砂地ループ01
		GravelLoop02,	//スキッド音_砂地ループ02	
	}
	/// <summary>
	/// 衝突音
	/// </summary>
	public enum CrashSound
	{
		/// <summary>
		/// Values follow declaration order from 0; EnvirBump is 6.
		/// </summary>
		Bump01,			//バンプ_車01
		Bump02,			//バンプ_車02
		Bump03,			//バンプ_車03
		Crash01,		//衝突音_車01
		Crash02,		//衝突音_車02
		Crash03,		//衝突音_車03
		EnvirBump,		//バンプ_環境音		
	}
}
