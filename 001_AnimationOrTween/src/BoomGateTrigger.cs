/*
 * Raises a boom gate while any collider is inside this trigger and lowers it otherwise. It rotates
 * gateTF about its local Z axis by up to gateTravel degrees from its starting angle.
 */
using UnityEngine;

public class BoomGateTrigger : MonoBehaviour {
	
	public float gateTravel = 90.0f;
	public float gateSpeed = 240.0f;
	
	public Transform gateTF;
	
	private int _numCarsInTrigger = 0;
	private float _gateRot = 0.0f;
	private Vector3 gateStartRot;
	
	void Start () {
		gateStartRot = gateTF.localEulerAngles;
	}
	
	void Update () {
		if(_numCarsInTrigger > 0.0f){
			// At the defaults the gate swings 240 degrees per second, so fully opening through 90
			// degrees takes 0.375 seconds.
			_gateRot += gateSpeed*Time.deltaTime;
			if(_gateRot > gateTravel){
				_gateRot = gateTravel;
			}
		} else {
			_gateRot -= gateSpeed*Time.deltaTime;
			if(_gateRot < 0.0f){
				_gateRot = 0.0f;
			}
		}
		
		gateTF.localEulerAngles = gateStartRot + (Vector3.forward*-_gateRot);
	}
	
	void OnTriggerEnter(){
		++_numCarsInTrigger;
	}
	
	
	void OnTriggerExit(){
		--_numCarsInTrigger;
		if(_numCarsInTrigger < 0){
			_numCarsInTrigger = 0;
		}
	}
}
