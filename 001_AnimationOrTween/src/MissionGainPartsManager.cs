/*
 * Controls a mission result's gained-parts popup. Start turns off the background collider and
 * hides the title. When the scale tween reports completion, both return, and the touch prompt
 * appears 0.3 s later. A click hides the popup and hands control back to the mission result's OK
 * button.
 */
using UnityEngine;
using System.Collections;

public class MissionGainPartsManager : MonoBehaviour {
	public GameObject goMissionResultOKButton;

	// Use this for initialization
	void Start () {
		transform.Find ("Texture_bg").GetComponent<Collider>().enabled = false;
		transform.Find ("Label_title").gameObject.SetActive (false);
		transform.Find ("Sprite_parts").gameObject.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
	}

	// 拡縮アニメーションが終わった時
	public void OnTweenScaleFinished () {
		transform.Find ("Texture_bg").GetComponent<Collider>().enabled = true;
		transform.Find ("Label_title").gameObject.SetActive (true);
		transform.Find ("Sprite_parts").gameObject.SetActive (true);
		StartCoroutine (WaitAndShow(0.3f));
	}

	IEnumerator WaitAndShow(float sec){
		//点滅させる前に待たせる
		yield return new WaitForSeconds(sec);
		transform.Find ("Label_touch_me").gameObject.SetActive (true);
	}

	/// <summary>
	/// ボタンクリック時
	/// </summary>
	public void OnClick () {
		gameObject.SetActive (false);
		goMissionResultOKButton.SetActive (true);
		MissionResultHandler scrMissionResultHandler = goMissionResultOKButton.transform.parent.GetComponent<MissionResultHandler>();
		// The parent's own touch prompt is hidden and its clicks enabled only after the OK button
		// has been shown.
		scrMissionResultHandler.transform.Find ("Label_touch_me").gameObject.SetActive (false);
		scrMissionResultHandler.clickEnable = true;
    }
}
