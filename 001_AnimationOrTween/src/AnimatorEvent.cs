/*
 * Starts or stops chosen Animators by bitmask, with bit i selecting animatorList[i]; starting
 * enables the Animator and plays its "QuickFadeIn" state.
 */
using UnityEngine;

public class AnimatorEvent : MonoBehaviour{
    public Animator[] animatorList;

    public void StartAnimatiors(int bitmask){
        for (int i = 0; i < this.animatorList.Length; i++)
        {
			if((bitmask & (1<<i)) > 0){
            	this.animatorList[i].enabled = true;
            	this.animatorList[i].Play("QuickFadeIn");
			}
        }
    }
    public void StopAnimatiors(int bitmask){
        for (int i = 0; i < this.animatorList.Length; i++)
        {
			if((bitmask & (1<<i)) > 0){
            	// Stopping only disables the Animator, so it freezes where it is rather than
            	// resetting.
            	this.animatorList[i].enabled = false;
			}
        }
    }

}
