using UnityEngine;

public class Utils
{
    /// <summary>
    /// The angle in degrees, in the XZ plane, from the heading whose right axis is `right` to
    /// `direction`: 0 straight ahead, positive to the right, negative to the left, up to 180.
    /// </summary>
    public static float GetSignedXZAngle(Vector3 direction, Vector3 right)
    {
        // The heading is the right axis turned a quarter to the left: (-right.z, right.x).
        float along = direction.z * right.x - direction.x * right.z;
        float across = direction.x * right.x + direction.z * right.z;
        return (float)System.Math.Atan2(across, along) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// Seconds as mm:ss.fff, the race time format of Common.Util.RaceTimeToString: 90.5 gives
    /// "01:30.500".
    /// </summary>
    public static string ReturnTimeFloatAsFormattedString(float time)
    {
        int minutes = Mathf.FloorToInt(time / 60);
        int seconds = Mathf.FloorToInt(time % 60);
        int milliseconds = Mathf.FloorToInt((time * 1000) % 1000);
        return string.Format("{0}:{1}.{2}", minutes.ToString("00"), seconds.ToString("00"), milliseconds.ToString("000"));
    }
}
