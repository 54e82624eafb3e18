/*
 * Plays the result panel's shake tween and result particle, and routes the end of the shake to the
 * result handler found on a stored target. StartShakeAnimation stores that target, so it has to
 * run before EndShakeAnimation, which reads it.
 */
using UnityEngine;

public class RaceResultPanelAnimationStarter : MonoBehaviour {
	
	public TweenPosition m_twShake = null;
	public ParticleSystem m_psResultParticle = null;
	private GameObject m_goEndEventTarget = null;
	
	void  Start ()
	{
	}
	
	void  Update ()
	{
	}
	
	public void StartShakeAnimation (GameObject target)
	{
		m_goEndEventTarget = target;
		m_twShake.enabled = true;
		m_twShake.PlayForward ();
		// Rewinding after PlayForward leaves the enabled tween running from its start value rather
		// than from wherever an earlier shake stopped.
		m_twShake.ResetToBeginning ();
	}
	public void StartSuccessParticle(UISprite resultMark)
	{
		// The particle's RenderQueueModifier is pointed at the result mark's widget with the BACK
		// type before playing, which ties the particle's draw order to that widget.
		m_psResultParticle.GetComponent<RenderQueueModifier> ().m_target = resultMark.GetComponent<UIWidget> ();
		m_psResultParticle.GetComponent<RenderQueueModifier> ().m_type = RenderQueueModifier.RenderType.BACK;
		m_psResultParticle.Play ();
		
	}
	private void EndShakeAnimation ()
	{
		// Handler types are checked in this order and only the first one found on the target is
		// called; a target that has none of them gets no call.
		if (m_goEndEventTarget.GetComponent<ClanAttackResultHandler>() != null) {
			ClanAttackResultHandler ClanAttackResultScript = m_goEndEventTarget.GetComponent<ClanAttackResultHandler>();
			ClanAttackResultScript.EndSpriteResultAnimation();
		} else if (m_goEndEventTarget.GetComponent<ClanDefenceResultHandler>() != null) {
			ClanDefenceResultHandler ClanDefenceResultScript = m_goEndEventTarget.GetComponent<ClanDefenceResultHandler>();
			ClanDefenceResultScript.EndSpriteResultAnimation();
		} else if (m_goEndEventTarget.GetComponent<ClanMissionResultHandler>() != null) {
			ClanMissionResultHandler ClanMissionResultScript = m_goEndEventTarget.GetComponent<ClanMissionResultHandler>();
			ClanMissionResultScript.EndSpriteResultAnimation();
		} else if (m_goEndEventTarget.GetComponent<ClanRecordResultHandler>() != null) {
			ClanRecordResultHandler ClanRecordResultScript = m_goEndEventTarget.GetComponent<ClanRecordResultHandler>();
			ClanRecordResultScript.EndSpriteResultAnimation();
		} else if (m_goEndEventTarget.GetComponent<CupResultHandler>() != null) {
			CupResultHandler CupResultScript = m_goEndEventTarget.GetComponent<CupResultHandler>();
			CupResultScript.EndSpriteResultAnimation();
		} else if (m_goEndEventTarget.GetComponent<LeagueResultHandler>() != null) {
			LeagueResultHandler LeagueResultScript = m_goEndEventTarget.GetComponent<LeagueResultHandler>();
			LeagueResultScript.EndSpriteResultAnimation();
		}
	}
}
