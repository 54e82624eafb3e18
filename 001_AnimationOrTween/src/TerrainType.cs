#region using

using UnityEngine;

#endregion

/// <summary>
/// 지형 타입
/// </summary>
public  enum TerrainType
{
    /// <summary>
    /// None is zero, so a default-initialised value means no terrain.
    /// </summary>
    None = 0,	    // 없음
    Asphalt,        // 아스팔트
    Sand,           // 모래
    Dirt,           // 흙
    Snow,           // 눈
    Water,          // 물
    Electronic,     // 전기 
    /// <summary>
    /// Max marks the count of real entries and must stay last.
    /// </summary>
    Max
}
