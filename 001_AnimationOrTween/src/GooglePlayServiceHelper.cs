using UnityEngine;

/// <summary>
/// Static wrappers over the Java achievements bridge class; only usable on Android, where
/// AndroidJavaClass can load it.
/// </summary>
public class GooglePlayServiceHelper : MonoBehaviour {

	private static AndroidJavaClass calreLorGoogleBridge = null;

	/// <summary>
	/// 게임 플레이가 시작되서 로그인이 시작하는 시점의 함수
	/// </summary>
	void Awake()
	{
		print ("GooglePlayServiceHelper | Awake() ");
		// 로그인 시작시 한번만 호출되는 함수이므로 로그인이 시작되는 객체는 Destroy되지 않도록
		DontDestroyOnLoad (this);
	}

	/// <summary>
	/// 구글 지오 안드로이드 연동용 Java 클래스 
	/// </summary>
	private static AndroidJavaClass CalreLorGoogleBridge
	{
		// Loads the Java class on first use and reuses it afterwards.
		get{
			if(calreLorGoogleBridge == null)
			{
				calreLorGoogleBridge = new AndroidJavaClass ("com.calrelor.api.CalreLorGoogleBridge");
			}
			return calreLorGoogleBridge;
		}
	}

	/// <summary>
	/// 업적 (증가형) 갱신 함수
	/// </summary>
	/// <param name="id">업적 ID</param>
	/// <param name="numSteps">증가 수치</param>
	public static void AchieveMentsIncrement(string id, int numSteps)
	{
		CalreLorGoogleBridge.CallStatic ("GooglePlayGameAchieveMentsIncrement", new object[]{id, numSteps});
	}

	/// <summary>
	/// 업적 공개로 갱신 함수
	/// </summary>
	/// <param name="id">업적 ID</param>
	public static void AchieveMentsReveal(string id)
	{
		CalreLorGoogleBridge.CallStatic ("GooglePlayGameAchieveMentsReveal", new object[]{id});
	}

	/// <summary>
	/// 업적 Step 갱신 함수
	/// </summary>
	/// <param name="id">업적 ID</param>
	/// <param name="numSteps">증가 수치</param>
	public static void AchieveMentsSetSteps(string id, int numSteps)
	{
		CalreLorGoogleBridge.CallStatic ("GooglePlayGameAchieveMentsSetSteps", new object[]{id, numSteps});
	}
	
	/// <summary>
	/// 업적 해제 함수
	/// </summary>
	/// <param name="id">업적 ID</param>
	public static void AchieveMentsUnlock(string id)
	{
		CalreLorGoogleBridge.CallStatic ("GooglePlayGameAchieveMentsUnlock", new object[]{id});
	}
	
	/// <summary>
	/// 업적 창 보기 함수
	/// </summary>
	public static void ShowAchieveMents()
	{
		// The bridge receives 10000 along with the call, as an int.
		CalreLorGoogleBridge.CallStatic ("ShowGooglePlayGameAchieveMents", new object[]{(int)10000});
	}
}
