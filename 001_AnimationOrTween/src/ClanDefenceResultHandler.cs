using UnityEngine;

/// <summary>
/// Result screen for a clan match defence race, in ClanRecordResultHandler's form: shows won or lost
/// (match result 1 or 3 is a win, as the clan race list reads it) and the race time, counts up the
/// coins, and leaves through OK, retry (after a loss) or the back key.
/// GameUIHandler sends the finish request and calls SetResult with its answer.
/// </summary>
public class ClanDefenceResultHandler : ClanRecordResultHandler {
	public UILabel m_lbRaceTime;

	/// <summary>
	/// The race time is in milliseconds.
	/// </summary>
	public void SetResult (int result, float raceTime, int gainCoinValue) {
		bool success = (result == 1 || result == 3);

		m_lbRaceTime.text = Common.Util.RaceTimeToString( (int)raceTime );
		ShowResult (success, !success, gainCoinValue);
	}
}
