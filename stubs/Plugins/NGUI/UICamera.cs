// Stand-in for NGUI's UICamera (NGUI 3.x), the component on a UI camera that turns touches into messages
// sent to the touched object. No touches happen here: the host delivers a tap by calling Notify(go, "OnClick",
// null), which sends the message as the real one does; UIButton, UIButtonMessage, UIToggle and
// UIEventTrigger answer it, as do the project's own OnClick methods.
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
	/// <summary>The camera of the UI that handles events (the latest UICamera to wake while none is live).</summary>
	public static Camera currentCamera;

	public LayerMask eventReceiverMask = -1;
	public bool useTouch = true;

	void Awake()
	{
		if (currentCamera == null) currentCamera = GetComponent<Camera>();
	}

	/// <summary>Sends the message to the object if it is active; a missing receiver is no error.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}
