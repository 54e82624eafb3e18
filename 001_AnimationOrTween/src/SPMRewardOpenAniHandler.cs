/*
 * Controls the reward-open animation through the Animator bool "isPlay", together with an opening
 * particle effect and its sound. Stop clears the flag and raises onStopAnimation in the same call.
 */
using UnityEngine;


// スーパーモデルの宝箱(開封)アニメーション
public class SPMRewardOpenAniHandler : MonoBehaviour {

    public Animator thisAnimator;             //! アニメーター
    
    public ParticleSystem psOpen;             //! 開封パーティクルシステム
    public SPMRewardGoodsAniHandler spmGoodsAniHandler;   //! スーパーモデルのグッズアンロックアニメーション

    public event OnStopAnimation onStopAnimation;                   //! アニメーション再生停止コールバック
    public delegate void OnStopAnimation();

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
        if (onStopAnimation != null) {
            onStopAnimation();
        }
    }
    
    /// <summary>
    /// パーティクル再生
    /// </summary>
    public void PlayOpenParticle() {
        // The particle and the STAR_DUST clip start together, so one call gives both the burst and
        // its sound.
        psOpen.Play();
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.STAR_DUST);
    }

}
