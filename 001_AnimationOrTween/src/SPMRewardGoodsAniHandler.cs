/*
 * Starts and stops the goods-unlock animation by toggling the Animator bool "isPlay". Stop clears
 * the flag and raises onStopAnimation in the same call, without waiting for a frame.
 */
using UnityEngine;

// スーパーモデルのグッズアンロックアニメーション
public class SPMRewardGoodsAniHandler : MonoBehaviour {

    public Animator thisAnimator;           //! アニメーター
    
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
}
