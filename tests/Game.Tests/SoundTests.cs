using UnityEngine;
using WrtSoundEffect;
using Xunit;

public class SoundTests
{
	static GameSettings Settings()
	{
		Host.Reset();
		UISoundEffectPlayer.clips[EffectName.BASIC] = new AudioClip();
		UISoundEffectPlayer.clips[EffectName.GET_COIN_LOOP] = new AudioClip();
		return new GameObject("GameSettings").AddComponent<GameSettings>();
	}

	[Fact]
	public void MutedSoundKeepsPlayClipSilentAndAVolumeChangeReachesThePlayingLoop()
	{
		GameSettings settings = Settings();
		settings.user_settings_SoundVolume = 1f;
		settings.soundMute = true;
		UISoundEffectPlayer.PlayClip(EffectName.BASIC);
		AudioSource basic = GameObject.Find("UISoundEffectPlayer/BASIC").GetComponent<AudioSource>();
		Assert.False(basic.isPlaying);
		settings.soundMute = false;
		UISoundEffectPlayer.PlayClip(EffectName.BASIC);
		Assert.True(basic.isPlaying);

		GameObject result = new GameObject("Result");
		UISoundEffectPlayer.PlayLoopClip(EffectName.GET_COIN_LOOP, 0.5f, result);
		settings.user_settings_SoundVolume = 0.4f;
		foreach (UISoundEffectPlayer player in NGUITools.FindActive<UISoundEffectPlayer>())
		{
			player.ChangeVolume(settings.GetSoundPlayVol());
		}
		AudioSource loop = result.GetComponent<AudioSource>();
		Assert.True(loop.isPlaying && loop.loop);
		Assert.Equal(0.2f, loop.volume, 3);
	}

	[Fact]
	public void StopLoopClipStopsOnlyTheLoopOnThatObject()
	{
		Settings();
		GameObject a = new GameObject("A"), b = new GameObject("B");
		UISoundEffectPlayer.PlayLoopClip(EffectName.GET_COIN_LOOP, 1f, a);
		UISoundEffectPlayer.PlayLoopClip(EffectName.GET_COIN_LOOP, 1f, b);
		UISoundEffectPlayer.StopLoopClip(a);
		Assert.False(a.GetComponent<AudioSource>().isPlaying);
		Assert.True(b.GetComponent<AudioSource>().isPlaying);
	}
}
