using UnityEngine;

/// <summary>
/// Market91用のクラス
/// </summary>
public class Market91 : MonoBehaviour
{

}
