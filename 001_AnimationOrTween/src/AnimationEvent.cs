/*
 * Plays or stops chosen Animation components by bitmask, where bit i selects animationList[i], and
 * runs the OnFinish delegates when OnAnimatinFinished is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationEvent : MonoBehaviour{
    public Animation[] animationList;

    public List<EventDelegate> OnFinish = new List<EventDelegate>();

    public void StartAnimations(int bitmask){
        for (int i = 0; i < this.animationList.Length; i++)
        {
			// Example: bitmask 5 (binary 101) selects elements 0 and 2, and set bits beyond the
			// array length are ignored.
			if((bitmask & (1<<i)) > 0){
            	this.animationList[i].Play();
			}
        }
    }
    public void StopAnimations(int bitmask){
        for (int i = 0; i < this.animationList.Length; i++)
        {
			if((bitmask & (1<<i)) > 0){
            	this.animationList[i].Stop();
			}
        }
    }

    public void OnAnimatinFinished()
    {
        EventDelegate.Execute(this.OnFinish);
    }

}
