/*
 * Keeps a local copy of the player's message box and sends the three server requests that fetch
 * it, read one message and read all messages. Each request builds a NetSender carrying the
 * player's current money info and sends it; in the callback a result of 1 means success, and any
 * other value goes to errorResult as the bare code. On success the fetch replaces the local
 * dictionary, while both read calls push the returned money, car and card tables into DataManager
 * and then pass the returned item table to their listener. RemoveMessage, GetRewardMessageCount
 * and RemoveRewardMessage need the dictionary to have been set first, either by
 * RequestMessageBox's callback or by the messageInfoDic setter.
 */
using UnityEngine;
using System.Collections.Generic;

using tellalix.protocol;

/// <summary>
/// メッセージデータマネージャ
/// </summary>
public class MessageDataManager
{
	/// <summary>
	/// Created on the first access to instance; every later access returns that same object.
	/// </summary>
	private static MessageDataManager m_instance;
	public static MessageDataManager instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = new MessageDataManager();
			}
			return m_instance;
		}
	}

	/// <summary>
	/// Null until a successful fetch or the setter fills it; RemoveMessage looks entries up in it
	/// by message number.
	/// </summary>
	private Dictionary<int, player_message_box_info> mMessageInfoDic;
	public Dictionary<int, player_message_box_info> messageInfoDic{
		set{
			mMessageInfoDic = value;
		} get{
			return mMessageInfoDic;
		}
	}

	/// <summary>
	/// DataManager singleton, captured in the constructor and used to store the money, car and card
	/// tables that come back from read requests.
	/// </summary>
	DataManager dataMan;

	//=================
	// delegate
	//=================
	public delegate void MessageBoxInfoResultSuccess();
	public delegate void MessageBoxReadResultSuccess(game_item_info itemInfo);
	public delegate void MessageBoxReadAllResultSuccess(game_item_info itemInfo);
	/// <summary>
	/// The calls in this class pass only the error code, so the title and message arrive as null.
	/// </summary>
	public delegate void ErrorResult ( int errorCode, string popUpTitle = null, string popUpMessage = null );
	
	//=================
	// イベント
	//=================
	public event MessageBoxInfoResultSuccess	messageBoxInfoResultSuccess;
	public event MessageBoxReadResultSuccess	messageBoxReadResultSuccess;
	public event MessageBoxReadAllResultSuccess messageBoxReadAllResultSuccess;
	public event ErrorResult					errorResult;

	public MessageDataManager()
	{
		dataMan = DataManager.instance;
	}

	public void RequestMessageBox()
	{
		NetSender<gc_ls_player_message_box_req,gc_ls_player_message_box_ans> net = new NetSender<gc_ls_player_message_box_req,gc_ls_player_message_box_ans>();
		net.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		// The request info is read out and written back with nothing added; unlike the single
		// read, this request sets no properties.
		player_request_info info = net.GetReq ().GetRequestInfo ();
		net.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		net.GetReq ().SetRequestInfo (info);
		net.Send(delegate(gc_ls_player_message_box_ans answer)
		         {
			gc_ls_player_message_box_ans res = answer;
			
			int result = res.GetResult();
			// Any result other than 1 skips the dictionary update and goes to errorResult if it
			// has a listener.
			if (result == 1)
			{
				// The server table is copied into a new dictionary, replacing any earlier one, so
				// later local removals work on the copy and not on the response's own table.
				mMessageInfoDic = new Dictionary<int, player_message_box_info>(res.GetMessageBoxTable().GetMsgTable());
				
				if (messageBoxInfoResultSuccess != null) {
					messageBoxInfoResultSuccess.Invoke();
				}
			}
			else if (errorResult != null) {
				errorResult.Invoke(result);
			}
		});
	}

	// 1メッセージを読む
	public void RequestMessageRead(int messageNo)
	{
		NetSender<gc_ls_player_message_box_read_req, gc_ls_player_message_box_read_ans> net
		= new NetSender<gc_ls_player_message_box_read_req, gc_ls_player_message_box_read_ans>();
		net.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		player_request_info info = net.GetReq().GetRequestInfo();
		// The message number is the only per-message value in this request; it is stored in the
		// request's property table under the message-number key.
		info.SetPropTable((short)player_request_prop_info_key.PLAYER_REQUEST_MESSAGE_NO, messageNo);
		net.GetReq().SetRequestInfo(info);

		net.Send(delegate(gc_ls_player_message_box_read_ans answer)
		         {
			gc_ls_player_message_box_read_ans res = answer;
			
			int result = res.GetResult();
			if (result == 1)
			{
				// A reward item number above zero triggers an achievement send; zero or a negative
				// value sends nothing.
				int rewardItemNo = res.GetAnswerInfo().GetPropTable((short)player_answer_info_key.PLAYER_ANSWER_REAL_REWARD_ITEM_NO);
				if(rewardItemNo>0){
					GoogleAchieveManager.SendAchievement(rewardItemNo);
				}
				// DataManager is updated before the listener runs, so a listener already sees the
				// new money, car and card values.
				dataMan.UpdatePlayerMoneyInfo(res.GetMoneyInfo().GetPropTable());
				dataMan.UpdatePlayerCarInfoDic(res.GetCarTableInfo().GetCarTable());
				dataMan.UpdatePlayerCardInfoDic(res.GetCardTableInfo().GetCardTable());
				if (messageBoxReadResultSuccess != null) {
					messageBoxReadResultSuccess.Invoke(res.GetItemTableInfo());
				}
			}
			else if (errorResult != null) {
				errorResult.Invoke(result);
			}
		});
	}
	
	// メッセージを全て読む
	public void RequestMessageReadAll()
	{
		// Same flow as RequestMessageRead, except that no message number is set.
		NetSender<gc_ls_player_message_box_all_read_req, gc_ls_player_message_box_all_read_ans> net
		= new NetSender<gc_ls_player_message_box_all_read_req, gc_ls_player_message_box_all_read_ans>();
		net.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		player_request_info info = net.GetReq().GetRequestInfo();
		
		net.GetReq().SetRequestInfo(info);

		net.Send(delegate(gc_ls_player_message_box_all_read_ans answer)
		         {
			gc_ls_player_message_box_all_read_ans res = answer;
			
			int result = res.GetResult();
			if (result == 1)
			{
				int rewardItemNo = res.GetAnswerInfo().GetPropTable((short)player_answer_info_key.PLAYER_ANSWER_REAL_REWARD_ITEM_NO);
				if(rewardItemNo>0){
					GoogleAchieveManager.SendAchievement(rewardItemNo);
				}
				dataMan.UpdatePlayerMoneyInfo(res.GetMoneyInfo().GetPropTable());
				dataMan.UpdatePlayerCarInfoDic(res.GetCarTableInfo().GetCarTable());
				dataMan.UpdatePlayerCardInfoDic(res.GetCardTableInfo().GetCardTable());
				if (messageBoxReadAllResultSuccess != null) {
					messageBoxReadAllResultSuccess.Invoke(res.GetItemTableInfo());
				}
			}
			else if (errorResult != null) {
				errorResult.Invoke(result);
			}
		});
		
	}

	/// <summary>
	/// Neither read request changes the local dictionary, so this removes one entry locally; a
	/// number that isn't present is ignored.
	/// </summary>
	public void RemoveMessage( int messageNo )
	{
		if(mMessageInfoDic.ContainsKey(messageNo)){
			mMessageInfoDic.Remove(messageNo);
		}
	}
	
	/// <summary>
	/// Counts the entries whose reward flag equals PLAYER_MESSAGE_REWARD_NO; for example, flags NO,
	/// other, NO give 2.
	/// </summary>
	public int GetRewardMessageCount()
	{
		int count = 0;
		foreach( KeyValuePair<int, player_message_box_info> kvp in mMessageInfoDic)
		{
			int rewardFlag = kvp.Value.GetPropTable((short)player_message_box_prop_info_key.PLAYER_MESSAGE_BOX_REWARD_FLAG);
			if(rewardFlag==(int)player_message_reward_flag.PLAYER_MESSAGE_REWARD_NO){
				count++;
			}
		}
		return count;
	}

	public void RemoveRewardMessage()
	{
		// Keys are collected first and removed afterwards, because removing from a Dictionary
		// while enumerating it throws InvalidOperationException.
		List<int> removeKeys = new List<int>();
		foreach( KeyValuePair<int, player_message_box_info> kvp in mMessageInfoDic)
		{
			int rewardFlag = kvp.Value.GetPropTable((short)player_message_box_prop_info_key.PLAYER_MESSAGE_BOX_REWARD_FLAG);
			if(rewardFlag==(int)player_message_reward_flag.PLAYER_MESSAGE_REWARD_NO){
				removeKeys.Add(kvp.Key);
			}
		}
		foreach (int key in removeKeys)
		{
			mMessageInfoDic.Remove(key);
		}
	}
}
