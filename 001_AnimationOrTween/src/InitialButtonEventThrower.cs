/*
 * Sends each click, tagged with this button's type, to the listener, and ignores it when no
 * listener is set.
 */
using UnityEngine;

public class InitialButtonEventThrower : MonoBehaviour {
	public DialogController.ButtonEventType type;
	public InitialDialogController listener;
	public void OnClick () {

		if( listener == null )
			return;
		
		listener.OnClick (type);
	}
}
