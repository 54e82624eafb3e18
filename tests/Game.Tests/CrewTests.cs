/*
 * Runs the crew screens against the local game server: two normal scouts, then the scouted
 * mechanic 12101 moved into the team through the change screen, then fired. Each step waits,
 * through Host.Ready, for the screen's private enableClick flag. The checks read the server's
 * player tables as well as the logged labels.
 */
using UnityEngine;
using Xunit;

public class CrewTests
{
	/// <summary>
	/// Two normal scouts (10 gems each): the default driver again, who gains a level, then a
	/// mechanic, who joins the team through the change screen and is then fired for coins.
	/// </summary>
	[Fact]
	public void ScoutsBringCrewWhoJoinTheTeamAndAFiredOneLeavesItForCoins()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			Host.StartToMainMenu("racer").onCrewButtonClicked();
			// Taken before any scout, so the fire's reward shows as exactly 1000 coins over it at
			// the end.
			int coins = server.Players[AuthConnector.playerID].GetMoney(ItemId.COIN);
			Assert.True(Host.Shown("UI Root/Camera/CrewSystemMain(Clone)"));
			UICrewSystemMain main = GameObject.Find("CrewSystemMain(Clone)").GetComponent<UICrewSystemMain>();
			Host.Ready(main, "enableClick");
			main.OnScoutButtonClicked();
			Assert.True(Host.Shown("UI Root/Camera/CrewSystemScout(Clone)"));
			UICrewSystemScout scout = GameObject.Find("CrewSystemScout(Clone)").GetComponent<UICrewSystemScout>();
			for (int i = 0; i < 2; i++)
			{
				Host.Ready(scout, "enableClick");
				scout.OnNormalScoutButtonClicked();
				// Taps on the result until it is dismissed: the first ones only hurry the effects on.
				for (int tap = 0; tap < 5 && !Host.Takes(scout, "enableClick"); tap++)
				{
					PlayerLoop.Run(2f);
					scout.EndShowScoutResult(null);
				}
			}
			Host.Ready(scout, "enableClick");
			Player player = server.Players[AuthConnector.playerID];
			// Crew 11101 at level 2 means one scout drew the driver the player already had.
			Assert.Equal(2, player.Crew.GetCrewTable()[11101].GetPropTable((short)player_crew_info_key.CREW_LEVEL));
			Assert.True(player.Crew.GetCrewTable().ContainsKey(12101));
			// 10 gems are left after the two 10-gem scouts.
			Assert.Contains("label UI Root/Camera/CrewSystemScout(Clone)/labelPlayerGem: 10", log);

			scout.OnBackButtonClicked();
			Assert.True(Host.Shown("UI Root/Camera/CrewSystemMain(Clone)"));
			main = GameObject.Find("CrewSystemMain(Clone)").GetComponent<UICrewSystemMain>();
			Host.Ready(main, "enableClick");
			// The empty sprite of team slot Sprite_2 is the change target, and the assertion after
			// the change shows it is the mechanic's place.
			main.OnChangeButtonClicked(GameObject.Find("UI Root/Camera/CrewSystemMain(Clone)/goTeamList/Sprite_2/Sprite_empty"));
			Assert.True(Host.Shown("UI Root/Camera/CrewSystemChange(Clone)"));
			UICrewSystemChange change = GameObject.Find("CrewSystemChange(Clone)").GetComponent<UICrewSystemChange>();
			Host.Ready(change, "enableClick");
			// Items in the crew scroll list are named by crew number, so Find("12101") picks the
			// mechanic.
			change.ShowSelectedCrewDetailInfo(change.m_crewScrollManager.transform.Find("12101").gameObject);
			change.OnChangeButtonClicked();
			PlayerLoop.Run(2f);
			Assert.Equal(12101, player.CrewSet.GetPropTable((short)player_crew_set_info_prop._mechanic_crew_no));

			change = GameObject.Find("CrewSystemChange(Clone)").GetComponent<UICrewSystemChange>();
			Host.Ready(change, "enableClick");
			change.ShowSelectedCrewDetailInfo(change.m_crewScrollManager.transform.Find("12101").gameObject);
			change.OnFireButtonClicked();
			PlayerLoop.Run(0.5f);
			// The popup's right button confirms the fire.
			GameObject.Find("Panel-Popup").GetComponent<PopupUIManager>().ClickChooseRightBtn();
			PlayerLoop.Run(2f);
			Assert.False(player.Crew.GetCrewTable().ContainsKey(12101));
			// Firing also empties the mechanic place, setting it back to 0.
			Assert.Equal(0, player.CrewSet.GetPropTable((short)player_crew_set_info_prop._mechanic_crew_no));
			Assert.Equal(coins + 1000, player.GetMoney(ItemId.COIN));
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
