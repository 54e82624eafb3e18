using UnityEngine;

/// <summary>
/// Navpoint placement tool that shows lines between placed navpoints to help showcase the path the AI will take
/// </summary>
[ExecuteInEditMode]
public class GizmoNavPaths : MonoBehaviour {

    public int totalNavPoints;
    public Transform[] fastWaypoints;
    public Transform[] slowWaypoints;

    private void Init()
    {
        fastWaypoints = AIManager.GatherWaypoints(AIManager.WaypointType.Fast);
        slowWaypoints = AIManager.GatherWaypoints(AIManager.WaypointType.Slow);

        // When one path type has no points, the other path is drawn in its place.
        if (fastWaypoints.Length == 0)
            fastWaypoints = slowWaypoints;
        if (slowWaypoints.Length == 0)
            slowWaypoints = fastWaypoints;

        // The slow path is drawn up to this count or its own length, whichever is shorter.
        totalNavPoints = fastWaypoints.Length;
    }

	// Draws lines between navpoints

    void OnDrawGizmos() {
        Init();

        if (totalNavPoints == 0) {
            return;
        } else {
            for (int i = 0; i < totalNavPoints - 1; i++) {
                
				// Fast nav points gets a red line

                Gizmos.color = Color.red;
                Gizmos.DrawLine(fastWaypoints[i].position, fastWaypoints[i + 1].position);

				// Slow nav points gets a blue line
				
                Gizmos.color = Color.blue;
                if (i + 1 < slowWaypoints.Length)
                    Gizmos.DrawLine(slowWaypoints[i].position, slowWaypoints[i + 1].position);
            
            }

            // Closes the loop from the last point back to the first, matching a circuit track.
            Gizmos.color = Color.red;
            Gizmos.DrawLine(fastWaypoints[totalNavPoints - 1].position, fastWaypoints[0].position);

            Gizmos.color = Color.blue;
            Gizmos.DrawLine(slowWaypoints[Mathf.Min(totalNavPoints, slowWaypoints.Length) - 1].position, slowWaypoints[0].position);
        }
    }

}
