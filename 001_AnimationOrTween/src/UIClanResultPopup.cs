using UnityEngine;

/// <summary>
/// The clan match result popup (prefab ClanResultPopup) that the Clanner screen opens over itself; its
/// close hands back to that screen.
/// </summary>
public class UIClanResultPopup : MonoBehaviour
{
	public UIClanner clanner;

	public void OnClose()
	{
		clanner.OnClanResultClose();
		Destroy(gameObject);
	}
}
