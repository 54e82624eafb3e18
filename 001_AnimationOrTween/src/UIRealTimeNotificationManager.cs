using UnityEngine;
using tellalix.protocol;

/// <summary>
/// The notice line on "Panel-RealTimeNotification" of the Main scene: the server's notice messages,
/// in the player's language, fetched as the main menu opens. The options screen hides and shows it
/// again after a language change.
/// </summary>
public class UIRealTimeNotificationManager : MonoBehaviour
{
	void Start()
	{
		ShowRealTimeNotification();
	}

	public void ShowRealTimeNotification()
	{
		NetSender<gc_ls_player_notice_message_req, gc_ls_player_notice_message_ans> sender = new NetSender<gc_ls_player_notice_message_req, gc_ls_player_notice_message_ans>();
		sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		sender.Send(ans =>
		{
			if (ans.GetResult() != (int)MT17DataTypes.RESULT_ENUM.RESULT_SUCCESS)
				return;

			string text = string.Empty;
			foreach (game_notice_info notice in ans.GetNoticeInfoList().GetInfoList())
			{
				text += notice.GetNoticeMessage() + "    ";
			}
			UILabel label = transform.Find("Label-Notice").GetComponent<UILabel>();
			label.text = text;
			NGUITools.SetActive(label.gameObject, true);
		});
	}

	public void HideRealTimeNotification()
	{
		NGUITools.SetActive(transform.Find("Label-Notice").gameObject, false);
	}
}
