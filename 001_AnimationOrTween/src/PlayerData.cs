using UnityEngine;

/// <summary>
/// プレイヤーデータクラス
/// ※クリア実績等、各データ格納用
/// </summary>
public class PlayerData 
{
}
