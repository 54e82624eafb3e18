/*
 * Plays or stops chosen ParticleSystems by bitmask, with bit i selecting particleEffect[i]; for
 * example, bitmask 6 selects elements 1 and 2.
 */
using UnityEngine;

public class ParticleEvent : MonoBehaviour{
    public ParticleSystem[] particleEffect;

    public void StartParticles(int bitmask){
        for (int i = 0; i < this.particleEffect.Length; i++)
        {
			if((bitmask & (1<<i)) > 0){
            	this.particleEffect[i].Play();
			}
        }
    }

    public void StopParticles(int bitmask){
        for (int i = 0; i < this.particleEffect.Length; i++)
        {
			if((bitmask & (1<<i)) > 0){
            	this.particleEffect[i].Stop();
			}
        }
    }
}
