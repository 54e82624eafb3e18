using UnityEngine;

/// <summary>
/// The clan chat under Clanner, carried by the platform's timeline service. While it lives it is
/// the timeline GameManager's platform listener hands the timeline callbacks to, and a new message
/// lights its owner's chat icon.
/// </summary>
public class UIClanTimeLine : MonoBehaviour, ITimeline
{
	public UIClanner ownerClanner;

	void Start()
	{
		GameManager.instance.RegisterTimeline(this);
		CalreLorPlugin.InitTimelineSession(ClanManager.instance.mClanNo.ToString());
	}

	void OnDestroy()
	{
		GameManager.instance.UnregisterTimeline();
		CalreLorPlugin.DestroyTimelineSession();
	}

	public void OnChatOpen()
	{
		NGUITools.SetActive(transform.Find("Chat").gameObject, true);
		CalreLorPlugin.OpenRefreshTimeline();
	}

	/// <summary>
	/// Wired to the close button of the prefab.
	/// </summary>
	public void OnChatClose()
	{
		CalreLorPlugin.CloseRefreshTimeline();
		NGUITools.SetActive(transform.Find("Chat").gameObject, false);
		ownerClanner.OnTimeLineClose();
	}

	public void OnNewTimeline(string msg)
	{
		ownerClanner.OnNewTimeLineMessage();
	}

	public void OnSendTimelineMessage(string msg) { }
	public void OnFailedToSendTimelineMessage(string msg) { }
	public void OnGetTimelineList(string msg) { }
	public void OnRefreshTimeline(string msg) { }
	public void OnInitTimeline(string msg) { }
}
