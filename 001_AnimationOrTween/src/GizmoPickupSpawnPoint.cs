/*
 * Draws the GizmoImage icon at this object's position whenever editor gizmos draw.
 */
using UnityEngine;

public class GizmoPickupSpawnPoint : MonoBehaviour {
    
    public string GizmoImage = "patrol.tif";

    void OnDrawGizmos() {
        Gizmos.DrawIcon(transform.position, GizmoImage);
    }
}
