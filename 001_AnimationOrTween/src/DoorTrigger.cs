/*
 * Slides two doors open while any collider is inside this trigger and closed otherwise. Each door
 * moves along its own forward direction by up to doorTravel from its start position.
 */
using UnityEngine;

public class DoorTrigger : MonoBehaviour {
	
	public float doorTravel = 4.5f;
	public float doorSpeed = 3.0f;
	
	public Transform leftDoor;
	public Transform rightDoor;
	
	private int _numCarsInTrigger = 0;
	private float _doorPos = 0.0f;
	private Vector3 leftDoorStartPos;
	private Vector3 rightDoorStartPos;
	
	void Start () {
		leftDoorStartPos = leftDoor.position;
		rightDoorStartPos = rightDoor.position;
	}
	
	void Update () {
		if(_numCarsInTrigger > 0.0f){
			// With the defaults, 4.5 units at 3 per second, a full open or close takes 1.5
			// seconds.
			_doorPos += doorSpeed*Time.deltaTime;
			if(_doorPos > doorTravel){
				_doorPos = doorTravel;
			}
		} else {
			_doorPos -= doorSpeed*Time.deltaTime;
			if(_doorPos < 0.0f){
				_doorPos = 0.0f;
			}
		}
		
		leftDoor.position = leftDoorStartPos + (leftDoor.forward*_doorPos);
		rightDoor.position = rightDoorStartPos + (rightDoor.forward*_doorPos);
	}
	
	void OnTriggerEnter(){
		++_numCarsInTrigger;
	}
	
	
	void OnTriggerExit(){
		// Clamping stops an unmatched exit from leaving the count at -1, which would keep the
		// doors shut after the next enter.
		--_numCarsInTrigger;
		if(_numCarsInTrigger < 0){
			_numCarsInTrigger = 0;
		}
	}
}
