using UnityEngine;

/// <summary>
/// Result screen for a clan mission race, in ClanRecordResultHandler's form: shows success or failure,
/// the mission's time, the race time and the difference, counts up the coins, and leaves through OK,
/// retry (after a failure) or the back key.
/// GameUIHandler sends the finish request and calls SetResult with its answer.
/// </summary>
public class ClanMissionResultHandler : ClanRecordResultHandler {
	public UILabel m_lbConditionRaceTime;

	/// <summary>
	/// Both times are in milliseconds; the difference is red when the race was slower than the
	/// mission's time, as on the clan record screen.
	/// </summary>
	public void SetResult (bool success, int gainCoinValue, int conditionRaceTime, int resultRaceTime) {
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
		ShowResult (success, !success, gainCoinValue);
	}
}
