// Stand-in for the game's servers: the player's challenge cup entries.
using System.Collections.Generic;

public partial class Player
{
    /// <summary>
    /// The cups the player joined, by cup number; those of past seasons are the player's history.
    /// </summary>
    public Dictionary<short, CupEntry> CupEntries = new Dictionary<short, CupEntry>();

    /// <summary>
    /// The class of the cup the player joined last.
    /// </summary>
    public short CupClass;

    /// <summary>
    /// The key the last cup race start gave, which its finish sends back.
    /// </summary>
    public int CupRaceKey;

    public class CupEntry
    {
        public short ClassNo;
        public int Chances;
        public int CloseTime;

        /// <summary>
        /// The best time (ms; 0 before the first finish) and the car and car level that set it.
        /// </summary>
        public int BestTime;
        public int CarNo;
        public int CarLevel;
    }
}
