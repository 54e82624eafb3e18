/*
 * Builds the scrolling list of special missions from StageManager's mission table and tells its
 * owner once the list is ready. After all items are set up, the grid is repositioned, scrolling is
 * turned on only for four or more missions, and onListReady fires once. If StageManager flags a
 * cleared mission, the matching item plays its uncheck animation and the flag is reset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using tellalix.protocol;

public class UISpecialMissionScrollList : MonoBehaviour 
{
	public delegate void OnListReady();
	public event OnListReady onListReady;
	
	public GameObject prefScrollItem;
	
	private GameObject goCamera = null;
	
#region Life Cycle
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void ShowSpecialMissionList()
	{
		
		StartCoroutine(showMissionList());
		
		StretchScrollView();
	}
	
	private void StretchScrollView()
	{
		float sx = GameObject.Find("Panel-Popup").gameObject.transform.localScale.x;
		float sy = GameObject.Find("Panel-Popup").gameObject.transform.localScale.y;
		
		transform.parent.localPosition = new Vector3 (0, 0, 0);
		UIPanel panel = transform.parent.GetComponent<UIPanel> ();
		// The clip size and grid offset scale with Panel-Popup: at scale 0.5 the clip is 600 by
		// 275 and the grid sits at y 96.
		panel.baseClipRegion = new Vector4 (0 * sx, 0 * sx, 1200 * sx, 550 * sy);
		transform.localScale = new Vector3 (sx, sy, 0);
		transform.localPosition = new Vector3 (0 * sx, 192f * sy,0);
	}
	
	IEnumerator showMissionList()
	{
		int cnt = StageManager.instance.specialMissionTable.GetMissionTable().Count;
		foreach(KeyValuePair<short, game_mission_info> missionInfo in StageManager.instance.specialMissionTable.GetMissionTable())
		{
			// Each item object is named after the value read with key 305.
			int missionNo = missionInfo.Value.GetPropTable((short)305);
			
			GameObject goMission = NGUITools.AddChild(gameObject, prefScrollItem);
			goMission.name = missionNo.ToString();
			var smim = goMission.GetComponent<SpecialMissionItemManager>();
			
			// Items are set up one after another, and the grid is repositioned only after the last
			// one finishes.
			yield return StartCoroutine(smim.SetMissionItem(missionInfo.Value));
		}
		gameObject.GetComponent<UIGrid>().Reposition();
		
		// With fewer than four missions the scroll view is disabled, and an empty table disables
		// it too.
		if(cnt < 4)
		{
			transform.parent.gameObject.GetComponent<UIScrollView>().enabled = false;
		}
		else
		{
			transform.parent.gameObject.GetComponent<UIScrollView>().enabled = true;
		}
		
		if( onListReady != null )
		{
			onListReady();
			// Cleared after the call, so subscribers are notified once and must subscribe again
			// for a new build.
			onListReady = null;
		}
		
		if(StageManager.instance.needSPMClearAnimation)
		{
			StartClearAnimation();
		}
		
		yield break;
	}
	
	private void StartClearAnimation()
	{
		SpecialMissionItemManager[] cgwimArr = this.gameObject.GetComponentsInChildren<SpecialMissionItemManager>();
        foreach (SpecialMissionItemManager smim in cgwimArr)
        {
			if(smim.m_missionNo == StageManager.instance.selectedSpecialMissionNo)
			{
				StartCoroutine( smim.StartUnCheckAnimation());
			}
		}
		
		// Reset so the animation plays only on the first list build after a clear.
		StageManager.instance.selectedSpecialMissionNo = -1;
		StageManager.instance.needSPMClearAnimation = false;
	}
#endregion
}
