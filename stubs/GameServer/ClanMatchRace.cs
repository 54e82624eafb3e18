// Stand-in for the game's servers: one attack of this season's clan match: a member of one clan
// against a member of the enemy clan, on the defender's track and record time.
public class ClanMatchRace
{
    /// <summary>
    /// The race's unique number, which the client sends back (412) to start and finish it.
    /// </summary>
    public int No;
    public Player Attacker;
    public Player Defender;

    /// <summary>
    /// As the attacker's list reads it (15125): 0 not raced, 1 won, 2 lost, 3 won and then
    /// revenged by the defender. The defender's list swaps 1 and 2.
    /// </summary>
    public int Result;
    public int Chances = 3;
    public int Points;
    public int RevengePoints;

    /// <summary>
    /// The attacker's winning time and ghost, which a revenge races against.
    /// </summary>
    public int AttackerTime;
    public byte[] AttackerGhost = new byte[0];
}
