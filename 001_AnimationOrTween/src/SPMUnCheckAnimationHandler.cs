/*
 * Runs the uncheck animation through the Animator bool "isPlay" and offers two notifications. Play
 * plays LIGHT_CONDENSE and sets the flag, and Stop clears it and raises onStopAnimation at once.
 * ChangeSpriteSignal only raises onChangeSprite, so a listener swaps sprites at whatever moment
 * the caller picks.
 */
using UnityEngine;

// スーパーモデルの宝箱(未達成)アニメーション
public class SPMUnCheckAnimationHandler : MonoBehaviour {

    public Animator thisAnimator;           //! アニメーター


    public event OnStopAnimation onStopAnimation;                   //! アニメーション停止コールバック
    public delegate void OnStopAnimation();

    public event OnChangeSprite onChangeSprite;                     //! スプライト変更コールバック
    public delegate void OnChangeSprite();

    void Start() {
    }

    void Update() {
    }


    /// <summary>
    /// アニメーション再生
    /// </summary>
    public void Play() {
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.LIGHT_CONDENSE);
        thisAnimator.SetBool("isPlay", true);
    }

    /// <summary>
    /// アニメーション停止
    /// </summary>
    public void Stop() {
        thisAnimator.SetBool("isPlay", false);
        if (onStopAnimation != null) {
            onStopAnimation();
        }
    }

    /// <summary>
    /// スプライト変更
    /// </summary>
    public void ChangeSpriteSignal() {
        // With no subscribers the call does nothing.
        if (onChangeSprite != null) {
            onChangeSprite();
        }
    }
}
