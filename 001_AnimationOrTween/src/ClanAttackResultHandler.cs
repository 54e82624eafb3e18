using UnityEngine;

/// <summary>
/// Result screen for a clan match attack race, in ClanRecordResultHandler's form: shows won or lost
/// (match result 1 or 3 is a win, as the clan race list reads it), the race time and the chances left,
/// counts up the coins, and leaves through OK, retry (after a loss with chances left) or the back key.
/// GameUIHandler sends the finish request and calls SetResult with its answer.
/// </summary>
public class ClanAttackResultHandler : ClanRecordResultHandler {
	public UILabel m_lbRaceTime;
	public UILabel m_lbRemainChance;

	/// <summary>
	/// The race time is in milliseconds.
	/// </summary>
	public void SetResult (int result, float raceTime, int gainCoinValue, int remainChance) {
		bool success = (result == 1 || result == 3);

		m_lbRaceTime.text = Common.Util.RaceTimeToString( (int)raceTime );
		m_lbRemainChance.text = remainChance.ToString ();
		ShowResult (success, !success && remainChance > 0, gainCoinValue);
	}
}
