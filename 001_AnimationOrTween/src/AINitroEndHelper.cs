/*
 * Trigger that makes each non-player AI car entering it spend all its nitro. Start disables a
 * forward instance on reverse tracks and a non-forward one on forward tracks.
 */
using UnityEngine;


public class AINitroEndHelper : MonoBehaviour 
{
	public bool forward = false;
	
	void Start()
	{
		if( (RaceManager.instance.raceData.isReverseTrack && forward) || (!RaceManager.instance.raceData.isReverseTrack && !forward) )
		{
			gameObject.SetActive ( false );
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if( other.tag == "PlayerCar" ) return;
		
		CarControllerAI carController = other.transform.parent.GetComponent<CarControllerAI>();
		if ( carController != null )
		{
			carController.ConsumeAllNitro();
		}
	}
}
