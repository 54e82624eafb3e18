/*
 * A popup that, when closed by its close button, OK button or the device back key, tells its
 * owning UIClanner, unhooks the back key and destroys itself; enableClick lets only the first
 * press through.
 */
using UnityEngine;
using System.Collections;

public class UIClanDailyReward : MonoBehaviour {

	private bool enableClick = false;
	
	public Transform trPanel;
	public UIClanner clanner;

	// Use this for initialization
	void Start () {
		transform.Find("Panel").gameObject.SetActive(true);
		enableClick = true;

		BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
	}
	
	// Update is called once per frame
	void Update () {
	}

	private IEnumerator ChangeCloseButton()
	{
		Close();
		yield break;
	}

	public void Close()
	{
		if(clanner != null)
		{
			clanner.OnDailyRewardClose();
		}

		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;

		Destroy(this.gameObject);
	}

	void BackEvent()
	{
		OnClose();
	}

	public void OnClose()
	{
		// Stops a second press from calling Close on an object that is already being destroyed.
		if(!enableClick) return;
		enableClick = false;

		StartCoroutine(ChangeCloseButton());
	}

	private IEnumerator ChangeOkButton()
	{
		Close();
        yield break;
	}

	public void OnOk()
	{
		if(!this.enableClick) return;
		enableClick = false;


		StartCoroutine(ChangeOkButton());
	}
}
