/*
 * Toggles the Animator bool "isPlay" for the trophy-check animation. Play starts the ARRAY clip
 * just before setting the flag. Stop clears the flag and raises onStopAnimation at once, and
 * subscribers stay registered between runs.
 */
using UnityEngine;

// スーパーモデルの宝箱(クリア)アニメーション
public class SPMTrophycheckAnimationHandler : MonoBehaviour {

    public Animator thisAnimator;                                       //! アニメーター


    public event OnStopAnimation onStopAnimation;                       //! アニメーション再生停止コールバック
    public delegate void OnStopAnimation();


    void Start() {
    }

    void Update() {
    }

    /// <summary>
    /// アニメーション再生
    /// </summary>
    public void Play() {
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.ARRAY);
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
}
