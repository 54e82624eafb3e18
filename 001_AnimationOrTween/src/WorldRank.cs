/*
 * Shows a stage race's world ranking popup, with the top three entries, three entries around the
 * player and a detail view of full scroll lists. OpenWorldRankPopup clears the six slots, stores
 * the stage and race numbers, and asks StageManager for rankings with OnWorldRank as the callback.
 * A result of 1 fills the slots from StageManager's rank tables and activates the popup; any other
 * result opens an error popup. The detail button fills two scroll lists from the same tables, and
 * CloseWorldRank empties them, so it relies on the detail view having been opened first.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldRank : MonoBehaviour {


	public GameObject goWorldRankDetail = null;             // 세계 랭크 상세 팝업

	public UIPanel panelWorldRankScrollView = null;         // 세계 랭크보기 스크롤뷰
	public UIPanel panelPlayerRankScrollView = null;        // 내 주변 랭크보기 스크롤 뷰

	private WorldRankingScrollList worldRankingScrollList = null;
	private WorldRankingScrollList playerRankingScrollList = null;

	private GameObject worldRankPopup = null;

	private PopupUIManager popupUIManager = null;

	private int m_stageNo = 0;
	private int m_raceNo = 0;

	void Start ()
	{
		UIPanel panel = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
		popupUIManager = panel.GetComponent<PopupUIManager>();
	}
	
	void Update ()
	{
	}

	/// <summary>
	/// Init also sets worldRankPopup, which OnWorldRank needs, so it must run before the ranking
	/// callback arrives.
	/// </summary>
	private void Init()
	{
		worldRankPopup = gameObject;

		// Slots are child objects named 1 to 3 under topRanker and localRanker, each with name,
		// rank and time labels. Clearing them here leaves a slot blank when its table has no
		// matching entry.
		for ( int i=1; i<4; ++i )
		{
			GameObject goTopIndividuallylayer = worldRankPopup.transform.Find ( "topRanker" ).gameObject;
			GameObject goTopProfile = goTopIndividuallylayer.transform.Find ( i.ToString() ).gameObject;
			UILabel nameLabel = goTopProfile.transform.Find ( "Label_name" ).GetComponent<UILabel>();
			UILabel rankLabel = goTopProfile.transform.Find ( "Label_rank" ).GetComponent<UILabel>();
			UILabel timeLabel = goTopProfile.transform.Find ( "Label_time" ).GetComponent<UILabel>();
			nameLabel.text = string.Empty;
			rankLabel.text = string.Empty;
			timeLabel.text = string.Empty;

			GameObject goSurroundIndividuallylayer = worldRankPopup.transform.Find ( "localRanker" ).gameObject;
			goTopProfile = goSurroundIndividuallylayer.transform.Find ( i.ToString() ).gameObject;
			nameLabel = goTopProfile.transform.Find ( "Label_name" ).GetComponent<UILabel>();
			rankLabel = goTopProfile.transform.Find ( "Label_rank" ).GetComponent<UILabel>();
			timeLabel = goTopProfile.transform.Find ( "Label_time" ).GetComponent<UILabel>();
			nameLabel.text = string.Empty;
			rankLabel.text = string.Empty;
			timeLabel.text = string.Empty;
		}
	}

	public void OpenWorldRankPopup(int stage_no, int race_no)
	{
		Init ();

		// 월드 순위 가져오기
		m_stageNo = stage_no;
		m_raceNo = race_no;
		StageManager.instance.RequestStageRaceWorldRanking ( stage_no, race_no, OnWorldRank);
	}

	public void OnWorldRank(int result)
	{
		if(result == 1) {
			int playerRank = StageManager.instance.playerStageWorldRankInfo.GetPlayerRank();
			Dictionary<int, tellalix.protocol.player_world_rank_info> rankTable = StageManager.instance.playerStageWorldRankInfo.GetRankTable();
			Dictionary<int, tellalix.protocol.player_world_rank_info> surroundRankTable = StageManager.instance.playerStageRaceSurroundWorldRankInfo.GetRankTable();
			
			// Top slot i takes rank table key i, so keys 1 to 3 fill the three top slots, and a
			// missing key leaves its slot as Init cleared it.
			for(int i = 1; i < 4; i++) {
				if(rankTable.ContainsKey(i)) {
					uint playerIDLow = (uint)rankTable[i].GetPropTable((short)tellalix.protocol.game_code.PLAYER_ID_LOW);
					uint playerIDHigh = (uint)rankTable[i].GetPropTable((short)tellalix.protocol.game_code.PLAYER_ID_HIGH);
					// The 64-bit player id is rebuilt from two 32-bit halves. Casting each half to
					// uint keeps the low half from sign-extending when it is widened; for example,
					// high 1 and low 5 give 4294967301.
					long playerID = ((long)playerIDHigh << 32 | playerIDLow);
					int rank = rankTable[i].GetPropTable((short)tellalix.protocol.game_code.RID);
					int car = rankTable[i].GetPropTable((short)tellalix.protocol.game_code.MAIN_CAR);
					int level = rankTable[i].GetPropTable((short)tellalix.protocol.game_code.PLAYER_LEVEL);
					int raceTime = rankTable[i].GetPropTable((short)tellalix.protocol.game_code.RACE_TIME);
					string island = rankTable[i].GetTextTable((short)tellalix.protocol.game_code.NAME_ISLAND);
					string name = rankTable[i].GetTextTable((short)tellalix.protocol.game_code.PLAYER_NAME);
					
					GameObject goTopIndividuallylayer = worldRankPopup.transform.Find ( "topRanker" ).gameObject;
					GameObject goTopProfile = goTopIndividuallylayer.transform.Find ( i.ToString() ).gameObject;
					UILabel nameLabel = goTopProfile.transform.Find ( "Label_name" ).GetComponent<UILabel>();
					UILabel rankLabel = goTopProfile.transform.Find ( "Label_rank" ).GetComponent<UILabel>();
					UILabel timeLabel = goTopProfile.transform.Find ( "Label_time" ).GetComponent<UILabel>();

					// The player's own entry gets its rank and time in red and its name in a
					// different color.
					if(playerID == AuthConnector.playerID) {
						rankLabel.color = new Color(1.0f,0,0);
						timeLabel.color= new Color(1.0f,0,0);
						nameLabel.color = new Color(1,0.63529412f,0.0078431377f);
					}

					// The rank shown is the entry's RID property rather than the table key, and
					// the time is formatted by RaceTimeToString.
					nameLabel.text = name;
					rankLabel.text = rank.ToString();
					timeLabel.text = Common.Util.RaceTimeToString(raceTime);
				}
			}

			// A player rank of 0 skips the surrounding block, which leaves those slots empty.
			if (playerRank != 0)
			{
				for (int i = 1; i < 4; i++)
				{
					// Slot i reads key playerRank - 2 + i, which puts the player in the middle
					// slot; for example, rank 7 reads keys 6, 7 and 8. Rank 1 reads keys 1, 2 and
					// 3, so no slot asks for key 0.
					int index = 0;
					if (playerRank == 1)
					{
						index = i;
					}
					else
					{
						index = (playerRank - 2) + i;
					}
					if (surroundRankTable.ContainsKey (index) )
					{
						uint playerIDLow = (uint)surroundRankTable[index].GetPropTable((short)tellalix.protocol.game_code.PLAYER_ID_LOW);
						uint playerIDHigh = (uint)surroundRankTable[index].GetPropTable((short)tellalix.protocol.game_code.PLAYER_ID_HIGH);
						long playerID = ((long)playerIDHigh << 32 | playerIDLow);
						int rank = surroundRankTable[index].GetPropTable((short)tellalix.protocol.game_code.RID);
						int car = surroundRankTable[index].GetPropTable((short)tellalix.protocol.game_code.MAIN_CAR);
						int level = surroundRankTable[index].GetPropTable((short)tellalix.protocol.game_code.PLAYER_LEVEL);
						int raceTime = surroundRankTable[index].GetPropTable((short)tellalix.protocol.game_code.RACE_TIME);
						string island = surroundRankTable[index].GetTextTable((short)tellalix.protocol.game_code.NAME_ISLAND);
						string name = surroundRankTable[index].GetTextTable((short)tellalix.protocol.game_code.PLAYER_NAME);
						
						GameObject goSurroundIndividuallylayer = worldRankPopup.transform.Find ( "localRanker" ).gameObject;
						GameObject goSurroundProfile = goSurroundIndividuallylayer.transform.Find ( i.ToString() ).gameObject;
						UILabel nameLabel = goSurroundProfile.transform.Find ( "Label_name" ).GetComponent<UILabel>();
						UILabel rankLabel = goSurroundProfile.transform.Find ( "Label_rank" ).GetComponent<UILabel>();
						UILabel timeLabel = goSurroundProfile.transform.Find ( "Label_time" ).GetComponent<UILabel>();
						
						if(playerID == AuthConnector.playerID) {
							rankLabel.color = new Color(1.0f,0,0);
							timeLabel.color= new Color(1.0f,0,0);
							nameLabel.color = new Color(1,0.63529412f,0.0078431377f);
						}
						
						nameLabel.text = name;
						rankLabel.text = rank.ToString();
						timeLabel.text = Common.Util.RaceTimeToString(raceTime);
					}
				}
			}

			// The popup is activated only on success and only after all slots are filled.
			worldRankPopup.SetActive(true);
		}
		else {
			ShowRaceErrorResult(result);
		}
	}

	public void OnWorldRankDetailButtonClicked()
	{
		goWorldRankDetail.SetActive ( true );

		// Each scroll list is found once on the Grid child of its scroll panel and then cached.
		// Later clicks reuse it but refill it from the current tables.
		if ( worldRankingScrollList == null )
		{
			UIGrid uiGrid = panelWorldRankScrollView.transform.Find ( "Grid" ).GetComponent< UIGrid >();
			worldRankingScrollList = uiGrid.GetComponent< WorldRankingScrollList >();
		}

		if ( playerRankingScrollList == null )
		{
			UIGrid uiGrid = panelPlayerRankScrollView.transform.Find ( "Grid" ).GetComponent< UIGrid >();
			playerRankingScrollList = uiGrid.GetComponent< WorldRankingScrollList >();
		}

		Dictionary<int, tellalix.protocol.player_world_rank_info> rankTable = StageManager.instance.playerStageWorldRankInfo.GetRankTable ();
		worldRankingScrollList.ShowWorldRankingScrollList(rankTable);

		Dictionary<int, tellalix.protocol.player_world_rank_info> surroundRankTable = StageManager.instance.playerStageRaceSurroundWorldRankInfo.GetRankTable ();
		playerRankingScrollList.ShowPlayerRankingScrollList(surroundRankTable);
	}

	public void CloseWorldRank()
	{
		// Both lists are set only in OnWorldRankDetailButtonClicked, so closing requires the
		// detail view to have been opened.
		worldRankingScrollList.RemoveScrollList ();
		playerRankingScrollList.RemoveScrollList ();

		goWorldRankDetail.SetActive ( false );
	}

	#region popup

	private void RemovePopupDelegate()
	{
		popupUIManager.pushSinglePopupBtn -= OnOkBtn;
	}

	/// <summary>
	/// OnOkBtn removes itself, so the subscription that ShowRaceErrorResult adds for each error
	/// popup lasts for one OK press.
	/// </summary>
	public void OnOkBtn(int popupType)
	{
		RemovePopupDelegate();
	}
	
	public void ShowRaceErrorResult(int result)
	{
		string title = Localization.Localize ("ERROR_POPUP_TITLE");
		string message = string.Format(Localization.Localize ("ERROR_CODE"), result);
		popupUIManager.pushSinglePopupBtn += OnOkBtn;
		popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), 1);
	}

	#endregion
}
