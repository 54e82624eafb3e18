using UnityEngine;

/// <summary>
/// Singleton that receives T-store results from the Java side through Unity messages and hands them
/// to the delegates supplied with the latest request.
/// </summary>
public class CalreLorTstoreHelper : MonoBehaviour{
    
    #region Android Bridge Method
    
    public string TSTORE_IAP_VERSOIN = "1.2";
    public delegate void TstoreReqOnSuceess(string msg);
    public delegate void TstoreReqOnFail(string msg);
    public delegate void TstorePaymentOnSuceess(string msg);
    public delegate void TstorePaymentOnFail(string msg);
    
    public static class TSTORE_COMMAND {
        public static string REQUEST_PURCHASE_HISTORY = "request_purchase_history";
        public static string CHECK_PURCHASABILITY = "check_purchasability";
        public static string REQUEST_PRODUCT_INFO = "request_product_info";
        public static string CHANGE_PRODUCT_PROPERTIES = "change_product_properties";
    }
    
    public static class TSTORE_ACTION {
        public static string SUBTRACT_POINTS = "subtract_points";            
        public static string CANCEL_SUBSCRIPTION = "cancel_subscription";      
    }
    
    /// <summary>
    /// This must match the GameObject name that Instance creates, because it is passed to
    /// TstoreInit as the target for messages from the Java side.
    /// </summary>
    private string tStoreCallbackMethod = "CalreLorTstoreHelper";
    private TstoreReqOnSuceess mOnSuccess;
    private TstoreReqOnFail mOnFail;
    private TstorePaymentOnSuceess mOnSuccessPayment;
    private TstorePaymentOnFail mOnFailPayment;
    
    /// <summary>
    /// The singleton is looked up once and then cached; if it is destroyed, the cached reference
    /// will no longer match a live object.
    /// </summary>
    private static CalreLorTstoreHelper instance = null;
    public static CalreLorTstoreHelper Instance {
        get {
            if( null == instance) {
                // An existing helper in the scene is reused first; a new GameObject is made only
                // when none is found.
                instance = FindObjectOfType(typeof( CalreLorTstoreHelper)) as CalreLorTstoreHelper;
                if( null == instance) {
                    GameObject go = new GameObject("CalreLorTstoreHelper");
                    instance = go.AddComponent(typeof( CalreLorTstoreHelper)) as CalreLorTstoreHelper;
                }
            }
            
            return instance;
        }
    }
    
    void Awake() {
        print("CalreLorTstoreHelper | Awake() ");
        // Kept alive across scene loads so that callbacks arriving after a scene change still find
        // a receiver.
        DontDestroyOnLoad(this);
    }
    
    /**
	 * @brief initialize t-store sdk
	 * @date 2014-04-08
	 * @param appId - store app id
	 * @param isTest - t-store test mode
	 */
    
    public void Init(string appId, bool isTest) {
        CalreLorPluginAndroid.TstoreInit(tStoreCallbackMethod, appId, isTest);      
    }
    
    /**
	 * @brief unbind t-store sdk
	 * @date 2014-04-08
	 */
    
    public void UnbindService() {
        CalreLorPluginAndroid.TstoreUnbindService();
    }
    
    /**
	 * @brief request purchase history
	 * @date 2014-04-08
	 * @param successDelegate - success callback mehtod
	 * @param failDelegate - fail callback mehtod
	 * @param productId -  product id list
	 */
    
    public void RequestPurchasHistory(TstoreReqOnSuceess successDelegate, TstoreReqOnFail failDelegate, string[] productIds) {
        // Only one request's delegates are held at a time; starting a second request before the
        // first replies replaces them, and the first reply then goes to the second request's
        // delegates.
        mOnSuccess = successDelegate;
        mOnFail = failDelegate;
        RequestCommand(TSTORE_COMMAND.REQUEST_PURCHASE_HISTORY, productIds, null);
    }
    
    /**
	 * @brief check purchasability
	 * @date 2014-04-08
	 * @param productId -  product id list
	 * @param successDelegate - success callback mehtod
	 * @param failDelegate - fail callback mehtod
	 * 
	 */
    
    public void CheckPurchasability(TstoreReqOnSuceess successDelegate, TstoreReqOnFail failDelegate, string[] productIds) {
        mOnSuccess = successDelegate;
        mOnFail = failDelegate;
        RequestCommand(TSTORE_COMMAND.CHECK_PURCHASABILITY, productIds, null);
    }
    
    /**
	 * @brief request product information
	 * @date 2014-04-08
	 * @param productId -  product id list
	 * @param successDelegate - success callback mehtod
	 * @param failDelegate - fail callback mehtod
	 * 
	 */
    public void RequestProductInfo(TstoreReqOnSuceess successDelegate, TstoreReqOnFail failDelegate, string[] productIds) {
        mOnSuccess = successDelegate;
        mOnFail = failDelegate;
        RequestCommand(TSTORE_COMMAND.REQUEST_PRODUCT_INFO, productIds, null);
    }
    
    /**
	 * @brief substruct Points
	 * @date 2014-04-08
	 * @param successDelegate - success callback mehtod
	 * @param failDelegate - fail callback mehtod
	 * @param productId - product id for substruct point
	 * @param isPaidItem - if this value is set 'false', transaction is not recored in the T-Store server.
	 */
    
    
    public void SubstractPoints(TstoreReqOnSuceess successDelegate, TstoreReqOnFail failDelegate, string productId, bool isPaidItem) {
        mOnSuccess = successDelegate;
        mOnFail = failDelegate;
        CalreLorPluginAndroid.TstoreSustractPoints(productId, isPaidItem);
    }
    
    /**
	 * @brief substruct Points
	 * @date 2014-04-08
	 * @param successDelegate - success callback mehtod
	 * @param failDelegate - fail callback mehtod
	 * @param productIds - product id list for products to substruct points
	 */
    
    
    public void SubstractPoints(TstoreReqOnSuceess successDelegate, TstoreReqOnFail failDelegate, string[] productIds) {
        mOnSuccess = successDelegate;
        mOnFail = failDelegate;
        RequestCommand(TSTORE_COMMAND.CHANGE_PRODUCT_PROPERTIES, productIds, TSTORE_ACTION.SUBTRACT_POINTS);
    }
    
    /**
	 * @brief cancel subscription product
	 * @date 2014-04-08
	 * @param productIds - product id list for products to cancel subscription
	 */
    
    public void CancelSubscription(TstoreReqOnSuceess successDelegate, TstoreReqOnFail failDelegate, string[] productIds) {
        mOnSuccess = successDelegate;
        mOnFail = failDelegate;
        RequestCommand(TSTORE_COMMAND.CHANGE_PRODUCT_PROPERTIES, productIds, TSTORE_ACTION.CANCEL_SUBSCRIPTION);
    }
    
    private void RequestCommand(string tStoreCommand, string[] productIds, string tStoreAction) {
        CalreLorPluginAndroid.TstoreReqeustCommand(tStoreCommand, productIds, tStoreAction);
    }
    
    /**
	 *  @brief purchse item
	 *	@date 2014-04-08
	 *  @param successDelegate - success callback mehtod
	 *  @param failDelegate - fail callback mehtod
	 *  @param productId - product id
	 */
    
    public void RequestPayment(TstorePaymentOnSuceess successDelegate, TstorePaymentOnFail failDelegate, string productId,
                               string productName = null, string tId = null, string bpInfo = null) {
        mOnSuccessPayment = successDelegate;
        mOnFailPayment = failDelegate;
        CalreLorPluginAndroid.TstoreReqeustPayment(productId, productName, tId, bpInfo);
    }

    public string GetReciptString(string productId) {
        return CalreLorPluginAndroid.GetCylarixTstoreReceitpString(productId);
    }
    #endregion

 	// callback method for TStore wrapper
    
    public void onReqeustCommand(string msg) {
        // Success and fail delegates are cleared separately, so after a success the fail delegate
        // from the same request stays set until a later request replaces it.
        print ("in Unity, onRequestCommand msg:" + msg);
        if (mOnSuccess != null) {
            mOnSuccess(msg);
            // Cleared after the call so that one request's reply fires its delegate at most once.
            mOnSuccess = null;
        }
    }

    public void onFailedToReqeustCommand(string msg) {
        print ("in Unity, onFailedToReqeustCommand msg:" + msg);
        if (mOnFail != null) {
            mOnFail(msg);
            mOnFail = null;
        }
    }
    
    /// <summary>
    /// Unlike the command callbacks, the payment delegates are never cleared, so a repeated
    /// callback calls the same delegate again.
    /// </summary>
    public void onRequestPayment(string msg) {
        print ("in Unity, onRequestPayment msg:" + msg);
        if (mOnSuccessPayment != null) {
            mOnSuccessPayment(msg);
        }
    }
    
    public void onFailedToRequestPayment(string msg) {
        print ("in Unity, onFailedToRequestPayment msg:" + msg);
        if (mOnFailPayment != null) {
            mOnFailPayment(msg);
        }
    }

}
