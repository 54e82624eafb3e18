using UnityEngine;

/// <summary>
/// Receives animation event calls for the limit-break effect.
/// </summary>
public class OverLimitAnimationHandler : MonoBehaviour {

    public ParticleSystem overLimitParticle;
    public Animator thisAnimation;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PlayOverLimitParticle()
    {
        overLimitParticle.Play();
    }

    public void StopAnimation()
    {
        // Only clears "isPlay". No sound or particle is stopped here.
        thisAnimation.SetBool("isPlay", false);
    }

}
