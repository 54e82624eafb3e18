/*
 * Plays or stops chosen AudioSources by bitmask, with bit i selecting audioSource[i], and sets
 * each started source's volume from the current sound volume setting.
 */
using UnityEngine;

public class AudioEvent : MonoBehaviour{
	public AudioSource[] audioSource;
	public void StartSounds (int bitmask) {
		// A bitmask of 0 plays every source, and the bitwise loop below then selects nothing.
		if(bitmask ==0){

			for(int i=0; i<audioSource.Length; i++){
				audioSource[i].volume = GameSettings.instance.GetSoundPlayVol();
				audioSource[i].Play();
			}
		}

		for(int i=0; i<audioSource.Length; i++){
			if((bitmask & (1<<i)) > 0){
				audioSource[i].volume = GameSettings.instance.GetSoundPlayVol();
				audioSource[i].Play();
			}
		}
	}

	public void StopSounds (int bitmask) {
		for(int i=0; i<audioSource.Length; i++){
			if((bitmask & (1<<i)) > 0){
				audioSource[i].Stop();
			}
		}
	}
}
