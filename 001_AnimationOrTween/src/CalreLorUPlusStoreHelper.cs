/*
 * Bridges a Unity game to an Android in-app purchase plugin. Awake fetches the current Android
 * activity. The request and getter methods forward calls to that activity through
 * AndroidJavaObject.Call. The plugin's replies reach the public one-string callback methods, which
 * log each message and raise the matching C# event with the raw string. Init passes a callback
 * target name equal to the GameObject name that Instance creates. Every forwarding method first
 * checks that an activity was obtained; without one it logs and returns.
 */
using UnityEngine;
using System;

public class CalreLorUPlusStoreHelper : MonoBehaviour
{
	private AndroidJavaObject activity;
	
	public string UPlUSE_STORE_IAP_VERSOIN = "1.2.8";	
	
	/// <summary>
	/// This matches the GameObject name created in Instance. If the helper sits on an object with
	/// another name, a callback addressed by this string will not find it.
	/// </summary>
	private string uPluseStoreCallbackMethod = "CalreLorUPlusStoreHelper";
	
	//싱글톤
	private static CalreLorUPlusStoreHelper instance = null;
	
	public event Action<string> lguIABonItemAuthInfoEvent;
	
	public event Action<string> lguIABonItemUseQueryEvent;
	
	// 미확인건 체크.
	public event Action<string> lguIABonWholeQueryEvent;

	//구매완료		
	public event Action<string> lguIABonItemPurchaseCompleteEvent;

	//구매완료 후, 구매확인완료. (옵션)
	public event Action<string> lguIABonBuyVerifyCompleteEvent;

	//구매취소.
	public event Action<string> lguIABonDlgPurchaseCancelEvent;

	//에러 발생
	public event Action<string> lguIABonErrorEvent;

	//구매다이얼로그 버튼선택.
	public event Action<string> lguIABonDlgClickEvent;

	#region initialize
	void Awake()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// Every later Call targets this activity object. If it stays null, each request is skipped
		// and each getter returns its default.
		activity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		
		print("CalreLorUPlusStoreHelper | Awake() ");
		
		// This keeps the helper and its event subscribers alive across scene loads, so callbacks
		// that arrive after a scene change still have a receiver.
		DontDestroyOnLoad(this);
	}
	
	public static CalreLorUPlusStoreHelper Instance
	{
		get
		{
			// The lookup is lazy: it reuses a helper already in the scene and otherwise creates
			// one. AddComponent runs Awake at once, so the activity is set before the property
			// returns.
			if( instance == null )
			{
				instance = FindObjectOfType( typeof(CalreLorUPlusStoreHelper) ) as CalreLorUPlusStoreHelper;
				if( instance == null )
				{
					GameObject helper = new GameObject( "CalreLorUPlusStoreHelper" );
					instance = helper.AddComponent( typeof(CalreLorUPlusStoreHelper) ) as CalreLorUPlusStoreHelper;
				}
			}
			
			return instance;
		}
	}
	
	//IAB 초기화.
	public void Init( string appId , bool serverType )
	{
		if ( activity == null )
		{
			print( "In CalreLorUPlusStoreHelper , activity instance is null!!");
			return ;
		}
		
		// The third argument tells the plugin which object receives the callbacks, so Init should
		// run before the other requests.
		activity.Call("Initialize", appId, serverType , uPluseStoreCallbackMethod);
		
	}
	
	
	//팝업타입으로 구매 하기.
	public void IABpopPurchaseDlg( string pId )
	{
		if ( activity == null )
		{
			print( "In CalreLorUPlusStoreHelper , activity instance is null!!");
			return ;
		}
		activity.Call("IABpopPurchaseDlg", pId);
	}
	
	
	//단건조회
	public void IABsendItemAuth( string pId )
	{
		if ( activity == null )
		{
			print( "In CalreLorUPlusStoreHelper , activity instance is null!!");
			return ;
		}
		activity.Call("IABsendItemAuth", pId);
	}


	//전체조회 (미확인건 가져오기 )
	public void IABsendItemWholeAuth()
	{
		if ( activity == null )
		{
			print( "In CalreLorUPlusStoreHelper , activity instance is null!!");
			return ;
		}
		activity.Call("IABsendItemWholeAuth");   
	}

	
	//아이템 소비.
	public void IABsendItemUse( string pId , bool isPaidItem )
	{
		if ( activity == null )
		{
			print( "In CalreLorUPlusStoreHelper , activity instance is null!!");
			return ;
		}
		activity.Call("IABsendItemUse", pId);
	}

	[Obsolete("IABsendItemUse(string) is deprecated, please use IABsendItemUse(string , bool) instead.")]
	//아이템 소비.
	public void IABsendItemUse( string pId )
	{
		if ( activity == null )
		{
			print( "In CalreLorUPlusStoreHelper , activity instance is null!!");
			return ;
		}
		// This obsolete overload makes the same Java call as the two-argument version.
		activity.Call("IABsendItemUse", pId);
	}
	
	
	//구매상품정보 조회
	public void IABpurchaseItemList()
	{
		if ( activity == null )
		{
			print( "In CalreLorUPlusStoreHelper , activity instance is null!!");
			return ;
		}
		activity.Call("IABpurchaseItemList");
	}
	
	
	//구매확인
	//거래ID(TXID), uPLUS.STORE에서 내려준 고유한 키값(UKEY)을 이용
	public void IABsendBuyVerify( string pId , string UKey , string TXID )
	{
		if ( activity == null )
		{
			print( "In CalreLorUPlusStoreHelper , activity instance is null!!");
			return ;
		}
		// Arguments are passed in the order product id, UKey, TXID; GetUKey and GetTXID can supply
		// the last two. The outcome is delivered through lguIABonBuyVerifyComplete or
		// lguIABonError.
		activity.Call("IABsendBuyVerify" , pId , UKey , TXID );
	}
	#endregion
	
	#region callback
	public void lguIABonItemAuthInfo( string msg ){
		print("lguIABonItemAuthInfo :" + msg );
		// With no subscriber the message is only logged and then dropped. Subscribers get the
		// plugin's string unparsed and must decode it themselves.
		if( lguIABonItemAuthInfoEvent != null )
			lguIABonItemAuthInfoEvent( msg );
		else
			print( "lguIABonItemAuthInfoEvent is null" );
	}
	
	public void lguIABonItemUseQuery( string msg ){
		print("lguIABonItemUseQuery :" + msg );
		if( lguIABonItemUseQueryEvent != null )
			lguIABonItemUseQueryEvent( msg );
		else
			print( "lguIABonItemUseQueryEvent is null" );
	}
	
	/// <summary>
	/// This raises lguIABonWholeQueryEvent with the result of IABsendItemWholeAuth.
	/// </summary>
	public void lguIABonWholeQuery( string msg ){
		print("lguIABonWholeQuery :" + msg );
		if( lguIABonWholeQueryEvent != null )
			lguIABonWholeQueryEvent( msg );
		else
			print( "lguIABonWholeQueryEvent is null" );
	}
	
	public void lguIABonItemPurchaseComplete( string msg ){
		print("lguIABonItemPurchaseComplete :" + msg );
		if( lguIABonItemPurchaseCompleteEvent != null )
			lguIABonItemPurchaseCompleteEvent( msg );
		else
			print( "lguIABonItemPurchaseCompleteEvent is null" );
	}
	
	public void lguIABonBuyVerifyComplete( string msg ){
		print("lguIABonBuyVerifyComplete :" + msg );
		if( lguIABonBuyVerifyCompleteEvent != null )
			lguIABonBuyVerifyCompleteEvent( msg );
		else
			print( "lguIABonBuyVerifyCompleteEvent is null" );
	}
	
	public void lguIABonDlgPurchaseCancel( string msg ){
		print("lguIABonDlgPurchaseCancel :" + msg );
		if( lguIABonDlgPurchaseCancelEvent != null )
			lguIABonDlgPurchaseCancelEvent( msg );
		else
			print( "lguIABonDlgPurchaseCancelEvent is null" );
	}
	
	public void lguIABonError( string msg ){
		print("lguIABonError :" + msg );
		if( lguIABonErrorEvent != null )
			lguIABonErrorEvent( msg );
		else
			print( "lguIABonErrorEvent is null" );
	}
	
	public void lguIABonDlgClick( string msg ){
		print("lguIABonDlgClick :" + msg );
		if( lguIABonDlgClickEvent != null )
			lguIABonDlgClickEvent( msg );
		else
			print( "lguIABonDlgClickEvent is null" );
	}
	#endregion
	
	#region GetterDevice
	public string GetTXID( string productId )
	{
		if ( activity == null )
		{
			print( "In CalreLorUPlusStoreHelper , activity instance is null!!");
			return null;
		}
		// This returns null when there is no activity, so check the value before passing it to
		// IABsendBuyVerify.
		return activity.Call<string>("getTXID" , productId);
	}
	
	public string GetUKey( string productId )
	{
		if ( activity == null )
		{
			print( "In CalreLorUPlusStoreHelper , activity instance is null!!");
			return null;
		}
		 return activity.Call<string>("getUKey" , productId);
	}
	
	public string GetMDN()
	{
		if ( activity == null )
		{
			print( "In CalreLorUPlusStoreHelper , activity instance is null!!");
			return null;
		}
		  return activity.Call<string>("getMDN");
	}
	
	public bool Is070Phone()
	{
		if ( activity == null )
		{
			print( "In CalreLorUPlusStoreHelper , activity instance is null!!");
			return false;
		}
		 // Without an activity this returns false, which cannot be told apart from a real false
		 // answer from the plugin.
		 return activity.Call<bool>("is070Phone");
	}
	
	public string GetComType()
	{
		if ( activity == null )
		{
			print( "In CalreLorUPlusStoreHelper , activity instance is null!!");
			return null;
		}
		  return activity.Call<string>("getComType");
	}
	
	public string GetMacAddress()
	{
		if ( activity == null )
		{
			print( "In CalreLorUPlusStoreHelper , activity instance is null!!");
			return null;
		}
		  // Like the other string getters, this returns null when no activity was obtained.
		  return activity.Call<string>("getMacAddress");
	}
	#endregion
}
