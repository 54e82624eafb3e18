using System;
using UnityEngine;
using WrtSoundEffect;

/// <summary>
/// Loads the interface sound effects once the sound bundles are downloaded: from the bundle "SoundEffect" (the
/// name Generate.cs packs it under), one clip per EffectName, named as the effect (e.g. "BASIC"), into
/// UISoundEffectPlayer.clips.
/// </summary>
public class SoundEffectLoader : MonoBehaviour
{
    private static SoundEffectLoader m_instance;

    /// <summary>
    /// Made on first use on an object of its own that survives scene loads.
    /// </summary>
    public static SoundEffectLoader instance
    {
        get
        {
            if (m_instance == null)
            {
                GameObject go = new GameObject("SoundEffectLoader");
                DontDestroyOnLoad(go);
                m_instance = go.AddComponent<SoundEffectLoader>();
            }
            return m_instance;
        }
    }

    public void OnAssetComplete()
    {
        foreach (EffectName name in Enum.GetValues(typeof(EffectName)))
        {
            EffectName effect = name;
            StartCoroutine(AssetBundleManager.instance.LoadAudio("SoundEffect", effect.ToString(), (AudioClip clip) =>
            {
                UISoundEffectPlayer.clips[effect] = clip;
            }));
        }
    }
}
