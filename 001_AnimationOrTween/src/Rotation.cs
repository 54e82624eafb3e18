/*
 * Spins the object continuously, adding axis times speed degrees per second to its starting local
 * Euler angles; the defaults give one full turn about Y every 36 seconds.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {
	private Transform _objTF;
	public Vector3 axis = Vector3.up;
	public float speed = 10f;
	private Vector3 _startRot = Vector3.zero;
	private Vector3 _rot = Vector3.zero;
	
	void Start () {
		_objTF = transform;
		_startRot = _objTF.localEulerAngles;
	}
	
	void Update () {
		
		_rot += axis*speed*Time.deltaTime;
		_objTF.localEulerAngles = _startRot + _rot;
	}
}
