// Stand-in for the game's servers: the auth server's requests. A player id the server has not
// registered logs in with ERROR_NET_NICK_NAME_NONE_EXIST; the client then checks a nickname, which
// the server keeps for that id, and registers the id with it. The login is refused as the settings
// say (Maintenance, BlockedClientVersion, ClientVersion) and to a blocked player.
using System;
using System.Collections.Generic;
using PTree;
using tellalix.protocol;

public partial class GameServer
{
    const string LobbyIp = "127.0.0.1";
    const int DefaultLocale = 15301;

    /// <summary>
    /// The nickname each unregistered player id last had accepted.
    /// </summary>
    readonly Dictionary<long, string> checkedNickNames = new Dictionary<long, string>();

    /// <summary>
    /// The settings SERVER_MAINTENANCE=1: every login is refused (UNDER_MAINTENANCE);
    /// SERVER_BLOCKED_CLIENT_VER: a client version that is blocked (CLIENT_REVISION_BLOCK);
    /// SERVER_CLIENT_VER: the one client version taken, by default the client's own 39 (another:
    /// CLIENT_VERSION_MISMATCH). The login carries its version under PI_LANGUAGE_CODE.
    /// </summary>
    public bool Maintenance = Setting("SERVER_MAINTENANCE", 0) == 1;
    public int BlockedClientVersion = Setting("SERVER_BLOCKED_CLIENT_VER", 0);
    public int ClientVersion = Setting("SERVER_CLIENT_VER", Common.Def.CLIENT_VER);

    /// <summary>
    /// The setting SERVER_AUTH_KEY_LIFETIME: the seconds an auth key holds from the platform
    /// sign-in it stands on, which the server sees as the first auth login with the platform's
    /// token (0, the default: no end). A lobby login past it is refused (AUTHENTICATION_KEY_EXPIRED)
    /// and the token's next login counts as a new sign-in.
    /// </summary>
    public int AuthKeyLifetime = Setting("SERVER_AUTH_KEY_LIFETIME", 0);
    readonly Dictionary<string, int> platformSignIns = new Dictionary<string, int>();

    static int Setting(string name, int otherwise)
    {
        return int.Parse(Environment.GetEnvironmentVariable(name) ?? otherwise.ToString());
    }

    gc_as_player_login_ans Handle(gc_as_player_login_req req, Session session)
    {
        gc_as_player_login_ans ans = new gc_as_player_login_ans();
        int version = req.GetRequestInfo().GetPropTable(PropValueId.PI_LANGUAGE_CODE);
        string token;
        req.GetTextTable(TextValueId.TI_PLATFORM_TOKEN, out token);
        token = token ?? string.Empty;
        if (!platformSignIns.ContainsKey(token))
        {
            platformSignIns[token] = Now();
        }
        Player player = null;
        short refusal = Maintenance ? (short)error_type.ERROR_UNDER_MAINTENANCE
            : version == BlockedClientVersion ? (short)error_type.ERROR_CLIENT_REVISION_BLOCK
            : version != ClientVersion ? (short)error_type.ERROR_CLIENT_VERSION_MISMATCH
            : !Players.TryGetValue(req.GetPlayerNo(), out player) ? (short)error_type.ERROR_NET_NICK_NAME_NONE_EXIST
            : player.Blocked ? (short)error_type.ERROR_ACCOUNT_BLOCK_USER : (short)0;
        if (refusal != 0)
        {
            ans.SetResult(refusal);
            return ans;
        }
        player.PlatformToken = token;
        player.AccessToken = NewId();
        player.AuthSessionId = NewId();
        Props(ans.GetAnswerInfo(),
            PropValueId.PI_AUTH_KEY, player.AccessToken,
            PropValueId.PI_SESSION_ID, player.AuthSessionId,
            PropValueId.PI_SESSION_KEY, NewId(),
            PropValueId.PI_LOBBY_SERVER_PORT, LobbyPort,
            PropValueId.PI_SERVER_LOCALE_CODE, player.Locale);
        ans.SetLobbyIp(LobbyIp);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// A nickname is taken when a registered player has it or another id had it accepted.
    /// </summary>
    gc_as_player_verify_nickname_ans Handle(gc_as_player_verify_nickname_req req, Session session)
    {
        gc_as_player_verify_nickname_ans ans = new gc_as_player_verify_nickname_ans();
        string nickName;
        req.GetTextTable(TextValueId.TI_PLAYER_NICKNAME, out nickName);
        bool taken = false;
        foreach (Player player in Players.Values)
        {
            taken |= player.NickName == nickName;
        }
        foreach (KeyValuePair<long, string> check in checkedNickNames)
        {
            taken |= check.Key != req.GetPlayerNo() && check.Value == nickName;
        }
        if (taken)
        {
            ans.SetResult(tellalix.error_code.lobby.player_nickname_duplicated);
            return ans;
        }
        checkedNickNames[req.GetPlayerNo()] = nickName;
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    gc_as_player_register_ans Handle(gc_as_player_register_req req, Session session)
    {
        gc_as_player_register_ans ans = new gc_as_player_register_ans();
        long id = req.GetPlayerNo();
        string nickName;
        if (Players.ContainsKey(id))
        {
            ans.SetResult(tellalix.error_code.auth.cannot_add_new_player);
            return ans;
        }
        if (!checkedNickNames.TryGetValue(id, out nickName))
        {
            ans.SetResult((short)error_type.ERROR_NET_NICK_NAME_NONE_EXIST);
            return ans;
        }
        int locale = req.GetRequestInfo().GetPropTable(PropValueId.PI_SERVER_LOCALE_CODE);
        if (locale < 15301 || locale > 15309)
        {
            locale = DefaultLocale;
        }
        string country;
        req.GetTextTable(TextValueId.TI_COUNTRY_CODE, out country);
        checkedNickNames.Remove(id);
        Players[id] = Player.New(id, nickName, country, locale);
        InviteNewPlayer(Players[id]);
        Props(ans.GetAnswerInfo(), PropValueId.PI_SESSION_KEY, NewId());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }
}
