/*
 * Drives a dialog with up to two buttons. Each ShowMessage overload first picks a layout through
 * TypeConvertTo and then fills the texts. A button press hides every part and passes the choice to
 * the listener set by SetListener.
 */
using UnityEngine;

public class InitialDialogController : DialogController
{
	IInitialDialogController listener;

	public override void ShowMessage(string message)
	{
		TypeConvertTo(DialogType.None);

		descText.text = message;
	}

	public override void ShowMessage(string message, string yes)
	{
		TypeConvertTo(DialogType.OneButton);

		descText.text = message;
		yesText.text = yes;
	}

	public override void ShowMessage(string message, string yes, string no)
	{
		TypeConvertTo(DialogType.TwoButton);

		descText.text = message;
		yesText.text = yes;
		noText.text = no;
	}


	/// <summary>
	/// Description and background are always shown. One button sits centred at x 0, while two
	/// buttons split to x 140 for yes and -140 for no, all at y -90.
	/// </summary>
	public override void TypeConvertTo(DialogType type)
	{
		descGo.SetActive(true);
		bgGO.SetActive(true);

		switch (type)
		{
		case DialogType.None:
			yesGO.SetActive(false);
			noGO.SetActive(false);
			break;

		case DialogType.OneButton:
			yesGO.transform.localPosition = new Vector3(0f, -90f, 0f);
			yesGO.SetActive(true);
			noGO.SetActive(false);
			break;

		case DialogType.TwoButton:
			yesGO.transform.localPosition = new Vector3(140f, -90f, 0f);
			noGO.transform.localPosition = new Vector3(-140f, -90f, 0f);
			yesGO.SetActive(true);
			noGO.SetActive(true);
			break;
		}
	}
	
	public void SetListener(IInitialDialogController l)
	{
		listener = l;
	}
	
	public void OnClick(ButtonEventType type)
	{
		descGo.SetActive(false);
		bgGO.SetActive(false);
		yesGO.SetActive(false);
		noGO.SetActive(false);

		// Without a listener the click only closes the dialog.
		if (listener == null)
			return;

		switch (type)
		{
		case ButtonEventType.Yes:
			listener.OnTouchYes();
			break;
			
		case ButtonEventType.No:
			listener.OnTouchNo();
			break;
		}
	}

	public void OnClearAsset()
	{
		Caching.CleanCache();
		Application.LoadLevel("Initial");
	}
}
