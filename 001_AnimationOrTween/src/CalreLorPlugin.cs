/*
 * Wraps a native plugin behind static methods that game code calls. Almost every method forwards
 * its arguments unchanged to CalreLorPluginAndroid and returns whatever that class returns.
 * Results come back later by name, so the two callback-object names below are handed to the native
 * side in Initialize, RegistSocialId and FacebookInitAndLogin. WebApi adds a request id to each
 * call and keeps the caller's delegate in a static table until popCallbackFunction takes it out.
 * The yes/no dialog and the profile-picker flows keep their delegates in single static fields that
 * getter methods read back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;

using MiniJSON;
using JsonFx.Json;

/// <summary>
/// All state is static, so every instance shares the same callback table, request counter and
/// stored delegates.
/// </summary>
public class CalreLorPlugin : MonoBehaviour
{	// Interface to native implementation
	/// <summary>
	/// The deprecated Login(string,string) accepts only these two values as its loginType.
	/// </summary>
	public static class CYLARIX_LOGIN_TYPE
	{
		public static string GUEST = "guest";
		public static string AUTO = "auto";
	}
	
	/// <summary>
	/// Plain strings for the method argument of WebApi, which passes it through without checking
	/// it.
	/// </summary>
	public static class HTTP_METHOD
	{
		public static string GET = "GET";
		public static string POST = "POST";
		public static string DELETE = "DELETE";
		public static string PUT = "PUT";
	}
	
	/// <summary>
	/// These values feed the deprecated SendStatistics(string).
	/// </summary>
	public static class STATISTIC_TYPE
	{
		public static string START = "start";
		public static string STOP = "stop";
		public static string REWARD = "nf_reward";
	}
	
	/// <summary>
	/// WebApi stores a delegate of this type per request, and popCallbackFunction hands it back as
	/// the request's reply handler.
	/// </summary>
	public delegate void WebApiDelegate( string msg );
	public delegate void YesNoDialogDelegate( bool result );

	/// <summary>
	/// These are const rather than static fields, so they can serve as default parameter values, as
	/// in CylarixPurchaseComplete.
	/// </summary>
	public static class STORE_TYPE
	{
      	public const string T_STORE = "T_STORE";
      	public const string N_STORE = "N_STORE";
      	public const string OLLEH = "OLLEH";
      	public const string GOOGLE = "GOOGLE";
      	public const string QIHOO = "QIHOO";
      	public const string ND = "ND";
      	public const string UC = "UC";
      	public const string BAIDU = "BAIDU";
      	public const string XIAOMI = "XIAOMI";
      	public const string IAPPPAY = "IAPPPAY";
      	public const string LENOVO = "LENOVO";
      	public const string GFAN = "GFAN";
      	public const string APPLE = "APPLE";

      	public const string ETC = "ETC";
	}
	
	public const string SDK_VERSION = "1.1.0.4752";
	
	/// <summary>
	/// Maps a request id, boxed as a long, to its WebApiDelegate; an entry stays until
	/// popCallbackFunction removes it.
	/// </summary>
	private static System.Collections.Hashtable mCallbackTable = new Hashtable();
	/// <summary>
	/// Holds the last id that WebApi issued, so the next id is always larger than this one within a
	/// run.
	/// </summary>
	private static long mLastRequestId = 0;
	/// <summary>
	/// Passed to the native side in Initialize as the name of the object that receives results.
	/// </summary>
	private static string callbackMethod = "CylarixAPICallbackMgr";
	/// <summary>
	/// Passed instead of callbackMethod by RegistSocialId and FacebookInitAndLogin, so replies from
	/// those two go to a different receiver.
	/// </summary>
	private static string fbSocialCallbackMethod = "CylarixFBHelper";

	public delegate void ProfilePickerStatusChangeDelegate( long status );
	public delegate void OnUploadDelegate( long errorCode, string msg );

	/// <summary>
	/// Each of these three fields holds one delegate at a time, and a new request replaces the old
	/// one whether or not the old one has answered.
	/// </summary>
	private static ProfilePickerStatusChangeDelegate mProfileDelegate;
	private static OnUploadDelegate mOnUploadDelegate;
	private static YesNoDialogDelegate mYesNoDialogDelegate;

	/// <summary>
	/// DontDestroyOnLoad keeps this object alive across scene loads, so the object that receives
	/// results stays in place for the whole session.
	/// </summary>
	void Awake() {
		print("CalreLorPlugin | Awake() UnitySendMessage directs to "+callbackMethod);
		DontDestroyOnLoad(this);
	}

	[System.Obsolete("Initialize(string,string,string,bool) is deprecated, " +
		    "please use Initialize(string,string,string,string,bool) instead.")]
	public static void Initialize(string clientId, 
	                              string secretKey, 
	                              string appVersion = null,
	                              bool agreed = false ) {
		// Forwards to the newer overload with STORE_TYPE.GOOGLE as the store type.
		Initialize( clientId, secretKey, STORE_TYPE.GOOGLE, appVersion, agreed );
	}

	public static void Initialize(string clientId, string secretKey, 
	                              string storeType,
                                  string appVersion = null,
                                  bool agreed = false ) {

		// In the macOS editor nothing is initialized, and every other forwarding call still goes
		// to the native class unguarded.
		if( Application.platform == RuntimePlatform.OSXEditor )
			return;

		CalreLorPluginAndroid.Initialize( callbackMethod, clientId, secretKey, storeType, appVersion, agreed );		
	}
	
	[System.Obsolete("Login(string,string) is deprecated, please use Login() instead.")]
	public static void Login(string loginType, string nickName) {

		// C# string != compares values, so any loginType other than "auto" or "guest" is logged
		// and dropped, and no native call is made.
		if(loginType != CYLARIX_LOGIN_TYPE.AUTO && loginType != CYLARIX_LOGIN_TYPE.GUEST)
		{
			print("Cylarix Login Type param is invalid! loginType:" + loginType);
			return;
		}
		
		CalreLorPluginAndroid.Login( loginType, nickName );
	}
	/// <summary>
	/// Takes no login type or nick name, so the choice of login is left to the native side.
	/// </summary>
	public static void Login() {
		CalreLorPluginAndroid.Login();		
	}
	
	public static void ExternalLogin(string externalType, string externalId) {
		CalreLorPluginAndroid.ExternalLogin( externalType, externalId );		
	}
	
	public static void Logout() {
		CalreLorPluginAndroid.Logout();		
	}

	public static void UnRegister() {
		CalreLorPluginAndroid.UnRegister();		
	}
	
	/// <summary>
	/// When left out, alert, sound and badge default to "", "bingbong.aiff" and "1", and these
	/// reach the native call as they are.
	/// </summary>
	public static void SendMessage( string userId, string payload, string alert = "", string sound = "bingbong.aiff", string badge = "1" ) {
		CalreLorPluginAndroid.SendMessage( userId, payload, alert, sound, badge );
	}
	
	public static void Friends() {
		CalreLorPluginAndroid.Friends();		
	}
	
	public static void InviteBySms( string phoneNumber, string message ) {
		CalreLorPluginAndroid.InviteBySms( phoneNumber, message );		
	}
	
	public static void SendSms( string phoneNumber, string message ) {
		CalreLorPluginAndroid.SendSms( phoneNumber, message );		
	}
	
	/// <summary>
	/// Both overloads pass a null recommandCode through when it is left out; the second one also
	/// passes the referrer.
	/// </summary>
	public static void StoreLinkUrl( string recommandCode = null ) {
		CalreLorPluginAndroid.StoreLinkUrl( recommandCode );
	}

	public static void StoreLinkUrl( FunnelReferrer referrer, string recommandCode = null ) {
		CalreLorPluginAndroid.StoreLinkUrl( referrer, recommandCode );
	}

	public static void ShowProfilePage() {
		CalreLorPluginAndroid.ShowProfilePage();		
	}
	
	public static void LocalUser()
    {
		CalreLorPluginAndroid.LocalUser();		
    }
	
	public static string GetGuestNickName() {
		return CalreLorPluginAndroid.GetGuestNickName();		
    }
	
	public static bool HasToken() {
		return CalreLorPluginAndroid.HasToken();
	}
	
	public static void IsValidSession() {
		CalreLorPluginAndroid.IsValidSession();
	}
	
	public static void ShowDialog(string title, string message) {
		CalreLorPluginAndroid.ShowDialog( title, message );
	}
	
	/// <summary>
	/// The delegate is stored before the dialog is shown, so a second call replaces the first
	/// handler even if the first dialog is still open.
	/// </summary>
	public static void ShowYesNoDialog(string title, string message, YesNoDialogDelegate dialogDelegate=null ) {
		mYesNoDialogDelegate = dialogDelegate;
		CalreLorPluginAndroid.ShowYesNoDialog( title, message );
	}
	
	//SOCIAL
	
	// Facebook Social------------------------ Start
	public static void RegistSocialId( string socialId ) {
		// Besides the id, it hands over the social callback name, so the results go to
		// fbSocialCallbackMethod rather than callbackMethod.
		CalreLorPluginAndroid.RegistSocialId( socialId, fbSocialCallbackMethod );
	}

	public static void SetSocialFriends( string friendsList ) {
		CalreLorPluginAndroid.SetSocialFriends( friendsList );
	}

	public static bool IsValidFBFriendsCache() {
		return CalreLorPluginAndroid.IsValidFBFriendsCache();
	}

	public static bool HasFBFriendsCache() {
		return CalreLorPluginAndroid.HasFBFriendsCache();
	}
	// --------------------------------- End
	
	[System.Obsolete("SendStatistics(START or STOP) is deprecated, " +
		    "please use CylarixStartSession or CylarixStopSession instead.")]
	public static void SendStatistics( string type ) {
		// Marked obsolete in favour of CylarixStartSession and CylarixStopSession; the type string
		// is still passed through without checks.
		CalreLorPluginAndroid.SendStatistics( type );		
	}
	
	public static void SetLanguage( string code ) {
		CalreLorPluginAndroid.SetLanguage( code );		
	}
	
	public static string GetLanguage() {
		return CalreLorPluginAndroid.GetLanguage();		
	}
	
	public static string GetCountry() {
		return CalreLorPluginAndroid.GetCountry();		
	}
	
	public static void ShowArticlePage( int categoryId ) {
		CalreLorPluginAndroid.ShowArticlePage( categoryId );		
	}
	
	public static void ShowArticleContentPage( int categoryId,  int contentId) {
		CalreLorPluginAndroid.ShowArticleContentPage( categoryId, contentId );		
	}
	
	public static void ShowClanArticlePage( string clanId ) {
		CalreLorPluginAndroid.ShowClanArticlePage( clanId );
	}

	public static string GetAccessToken() {
		return CalreLorPluginAndroid.GetAccessToken();
	}

	public static void RandomGameUserList() {
		CalreLorPluginAndroid.RandomGameUserList();		
	}
	
	public static void GetFriendRequestList() {
		CalreLorPluginAndroid.GetFriendRequestList();		
	}
	
	public static void RefuseFriend( string userId ) {
		CalreLorPluginAndroid.RefuseFriend( userId );
	}
	
	public static void AcceptFriend( string userId ) {
		CalreLorPluginAndroid.AcceptFriend( userId );		
	}
	
	public static void RequestGameFriend( string userId ) {
		CalreLorPluginAndroid.RequestGameFriend( userId );		
	}
	
	//----------------Facebook--------------------------------------//
	public static void FacebookLogout() {
		CalreLorPluginAndroid.FacebookLogout();
	}

	public static void FacebookAppRequest( string param ) {
		CalreLorPluginAndroid.FacebookAppRequest( param );
	}

	public static void GetFacebookFriendList() {
		CalreLorPluginAndroid.GetFacebookFriendList();
	}

	public static bool IsFBLoggedin() {
		return CalreLorPluginAndroid.IsFBLoggedin();
	}

	public static void FacebookInitAndLogin() {
		// Like RegistSocialId, it names fbSocialCallbackMethod as the receiver of results.
		CalreLorPluginAndroid.FacebookInitAndLogin( fbSocialCallbackMethod );
	}
	public static void FacebookActiveApp( string fbAppId ) {
		CalreLorPluginAndroid.FacebookActiveApp( fbAppId );
	}

	public static void GooglePlayOnStart() {
		CalreLorPluginAndroid.GooglePlayOnStart();		
	}
	
	public static void GooglePlayOnDestroy() {
		CalreLorPluginAndroid.GooglePlayOnDestroy();
	}

	public static void SetGCMProjectId( string id ) {
		CalreLorPluginAndroid.SetGCMProjectId( id );
	}
	
	public static void ModifyNickName(string nickName) {
		CalreLorPluginAndroid.ModifyNickName( nickName );
	}
	
	public static void GetSmsAuthCode(string phoneNumber) {
		CalreLorPluginAndroid.GetSmsAuthCode( phoneNumber );		
	}
	
	public static void VerifySmsCode(string smsCode) {
		CalreLorPluginAndroid.VerifySmsCode( smsCode );
	}
	
	public static void ShowWebPage( string url ) {
		CalreLorPluginAndroid.ShowWebPage( url );		
	}
	
	public static bool SetStage(int stage) {
		return CalreLorPluginAndroid.SetStage( stage );
	}
	
	public static int GetStage() {
		return CalreLorPluginAndroid.GetStage();
	}
	
	public static int GetLoginType() {
		return CalreLorPluginAndroid.GetLoginType();
	}

	/// <summary>
	/// Still forwards to the native call, while the obsolete text says its result is always false.
	/// </summary>
	[System.Obsolete("IsEmailLoggedin() is deprecated, "+
		    "this function will be return false always.")]
	public static bool IsEmailLoggedin() {
		return CalreLorPluginAndroid.IsEmailLoggedin();
	}
	
	public static void WebApi(string url, string method, string param, WebApiDelegate webApiDelegate = null) {

		// The millisecond timestamp, raised past the previous id when needed, doubles as the request
		// id and as the key into mCallbackTable.
		long requestId = Math.Max( getCurrentTimeStamp(), mLastRequestId + 1 );
		mLastRequestId = requestId;
		// With no delegate nothing is stored, but the id is still used up and sent, so the reply
		// cannot be matched to a handler.
		if (webApiDelegate != null)
		{
			mCallbackTable.Add( requestId, webApiDelegate );
		}
		
		Dictionary<string,object> tempDictionary = null;
		// A null param becomes an empty object, so the body sent is then just {"requestId": id}.
		if( param == null )
		{
			tempDictionary = new Dictionary<string,object>();
		}
		else
		{
			// The param must be a JSON object string, because it is cast to a dictionary before
			// the id is added.
			tempDictionary = Json.Deserialize( param ) as Dictionary<string,object>;
		}
		
		// Add throws if param already has a "requestId" key, so callers must leave that key out.
		tempDictionary.Add ( "requestId", requestId );
		
		// Example: a param of {"a":1} with id 5001 is sent as {"a":1,"requestId":5001}.
		string tempParam = Json.Serialize( tempDictionary ); 		

		// The url and method go through unchanged, and only the param string has the id added to
		// it.
		CalreLorPluginAndroid.WebApi( url, method, tempParam );
	}
	
	/// <summary>
	/// Hands back the delegate that WebApi stored under requestId and removes it, so each handler
	/// is returned once at most.
	/// </summary>
	public static WebApiDelegate popCallbackFunction(long requestId)
	{
		// The Hashtable indexer gives null for a missing key, so an unknown or already-used id
		// yields null rather than an error.
		object item = mCallbackTable[requestId];
		
		// Only a delegate that is found gets removed; for a missing key the table is left as it
		// is.
		if (item != null)
		{
			mCallbackTable.Remove( requestId );
			return (WebApiDelegate)item;
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns the milliseconds between the parsed reference time and DateTime.Now, both read as
	/// local times.
	/// </summary>
	private static long getCurrentTimeStamp()
	{
		long currentTime=0;
		// DateTime.Parse uses the current culture, and the value it gives is the base from which
		// all request ids are counted.
		System.DateTime aDate = System.DateTime.Parse("1970-01-01 09:00:00");
		System.DateTime aDate2 = System.DateTime.Now;
		System.TimeSpan ts = aDate2 - aDate;
		currentTime = (long)ts.TotalMilliseconds;
		return currentTime;
	}
	
	/// <summary>
	/// Both delegates are stored before the picker is opened, so they replace any set by an earlier
	/// call.
	/// </summary>
	public static void UploadProfileImageFromPicker(ProfilePickerStatusChangeDelegate statusDelegate, 
	                                                OnUploadDelegate uploadDelegate) {
		mProfileDelegate = statusDelegate;
		mOnUploadDelegate = uploadDelegate;
		CalreLorPluginAndroid.UploadProfileImageFromPicker();
	}
	
	public static ProfilePickerStatusChangeDelegate getProfilePickerDelegate() {
		return mProfileDelegate;
	}
	
	public static YesNoDialogDelegate getYesNoDialogDelegate() {
		return mYesNoDialogDelegate;
	}
	
	public static OnUploadDelegate getOnUploadDelegate() {
		return mOnUploadDelegate;
	}
	
	public static void ShowLoginGuidePage() {
		CalreLorPluginAndroid.ShowLoginGuidePage();
	}
	
	public static void ShowAccountSettingPage() {
		CalreLorPluginAndroid.ShowAccountSettingPage();
	}
	
	/// <summary>
	/// storeType defaults to STORE_TYPE.T_STORE here; this works only because STORE_TYPE members
	/// are const.
	/// </summary>
	public static void CylarixPurchaseComplete( string productId, double price, 
	                                          string storeType=STORE_TYPE.T_STORE ) {
		CalreLorPluginAndroid.CylarixPurchaseComplete( productId, price, storeType );
	}
	
	public static void QueryUserForReward( string recommendCode ) {
		CalreLorPluginAndroid.QueryUserForReward( recommendCode );
	}
	
	/// <summary>
	/// optionValue defaults to 0, and the same default applies to FirstTimeExperienceEvent below.
	/// </summary>
	public static void CreateEvent( string category, string action, string label, 
	                               long optionValue = 0 ) {
		CalreLorPluginAndroid.CreateEvent( category, action, label, optionValue );
	}
	
	public static void FirstTimeExperienceEvent( string category, string action, string label, 
	                                            long optionValue = 0 ) {
		CalreLorPluginAndroid.FirstTimeExperienceEvent( category, action, label, optionValue );
	}
	
	public static void OldUser() {
		CalreLorPluginAndroid.OldUser();
	}
	
	public static void GetRecommendCodeFromSMSMMS() {
		CalreLorPluginAndroid.GetRecommendCodeFromSMSMMS();
	}
	
	public static void GetRejoinTimestamp() {
		CalreLorPluginAndroid.GetRejoinTimestamp();
	}
	
	public static void ShowEventPopupPage( bool isShowBootomFlag ) {
		CalreLorPluginAndroid.ShowEventPopupPage( isShowBootomFlag );
	}
	
	public static void SetAndroidPushEnabled( bool enabled ) {
		CalreLorPluginAndroid.SetAndroidPushEnabled( enabled );
	}
	
	public static bool IsAndroidPushEnabled() {
		return CalreLorPluginAndroid.IsAndroidPushEnabled();
	}
	
	public static void CylarixStartSession() {
		CalreLorPluginAndroid.CylarixStartSession();
	}
	
	public static void CylarixStopSession() {
		CalreLorPluginAndroid.CylarixStopSession();
	}
	
	/// <summary>
	/// The interval is given in seconds, as the parameter name says, and is passed on without a
	/// range check.
	/// </summary>
	public static void SetCylarixSessionInterval( int second ) {
		CalreLorPluginAndroid.SetCylarixSessionInterval( second );
	}
	
	public static bool IsAvailableKakao() {
		return CalreLorPluginAndroid.IsAvailableKakao();
	}
	
	public static void InviteByKakao( string message, string downloadUrl ) {
		CalreLorPluginAndroid.InviteByKakao( message, downloadUrl );
	}
	
	public static void HasNewArticle() {
		CalreLorPluginAndroid.HasNewArticle();
	}
	
	public static void HasNewClanArticle( string clanId ) {
		CalreLorPluginAndroid.HasNewClanArticle( clanId );
	}
	
	public static void RegistPhoneNumber( string phoneNumber ) {
		CalreLorPluginAndroid.RegistPhoneNumber( phoneNumber );
	}
	
	public static void QueryRegistedPhoneInfo() {
		CalreLorPluginAndroid.QueryRegistedPhoneInfo();
	}
	
	public static void GetFriendsEx() {
		CalreLorPluginAndroid.GetFriendsEx();
	}
	
	public static void SetDebugMode( bool debugMode ) {
		CalreLorPluginAndroid.SetDebugMode( debugMode );
	}
	
	public static void InitTimelineSession( string clanId ) {
		CalreLorPluginAndroid.InitTimelineSession( clanId );
	}
	
	public static void OpenRefreshTimeline() {
		CalreLorPluginAndroid.OpenRefreshTimeline();
	}
	
	public static void CloseRefreshTimeline() {
		CalreLorPluginAndroid.CloseRefreshTimeline();
	}
	
	public static void DestroyTimelineSession() {
		CalreLorPluginAndroid.DestroyTimelineSession();
	}
	
	public static void SendTimelineMessage( string message ) {
		CalreLorPluginAndroid.SendTimelineMessage( message );
	}
	
	public static void GetTimelineList() {
		CalreLorPluginAndroid.GetTimelineList();
	}
	
	public static void SetTimelineCheckInterval( int second ) {
		CalreLorPluginAndroid.SetTimelineCheckInterval( second );
	}
	
	/// <summary>
	/// Both local-push setters return the id as a double, and CancelLocalPush takes that same value
	/// to cancel one entry.
	/// </summary>
	public static double SetIOSLocalPush( IOSPushOption option ) {
		return CalreLorPluginAndroid.SetIOSLocalPush( option );
	}
	
	public static double SetAndroidLocalPush( AndroidPushOption option ) {
		return CalreLorPluginAndroid.SetAndroidLocalPush( option );
	}
	
	public static void CancelLocalPush( double localPushId ) {
		CalreLorPluginAndroid.CancelLocalPush( localPushId );
	}
	
	/// <summary>
	/// This method takes no id and forwards the cancel-all call to the native layer, unlike
	/// CancelLocalPush.
	/// </summary>
	public static void CancelAllLocalPush() {
		CalreLorPluginAndroid.CancelAllLocalPush();
	}
	
	public static void SendStatisticsCode( string code, string statisticsValue ) {
		CalreLorPluginAndroid.SendStatisticsCode( code, statisticsValue );
	}
	
	/// <summary>
	/// No listener is passed from C#; the call only forwards to the native side.
	/// </summary>
	public static void SetSystemPopupListener() {
		CalreLorPluginAndroid.SetSystemPopupListener();
	}
}
