/*
 * Rebuilds the message list from a dictionary of message number to message info. Each call first
 * destroys the rows from the previous call. It then scales the grid and its clip region by the
 * Panel-Popup scale and clones Item once per entry, filling in the number, icon, title,
 * description and remaining time. Last, it has UIGrid lay the rows out. mScrollList keeps the
 * created rows so that RemoveScrollList can destroy them on the next rebuild or on close.
 */
using UnityEngine;
using System.Collections.Generic;
using tellalix.protocol;

public class MessageScrollList : MonoBehaviour {
	/// <summary>
	/// The item that will be used to fill the list.
	/// </summary>
	public GameObject Item;

	private List<GameObject> mScrollList;

	private static MessageDataManager msgDataMgrInstance = null;
	
	private float ratioScaleX;
	private float ratioScaleY;

	void Start () {
	}


	void OnDestroy() {
		Item = null;
		mScrollList = null;
		msgDataMgrInstance = null;

		NGUITools.Destroy( gameObject );
	}

	/// <summary>
	/// Lazily creates the row list so RemoveScrollList and the loop below always have a list to
	/// work on.
	/// </summary>
	private void InitInstance() {
		if( msgDataMgrInstance == null ) {
			msgDataMgrInstance = MessageDataManager.instance;
		}

		if( mScrollList == null ) {
			mScrollList = new List<GameObject>();
		}
	}

	public void ShowMessageScrollList( Dictionary<int, player_message_box_info> msgDic ) {
		InitInstance();

		RemoveScrollList ();

		ratioScaleX = GameObject.Find("Panel-Popup").gameObject.transform.localScale.x;
		ratioScaleY = GameObject.Find("Panel-Popup").gameObject.transform.localScale.y;

		float fixPosX = 0f*ratioScaleX;
		transform.parent.localPosition = new Vector3(fixPosX, 0, 0 );
		UIPanel msgScrollViewUIPanel = transform.parent.GetComponent<UIPanel>();
		// The clip size is a fixed 1200 by 520 multiplied by the popup panel's scale; for example,
		// scale 0.5 gives a 600 by 260 visible area.
		msgScrollViewUIPanel.baseClipRegion = new Vector4(0f, 0f, 1200f*ratioScaleX, 520f*ratioScaleY);

		transform.localScale = new Vector3(ratioScaleX,ratioScaleY,0f);
		transform.localPosition = new Vector3(0f*ratioScaleX, 206f*ratioScaleY, 0f);

		int msgCnt = 0;
		foreach ( KeyValuePair<int, player_message_box_info> kv in msgDic ) {
			msgCnt++;
			GameObject msgItemGO 
				= Instantiate( Item, new Vector3(0,0,0), Quaternion.identity ) as GameObject;
			msgItemGO.transform.parent = this.transform;
			msgItemGO.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			MessageItemTrigger mit = msgItemGO.GetComponent<MessageItemTrigger>();
			// The dictionary key becomes the row's message number, which the row's trigger passes
			// back to MessageUIManager.SelectMessage when tapped.
			mit.msgNo = kv.Key;

			UISprite sprMsgIcon = msgItemGO.transform.Find ("Icon").GetComponent<UISprite>();
			int type = kv.Value.GetPropTable((short)player_message_box_info.argName.MESSAGE_TYPE );
			// Message type 3 gets the text icon; every other type gets the item icon.
			if( type == 3 ) {
				sprMsgIcon.spriteName = "box_list_text";
			}
			else {
				sprMsgIcon.spriteName = "box_list_item";
			}

			int remainTime = kv.Value.GetPropTable((short)player_message_box_info.argName.REMAIN_TIME);

			UILabel labelTitle = msgItemGO.transform.Find ("Label-Title").GetComponent<UILabel>();
			UILabel labelDesc = msgItemGO.transform.Find ("Label-Desc").GetComponent<UILabel>();

			GameObject uiTime = msgItemGO.transform.Find("UI-Time").gameObject;
			UILabel labelRemainHours = uiTime.transform.Find("Label-Hours").GetComponent<UILabel>();
			UILabel labelRemainMins = uiTime.transform.Find("Label-Mins").GetComponent<UILabel> ();

           
			Dictionary<short, string> textTableResult = new Dictionary<short, string>( kv.Value.GetTextTable() );
			// The dictionary indexer throws KeyNotFoundException if a message's text table has no
			// TITLE or DESC entry.
			labelTitle.text = textTableResult[(short)player_message_box_info.argName.TITLE];
			labelDesc.text = textTableResult[(short)player_message_box_info.argName.DESC];

			// remainTime is in seconds. For example, 5400 gives 1h 30m and 1800 gives 0h 30m. When
			// the hour count is zero, remainTime/60 gives the same minutes as the modulo branch.
			int remainHours = remainTime / 3600;
			int remainMins = 0;
			if(remainHours == 0 ) {
				remainMins = remainTime / 60;
			}
			else {
				remainMins = (remainTime % 3600) / 60;
			}
			
			labelRemainHours.text = string.Format ("{0}h", remainHours);
			labelRemainMins.text = string.Format ("{0}m", remainMins);

			mScrollList.Add(msgItemGO);
		}

		// A single Reposition after all rows are parented lays out the whole grid at once.
		GetComponent<UIGrid>().Reposition();
	}

	/// <summary>
	/// Destroys every row made by the last ShowMessageScrollList and returns the parent scroll view
	/// to its start. A list that was never created is skipped, but a UIScrollView must exist on the
	/// parent.
	/// </summary>
	public void RemoveScrollList() {
		if(mScrollList != null) {
			foreach (GameObject go in mScrollList) {
				NGUITools.Destroy(go);
			}

			mScrollList.Clear();
		}
		
		UIScrollView scrollView = transform.parent.GetComponent<UIScrollView>();
		scrollView.ResetPosition();
	}
}
