using UnityEngine;

/// <summary>
/// The race start countdown sound (the prefab Sounds/StartSound under the main camera), played through its
/// AudioSource at the sound volume of GameSettings. BaseGameLogic triggers it, pauses it while the pause menu
/// is open, and ends it once the cars are off; after that BaseGameLogic.soundState keeps it from being called.
/// </summary>
public class StartSoundHandler : MonoBehaviour
{
	private bool paused;

	public void SoundTrigger()
	{
		audio.volume = GameSettings.instance.GetSoundPlayVol();
		audio.Play();
	}

	public void pauseAudio()
	{
		if (audio.isPlaying)
		{
			audio.Pause();
			paused = true;
		}
	}

	/// <summary>
	/// Called when the pause menu closes: takes the sound volume set meanwhile and resumes a paused sound.
	/// </summary>
	public void ChangeVolume()
	{
		audio.volume = GameSettings.instance.GetSoundPlayVol();

		if (paused)
		{
			paused = false;
			audio.Play();
		}
	}

	public void DestroyOneThing()
	{
		BaseGameLogic.soundState = false;
		Destroy(gameObject);
	}
}
