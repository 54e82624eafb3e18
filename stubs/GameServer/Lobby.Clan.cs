// Stand-in for the game's servers: the lobby's clans: making, finding, joining and leaving a clan,
// invites, members and their classes, the daily keys and the badge chest, the ranking, and this
// season's clan match (the record race in phase 1, attacks and revenges in phase 2).
//
// The server keeps clans and members of its own (SeedClans), registered players that can also log
// in by their player id (the platform's user id): FALCONS (1001 MAVERICK master, 1002 GOOSE, 1003
// ICEMAN, 1004 VIPER) and SHARKS (1011 JAWS master, 1012 FINN, 1013 BRUCE) are in the battle phase
// against each other, TORTOISES (1021 SHELL) in the record phase, SHADOWS (1031 SPADE) is closed;
// NIGHT RUNNERS (1041 NOVA) and DIRT DEVILS (1051 DUSTY) are open from level 1 and invite new ones;
// ROOKIE (1101, 2,000 coins) and RICHIE (1102, 10,000 coins) have no clan. All are at least level 8.
// Their league and cup seasons are seeded in Lobby.League.cs and Lobby.Cup.cs.
// OUTLAW (1103) is blocked: the auth login refuses him. LUCKY (1104, no clan) holds a limited offer.
using System;
using System.Collections.Generic;
using System.Linq;
using tellalix.protocol;
using lobby = tellalix.error_code.lobby;

public partial class GameServer
{
    public readonly Dictionary<int, Clan> Clans = new Dictionary<int, Clan>();
    readonly List<ClanMatchRace> clanMatchRaces = new List<ClanMatchRace>();
    int nextClanNo = 1;

    /// <summary>
    /// When this season's phase ends, for the clan screen's countdown.
    /// </summary>
    int clanPhaseEnd;

    const int ClanPageSize = 20;
    const int ClanBreakUpSeconds = 24 * 3600;

    void SeedClans()
    {
        clanPhaseEnd = Now() + 2 * 24 * 3600;
        Clan falcons = SeedClan("FALCONS", "Fly high, race fast.", 1500, 2, 7);
        Clan sharks = SeedClan("SHARKS", "We bite.", 1200, 1, 8);
        Clan tortoises = SeedClan("TORTOISES", "Slow and steady.", 300, 0, 7);
        Clan shadows = SeedClan("SHADOWS", "Invitation only.", 800, 1, 20);
        Clan runners = SeedClan("NIGHT RUNNERS", "Fast laps, friendly crew.", 100, 0, 1);
        Clan devils = SeedClan("DIRT DEVILS", "We love the off-road tracks.", 90, 0, 1);
        tortoises.Aggressive = 0;
        shadows.Public = 0;
        SeedMember(falcons, 1001, "MAVERICK", "US", 15, CLAN_PLAYER_CLASS.MASTER, 61200);
        SeedMember(falcons, 1002, "GOOSE", "US", 12, CLAN_PLAYER_CLASS.SUBMASTER, 63400);
        SeedMember(falcons, 1003, "ICEMAN", "GB", 10, CLAN_PLAYER_CLASS.STANDARD, 62100);
        SeedMember(falcons, 1004, "VIPER", "KR", 9, CLAN_PLAYER_CLASS.EXECUTIVE, 0);
        SeedMember(sharks, 1011, "JAWS", "AU", 14, CLAN_PLAYER_CLASS.MASTER, 60800);
        SeedMember(sharks, 1012, "FINN", "FI", 11, CLAN_PLAYER_CLASS.STANDARD, 64900);
        SeedMember(sharks, 1013, "BRUCE", "AU", 8, CLAN_PLAYER_CLASS.STANDARD, 66000);
        SeedMember(tortoises, 1021, "SHELL", "JP", 9, CLAN_PLAYER_CLASS.MASTER, 0);
        SeedMember(shadows, 1031, "SPADE", "US", 20, CLAN_PLAYER_CLASS.MASTER, 0);
        SeedMember(runners, 1041, "NOVA", "US", 6, CLAN_PLAYER_CLASS.MASTER, 0);
        SeedMember(devils, 1051, "DUSTY", "AU", 5, CLAN_PLAYER_CLASS.MASTER, 0);
        SeedMember(null, 1101, "ROOKIE", "KR", 8, CLAN_PLAYER_CLASS.STANDARD, 0).Money.SetPropTable((short)ItemId.COIN, 2000);
        SeedMember(null, 1102, "RICHIE", "US", 9, CLAN_PLAYER_CLASS.STANDARD, 0).Money.SetPropTable((short)ItemId.COIN, 10000);
        SeedMember(null, 1103, "OUTLAW", "US", 8, CLAN_PLAYER_CLASS.STANDARD, 0).Blocked = true;
        SeedMember(null, 1104, "LUCKY", "GB", 8, CLAN_PLAYER_CLASS.STANDARD, 0).LimitedOffer = GameTables.LimitedOffer();

        // Last season FALCONS beat SHARKS; this season they meet again. JAWS has beaten MAVERICK
        // (MAVERICK may take revenge), FINN has lost to him once, and MAVERICK has beaten JAWS.
        falcons.Win = sharks.Lose = 1;
        falcons.WinStreak = 1;
        falcons.LastResult = MatchResult(2, 3, falcons, 35, sharks, 20);
        sharks.LastResult = MatchResult(2, 4, sharks, 20, falcons, 35);
        falcons.SeasonStatus = sharks.SeasonStatus = 2;
        falcons.Enemy = sharks;
        sharks.Enemy = falcons;
        ClanMatchRace jawsWon = MatchRace(Players[1011], Players[1001]);
        jawsWon.Result = 1;
        jawsWon.Chances = 2;
        jawsWon.Points = GameTables.ClanAttackPoints;
        jawsWon.AttackerTime = 60500;
        ClanMatchRace finnLost = MatchRace(Players[1012], Players[1001]);
        finnLost.Result = 2;
        finnLost.Chances = 2;
        ClanMatchRace maverickWon = MatchRace(Players[1001], Players[1011]);
        maverickWon.Result = 1;
        maverickWon.Chances = 2;
        maverickWon.Points = GameTables.ClanAttackPoints;
        falcons.MatchPoint = sharks.MatchPoint = GameTables.ClanAttackPoints;
    }

    /// <summary>
    /// A clan invite: a message in the player's box, and the clan it is from.
    /// </summary>
    void Invite(Player player, Clan clan)
    {
        player.ClanInvites[player.Mail.Add(tellalix.pval.message_category_clan_invite, clan.Name, "Clan invitation", "")] = clan.No;
    }

    /// <summary>
    /// A new player finds invites from the two clans that take players from level 1.
    /// </summary>
    public void InviteNewPlayer(Player player)
    {
        foreach (Clan clan in Clans.Values.Where(clan => clan.LimitLevel <= 1))
        {
            Invite(player, clan);
        }
    }

    Clan SeedClan(string name, string welcome, int point, int grade, int limitLevel)
    {
        Clan clan = NewClan(name);
        clan.Welcome = welcome;
        clan.Point = point;
        clan.Grade = grade;
        clan.LimitLevel = limitLevel;
        return clan;
    }

    Player SeedMember(Clan clan, long id, string nickName, string country, int level, CLAN_PLAYER_CLASS clanClass, int recordTime)
    {
        Player player = Player.New(id, nickName, country, DefaultLocale);
        Props(player.Level, (int)PropType.USER_LEVEL, level, PlayerLevelInfo.Index.REQUIRE_EXPERIENCE_VALUE, 50 * level * (level - 1));
        player.LastSeen = Now() - (int)(id % 5) * 24 * 3600;
        Players[id] = player;
        if (clan != null)
        {
            JoinClan(player, clan, (int)clanClass);
            player.ClanJoinTime -= 30 * 24 * 3600;
            player.ClanRecordTime = recordTime;
            player.ClanRecordCar = player.TitleCar;
        }
        return player;
    }

    clan_match_result_info MatchResult(int season, int result, Clan clan, int score, Clan enemy, int enemyScore)
    {
        clan_match_result_info info = Props(new clan_match_result_info(),
            (int)clan_match_result_const.CLAN_MATCH_INT32_RESULT, result,
            (int)RevolPropertyKey.CLAN_MATCH_BEFORE_SEASON, season);
        info.SetClan1Info(Props(clan.Simple(Rank(clan)), (int)RevolPropertyKey.CLAN_BATTLE_SCORE, score));
        info.SetClan2Info(Props(enemy.Simple(Rank(enemy)), (int)RevolPropertyKey.CLAN_BATTLE_SCORE, enemyScore));
        return info;
    }

    public Clan NewClan(string name)
    {
        Clan clan = new Clan();
        clan.No = nextClanNo++;
        clan.Name = name;
        clan.Race = GameTables.ClanRace(clan.No);
        Clans[clan.No] = clan;
        return clan;
    }

    public void JoinClan(Player player, Clan clan, int clanClass)
    {
        player.Clan = clan;
        player.ClanClass = clanClass;
        player.ClanJoinTime = Now();
        player.ClanRecordTime = 0;
        clan.Members.Add(player);
    }

    static void LeaveClan(Player player)
    {
        player.Clan.Members.Remove(player);
        player.Clan = null;
        player.ClanRecordTime = 0;
    }

    void Disband(Clan clan)
    {
        foreach (Player member in clan.Members.ToArray())
        {
            LeaveClan(member);
        }
        if (clan.Enemy != null)
        {
            clan.Enemy.Enemy = null;
        }
        Clans.Remove(clan.No);
    }

    /// <summary>
    /// The clan's place by points, 1 first.
    /// </summary>
    int Rank(Clan clan)
    {
        return Clans.Values.Count(other => other.Point > clan.Point || (other.Point == clan.Point && other.No < clan.No)) + 1;
    }

    /// <summary>
    /// Why the player may not join the clan (0 when the player may); an invite lets the player into
    /// a closed clan.
    /// </summary>
    static short JoinError(Player player, Clan clan, bool invited)
    {
        if (clan == null)
        {
            return lobby.cannot_find_clan;
        }
        if (player.Clan != null)
        {
            return lobby.you_already_have_clan;
        }
        if (clan.Public == 0 && !invited)
        {
            return lobby.clan_is_no_public;
        }
        if (player.LevelNo < clan.LimitLevel)
        {
            return lobby.invalid_player_level;
        }
        if (clan.Members.Count >= GameTables.ClanMaxMembers)
        {
            return lobby.clan_member_exceeded;
        }
        return 0;
    }

    /// <summary>
    /// The name (letters only, as the create screen lets them be typed, at most 9) must be new; the
    /// cost must be the config's and within the player's coins.
    /// </summary>
    gc_ls_player_make_clan_ans Handle(gc_ls_player_make_clan_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_make_clan_ans ans = new gc_ls_player_make_clan_ans();
        string name;
        req.GetTextTable((short)clan_text_property.CLAN_TEXT_NAME, out name);
        int cost = req.GetRequestInfo().GetPropTable((short)money_table.CASH_AMOUNT);
        int coins = player.Money.GetPropTable((short)ItemId.COIN);
        if (player.Clan != null)
        {
            ans.SetResult(lobby.you_already_have_clan);
        }
        else if (string.IsNullOrEmpty(name) || name.Length > 9 || !name.All(char.IsLetter))
        {
            ans.SetResult(lobby.clan_name_invaild);
        }
        else if (Clans.Values.Any(clan => clan.Name == name))
        {
            ans.SetResult(lobby.clan_name_duplicated);
        }
        else if (cost != GameTables.ClanMakeCost || coins < cost)
        {
            ans.SetResult(lobby.invalid_data_error);
        }
        else
        {
            player.Money.SetPropTable((short)ItemId.COIN, coins - cost);
            Clan clan = NewClan(name);
            clan.Public = req.GetRequestInfo().GetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_PUBLIC);
            clan.Aggressive = req.GetRequestInfo().GetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_AGGRESSIVE);
            clan.LimitLevel = req.GetRequestInfo().GetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_LIMIT_LEVEL);
            JoinClan(player, clan, (int)CLAN_PLAYER_CLASS.MASTER);
            ans.SetResult((short)eErrorCode.OK);
        }
        ans.SetMoneyInfo(player.Money);
        return ans;
    }

    /// <summary>
    /// With a name, the clans whose name holds it; without, the open clans with room that the
    /// player's level lets in, best first.
    /// </summary>
    gc_ls_player_recommend_clan_ans Handle(gc_ls_player_recommend_clan_req req, Session session)
    {
        Player player = session.Player;
        string name;
        IEnumerable<Clan> found = req.GetTextTable((short)clan_text_property.CLAN_TEXT_NAME, out name)
            ? Clans.Values.Where(clan => clan.Name.Contains(name.ToUpperInvariant()))
            : Clans.Values.Where(clan => clan.Public == 1 && clan.Members.Count < GameTables.ClanMaxMembers && clan.LimitLevel <= player.LevelNo);
        gc_ls_player_recommend_clan_ans ans = new gc_ls_player_recommend_clan_ans();
        ans.GetListInfo().SetClanList(found.OrderBy(Rank).Take(ClanPageSize).Select(clan => clan.Info(Rank(clan))).ToArray());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    gc_ls_player_join_clan_ans Handle(gc_ls_player_join_clan_req req, Session session)
    {
        Player player = session.Player;
        Clan clan;
        Clans.TryGetValue(req.GetRequestInfo().GetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_NO), out clan);
        gc_ls_player_join_clan_ans ans = new gc_ls_player_join_clan_ans();
        short error = JoinError(player, clan, false);
        if (error == 0)
        {
            JoinClan(player, clan, (int)CLAN_PLAYER_CLASS.STANDARD);
        }
        ans.SetResult(error == 0 ? (short)eErrorCode.OK : error);
        return ans;
    }

    /// <summary>
    /// Invites the player with the nickname to the inviter's clan (master, sub master or
    /// executive): a clan invite message in that player's box.
    /// </summary>
    gc_ls_player_clan_invite_ans Handle(gc_ls_player_clan_invite_req req, Session session)
    {
        Player player = session.Player;
        string nickName;
        req.GetTextTable((short)player_table_const.PLAYER_TEXT_UNIQUE_NO, out nickName);
        Player invited = Players.Values.FirstOrDefault(other => other.NickName == nickName);
        gc_ls_player_clan_invite_ans ans = new gc_ls_player_clan_invite_ans();
        if (player.Clan == null)
        {
            ans.SetResult(lobby.you_have_no_clan);
        }
        else if (player.ClanClass == (int)CLAN_PLAYER_CLASS.STANDARD)
        {
            ans.SetResult(lobby.invalid_authority);
        }
        else if (invited == null)
        {
            ans.SetResult(lobby.cannot_find_such_a_player);
        }
        else if (invited.Clan != null)
        {
            ans.SetResult(lobby.you_already_have_clan);
        }
        else if (player.Clan.Members.Count >= GameTables.ClanMaxMembers)
        {
            ans.SetResult(lobby.clan_member_exceeded);
        }
        else if (invited.LevelNo < GameTables.Config.GetPropTable(20073))
        {
            ans.SetResult(lobby.clan_open_not_yet);
        }
        else
        {
            Invite(invited, player.Clan);
            ans.SetResult((short)eErrorCode.OK);
        }
        return ans;
    }

    /// <summary>
    /// The inviting clan of the invite message, for the player to look at before joining.
    /// </summary>
    gc_ls_player_clan_invite_message_ans Handle(gc_ls_player_clan_invite_message_req req, Session session)
    {
        Player player = session.Player;
        int clanNo;
        Clan clan = null;
        if (player.ClanInvites.TryGetValue(req.GetRequestInfo().GetPropTable((short)message_board_const.MESSAGE_INT256_NO), out clanNo))
        {
            Clans.TryGetValue(clanNo, out clan);
        }
        gc_ls_player_clan_invite_message_ans ans = new gc_ls_player_clan_invite_message_ans();
        short error = JoinError(player, clan, true);
        if (error == 0)
        {
            ans.SetClanInfo(clan.Info(Rank(clan)));
        }
        ans.SetResult(error == 0 ? (short)eErrorCode.OK : error);
        return ans;
    }

    /// <summary>
    /// Answers an invite message: 0 joins the clan, 1 (REJECT) turns it down; either way the
    /// message is gone.
    /// </summary>
    gc_ls_player_clan_invite_reply_ans Handle(gc_ls_player_clan_invite_reply_req req, Session session)
    {
        Player player = session.Player;
        int messageNo = req.GetRequestInfo().GetPropTable((short)message_board_const.MESSAGE_INT256_NO);
        int clanNo;
        Clan clan = null;
        gc_ls_player_clan_invite_reply_ans ans = new gc_ls_player_clan_invite_reply_ans();
        if (!player.ClanInvites.TryGetValue(messageNo, out clanNo))
        {
            ans.SetResult(lobby.invalid_data_error);
            return ans;
        }
        player.ClanInvites.Remove(messageNo);
        player.Mail.Remove(messageNo);
        Clans.TryGetValue(clanNo, out clan);
        short error = 0;
        if (req.GetRequestInfo().GetPropTable((short)message_const.MESSAGE_INT256_ANER) != (int)ClanManager.ClanInviteReplyResult.REJECT)
        {
            error = JoinError(player, clan, true);
            if (error == 0)
            {
                JoinClan(player, clan, (int)CLAN_PLAYER_CLASS.STANDARD);
            }
        }
        ans.SetResult(error == 0 ? (short)eErrorCode.OK : error);
        return ans;
    }

    /// <summary>
    /// The player's clan, its season phase and countdown, the enemy in the battle phase, the last
    /// match, and the daily keys the first time a day. A disband that is due takes effect here.
    /// </summary>
    gc_ls_player_clan_ans Handle(gc_ls_player_clan_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_ans ans = new gc_ls_player_clan_ans();
        int now = Now();
        if (player.Clan != null && player.Clan.BreakUpAt > 0 && now >= player.Clan.BreakUpAt)
        {
            Disband(player.Clan);
        }
        Clan clan = player.Clan;
        if (clan == null)
        {
            ans.SetResult(lobby.you_have_no_clan);
            return ans;
        }
        player.LastSeen = now;
        int reward = 0;
        if (player.ClanRewardDay != now / (24 * 3600))
        {
            player.ClanRewardDay = now / (24 * 3600);
            reward = GameTables.ClanDailyKeys;
            player.Money.SetPropTable((short)money_table.CASH_BADGE, player.Money.GetPropTable((short)money_table.CASH_BADGE) + reward);
        }
        int lastVisit = req.GetRequestInfo().GetPropTable((short)player_clan_rent_table_const.PLAYER_CLAN_INT256_LAST_VISITED_MEMBER_TIME);
        bool entry = player.ClanRecordTime > 0;
        Props(ans.GetAnswerInfo(),
            (int)player_clan_rent_table_const.PLAYER_CLAN_INT256_CLAN_DAILY_REWARD, reward,
            (int)player_clan_rent_table_const.PLAYER_CLAN_INT256_SEASON_STATUS, clan.SeasonStatus,
            (int)player_clan_rent_table_const.PLAYER_CLAN_INT256_SEASON_STATUS_START_TIME, clanPhaseEnd - now,
            (int)player_clan_rent_table_const.PLAYER_CLAN_INT256_CLAN_MATCH_SEASON, GameTables.ClanMatchSeason,
            (int)player_clan_rent_table_const.PLAYER_CLAN_INT256_LEAVE_SEC, clan.BreakUpAt > 0 ? clan.BreakUpAt - now : 0,
            (int)player_clan_rent_table_const.PLAYER_CLAN_INT256_CLAN_ENTRY_COUNT, clan.EntryCount,
            (int)player_clan_rent_table_const.PLAYER_CLAN_INT256_ENTRY, entry ? 1 : 0,
            (int)player_clan_rent_table_const.PLAYER_CLAN_INT256_MATCH_RESULT, clan.SeasonStatus == 2 && !entry ? 10 : 0,
            (int)player_clan_rent_table_const.PLAYER_CLAN_INT256_NEWBIE_COUNT, lastVisit == 0 ? 0 : clan.Members.Count(member => member.ClanJoinTime > lastVisit));
        ans.SetClanInfo(Props(clan.Info(Rank(clan)), (int)clan_info_const.CLAN_CLASS, player.ClanClass));
        if (clan.SeasonStatus == 2 && clan.Enemy != null)
        {
            ans.SetEnemyClanInfo(clan.Enemy.Simple(Rank(clan.Enemy)));
        }
        if (clan.LastResult != null)
        {
            ans.SetMatchResult(clan.LastResult);
            ans.SetLatestMatchResult(clan.LastResult);
        }
        ans.SetMoneyInfo(player.Money);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// Opens the badge chest: the config's cost in keys for one prize card from the chest's table.
    /// </summary>
    gc_ls_player_badge_gacha_run_ans Handle(gc_ls_player_badge_gacha_run_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_badge_gacha_run_ans ans = new gc_ls_player_badge_gacha_run_ans();
        int cost = req.GetRequestInfo().GetPropTable((short)received_gacha_item_table.GACHA_RECEIVED_ITEM_TABLE_INT256_KEY1);
        int keys = player.Money.GetPropTable((short)money_table.CASH_BADGE);
        if (player.Clan == null)
        {
            ans.SetResult(lobby.you_have_no_clan);
        }
        else if (cost != GameTables.ClanBadgeGachaCost || keys < cost)
        {
            ans.SetResult(lobby.invalid_data_error);
        }
        else
        {
            player.Money.SetPropTable((short)money_table.CASH_BADGE, keys - cost);
            short prize = GameTables.ClanChestPrizes[random.Next(GameTables.ClanChestPrizes.Length)];
            player_card_info card;
            if (!player.Cards.GetCardTable().TryGetValue(prize, out card))
            {
                card = Props(new player_card_info(), (int)PLAYER_CARD_INFO.CARD_NO, prize, (int)PLAYER_CARD_INFO.CARD_CNT, 0);
                player.Cards.SetCardTable(prize, card);
            }
            card.SetPropTable((short)PLAYER_CARD_INFO.CARD_CNT, card.GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT) + 1);
            ans.GetCardTableInfo().SetCardTable(prize, card);
            ans.SetResult((short)eErrorCode.OK);
        }
        ans.SetMoneyInfo(player.Money);
        return ans;
    }

    gc_ls_player_clan_member_list_ans Handle(gc_ls_player_clan_member_list_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_member_list_ans ans = new gc_ls_player_clan_member_list_ans();
        if (player.Clan == null)
        {
            ans.SetResult(lobby.you_have_no_clan);
            return ans;
        }
        ans.GetListInfo().SetClanMemberList(player.Clan.Members.OrderBy(member => member.ClanClass).Select(member =>
        {
            clan_member_info info = Props(new clan_member_info(),
                (int)PropType.CAR_NO, member.TitleCar,
                (int)PropType.LEVEL, CarLevel(member, member.TitleCar),
                631, member.LastSeen,
                (int)clan_info_const.CLAN_CLASS, member.ClanClass,
                (int)PropType.USER_LEVEL, member.LevelNo,
                620, member.ClanJoinTime);
            info.SetPlayerNo(member.Id);
            info.SetTextTable((short)player_table_const.PLAYER_TEXT_UNIQUE_NO, member.NickName);
            info.SetTextTable(356, member.CountryCode ?? string.Empty);
            return info;
        }).ToArray());
        Props(ans.GetAnswerInfo(), (int)player_clan_rent_property.PLAYER_CLAN_INT256_LAST_VISITED_MEMBER_TIME, Now());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    static int CarLevel(Player player, short carNo)
    {
        player_car_info car;
        return player.Cars.GetCarTable().TryGetValue(carNo, out car) ? car.GetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL) : 1;
    }

    /// <summary>
    /// A member's class or removal. The master may change anyone's class (handing over the master's
    /// class makes the master a standard member, which the answer tells) or remove anyone; a sub
    /// master may make an executive or standard member a sub master, or remove one.
    /// </summary>
    gc_ls_player_edit_clan_member_ans Handle(gc_ls_player_edit_clan_member_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_edit_clan_member_ans ans = new gc_ls_player_edit_clan_member_ans();
        Player member = player.Clan == null ? null : player.Clan.Members.Find(other => other.Id == req.GetPlayerNo() && other != player);
        int clanClass;
        bool changeClass = req.GetRequestInfo().GetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_CLAN_CLASS, out clanClass);
        bool kick = req.GetRequestInfo().GetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_CLAN_KICK_MEMBER) == (int)clan_kick_member_result.KICK_MEMBER_YES;
        bool subMasterMay = player.ClanClass == (int)CLAN_PLAYER_CLASS.SUBMASTER && member != null
            && member.ClanClass >= (int)CLAN_PLAYER_CLASS.EXECUTIVE && (kick || clanClass == (int)CLAN_PLAYER_CLASS.SUBMASTER);
        if (member == null)
        {
            ans.SetResult(lobby.cannot_find_such_a_player);
        }
        else if (player.ClanClass != (int)CLAN_PLAYER_CLASS.MASTER && !subMasterMay || !kick && (!changeClass || clanClass < 0 || clanClass > 3))
        {
            ans.SetResult(lobby.invalid_authority);
        }
        else if (!kick && clanClass == (int)CLAN_PLAYER_CLASS.SUBMASTER
            && player.Clan.Members.Count(other => other.ClanClass == clanClass) >= GameTables.ClanSubMasters)
        {
            ans.SetResult(lobby.clan_authority_exceeded);
        }
        else
        {
            if (kick)
            {
                LeaveClan(member);
            }
            else
            {
                member.ClanClass = clanClass;
                if (clanClass == (int)CLAN_PLAYER_CLASS.MASTER)
                {
                    player.ClanClass = (int)CLAN_PLAYER_CLASS.STANDARD;
                    Props(ans.GetAnswerInfo(), (int)player_clan_rent_const.PLAYER_CLAN_INT256_CLAN_CLASS, player.ClanClass);
                }
            }
            ans.SetResult((short)eErrorCode.OK);
        }
        return ans;
    }

    /// <summary>
    /// The clan's settings (master: welcome, open, battle, level; sub master: battle, level), and
    /// the kick key: from the master 1 disbands the clan a day later and 0 cancels that, from
    /// anyone else 1 leaves the clan. The answer echoes what changed.
    /// </summary>
    gc_ls_player_edit_clan_ans Handle(gc_ls_player_edit_clan_req req, Session session)
    {
        Player player = session.Player;
        Clan clan = player.Clan;
        gc_ls_player_edit_clan_ans ans = new gc_ls_player_edit_clan_ans();
        if (clan == null)
        {
            ans.SetResult(lobby.you_have_no_clan);
            return ans;
        }
        Dictionary<short, int> request = req.GetRequestInfo().GetPropTable();
        string welcome;
        bool changesWelcome = req.GetTextTable((short)clan_text_property.CLAN_TEXT_WELCOME, out welcome);
        bool master = player.ClanClass == (int)CLAN_PLAYER_CLASS.MASTER;
        if (!master && (changesWelcome || request.ContainsKey((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_PUBLIC)
            || player.ClanClass != (int)CLAN_PLAYER_CLASS.SUBMASTER && (request.ContainsKey((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_AGGRESSIVE)
                || request.ContainsKey((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_LIMIT_LEVEL))))
        {
            ans.SetResult(lobby.invalid_authority);
            return ans;
        }
        int value;
        if (request.TryGetValue((short)player_clan_rent_property.PLAYER_CLAN_INT256_CLAN_KICK_MEMBER, out value))
        {
            if (!master)
            {
                LeaveClan(player);
                ans.SetResult((short)eErrorCode.OK);
                return ans;
            }
            clan.BreakUpAt = value == (int)clan_kick_member_result.KICK_MEMBER_YES ? Now() + ClanBreakUpSeconds : 0;
            Props(ans.GetAnswerInfo(), (int)player_clan_rent_property.PLAYER_CLAN_INT256_LEAVE_SEC, clan.BreakUpAt > 0 ? ClanBreakUpSeconds : 0);
        }
        if (request.TryGetValue((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_PUBLIC, out value))
        {
            clan.Public = value;
            Props(ans.GetAnswerInfo(), (int)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_PUBLIC, value);
        }
        if (request.TryGetValue((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_AGGRESSIVE, out value))
        {
            clan.Aggressive = value;
            Props(ans.GetAnswerInfo(), (int)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_AGGRESSIVE, value);
        }
        if (request.TryGetValue((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_LIMIT_LEVEL, out value))
        {
            clan.LimitLevel = value;
            Props(ans.GetAnswerInfo(), (int)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_LIMIT_LEVEL, value);
        }
        if (changesWelcome)
        {
            clan.Welcome = welcome;
            ans.SetTextTable((short)clan_text_property.CLAN_TEXT_WELCOME, welcome);
        }
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The clans by points, 20 a page (15141), with 15142 = 1 when another page follows; a name
    /// narrows it to the clans whose name holds it.
    /// </summary>
    gc_ls_player_clan_rank_list_ans Handle(gc_ls_player_clan_rank_list_req req, Session session)
    {
        string name;
        bool search = req.GetTextTable((short)clan_text_property.CLAN_TEXT_NAME, out name);
        int page = Math.Max(1, req.GetRequestInfo().GetPropTable((short)player_clan_rent_const.PLAYER_CLAN_SCROLL_PAGE));
        List<Clan> ranked = Clans.Values.Where(clan => !search || clan.Name.Contains(name.ToUpperInvariant())).OrderBy(Rank).ToList();
        gc_ls_player_clan_rank_list_ans ans = new gc_ls_player_clan_rank_list_ans();
        ans.GetListInfo().SetClanList(ranked.Skip((page - 1) * ClanPageSize).Take(ClanPageSize).Select(clan => clan.Info(Rank(clan))).ToArray());
        Props(ans.GetAnswerInfo(),
            (int)player_clan_rent_const.PLAYER_CLAN_SCROLL_PAGE, page,
            (int)player_clan_rent_const.PLAYER_CLAN_SCROLL_MORE, ranked.Count > page * ClanPageSize ? (int)CLAN_SCROLL_UPDATE.MORE : 0);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The record phase's board: each member's best time on the clan's track, and the track.
    /// </summary>
    gc_ls_player_clan_match_record_ans Handle(gc_ls_player_clan_match_record_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_match_record_ans ans = new gc_ls_player_clan_match_record_ans();
        if (player.Clan == null)
        {
            ans.SetResult(lobby.you_have_no_clan);
            return ans;
        }
        int trackNo = player.Clan.Race.GetPropTable((short)CardEtt.game_track_table_info_track_no);
        ans.GetRecordList().SetRecordList(player.Clan.Members.OrderBy(member => member.ClanRecordTime > 0 ? member.ClanRecordTime : int.MaxValue).Select(member =>
        {
            short carNo = member.ClanRecordTime > 0 ? member.ClanRecordCar : member.TitleCar;
            clan_match_record_info info = Props(new clan_match_record_info(),
                (int)message_id_const.PROPERTY_CAR_NO, carNo,
                (int)message_id_const.PROPERTY_CAR_LV, CarLevel(member, carNo),
                (int)clan_info_const.CLAN_CLASS, member.ClanClass,
                (int)PropType.USER_LEVEL, member.LevelNo,
                (int)message_id_const.PROPERTY_CLAN_RACE_TIME, member.ClanRecordTime,
                (int)CardEtt.game_track_table_info_track_no, trackNo);
            info.SetPlayerNo(member.Id);
            info.SetTextTable((short)player_table_const.PLAYER_TEXT_UNIQUE_NO, member.NickName);
            info.SetTextTable(356, member.CountryCode ?? string.Empty);
            return info;
        }).ToArray());
        ans.SetRaceInfo(player.Clan.Race);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The race between the attacker and the defender this season, made on first sight.
    /// </summary>
    ClanMatchRace MatchRace(Player attacker, Player defender)
    {
        ClanMatchRace race = clanMatchRaces.Find(other => other.Attacker == attacker && other.Defender == defender);
        if (race == null)
        {
            race = new ClanMatchRace();
            race.No = clanMatchRaces.Count + 1;
            race.Attacker = attacker;
            race.Defender = defender;
            clanMatchRaces.Add(race);
        }
        return race;
    }

    /// <summary>
    /// The player's clan in the battle phase with the player among its entries (a record set in
    /// the record phase), or why not (0 when it is).
    /// </summary>
    static short BattleError(Player player)
    {
        if (player.Clan == null)
        {
            return lobby.you_have_no_clan;
        }
        if (player.Clan.SeasonStatus != 2 || player.Clan.Enemy == null)
        {
            return lobby.clan_match_season_expired;
        }
        if (player.ClanRecordTime == 0)
        {
            return lobby.you_have_no_clan_match_record;
        }
        return 0;
    }

    /// <summary>
    /// The enemy's entries to attack, each on its clan's track against its record time.
    /// </summary>
    gc_ls_player_clan_attack_match_ans Handle(gc_ls_player_clan_attack_match_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_attack_match_ans ans = new gc_ls_player_clan_attack_match_ans();
        short error = BattleError(player);
        if (error != 0)
        {
            ans.SetResult(error);
            return ans;
        }
        Clan enemy = player.Clan.Enemy;
        ans.SetClan1Info(player.Clan.Simple(Rank(player.Clan)));
        ans.SetClan2Info(enemy.Simple(Rank(enemy)));
        ans.GetInfoList().SetInfoList(enemy.Members.Where(member => member.ClanRecordTime > 0).Select(defender =>
        {
            ClanMatchRace race = MatchRace(player, defender);
            clan_match_attack_info info = Props(new clan_match_attack_info(),
                (int)message_id_const.PROPERTY_CAR_NO, defender.ClanRecordCar,
                (int)message_id_const.PROPERTY_CAR_LV, CarLevel(defender, defender.ClanRecordCar),
                (int)message_id_const.PROPERTY_CLAN_RACE_TIME, defender.ClanRecordTime,
                (int)clan_info_const.CLAN_MATCH_POINT, race.Points,
                (int)clan_match_result_const.CLAN_MATCH_INT32_RESULT, race.Result,
                (int)message_id_const.PROPERTY_CLAN_TRACK_UNIQUE_NO, enemy.Race.GetPropTable((short)message_id_const.PROPERTY_CLAN_TRACK_UNIQUE_NO),
                533, race.Chances,
                212, (int)defender.Id,
                213, (int)(defender.Id >> 32),
                412, race.No);
            info.SetPlayerNo(defender.Id);
            info.SetTextTable((short)player_table_const.PLAYER_TEXT_UNIQUE_NO, defender.NickName);
            info.SetTextTable(356, defender.CountryCode ?? string.Empty);
            info.SetRaceInfo(enemy.Race);
            return info;
        }).ToArray());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The player's own record as the enemy attacks it, and each enemy entry's attack on it as the
    /// defender reads it (1 held, 2 lost, 3 lost and revenged).
    /// </summary>
    gc_ls_player_clan_defence_match_ans Handle(gc_ls_player_clan_defence_match_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_defence_match_ans ans = new gc_ls_player_clan_defence_match_ans();
        short error = BattleError(player);
        if (error != 0)
        {
            ans.SetResult(error);
            return ans;
        }
        Clan enemy = player.Clan.Enemy;
        Props(ans.GetAnswerInfo(),
            (int)message_id_const.PROPERTY_CAR_NO, player.ClanRecordCar,
            (int)message_id_const.PROPERTY_CAR_LV, CarLevel(player, player.ClanRecordCar),
            (int)message_id_const.PROPERTY_CLAN_RACE_TIME, player.ClanRecordTime,
            (int)message_id_const.PROPERTY_CLAN_TRACK_UNIQUE_NO, player.Clan.Race.GetPropTable((short)message_id_const.PROPERTY_CLAN_TRACK_UNIQUE_NO));
        ans.SetClan1Info(player.Clan.Simple(Rank(player.Clan)));
        ans.SetClan2Info(enemy.Simple(Rank(enemy)));
        ans.SetRaceInfo(player.Clan.Race);
        ans.GetInfoList().SetInfoList(enemy.Members.Where(member => member.ClanRecordTime > 0).Select(attacker =>
        {
            ClanMatchRace race = MatchRace(attacker, player);
            clan_match_defence_info info = Props(new clan_match_defence_info(),
                (int)message_id_const.PROPERTY_CAR_NO, attacker.ClanRecordCar,
                (int)message_id_const.PROPERTY_CAR_LV, CarLevel(attacker, attacker.ClanRecordCar),
                (int)clan_info_const.CLAN_MATCH_POINT, race.RevengePoints,
                (int)clan_match_result_const.CLAN_MATCH_INT32_RESULT, race.Result == 1 ? 2 : race.Result == 2 ? 1 : race.Result,
                412, race.No);
            info.SetPlayerNo(attacker.Id);
            info.SetTextTable((short)player_table_const.PLAYER_TEXT_UNIQUE_NO, attacker.NickName);
            info.SetTextTable(356, attacker.CountryCode ?? string.Empty);
            return info;
        }).ToArray());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The match in detail: both clans and each member's part in it (wins and losses in defence,
    /// points and revenge points won). A season before this one shows the clans as that match left
    /// them.
    /// </summary>
    gc_ls_player_clan_match_ans Handle(gc_ls_player_clan_match_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_match_ans ans = new gc_ls_player_clan_match_ans();
        if (player.Clan == null)
        {
            ans.SetResult(lobby.you_have_no_clan);
            return ans;
        }
        Clan clan = player.Clan;
        int season = req.GetRequestInfo().GetPropTable((short)gameProperty.CSProperty.CCMI_MATCH_SEASON);
        Props(ans.GetAnswerInfo(), (int)gameProperty.CSProperty.CCMI_MATCH_RESULT, req.GetRequestInfo().GetPropTable((short)gameProperty.CSProperty.CCMI_MATCH_RESULT));
        if (season < GameTables.ClanMatchSeason && clan.LastResult != null)
        {
            ans.SetClan1Info(clan.LastResult.GetClan1Info());
            ans.SetClan2Info(clan.LastResult.GetClan2Info());
        }
        else
        {
            ans.SetClan1Info(clan.Simple(Rank(clan)));
            if (clan.Enemy != null)
            {
                ans.SetClan2Info(clan.Enemy.Simple(Rank(clan.Enemy)));
            }
        }
        ans.GetOdds1List().SetInfoList(MatchOdds(clan));
        ans.GetOdds2List().SetInfoList(clan.Enemy == null ? new clan_match_odds_info[0] : MatchOdds(clan.Enemy));
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    clan_match_odds_info[] MatchOdds(Clan clan)
    {
        return clan.Members.Select(member =>
        {
            List<ClanMatchRace> defended = clanMatchRaces.FindAll(race => race.Defender == member && race.Result != 0);
            clan_match_odds_info info = Props(new clan_match_odds_info(),
                (int)gameProperty.CSProperty.ECI_CAR_NO, member.ClanRecordCar > 0 ? member.ClanRecordCar : member.TitleCar,
                (int)gameProperty.CSProperty.ECI_GRADE, CarLevel(member, member.TitleCar),
                (int)gameProperty.CSProperty.CMO_DEF_MATCH_WIN, defended.Count(race => race.Result == 2),
                (int)gameProperty.CSProperty.CMO_DEF_MATCH_LOSE, defended.Count(race => race.Result != 2),
                (int)gameProperty.CSProperty.CMO_DEF_RANK_POINT, clanMatchRaces.Where(race => race.Attacker == member).Sum(race => race.Points),
                (int)gameProperty.CSProperty.CMO_DEF_REVENGE_POINT, defended.Sum(race => race.RevengePoints),
                (int)gameProperty.CSProperty.CMO_DEF_RANK, member.LevelNo,
                (int)gameProperty.CSProperty.ECI_REP_CAR_LEVEL, CarLevel(member, member.TitleCar),
                (int)gameProperty.CSProperty.CCMI_ATTACK_PERMISSION, member.ClanClass);
            info.SetPlayerNo(member.Id);
            info.SetTextTable((short)gameProperty.CSProperty.CCMI_NICK_NAME, member.NickName);
            info.SetTextTable((short)gameProperty.CSProperty.ECI_FLAG_SPRITE, member.CountryCode ?? string.Empty);
            return info;
        }).ToArray();
    }
}
