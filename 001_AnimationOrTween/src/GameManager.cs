/*
 * Runs the game's startup and login sequence as a singleton that survives scene loads.
 * InitGameSetting binds the Initial scene's UI. InitCalreLor registers a nested listener for the
 * platform plugin, and its callbacks lead on to the network check, the start button, session
 * validation and the local user. Then come the asset bundle and version checks, the language file,
 * text assets, the lobby connection, and a chain of server data requests that ends with the store
 * item list. The state field records the pending step so the shared dialog's Yes and No buttons
 * resume or retry it. ReLogin resets the static flags and returns to the Initial scene, where
 * LevelWasLoaded restarts the flow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using Party;
using tellalix;
using tellalix.protocol;
using UnityEngine;
using WrtSoundEffect;
using mmr.cylarix;

/// <summary>
/// Registered with the initial dialog through SetListener, so the dialog's buttons call back into
/// this class. Awake keeps exactly one instance and destroys later copies.
/// </summary>
public class GameManager : MonoBehaviour, IInitialDialogController
{
    /// <summary>
    /// Navigation target held in the static defaultPath across scene loads. The static constructor
    /// and InitializeStaticValue both set it back to DEFAULT_PATH_NONE.
    /// </summary>
    public enum DefaultPath
    {
        DEFAULT_PATH_NONE,
        DEFAULT_PATH_MAIN,
        DEFAULT_PATH_MISSION,
        DEFAULT_PATH_SELECT_CAR,
        DEFAULT_PATH_PURCHASE
    }

    /// <summary>
    /// The startup step that the dialog buttons act on. OnTouchYes and OnTouchNo switch on the
    /// current value, so most methods that open the dialog set the state just before showing it.
    /// ShowNetworkCheckError is an exception: it leaves the state unchanged, so a Retry repeats the
    /// step that was pending.
    /// </summary>
    public enum GameManagerState
    {
        Init,
        CheckNetwork,
        CalreLorLogin,
        CheckAssetBundle,
        GoTestBed,
        PassValidation,
        LoginSuccess,
        LoginFail,
        GameDataReceive,
        GameDataReceiveComplete,
        LogoutSuccess,
        LogoutFail,
        LoadStoreItemFail,
        ProtocolTestEnd,

        /// <summary>
        /// Set only by OnVersionCheckComplete. On Yes, ServerEmergency quits the app, and both
        /// update states open the install URL and quit. On No, only ClientUpdateOrCancel does
        /// anything: it continues with the asset download.
        /// </summary>
        ServerEmergency,
        ClientUpdateForce,
        ClientUpdateOrCancel
    }

	/// <summary>
	/// Kept in the static purchasePathMode and reset to PATH_NONE by InitializeStaticValue.
	/// </summary>
	public enum PurchasePath
	{
		PATH_NONE,
		PATH_MAIN,
		PATH_GARAGE,
		PATH_GARAGE_TUNING
	}

    /// <summary>
    /// The values are explicit, so casts between this enum and int keep these exact numbers;
    /// RACE_NONE is 0, the enum's default value.
    /// </summary>
    public enum RaceMode
    {
        RACE_NONE = 0,
        RACE_MISSION = 490,
        RACE_LEAGUE = 491,
        RACE_CHALLENGE = 492,
        RACE_SPECIAL_MISSION = 493,
        RACE_CLAN_MISSION = 494,
        RACE_CLAN_MATCH_RECORD = 495,
        RACE_CLAN_MATCH_ATTACK = 496,
        RACE_CLAN_MATCH_DEFENCE = 497
    }

    /// <summary>
    /// Has the same shape as the Action&lt;Action&lt;int&gt;&gt; requests that StartReceiveData
    /// runs: a call that reports an int result to the callback it is given.
    /// </summary>
    private delegate void RequestData(Action<int> OnComplete);
    /// <summary>
    /// Receives the platform plugin's callbacks once InitCalreLor pushes an instance to
    /// CylarixAPICallbackMgr. Most handlers only write the callback name, often followed by CRLF
    /// and the message, into the static callBackMsg. The handlers that act drive the login:
    /// onInitialize leads to CheckNetwork, onValidSession and onLogin request the local user, and
    /// onLocalUser moves on to CheckAssetBundle. Being nested, it reaches the manager's private
    /// statics and methods, and it calls the manager through GameManager.instance.
    /// </summary>
    private class CylarixAPIListener : CylarixAPIInterface
    {
        private GameManager parent;

        /// <summary>
        /// The single timeline receiver that the six timeline callbacks forward to. While it is
        /// null, those callbacks drop their message.
        /// </summary>
        private ITimeline uiTimeline;

        public CylarixAPIListener(GameManager _parent)
        {
            parent = _parent;
        }

        /// <summary>
        /// Replaces any earlier receiver; only one is held at a time.
        /// </summary>
        public void RegisterTimeline(ITimeline timeline)
        {
            uiTimeline = timeline;
        }

        /// <summary>
        /// After this the timeline callbacks are ignored until a receiver is registered again.
        /// </summary>
        public void UnregisterTimeline()
        {
            uiTimeline = null;
        }

        public void onSystemPopup(string msg)
        {
        }

        /// <summary>
        /// The session is stopped and then started, so it restarts cleanly after initialization.
        /// Next the country-specific logos are shown and the network check runs, which ends at the
        /// start button or at the network error dialog.
        /// </summary>
        public void onInitialize(string msg)
        {
            callBackMsg = "onInitialize";
            CalreLorPlugin.CylarixStopSession();
            CalreLorPlugin.CylarixStartSession();
            GameManager.instance.ShowTitleLogo();
            GameManager.instance.CheckNetwork();
        }

        public void onFailedToInitialize(string msg)
        {
            callBackMsg = "onFailedToInitialize\r\n" + msg;
        }

        /// <summary>
        /// A valid session skips the plugin login and asks directly for the local user, so the flow
        /// continues in onLocalUser.
        /// </summary>
        public void onValidSession(string msg)
        {
            callBackMsg = "onValidSession\r\n" + msg;
            CalreLorPlugin.GooglePlayOnStart();
            CalreLorPlugin.LocalUser();
        }

        /// <summary>
        /// Without a valid session the plugin login runs. Its outcome arrives in onLogin or
        /// onFailedToLogin.
        /// </summary>
        public void onInvalidSession(string msg)
        {
            callBackMsg = "onInvalidSession\r\n" + msg;
            CalreLorPlugin.Login();
        }

        /// <summary>
        /// A successful login continues the same way as a valid session, by requesting the local
        /// user.
        /// </summary>
        public void onLogin(string msg)
        {
            callBackMsg = "onLogin\r\n" + msg;
            string accessToken = CalreLorPlugin.GetAccessToken();
            CalreLorPlugin.LocalUser();
        }

        /// <summary>
        /// Setting the login state makes the "Retry" button rerun StartCalreLorProcess through
        /// OnTouchYes.
        /// </summary>
        public void onFailedToLogin(string msg)
        {
            callBackMsg = "onFailedToLogin\r\n" + msg;
            GameManager.instance.hubState = GameManager.GameManagerState.CalreLorLogin;
            NGUITools.SetActive(GameManager.instance.dialog.gameObject, true);
            // One button only. OnTouchYes has a CalreLorLogin case; OnTouchNo has none, so No
            // would do nothing in this state.
            GameManager.instance.dialog.TypeConvertTo(DialogController.DialogType.OneButton);
            GameManager.instance.dialog.ShowMessage("Failed to login.", "Retry");
        }

        /// <summary>
        /// A plugin logout goes through the full ReLogin reset and a return to the Initial scene.
        /// </summary>
        public void onLogout(string msg)
        {
            callBackMsg = "onLogout\r\n" + msg;
            GameManager.instance.ReLogin();
        }

        public void onFailedToLogout(string msg)
        {
            callBackMsg = "onFailedToLogout\r\n" + msg;
        }

        public void onUnRegister(string msg)
        {
            callBackMsg = "onUnRegister\r\n" + msg;
        }

        public void onFailedToUnRegister(string msg)
        {
            callBackMsg = "onFailedToUnRegister\r\n" + msg;
        }

        /// <summary>
        /// Missing "result", "user_id" or "nick_name" entries leave the previous values, and
        /// InitCalreLor set playerID to 0. Convert.ToInt64 returns 0 for a null string and throws
        /// FormatException for a non-numeric one.
        /// </summary>
        public void onLocalUser(string msg)
        {
            callBackMsg = "onLocalUser";
            Dictionary<string, object> json = MiniJSON.Json.Deserialize(msg) as Dictionary<string, object>;
            if (json.ContainsKey("result"))
            {
                Dictionary<string, object> result = (Dictionary<string, object>)json["result"];
                if (result.ContainsKey("user_id"))
                {
                    string userId = result["user_id"] as string;
                    // For example, user_id "12345" becomes playerID 12345. The access token is
                    // stored together with the id.
                    AuthConnector.playerID = Convert.ToInt64(userId);
                    AuthConnector.cylarixAccessToken = CalreLorPlugin.GetAccessToken();
                }
                if (result.ContainsKey("nick_name"))
                {
                    string calreLorNickName = result["nick_name"] as string;
                    GameManager.calreLorNickName = calreLorNickName;
                }
            }
            // The plugin country drives two values: cylarixCountryGroup through SetCountryGroup,
            // and the auth country code. For example, "FR" gives group 2 and CountryCode "FR".
            GameManager.instance.SetDescription("Login Complete.");
            string country = CalreLorPlugin.GetCountry();
            SetCountryGroup(country);
            AuthConnector.instance.CountryCode = country;
            Partytrack.start(0, "YOUR_PARTYTRACK_APP_KEY");
            // playerID is set above before it is passed as the tracking client id string. With no
            // user_id entry it is sent as "0", the value InitCalreLor left.
            Partytrack.setConfigure(Partytrack.ClientID, AuthConnector.playerID.ToString());
            // The plugin part of the login ends here; the resource and version checks follow.
            GameManager.instance.CheckAssetBundle();
        }

        public void onFailedToLocalUser(string msg)
        {
            callBackMsg = "onFailedToLocalUser\r\n" + msg;
        }

        public void onSendMessage(string msg)
        {
            callBackMsg = "onSendMessage\r\n" + msg;
        }

        public void onFailedToSendMessage(string msg)
        {
            callBackMsg = "onFailedToSendMessage\r\n" + msg;
        }

        public void onFriends(string msg)
        {
            callBackMsg = "onFriends";
        }

        public void onFailedToFriends(string msg)
        {
            callBackMsg = "onFailedToFriends\r\n" + msg;
        }

        public void onInviteBySms(string msg)
        {
            callBackMsg = "onInviteBySms\r\n" + msg;
        }

        public void onFailedToInviteBySms(string msg)
        {
            callBackMsg = "onFailedToInviteBySms\r\n" + msg;
        }

        public void onShowProfilePage(string msg)
        {
            callBackMsg = "onShowProfile\r\n" + msg;
        }

        public void onShowArticlePage(string msg)
        {
            callBackMsg = "onShowArticlePage\r\n" + msg;
        }

        public void onShowArticleContentPage(string msg)
        {
            callBackMsg = "onShowArticleContentPage\r\n" + msg;
        }

        public void onShowLoginGuidePage(string msg)
        {
            callBackMsg = "onShowLoginGuidePage\r\n" + msg;
            // MiniJSON returns integer values as long, so statusCode is unboxed as long. The
            // statusCode, oldUserId and newUserId keys are read with the indexer, which throws
            // KeyNotFoundException if a key is absent.
            Dictionary<string, object> json = MiniJSON.Json.Deserialize(msg) as Dictionary<string, object>;
            long statusCode = (long)json["statusCode"];
            // Only status 1000 with a result entry is acted on. Any other status keeps the current
            // account.
            if (statusCode == 1000 && json.ContainsKey("result"))
            {
                Dictionary<string, object> result = (Dictionary<string, object>)json["result"];
                string oldUserId = (string)result["oldUserId"];
                string newUserId = (string)result["newUserId"];
                // Equal ids leave everything as it is. A different id stores the new id and token,
                // sets isDirectReLogin, and runs ReLogin. When LevelWasLoaded sees that flag it
                // calls Login directly, without reinitializing the plugin.
                if (newUserId != oldUserId)
                {
                    // Convert.ToInt64 parses the decimal string, for example "678" to 678.
                    AuthConnector.playerID = Convert.ToInt64(newUserId);
                    AuthConnector.cylarixAccessToken = CalreLorPlugin.GetAccessToken();
                    isDirectReLogin = true;
                    GameManager.instance.ReLogin();
                }
            }
        }

        public void onShowAccountSettingPage(string msg)
        {
            callBackMsg = "onShowAccountSettingPage\r\n" + msg;
        }

        public void onAndroidPushMessage(string msg)
        {
            callBackMsg = "onAndroidPushMessage\r\n";
        }

        public void onIOSPushMessage(string msg)
        {
            callBackMsg = "onIOSPushMessage\r\n";
        }

        public void onRequestGameFriend(string msg)
        {
            callBackMsg = "onRequestGameFriend\r\n" + msg;
        }

        public void onFailedToRequestGameFriend(string msg)
        {
            callBackMsg = "onFailedToRequestGameFriend\r\n" + msg;
        }

        public void onAcceptFriend(string msg)
        {
            callBackMsg = "onAcceptFriend\r\n" + msg;
        }

        public void onFailedToAcceptFriend(string msg)
        {
            callBackMsg = "onFailedToAcceptFriend\r\n" + msg;
        }

        public void onRefuseFriend(string msg)
        {
            callBackMsg = "onRefuseFriend\r\n" + msg;
        }

        public void onFailedToRefuseFriend(string msg)
        {
            callBackMsg = "onFailedToRefuseFriend\r\n" + msg;
        }

        public void onGetFriendRequestList(string msg)
        {
            callBackMsg = "onGetFriendRequestList\r\n";
            CalreLorPlugin.ShowDialog("onGetFriendRequestList", msg);
        }

        public void onFailedToGetFriendRequestList(string msg)
        {
            callBackMsg = "onFailedToGetFriendRequestList\r\n";
        }

        public void onRandomGameUserList(string msg)
        {
            callBackMsg = "onRandomGameUserList\r\n";
            CalreLorPlugin.ShowDialog("onRandomGameUserList", msg);
        }

        public void onFailedToRandomGameUserList(string msg)
        {
            callBackMsg = "onRandomGameUserList\r\n" + msg;
        }

        public void onStoreLinkUrl(string msg)
        {
            callBackMsg = "onStoreLinkUrl\r\n" + msg;
        }

        public void onFailedToStoreLinkUrl(string msg)
        {
            callBackMsg = "onFailedToStoreLinkUrl\r\n" + msg;
        }

        public void onSendSms(string msg)
        {
            callBackMsg = "onSendSms\r\n" + msg;
        }

        public void onFailedToSendSms(string msg)
        {
            callBackMsg = "onFailedToSendSms\r\n" + msg;
        }

        public void onModifyNickName(string msg)
        {
            callBackMsg = "onModifyNickName\r\n" + msg;
        }

        public void onFailedToModifyNickName(string msg)
        {
            callBackMsg = "onFailedToModifyNickName\r\n" + msg;
        }

        public void onGetSmsAuthCode(string msg)
        {
        }

        public void onFailedToGetSmsAuthCode(string msg)
        {
        }

        public void onGetRejoinTimestamp(string msg)
        {
        }

        public void onFailedToGetRejoinTimestamp(string msg)
        {
        }

        public void onVerifySmsCode(string msg)
        {
        }

        public void onFailedToVerifySmsCode(string msg)
        {
        }

        public void onQueryUserForReward(string msg)
        {
            callBackMsg = "onQueryUserForReward\r\n" + msg;
        }

        public void onFailedToQueryUserForReward(string msg)
        {
            callBackMsg = "onFailedToQueryUserForReward\r\n" + msg;
        }

        public void onOldUser(string msg)
        {
            callBackMsg = "onOldUser\r\n" + msg;
        }

        public void onFailedToOldUser(string msg)
        {
            callBackMsg = "onFailedToOldUser\r\n" + msg;
        }

        public void onShowClanArticlePage(string msg)
        {
            callBackMsg = "onShowClanArticlePage\r\n" + msg;
        }

        public void onGetRecommendCodeFromSMSMMS(string msg)
        {
            callBackMsg = "onGetRecommendCodeFromSMSMMS\r\n";
        }

        public void onFailedToGetRecommendCodeFromSMSMMS(string msg)
        {
            callBackMsg = "onFailedToGetRecommendCodeFromSMSMMS\r\n" + msg;
        }

        public void onHasNewArticle(string msg)
        {
            // Caches the plugin's answer. Once it is true, HasNewArticle stops querying, and
            // InitializeStaticValue does not reset this flag.
            Dictionary<string, object> json = MiniJSON.Json.Deserialize(msg) as Dictionary<string, object>;
            if (json.ContainsKey("result"))
            {
                Dictionary<string, object> result = (Dictionary<string, object>)json["result"];
                // The value must be a JSON boolean; the unboxing cast fails for anything else.
                isNewArticle = (bool)result["isExist"];
            }
        }

        public void onHasNewClanArticle(string msg)
        {
            // A single flag covers every clan: once it is true for one clan number,
            // HasNewClanArticle makes no query for any clan.
            Dictionary<string, object> json = MiniJSON.Json.Deserialize(msg) as Dictionary<string, object>;
            if (json.ContainsKey("result"))
            {
                Dictionary<string, object> result = (Dictionary<string, object>)json["result"];
                isNewClanArticle = (bool)result["isExist"];
            }
        }

        public void onRegistPhoneNumber(string msg)
        {
        }

        public void onFailedToRegistPhoneNumber(string msg)
        {
        }

        public void onQueryRegistedPhoneInfo(string msg)
        {
        }

        public void onFailedToQueryRegistedPhoneInfo(string msg)
        {
        }

        public void onGetFriendsEx(string msg)
        {
        }

        public void onFailedToGetFriendsEx(string msg)
        {
        }

        public void onSendTimelineMessage(string msg)
        {
            // Forwarded only while a receiver is registered through GameManager.RegisterTimeline.
            if (uiTimeline != null)
            {
                uiTimeline.OnSendTimelineMessage(msg);
            }
        }

        public void onFailedToSendTimelineMessage(string msg)
        {
            if (uiTimeline != null)
            {
                uiTimeline.OnFailedToSendTimelineMessage(msg);
            }
        }

        public void onGetTimelineList(string msg)
        {
            if (uiTimeline != null)
            {
                uiTimeline.OnGetTimelineList(msg);
            }
        }

        public void onInitTimeline(string msg)
        {
            if (uiTimeline != null)
            {
                uiTimeline.OnInitTimeline(msg);
            }
        }

        public void onNewTimeline(string msg)
        {
            if (uiTimeline != null)
            {
                uiTimeline.OnNewTimeline(msg);
            }
        }

        public void onRefreshTimeline(string msg)
        {
            if (uiTimeline != null)
            {
                uiTimeline.OnRefreshTimeline(msg);
            }
        }
    }

    /// <summary>
    /// Text of the most recent plugin callback. Each handler overwrites it.
    /// </summary>
    private static string callBackMsg = "CalreLor MMR Revol";

    /// <summary>
    /// Set by the first Awake and read through instance, including by the listener's callbacks.
    /// </summary>
    public static GameManager m_instance;

    /// <summary>
    /// Backing field for raceMode. Other scenes read and write it through the static property.
    /// </summary>
    private static RaceMode mRaceMode = RaceMode.RACE_NONE;

    private static PurchasePath mPurchasePathMode = PurchasePath.PATH_NONE;

    private static DefaultPath mDefaultPath = DefaultPath.DEFAULT_PATH_NONE;

    public int prioty_1_last_no;

    public int prioty_2_last_no;

    public bool isPrioty_1 = true;

    /// <summary>
    /// Static navigation and race flags shared across scenes. The static constructor gives them
    /// their start values, and InitializeStaticValue restores the same values on ReLogin.
    /// </summary>
    public static int selectCar = 0;

    public static bool isShowEventPopup = false;

    public static bool isGarageMode = false;

    public static bool isIgnoreNoBuildCar = false;

    public static bool isGoPurchaseParts = false;

    public static bool isGoGarage = false;

    public static bool isRaceRetry = false;

    public static bool isPlayMission = false;

    public static bool needMissionAnimation;

    public static bool needSpecialMissionAnimation;

    public static bool isPlayLeague = false;

    public static bool isPlayChallenge = false;

    public static bool isPlaySpecialMission = false;

    public static bool isPlayClanMission = false;

    public static bool isPlayClanMatchRecord = false;

    public static bool isPlayClanMatchAttack = false;

    public static bool isPlayClanMatchDefence = false;

    /// <summary>
    /// Set when onShowLoginGuidePage sees an account switch. LevelWasLoaded reads it once, clears
    /// it, and logs in directly.
    /// </summary>
    public static bool isDirectReLogin = false;

    public static bool goToSpecialMissionMain = false;

    public static bool goClanner = false;

    public static bool isMissionBack = false;

    public static bool isLeagueBack = false;

    /// <summary>
    /// Set true by InitGameSetting on the listed older iOS device generations.
    /// </summary>
    public static bool slowHardware = false;

    public static int tutorialIndex = 0;

    /// <summary>
    /// Cached results of the plugin's new-article queries. They are written in the listener
    /// callbacks and checked before each query.
    /// </summary>
    public static bool isNewArticle = false;

    public static bool isNewClanArticle = false;

    /// <summary>
    /// Title and logo objects under the camera's Panel. Each load of the Initial scene binds them
    /// again, because that scene's objects are new.
    /// </summary>
    private GameObject m_goTitleLogoCN;

    private GameObject m_goTitleLogoENG;

    private GameObject m_goTitleLogoJP;

    private GameObject m_goLogoChoq;

    private GameObject m_goLogoChoqEng;

    private GameObject m_goLogoNissan;

    private GameObject m_goLogoKia;

    /// <summary>
    /// Nickname from the plugin's local user. RequestPlayerInfoForMain compares the server's
    /// nickname with it and sends the server's one to the plugin when they differ.
    /// </summary>
    public static string calreLorNickName;

    /// <summary>
    /// 1 or 2 for a listed country code, 0 for any other code. Set only through SetCountryGroup.
    /// </summary>
    public static short cylarixCountryGroup;

    /// <summary>
    /// The values are string arrays stored as object, so SetCountryGroup casts them back before
    /// scanning.
    /// </summary>
    private static Dictionary<short, object> countryGroupDic;

    /// <summary>
    /// Created anew by each InitCalreLor call. RegisterTimeline and UnregisterTimeline do nothing
    /// while it is null.
    /// </summary>
    private CylarixAPIListener listener;

    public LoadingScreenController m_scriptLoadingScreenController;

    /// <summary>
    /// UI camera that every UI lookup starts from. Found in OnStart and again on each Initial scene
    /// load.
    /// </summary>
    private GameObject goCamera;

    /// <summary>
    /// A private copy made by SetLimitItem. It stays null until a non-null dictionary is passed.
    /// </summary>
    private static Dictionary<short, game_shop_product_info> mLimitItemDic;

    /// <summary>
    /// Set by OnLevelWasLoaded and consumed in the next Update, so LevelWasLoaded does its work
    /// from Update, not from the load callback.
    /// </summary>
    private bool levelLoaded = false;

    private Transform m_transform;

    /// <summary>
    /// Current startup step, read by OnTouchYes and OnTouchNo. The listener sets it through
    /// hubState.
    /// </summary>
    private GameManagerState state;

    [HideInInspector]
    public InitialDialogController dialog;

    private GameSettings m_settings;

    private UISprite bgDesc;

    private UILabel description;

    private UIButton btnStart;

    private UIPanel panelTestBed;

    private UIPanel panelStart;

    /// <summary>
    /// Set by ReLogin and on an expired authentication key; cleared by InitializeStaticValue.
    /// </summary>
    private static bool isReAgreeCalreLor;

    /// <summary>
    /// Number of OnProtocolTestComplete calls awaited before the end-of-test dialog appears.
    /// </summary>
    [HideInInspector]
    public int protocolTestCount;

    /// <summary>
    /// Counts completed protocol test requests. It returns to 0 when the target is reached.
    /// </summary>
    private int protocolCompleteCount;

    public static bool isGameCenterReLogin;

    /// <summary>
    /// Set true on each LoginFast. When true, StartReceiveData goes straight to InitStoreItemList.
    /// When false it shows a "Go" dialog, whose Yes in state GameDataReceiveComplete leads to the
    /// same call.
    /// </summary>
    private bool loginFast = true;

    public static GameManager instance
    {
        get
        {
            return m_instance;
        }
    }

    /// <summary>
    /// Lets the listener set CalreLorLogin before it shows its retry dialog, so Yes reruns
    /// StartCalreLorProcess.
    /// </summary>
    public GameManagerState hubState
    {
        get
        {
            return state;
        }
        set
        {
            state = value;
        }
    }

    public static RaceMode raceMode
    {
        get
        {
            return mRaceMode;
        }
        set
        {
            mRaceMode = value;
        }
    }

    public static PurchasePath purchasePathMode
    {
        get
        {
            return mPurchasePathMode;
        }
        set
        {
            mPurchasePathMode = value;
        }
    }

    public static DefaultPath defaultPath
    {
        get
        {
            return mDefaultPath;
        }
        set
        {
            mDefaultPath = value;
        }
    }

    public GameSettings settings
    {
        get
        {
            return m_settings;
        }
    }

    /// <summary>
    /// Null until SetLimitItem receives a non-null dictionary, and null again after it receives
    /// null.
    /// </summary>
    public static Dictionary<short, game_shop_product_info> limitItemDic
    {
        get
        {
            return mLimitItemDic;
        }
    }

    /// <summary>
    /// Runs once, before the type is first used. Sets every static to its start value and builds
    /// the country-code table.
    /// </summary>
    static GameManager()
    {
        callBackMsg = "CalreLor MMR Revol";
        mRaceMode = RaceMode.RACE_NONE;
        mPurchasePathMode = PurchasePath.PATH_NONE;
        mDefaultPath = DefaultPath.DEFAULT_PATH_NONE;
        selectCar = 0;
        isShowEventPopup = false;
        isGarageMode = false;
        isIgnoreNoBuildCar = false;
        isGoPurchaseParts = false;
        isGoGarage = false;
        isRaceRetry = false;
        isPlayMission = false;
        needMissionAnimation = false;
        needSpecialMissionAnimation = false;
        isPlayLeague = false;
        isPlayChallenge = false;
        isPlaySpecialMission = false;
        isPlayClanMission = false;
        isPlayClanMatchRecord = false;
        isPlayClanMatchAttack = false;
        isPlayClanMatchDefence = false;
        isDirectReLogin = false;
        goToSpecialMissionMain = false;
        goClanner = false;
        isMissionBack = false;
        isLeagueBack = false;
        slowHardware = false;
        tutorialIndex = 0;
        isNewArticle = false;
        isNewClanArticle = false;
        calreLorNickName = string.Empty;
        cylarixCountryGroup = 0;
        // Key 1 and key 2 each map to an array of two-letter uppercase country codes.
        // SetCountryGroup compares against these exactly.
        Dictionary<short, object> countryGroups = new Dictionary<short, object>
		{ 
			{ 
				1, 
				new string[]
				{
					"AD", "VA", "RU", "UA", "BY", "MD", "AL", "GE", "AM", "TR",
					"SM", "MK", "LI", "CA", "US", "MX", "BB", "AG", "GD", "KN",
					"LC", "VC", "BS", "DM", "CU", "DO", "HT", "TT", "AZ", "BT",
					"IN", "PK", "AF", "LK", "MM", "LB", "JO", "SY", "IQ", "KW",
					"SA", "YE", "OM", "AE", "BH", "QA", "MN", "NP", "IR", "UZ",
					"TJ", "KG", "TM", "JP", "KR", "VN", "HK", "MO", "KH", "LA",
					"CN", "TW", "BD", "MV", "MY", "AU", "ID", "TL", "PH", "TH",
					"SG", "BN", "NZ", "NR", "PG", "TO", "SB", "VU", "FJ", "KI",
					"WS", "FM", "MH", "PW", "TV", "NU", "EG", "DZ", "MA", "TN",
					"LY", "GM", "SN", "MR", "ML", "GN", "CI", "BF", "NE", "TG",
					"BJ", "MU", "LR", "SL", "GH", "NG", "TD", "CF", "CM", "CV",
					"ST", "GQ", "GA", "CG", "CD", "AO", "GW", "SC", "SD", "RW",
					"ET", "SO", "DJ", "KE", "TZ", "UG", "BI", "MZ", "ZM", "MG",
					"ZW", "NA", "MW", "LS", "BW", "SZ", "KM", "ZA", "ER", "SS",
					"BZ", "GT", "SV", "HN", "NI", "CR", "PA", "PE", "AR", "BR",
					"CO", "VE", "BO", "GY", "EC", "PY", "SR", "UY", "MC", "JM",
					"KZ", "XK", "IL", "CL"
				}
			}, 
			{ 
				2, 
				new string[]
				{
					"GR", "NL", "BE", "FR", "ES", "HU", "BA", "HR", "RS", "IT",
					"RO", "CH", "CZ", "SK", "AT", "GB", "DK", "SE", "NO", "FI",
					"LT", "LV", "EE", "PL", "DE", "PT", "DE", "GI", "PT", "LU",
					"IE", "IS", "MT", "CY", "BG", "FO", "ME", "PR", "VG", "BM",
					"AN", "AW", "AI", "TC", "AS", "PF", "CK", "RE", "SI"
				}
			}
		};
		countryGroupDic = countryGroups;
		mLimitItemDic = null;
		isReAgreeCalreLor = false;
		isGameCenterReLogin = false;
	}

    /// <summary>
    /// Linear scan with exact, case-sensitive string equality. "JP" sets group 1 and "FR" sets
    /// group 2. "jp", "", an unlisted code or null all fall through to 0, because == on strings
    /// does not throw for null. The first match returns at once.
    /// </summary>
    public static void SetCountryGroup(string countryCode)
    {
        foreach (KeyValuePair<short, object> item in countryGroupDic)
        {
            string[] codes = (string[])item.Value;
            for (int i = 0; i < codes.Length; i++)
            {
                if (codes[i] == countryCode)
                {
                    cylarixCountryGroup = item.Key;
                    return;
                }
            }
        }
        cylarixCountryGroup = 0;
    }

    /// <summary>
    /// The old dictionary is cleared before it is dropped, so any code still holding it from
    /// limitItemDic sees it empty. The argument is copied, so later changes by the caller don't
    /// reach this class. Passing null leaves limitItemDic null.
    /// </summary>
    public static void SetLimitItem(Dictionary<short, game_shop_product_info> itemDic)
    {
        if (mLimitItemDic != null)
        {
            mLimitItemDic.Clear();
            mLimitItemDic = null;
        }
        if (itemDic != null)
        {
            mLimitItemDic = new Dictionary<short, game_shop_product_info>(itemDic);
        }
    }

    /// <summary>
    /// The first instance becomes the singleton and is kept across scene loads. Any later copy
    /// destroys its whole GameObject and never runs OnAwake.
    /// </summary>
    private void Awake()
    {
        if (m_instance == null)
        {
            m_instance = this;
            UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
            OnAwake();
        }
        else
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    /// <summary>
    /// Destroy takes effect only at the end of the frame, so a duplicate can still receive Start.
    /// This check keeps OnStart to the singleton.
    /// </summary>
    private void Start()
    {
        if (m_instance == this)
        {
            OnStart();
        }
    }

    /// <summary>
    /// Only marks the load; Update runs LevelWasLoaded on the next frame.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        if (!levelLoaded)
        {
            levelLoaded = true;
        }
    }

    private void Update()
    {
        // Cleared before the call, so the work runs once per load.
        if (levelLoaded)
        {
            levelLoaded = false;
            LevelWasLoaded();
        }
    }

    /// <summary>
    /// Non-empty text shows the background and sets the label, but only once bgDesc is bound, so
    /// earlier calls do nothing. Empty text hides the background and leaves the label's last text
    /// in place.
    /// </summary>
    public void SetDescription(string str)
    {
        if (str != string.Empty && bgDesc != null)
        {
            NGUITools.SetActive(bgDesc.gameObject, true);
            description.text = str;
        }
        else if (str == string.Empty)
        {
            NGUITools.SetActive(bgDesc.gameObject, false);
        }
    }

    private void OnAwake()
    {
        // Caches the transform that InitGameSetting searches for its "Setting" child.
        m_transform = base.transform;
    }

    /// <summary>
    /// The camera must be found before InitGameSetting looks up its children. The UI must be bound
    /// before InitCalreLor, because the platform callbacks use the dialog and the logos.
    /// </summary>
    private void OnStart()
    {
        state = GameManagerState.Init;
        // The absolute path matches the root object UI and its child Camera.
        goCamera = GameObject.Find("/UI/Camera").gameObject;
        InitGameSetting();
        InitCalreLor();
    }

    /// <summary>
    /// Picks the title and logos from the plugin country. CN shows the CN title. JP shows both the
    /// ENG and JP titles and the non-ENG choq logo. KR and every other country share one layout,
    /// with the ENG title and the ENG choq logo. The three small logos sit at y 300, and only their
    /// x positions among 284, 417 and 538 change between JP and the others.
    /// </summary>
    private void ShowTitleLogo()
    {
        if (CalreLorPlugin.GetCountry() == "CN")
        {
            m_goTitleLogoENG.SetActive(false);
            m_goTitleLogoCN.SetActive(true);
            m_goTitleLogoJP.SetActive(false);
            m_goLogoChoq.transform.localPosition = new Vector3(417f, 300f);
            m_goLogoChoq.SetActive(false);
            m_goLogoChoqEng.transform.localPosition = new Vector3(417f, 300f);
            m_goLogoChoqEng.SetActive(true);
            m_goLogoNissan.transform.localPosition = new Vector3(538f, 300f);
            m_goLogoKia.transform.localPosition = new Vector3(284f, 300f);
        }
        else if (CalreLorPlugin.GetCountry() == "JP")
        {
            m_goTitleLogoENG.SetActive(true);
            m_goTitleLogoCN.SetActive(false);
            m_goTitleLogoJP.SetActive(true);
            m_goLogoChoq.transform.localPosition = new Vector3(284f, 300f);
            m_goLogoChoq.SetActive(true);
            m_goLogoChoqEng.transform.localPosition = new Vector3(284f, 300f);
            m_goLogoChoqEng.SetActive(false);
            m_goLogoNissan.transform.localPosition = new Vector3(417f, 300f);
            m_goLogoKia.transform.localPosition = new Vector3(538f, 300f);
        }
        else if (CalreLorPlugin.GetCountry() == "KR")
        {
            m_goTitleLogoENG.SetActive(true);
            m_goTitleLogoCN.SetActive(false);
            m_goTitleLogoJP.SetActive(false);
            m_goLogoChoq.transform.localPosition = new Vector3(417f, 300f);
            m_goLogoChoq.SetActive(false);
            m_goLogoChoqEng.transform.localPosition = new Vector3(417f, 300f);
            m_goLogoChoqEng.SetActive(true);
            m_goLogoNissan.transform.localPosition = new Vector3(538f, 300f);
            m_goLogoKia.transform.localPosition = new Vector3(284f, 300f);
        }
        else
        {
            m_goTitleLogoENG.SetActive(true);
            m_goTitleLogoCN.SetActive(false);
            m_goTitleLogoJP.SetActive(false);
            m_goLogoChoq.transform.localPosition = new Vector3(417f, 300f);
            m_goLogoChoq.SetActive(false);
            m_goLogoChoqEng.transform.localPosition = new Vector3(417f, 300f);
            m_goLogoChoqEng.SetActive(true);
            m_goLogoNissan.transform.localPosition = new Vector3(538f, 300f);
            m_goLogoKia.transform.localPosition = new Vector3(284f, 300f);
        }
    }

    /// <summary>
    /// Resets playerID to 0, creates and pushes a new listener, and starts plugin initialization.
    /// The result comes back as onInitialize or onFailedToInitialize. It runs at start, after each
    /// ReLogin-driven reload of the Initial scene, and after an expired authentication key.
    /// </summary>
    public void InitCalreLor()
    {
        AuthConnector.playerID = 0L;
        listener = new CylarixAPIListener(this);
        CylarixAPICallbackMgr.Instance.PushListener(listener);
        CalreLorPlugin.SetDebugMode(false);
        bool isGuideLogin = true;
        if (isReAgreeCalreLor)
        {
            isGuideLogin = true;
        }
        // The store helper is started before Initialize, the same order OnApplicationPause uses
        // when resuming.
        CalreLorPlugin.GooglePlayOnStart();
        // GetStoreType supplies the store name passed here.
        CalreLorPlugin.Initialize("YOUR_APP_ID", "YOUR_APP_SECRET", GetStoreType(), "1.1.1", isGuideLogin);
    }

    public void ErrorCallback(string message, params object[] args)
    {
    }

    public void InfoCallback(string message, params object[] args)
    {
    }

    public void DebugCallback(string message, params object[] args)
    {
    }

    /// <summary>
    /// Does nothing until InitCalreLor has created the listener. A receiver passed before then is
    /// not kept.
    /// </summary>
    public void RegisterTimeline(ITimeline timeline)
    {
        if (listener != null)
        {
            listener.RegisterTimeline(timeline);
        }
    }

    /// <summary>
    /// Only clears the current listener's receiver. A listener created later by InitCalreLor starts
    /// with none anyway.
    /// </summary>
    public void UnregisterTimeline()
    {
        if (listener != null)
        {
            listener.UnregisterTimeline();
        }
    }

    /// <summary>
    /// Resets per-session navigation and race flags for a re-login. It does not touch
    /// isDirectReLogin, calreLorNickName, the country group, the article flags or the limit item
    /// list; those keep their values across ReLogin.
    /// </summary>
    public void InitializeStaticValue()
    {
        mRaceMode = RaceMode.RACE_NONE;
        mPurchasePathMode = PurchasePath.PATH_NONE;
        mDefaultPath = DefaultPath.DEFAULT_PATH_NONE;
        isReAgreeCalreLor = false;
        selectCar = 0;
        isShowEventPopup = false;
        isGarageMode = false;
        isIgnoreNoBuildCar = false;
        isGoPurchaseParts = false;
        isGoGarage = false;
        isRaceRetry = false;
        isPlayMission = false;
        needMissionAnimation = false;
        needSpecialMissionAnimation = false;
        isPlayLeague = false;
        isPlayChallenge = false;
        isPlaySpecialMission = false;
        isPlayClanMission = false;
        isPlayClanMatchRecord = false;
        isPlayClanMatchAttack = false;
        isPlayClanMatchDefence = false;
        goToSpecialMissionMain = false;
        goClanner = false;
        isMissionBack = false;
        isLeagueBack = false;
        slowHardware = false;
        tutorialIndex = 0;
    }

    /// <summary>
    /// Pausing stops the store helper and then the session. Resuming starts them again in reverse
    /// order.
    /// </summary>
    public void OnApplicationPause(bool didPause)
    {
        if (didPause)
        {
            CalreLorPlugin.GooglePlayOnDestroy();
            CalreLorPlugin.CylarixStopSession();
        }
        else
        {
            CalreLorPlugin.CylarixStartSession();
            CalreLorPlugin.GooglePlayOnStart();
        }
    }

    public void CheckNetwork()
    {
        // The state is set before the check, so Yes on the network error dialog reruns this
        // method.
        state = GameManagerState.CheckNetwork;
        // This only tells whether a network interface is available; it does not confirm that a
        // server answers.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowNetworkCheckError();
        }
        else
        {
            // Once reachable, ShowLoginButton moves the state on to CalreLorLogin.
            ShowLoginButton();
        }
    }

    public string GetStoreType()
    {
        return "GOOGLE";
    }

    /// <summary>
    /// Reached from the start button or a login Retry. The store is initialized before the session
    /// check. The check's answer comes back as onValidSession or onInvalidSession. The crash report
    /// component must be on this GameObject for GetComponent to find it.
    /// </summary>
    public void StartCalreLorProcess()
    {
        SetDescription("Login Now...");
        IABManager.instance.InitializeStore();
        CalreLorPlugin.IsValidSession();
        AuthConnector.instance.CrashLog = GetComponent<WRTCrashReport>().GetLastCrash();
    }

    /// <summary>
    /// Needs m_transform from OnAwake and goCamera from OnStart. Binds the UI, shows only the ENG
    /// title, hides the test bed panel, hooks the start button to OnTouchYes and keeps it hidden
    /// until ShowLoginButton. The description label stays active with its background hidden.
    /// </summary>
    public void InitGameSetting()
    {
        m_settings = m_transform.Find("Setting").GetComponent<GameSettings>();
        GameSettings.instance.Initialise();
        dialog = goCamera.transform.Find("Panel/Dialog").GetComponent<InitialDialogController>();
        description = goCamera.transform.Find("Panel/Label-Description").GetComponent<UILabel>();
        bgDesc = goCamera.transform.Find("Panel/BG-Description").GetComponent<UISprite>();
        btnStart = goCamera.transform.Find("Panel/Btn-Start").GetComponent<UIButton>();
        panelTestBed = goCamera.transform.Find("PanelTestBed").GetComponent<UIPanel>();
        panelStart = goCamera.transform.Find("Panel").GetComponent<UIPanel>();
        m_goTitleLogoCN = goCamera.transform.Find("Panel/Texture_logo_cn").gameObject;
        m_goTitleLogoENG = goCamera.transform.Find("Panel/Texture_logo_eng").gameObject;
        m_goTitleLogoJP = goCamera.transform.Find("Panel/Texture_choroq").gameObject;
        m_goLogoChoq = goCamera.transform.Find("Panel/Texture_logo_choq").gameObject;
        m_goLogoChoqEng = goCamera.transform.Find("Panel/Texture_logo_choq_eng").gameObject;
        m_goLogoNissan = goCamera.transform.Find("Panel/Texture_logo_nissan").gameObject;
        m_goLogoKia = goCamera.transform.Find("Panel/Texture_logo_kia").gameObject;
        m_goTitleLogoENG.SetActive(true);
        m_goTitleLogoCN.SetActive(false);
        m_goTitleLogoJP.SetActive(false);
        panelTestBed.gameObject.SetActive(false);
        dialog.SetListener(this);
        EventDelegate.Add(btnStart.onClick, OnTouchYes);
        NGUITools.SetActive(btnStart.gameObject, false);
        SetDescription(string.Empty);
        description.gameObject.SetActive(true);
        // The listed older generations set slowHardware. The iPad 2 instead gets 2x anti-aliasing.
        // Other devices keep their quality settings.
        if (iPhoneSettings.generation == iPhoneGeneration.iPad1Gen || iPhoneSettings.generation == iPhoneGeneration.iPodTouch4Gen || iPhoneSettings.generation == iPhoneGeneration.iPhone4 || iPhoneSettings.generation == iPhoneGeneration.iPodTouch3Gen || iPhoneSettings.generation == iPhoneGeneration.iPhone3GS)
        {
            slowHardware = true;
        }
        else if (iPhoneSettings.generation == iPhoneGeneration.iPad2Gen)
        {
            QualitySettings.antiAliasing = 2;
        }
    }

    /// <summary>
    /// Runs after the local user is known, and again on every asset retry, logout success or
    /// protocol test end. The language code is derived again each time.
    /// </summary>
    public void CheckAssetBundle()
    {
        state = GameManagerState.CheckAssetBundle;
        SetDescription("Loading Resource...");
        string language = CalreLorPlugin.GetLanguage();
        // Only exact codes hit a case, so "fr" maps to French while "fr-FR" falls to the default
        // and becomes English. Any code containing "zh", for example "zh" or "zh-TW", becomes
        // Simplified Chinese.
        switch (language)
        {
            case "fr":
                AuthConnector.languageCode = (short)TutorialConfig.Language.FRENCH;
                break;
            case "de":
                AuthConnector.languageCode = (short)TutorialConfig.Language.GERMAN;
                break;
            case "it":
                AuthConnector.languageCode = (short)TutorialConfig.Language.ITALIAN;
                break;
            case "es":
                AuthConnector.languageCode = (short)TutorialConfig.Language.SPANISH;
                break;
            case "ko":
                AuthConnector.languageCode = (short)TutorialConfig.Language.KOREAN;
                break;
            case "ja":
                AuthConnector.languageCode = (short)TutorialConfig.Language.JAPANESE;
                break;
            default:
                if (language.Contains("zh"))
                {
                    AuthConnector.languageCode = (short)TutorialConfig.Language.SIMPLE_CHINESE;
                }
                else
                {
                    AuthConnector.languageCode = (short)TutorialConfig.Language.ENGLISH;
                }
                break;
        }
        // If the bundle list is missing, the retry dialog keeps the state CheckAssetBundle, so
        // either button comes back here.
        if (BundleData.CheckAssetBundles())
        {
            // The version display is optional; the check goes on without it.
            GameObject buildVersion = GameObject.Find("BuildVersion");
            if (buildVersion != null)
            {
                buildVersion.GetComponent<BuildVersion>().ShowVersion();
            }
            OnVersionCheckComplete();
        }
        else
        {
            OnCheckAssetBundleFailed("Can not find asset bundle list.");
        }
    }

    /// <summary>
    /// An emergency message takes priority over update info. Essential updates are forced. A
    /// non-essential update only prompts when ver is above 39: ver 40 asks "OK"/"Cancel", while ver
    /// 39 or lower downloads assets directly. Without either, the download starts at once.
    /// </summary>
    public void OnVersionCheckComplete()
    {
        SetDescription("Complete version check");
        string emergencyMessage = BundleData.GetEmergencyMessage();
        Dictionary<string, object> updateInfo = BundleData.GetUpdateInfo();
        if (emergencyMessage != null)
        {
            state = GameManagerState.ServerEmergency;
            NGUITools.SetActive(dialog.gameObject, true);
            dialog.ShowMessage(emergencyMessage, "OK");
        }
        else if (updateInfo != null)
        {
            // The update info must have all four keys. "ver" must be an integer, which MiniJSON
            // gives as long, and "essential" must be a boolean for the casts to succeed.
            string message = updateInfo["message"] as string;
            string installUrl = updateInfo["install_url"] as string;
            int version = (int)(long)updateInfo["ver"];
            bool essential = (bool)updateInfo["essential"];
            if (essential)
            {
                state = GameManagerState.ClientUpdateForce;
                NGUITools.SetActive(dialog.gameObject, true);
                dialog.ShowMessage(message, "OK");
            }
            else if (version > 39)
            {
                state = GameManagerState.ClientUpdateOrCancel;
                NGUITools.SetActive(dialog.gameObject, true);
                dialog.ShowMessage(message, "OK", "Cancel");
            }
            else
            {
                DownLoadAssetBundle();
            }
        }
        else
        {
            DownLoadAssetBundle();
        }
    }

    /// <summary>
    /// The coroutine runs on this MonoBehaviour, so the StopAllCoroutines calls in the following
    /// steps also stop it.
    /// </summary>
    private void DownLoadAssetBundle()
    {
        StartCoroutine(AssetBundleManager.instance.DownloadAssetBundle());
    }

    public void ShowDownloadList(int totalCount, int curIndex, string contentsName)
    {
        // For example, curIndex 3 and totalCount 10 show "Download New Asset(3/10)". contentsName
        // is not part of the text.
        SetDescription(string.Format("Download New Asset({0}/{1})", curIndex, totalCount));
    }

    public void ShowStorageLoadList(string bundleName)
    {
        SetDescription("Loading From Storage ..");
    }

    /// <summary>
    /// The end of the download leads on to the language file step.
    /// </summary>
    public void ShowDownloadComplete()
    {
        SetDescription("Download Complete.");
        OnCheckAssetBundleCompleted();
    }

    /// <summary>
    /// Each load of the Initial scene creates new UI objects, so every reference bound in
    /// InitGameSetting is found again and the start button is hooked up again. When the previous
    /// scene was not Splash, the panel is shown. Then either plugin initialization runs again, the
    /// normal path that ends at onInitialize, or after an account switch the login runs directly
    /// with the start button hidden.
    /// </summary>
    private void LevelWasLoaded()
    {
        // The splash is removed on every level load, whatever the scene.
        if (SplashSceneController.instance != null)
        {
            SplashSceneController.instance.DestroySplash();
        }
        if (Application.loadedLevelName == "Initial")
        {
            goCamera = GameObject.Find("/UI/Camera").gameObject;
            dialog = goCamera.transform.Find("Panel/Dialog").GetComponent<InitialDialogController>();
            description = goCamera.transform.Find("Panel/Label-Description").GetComponent<UILabel>();
            bgDesc = goCamera.transform.Find("Panel/BG-Description").GetComponent<UISprite>();
            btnStart = goCamera.transform.Find("Panel/Btn-Start").GetComponent<UIButton>();
            panelTestBed = goCamera.transform.Find("PanelTestBed").GetComponent<UIPanel>();
            panelStart = goCamera.transform.Find("Panel").GetComponent<UIPanel>();
            m_goTitleLogoCN = goCamera.transform.Find("Panel/Texture_logo_cn").gameObject;
            m_goTitleLogoENG = goCamera.transform.Find("Panel/Texture_logo_eng").gameObject;
            m_goTitleLogoJP = goCamera.transform.Find("Panel/Texture_choroq").gameObject;
            m_goLogoChoq = goCamera.transform.Find("Panel/Texture_logo_choq").gameObject;
            m_goLogoChoqEng = goCamera.transform.Find("Panel/Texture_logo_choq_eng").gameObject;
            m_goLogoNissan = goCamera.transform.Find("Panel/Texture_logo_nissan").gameObject;
            m_goLogoKia = goCamera.transform.Find("Panel/Texture_logo_kia").gameObject;
            m_goTitleLogoENG.SetActive(true);
            m_goTitleLogoCN.SetActive(false);
            m_goTitleLogoJP.SetActive(false);
            dialog.SetListener(this);
            EventDelegate.Add(btnStart.onClick, OnTouchYes);
        }
        if (Application.loadedLevelName == "Initial" && TransitionManager.instance.prevSceneName != "Splash")
        {
            panelStart.gameObject.SetActive(true);
            description.gameObject.SetActive(true);
            if (!isDirectReLogin)
            {
                InitCalreLor();
                return;
            }
            // Cleared before Login, so the next reload takes the normal path.
            isDirectReLogin = false;
            NGUITools.SetActive(btnStart.gameObject, false);
            Login();
        }
    }

    public void OnCheckAssetBundleFailed(string error)
    {
        // Keeping CheckAssetBundle makes both Yes and No rerun CheckAssetBundle.
        state = GameManagerState.CheckAssetBundle;
        NGUITools.SetActive(dialog.gameObject, true);
        dialog.ShowMessage(error, "retry");
    }

    public void OnAssetBundleLoadError(string bundle, string asset)
    {
        // Same retry route as OnCheckAssetBundleFailed, with the bundle and asset names in the
        // message.
        state = GameManagerState.CheckAssetBundle;
        NGUITools.SetActive(dialog.gameObject, true);
        dialog.ShowMessage("Resource Load Error " + bundle + " " + asset, "retry");
    }

    public void OnCheckAssetBundleCompleted()
    {
        // Stops this object's coroutines, including the bundle download, before asking for the
        // language file with OnLanguageDownloadComplete as the callback.
        StopAllCoroutines();
        BundleData.GetLanguageFile(OnLanguageDownloadComplete);
    }

    public void OnLanguageDownloadComplete()
    {
        StopAllCoroutines();
        // PassValidation makes both dialog buttons do nothing while the text assets load.
        state = GameManagerState.PassValidation;
        SoundEffectLoader.instance.OnAssetComplete();
        // currentLanguage is set from languageCode before the text assets are loaded.
        ChangeLanguage();
        Localization.instance.InitLoadTextAsset(BundleData.fontInfo, BundleData.languageFiles);
    }

    public void OnLoadAssetTextCompleted()
    {
        // After the text assets are loaded, Login moves on to the lobby connection.
        StopAllCoroutines();
        Login();
    }

    public void OnTouchYes()
    {
        // The dialog is hidden first. With no network, the error dialog appears and the state
        // stays as it was, so the next Yes repeats the pending step.
        NGUITools.SetActive(dialog.gameObject, false);
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowNetworkCheckError();
            return;
        }
        switch (state)
        {
            case GameManagerState.ClientUpdateForce:
            case GameManagerState.ClientUpdateOrCancel:
                {
                    // Reads the same update info that OnVersionCheckComplete used. When it is
                    // null, the dialog just stays hidden.
                    Dictionary<string, object> updateInfo = BundleData.GetUpdateInfo();
                    if (updateInfo != null)
                    {
                        string url = updateInfo["install_url"] as string;
                        Application.OpenURL(url);
                        CalreLorPlugin.GooglePlayOnDestroy();
                        CalreLorPlugin.CylarixStopSession();
                        Application.Quit();
                    }
                    break;
                }
            case GameManagerState.ServerEmergency:
                CalreLorPlugin.GooglePlayOnDestroy();
                CalreLorPlugin.CylarixStopSession();
                Application.Quit();
                break;
            // Init and PassValidation are intentionally inert: no step is waiting on the dialog
            // then.
            case GameManagerState.Init:
                break;
            case GameManagerState.CheckNetwork:
                CheckNetwork();
                break;
            case GameManagerState.CalreLorLogin:
                GameSettings.instance.testBedLaunched = false;
                NGUITools.SetActive(btnStart.gameObject, false);
                StartCalreLorProcess();
                break;
            case GameManagerState.GoTestBed:
                panelStart.gameObject.SetActive(false);
                panelTestBed.gameObject.SetActive(true);
                TestBed.instance.ShowTestBedScreen();
                break;
            case GameManagerState.CheckAssetBundle:
                CheckAssetBundle();
                break;
            case GameManagerState.PassValidation:
                break;
            // Both states restart the whole data download from the first request.
            case GameManagerState.LoginSuccess:
            case GameManagerState.LoadStoreItemFail:
                StartCoroutine(StartReceiveData());
                break;
            case GameManagerState.GameDataReceive:
                StartCoroutine(StartReceiveData());
                break;
            // Reached through the "Go" dialog of StartReceiveData.
            case GameManagerState.GameDataReceiveComplete:
                IABManager.instance.InitStoreItemList();
                break;
            case GameManagerState.LoginFail:
                LoginRetry();
                break;
            case GameManagerState.LogoutSuccess:
                CheckAssetBundle();
                break;
            case GameManagerState.LogoutFail:
                LogoutRetry();
                break;
            case GameManagerState.ProtocolTestEnd:
                ProtocolTest();
                break;
        }
    }

    /// <summary>
    /// Leaves the test bed and continues with the lobby login.
    /// </summary>
    public void OnBackToStart()
    {
        panelTestBed.gameObject.SetActive(false);
        TestBed.instance.HideTestBedScreen();
        panelStart.gameObject.SetActive(true);
        Login();
    }

    /// <summary>
    /// Unlike OnTouchYes, this does not hide the dialog itself. Cancel on an optional update skips
    /// it and downloads assets. CheckNetwork shows the network error again. GoTestBed logs in, and
    /// ProtocolTestEnd clears the test and checks assets. States not listed, such as CalreLorLogin
    /// or ClientUpdateForce, do nothing.
    /// </summary>
    public void OnTouchNo()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowNetworkCheckError();
            return;
        }
        switch (state)
        {
            case GameManagerState.ClientUpdateOrCancel:
                DownLoadAssetBundle();
                break;
            case GameManagerState.Init:
                break;
            case GameManagerState.CheckNetwork:
                ShowNetworkCheckError();
                break;
            case GameManagerState.GoTestBed:
                Login();
                break;
            case GameManagerState.CheckAssetBundle:
                CheckAssetBundle();
                break;
            case GameManagerState.PassValidation:
                break;
            case GameManagerState.LoginSuccess:
                break;
            case GameManagerState.GameDataReceiveComplete:
                break;
            case GameManagerState.LoginFail:
                break;
            case GameManagerState.LogoutSuccess:
                break;
            case GameManagerState.LogoutFail:
                break;
            case GameManagerState.ProtocolTestEnd:
                ProtocolTestEnd();
                break;
        }
    }

    private void ShowNetworkCheckError()
    {
        // The state is left unchanged, so Retry in OnTouchYes repeats whatever step was pending.
        NGUITools.SetActive(dialog.gameObject, true);
        dialog.TypeConvertTo(DialogController.DialogType.OneButton);
        dialog.ShowMessage("Network Disconnected.", "Retry");
    }

    private void ShowLoginDialog()
    {
        dialog.TypeConvertTo(DialogController.DialogType.TwoButton);
        dialog.ShowMessage("Launch Revol ?");
    }

    private void ShowLoginButton()
    {
        // CalreLorLogin lets the start button, hooked to OnTouchYes, run StartCalreLorProcess.
        SetDescription(string.Empty);
        state = GameManagerState.CalreLorLogin;
        NGUITools.SetActive(btnStart.gameObject, true);
    }

    public void ReadyPlayerReceiveData()
    {
        // With GameDataReceive set, a Yes on a later dialog restarts this download.
        state = GameManagerState.GameDataReceive;
        StartCoroutine(StartReceiveData());
    }

    public void LoadStoreItemDataFail()
    {
        NGUITools.SetActive(dialog.gameObject, true);
        // The state is set so that Retry restarts the data download through OnTouchYes.
        state = GameManagerState.LoadStoreItemFail;
        dialog.TypeConvertTo(DialogController.DialogType.OneButton);
        dialog.ShowMessage("Failed To Load Item.", "Retry");
    }

    /// <summary>
    /// Runs the requests one at a time. Each request is started, the coroutine waits one frame, and
    /// then it polls every 0.1 s until that request's callback reports 1. A callback with any other
    /// value leaves pendingReq true, so polling continues. Progress is successes divided by the
    /// total: with the 18 requests below, the 9th success shows 0.5. The final state and store step
    /// follow.
    /// </summary>
    private IEnumerator StartReceiveData()
    {
        DataManager dataMan = DataManager.instance;
        StageManager stageData = StageManager.instance;
        LeagueManager leagueManager = LeagueManager.instance;
        CupManager cupManager = CupManager.instance;
        // Each method group converts to Action<Action<int>>, so every request must take exactly
        // one Action<int> callback.
        Dictionary<Action<Action<int>>, string> requestAction = new Dictionary<Action<Action<int>>, string>
		{
		    { RequestPlayerInfoForMain, "RequestPlayerInfoForMain" },
		    { dataMan.RequestGameConfigData, "RequestGameConfigData" },
		    { cupManager.RequestGameCup, "RequestGameCup" },
		    { dataMan.RequestGachaTableData, "RequestGachaTableData" },
		    { leagueManager.RequestGameLeagueData, "RequestGameLeagueData" },
		    { leagueManager.RequestPlayerLeagueRaceRankSummary, "RequestPlayerLeagueRaceRankSummary" },
		    { dataMan.RequestGameConstData, "RequestGameConstData" },
		    { dataMan.RequestGamePlayerLevelData, "RequestGamePlayerLevelData" },
		    { dataMan.RequestCardTableData, "RequestCardTableData" },
		    { dataMan.RequestCarTableData, "RequestCarTableData" },
		    { dataMan.RequestCarLevelTableData, "RequestCarLevelTableData" },
		    { stageData.RequestStage, "RequestStage" },
		    { dataMan.RequestTrackTableData, "RequestTrackTableData" },
		    { dataMan.RequestGameCrewLevelTable, "RequestGameCrewLevelTable" },
		    { dataMan.RequestGameCrewTable, "RequestGameCrewTable" },
		    { dataMan.RequestGameScoutTableInfo, "RequestGameScoutTableInfo" },
		    { dataMan.RequestGasolineTableData, "RequestGasolineTableData" },
		    { GachaDataManager.instance.RequestCoinShopInfo, "RequestCoinShopInfo" }
		};
        DownloadProgressManager dpm = GameObject.Find("/UI/Camera/Panel/DownloadProgress").GetComponent<DownloadProgressManager>();
        int numOfRequest = requestAction.Count;
        int successReqCount = 0;
        foreach (KeyValuePair<Action<Action<int>>, string> action in requestAction)
        {
            // Declared inside the loop, so each callback captures its own flag and releases only
            // its own request.
            bool pendingReq = true;
            action.Key(delegate (int ret)
            {
                SetDescription("Load Data From Server... ");
                if (ret == 1)
                {
                    pendingReq = false;
                    successReqCount++;
                    if (dpm != null)
                    {
                        dpm.ShowInitialLoadingProgress((float)successReqCount / (float)numOfRequest);
                    }
                }
            });
            yield return new WaitForEndOfFrame();
            while (pendingReq)
            {
                yield return new WaitForSeconds(0.1f);
            }
        }
        // Set before the store step, so a "Go" Yes reaches InitStoreItemList.
        state = GameManagerState.GameDataReceiveComplete;
        if (dpm != null)
        {
            // The bar is forced to full here, whatever the last ratio was.
            dpm.ShowInitialLoadingProgress(1f);
            dpm.StopShowInitialLoadingTips();
        }
        if (loginFast)
        {
            yield return new WaitForEndOfFrame();
            yield return new WaitForSeconds(0.1f);
            IABManager.instance.InitStoreItemList();
        }
        else
        {
            dialog.TypeConvertTo(DialogController.DialogType.OneButton);
            dialog.ShowMessage("Transition to menu scene.", "Go");
        }
    }

    /// <summary>
    /// Copies one player-info answer into DataManager, LeagueManager, PlayerDataManager,
    /// StageManager and RankData, then reports the answer's result to StartReceiveData. All of this
    /// is stored before the result is passed on, so the tables are replaced even when the result is
    /// not 1.
    /// </summary>
    private void RequestPlayerInfoForMain(Action<int> OnComplete)
    {
        NetSender<gc_ls_player_info_req, gc_ls_player_info_ans> request = new NetSender<gc_ls_player_info_req, gc_ls_player_info_ans>();
        request.Send(delegate (gc_ls_player_info_ans answer)
        {
            gc_ls_player_info_ans ans = answer;
            int result = ans.GetResult();
            // The money, level, car and card tables are copied into new dictionaries.
            DataManager.instance.moneyInfoDic = new Dictionary<short, int>(ans.GetMoneyInfo().GetPropTable());
            DataManager.instance.levelInfoDic = new Dictionary<short, int>(ans.GetLevelInfo().GetPropTable());
            DataManager.instance.tutorial = ans.GetAnswerInfo().GetPropTable((short)ANSWER_TYPE.ANSWER_QUEST_TUTORIAL);
            DataManager.instance.tutorialEx = ans.GetAnswerInfo().GetPropTable((short)ANSWER_TYPE.ANSWER_QUEST_TUTORIAL_EX);
            DataManager.instance.titleCarNo = ans.GetAnswerInfo().GetPropTable((short)ANSWER_TYPE.ANSWER_TITLE_APPLY_CAR);
            DataManager.instance.playerCarDictionary = new Dictionary<short, player_car_info>(ans.GetCarTableInfo().GetCarTable());
            DataManager.instance.playerCardDictionary = new Dictionary<short, player_card_info>(ans.GetCardTableInfo().GetCardTable());
            LeagueManager.instance.UpdateLeagueProgress(ans.GetAnswerInfo().GetPropTable((short)ANSWER_TYPE.ANSWER_GAME_LEAGUE_PROGRESS));
            PlayerDataManager.instance.game_league_progress = ans.GetAnswerInfo().GetPropTable((short)ANSWER_TYPE.ANSWER_GAME_OPEN_LEAGUE_DAY);
            PlayerDataManager.instance.game_cup_progress = ans.GetAnswerInfo().GetPropTable((short)ANSWER_TYPE.ANSWER_GAME_OPEN_CUP_DAY);
            PlayerDataManager.instance.game_clan_progress = ans.GetAnswerInfo().GetPropTable((short)ANSWER_TYPE.ANSWER_GAME_OPEN_CLAN_DAY);
            StageManager.instance.player_stage_table = new player_stage_table_info(ans.GetStageTableInfo());
            StageManager.instance.player_stage_current_table = new player_stage_current_table_info(ans.GetStageCurTableInfo());
            string nickName = string.Empty;
            // TryGetValue sets nickName to null when the key is absent. A missing nickname then
            // differs from calreLorNickName, which starts as an empty string, and the plugin is
            // asked to change its nickname to null.
            ans.GetTextTable().TryGetValue((short)TEXT_TYPE.TEXT_KEY_NICK_NAME, out nickName);
            DataManager.instance.playerNickName = nickName;
            if (DataManager.instance.playerNickName != calreLorNickName)
            {
                SetCalreLorNickName(DataManager.instance.playerNickName);
            }
            DataManager.instance.ChangePlayerCrewTable(new player_crew_table_info(ans.GetCrewTableInfo()));
            DataManager.instance.ChangePlayerCrewSetInfo(new player_crew_set_info(ans.GetCrewSetInfo()));
            // RankData gets its own crew table object, built from the same answer data.
            RankData.instance.SetOldPlayerALLCrewInfo(new player_crew_table_info(ans.GetCrewTableInfo()).GetCrewTable());
            OnComplete(result);
        });
    }

    /// <summary>
    /// Every login path goes through LoginFast.
    /// </summary>
    private void Login()
    {
        LoginFast();
    }

    /// <summary>
    /// Maps languageCode to Localization's language names. Any code not listed falls back to
    /// English.
    /// </summary>
    public void ChangeLanguage()
    {
        switch (AuthConnector.languageCode)
        {
            case (short)TutorialConfig.Language.FRENCH:
                Localization.instance.currentLanguage = "French";
                break;
            case (short)TutorialConfig.Language.GERMAN:
                Localization.instance.currentLanguage = "German";
                break;
            case (short)TutorialConfig.Language.ITALIAN:
                Localization.instance.currentLanguage = "Italian";
                break;
            case (short)TutorialConfig.Language.SPANISH:
                Localization.instance.currentLanguage = "Spanish";
                break;
            case (short)TutorialConfig.Language.KOREAN:
                Localization.instance.currentLanguage = "Korean";
                break;
            case (short)TutorialConfig.Language.JAPANESE:
                Localization.instance.currentLanguage = "Japanese";
                break;
            case (short)TutorialConfig.Language.ENGLISH:
                Localization.instance.currentLanguage = "English";
                break;
            case (short)TutorialConfig.Language.SIMPLE_CHINESE:
                Localization.instance.currentLanguage = "Chinese";
                break;
            default:
                Localization.instance.currentLanguage = "English";
                break;
        }
    }

    /// <summary>
    /// Connects to the lobby only when it is not already connected. An existing connection goes
    /// straight to the data download. The connect callback branches only on code.
    /// </summary>
    private void LoginFast()
    {
        loginFast = true;
        if (!LobbyConnector.instance.IsConnected())
        {
            LobbyConnector.instance.Connect(delegate (bool ret, short code)
            {
                // A missing nickname marks a new player. The language is derived as in
                // CheckAssetBundle and the player info panel is opened. CompletePlayerInfo then
                // calls LoginFast again.
                if (code == (short)error_type.ERROR_NET_NICK_NAME_NONE_EXIST)
                {
                    RequestErrorHandler.instance.SetDisableScreen(false);
                    SetDescription(string.Empty);
                    string language = CalreLorPlugin.GetLanguage();
                    switch (language)
                    {
                        case "fr":
                            AuthConnector.languageCode = (short)TutorialConfig.Language.FRENCH;
                            break;
                        case "de":
                            AuthConnector.languageCode = (short)TutorialConfig.Language.GERMAN;
                            break;
                        case "it":
                            AuthConnector.languageCode = (short)TutorialConfig.Language.ITALIAN;
                            break;
                        case "es":
                            AuthConnector.languageCode = (short)TutorialConfig.Language.SPANISH;
                            break;
                        case "ko":
                            AuthConnector.languageCode = (short)TutorialConfig.Language.KOREAN;
                            break;
                        case "ja":
                            AuthConnector.languageCode = (short)TutorialConfig.Language.JAPANESE;
                            break;
                        default:
                            if (language.Contains("zh"))
                            {
                                AuthConnector.languageCode = (short)TutorialConfig.Language.SIMPLE_CHINESE;
                            }
                            else
                            {
                                AuthConnector.languageCode = (short)TutorialConfig.Language.ENGLISH;
                            }
                            break;
                    }
                    PartytrackPlugIn.SendEvent(PartytrackData.Activity.FIRST_INPUT_NICKNAME);
                    StartCoroutine(OpenPlayerInfo());
                }
                else if (code == (short)error_type.ERROR_NONE)
                {
                    RequestErrorHandler.instance.SetDisableScreen(false);
                    // LoginSuccess is set first, so a later Yes restarts the data download. The
                    // plugin language is set only for the six listed languages; English and
                    // Chinese leave it unchanged.
                    state = GameManagerState.LoginSuccess;
                    ChangeLanguage();
                    if (AuthConnector.languageCode == (short)TutorialConfig.Language.JAPANESE)
                    {
                        CalreLorPlugin.SetLanguage("ja");
                    }
                    else if (AuthConnector.languageCode == (short)TutorialConfig.Language.KOREAN)
                    {
                        CalreLorPlugin.SetLanguage("ko");
                    }
                    else if (AuthConnector.languageCode == (short)TutorialConfig.Language.FRENCH)
                    {
                        CalreLorPlugin.SetLanguage("fr");
                    }
                    else if (AuthConnector.languageCode == (short)TutorialConfig.Language.GERMAN)
                    {
                        CalreLorPlugin.SetLanguage("de");
                    }
                    else if (AuthConnector.languageCode == (short)TutorialConfig.Language.ITALIAN)
                    {
                        CalreLorPlugin.SetLanguage("it");
                    }
                    else if (AuthConnector.languageCode == (short)TutorialConfig.Language.SPANISH)
                    {
                        CalreLorPlugin.SetLanguage("es");
                    }
                    ReadyPlayerReceiveData();
                }
                else if (code == (short)error_type.ERROR_CLIENT_REVISION_BLOCK)
                {
                    // These codes are reported through RequestErrorHandler popups and leave the
                    // state unchanged.
                    RequestErrorHandler.instance.ShowSystemErrorPopup(string.Empty, true);
                }
                else if (code == (short)error_type.ERROR_UNDER_MAINTENANCE)
                {
                    RequestErrorHandler.instance.ShowSystemErrorPopup("ERROR_UNDER_MAINTENANCE", true);
                }
                else if (code == (short)error_type.ERROR_CLIENT_VERSION_MISMATCH)
                {
                    RequestErrorHandler.instance.ShowSystemErrorPopup("ERROR_CLIENT_VERSION_MISMATCH", true);
                }
                else if (code == (short)error_type.ERROR_ACCOUNT_BLOCK_USER)
                {
                    RequestErrorHandler.instance.ShowSystemErrorPopup("ERROR_BLOCKED_PLAYER", true);
                }
                else if (code == (short)error_type.ERROR_AUTHENTICATION_KEY_EXPIRED)
                {
                    // An expired key restarts plugin initialization, so the flow runs again
                    // through onInitialize and the start button.
                    isReAgreeCalreLor = true;
                    InitCalreLor();
                }
                else
                {
                    // Any other code sets LoginFail, so a Yes on the shared dialog runs
                    // LoginRetry.
                    state = GameManagerState.LoginFail;
                    RequestErrorHandler.instance.ShowLogInRetryPopup(Localization.Localize("ERROR_LOG_IN_RETRY"));
                }
            });
        }
        else
        {
            ReadyPlayerReceiveData();
        }
    }

    /// <summary>
    /// Records a level event with value 1, then runs LoginFast again.
    /// </summary>
    public void CompletePlayerInfo()
    {
        CalreLorPlugin.CreateEvent(string.Empty, "level_up", "user_level", 1L);
        LoginFast();
    }

    /// <summary>
    /// Adds the prefab under the camera when Resources has it, then yields once and ends.
    /// </summary>
    private IEnumerator OpenPlayerInfo()
    {
        GameObject prefPanel = Resources.Load("NewUser/Panel-PlayerInfo") as GameObject;
        if (prefPanel != null)
        {
            NGUITools.AddChild(goCamera, prefPanel);
        }
        yield return null;
    }

    /// <summary>
    /// An empty code keeps the current country group and code. Otherwise both are updated before
    /// LoginFast.
    /// </summary>
    public void CompleteCountryInfo(string code)
    {
        if (code != string.Empty)
        {
            SetCountryGroup(code);
            AuthConnector.instance.CountryCode = code;
        }
        LoginFast();
    }

    private IEnumerator OpenCountryCodeSet()
    {
        GameObject prefPanel = Resources.Load("NewUser/Panel-Country") as GameObject;
        if (prefPanel != null)
        {
            NGUITools.AddChild(goCamera, prefPanel);
        }
        yield return null;
    }

    /// <summary>
    /// Sends the server logout; the answer's result goes to OnLogoutComplete.
    /// </summary>
    private void Logout()
    {
        NetSender<gc_ls_player_logout_req, gc_ls_player_logout_ans> request = new NetSender<gc_ls_player_logout_req, gc_ls_player_logout_ans>();
        request.Send(delegate (gc_ls_player_logout_ans answer)
        {
            gc_ls_player_logout_ans ans = answer;
            int result = ans.GetResult();
            OnLogoutComplete(result);
        });
    }

    private void OnLogoutComplete(int result)
    {
        // Result 1 means success: "Go Back" Yes reruns CheckAssetBundle. Any other result sets
        // LogoutFail, and its Yes calls Logout again.
        if (result == 1)
        {
            state = GameManagerState.LogoutSuccess;
            dialog.TypeConvertTo(DialogController.DialogType.OneButton);
            dialog.ShowMessage("Logout Success.", "Go Back");
        }
        else
        {
            state = GameManagerState.LogoutFail;
            dialog.TypeConvertTo(DialogController.DialogType.OneButton);
            dialog.ShowMessage("Logout Fail.", "Retry");
        }
    }

    public void LoginRetry()
    {
        LoginFast();
    }

    public void LogoutRetry()
    {
        Logout();
    }

    public void TransitionToMainMenu()
    {
        // The test bed object is destroyed first when it exists, and then the transition starts.
        if (TestBed.instance != null)
        {
            UnityEngine.Object.Destroy(TestBed.instance.gameObject);
        }
        TransitionManager.instance.TransitionInitialToMain();
    }

    private void ProtocolTest()
    {
        // Replaces any existing DataReceiver with a fresh one from Resources. It is renamed so the
        // next Find by that name locates it.
        GameObject testObj = GameObject.Find("DataReceiver");
        if (testObj != null)
        {
            UnityEngine.Object.Destroy(testObj);
        }
        GameObject prefTestObj = Resources.Load("Test/DataReceiver") as GameObject;
        testObj = UnityEngine.Object.Instantiate(prefTestObj) as GameObject;
        testObj.name = "DataReceiver";
    }

    /// <summary>
    /// For example, with protocolTestCount 3 the third call resets the counter to 0 and shows
    /// "Again"/"Back". Again reruns ProtocolTest through OnTouchYes, and Back runs ProtocolTestEnd
    /// through OnTouchNo.
    /// </summary>
    public void OnProtocolTestComplete()
    {
        protocolCompleteCount++;
        if (protocolCompleteCount >= protocolTestCount)
        {
            protocolCompleteCount = 0;
            state = GameManagerState.ProtocolTestEnd;
            dialog.TypeConvertTo(DialogController.DialogType.TwoButton);
            dialog.ShowMessage("All request has been completed. ", "Again", "Back");
        }
    }

    public void ProtocolTestEnd()
    {
        // Removes the test receiver before going back to the asset check.
        GameObject testObj = GameObject.Find("DataReceiver");
        if (testObj != null)
        {
            UnityEngine.Object.Destroy(testObj);
        }
        CheckAssetBundle();
    }

    /// <summary>
    /// Order matters here. InitializeStaticValue clears isReAgreeCalreLor, so the flag is set
    /// again after it. isDirectReLogin is not cleared there, so an account switch made in
    /// onShowLoginGuidePage survives this reset. Both connections and the lobby sender's coroutines
    /// are stopped before the scene transition.
    /// </summary>
    public void ReLogin()
    {
        InitializeStaticValue();
        isReAgreeCalreLor = true;
        // The session key and first-login flag are reset before both connections close.
        AuthConnector.instance.asSessionKey = 0;
        LobbyConnector.m_isFirstLogin = 1;
        AuthConnector.instance.Disconnect();
        LobbyConnector.instance.Disconnect();
        LobbySender.instance.StopAllCoroutines();
        CalreLorPlugin.GooglePlayOnDestroy();
        // LevelWasLoaded then handles the reload when the loaded level is Initial.
        TransitionManager.instance.TransitionMainToInitial();
        RequestErrorHandler.instance.SetDisableScreen(false);
    }

    public void ShowEventPopup()
    {
        // Marks the popup as shown before asking the plugin to open it.
        isShowEventPopup = true;
        CalreLorPlugin.ShowEventPopupPage(true);
    }

    public void SetCalreLorNickName(string nickName)
    {
        // Only asks the plugin; calreLorNickName itself is not changed here.
        CalreLorPlugin.ModifyNickName(nickName);
    }

    public void ShowClanArticle(int clanNo)
    {
        // The clan number is passed as its decimal string, for example 42 becomes "42".
        CalreLorPlugin.ShowClanArticlePage(clanNo.ToString());
    }

    /// <summary>
    /// Queries only while the cached flag is false; the answer arrives in onHasNewArticle.
    /// </summary>
    public void HasNewArticle()
    {
        if (!isNewArticle)
        {
            CalreLorPlugin.HasNewArticle();
        }
    }

    /// <summary>
    /// Guarded by the single isNewClanArticle flag; the answer arrives in onHasNewClanArticle.
    /// </summary>
    public void HasNewClanArticle(int clanNo)
    {
        if (!isNewClanArticle)
        {
            CalreLorPlugin.HasNewClanArticle(clanNo.ToString());
        }
    }

    /// <summary>
    /// Acts only when the plugin's login type is 1. The guide page's outcome comes back in
    /// onShowLoginGuidePage, which may switch the account.
    /// </summary>
    public void ShowLogInGuidePage()
    {
        if (CalreLorPlugin.GetLoginType() == 1)
        {
            GameSettings.instance.isOpenLoginGuide = false;
            CalreLorPlugin.ShowLoginGuidePage();
        }
    }
}
