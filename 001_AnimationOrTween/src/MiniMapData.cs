using UnityEngine;

/// <summary>
/// The track's mini-map settings, on the scene's "MiniMapTexture": which world axis is the map's
/// horizontal (Vector3.right for x, else z), and the angles UIMiniMapHandler turns the player's
/// marker and the map by.
/// </summary>
public class MiniMapData : MonoBehaviour
{
	public Vector3 MarkerBasis = Vector3.right;
	public float MarkerDirectionAngle;
	public float MarkerMapOrientation;
}
