/*
 * Builds the rank rows of one cup class in an NGUI scroll view, from either the live rank table or
 * a history table. Each row is a CupDetailScrollItemManager whose setup coroutine is started here.
 * ItemReadyCheck counts each row's onItemReady, and onListReady fires once all rows have reported.
 * Start fits the scroll view to the Panel-Popup scale before rows are added.
 */
using UnityEngine;
using System.Collections.Generic;
using tellalix;
using tellalix.protocol;
using Common;

public class UICupDetailScrollManager : MonoBehaviour {
	
	public GameObject m_goCupDetailScrollItem;
	
	public event OnListReady onListReady;
	public delegate void OnListReady();

	private int totalRankTableCnt = 0;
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
		float pX = GameObject.Find ("Panel-Popup").gameObject.transform.localScale.x;
		float pY = GameObject.Find ("Panel-Popup").gameObject.transform.localScale.y;
		// ScrollViewの親
		float parentX = -76f * pX;
		float parentY = -472f;
		transform.parent.localPosition = new Vector3 ( parentX, parentY, 0f );
		//ScrollViewの親（見えるスクロール領域制限）
		//UIPanel 263,-175,832,546
		UIPanel p = transform.parent.GetComponent<UIPanel> ();
		// The clip centre and size scale with the popup's x and y scale.
		p.baseClipRegion = new Vector4 ( 263f*pX, -175f*pY, 826f*pX, 538f*pY );
		// Table
		transform.localScale = new Vector3 ( pX, pY, 0f );
		transform.localPosition = new Vector3 ( 169*pX, 47*pY, 0f );
	}

	public void ShowDetailRankList(player_cup_class_rank_table_info rankTable)
	{
		int rankCnt = 0;

		foreach (KeyValuePair<short, player_cup_class_rank_info> rank in rankTable.GetRankTable ())
		{
			GameObject rankItem = NGUITools.AddChild (gameObject, m_goCupDetailScrollItem);
			CupDetailScrollItemManager rankManager = rankItem.GetComponent<CupDetailScrollItemManager>();
			rankManager.onItemReady += new CupDetailScrollItemManager.OnItemReady (ItemReadyCheck);
			StartCoroutine (rankManager.SetRankInfo ( rank.Key, rank.Value, rankTable ));

			// Names are zero-padded so that the sorted grid, which orders children by name,
			// follows rank: rank 7 becomes "0007" and sorts before "0010".
			rankItem.name = rank.Key.ToString ("0000");

			rankCnt ++;
		}

		// Set after every row coroutine has started; ItemReadyCheck compares its count against
		// this value.
		totalRankTableCnt = rankCnt;

		// 自動ソートだと想定した速さでソートしてくれないのでリポジションと並べ替えをベタ書き。
		gameObject.GetComponent<UIGrid> ().sorted = true;
		gameObject.GetComponent<UIGrid> ().Reposition ();

		// ランキングリストデータをシリアライズ
		RankData.instance.SerializeCupClassRank ();

		// 初期位置に戻す。
		transform.parent.GetComponent<UIScrollView> ().ResetPosition();

		// 5行未満の場合はスクロールを禁止
		if (rankCnt < 5)
		{
			// With four or fewer rows the scroll view is turned off.
			transform.parent.GetComponent<UIScrollView> ().enabled = false;
		}
		else
		{
			transform.parent.GetComponent<UIScrollView> ().enabled = true;
		}
	}

	public void ShowHistoryDetailRankList(player_cup_history_rank_table_info rankTable)
	{
		int rankCnt = 0;
		
		foreach (KeyValuePair<short, player_cup_class_rank_info> rank in rankTable.GetRankTable ())
		{
			GameObject rankItem = NGUITools.AddChild (gameObject, m_goCupDetailScrollItem);
			CupDetailScrollItemManager rankManager = rankItem.GetComponent<CupDetailScrollItemManager>();
			rankManager.onItemReady += new CupDetailScrollItemManager.OnItemReady (ItemReadyCheck);
			// Same steps as ShowDetailRankList, except that rows are filled by SetHistoryRankInfo.
			StartCoroutine (rankManager.SetHistoryRankInfo ( rank.Key, rank.Value, rankTable ));
			
			rankItem.name = rank.Key.ToString ("0000");
			
			rankCnt ++;
		}
		
		totalRankTableCnt = rankCnt;

		// 自動ソートだと想定した速さでソートしてくれないのでリポジションと並べ替えをベタ書き。
		gameObject.GetComponent<UIGrid> ().sorted = true;
		gameObject.GetComponent<UIGrid> ().Reposition ();

		// ランキングリストデータをシリアライズ
		RankData.instance.SerializeCupClassRank ();
		
		// 初期位置に戻す。
		transform.parent.GetComponent<UIScrollView> ().ResetPosition();
		
		// 5行未満の場合はスクロールを禁止
		if (rankCnt < 5)
		{
			transform.parent.GetComponent<UIScrollView> ().enabled = false;
		}
		else
		{
			transform.parent.GetComponent<UIScrollView> ().enabled = true;
		}
	}
	
	void ItemReadyCheck()
	{
		itemReadyCallCnt ++ ;
		
		// With an empty table no row calls back, so onListReady is not raised; after it fires,
		// both counters are reset so the next list starts from 0.
		if( itemReadyCallCnt == totalRankTableCnt )
		{
			if( onListReady != null )
			{
				onListReady();
			}
			onListReady = null;

			itemReadyCallCnt = 0;
			totalRankTableCnt = 0;
		}
	}
}
