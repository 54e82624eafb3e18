// Stand-in for the game's servers: one client connection to the auth or the lobby server.
using PelteRa.NET.Wave;

public class Session
{
    public Link Link;

    /// <summary>
    /// The player logged in to the lobby on this connection; null before gc_ls_player_login and
    /// after logout.
    /// </summary>
    public Player Player;
}
