using UnityEngine;

/// <summary>
/// Hands the back key (Escape, the Android back button) to the screens: each open screen adds
/// its handler to onBackKeyEvent and removes it when it closes, and every handler added is called
/// once per press. isEnableBackKey is cleared while a race runs.
/// </summary>
public class BackKeyEventHandler : MonoBehaviour
{
    public delegate void OnBackKeyEvent();

    public event OnBackKeyEvent onBackKeyEvent;

    public static bool isEnableBackKey = true;

    private static BackKeyEventHandler m_instance;

    /// <summary>
    /// Made on first use on an object of its own that survives scene loads.
    /// </summary>
    public static BackKeyEventHandler instance
    {
        get
        {
            if (m_instance == null)
            {
                GameObject go = new GameObject("BackKeyEventHandler");
                DontDestroyOnLoad(go);
                m_instance = go.AddComponent<BackKeyEventHandler>();
            }
            return m_instance;
        }
    }

    void Update()
    {
        if (isEnableBackKey && Input.GetKeyDown(KeyCode.Escape) && onBackKeyEvent != null)
        {
            onBackKeyEvent();
        }
    }
}
