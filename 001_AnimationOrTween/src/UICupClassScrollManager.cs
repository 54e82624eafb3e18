/*
 * Builds the cup class list inside an NGUI scroll view, either from the current cup classes or
 * from a history summary. It adds one child item per class and starts that item's setup coroutine.
 * ItemReadyCheck counts each item's onItemReady against totalClassCnt. onShowCupClassEnd fires
 * once every item has reported, or at once when nothing was added. Start fits the scroll view to
 * the Panel-Popup scale before the lists are shown.
 */
using UnityEngine;
using tellalix;
using tellalix.protocol;
using System.Collections.Generic;

public class UICupClassScrollManager : MonoBehaviour {

	public GameObject m_goCupClassScrollItem;

	public event OnShowCupClassEnd onShowCupClassEnd;
	public delegate void OnShowCupClassEnd();

	private int totalClassCnt = 0;
	private int itemReadyCallCnt = 0;

	// Use this for initialization
	void Start () {
		StretchScrollView ();
	}

	// Update is called once per frame
	void Update () {
	}

	private void StretchScrollView()
	{
		// Positions and the clip region are scaled by the popup's scale, except parentY, which
		// stays a fixed -12.
		float pX = GameObject.Find ("Panel-Popup").gameObject.transform.localScale.x;
		float pY = GameObject.Find ("Panel-Popup").gameObject.transform.localScale.y;
		// ScrollViewの親
		float parentX = 0f * pX;
		float parentY = -12f;
		transform.parent.localPosition = new Vector3 ( parentX, parentY, 0f );
		//ScrollViewの親（見えるスクロール領域制限）
		//UIPanel 0,-12,1200,624
		UIPanel p = transform.parent.GetComponent<UIPanel> ();
		p.baseClipRegion = new Vector4 (  0f, -12f*pY, 1200f*pX, 624f*pY );
		// Table
		transform.localScale = new Vector3 ( pX, pY, 0f );
		transform.localPosition = new Vector3 ( -410*pX, -13*pY, 0f );
	}

	public void ShowCupClass()
	{
		int SpCupID = 0;

		// First pass: SpCupID takes property 545 of the last cup enumerated in class 3; if that
		// class is absent it stays 0, and the class 5 check below then passes for any level of 0
		// or more.
		foreach( KeyValuePair<short, game_cup_class_info> cup_class in CupManager.instance.CupClassInfo.GetClassTable () )
		{
			if( cup_class.Key == 3 )
			{
				foreach( KeyValuePair< short, game_cup_info > cup in cup_class.Value.GetCupTable () )
				{
					SpCupID = cup.Value.GetPropTable( 545 );
				}
			}
		}

		foreach( KeyValuePair<short, game_cup_class_info> cup_class in CupManager.instance.CupClassInfo.GetClassTable () )
		{
			// クーポンクラスのカップ
			if( cup_class.Key == 1 )
			{
				int nCupAcquireMaxCount = DataManager.instance.gameConfigInfo.GetPropTable( 20076 );
				// Class 1 is skipped once the acquired count reaches the configured maximum; a
				// maximum of 5 with 5 acquired leaves 0, so the class is not shown.
				if( ( nCupAcquireMaxCount - CupManager.instance.t1CouponAcquireCnt ) <= 0 )
				{
					continue;
				}
			}
			// 隠しルートのカップ
			if( cup_class.Key == 5 )
			{
				// Class 5 appears only when the player's level is at least SpCupID.
				if( PlayerDataManager.instance.GetPlayerLevel() < SpCupID )
				{
					continue;
				}
			}

			GameObject ccsi = NGUITools.AddChild (gameObject, m_goCupClassScrollItem);
			CupClassScrollItemManager ccsim = ccsi.GetComponent<CupClassScrollItemManager>();
			ccsim.onItemReady += new CupClassScrollItemManager.OnItemReady (ItemReadyCheck);
			StartCoroutine (ccsim.SetCupInfo ( cup_class.Key, cup_class.Value ) );
			totalClassCnt++;
		}

		// The joined-item offset is applied after Reposition, because the grid sets every child's
		// position and would undo the offset.
		gameObject.GetComponent<UIGrid> ().Reposition();
		SetJoinedClassItemPosition ();

		if (totalClassCnt == 0)
		{
			ItemReadyCheck();
		}
	}

	public void ShowCupHistory(player_cup_history_rank_summary_table_info rankTable)
	{
		int classNo = 0;
		foreach( KeyValuePair<short, player_cup_history_rank_summary_info> cup_class in rankTable.GetRankTable() )
		{
			// historyNum is 1-based and follows enumeration order.
			classNo++;

			GameObject ccsi = NGUITools.AddChild (gameObject, m_goCupClassScrollItem);
			CupClassScrollItemManager ccsim = ccsi.GetComponent<CupClassScrollItemManager>();
			ccsim.onItemReady += new CupClassScrollItemManager.OnItemReady (ItemReadyCheck);
			StartCoroutine (ccsim.SetHistoryInfo ( cup_class.Value ) );

			CupClassScrollItemTriger ccsit = ccsi.GetComponent<CupClassScrollItemTriger>();
			ccsit.historyNum = classNo;
			totalClassCnt++;
		}
		
		gameObject.GetComponent<UIGrid> ().Reposition();

		if (totalClassCnt == 0)
		{
			ItemReadyCheck();
		}
	}

	void ItemReadyCheck()
	{
		itemReadyCallCnt ++ ;
		
		// The totalClassCnt == 0 case lets the direct call made for an empty list complete; both
		// counters are reset so the next Show call starts from 0.
		if( itemReadyCallCnt == totalClassCnt || totalClassCnt == 0 )
		{
			if( onShowCupClassEnd != null )
			{
				onShowCupClassEnd();
			}
			onShowCupClassEnd = null;
			
			itemReadyCallCnt = 0;
			totalClassCnt = 0;
		}
	}

	private void SetJoinedClassItemPosition()
	{
		int childrenCnt = transform.childCount;
		for (int i = 0; i < childrenCnt; i++) {
			GameObject child = transform.GetChild(i).gameObject;
			CupClassScrollItemTriger ccsiT = child.GetComponent<CupClassScrollItemTriger>();
			if( ccsiT.state == CupClassScrollItemTriger.classState.JOINED )
			{
				Vector3 pos = child.transform.localPosition;
				// Joined items are raised 10 units above their grid slot.
				pos.Set(pos.x, pos.y + 10, pos.z); //設定

				child.transform.localPosition = pos; //適応
			}
		}
	}
}
