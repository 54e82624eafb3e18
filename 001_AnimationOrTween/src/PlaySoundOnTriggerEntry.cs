/*
 * Plays soundToPlay whenever a collider enters this trigger, from the assigned AudioSource or this
 * object's own, at the current sound volume setting.
 */
using UnityEngine;

public class PlaySoundOnTriggerEntry : MonoBehaviour {
	
	public AudioClip soundToPlay;
	
	public AudioSource sourceToPlayFrom;
	
	public bool varyPitch = false;
	
	private float pitchDeviation = 0.2f;
	
	void Awake()
	{
		if(sourceToPlayFrom == null)
		{
			// Without an assigned source, this object's own AudioSource is used, and its clip is
			// set once here.
			sourceToPlayFrom = audio;
		}
		
		sourceToPlayFrom.clip = soundToPlay;
	}
	
	
	void OnTriggerEnter (Collider other) {
	
		// Volume and pitch are set on the source the sound is played from.
		sourceToPlayFrom.volume = GameSettings.instance.GetSoundPlayVol();
		
		if(varyPitch == true)
		{
			// With the 0.2 deviation, each entry picks a pitch between 0.8 and 1.2, and that pitch
			// stays on the source afterwards.
			sourceToPlayFrom.pitch = Random.Range(1 - pitchDeviation, 1 + pitchDeviation);
		}
		
		if(sourceToPlayFrom != null)
		{
			sourceToPlayFrom.Play();
		}
		else
		{
			AudioSource.PlayClipAtPoint(soundToPlay, transform.position);
		}
	}
	
}
