// Stand-in for the game's servers: the opening tutorial's step a new player starts at.
using System;

public partial class Player
{
    /// <summary>
    /// The setting NEW_PLAYER_TUTORIAL: 0 (the default) starts a new player past the opening
    /// tutorial, so the main menu simply opens; 3 starts at its first step, as the game's code
    /// expects for a new account (the main menu's intro comments, then the mission, garage and race
    /// steps; 2 follows stage A's race, 1 the gacha's build, and stage B's race ends it).
    /// </summary>
    public static int NewPlayerTutorial = int.Parse(Environment.GetEnvironmentVariable("NEW_PLAYER_TUTORIAL") ?? "0");

    /// <summary>
    /// The tutorial stage the player's step races: A (101) at step 3, B (102) at steps 2 and 1; none
    /// (0) once done.
    /// </summary>
    public int TutorialStage { get { return Tutorial == 3 ? 101 : Tutorial > 0 ? 102 : 0; } }
}
