using UnityEngine;

/// <summary>
/// Pauses and resumes the race: time stops while paused, and the race HUD shows or hides its
/// pause menu.
/// </summary>
public class GlobalEventController
{
    public static bool isGamePaused = false;

    public static void PauseGame(bool pause)
    {
        isGamePaused = pause;
        Time.timeScale = pause ? 0f : 1f;
        GameUIHandler ui = (GameUIHandler)Object.FindObjectOfType(typeof(GameUIHandler));
        if (ui != null)
        {
            if (pause)
                ui.PauseUI();
            else
                ui.UnpauseUI();
        }
    }
}
