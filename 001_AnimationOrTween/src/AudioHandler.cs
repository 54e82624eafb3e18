/*
 * Sets up audio on a music, ambience or sound object. Start enables or disables the main camera's
 * AudioSource to match the user's audio setting. For music, or for children of "Audio_Ambience",
 * it loads a clip through AssetBundleManager and then plays it via PlayAudio. Volumes are scaled
 * from GameSettings, and the change*Volume methods re-apply them later, starting playback when the
 * new volume is not zero.
 */
using UnityEngine;

public class AudioHandler : MonoBehaviour {
	
	public bool isMusic = false;
	
	public bool isMenuAmbience = false;
	
	public AudioClip[] crashSound;
	
	public float collisionThreshold = 2f;
	
	private bool isPlayerCar = false;
	private AudioSource audioSource;
	private float originalVolume;
	private float bgmVolModifier = 0.4f;


	void Start() {
		AssignMusicFromCache();
		AudioSource cam_audio = Camera.main.audio;
		if(cam_audio != null)
		{
			if(GameSettings.instance.user_settings_AudioOn)
			{
				cam_audio.playOnAwake = true;
				cam_audio.enabled = true;
			}
			else
			{
				cam_audio.playOnAwake = false;
				cam_audio.enabled = false;
			}
		}
	}
		
	
	void PlayAudio()
	{	
		// originalVolume is the source's volume as set before playback, so ambience and sound
		// effects scale that value by the sound setting while music ignores it.
		originalVolume = audio.volume;
        audioSource = audio;

		if( isMenuAmbience == true){
			 audio.volume = originalVolume*GameSettings.instance.GetSoundPlayVol();
		} else {
			if( isMusic == true){
				// Music uses 40% of the music setting, so a setting of 1 gives volume 0.4; at 0
				// the music is not started.
				audio.volume = GameSettings.instance.GetMusicPlayVol()*bgmVolModifier;
				if(audio.volume !=0f){
					audioSource.enabled = true;
					audio.Play();
				}
				
			} else {
				audio.volume = originalVolume*GameSettings.instance.GetSoundPlayVol();
				audio.Play();
			}
		}
	}
	
	void AssignMusicFromCache()
	{
		if(isMusic == true){
			// The int overload of Random.Range excludes its upper bound, so this picks "BGM1" or
			// "BGM2".
			string bgmPath = "BGM"+Random.Range(1,3);
			
			StartCoroutine(AssetBundleManager.instance.LoadAudio("Music", bgmPath,(AudioClip audio) =>{
				gameObject.GetComponent<AudioSource>().audio.clip = audio;
				PlayAudio();
			}));
		
		}else if(isMusic==false && transform.parent != null && transform.parent.name == "Audio_Ambience"){


            // The Rain ambience is not loaded when the race weather value is 1.
            if (gameObject.name == "Rain" && RaceManager.instance.raceData.weather == 1)
                return;	

			StartCoroutine(AssetBundleManager.instance.LoadAudio("Ambience",gameObject.name,(AudioClip audio) =>{
				gameObject.GetComponent<AudioSource>().audio.clip = audio;
				PlayAudio();
			}));


		}
	}
	
	public void changeMusicVolume(float vol)
	{
		if(isMusic == true){
			audio.volume = vol*bgmVolModifier;
			// Raising the volume from zero starts music that PlayAudio skipped at zero volume.
			if(vol!=0f && audio.isPlaying == false)
			{
				audio.Play();
			}
			
		}
	}
	
	public void changeSoundVolume(float vol)
	{
		if(isMusic == false){
			audio.volume = vol*bgmVolModifier;
			if(vol!=0f && audio.isPlaying == false)
			{
				audio.Play();
			}
			
		}
	}
	
	void OnCollisionEnter (Collision collision)
	{
        if(isPlayerCar == true)
        {
    		// A crash clip plays only when isPlayerCar is set and the impact speed exceeds
    		// collisionThreshold; the int Random.Range never returns Length, so any clip index is
    		// valid.
    		if(collision.relativeVelocity.magnitude > collisionThreshold)
    		{
    			audioSource.PlayOneShot(crashSound[Random.Range(0,crashSound.Length)]);
    		}
        }
	}
	
}
