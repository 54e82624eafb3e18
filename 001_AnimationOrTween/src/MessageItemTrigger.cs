/*
 * Forwards a tap on one message row to the shared MessageUIManager, with a basic click sound,
 * passing that row's message number.
 */
using UnityEngine;

public class MessageItemTrigger : MonoBehaviour {
	private static MessageUIManager msgUIManager;

	public int msgNo;

	// Use this for initialization
	void Start () {
		if( msgUIManager == null) {
			msgUIManager = GameObject.Find ("Message(Clone)").GetComponent<MessageUIManager>();
		}
	}
	
	public void SelectMessage() {
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.BASIC);
        msgUIManager.SelectMessage(msgNo);
	}
}
