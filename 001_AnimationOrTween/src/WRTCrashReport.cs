using System.IO;
using UnityEngine;

/// <summary>
/// Gives the login the report of the last crash, which the native crash handler leaves in
/// crash.log under the persistent data path. A report is given once: it is removed when read.
/// </summary>
public class WRTCrashReport : MonoBehaviour
{
    /// <summary>
    /// Null when no crash was reported.
    /// </summary>
    public string GetLastCrash()
    {
        string path = Application.persistentDataPath + "/crash.log";
        if (!File.Exists(path))
            return null;
        string report = File.ReadAllText(path);
        File.Delete(path);
        return report;
    }
}
