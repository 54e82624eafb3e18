/*
 * Plays a TweenRotation on this object in three-second rounds until the server-adjusted clock
 * passes closeTime, then hides the object.
 */
using UnityEngine;
using System.Collections;
using Common;

public class SendClockManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}

	public IEnumerator StartSendClockAnimation(int closeTime)
	{
		this.gameObject.SetActive(true);
		this.gameObject.GetComponent<TweenRotation>().PlayForward();

		// 3秒気に終了チェック
		yield return new WaitForSeconds( 3.0f );

		if( IsFinished(closeTime) )
		{
			this.gameObject.SetActive(false);
		}else{
			// リピート用処理
			this.gameObject.GetComponent<TweenRotation>().ResetToBeginning();
			// Each round rewinds the tween and starts a fresh coroutine instead of looping.
			StartCoroutine( this.StartSendClockAnimation( closeTime ) );
		}
	}

	private bool IsFinished(int closeTime)
	{
		// Local time plus Util.timeGap; the clock counts as finished only when it is strictly past
		// closeTime.
		int nowTime = (int)Util.GetCurTime()+(int)Util.timeGap;
		if( nowTime > closeTime )
		{
			return true;
		}else{
			return false;
		}
	}
	

}
