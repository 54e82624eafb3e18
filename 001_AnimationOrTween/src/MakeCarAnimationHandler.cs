/*
 * Plays or stops sound clips, toggles a particle system and relays two events to subscribers.
 * OnStopAnimation ends the sequence: it clears the animator's isPlay flag, stops each of the five
 * clips the other methods play, then raises stopAnimation.
 */
using UnityEngine;

public class MakeCarAnimationHandler : MonoBehaviour {

    public delegate void StopAnimation();
    /// <summary>
    /// Raised last in OnStopAnimation, after the flag and sounds are cleared. It is null when
    /// nothing has subscribed.
    /// </summary>
    public event StopAnimation stopAnimation;

    public delegate void ChangeAnimationCard();
    public event ChangeAnimationCard changeAnimationCard;

    public Animator thisAnimator;
    public ParticleSystem particle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PlayOpenPanel()
    {
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.CAR_BUY_OPEN);
    }

    public void PlayClosePanel()
    {
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.CAR_BUY_CLOSE);
    }

    public void ChangeCard()
    {
        // With no subscribers the event is null, and this check keeps ChangeCard from throwing.
        if ( changeAnimationCard != null )
        {
            changeAnimationCard();
        }
    }

    public void InitParticle()
    {
        // Because the particle object is hidden here, ParticlePlay must both reactivate it and
        // call Play.
        NGUITools.SetActive(particle.gameObject, false);
    }

    public void ParticlePlay()
    {
        NGUITools.SetActive(particle.gameObject, true);
        particle.Play();
    }

    public void PlayMakeCar()
    {
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.CAR_MAKE);
    }

    public void PlayOverLimitComplete()
    {
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.LIMIT_BREAK_FINISH);
    }

    public void PlayShine()
    {
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.LIGHT_CONDENSE);
    }

    public void SoundAllStop()
    {
        WrtSoundEffect.UISoundEffectPlayer.StopClip(WrtSoundEffect.EffectName.LIGHT_CONDENSE);
        WrtSoundEffect.UISoundEffectPlayer.StopClip(WrtSoundEffect.EffectName.CAR_BUY_OPEN);
        WrtSoundEffect.UISoundEffectPlayer.StopClip(WrtSoundEffect.EffectName.CAR_BUY_CLOSE);
        WrtSoundEffect.UISoundEffectPlayer.StopClip(WrtSoundEffect.EffectName.CAR_MAKE);
        WrtSoundEffect.UISoundEffectPlayer.StopClip(WrtSoundEffect.EffectName.LIMIT_BREAK_FINISH);
    }

    public void OnStopAnimation()
    {
        thisAnimator.SetBool("isPlay", false);
        SoundAllStop();

        if (stopAnimation != null)
        {
            stopAnimation();
        }
    }

}
