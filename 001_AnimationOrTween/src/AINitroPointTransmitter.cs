/*
 * Trigger that passes its nitroModifier and nitroChance to each non-player AI car entering it.
 * Awake disables it when forwardRaceOnly is set on a reverse track or reverseRaceOnly is set on a
 * forward one; with neither flag set it stays active.
 */
using UnityEngine;

public class AINitroPointTransmitter : MonoBehaviour 
{
	public float nitroModifier = 0f;
	public float nitroChance = 0f;
	public bool forwardRaceOnly = false;
	public bool reverseRaceOnly = false;

	void Awake () 
	{
		if( (RaceManager.instance.raceData.isReverseTrack && forwardRaceOnly)
		   || (!RaceManager.instance.raceData.isReverseTrack && reverseRaceOnly) )
		{
			gameObject.SetActive(false);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if( other.tag == "PlayerCar" ) return;
		
		CarControllerAI carController = other.transform.parent.GetComponent<CarControllerAI>();
		if ( carController != null )
		{
			carController.AddNitroModifier ( nitroModifier, nitroChance );
		}
	}
}
