// Stand-in for the game's servers: the store orders already credited to a player.
using System.Collections.Generic;

public partial class Player
{
    public HashSet<string> CreditedOrders = new HashSet<string>();
}
