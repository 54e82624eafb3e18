using UnityEngine;

/// <summary>
/// Base class for keyboard control, screen control, AI control and network control
/// </summary>
public class CarControllerLogic : MonoBehaviour {
	/// <summary>
	/// Set in Awake from the same GameObject; subclasses read it from Start onwards.
	/// </summary>
	public CarBaseLogic carBaseLogic;
	/// <summary>
	/// Outputs written by the concrete controller and read elsewhere for driving.
	/// </summary>
	public float outputSteering;
	public float outputAccelerator;
	public float outputBreak;

	public bool UI_controls_Nitro_down;
	public bool NitroKeydown;
	public bool UI_controls_Break_down;

	// Use this for initialization
	void Awake () {
		carBaseLogic = gameObject.GetComponent<CarBaseLogic>();
	}
	
	public virtual void SetRespawnNavPoint(){}
	
	public virtual void Respawned(){}
}
