/*
 * Play and Stop set the assigned Animator's isPlay bool to true and to false.
 */
using UnityEngine;

public class RankChangeAnimationHandler : MonoBehaviour {

	public Animator thisAnimator;

	void Start () {

	}

	void Update () {

	}

	public void Play() {
		thisAnimator.SetBool("isPlay", true);
	}

	public void Stop() {
		thisAnimator.SetBool("isPlay", false);
	}
}
