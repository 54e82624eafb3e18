#region using

using System.Collections.Generic;
using UnityEngine;

#endregion

namespace WrtSoundEffect
{
	/// <summary>
	/// Plays the interface sound effects through an AudioSource on its own object. On a button it plays its
	/// effectName when clicked. PlayClip plays an effect once, on a player of that effect under one object that
	/// survives scene loads; PlayLoopClip loops an effect on the caller's object until StopLoopClip. Volumes follow
	/// GameSettings.GetSoundPlayVol (0 when muted), and the screens hand a changed setting to every active player
	/// through ChangeVolume. The clips, one per EffectName, are put in clips by SoundEffectLoader.
	/// </summary>
	public class UISoundEffectPlayer : MonoBehaviour
	{
		public static Dictionary<EffectName, AudioClip> clips = new Dictionary<EffectName, AudioClip>();

		private static GameObject root;

		/// <summary>
		/// The effect a click plays. The default 0 is no effect, so a player made by PlayLoopClip plays nothing on a
		/// click.
		/// </summary>
		public EffectName effectName;

		private float baseVolume = 1f;

		AudioSource source
		{
			get { return NGUITools.AddMissingComponent<AudioSource>(gameObject); }
		}

		public static void PlayClip(EffectName name)
		{
			if (root == null)
			{
				root = new GameObject("UISoundEffectPlayer");
				DontDestroyOnLoad(root);
			}

			Transform tr = root.transform.Find(name.ToString());
			if (tr == null)
			{
				GameObject go = new GameObject(name.ToString());
				go.transform.parent = root.transform;
				tr = go.transform;
			}

			NGUITools.AddMissingComponent<UISoundEffectPlayer>(tr.gameObject).Play(name, 1f, false);
		}

		public static void StopClip(EffectName name)
		{
			Transform tr = root != null ? root.transform.Find(name.ToString()) : null;
			if (tr != null)
			{
				tr.GetComponent<UISoundEffectPlayer>().source.Stop();
			}
		}

		public static void PlayLoopClip(EffectName name, float volume, GameObject go)
		{
			NGUITools.AddMissingComponent<UISoundEffectPlayer>(go).Play(name, volume, true);
		}

		public static void StopLoopClip(GameObject go)
		{
			UISoundEffectPlayer player = go.GetComponent<UISoundEffectPlayer>();
			if (player != null)
			{
				player.source.Stop();
			}
		}

		void OnClick()
		{
			if (effectName != 0)
			{
				Play(effectName, 1f, false);
			}
		}

		public void ChangeClip(EffectName name)
		{
			effectName = name;
			source.clip = Clip(name);
		}

		public void ChangeVolume(float volume)
		{
			source.volume = baseVolume * volume;
		}

		/// <summary>
		/// A muted one-shot is not played; a loop plays at volume 0, so that ChangeVolume brings it back.
		/// </summary>
		void Play(EffectName name, float volume, bool loop)
		{
			AudioSource audioSource = source;
			baseVolume = volume;
			audioSource.clip = Clip(name);
			audioSource.loop = loop;
			audioSource.volume = volume * GameSettings.instance.GetSoundPlayVol();

			if (loop || audioSource.volume > 0f)
			{
				audioSource.Play();
			}
		}

		static AudioClip Clip(EffectName name)
		{
			AudioClip clip;
			clips.TryGetValue(name, out clip);
			return clip;
		}
	}
}
