using System.Threading;
using PelteRa.NET.Wave;
using PTree;
using revolt.common.net;
using tellalix.protocol;
using Xunit;

public class GameServerTests
{
    [Fact]
    public void NewPlayerRegistersAndLogsInToAuthAndLobbyAndGetsItsInfo()
    {
        using (GameServer server = GameServer.Start())
        {
            Connector auth = Connect(server.AuthPort, Common.Def.REVOL_AUTH_CRYPTO_KEY());
            var login = new gc_as_player_login_req();
            login.SetPlayerNo(4242);
            Assert.Equal((short)error_type.ERROR_NET_NICK_NAME_NONE_EXIST, Ask<gc_as_player_login_ans>(auth, login).GetResult());

            var verify = new gc_as_player_verify_nickname_req();
            verify.SetPlayerNo(4242);
            verify.SetTextTable(TextValueId.TI_PLAYER_NICKNAME, "RACER");
            Assert.Equal(1, Ask<gc_as_player_verify_nickname_ans>(auth, verify).GetResult());
            var register = new gc_as_player_register_req();
            register.SetPlayerNo(4242);
            Assert.Equal(1, Ask<gc_as_player_register_ans>(auth, register).GetResult());

            // Another id cannot take the nickname now.
            verify.SetPlayerNo(4343);
            Assert.Equal(tellalix.error_code.lobby.player_nickname_duplicated, Ask<gc_as_player_verify_nickname_ans>(auth, verify).GetResult());

            var loggedIn = Ask<gc_as_player_login_ans>(auth, login);
            Assert.Equal(1, loggedIn.GetResult());
            Assert.Equal("127.0.0.1", loggedIn.GetLobbyIp());
            Assert.Equal(server.LobbyPort, loggedIn.GetAnswerInfo().GetPropTable(PropValueId.PI_LOBBY_SERVER_PORT));

            Connector lobby = Connect(server.LobbyPort, Common.Def.REVOL_LOBBY_CRYPTO_SEED());
            var lobbyLogin = new gc_ls_player_login_req();
            lobbyLogin.GetRequestInfo().SetPropTable((short)RequestPropKey.kRequestPropKeyAccessToken, loggedIn.GetAnswerInfo().GetPropTable(PropValueId.PI_AUTH_KEY));
            lobbyLogin.GetRequestInfo().SetPropTable((short)RequestPropKey.kRequestPropKeySessionId, loggedIn.GetAnswerInfo().GetPropTable(PropValueId.PI_SESSION_ID));
            Assert.Equal((short)error_type.ERROR_NONE, Ask<gc_ls_player_login_ans>(lobby, lobbyLogin).GetResult());

            var info = Ask<gc_ls_player_info_ans>(lobby, new gc_ls_player_info_req());
            Assert.Equal(1, info.GetResult());
            Assert.Equal("RACER", info.GetTextTable((short)TEXT_TYPE.TEXT_KEY_NICK_NAME));
            Assert.Equal(1, info.GetLevelInfo().GetPropTable((short)PropType.USER_LEVEL));
            Assert.Equal(5000, info.GetMoneyInfo().GetPropTable((short)ItemId.COIN));
            short titleCar = (short)info.GetAnswerInfo().GetPropTable((short)ANSWER_TYPE.ANSWER_TITLE_APPLY_CAR);
            Assert.True(info.GetCarTableInfo().GetCarTable().ContainsKey(titleCar));
        }
    }

    static Connector Connect(int port, ulong key)
    {
        var connector = new Connector();
        Assert.True(connector.Connect("127.0.0.1", port, 2000));
        byte[] bytes = new byte[8];
        for (int i = 0; i < 8; i++) bytes[i] = (byte)(key >> (56 - 8 * i));
        connector.Link.SetCryptoKey(bytes);
        return connector;
    }

    /// <summary>Sends req and waits for the answer of type T, as the connectors do.</summary>
    static T Ask<T>(Connector connector, IObjectBase req) where T : IObjectBase, new()
    {
        T ans = new T();
        var answered = new ManualResetEventSlim();
        uint id = ans.RuntimeTypeInfo().Id;
        connector.AddDispatcher(id, (link, stream) => { Assert.True(ans.Deserialize(stream)); answered.Set(); });
        Assert.True(connector.Link.Send(req));
        Assert.True(answered.Wait(5000));
        connector.RemoveDispatcher(id);
        return ans;
    }
}
