using UnityEngine;

public class Utils
{
    /// <summary>
    /// The angle in degrees, in the XZ plane, from `heading` to `direction`: 0 straight ahead,
    /// positive to the right, negative to the left, up to 180. A car's nose points along its
    /// transform.right, as the race camera that sits behind it along -right shows.
    /// </summary>
    public static float GetSignedXZAngle(Vector3 direction, Vector3 heading)
    {
        // The right of the heading is (heading.z, -heading.x).
        float along = direction.x * heading.x + direction.z * heading.z;
        float across = direction.x * heading.z - direction.z * heading.x;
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
