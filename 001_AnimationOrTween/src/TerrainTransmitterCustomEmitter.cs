using UnityEngine;

/// <summary>
/// Swaps in this zone's dust emitter for the entering car; exit clears the emitter but not its
/// transform.
/// </summary>
public class TerrainTransmitterCustomEmitter : MonoBehaviour {
	private CarBaseLogic carBaseLogic;
	public ParticleEmitter emitter;

	void OnTriggerEnter (Collider other)
	{
		carBaseLogic = other.transform.parent.GetComponent<CarBaseLogic> ();
		carBaseLogic.dustEmitter = emitter;
		carBaseLogic.dustEmitterTransform = emitter.transform;
	}
	
	void OnTriggerExit (Collider other)
	{
		carBaseLogic = other.transform.parent.GetComponent<CarBaseLogic> ();
		carBaseLogic.dustEmitter = null;
	}
}
