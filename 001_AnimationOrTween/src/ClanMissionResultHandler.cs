using UnityEngine;
using System.Collections;

/// <summary>
/// Result screen for a clan mission race, in ClanRecordResultHandler's form: shows success or failure,
/// the mission's time, the race time and the difference, counts up the coins, and leaves through OK,
/// retry (after a failure) or the back key.
/// GameUIHandler sends the finish request and calls SetResult with its answer.
/// </summary>
public class ClanMissionResultHandler : MonoBehaviour {
	public UILabel m_lbGainCoinValue;
	public UILabel m_lbConditionRaceTime;
	public UILabel m_lbCurrentRaceTime;
	public UILabel m_lbDiffRaceTime;

	public UISprite m_spRetryButton;
	public UISprite m_spRetryButtonPressed;
	public UISprite m_spOkButtonPressed;
	public GameObject m_goHeaderSuccess;
	public GameObject m_goHeaderFail;

	private bool clickEnable;
	private int m_coinValue;
	private bool mIsSuccess;
	private int m_coinAniValue;

	void Start () {
		BackKeyEventHandler.instance.onBackKeyEvent += new BackKeyEventHandler.OnBackKeyEvent (OnBackKey);
	}

	private void OnBackKey() {
		if(!clickEnable) {
			return;
		}
		clickEnable = false;
		this.CloseResultUI ();
	}

	/// <summary>
	/// Both times are in milliseconds; the difference is red when the race was slower than the
	/// mission's time, as on the clan record screen.
	/// </summary>
	public void SetResult (bool success, int gainCoinValue, int conditionRaceTime, int resultRaceTime) {
		this.mIsSuccess = success;
		int raceDiff = resultRaceTime - conditionRaceTime;

		m_lbConditionRaceTime.text = Common.Util.RaceTimeToString( conditionRaceTime );
		m_lbCurrentRaceTime.text = Common.Util.RaceTimeToString( resultRaceTime );
		if ( raceDiff > 0 ) {
			m_lbDiffRaceTime.text = "+" + Common.Util.RaceTimeToString( raceDiff );
			m_lbDiffRaceTime.color = ColorManager.color_5;
		} else {
			m_lbDiffRaceTime.text = "-" + Common.Util.RaceTimeToString( Mathf.Abs( raceDiff ) );
			m_lbDiffRaceTime.color = ColorManager.color_7;
		}
		m_spRetryButton.gameObject.SetActive (!this.mIsSuccess);

		this.m_goHeaderFail.SetActive (!this.mIsSuccess);
		this.m_goHeaderSuccess.SetActive (this.mIsSuccess);

		m_coinValue = gainCoinValue;
		clickEnable = true;
	}

	private void StartShakeAnimation() {
		if (mIsSuccess) {
			WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.SUCCESS_WIN );
		} else {
			WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.FAIL_LOSE );
		}
		RaceResultPanelAnimationStarter animationStarter = transform.parent.gameObject.GetComponent<RaceResultPanelAnimationStarter> ();
		animationStarter.StartShakeAnimation ( this.gameObject );
	}

	public void EndSpriteResultAnimation() {
		StartCoroutine (this.StartCoinAnimation ());
	}

	public void SkipCoinAnimation() {
		if (m_coinAniValue == 0) {
			return;
		}
		m_coinAniValue = m_coinValue;
	}

	private IEnumerator StartCoinAnimation () {
		WrtSoundEffect.UISoundEffectPlayer.PlayLoopClip( WrtSoundEffect.EffectName.GET_COIN_LOOP, 1.0f, this.gameObject );
		while (m_coinAniValue <= m_coinValue)
		{
			yield return new WaitForSeconds (0.001f);
			m_lbGainCoinValue.text = m_coinAniValue.ToString ();
			m_coinAniValue += 5;
		}
		m_lbGainCoinValue.text = m_coinValue.ToString ();
		WrtSoundEffect.UISoundEffectPlayer.StopLoopClip( this.gameObject );
	}

	public void OnOkButtonClicked () {
		if( !clickEnable ) {
			return;
		}
		clickEnable = false;
		StartCoroutine( OkButtonEffect() );
	}

	private IEnumerator OkButtonEffect () {
		this.m_spOkButtonPressed.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		this.m_spOkButtonPressed.gameObject.SetActive (false);
		this.CloseResultUI ();
	}

	public void OnRetryButtonClicked() {
		if(!clickEnable) {
			return;
		}
		clickEnable = false;
		StartCoroutine (this.RetryButtonEffect ());
	}

	private IEnumerator RetryButtonEffect() {
		this.m_spRetryButtonPressed.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		this.m_spRetryButtonPressed.gameObject.SetActive (false);

		GameManager.isRaceRetry = true;
		this.CloseResultUI ();
	}

	private void CloseResultUI() {
		TransitionManager.instance.TransitionRaceToMain ();
		BackKeyEventHandler.instance.onBackKeyEvent -= new BackKeyEventHandler.OnBackKeyEvent (OnBackKey);
	}
}
