// Stand-in for the game's servers: the store orders already credited to a player, and the limited
// offer held for the player.
using System.Collections.Generic;
using tellalix.protocol;

public partial class Player
{
    public HashSet<string> CreditedOrders = new HashSet<string>();

    /// <summary>
    /// A limited offer held for the player (GameTables.LimitedOffer), handed on once with a race's
    /// finish (GameServer.TakeLimitedOffer); of the server's own players only LUCKY (1104) holds one.
    /// </summary>
    public game_limited_item_info LimitedOffer;
}
