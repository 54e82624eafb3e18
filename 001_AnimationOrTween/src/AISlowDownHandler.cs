/*
 * Slows any non-player car entering this trigger to speedLimit, but only when the race's
 * reverse-track setting matches reverse.
 */
using UnityEngine;

public class AISlowDownHandler : MonoBehaviour {

	public bool reverse;
	public float speedLimit;
	
	void Start () {
		if (RaceManager.instance.raceData.isReverseTrack != reverse) {
			enabled = false;
		}
	}
	
	void OnTriggerEnter(Collider obj){
		if (!enabled || obj.tag == "PlayerCar") {
			return;
		}
		obj.transform.parent.GetComponent<CarBaseLogic>().SlowDownSpeed(speedLimit);
	}
}
