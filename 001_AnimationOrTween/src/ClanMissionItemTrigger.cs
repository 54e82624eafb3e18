/*
 * Passes a click on a mission row to the clan mission screen, using the mission number
 * ClanMissionScrollList stored in itemNo.
 */
using UnityEngine;

public class ClanMissionItemTrigger : MonoBehaviour 
{
	private static UIClanMissionMain uiClanMissionMain;
	public int itemNo;

	// Use this for initialization
	void Start () 
	{
		if (uiClanMissionMain == null)
			uiClanMissionMain = GameObject.Find("ClanMission(Clone)").GetComponent<UIClanMissionMain>();
	}

	public void SelectItem()
	{
		uiClanMissionMain.SelectMission(itemNo);
	}

}
