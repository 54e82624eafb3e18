/*
 * Trigger that passes accel, accelTime and its own right axis to the entering collider's
 * CarLapCounterHandler. Start keeps it active only when reverse equals the track's reverse flag,
 * and leaves it as it is when there is no race data.
 */
using UnityEngine;

public class AutoAccelerator : MonoBehaviour {

	public float accel;
	public float accelTime;
	public bool reverse;

	// Use this for initialization
	void Start () {
		if (RaceManager.instance.raceData != null) 
		{
			if( reverse == RaceManager.instance.raceData.isReverseTrack)
			{
				gameObject.SetActive( true );
			}
			else
			{
				gameObject.SetActive( false );
			}
		}
		
	}
	void OnTriggerEnter(Collider obj)
	{
		obj.GetComponent<CarLapCounterHandler>().hitAutoAcceleratorTrigger(accel, accelTime, transform.right);			
	}

}
