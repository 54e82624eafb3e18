/*
 * Relays result-animation events to sounds, particles and listeners. Play and Stop toggle the
 * animator's isPlay flag, and Stop also raises onStopAnimation. PlayShake fires playShakeAnimation
 * and then clears it, so a listener must subscribe again for each shake. The other methods play
 * particle systems and single sounds.
 */
using UnityEngine;

public class RaceResultAnimationHandler : MonoBehaviour
{
	public Animator thisAnimator;
	public ParticleSystem psSuccessLeft;
	public ParticleSystem psSuccessRight;
	public ParticleSystem psFail;

	public delegate void OnStopAnimation();
	public event OnStopAnimation onStopAnimation;
	public delegate void PlayShakeAnimation();
	public event PlayShakeAnimation playShakeAnimation;

	void Start ()
	{
	}

	void Update ()
	{
	}
	
	public void Play()
	{
		thisAnimator.SetBool("isPlay", true);
	}
	
	public void Stop()
	{
		thisAnimator.SetBool("isPlay", false);

		// Listeners are notified after the animator flag is already off.
		if (onStopAnimation != null)
		{
			onStopAnimation();
		}
	}

	public void PlayShake()
	{
		if (playShakeAnimation != null)
		{
			playShakeAnimation();
			playShakeAnimation = null;
		}
	}

	public void PlaySuccessParticle()
	{
		psSuccessLeft.Play ();
		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.CHAMPAGNE);
		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.STAR_DUST);
		psSuccessRight.Play ();
		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.CHAMPAGNE);
		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.STAR_DUST);
	}

	public void PlayFailParticle()
	{
		psFail.Play ();
		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.CHAMPAGNE);
	}

	public void OnBadgeStrike()
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.BADGE_STRIKE);
	}

	public void OnBadgeBroken()
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.BADGE_BROKEN);
	}
}
