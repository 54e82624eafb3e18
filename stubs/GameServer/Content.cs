// Stand-in for the game's servers: the content server (the CDN that Common.Def.CDN_CONTENTS_URL
// names), plain HTTP on 127.0.0.1. It serves
//  - the server info, at CDN_CONTENTS_URL's path (?platform_no=N): JSON with "server_name",
//    "auth_ip", "auth_port", "emergency_message" (null: none), "update_info" ({"message",
//    "install_url", "ver", "essential"}; by default ver 39, the client's own, so no update),
//    "languages" and "font_info";
//  - the bundle list, /bundle/Android/bundle.json, as Generate.cs writes it:
//    {"bundle_list": {"NAME.unity3d": {"crc": "CRC-32 of the file", "ver": 1}}};
//  - the bundles, /bundle/Android/NAME.unity3d, in the engine stand-in's format (the top of
//    stubs/UnityEngine/AssetBundle.cs): each screen prefab names the class at its root; the art
//    (atlas textures, icons, thumbnails, sounds) is listed by name and loads blank;
//  - the language files, /language/LANGUAGE.xml, in the format at the top of
//    stubs/Plugins/NGUI/Localization.cs: the keys the start-up and main screens and the popups of
//    the garage, gacha and crew show, each with
//    plain English words, marked in a language other than English with its name ("[French] OK");
//  - the test bed's list and race files, under /draco_dev_cdn/ (Content.TestBed.cs);
//  - any other .png path (the gacha backgrounds the gacha table names): a blank image.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MiniJSON;

public partial class GameServer
{
    const string BundlePath = "/bundle/Android/";

    static readonly string[] Languages = { "English", "French", "German", "Italian", "Spanish", "Korean", "Japanese", "Chinese" };

    /// <summary>
    /// The screens: bundle, prefab, the class at the prefab's root (none where the project has no
    /// such class) with the fields the prefab holds (the bundle format's detail), the scripts its
    /// children hold (child/Class) and its children saved inactive (-child), as LoadMenuManager,
    /// MainMenuManager and the screens load them.
    /// </summary>
    /// <summary>
    /// What the garage prefab holds: its toggles and tables, and its arrays with their lengths.
    /// </summary>
    const string GarageFields = "GarageUIManager btnTitleCar toggleGasolineTankStatus tableBreakResult tableItemList tableSelectItemList labelCarInfo[9] sliderCarInfo[3] spriteCarTypeIcon[2] tutorialCharacter[2] tutorialObject[19] toggleGarage[2] toggleRent[2] enableTuningIcon[5] spriteTangGage[5] expectTuningGage[4] tuningUpIcon[4] tuningUpGage[4] selectCardList[8] compoundViewObj[2] compoundObj[3] compoundCardTypeObj[3] objCompoundType[5] selectDetailCardList[8] spriteCompoundCardTypeIcon[2] uiEffectObj[4] uniqueIconEffect[2] buildEffect[2] effectCarTypeIcon[2] sliderEffectCarInfo[5] labelEffectCarInfo[5] raceItemObj[4] selectRaceItemObj[4] lockedObj[4]";

    /// <summary>
    /// What the gacha prefab holds: its sorting panel, hidden, its tabs and its arrays with their
    /// lengths.
    /// </summary>
    const string GachaFields = "GachaUIManager -panelSorting gachaObject[5] toggleGacha[4] tutorialCharacter[2] tutorialObject[7] luckyIcon[7] effectCarmera[2] uiEffectObj[11] carGradeObj[6] starParticleObj[2] shineParticleObj[2] curtainAnimation[4] gachaAniBGTexture[4] carTypeIcon[2] sliderCarInfo[5] labelCarInfo[5] buildEffect[2] uniqueIconEffect[2] btnCoinShop[2] coinResultBtn[4]";

    static readonly string[][] Screens =
    {
        new[] { "UIMain", "Main", "UIMain League_lock/m_goLeagueLockButton Cup_lock/m_goChallengeCupLockButton Clan_lock/m_goClanButtonLock Co-Mission_lock/m_goCoMissionLockButton,m_scmSandClock/SendClockManager,-m_goPanelDailyReward,-m_goDailyRewardPopup,-m_plDailyQuest,-m_goMoreButtonGroup" },
        new[] { "UIDualGarage", "DualGarage", GarageFields },
        new[] { "Garage", "Garage", GarageFields },
        new[] { "UIGacha", "Gacha", GachaFields },
        new[] { "UIMission", "Mission", "UIMission" },
        new[] { "UIMission", "MissionStage", "UIMissionStage m_goPanelMid m_goPanelMid/m_goMissionStageItemList,-m_goPanelClearInfo,-panelStageClear,-m_goSPMBonusPopup" },
        new[] { "UIMission", "UISpecialMissionMain", "UISpecialMissionMain" },
        new[] { "UISpecialMission", "SpecialMissionMain", "UISpecialMissionMain" },
        new[] { "UICrewSystem", "CrewSystemMain", "UICrewSystemMain m_spChangeButtonPressed[4] m_spChangeButtonNewLabel[4] labelChange[4]" },
        new[] { "UICrewSystem", "CrewSystemChange", "UICrewSystemChange m_crewScrollManager" },
        new[] { "UICrewSystem", "CrewSystemScout", "UICrewSystemScout" },
        new[] { "UICup", "UIChallengeCup", "UICupMain,m_goHelp/HelpIconEventThrow ~target" },
        new[] { "UICup", "UIChallengeCupHistory", "UICupHistory" },
        new[] { "UILeague", "League", "UILeague,GO/UISprite" },
        new[] { "UILeague", "LeagueAmateur", "UILeagueAmateur,GO/UISprite" },
        new[] { "UILeague", "LeagueHistory", "UILeagueHistory" },
        new[] { "UILeague", "LeagueHistoryDetail", "UILeagueHistoryDetail" },
        new[] { "UIWorldRank", "LeagueWorldRank", "UILeagueWorldRank" },
        new[] { "UIWorldRank", "MissionWorldRank", "UIMissionWorldRank" },
        new[] { "Message", "Message", "MessageUIManager" },
        new[] { "UICarCollection", "CarCollection", "CarCollectionUIManager -panelSort toggleBrand[3]" },
        new[] { "UIClanMission", "ClanMission", "UIClanMissionMain" },
        new[] { "UICorpMission", "CorpMission", "" },
        new[] { "UIAchievement", "Achievement", "" },
        new[] { "UIClan", "Clanner", "UIClanner" },
        new[] { "UIClan", "NonClanner", "UINonClanner" },
        new[] { "UIClan", "ClanCreate", "UIClanCreate" },
        new[] { "UIClan", "ClanRecommend", "UIClanRecommend" },
        new[] { "UIClan", "ClanInfoPopup", "UIClanInfoPopup" },
        new[] { "UIClan", "ClanMember", "UIClanMember" },
        new[] { "UIClan", "ClanInvitePopup", "UIClanInvitePopup" },
        new[] { "UIClan", "ClanMemberManagePopup", "UIClanMemberManage" },
        new[] { "UIClan", "ClanManage", "UIClanManage -trBreakUp -trCancleBreakUp -trLeave,trBreakUp/Yes/UIToggle,trCancleBreakUp/Yes/UIToggle,trLeave/Yes/UIToggle" },
        new[] { "UIClan", "ClanRanking", "UIClanRanking" },
        new[] { "UIClan", "ClanLastResult", "UIClanLastResult" },
        new[] { "UIClan", "ClanDailyRewardPopup", "UIClanDailyReward" },
        new[] { "UIClan", "ClanResultPopup", "UIClanResultPopup" },
        new[] { "UIClan", "ClanRace", "UIClanRace" },
        new[] { "UIClan", "PracticeRace", "UIClanPracticeRace" },
        new[] { "UIClan", "ClanDetail", "UIClanDetail" },
    };

    /// <summary>
    /// The atlas textures the screens load by name.
    /// </summary>
    static readonly string[] Atlases =
    {
        "MainAtlas", "DualGarageV2Atlas", "GachaAtlas", "MessageAtlas", "ClanMissionAtlas", "ClanAtlas",
        "CrewSystemAtlas", "UICupAtlas", "UILeagueAtlas", "UILeagueWorldRank", "MissionAtlas",
    };

    /// <summary>
    /// The cars whose icons the loading screen shows besides those of the card table.
    /// </summary>
    internal static readonly int[] LoadingScreenCars = { 4011, 4021, 4031, 4051, 4071, 4081, 4091, 4111, 4131, 5011, 5031, 5071, 5091, 5131, 4141, 5141, 4211 };

    /// <summary>
    /// The texts of the language files.
    /// </summary>
    static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
    {
        { "OK", "OK" },
        { "CANCEL", "Cancel" },
        { "LOADING", "Loading..." },
        { "DOWNLOAD_PROGRESS", "{0} new files to download." },
        { "ERROR_POPUP_TITLE", "Error" },
        { "CONFIRM_RETRY", "Try again?" },
        { "CHECK_INTERNET", "Check the internet connection." },
        { "ERROR_LOG_IN_RETRY", "Login failed. Try again." },
        { "ERROR_RE_LOGIN", "Please log in again." },
        { "ERROR_SYSTEM_ERROR", "A system error occurred." },
        { "ERROR_TIMEOUT", "The server did not answer in time." },
        { "ERROR_DESERIALIZE_FAIL", "The server's answer could not be read." },
        { "ERROR_NETWORK_DISABLED", "The network is off." },
        { "ERROR_NETWORK_UNSTABLE", "The network is unstable." },
        { "ERROR_CODE", "Error code {0}" },
        { "ERROR_UNDER_MAINTENANCE", "The servers are under maintenance." },
        { "ERROR_CLIENT_VERSION_MISMATCH", "Update the game to play on." },
        { "ERROR_BLOCKED_PLAYER", "This account is blocked." },
        { "ACCOUNT_NICKNAME_DESC", "Choose a nickname." },
        { "NICKNAME_INPUT", "Nickname" },
        { "ERROR_NICKNAME_SPACE", "A nickname cannot hold spaces." },
        { "ERROR_NICKNAME_LENGTH", "A nickname needs at least 2 characters." },
        { "ERROR_NICKNAME_OVERWRITE", "That nickname is taken." },
        { "QUIT_TITLE", "Quit" },
        { "QUIT_DESC", "Quit the game?" },
        { "POPUP_MESSAGE_TITLE", "Messages" },
        { "POPUP_MESSAGE_NONE_ERROR_DESC", "There are no messages." },
        { "MSG_DESC_COIN", "{0:n0} coins" },
        { "MSG_DESC_TROPHY", "{0:n0} gems" },
        { "MSG_DESC_CARD", "{0} card x{1}" },
        { "MSG_ALL_RECEIVE", "All rewards are received." },
        { "CLAN_INVITEMESSAGE_DESC", "Clan invitation" },
        { "CLAN_INVITEMESSAGE_POPUP_DESC", " invites you to join." },
        { "CLAN_INVITEMESSAGE_REJECT", "Reject" },
        { "CLAN_INVITEMESSAGE_JOINFAIL_DESC4", "You are already in a clan." },
        { "BTN_BUY_GEM", "Buy gems" },
        { "PURCHASE_CANCEL", "The purchase was cancelled." },
        { "ATTENDENCE_TITLE", "Attendance for {0}" },
        { "MAIN_DAILY_POPUP_DETAIL", "Today's reward: {0} x{1}" },
        { "GOODS_NAME_GEM", "Gem" },
        { "GOODS_NAME_CLOVER", "Clover" },
        { "GOODS_NAME_GASOLINE", "Gasoline" },
        { "GOODS_NAME_COUPON", "Coupon" },
        { "DAILY_QUEST_MISSION", "Run {0} mission races" },
        { "DAILY_QUEST_LEAGUE", "Run {0} league races" },
        { "DAILY_QUEST_CUP", "Run {0} cup races" },
        { "DAILY_QUEST_REWARD_COIN", "Coins" },
        { "DAILY_QUEST_REWARD_COMPLETE", "Received" },
        { "DAILY_QUEST_DONE", "Daily quest done" },
        { "DAILY_QUEST_ING", "Daily quest" },
        { "ACHIEVE_BUTTON_REWARD", "Get reward" },
        { "POPUP_MAIN_EVENT_POLLING_ERROR", "Could not get the news. Try again." },
        { "TITLE_LEAGUE", "League" },
        { "TITLE_CHALLENGE_CUP", "Challenge Cup" },
        { "CAR_NAME_1301", "Choroq Q1" },
        { "CAR_NAME_2301", "Choroq Q2" },
        { "CLAN_CLAN", "Clan" },
        { "COMISSION_TITLE", "Clan Mission" },
        { "MSG_MAIN_LEAGUECLS", "The league opens at level " + GameTables.Config.GetPropTable(20071) + "." },
        { "MSG_MAIN_CUPCLS", "The cup opens at level " + GameTables.Config.GetPropTable(20072) + "." },
        { "MSG_MAIN_CLANCLS", "Clans open at level " + GameTables.Config.GetPropTable(20073) + "." },
        { "MSG_MAIN_CLANMISSIONCLS", "Clan missions open once you are in a clan." },
        { "MAIN_DIALOG_DEFAULT", "Race the missions to open the league." },
        { "MUI_LEAGUEJOIN_AMA", "Join the amateur league?" },
        { "MAIN_ACCOUNT_LOGOUT_TITLE", "Log out" },
        { "MAIN_ACCOUNT_LOGOUT", "Log out of this account?" },
        { "EVENT_CODE", "Event code" },
        { "EVENT_CODE_DESC", "Enter an event code." },
        { "EVENT_CODE_SUCCESS", "The event code is accepted." },
        { "EVENT_CODE_ERROR_NOT_EXISTS", "No such event code." },
        { "EVENT_CODE_ERROR_EXPIRED", "The event code has expired." },
        { "EVENT_CODE_ERROR_ALREADY_TAKED", "The reward is already taken." },
        { "EVENT_CODE_ERROR_ALREADY_USED", "The event code is already used." },
        { "EVENT_CODE_ERROR_REACH_MAX_CNT", "The event code is used up." },
        { "NEW_TRACK_DOWNLOADING", "Downloading the new track..." },
        { "ONROAD", "On-road" },
        { "ONROAD_RAIN", "On-road, rain" },
        { "OFFROAD", "Off-road" },
        { "OFFROAD_RAIN", "Off-road, rain" },
        { "POPUP_INSUFFICIENT_COIN_TITLE", "Not enough coins" },
        { "POPUP_INSUFFICIENT_COIN_DESC", "You do not have enough coins." },
        { "POPUP_INSUFFICIENT_GEM_TITLE", "Not enough gems" },
        { "POPUP_INSUFFICIENT_GEM_DESC", "You do not have enough gems." },
        { "POPUP_INSUFFICIENT_COUPON_TITLE", "Not enough coupons" },
        { "POPUP_INSUFFICIENT_COUPON", "You do not have enough coupons." },
        { "POPUP_SELL_TITLE", "Sell" },
        { "POPUP_SELL_DESC", "Sell {0} for {1} coins?" },
        { "POPUP_BUILD_TITLE", "Build" },
        { "POPUP_BUILD_DESC", "Build the {0}?" },
        { "POPUP_BREAK_TITLE", "Break" },
        { "POPUP_BREAK_DESC", "Break the car into {0} EXP of cards?" },
        { "POPUP_OVERLIMIT_TITLE", "Limit break" },
        { "POPUP_OVERLIMIT_DESC", "Raise the level limit for {0} coins?" },
        { "POPUP_BUY_SLOT_TITLE", "Item slot" },
        { "POPUP_BUY_SLOT_DESC", "Open one more item slot? You have {0} gems." },
    };

    static Dictionary<string, byte[]> bundles;
    static Dictionary<string, byte[]> Bundles { get { return bundles ?? (bundles = MakeBundles()); } }   // made on first use: they list the game tables

    public int ContentPort { get; private set; }

    /// <summary>
    /// The content server's port where the Player or the server program starts it: the setting
    /// CONTENT_SERVER_PORT (default 8090), so that its address, and the bundle cache's keys with it,
    /// stay the same from start to start.
    /// </summary>
    public static int ContentPortSetting = Setting("CONTENT_SERVER_PORT", 8090);

    public string ContentUrl
    {
        get { return "http://127.0.0.1:" + ContentPort; }
    }

    /// <summary>
    /// What the server info gives, from the settings SERVER_EMERGENCY_MESSAGE (default none),
    /// SERVER_UPDATE_VER (the newest client version, default the client's own 39) and
    /// SERVER_UPDATE_ESSENTIAL (1: the update is forced); a test may set them.
    /// </summary>
    public string EmergencyMessage;
    public Dictionary<string, object> UpdateInfo;

    /// <summary>
    /// The paths asked for, in order.
    /// </summary>
    public readonly List<string> ContentRequests = new List<string>();

    int ListenContent(int contentPort)
    {
        int port = Listen(socket => ThreadPool.QueueUserWorkItem(state => Serve(socket)), contentPort);
        EmergencyMessage = Environment.GetEnvironmentVariable("SERVER_EMERGENCY_MESSAGE");
        UpdateInfo = new Dictionary<string, object>
        {
            { "message", "A new version of the game is out." },
            { "install_url", "http://127.0.0.1:" + port + "/install" },
            { "ver", Setting("SERVER_UPDATE_VER", Common.Def.CLIENT_VER) },
            { "essential", Setting("SERVER_UPDATE_ESSENTIAL", 0) == 1 },
        };
        return port;
    }

    /// <summary>
    /// One GET a connection: the request line and headers, then the answer with its length.
    /// </summary>
    void Serve(Socket socket)
    {
        try
        {
            using (NetworkStream stream = new NetworkStream(socket, true))
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string path = reader.ReadLine().Split(' ')[1];
                while (reader.ReadLine() != string.Empty)
                {
                }
                lock (ContentRequests)
                {
                    ContentRequests.Add(path);
                }
                byte[] body = Content(path);
                string head = body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK";
                byte[] answer = Encoding.ASCII.GetBytes(head + "\r\nContent-Length: " + (body == null ? 0 : body.Length) + "\r\nConnection: close\r\n\r\n");
                stream.Write(answer, 0, answer.Length);
                if (body != null)
                {
                    stream.Write(body, 0, body.Length);
                }
            }
        }
        catch (Exception e)
        {
            Log("content request failed: " + e.Message);
        }
    }

    /// <summary>
    /// The body for a path, or null when there is none.
    /// </summary>
    byte[] Content(string path)
    {
        path = path.Split('?')[0];
        byte[] bundle;
        if (path == new Uri(Common.Def.CDN_CONTENTS_URL).AbsolutePath)
        {
            return Encoding.UTF8.GetBytes(Json.Serialize(new Dictionary<string, object>
            {
                { "server_name", "Local" },
                { "auth_ip", LobbyIp },
                { "auth_port", AuthPort },
                { "emergency_message", EmergencyMessage },
                { "update_info", UpdateInfo },
                { "languages", Languages },
                { "font_info", "Default" },
            }));
        }
        if (path == BundlePath + "bundle.json")
        {
            Dictionary<string, object> list = new Dictionary<string, object>();
            foreach (KeyValuePair<string, byte[]> b in Bundles)
            {
                list[b.Key] = new Dictionary<string, object> { { "crc", Crc32(b.Value).ToString() }, { "ver", 1 } };
            }
            return Encoding.UTF8.GetBytes(Json.Serialize(new Dictionary<string, object> { { "bundle_list", list } }));
        }
        if (path.StartsWith(BundlePath) && Bundles.TryGetValue(path.Substring(BundlePath.Length), out bundle))
        {
            return bundle;
        }
        string language = Path.GetFileNameWithoutExtension(path);
        if (path.StartsWith("/language/") && Languages.Contains(language))
        {
            string mark = language == "English" ? "" : "[" + language + "] ";
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<language>\n");
            foreach (KeyValuePair<string, string> text in Texts)
            {
                xml.Append("  <text key=\"" + text.Key + "\">" + WebUtility.HtmlEncode(mark + text.Value) + "</text>\n");
            }
            return Encoding.UTF8.GetBytes(xml.Append("</language>\n").ToString());
        }
        if (path.StartsWith(TestBedPath))
        {
            return TestBedContent(path.Substring(TestBedPath.Length));
        }
        return path.EndsWith(".png") ? new byte[0] : null;
    }

    /// <summary>
    /// The bundles by file name. Icons and thumbnails named at run time from game data are
    /// listed for what the game tables hold: cards (car icons, parts icons), tracks, crew, the
    /// cars (one bundle each, named by car number: its mesh, its CarPrefabData, its skin).
    /// Flags are every two-letter country code.
    /// </summary>
    static Dictionary<string, byte[]> MakeBundles()
    {
        Dictionary<string, StringBuilder> bundles = new Dictionary<string, StringBuilder>();
        Action<string, string> add = (bundle, line) =>
        {
            if (!bundles.ContainsKey(bundle))
            {
                bundles[bundle] = new StringBuilder();
            }
            bundles[bundle].Append(line + "\n");
        };
        foreach (string[] screen in Screens)
        {
            add(screen[0], screen[1] + "\tGameObject\t" + screen[2]);
        }
        foreach (string atlas in Atlases)
        {
            add("UIAtlasTexture", atlas + "\tTexture2D");
        }
        IEnumerable<int> cards = GameTables.Cards.GetCardTable().Keys.Select(no => (int)no);
        foreach (int carNo in cards.Union(LoadingScreenCars))
        {
            add("CarIcon", carNo + "\tTexture2D");
            add("PartsCar", "parts_car_" + carNo + "\tTexture2D");
        }
        foreach (int carNo in cards.Select(no => no / 10 * 10 + 1).Except(cards))
        {
            // The garage shows a card's parts icon under its car's number (ending in 1).
            add("PartsCar", "parts_car_" + carNo + "\tTexture2D");
        }
        add("PartsCar", "parts_car_1111\tTexture2D");
        foreach (short trackNo in GameTables.Tracks.GetTrackTable().Keys)
        {
            add("TrackThumbnail", "league_stage_" + trackNo + "_s\tTexture2D");
            add("TrackThumbnail", "league_stage_" + trackNo + "\tTexture2D");
        }
        string[] jobs = { "", "dr", "me", "en", "ma" };
        foreach (short crewNo in GameTables.Crew.GetCrewTable().Keys)
        {
            // CrewDataManager.GetCrewTextureNameString: the job is the thousands digit.
            add("CrewIcon", "crew_" + jobs[crewNo % 10000 / 1000] + "_0" + crewNo % 100 + "l\tTexture2D");
        }
        for (char a = 'A'; a <= 'Z'; a++)
        {
            for (char b = 'A'; b <= 'Z'; b++)
            {
                add("NationalFlag", "" + a + b + "\tTexture2D");
            }
        }
        add("Music", "BGM1\tAudioClip");
        add("Music", "BGM2\tAudioClip");
        add("Ambience", "Rain\tAudioClip");
        foreach (string effect in Enum.GetNames(typeof(WrtSoundEffect.EffectName)))
        {
            add("SoundEffect", effect + "\tAudioClip");
        }
        foreach (short carNo in GameTables.CarNos.Concat(GameTables.ChoroqCarNos))
        {
            add(carNo.ToString(), "Mesh\tGameObject");
            add(carNo.ToString(), "Meta\tGameObject\tCarPrefabData");
            add(carNo.ToString(), "Skin\tTexture2D");
        }
        return bundles.ToDictionary(b => b.Key + ".unity3d", b => Encoding.UTF8.GetBytes(b.Value.ToString()));
    }

    /// <summary>
    /// CRC-32, as WWW.LoadFromCacheOrDownload checks it.
    /// </summary>
    static uint Crc32(byte[] data)
    {
        uint crc = 0xFFFFFFFF;
        foreach (byte b in data)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++)
            {
                crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
        }
        return ~crc;
    }
}
