using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using tellalix.protocol;

public partial class UILeagueHistory : MonoBehaviour {
	/// <summary>
	/// Builds one row per past league of the history summary: the row is named after the league
	/// number (306) and shows its class (396) in "ClassNo", which OnClick reads back when the
	/// row's Detail button is tapped. Input and the back key are taken once the rows are laid out.
	/// </summary>
	IEnumerator SetSummary()
	{
		foreach (KeyValuePair<short, player_league_history_summary_info> pair in leagueManager.historySummaryDic)
		{
			int leagueNo = pair.Value.GetPropTable((short)306);
			int classNo = pair.Value.GetPropTable((short)396);

			GameObject goRank = NGUITools.AddChild(trGrid.gameObject, prefLeagueHistoryRank);
			goRank.name = leagueNo.ToString();
			goRank.transform.Find("Season").GetComponent<UILabel>().text = Localization.Localize("LABEL_SEASON") + leagueNo.ToString();
			goRank.transform.Find("Class").GetComponent<UILabel>().text = Localization.Localize(leagueManager.GetClassNoKey(classNo));
			goRank.transform.Find("ClassNo").GetComponent<UILabel>().text = classNo.ToString();

			UIButtonMessage message = NGUITools.AddMissingComponent<UIButtonMessage>(goRank.transform.Find("Detail").gameObject);
			message.target = gameObject;
			message.functionName = "OnClick";
		}

		trGrid.GetComponent<UIGrid>().Reposition();
		yield return new WaitForEndOfFrame();

		mIsEnableKey = true;
		LoadMenuManager.instance.DestroyBeforeMenu(atlasLeague.name);
		BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
	}
}
