/*
 * Relays two end signals to subscribers: OnStopParticle raises stopParticle and OnStopAnimation
 * raises stopAnimation, each only when a handler is attached, while OnStartAnimation does nothing.
 */
using UnityEngine;

public class GachaAnimationHandler : MonoBehaviour {

    public delegate void StopAnimation();
    public delegate void StopParticle();
    public event StopAnimation stopAnimation;
    public event StopParticle stopParticle;    

    public void OnStartAnimation()
    {
    }

    public void OnStopParticle()
    {
        if(stopParticle != null)
        {
            stopParticle();
        }
    }

    public void OnStopAnimation()
    {
        if(stopAnimation != null)
        {
            stopAnimation();
        }
    }
}
