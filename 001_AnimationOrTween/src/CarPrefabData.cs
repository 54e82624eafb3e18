using UnityEngine;

/// <summary>
/// 車プレハブにアタッチして使うスクリプトクラス
/// プレハブ毎の設定ができる
/// </summary>
public class CarPrefabData : MonoBehaviour
{
	/// <summary>
	/// 車名
	/// </summary>
	public string		carName;
	/// <summary>
	/// エンジン音種類
	/// </summary>
	public CarPrefabEnum.EngineSound engineSound;
	
	/// <summary>
	/// 左リアビーム位置
	/// </summary>
	public Vector3		beamLeft;
	/// <summary>
	/// 右リアビーム位置
	/// </summary>
	public Vector3		beamRight;
	
	/// <summary>
	/// 左ステアリングピボット位置
	/// </summary>
	public Vector3		steerPivotLeft;
	/// <summary>
	/// 右ステアリングピボット位置
	/// </summary>
	public Vector3		steerPivotRight;
	
	/// <summary>
	/// 左リアタイヤ位置
	/// </summary>
	public Vector3		wheelReerLeft;
	/// <summary>
	/// 右リアタイヤ位置
	/// </summary>
	public Vector3		wheelReerRight;
	
}
