using UnityEngine;

/// <summary>
/// Point along track's fast nav path
/// </summary>
public class GizmoNavPointFast : MonoBehaviour {

    /// <summary>
    /// Icon file name looked up by Gizmos.DrawIcon, normally under the project's Gizmos folder.
    /// </summary>
    public string GizmoImage = "patrol.tif";


	// Use this gizmo image for the point in the scene

    void OnDrawGizmos() {
        Gizmos.DrawIcon(transform.position, GizmoImage);
    }

}
