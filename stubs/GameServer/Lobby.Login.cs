// Stand-in for the game's servers: the lobby's login, player info, logout and unregister. The lobby
// login takes the access token and session id that the auth login gave; the player info is the
// logged-in player's state.
using revolt.common.net;
using tellalix.protocol;

public partial class GameServer
{
    gc_ls_player_login_ans Handle(gc_ls_player_login_req req, Session session)
    {
        gc_ls_player_login_ans ans = new gc_ls_player_login_ans();
        int token = req.GetRequestInfo().GetPropTable((short)RequestPropKey.kRequestPropKeyAccessToken);
        int sessionId = req.GetRequestInfo().GetPropTable((short)RequestPropKey.kRequestPropKeySessionId);
        Player player = null;
        foreach (Player registered in Players.Values)
        {
            if (registered.AccessToken == token && token != 0)
            {
                player = registered;
            }
        }
        if (player == null)
        {
            ans.SetResult(tellalix.error_code.auth.invalid_access_token);
            return ans;
        }
        if (player.AuthSessionId != sessionId)
        {
            ans.SetResult(tellalix.error_code.auth.lost_session);
            return ans;
        }
        if (AuthKeyLifetime > 0 && Now() - platformSignIns[player.PlatformToken] > AuthKeyLifetime)
        {
            platformSignIns.Remove(player.PlatformToken);
            ans.SetResult((short)error_type.ERROR_AUTHENTICATION_KEY_EXPIRED);
            return ans;
        }
        player.LsSessionId = NewId();
        session.Player = player;
        Props(ans.GetAnswerInfo(), (int)AnswerPropKey.kAnswerPropKeyLsSessionId, player.LsSessionId);
        ans.SetResult((short)error_type.ERROR_NONE);
        return ans;
    }

    /// <summary>
    /// The league, cup and clan open flags are 1 once the player's level reaches the config's
    /// opening level.
    /// </summary>
    gc_ls_player_info_ans Handle(gc_ls_player_info_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_info_ans ans = new gc_ls_player_info_ans();
        Props(ans.GetAnswerInfo(),
            (int)ANSWER_TYPE.ANSWER_QUEST_TUTORIAL, player.Tutorial,
            (int)ANSWER_TYPE.ANSWER_QUEST_TUTORIAL_EX, player.TutorialEx,
            (int)ANSWER_TYPE.ANSWER_TITLE_APPLY_CAR, player.TitleCar,
            (int)ANSWER_TYPE.ANSWER_GAME_LEAGUE_PROGRESS, player.LeagueProgress,
            (int)ANSWER_TYPE.ANSWER_GAME_OPEN_LEAGUE_DAY, Opened(player, 20071),
            (int)ANSWER_TYPE.ANSWER_GAME_OPEN_CUP_DAY, Opened(player, 20072),
            (int)ANSWER_TYPE.ANSWER_GAME_OPEN_CLAN_DAY, Opened(player, 20073));
        ans.SetTextTable((short)TEXT_TYPE.TEXT_KEY_NICK_NAME, player.NickName);
        ans.SetMoneyInfo(player.Money);
        ans.SetLevelInfo(player.Level);
        ans.SetCarTableInfo(player.Cars);
        ans.SetCardTableInfo(player.Cards);
        ans.SetStageTableInfo(player.Stages);
        ans.SetStageCurTableInfo(player.StageCurrent);
        ans.SetCrewTableInfo(player.Crew);
        ans.SetCrewSetInfo(player.CrewSet);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    static int Opened(Player player, short configLevelKey)
    {
        return player.LevelNo >= GameTables.Config.GetPropTable(configLevelKey) ? 1 : 0;
    }

    gc_ls_player_logout_ans Handle(gc_ls_player_logout_req req, Session session)
    {
        session.Player = null;
        gc_ls_player_logout_ans ans = new gc_ls_player_logout_ans();
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// Removes the player, so the id logs in as a new one afterwards; the request must carry the
    /// player's access token and lobby session id.
    /// </summary>
    gc_ls_player_unregister_ans Handle(gc_ls_player_unregister_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_unregister_ans ans = new gc_ls_player_unregister_ans();
        if (req.GetRequestInfo().GetPropTable((short)RequestPropKey.kRequestPropKeyAccessToken) != player.AccessToken
            || req.GetRequestInfo().GetPropTable((short)RequestPropKey.kRequestPropKeyLsSessionId) != player.LsSessionId)
        {
            ans.SetResult(tellalix.error_code.auth.invalid_access_token);
            return ans;
        }
        Players.Remove(player.Id);
        session.Player = null;
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }
}
