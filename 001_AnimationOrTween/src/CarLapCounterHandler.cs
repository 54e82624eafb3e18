using UnityEngine;

/// <summary>
/// On a car's LogicCollider: counts the lap markers (LapCounter) the car passes, in order, and
/// reports each to BaseGameLogic.SetCarRaceProgress. A marker counts only when it is the one after
/// the last passed, so a marker hit twice or out of order is ignored. LapCounter's trigger calls
/// hitTrigger; as no physics engine raises that trigger here, the handler also looks each fixed step
/// whether the car went past the next marker, within markerRadius of it.
/// </summary>
public class CarLapCounterHandler : MonoBehaviour
{
	public float markerRadius = 20f;

	private BaseGameLogic baseGameLogic;
	private CarBaseLogic carBaseLogic;
	private int markersPassed = -1;
	private bool initialised = false;
	private Vector3 lastPosition;

	public void Initialise()
	{
		baseGameLogic = GameObject.Find("GameLogic").GetComponent<BaseGameLogic>();
		carBaseLogic = transform.parent.GetComponent<CarBaseLogic>();
		markersPassed = -1;
		lastPosition = transform.position;
		initialised = true;
	}

	public void hitTrigger(int num)
	{
		if (!initialised)
		{
			return;
		}

		Transform[] markers = RaceManager.instance.raceData.lapMarkerTransforms;
		if (num != (markersPassed + 1) % markers.Length)
		{
			return;
		}

		markersPassed++;
		baseGameLogic.SetCarRaceProgress(carBaseLogic.carId, markersPassed);
	}

	public void hitAutoAcceleratorTrigger(float accel, float accelTime, Vector3 direction)
	{
		carBaseLogic.AutoAccelerate(accel, accelTime);
	}

	void FixedUpdate()
	{
		if (!initialised)
		{
			return;
		}

		Vector3 position = transform.position;
		Transform[] markers = RaceManager.instance.raceData.lapMarkerTransforms;
		int next = (markersPassed + 1) % markers.Length;
		if (markers[next] != null && PassedBy(markers[next].position, lastPosition, position))
		{
			hitTrigger(next);
		}
		lastPosition = position;
	}

	/// <summary>
	/// Whether the move from one point to the other went past the marker: the marker's foot on the
	/// line of the move lies within this move, no further than markerRadius from it.
	/// </summary>
	private bool PassedBy(Vector3 marker, Vector3 from, Vector3 to)
	{
		Vector3 move = to - from;
		if (move.sqrMagnitude == 0f)
		{
			return false;
		}

		float t = Vector3.Dot(marker - from, move) / move.sqrMagnitude;
		return t > 0f && t <= 1f && (from + move * t - marker).magnitude <= markerRadius;
	}
}
