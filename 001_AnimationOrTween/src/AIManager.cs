using UnityEngine;

/// <summary>
/// The track scene's AI waypoints: the fast and the slow racing line, each the children, in order, of
/// the scene object "FastWaypoints" or "SlowWaypoints". Awake gathers them for CarControllerAI and
/// the cars that drive along them; GizmoNavPaths draws the same lines in the editor.
/// </summary>
public class AIManager : MonoBehaviour
{
	public enum WaypointType { Fast, Slow }

	public static Transform[] fastWaypoints;
	public static Transform[] slowWaypoints;
	public static int totalNavPoints;

	void Awake()
	{
		fastWaypoints = GatherWaypoints(WaypointType.Fast);
		slowWaypoints = GatherWaypoints(WaypointType.Slow);

		// As GizmoNavPaths draws them: a track with one line uses it for both.
		if (fastWaypoints.Length == 0)
			fastWaypoints = slowWaypoints;
		if (slowWaypoints.Length == 0)
			slowWaypoints = fastWaypoints;

		totalNavPoints = fastWaypoints.Length;
	}

	public static Transform[] GatherWaypoints(WaypointType type)
	{
		GameObject line = GameObject.Find(type + "Waypoints");
		if (line == null)
		{
			return new Transform[0];
		}

		Transform[] waypoints = new Transform[line.transform.childCount];
		for (int i = 0; i < waypoints.Length; i++)
		{
			waypoints[i] = line.transform.GetChild(i);
		}
		return waypoints;
	}
}
