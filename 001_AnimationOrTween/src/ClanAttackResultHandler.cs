using UnityEngine;
using System.Collections;

/// <summary>
/// Result screen for a clan match attack race, in ClanRecordResultHandler's form: shows won or lost
/// (match result 1 or 3 is a win, as the clan race list reads it), the race time and the chances left,
/// counts up the coins, and leaves through OK, retry (after a loss with chances left) or the back key.
/// GameUIHandler sends the finish request and calls SetResult with its answer.
/// </summary>
public class ClanAttackResultHandler : MonoBehaviour {
	public UILabel m_lbGainCoinValue;
	public UILabel m_lbRaceTime;
	public UILabel m_lbRemainChance;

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
	/// The race time is in milliseconds.
	/// </summary>
	public void SetResult (int result, float raceTime, int gainCoinValue, int remainChance) {
		this.mIsSuccess = (result == 1 || result == 3);

		m_lbRaceTime.text = Common.Util.RaceTimeToString( (int)raceTime );
		m_lbRemainChance.text = remainChance.ToString ();
		m_spRetryButton.gameObject.SetActive (!this.mIsSuccess && remainChance > 0);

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
