using UnityEngine;
using System.Collections;

/// <summary>
/// What the clan attack, defence and mission result screens share, in ClanRecordResultHandler's form:
/// the won or lost header and the retry button, the coin count-up after the result animation, and the
/// way out through OK, retry or the back key. Each screen's SetResult shows its own labels and then
/// calls ShowResult.
/// </summary>
public abstract class ClanRaceResultHandler : MonoBehaviour {
	public UILabel m_lbGainCoinValue;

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
	/// The header and the retry button for a win or a loss, and the coins to count up; clicks are
	/// taken from here on.
	/// </summary>
	protected void ShowResult (bool success, bool canRetry, int gainCoinValue) {
		this.mIsSuccess = success;
		m_spRetryButton.gameObject.SetActive (canRetry);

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
