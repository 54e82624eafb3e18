/*
 * Drives a stage-unlock animation through the Animator bool "isPlay" and passes its moments on as
 * sounds, a star particle burst and events. Play sets the flag, and Stop clears it and raises
 * onStopAnimation at the end of the frame. PlayParticle starts the stars and then raises
 * stageOpenSpriteChange so listeners can swap the stage image at that moment.
 */
using UnityEngine;
using System.Collections;

public class NewStageOpenAnimationHandler : MonoBehaviour {

    public Animator thisAnimator;                                       //! アニメーター

    public ParticleSystem psStar;                                       //! パーティクルシステム
    
    
    public event OnStopAnimation onStopAnimation;                       //! アニメーション再生停止コールバック
    public delegate void OnStopAnimation();

    public event StageOpenSpriteChange stageOpenSpriteChange;           //! 粒子エフェクトが重なったタイミング
    public delegate void StageOpenSpriteChange();

    void Start() {
    }

    void Update() {
    }

    /// <summary>
    /// アニメーション再生
    /// </summary>
    public void Play() {
        thisAnimator.SetBool("isPlay", true);
    }

    /// <summary>
    /// アニメーション停止
    /// </summary>
    public void Stop() {
        thisAnimator.SetBool("isPlay", false);
        StartCoroutine(Stop2());
    }

    /// <summary>
    /// Waiting for the end of the frame delays the stop callback until after the frame in which the
    /// flag was cleared.
    /// </summary>
    IEnumerator Stop2() {
        yield return new WaitForEndOfFrame();
        if (onStopAnimation != null) {
            onStopAnimation();
        }
    }

    /// <summary>
    /// 粒子を再生(ステージ画像切り替え)
    /// </summary>
    public void PlayParticle() {
        psStar.Play();
        // Listeners are not removed, so each PlayParticle call notifies every current subscriber.
        if (stageOpenSpriteChange != null) {
            stageOpenSpriteChange();
        }
    }

    /// <summary>
    /// 星を集めて光らせる音の再生
    /// </summary>
    public void OnLightCondence() {
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.LIGHT_CONDENSE);
    }

    /// <summary>
    /// 解放時の音の再生
    /// </summary>
    public void OnUnlock() {
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.UNLOCK);
    }

}
