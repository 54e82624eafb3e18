/*
 * Runs the message box screen. Once the atlas texture is loaded, it subscribes to data, back key
 * and popup events and requests the message box, then shows either the list or an empty popup.
 * Tapping a row requests a read, or for type 4 opens a two-button clan invite popup; the read
 * reply opens a popup of text or reward items. Popup callbacks remove the read message and redraw,
 * or close the screen by loading the Main or Mission UI. mIsEnableKey blocks input while a request
 * or popup is pending, and mSelectMessageNo carries the chosen message across these asynchronous
 * steps.
 */
using UnityEngine;
using System.Collections;
using tellalix.protocol;
using System.Collections.Generic;

public class MessageUIManager : MonoBehaviour {
	
	/// <summary>
	/// Static, so it is looked up once on the Panel-Popup object and then shared by every instance
	/// of this screen.
	/// </summary>
	private static PopupUIManager popupUIManager;

	public UIAtlas atlasMessage;
	public UIPanel panelMessage;
	public UIPanel panelMessageScrollView;
	public UILabel labelMsgCount;
	public UIButton btnReceiveAll;

	private MessageScrollList msgScrollList;

	private MessageState mMsgState;
	private int mMessageType;
	/// <summary>
	/// Stays -1 until SelectMessage runs; every later read, clan and removal callback acts on this
	/// number.
	/// </summary>
	private int mSelectMessageNo = -1;
    /// <summary>
    /// False while a request or popup is pending; SelectMessage, MessageReadAll and BackEvent do
    /// nothing until it is true again.
    /// </summary>
    public bool mIsEnableKey = true;
    
	private static MessageDataManager messageDataManager = null;
    
	#region MonoBehaviour
	void Awake () {
        
	}
    
	// Use this for initialization
	void Start () {
        // InitMessageManager runs only after the atlas texture is assigned, so the rows drawn from
        // the first reply already have their sprites.
        StartCoroutine(LoadAtlas());
    }
    
    IEnumerator LoadAtlas()
    {
        yield return StartCoroutine(LoadAtalsTexture(atlasMessage, "MessageAtlas"));

        InitMessageManager();

        yield return null;
    }
    
    IEnumerator LoadAtalsTexture(UIAtlas atlas, string fileName)
    {
        // The callback puts the loaded texture on the atlas material so sprites from MessageAtlas
        // render.
        yield return StartCoroutine(AssetBundleManager.instance.LoadAtlasTexture("UIAtlasTexture", fileName,
           (Texture2D texture) => {
            atlas.spriteMaterial.mainTexture = texture;
            }));
    }
    
	/// <summary>
	/// Each call adds one subscription per event, and RemoveDelegate removes one each. The popup
	/// manager is found through the Panel-Popup object, and the scroll list through the Grid child
	/// of the scroll view panel.
	/// </summary>
	private void InitInstance() {
		if( messageDataManager == null ) {
			messageDataManager = MessageDataManager.instance;
		}

		if( msgScrollList == null ) {
			UIGrid uiGrid = panelMessageScrollView.transform.Find("Grid").GetComponent<UIGrid>();
			msgScrollList = uiGrid.GetComponent<MessageScrollList>();
		}

		UIPanel popupUIPanel = GameObject.Find ("Panel-Popup").GetComponent<UIPanel>();
		if( popupUIManager == null ) {
			popupUIManager = popupUIPanel.GetComponent<PopupUIManager>();
		}

		BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;

		messageDataManager.messageBoxInfoResultSuccess += ShowMessageBox;
		messageDataManager.messageBoxReadAllResultSuccess += ShowReadAllMessageResult;
		messageDataManager.messageBoxReadResultSuccess += ShowMessageResult;
		messageDataManager.errorResult += ShowErrorResult;

		popupUIManager.pushSinglePopupBtn += PushSinglePopupBtn;
		popupUIManager.pushPopupCloseBtn += PushClosePopupBtn;
		popupUIManager.pushChoosePopupLeftBtn += PushChoosePopupLeftBtn;
		popupUIManager.pushChoosePopupRightBtn += PushChoosePopupRightBtn;
	}
	
	void OnDestroy() {
		RemoveDelegate ();
	}
	
	/// <summary>
	/// Runs from CloseMessageManager and Destroy and again from OnDestroy. Removing a C# event
	/// handler that is no longer attached has no effect, so repeated calls leave nothing
	/// subscribed.
	/// </summary>
	void RemoveDelegate() {
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		
		messageDataManager.messageBoxInfoResultSuccess -= ShowMessageBox;
		messageDataManager.messageBoxReadAllResultSuccess -= ShowReadAllMessageResult;
		messageDataManager.messageBoxReadResultSuccess -= ShowMessageResult;
		messageDataManager.errorResult -= ShowErrorResult;
		
		popupUIManager.pushSinglePopupBtn -= PushSinglePopupBtn;
		popupUIManager.pushPopupCloseBtn -= PushClosePopupBtn;
		popupUIManager.pushChoosePopupLeftBtn -= PushChoosePopupLeftBtn;
		popupUIManager.pushChoosePopupRightBtn -= PushChoosePopupRightBtn;
	}
	
	#endregion
	/// <summary>
	/// The back key closes the screen only while the main list is shown and input is enabled. When
	/// a popup is open, input is normally blocked, so the popup's own back handling acts instead.
	/// </summary>
	private void BackEvent() {
		if (mIsEnableKey == false)
			return;
		
		switch(mMsgState)
		{
		case MessageState.STATE_NONE:
			{
				break;
			}
		case MessageState.STATE_MSG_MAIN:
			{
				CloseMessageManager();
				break;
			}
		}
	}
    
	public void InitMessageManager() {
		InitInstance();

		// The reply arrives later through messageBoxInfoResultSuccess, which calls ShowMessageBox;
		// failures go to ShowErrorResult.
		messageDataManager.RequestMessageBox ();
	}

	/// <summary>
	/// Called for every box reply and again after each message is removed locally. It recounts
	/// messageInfoDic, so the count label and the Receive All button always match the current data.
	/// </summary>
	public void ShowMessageBox() {
        LoadMenuManager.instance.DestroyBeforeMenu(atlasMessage.name);
        NGUITools.SetActive(panelMessage.gameObject, true);

        int msgCnt = messageDataManager.messageInfoDic.Count;
		// The n0 format adds group separators with no decimals; for example, 1234 shows as 1,234
		// under an English culture.
		labelMsgCount.text = string.Format ("{0:n0}", msgCnt);

		// Receive All is enabled only while at least one reward message remains.
		if ( messageDataManager.GetRewardMessageCount() > 0 ) {
			btnReceiveAll.isEnabled = true;
		}
		else {
			btnReceiveAll.isEnabled = false;
		}

		if( msgCnt == 0 ) {
            OpenEmptyPopup();
		}
        else
        {
            // Input is re-enabled and the state set to main before the rows are drawn, so the back
            // key and taps work as soon as the list appears.
            mIsEnableKey = true;
            mMsgState = MessageState.STATE_MSG_MAIN;
            msgScrollList.ShowMessageScrollList(messageDataManager.messageInfoDic);
        }
	}
    
    private void OpenEmptyPopup()
    {
        // Input stays blocked until the empty popup is answered; either its OK button or the back
        // key then closes the whole screen.
        mIsEnableKey = false;
        popupUIManager.OpenSinglePopup(Localization.Localize("POPUP_MESSAGE_TITLE"),
                                   Localization.Localize("POPUP_MESSAGE_NONE_ERROR_DESC"),
                                   Localization.Localize("OK"), 
                                   (int)PopupUIManager.TYPE.MESSAGE_EMPTY);
    }
    
	/// <summary>
	/// Clears the rows, drops all subscriptions, then loads the return screen. After this,
	/// BackEvent and the data events no longer reach this object.
	/// </summary>
	public void CloseMessageManager() {
		mMsgState = MessageState.STATE_NONE;
		msgScrollList.RemoveScrollList ();

		RemoveDelegate();

        StartCoroutine(CloseUI());
	}
    
    /// <summary>
    /// Tears the screen down without loading another UI: it clears the rows, unsubscribes, hides
    /// the panel and destroys this GameObject.
    /// </summary>
    public void Destroy()
    {
        msgScrollList.RemoveScrollList();
        RemoveDelegate();
        NGUITools.SetActive(panelMessage.gameObject, false);
        
        NGUITools.Destroy(this.gameObject);
    }
    IEnumerator CloseUI()
    {
        string bundleName;
        string assetName;

        // The return screen depends on GameManager.defaultPath: the Mission path returns to
        // UIMission/Mission, and anything else returns to UIMain/Main.
        if( GameManager.defaultPath == GameManager.DefaultPath.DEFAULT_PATH_MISSION ){
            bundleName = "UIMission";
            assetName = "Mission";
        }
        else
        {
            bundleName = "UIMain";
            assetName = "Main";
        }
        
        yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName,
                                                                    assetName,
                                                                    this.gameObject,
                                                                    atlasMessage,
                                                                    null,
                                                                    true,
                                                                    null));
    }

	/// <summary>
	/// Ignores taps while input is blocked; otherwise it blocks input until the resulting popup
	/// flow ends. The dictionary indexer throws if msgNo is not in messageInfoDic.
	/// </summary>
	public void SelectMessage( int msgNo ) {
		if (mIsEnableKey == false)
			return;
		
		mIsEnableKey = false;
		mSelectMessageNo = msgNo;

		player_message_box_info selectItemBox = messageDataManager.messageInfoDic [mSelectMessageNo];
        
		mMessageType = selectItemBox.GetPropTable ((short)player_message_box_info.argName.MESSAGE_TYPE);
		// Type 4 opens a two-button popup without a read request. The left button sends a REJECT
		// reply, and the right button requests the invite details through ClanManager.
		if (mMessageType == 4) {	// 클랜 초대
			popupUIManager.OpenChoosePopup (Localization.Localize ("CLAN_INVITEMESSAGE_DESC"),
			                                selectItemBox.GetTextTable ((short)player_message_box_info.argName.TITLE) + Localization.Localize("CLAN_INVITEMESSAGE_POPUP_DESC"),
			                                Localization.Localize ("CLAN_INVITEMESSAGE_REJECT"),
			                                Localization.Localize ("OK"),
			                                (int)PopupUIManager.TYPE.MESSAGE_CLANINVITE_CHOOSE);
		}
		else {
			// Other types go to the server; the reply comes back through
			// messageBoxReadResultSuccess to ShowMessageResult.
			messageDataManager.RequestMessageRead( mSelectMessageNo );
		}
	}

	/// <summary>
	/// Works from the message chosen in SelectMessage, not from the reply. itemInfo is read only
	/// for type 1. Types 2 and 3 show the title and body on two lines, and any other type opens no
	/// popup here.
	/// </summary>
	void ShowMessageResult( game_item_info itemInfo ) {
		player_message_box_info selectItem = messageDataManager.messageInfoDic [mSelectMessageNo];

		mMessageType = selectItem.GetPropTable ((short)player_message_box_info.argName.MESSAGE_TYPE);
		if (mMessageType == 3) { // text message
			popupUIManager.OpenSinglePopup (Localization.Localize ("POPUP_MESSAGE_TITLE"), 
			                                selectItem.GetTextTable((short)player_message_box_info.argName.TITLE)+"\n" + selectItem.GetTextTable((short)player_message_box_info.argName.BODY),
			                                Localization.Localize ("OK"),
			                                (int)PopupUIManager.TYPE.MESSAGE_GET_ITEM);
		}
		else if( mMessageType == 2 ) {	// 클랜본
			popupUIManager.OpenSinglePopup (Localization.Localize ("POPUP_MESSAGE_TITLE"), 
			                                selectItem.GetTextTable((short)player_message_box_info.argName.TITLE) +"\n" + selectItem.GetTextTable((short)player_message_box_info.argName.BODY),
			                                Localization.Localize ("OK"),
			                                (int)PopupUIManager.TYPE.MESSAGE_GET_ITEM);
		}
		else if( mMessageType == 1 ) {	// 보상
			string itemDescription = string.Empty;
			// Each entry maps an item id to a count, and each adds one line starting with a
			// newline. For example, {315: 100} makes the popup text the title followed by a line
			// built from MSG_DESC_COIN with 100.
			Dictionary<short, int> itemTable = new Dictionary<short, int>( itemInfo.GetItemTable() );

			foreach ( KeyValuePair<short, int> kv in itemTable ) {
				switch( kv.Key ) {
                    case 315:		// Coin
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_COIN"), kv.Value);
					break;
                    case 314:		// 컵
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_TROPHY"), kv.Value);
					break;
                    case 730:       // 클로버
                    itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_CLOVER"), kv.Value);
                    break;

					case 320:		// Coupon
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_COUPON"), kv.Value);
					break;
					case 321:		// 클랜 열쇠
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_CLANKEY"), kv.Value);
					break;
					case 5998:		// 일회용 호출 카드 팩
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_EXP_5"), kv.Value);
					break;
					case 1998:		// 호출 카드 스타터 팩
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_EXP_4"), kv.Value);
					break;
					case 2998:		// 호출 카드 보급 팩 
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_EXP_3"), kv.Value);
					break;
					case 3998:		// 호출 카드 리미티드 팩
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_EXP_2"), kv.Value);
					break;
					case 4998:		// 호출 카드 한정판 팩
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_EXP_1"), kv.Value);
					break;

					// Joker packs share one format string: the pack number fills the first
					// placeholder and the count the second.
					case 1999:		// 조커 팩 1
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_JOKER"), 1, kv.Value);
					break;
					case 2999:		// 조커 팩 2
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_JOKER"), 2, kv.Value);
					break;
					case 3999:		// 조커 팩 3
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_JOKER"), 3, kv.Value);
					break;
					case 4999:		// 조커 팩 4
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_JOKER"), 4, kv.Value);
					break;
					case 5999:		// 조커 팩 5
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_JOKER"), 5, kv.Value);
					break;
                    case 6999:      // 조커 팩 6
                    itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_JOKER"), 6, kv.Value);
                    break;

					case 725:		// Gas tank
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_GASTANK"), kv.Value);
					break;

					case 22601:		// 카드팩 1 - random
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_ITEM01"), kv.Value);
					break;
					case 22602:		// 카드팩 2 - random
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_ITEM02"), kv.Value);
					break;
					case 22603:		// 카드팩 3
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_ITEM03"), kv.Value);
					break;
					case 22604:		// 카드팩 4
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_ITEM04"), kv.Value);
					break;

					// Any id not listed is shown as a car card: its localized name from
					// GarageDataManager.GetCarName and the count.
					default:		// 카드
					itemDescription += "\n" + string.Format(Localization.Localize ("MSG_DESC_CARD"), Localization.Localize (GarageDataManager.GetCarName( kv.Key )), kv.Value);
					break;
				}
			}

			popupUIManager.OpenSinglePopup (Localization.Localize ("POPUP_MESSAGE_TITLE"), 
			                                selectItem.GetTextTable((short)player_message_box_info.argName.TITLE) + itemDescription,
			                                Localization.Localize ("OK"),
			                                (int)PopupUIManager.TYPE.MESSAGE_GET_ITEM);
		}
	}

	/// <summary>
	/// The read-all reply's items are not listed; the popup shows only the fixed MSG_ALL_RECEIVE
	/// text.
	/// </summary>
	void ShowReadAllMessageResult( game_item_info itemInfo ) {
		popupUIManager.OpenSinglePopup (Localization.Localize ("POPUP_MESSAGE_TITLE"), 
		                                Localization.Localize("MSG_ALL_RECEIVE"),
		                                Localization.Localize ("OK"),
		                                (int)PopupUIManager.TYPE.MESSAGE_READALL_ITEM);
	}

	/// <summary>
	/// Handles the OK button by popup type. Empty closes the screen. Read-all clears the local
	/// messages and requests the box again, so the server's reply redraws the list. A received item
	/// removes the selected message locally and redraws, and ShowMessageBox then re-enables input
	/// or opens the empty popup. Any other type, such as an error, only re-enables input.
	/// </summary>
	void PushSinglePopupBtn(int popupType) {
        if (popupType == (int)PopupUIManager.TYPE.MESSAGE_EMPTY) 
        {
            mIsEnableKey = true;
            CloseMessageManager();
        }
        else if (popupType == (int)PopupUIManager.TYPE.MESSAGE_READALL_ITEM)
        {
            messageDataManager.messageInfoDic.Clear ();
            messageDataManager.RequestMessageBox ();
        }
        else if (popupType == (int)PopupUIManager.TYPE.MESSAGE_GET_ITEM)
        {
            messageDataManager.RemoveMessage (mSelectMessageNo);
            ShowMessageBox ();
        }
        else
        {
            mIsEnableKey = true;
        }
	}

	/// <summary>
	/// The empty and received-item popups hide their X button, so these two branches are reached
	/// through the back key. Input is re-enabled on every path.
	/// </summary>
	void PushClosePopupBtn(int popupType) {
		if (popupType == (int)PopupUIManager.TYPE.MESSAGE_EMPTY) {
			CloseMessageManager();
		}
		else if( popupType == (int)PopupUIManager.TYPE.MESSAGE_GET_ITEM ) {
			messageDataManager.RemoveMessage (mSelectMessageNo);
			ShowMessageBox ();
		}

		mIsEnableKey = true;
	}

	/// <summary>
	/// Loads the ClanInfoPopup prefab from the UIClan bundle and adds it beside this screen. It
	/// gives the popup this manager, the clan info and the selected message number, so it can call
	/// OnClanInfoClose. If the load yields null, nothing is shown and input stays blocked.
	/// </summary>
	IEnumerator LoadClanInfo(clan_info clanInfo) {
        GameObject pref = null;
        yield return StartCoroutine(AssetBundleManager.instance.LoadPrefab<GameObject>("UIClan", "ClanInfoPopup",
           (GameObject result) => {
															pref = result;
														}));
        if (pref != null) {
			GameObject goInstant = NGUITools.AddChild (transform.parent.gameObject, pref);
			goInstant.GetComponent<UIClanInfoPopup> ().uiMessageManager = this;
			goInstant.GetComponent<UIClanInfoPopup> ().clanInfo = clanInfo;
			goInstant.GetComponent<UIClanInfoPopup> ().messageNo = mSelectMessageNo;
		}
        yield break;
	}
	
	/// <summary>
	/// Called from the clan info popup when it closes; the invite message is removed and the list
	/// redrawn.
	/// </summary>
	public void OnClanInfoClose() {
		messageDataManager.RemoveMessage (mSelectMessageNo);
		ShowMessageBox ();
		mIsEnableKey = true;
	}
	
	/// <summary>
	/// The result arguments are ignored; after a reject reply the invite message is removed and the
	/// list redrawn.
	/// </summary>
	public void OnClanInviteReplyDenyComplete( int result, int clanJoinRemainTime) {
		messageDataManager.RemoveMessage (mSelectMessageNo);
		ShowMessageBox ();
		mIsEnableKey = true;
	}
	
	public void OnClanInviteMessage( int result, clan_info clanInfo ) {
		if (result == (int)ErrorType.eNO_ERROR) {	// 성공
			StartCoroutine(LoadClanInfo (clanInfo));
		}
		else if( result == (int)ErrorType.ePLAYER_ALREADY_CLAN ) {
			// Opened with the received-item type, so its OK or back key removes the invite message
			// and redraws through the same path as a read item.
			popupUIManager.OpenSinglePopup (Localization.Localize ("CLAN_JOIN_FAIL_POPUP_TITLE"),
			                                Localization.Localize ("CLAN_INVITEMESSAGE_JOINFAIL_DESC4"),
			                                Localization.Localize ("OK"),
			                                (int)PopupUIManager.TYPE.MESSAGE_GET_ITEM);
		}
		else {
			ShowErrorResult (result);
		}
	}

	/// <summary>
	/// Only the clan invite popup is handled; left presses on other choose popups are ignored.
	/// </summary>
	public void PushChoosePopupLeftBtn(int popupType) {
		if (popupType == (int)PopupUIManager.TYPE.MESSAGE_CLANINVITE_CHOOSE) {
			ClanManager.instance.RequestPlayerClanInviteReply( OnClanInviteReplyDenyComplete, mSelectMessageNo, (int)ClanManager.ClanInviteReplyResult.REJECT );
		}
	}

	public void PushChoosePopupRightBtn(int popupType) {
		if (popupType == (int)PopupUIManager.TYPE.MESSAGE_CLANINVITE_CHOOSE) {
			ClanManager.instance.RequestPlayerClanInviteMessage (OnClanInviteMessage, mSelectMessageNo);
		}
	}

	/// <summary>
	/// Blocks input until the read-all reply's popup is answered; the reply arrives through
	/// ShowReadAllMessageResult.
	/// </summary>
	public void MessageReadAll() {
		if (mIsEnableKey == false)
			return;

		mIsEnableKey = false;
		messageDataManager.RequestMessageReadAll ();
	}

	/// <summary>
	/// Also receives MessageDataManager's errorResult. A null title or message falls back to
	/// localized defaults, and the default message formats ERROR_CODE with resultCode. The
	/// MESSAGE_ERROR type makes OpenSinglePopup play the error sound.
	/// </summary>
	public void ShowErrorResult(int resultCode, string popUpTitle = null, string popUpMessage = null ) {
		string title = string.Empty;
		string message = string.Empty;

		if (popUpTitle != null) {
			title = popUpTitle;
		}
		else {
			title = Localization.Localize ("ERROR_POPUP_TITLE");
		}
		
		if (popUpMessage != null) {
			message = popUpMessage;
		}
		else {
			message = string.Format(Localization.Localize ("ERROR_CODE"), resultCode);
		}
		
		popupUIManager.OpenSinglePopup (title, message,
		                                Localization.Localize ("OK"),
		                                (int)PopupUIManager.TYPE.MESSAGE_ERROR);
	}
		
	/// <summary>
	/// STATE_MAIN is set only when a non-empty list is shown, and STATE_NONE on close; BackEvent
	/// acts only in the main state.
	/// </summary>
	private enum MessageState { 
		STATE_NONE = 0,
		STATE_MSG_MAIN,
	};  
}
