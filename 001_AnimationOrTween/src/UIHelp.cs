/*
 * Shows a paged help popup for one topic at a time. Show(helpTitle) looks up the topic's page
 * count, resets to page 1, fills the title and body from localization keys built from the enum
 * name, and activates the panel. OnLeft and OnRight move through the pages, recolor the arrows and
 * refresh the body through the private Show(). Opening and closing both send a message to a
 * "Clanner(Clone)" object if one exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIHelp : MonoBehaviour {

	public UILabel labelTitle;
	public UILabel labelContents;
	public UILabel labelPage;

	public Transform trLeftArrow;
	public Transform trRightArrow;
	public Transform trClose;
	public Transform trPage;

	public bool isShowTip = false;

	public enum HELP_TITLE {
		MISSION_MAIN,
		MISSION_RACE_SELECT,
		READY_CAR,
		BUY_ITEM,
		LEAGUE_MAIN,
		CUP_MAIN,
		CUP_DETAIL,
		GARAGE,
		GARAGE_TUNE,
		GARAGE_TUNE_SELECT_CARD,
		GARAGE_TUNE_MY_CARD,
		CAR_BUY,
		TEAM_MANAGE,
		SCOUT,
		CREW_CHANGE,
		ACHIEVE,
		CLAN_MISSION,
		CLAN_MISSION_DETAIL,
		CLAN_MAIN,
		CLAN_MAKE_GHOST,
		CLAN_BATTLE_RACE,
		MESSAGE_BOX,
		GASOLINE_CHARGE,
		CLAN_START,
        SPMISSION_MAIN,
        COMPOSE_MAIN
	}        

	//page count
	private Dictionary<HELP_TITLE, short> dicPageCount = new Dictionary<HELP_TITLE, short>  () {
		{HELP_TITLE.MISSION_MAIN, 2},
		{HELP_TITLE.MISSION_RACE_SELECT, 3},
		{HELP_TITLE.READY_CAR, 3},
		{HELP_TITLE.BUY_ITEM, 1},
		{HELP_TITLE.LEAGUE_MAIN, 3},
		{HELP_TITLE.CUP_MAIN, 2},
		{HELP_TITLE.CUP_DETAIL, 1},
		{HELP_TITLE.GARAGE, 6},
		{HELP_TITLE.GARAGE_TUNE, 2},
		{HELP_TITLE.GARAGE_TUNE_SELECT_CARD, 1},
		{HELP_TITLE.GARAGE_TUNE_MY_CARD, 2},
		{HELP_TITLE.CAR_BUY, 2},
		{HELP_TITLE.TEAM_MANAGE, 3},
		{HELP_TITLE.SCOUT, 2},
		{HELP_TITLE.CREW_CHANGE, 1},
		{HELP_TITLE.ACHIEVE, 1},
		{HELP_TITLE.CLAN_MISSION, 2},
		{HELP_TITLE.CLAN_MISSION_DETAIL, 2},
		{HELP_TITLE.CLAN_MAIN, 5},
		{HELP_TITLE.CLAN_MAKE_GHOST, 1},
		{HELP_TITLE.CLAN_BATTLE_RACE, 2},
		{HELP_TITLE.MESSAGE_BOX, 2},
		{HELP_TITLE.GASOLINE_CHARGE, 2},
		{HELP_TITLE.CLAN_START, 2},
        {HELP_TITLE.SPMISSION_MAIN, 3},
        {HELP_TITLE.COMPOSE_MAIN, 3}
	};

	/// <summary>
	/// Set by TryGetValue in Show; a topic missing from the dictionary leaves it at 0.
	/// </summary>
	private short maxPage = 0;
	private short currentPage = 1;
	/// <summary>
	/// False until the first Show(helpTitle); OnLeft and OnRight ignore clicks while it is false.
	/// </summary>
	private bool enableClick = false;

	private HELP_TITLE mHelpTitle;

	/// <summary>
	/// Color channels run from 0 to 1, so each byte value is divided by 255, giving red 1, green
	/// about 0.74 and blue 0.
	/// </summary>
	private Color orange = new Color(255f / 255, 188f / 255, 0 / 255);

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnClose() {	
		// The coroutine yields nothing before it ends, so the panel is hidden and isShowTip is
		// cleared right away.
		StartCoroutine(ChangeCloseButton());

		GameObject clanner = GameObject.Find("Clanner(Clone)");

		if (clanner != null) 
		{
			clanner.SendMessage("OnHelpClose", SendMessageOptions.DontRequireReceiver);
		}
	}

	IEnumerator ChangeCloseButton() {

		gameObject.SetActive (false);
		isShowTip = false;		
		yield break;
	}

	public void Show(HELP_TITLE helpTitle) {
		
		isShowTip = true;

		// The page indicator is shown only when the topic has more than one page.
		dicPageCount.TryGetValue (helpTitle, out maxPage);

		mHelpTitle = helpTitle;

		if (maxPage > 1) {
			trPage.gameObject.SetActive(true);
		} else {
			trPage.gameObject.SetActive(false);
		}

		currentPage = 1;

		labelPage.text = currentPage+"/"+maxPage;

		// For example, CUP_MAIN gives the key "HELP_CUP_MAIN_TITLE", and its first body key is
		// "HELP_CUP_MAIN_PAGE1".
		labelTitle.text = Localization.Localize("HELP_"+helpTitle+"_TITLE");

		labelContents.text = Localization.Localize("HELP_"+mHelpTitle+"_PAGE"+currentPage);

		gameObject.SetActive(true);

		ChangeButton (); 
		enableClick = true;

		GameObject clanner = GameObject.Find("Clanner(Clone)");

		if (clanner != null) 
		{
			clanner.SendMessage("OnHelpShow", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Refreshes only the page indicator and body for currentPage; the title stays unchanged.
	/// </summary>
	void Show() {

		labelPage.text = currentPage+"/"+maxPage;
	
		labelContents.text = Localization.Localize("HELP_"+mHelpTitle+"_PAGE"+currentPage);
		
		enableClick = true;

	}



	/// <summary>
	/// Orange marks a usable arrow and gray a dead one. With GARAGE's 6 pages, page 1 grays the
	/// left arrow, page 3 lights both arrows, and page 6 grays the right arrow.
	/// </summary>
	void ChangeButton() {

		if (currentPage == 1) {
			
			trLeftArrow.Find("Arrow").GetComponent<UISprite>().color = Color.gray;

			if (maxPage >= 2) {
				trRightArrow.Find("Arrow").GetComponent<UISprite>().color = orange;
			} else {
				trRightArrow.Find("Arrow").GetComponent<UISprite>().color = Color.gray;
			}

		} else if (currentPage == maxPage) {
			trRightArrow.Find("Arrow").GetComponent<UISprite>().color = Color.gray;
			trLeftArrow.Find("Arrow").GetComponent<UISprite>().color = orange;
		} else {
			trRightArrow.Find("Arrow").GetComponent<UISprite>().color = orange;
			trLeftArrow.Find("Arrow").GetComponent<UISprite>().color = orange;
		}
	}

	public void OnRight() {
		// Together these guards keep currentPage within 1..maxPage; at page 2 of MISSION_MAIN,
		// further right clicks do nothing.
		if (maxPage == 1) {
			return;
		}

		if (currentPage == maxPage) {
			return;
		}

		if (!enableClick)
			return;

		enableClick = false;
		currentPage++;
		ChangeButton ();
		Show ();
	}

	public void OnLeft() {
		// Mirrors OnRight, stopping at page 1.
		if (maxPage == 1) {
			return;
		}

		if (currentPage == 1) {
			return; 
		}

		if (!enableClick)
			return;

		enableClick = false;
		currentPage--;

		ChangeButton ();
		Show ();
	}

}
