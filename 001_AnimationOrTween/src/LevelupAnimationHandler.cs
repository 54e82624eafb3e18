/*
 * Runs a level-up Animator through one bool parameter, isPlay. Play sets it true. Stop, fired as
 * an animation event, sets it false and then notifies the onStopAnimation listeners. The remaining
 * methods start the three colour particle systems or play single sound clips.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelupAnimationHandler : MonoBehaviour {
    public delegate void OnStopAnimation ();
    public event OnStopAnimation onStopAnimation;

    public Animator thisAnimator;
    public ParticleSystem psRed;
    public ParticleSystem psGreen;
    public ParticleSystem psBlue;

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// アニメーション(1.ゲージが増える → 2.ゲージが光る → 3.星が飛ぶ)を再生する
    /// マネージャーから呼出し
    /// </summary>
    public void Play () {
        thisAnimator.SetBool ("isPlay", true);
    }

    /// <summary>
    /// 1秒待って、アニメーションを開始するコルーチン
    /// </summary>
    IEnumerator Play2 () {
        // Same as Play, but delayed by one second when run as a coroutine.
        yield return new WaitForSeconds (1.0f);
        thisAnimator.SetBool ("isPlay", true);
    }

    /// <summary>
    /// アニメーションを停止させる
    /// アニメーション側からアニメーションイベントで呼ばれる
    /// </summary>
    public void Stop () {
        thisAnimator.SetBool ("isPlay", false);

        // The null check skips the call when nobody has subscribed.
        if (onStopAnimation != null) {
            onStopAnimation ();
        }
    }

    //ガソリン用パーティクルで、色だけ違うやつ
    public void PlayParticles () {
        psRed.Play ();
        psGreen.Play ();
        psBlue.Play ();
    }

    public void PlayParticleSound(){
        WrtSoundEffect.UISoundEffectPlayer.PlayClip (WrtSoundEffect.EffectName.STAR_DUST);
    }

    /// <summary>
    /// アニメーションイベント
    /// </summary>
    public void PlayGasolineSound () {
        WrtSoundEffect.UISoundEffectPlayer.PlayClip (WrtSoundEffect.EffectName.LEVEL_UP_POPUP_GASOLINE);
    }
}  
