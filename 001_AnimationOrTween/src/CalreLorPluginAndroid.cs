/*
 * Forwards calls from Unity C# to static methods of one Java class on Android, reached through
 * Unity's AndroidJavaClass and its JNI-backed CallStatic. Every bridge call goes through the
 * lazily created CalreLorUnityBridge handle, so the first call creates it and later calls reuse
 * it. Most methods pass their arguments straight through under a fixed Java method name. A few
 * pack several values into one string first: arrays are joined with separator text, and lists or
 * option objects are serialized to JSON with MiniJSON. Methods typed bool, int, string or double
 * return the Java method's value directly, while void methods return nothing to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using MiniJSON;
using System.Collections.Generic;


public class CalreLorPluginAndroid : MonoBehaviour
{
    /// <summary>
    /// Cached handle to the Java bridge class; it stays null until the CalreLorUnityBridge getter
    /// first runs, and then lasts for the life of the process because it is static.
    /// </summary>
    static AndroidJavaClass calreLorUnityBridge;

    /// <summary>
    /// Creates the AndroidJavaClass on first use and returns the cached one after that, so every
    /// method below shares a single handle. The getter has no locking, so two threads that both see
    /// null on first access could each create a handle. Creating an AndroidJavaClass needs the
    /// Android player's Java runtime.
    /// </summary>
    static AndroidJavaClass CalreLorUnityBridge {
        get {
            if (calreLorUnityBridge == null) {
                calreLorUnityBridge = new AndroidJavaClass ("com.calrelor.api.CalreLorBridge");
            }
            return calreLorUnityBridge;
        }
    }
    
    public static void requestProductData(string[] productIdentifers, bool isTest, string listenerObject) {
    }
    
    public static void purchaseProductItem(string productIdentifier, int quantity) {
    }       
    #region calrelor

    /// <summary>
    /// CallStatic matches the Java method by name and by the arguments' runtime types in the order
    /// given. Reordering these six values, or changing a type such as the bool, would make the call
    /// resolve to a different signature or fail to find one.
    /// </summary>
    public static void Initialize(string callbackMethod, string clientId, string secretKey, string storeType, string appVersion, bool agreed) {
        CalreLorUnityBridge.CallStatic("initialize", callbackMethod, clientId, secretKey, storeType, appVersion, agreed);

    }
    
    public static void Login(string loginType, string nickName) {
        CalreLorUnityBridge.CallStatic("login", loginType, nickName);

    }
    
    /// <summary>
    /// Calling "login" with no arguments resolves to a different Java overload than the two-string
    /// Login above.
    /// </summary>
    public static void Login() {
        CalreLorUnityBridge.CallStatic("login");
    }
    
    public static void ExternalLogin(string externalType, string externalId) {
        CalreLorUnityBridge.CallStatic("externalLogin", externalType, externalId);
    }
    
    public static void Logout() {
        CalreLorUnityBridge.CallStatic("logout");

    }
    
    public static void UnRegister() {
        CalreLorUnityBridge.CallStatic("unRegister");

    }
    
    public static void SendMessage(string userId,string payload,string alert,string sound, string badge) {
        CalreLorUnityBridge.CallStatic("sendMessage", userId, payload, alert, sound, badge);

    }

    public static void Friends() {
        CalreLorUnityBridge.CallStatic("friends");

    }
    
    public static void InviteBySms(string phoneNumber, string message) {
        CalreLorUnityBridge.CallStatic("inviteBySms", phoneNumber, message);

    }
    
    public static void SendSms(string phoneNumber, string message) {
        CalreLorUnityBridge.CallStatic("sendSms", phoneNumber, message);

    }
    
    public static void StoreLinkUrl(string recommendCode) {
        CalreLorUnityBridge.CallStatic("storeLinkUrl", recommendCode);

    }
    
    /// <summary>
    /// With a null referrer this makes exactly the same call as the one-argument StoreLinkUrl.
    /// Otherwise it calls the separate "storeLinkUrlEx" and appends the five referrer fields in the
    /// fixed order Source, Medium, Term, Content, Name.
    /// </summary>
    public static void StoreLinkUrl(FunnelReferrer referrer, string recommandCode) {
        if(null == referrer) {
            CalreLorUnityBridge.CallStatic("storeLinkUrl", recommandCode);
        } else {
            CalreLorUnityBridge.CallStatic("storeLinkUrlEx", recommandCode, referrer.Source, referrer.Medium, referrer.Term, referrer.Content, referrer.Name);
        }
    }
    
    public static void LocalUser() {
        CalreLorUnityBridge.CallStatic("localUser");

    }

    public static void ShowProfilePage() {
        CalreLorUnityBridge.CallStatic("showProfilePage");
    }
    
    /// <summary>
    /// CallStatic&lt;string&gt; converts the Java string result into a C# string and returns it
    /// synchronously to the caller.
    /// </summary>
    public static string GetGuestNickName() {
        return CalreLorUnityBridge.CallStatic<string>("getGuestNickName");
    }
    
    /// <summary>
    /// Returns the Java boolean result straight away, so the caller can branch on it without
    /// waiting for a callback.
    /// </summary>
    public static bool HasToken() {
        return CalreLorUnityBridge.CallStatic<bool>("hasToken");
    }
    
    /// <summary>
    /// Despite the "Is" name this returns nothing, so any answer can only come back by some route
    /// outside this method.
    /// </summary>
    public static void IsValidSession() {
        CalreLorUnityBridge.CallStatic("isValidSession");
    }

    public static void ShowDialog(string title, string message) {
        CalreLorUnityBridge.CallStatic("showDialog", title, message);

    }
    
    public static void ShowYesNoDialog(string title, string message) {
        CalreLorUnityBridge.CallStatic("showYesNoDialog", title, message);

    }
    
    public static void IABEnableLogging(bool enable) {
        CalreLorUnityBridge.CallStatic("IABEnableLogging", enable);

    }
    
    public static void IABInit(string iabCallback, string base64PublicKey, bool isTest) {
        CalreLorUnityBridge.CallStatic("IABInit", iabCallback, base64PublicKey, isTest);

    }

    public static void unbindService() {
        CalreLorUnityBridge.CallStatic("unbindService");

    }
    
    public static bool areSubscriptionsSupported() {
        return CalreLorUnityBridge.CallStatic<bool>("areSubscriptionsSupported");
    }
    
    /// <summary>
    /// Packs the SKU array into one string, because a single string is passed to Java instead of an
    /// array. For example, {"a","b","c"} becomes "askuSpliteStringbskuSpliteStringc", a single "a"
    /// stays "a", and an empty array sends the empty string. A null array throws
    /// NullReferenceException at skus.Length, before anything reaches Java.
    /// </summary>
    public static void queryInventory(string[] skus) {
        
        string requestSku = string.Empty;
        
        for(int i=0; i<skus.Length; i++){
            
            // The separator is added after every element except the last, so the result never ends
            // with separator text.
            if( i < skus.Length - 1 ) {
                requestSku = requestSku + skus[i] + "skuSpliteString";
            }
            else {
                requestSku += skus[i];
            }
        }

        CalreLorUnityBridge.CallStatic("queryInventory", requestSku);

    }
    
    public static void purchaseProduct(string sku) {
        CalreLorUnityBridge.CallStatic("purchaseProduct", sku);

    }
    
    public static void purchaseProduct(string sku,string developerPayload) {
        CalreLorUnityBridge.CallStatic("purchaseProduct", sku, developerPayload);

    }
    
    public static void consumeProduct(string sku, bool isPaidItem) {
        CalreLorUnityBridge.CallStatic("consumeProduct", sku, isPaidItem);

    }

    /// <summary>
    /// Uses the same joining as queryInventory. For example, {"x","y"} sends "xskuSpliteStringy" to
    /// "consumeProducts".
    /// </summary>
    public static void consumeProducts(string[] skus) {
        string requestSku = string.Empty;

        for(int i=0; i<skus.Length; i++){
            if( i < skus.Length - 1 ) {
                requestSku = requestSku + skus[i] + "skuSpliteString";
            }
            else {
                requestSku += skus[i];
            }
        }
        
        CalreLorUnityBridge.CallStatic("consumeProducts", requestSku);
    }
    
    /// <summary>
    /// A null list is logged and ignored, with no bridge call. Otherwise the list becomes a JSON
    /// object that maps each ProductId to its IsPaidItem flag; for example, items ("gem", true) and
    /// ("coin", false) send {"gem":true,"coin":false} to "consumeProductsV2". An empty list sends
    /// "{}".
    /// </summary>
    public static void consumeProducts(List<GoogleProductItem> productList) {    
        if(null == productList) {
            print("productList object is null in consumeProduct function.");
            return;
        }
        
         Dictionary<string, System.Object> consumeDic = new Dictionary<string, System.Object>();
        
        for(int i=0; i<productList.Count; i++) {
            GoogleProductItem item = productList[i];
            // Dictionary.Add throws ArgumentException on a ProductId that appears twice, which
            // ends the method before any item is sent to Java. A null ProductId also throws here.
            consumeDic .Add(item.ProductId, item.IsPaidItem);
        }
        
        string serializedObject = Json.Serialize(consumeDic);
        CalreLorUnityBridge.CallStatic("consumeProductsV2", serializedObject);
    }
    
    /// <summary>
    /// The callback name is passed through unchanged next to the social id. The Java method name
    /// must match the bridge exactly as written here.
    /// </summary>
    public static void RegistSocialId(string socialId, string callbackMhod) {
        CalreLorUnityBridge.CallStatic("registSocailId", socialId, callbackMhod);

    }
    
    public static void SetSocialFriends(string friendsList) {
        CalreLorUnityBridge.CallStatic("setSocialFriends", friendsList);

    }
    
    public static bool IsValidFBFriendsCache() {
        return CalreLorUnityBridge.CallStatic<bool>("isValidFBFriendsCache");
    }
    
    public static bool HasFBFriendsCache() {
        return CalreLorUnityBridge.CallStatic<bool>("hasFBFriendsCache");
    }
    
    public static string GetLanguage() {
        return CalreLorUnityBridge.CallStatic<string>("getLanguage");
    }
    
    public static void SetLanguage(string code) {
        CalreLorUnityBridge.CallStatic("setLanguage", code);

    }
    
    public static string GetCountry() {
        return CalreLorUnityBridge.CallStatic<string>("getCountry");
    }
    
    public static void SendStatistics(string type) {
        CalreLorUnityBridge.CallStatic("sendStatistics", type);

    }

    /// <summary>
    /// The int category id is passed as a Java int, so the Java method must take an int parameter.
    /// </summary>
    public static void ShowArticlePage(int categoryId) {
        CalreLorUnityBridge.CallStatic("showArticlePage", categoryId);

    }

    /// <summary>
    /// Both ids are passed as Java ints, category first and content second.
    /// </summary>
    public static void ShowArticleContentPage(int categoryId, int contentId) {
        CalreLorUnityBridge.CallStatic("showArticleContentPage", categoryId, contentId);
    }
    
    public static void ShowClanArticlePage(string clanId) {
        CalreLorUnityBridge.CallStatic("showClanArticlePage", clanId);
    }

    public static string GetAccessToken() {
        return CalreLorUnityBridge.CallStatic<string>("getAccessToken");

    }
    
    public static void RandomGameUserList() {
        CalreLorUnityBridge.CallStatic("randomGameUserList");

    }
    
    public static void GetFriendRequestList() {
        CalreLorUnityBridge.CallStatic("getFriendRequestList");

    }
    
    public static void RefuseFriend(string userId) {
        CalreLorUnityBridge.CallStatic("refuseFriend", userId);

    }
    
    public static void AcceptFriend(string userId) {
        CalreLorUnityBridge.CallStatic("acceptFriend", userId);

    }
    
    public static void RequestGameFriend(string userId) {
        CalreLorUnityBridge.CallStatic("requestGameFriend", userId);

    }
    
    public static void FacebookInitAndLogin(string callback) {
        CalreLorUnityBridge.CallStatic("initAndLogin", callback);

    }
    
    public static void FacebookActiveApp(string fbAppId) {
        CalreLorUnityBridge.CallStatic("fbActiveApp", fbAppId);

    }
    
    public static void FacebookLogout() {
        CalreLorUnityBridge.CallStatic("FBLogout");

    }
    
    public static void FacebookAppRequest(string param) {
        CalreLorUnityBridge.CallStatic("AppRequest", param);

    }
    
    public static void GetFacebookFriendList() {
        CalreLorUnityBridge.CallStatic("getFacebookFriendList");

    }
    
    public static bool IsFBLoggedin() {
        return CalreLorUnityBridge.CallStatic<bool>("isLoggedIn");
    }

    public static void GooglePlayOnStart() {
        CalreLorUnityBridge.CallStatic("googlePlayOnStart");
    }

    public static void GooglePlayOnDestroy() {
        CalreLorUnityBridge.CallStatic("googlePlayOnDestroy");
    }

    public static void SetGCMProjectId(string id) {
        CalreLorUnityBridge.CallStatic("setGCMProjectId", id);
    }
    
    public static void ModifyNickName(string nickName) {
        CalreLorUnityBridge.CallStatic("modifyNickName", nickName);

    }
    
    public static void GetSmsAuthCode(string phoneNumber) {
        CalreLorUnityBridge.CallStatic("getSmsAuthCode", phoneNumber);

    }
    
    public static void VerifySmsCode(string smsCode) {
        CalreLorUnityBridge.CallStatic("verifySmsCode", smsCode);

    }
    
    public static void ShowWebPage(string url) {
        CalreLorUnityBridge.CallStatic("showWebPage", url);

    }
    
    /// <summary>
    /// Returns the Java method's boolean result for the requested stage value.
    /// </summary>
    public static bool SetStage(int stage) {
        return CalreLorUnityBridge.CallStatic<bool>("setStage", stage);
    }

    /// <summary>
    /// Returns the Java int directly; this wrapper does not check or map its range.
    /// </summary>
    public static int GetStage() {
        return CalreLorUnityBridge.CallStatic<int>("getStage");
    }

    public static bool IsEmailLoggedin() {
        return CalreLorUnityBridge.CallStatic<bool>("isEmailLoggedin");
    }
    
    /// <summary>
    /// The URL, HTTP method text and parameter string are passed through unchanged. No encoding or
    /// validation is done on the C# side.
    /// </summary>
    public static void WebApi(string url, string method, string param) {
        CalreLorUnityBridge.CallStatic("webApi", url, method, param);

    }
    
    public static void UploadProfileImageFromPicker() {
        CalreLorUnityBridge.CallStatic("uploadProfileImageFromPicker");

    }
    
    /// <summary>
    /// Returns whatever path string the Java side reports; the path is not checked for existence
    /// here.
    /// </summary>
    public static string GetScreenShotFilePath() {
        return CalreLorUnityBridge.CallStatic<string>("getScreenShotFilePath");
    }
    
    public static void ShowLoginGuidePage() {
        CalreLorUnityBridge.CallStatic("showLoginGuidePage");

    }
    
    public static void ShowAccountSettingPage() {
        CalreLorUnityBridge.CallStatic("showAccountSettingPage");

    }
    
    #endregion

//////////////// implement for unity iap compatible/////////////////////

    public static void finishPendingTransactions() {
    }

    public static void finishPendingTransaction(string transactionIdentifier) {
    }

    public static void finishPendingTransactionsEx() {
    }

    public static void finishTransaction(string transactionIdentifier, bool isPaidItem) {
    }

//////////////// implement for unity iap compatible/////////////////////

    public static void CylarixPurchaseComplete(string productId, double price, string storeType) {        
        //statisticsValue format : {ProductId, Price, StorType}
        CalreLorUnityBridge.CallStatic("cylarixPurchaseComplete", productId, price, storeType);
    }
    
    public static void QueryUserForReward(string recommendCode) {
        CalreLorUnityBridge.CallStatic("queryUserForReward", recommendCode);    
    }
    /// <summary>
    /// The login type comes back as a raw Java int; this class defines no mapping of its values.
    /// </summary>
    public static int GetLoginType() {
        return CalreLorUnityBridge.CallStatic<int>("getLoginType");
    }
    
    /// <summary>
    /// optionValue is a C# long, so the call resolves to a Java method taking a long in the fourth
    /// position.
    /// </summary>
    public static void CreateEvent(string category, string action, string label, long optionValue) {
        CalreLorUnityBridge.CallStatic("createEvent", category, action, label, optionValue);
    }
    
    /// <summary>
    /// Uses the same argument layout as CreateEvent but a different Java method name.
    /// </summary>
    public static void FirstTimeExperienceEvent(string category, string action, string label, long optionValue) {
        CalreLorUnityBridge.CallStatic("firstTimeExperienceEvent", category, action, label, optionValue);
    }
    
    public static void OldUser() {
        CalreLorUnityBridge.CallStatic("oldUser");
    }
    
    public static void GetRecommendCodeFromSMSMMS() {
        CalreLorUnityBridge.CallStatic ("getRecommendCodeFromSMSMMS");
    }
    
    public static void GetRejoinTimestamp() {
        CalreLorUnityBridge.CallStatic("getRejoinTimestamp");
    }

    /**
     * @brief show system event popup page
     * @date 2014-04-08
     * @param isShowFlag -  set true show bottom menu
     */
     
    public static void ShowEventPopupPage(bool isShowBootomFlag) {
        // The bool is passed through as a Java boolean without any conversion.
        CalreLorUnityBridge.CallStatic("showEventPopupPage", isShowBootomFlag);
    }

    /**
     * @brief Initialize t-store sdk
     * @date 2014-04-08
     * @param callbackMethod -  Unity callback class name
     * @param appId - Store app id
     * @param isTest - t-strore test mode
     */
    
    public static void TstoreInit(string callbackMethod, string appId, bool isTest) {
        // callbackMethod names the Unity object that receives results. CalreLorTstoreHelper.Init
        // passes "CalreLorTstoreHelper", the name its Instance getter gives the GameObject it
        // creates, and that object's public on... methods handle the replies.
        CalreLorUnityBridge.CallStatic("CylarixTstoreInit", callbackMethod, appId, isTest);
    }
    
    /**
     * @brief Unbind t-store sdk
     * @date 2014-04-08
     */
    
    public static void TstoreUnbindService() {
        CalreLorUnityBridge.CallStatic("CylarixTstoreUnbindService");
    }
    
    /**
     * @brief Request T-store command
     * @date 2014-04-08
     * @param command -  t-store command
     * @param productIds -  product id list
     * @param action -  sub command
     */
    
    public static void TstoreReqeustCommand(string command, string[] productIds, string action) {
        
        // ids starts as null, not as an empty string, so a null or empty productIds array sends
        // null to Java. C# concatenation treats null as empty, so {"p1"} becomes "p1" and
        // {"p1","p2"} becomes "p1tStoreProductSpliteStringp2".
        string ids = null;
        
        if( null != productIds ) {
            
            for( int i=0; i<productIds.Length; i++) {
                
                // The separator goes after every id except the last, using separator text that
                // differs from the one used for the SKU lists above.
                if ( i < productIds.Length-1) {
                    ids = ids + productIds[i] + "tStoreProductSpliteString";
                } else {
                    ids += productIds[i];
                }
            }
        }
        // command and action pass through unchanged. CalreLorTstoreHelper passes null for action
        // on every command except change_product_properties.
        CalreLorUnityBridge.CallStatic("CylarixTstoreReqeustCommand", command, ids, action);
    }
    
    public static string GetCylarixTstoreReceitpString(string productId) {
        // Returns the receipt string that Java produces for the given product id.
        return CalreLorUnityBridge.CallStatic<string>("getCylarixTstoreReceitpString", productId);
    }

    public static void TstoreSustractPoints(string productId, bool isPaidItem) {
        // isPaidItem is forwarded as a Java boolean together with the product id.
        CalreLorUnityBridge.CallStatic("substractPoints", productId, isPaidItem);
    }
    
    /**
     * @brief request t-store payment
     * @date 2014-04-08
     * @param productId -  product id
     */
    
    public static void TstoreReqeustPayment(string productId, string productName = null, string tId = null, string bpInfo = null) {
        // Any optional argument that is left out reaches Java as null, and all four are always
        // sent in the same order.
        CalreLorUnityBridge.CallStatic("CylarixTstoreRequestPayment", productId, productName, tId, bpInfo);
    }

    /**
     * @brief Set Push enable.
     * @date 2014-04-25
     * @param enabled - true or false
     */
    
    public static void SetAndroidPushEnabled(bool enabled) {
        // Only stores the flag on the Java side; read it back with IsAndroidPushEnabled.
        CalreLorUnityBridge.CallStatic("setPushEnabled", enabled);
    }
    
    /**
     * @brief Check Push is enable.
     * @date 2014-04-25
     * @return true - enabled, false - disabled
     */
    
    public static bool IsAndroidPushEnabled() {
        // Returns the flag as held on the Java side, which may differ from what was last passed to
        // SetAndroidPushEnabled if other code changes it.
        return CalreLorUnityBridge.CallStatic<bool>("isPushEnabled");
    }

    /**
     * @brief Start Session.
     * @date 2014-05-12
     */
    
    public static void CylarixStartSession() {
        CalreLorUnityBridge.CallStatic("cylarixStartSession");
    }

    /**
     * @brief Stop Session.
     * @date 2014-05-12
     */
    
    public static void CylarixStopSession() {
        CalreLorUnityBridge.CallStatic("cylarixStopSession");
    }

    /**
     * @brief Set Session timeout
     * @date 2014-05-12
     */
    
    public static void SetCylarixSessionInterval(int second) {
        // The value is passed as a whole number of seconds in a Java int.
        CalreLorUnityBridge.CallStatic("setCylarixSessionInterval", second);
    }
    
    /**
     * @brief Check kakao talk is available
     * @date 2014-06-11
     * @return true - available, false - unavailable
     */
    
    public static bool IsAvailableKakao () {
        // A synchronous bool check, so the caller can test it before calling InviteByKakao.
        return CalreLorUnityBridge.CallStatic<bool>("isAvailableKakao");
    }
    
    /**
     * @brief Send invitation message using kakao talk
     * @date 2014-06-11
     * @param message - message
     * @param downloadUrl - download url
     */
    
    public static void InviteByKakao(string message, string downloadUrl) {
        // The message and the download URL are passed unchanged and in this order.
        CalreLorUnityBridge.CallStatic("inviteByKakao", message, downloadUrl);
    }

    /**
     * @brief Do it checking new articles.
     * @date 2014-07-03
     */
    
    public static void HasNewArticle() {
        CalreLorUnityBridge.CallStatic("hasNewArticle");
    }
    
    /**
     * @brief Do it checking new clan articles.
     * @date 2014-12-08
     * @param ClanId - Clan Id
     */
    
    public static void HasNewClanArticle(string clanId) {
        // Works like HasNewArticle but is limited to one clan id.
        CalreLorUnityBridge.CallStatic("hasNewClanArticle", clanId);
    }
    
    
    /*@brief Register current phonenumber for other user locate you.
     * if someone call synchronize function, call callback method.
     * @date 2014-09-17
     * @param phoneNumber - a number to register for other users find.
     */
    
    public static void RegistPhoneNumber(string phoneNumber) {
        // Sends the raw phone number string; no formatting or checks are done here.
        CalreLorUnityBridge.CallStatic("registPhoneNumber", phoneNumber);
    }
    
    /**
     * @brief Query this device register phone number and sync targets
     * @date 2014-10-17
     * 
     */
    public static void QueryRegistedPhoneInfo() {
        CalreLorUnityBridge.CallStatic("queryRegistedPhoneInfo");
    }
    
    /*
	 *  @brief Get Friends list
     * Only returns except guest (Only guest )
     * 
	 * @date 2014-09-19
	 */
    public static void GetFriendsEx() {
        CalreLorUnityBridge.CallStatic("getFriendsEx");
    }
    
    /*
     *  @Enable debug mode
     *  true debug mode
     */
    public static void SetDebugMode(bool debugMode) {
        CalreLorUnityBridge.CallStatic("setDebugMode", debugMode);
    }

    public static void InitTimelineSession(string clanId){
        // The clan id chooses which timeline session the Java side sets up.
        CalreLorUnityBridge.CallStatic("initTimelineSession", clanId);
    }

    public static void DestroyTimelineSession(){
        CalreLorUnityBridge.CallStatic("destroyTimelineSession");
    }

    public static void OpenRefreshTimeline() {
        CalreLorUnityBridge.CallStatic("openRefreshTimeline");
    }

    public static void CloseRefreshTimeline() {
        CalreLorUnityBridge.CallStatic("closeRefreshTimeline");
    }
    
    public static void SendTimelineMessage(string message) {
        CalreLorUnityBridge.CallStatic("sendTimelineMessage", message);
    }

    public static void GetTimelineList() {
        CalreLorUnityBridge.CallStatic("getTimelineList");
    }

    public static void SetTimelineCheckInterval(int second) {
        // The interval is passed as an int number of seconds.
        CalreLorUnityBridge.CallStatic("setTimelineCheckInterval", second);
    }

    /*
     *  @Set iOS local push notification
     *  @date 2014-09-30
     *  @return always '-1'
     */
    public static double SetIOSLocalPush(IOSPushOption option) {
        // The option argument is never read, and nothing is sent to Java.
        return -1;
    }
    
    /*
     *  @Set Android local push notification
     *  @date 2014-09-30
     *  @return Android local notification unique ID
     */
    public static double SetAndroidLocalPush(AndroidPushOption option) {
        
        // A null option is logged and returns -1, the same value the iOS method returns, with no
        // bridge call made.
        if(null == option){
            print("localPushOption is null");
            return -1;
        }

        // Builds a JSON object whose keys match the option's field names. The numeric and bool
        // fields are always included, while Content, ImageResName, GameLogoResName, Ticker and
        // Title are added only when they are not null. A null string field therefore leaves its
        // key out rather than sending a JSON null.
        Dictionary<string, System.Object> localPushOption = new Dictionary<string, object>();
        
        localPushOption.Add("AfterTimeSecond", option.AfterTimeSecond);
        localPushOption.Add("Category", option.Category);
        if(null != option.Content) {
            localPushOption.Add("Content", option.Content);	
        }
        localPushOption.Add("Day", option.Day);	
        localPushOption.Add("Hours", option.Hours);
        
        if(null != option.ImageResName) {
            localPushOption.Add("ImageResName", option.ImageResName);
        }
        
        localPushOption.Add("IsPopup", option.IsPopup);
        localPushOption.Add("Minute", option.Minute);
        localPushOption.Add("Month", option.Month);
        localPushOption.Add("NotiType", option.NotiType);
        
        if(null != option.GameLogoResName) {
            localPushOption.Add("GameLogoResName", option.GameLogoResName);
        }
        if(null != option.Ticker) {
            localPushOption.Add("Ticker", option.Ticker);
        }
        if(null != option.Title) {
            localPushOption.Add("Title", option.Title);
        }
        localPushOption.Add("RingingEnabled", option.RingingEnabled);
        localPushOption.Add("VibrateEnabled", option.VibrateEnabled);
        localPushOption.Add("Year", option.Year);
        // The single JSON string is the only argument. The double that Java returns is the
        // notification id, and passing it to CancelLocalPush cancels that notification.
        string serializedObject = Json.Serialize(localPushOption);
        return CalreLorUnityBridge.CallStatic<double>("setLocalPush", serializedObject);
    }
    
    /*
     *  @Cancel local notification
     *  @date 2014-09-30
     */
    public static void CancelLocalPush(double localPushId) {
        // Takes the double id returned by SetAndroidLocalPush, passed back to Java unchanged.
        CalreLorUnityBridge.CallStatic("cancelLocalPush", localPushId);
    }
    
    /*
     *  @Cancel all local notifications
     *  @date 2014-09-30
     */
    public static void CancelAllLocalPush() {
        // Takes no id; unlike CancelLocalPush it is not limited to one notification.
        CalreLorUnityBridge.CallStatic("cancelAllLocalPush");
    }
    
    public static void SendStatisticsCode(string code, string statisticsValue) {
        // The code and the value string pass through as two separate arguments.
        CalreLorUnityBridge.CallStatic("sendStatisticsCode", code, statisticsValue);
    }
    
    public static void SetSystemPopupListener() {
        // Takes no arguments; nothing is passed on the C# side to receive popup events.
        CalreLorUnityBridge.CallStatic("setSystemPopupListener");
    }

}
