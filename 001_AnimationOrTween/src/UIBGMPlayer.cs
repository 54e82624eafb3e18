using UnityEngine;

/// <summary>
/// The lobby music on "BGMPlayer": its AudioSource (with the clip the scene gives it) plays at the music volume
/// of GameSettings (0 when muted). The options screen calls ChangeVolume after changing the volume or the mute.
/// </summary>
public class UIBGMPlayer : MonoBehaviour
{
    void Start()
    {
        ChangeVolume();
    }

    /// <summary>
    /// Music at volume 0 is left unplayed and starts once the volume is raised, as AudioHandler does.
    /// </summary>
    public void ChangeVolume()
    {
        float vol = GameSettings.instance.GetMusicPlayVol();
        audio.volume = vol;

        if (vol != 0f && audio.isPlaying == false)
        {
            audio.Play();
        }
    }
}
