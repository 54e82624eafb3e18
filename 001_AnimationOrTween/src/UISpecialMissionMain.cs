/*
 * Runs the special-mission main menu, which shows a trophy count with a shop button, a countdown
 * clock and a scrolling mission list. Start loads the mission atlas. InitInstance then caches the
 * popup, shop and player managers, subscribes to their events and the back key, and starts the
 * list. enableClick gates every button; it opens when the list is ready and again after any popup
 * or shop event. Leaving, either by going back or by picking a mission, goes through LoadUI, which
 * drops all subscriptions before LoadMenuManager loads the next menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Common;
using Game;
using Party;

public class UISpecialMissionMain : MonoBehaviour
{
	/// <summary>
	/// Per-instance cache, looked up from the Panel-Popup object the first time it is needed.
	/// </summary>
	private PopupUIManager popupUIManager = null;
	/// <summary>
	/// This field is static, so the ShopUIManager found by the first instance is kept for later
	/// instances too.
	/// </summary>
	private static ShopUIManager shopUIManager = null;

	public GameObject m_goHelp;
	public GameObject m_goTrophyButton = null;
	public UISprite m_spTrophyButton_Pressed = null;
	public UILabel m_lbTrophyCnt = null;
	
	public GameObject m_goTopBackButtonMain = null;
	public UISprite m_spTopBackButtonMain_Pressed = null;
	
	public GameObject m_goMissionScrollView = null;
	
	//for time
	public SendClockManager m_scmSandClock = null;
	public UILabel m_lbTrophyRemainHour = null;
	public UILabel m_lbTrophyRemainMin = null;
	
	 //Atlas
	public UIAtlas missionAtlas = null;
	
	private bool enableClick = false;
	
#region Life Cycle
	/// <summary>
	/// Static cache of DataManager's player manager, filled on the first InitInstance.
	/// </summary>
	static PlayerDataManager playerMgrInstance = null;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(LoadAtlas());
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	private void OnBackKey()
	{
		if (enableClick == false)
			return;
		
		enableClick = false;
		
		StartCoroutine(LoadUI("UIMission", "Mission"));
	}
	
	private void InitInstance()
	{
		enableClick = false;

		StageManager.instance.isSpecialMission = true;

		if (popupUIManager == null)
		{
			popupUIManager = GameObject.Find("Panel-Popup").GetComponent<UIPanel>().GetComponent<PopupUIManager>();
		}
		
		if(playerMgrInstance == null)
		{
			playerMgrInstance = DataManager.instance.playerManager;
		}
		
		UIPanel shopPanel = GameObject.Find("Panel-Shop").GetComponent<UIPanel>();
		if (shopUIManager == null)
		{
			shopUIManager = shopPanel.GetComponent<ShopUIManager>();
		}

		InitPlayerValue();
		InitButtons();
		AddPopupDelegate();
		SetTrophyResetClock();
		
		transform.Find("Panel_top").gameObject.SetActive(true);

		UISpecialMissionScrollList missionList = m_goMissionScrollView.transform.Find("Grid").GetComponent<UISpecialMissionScrollList>();
		
		// The list clears its handler after firing, so OnListReady runs once per list build.
		missionList.onListReady += OnListReady;
		missionList.ShowSpecialMissionList();

	}
	
	private void OnListReady()
	{
	    LoadMenuManager.instance.DestroyBeforeMenu(missionAtlas.name);
		
		// The tracking event is sent before input is opened.
		PartytrackPlugIn.SendEvent(PartytrackData.Activity.FIRST_SPECIAL_MISSION_ENTER);
		
		enableClick = true;
	}
	
	private void SetTrophyResetClock()
	{
		long remainSec = Util.GetCurTime();
		
		int remainHour = 0;
		int remainMin = 0;
		// The returned seconds drive the sand-clock animation, and the hour and minute outputs
		// fill the labels; for example, 5 and 12 become "5h" and "12m".
		int	sec = Util.RemainTimeToNextDay(remainSec, out remainHour, out remainMin);
		
		m_lbTrophyRemainHour.text = remainHour.ToString() + "h";
		m_lbTrophyRemainMin.text = remainMin.ToString() + "m";
		
		StartCoroutine(m_scmSandClock.StartSendClockAnimation(sec));
	}
	
	private void InitButtons()
	{
		//back button
		UIButtonMessage btnMainBack = m_goTopBackButtonMain.AddComponent<UIButtonMessage>();
		btnMainBack.target = gameObject;
		btnMainBack.functionName = "OnMainBackButtonClicked";
		
		UIButtonMessage btnTrophyShop = m_goTrophyButton.AddComponent<UIButtonMessage>();
		btnTrophyShop.target = gameObject;
		btnTrophyShop.functionName = "OnTrophyButtonClicked";
	}
	
	
	IEnumerator LoadAtlas()
	{	
		yield return StartCoroutine(LoadAtalsTexture(missionAtlas, "MissionAtlas"));
		InitInstance();
		yield return null;
	}
	
	IEnumerator LoadAtalsTexture(UIAtlas atlas, string fileName)
	{
		yield return StartCoroutine( AssetBundleManager.instance.LoadAtlasTexture("UIAtlasTexture", fileName,
			(texture) =>
			{
				atlas.spriteMaterial.mainTexture = texture;
			}
			)); 
		yield return null;
	}
#endregion	
	
	private void InitPlayerValue()
	{
		// The n0 format adds group separators and drops decimals, so 12345 shows as 12,345 under
		// an English culture.
		m_lbTrophyCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerStar());
	}
	
	private void RefreshPlayerInfo()
	{
		m_lbTrophyCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerStar());
	}
	
	private void AddPopupDelegate()
	{
		BackKeyEventHandler.instance.onBackKeyEvent += OnBackKey;
		// Each of these popup and shop handlers only reopens input or refreshes the trophy count.
		popupUIManager.pushSinglePopupBtn += OnOkBtn;
		popupUIManager.pushChoosePopupLeftBtn += OnLeftBtn;
		popupUIManager.pushChoosePopupRightBtn += OnRightBtn;
		popupUIManager.pushPopupCloseBtn += OnCloseBtn;
		
		shopUIManager.shopBuyItemResult += OnShopResult;
		shopUIManager.shopCloseButtnClicked += ShopCloseButtonClicked;
	}
	
	/// <summary>
	/// Must match AddPopupDelegate one for one, or a handler left here would still be invoked after
	/// this menu is replaced.
	/// </summary>
	private void RemovePopupDelegate()
	{
		BackKeyEventHandler.instance.onBackKeyEvent -= OnBackKey;
		popupUIManager.pushSinglePopupBtn -= OnOkBtn;
		popupUIManager.pushChoosePopupLeftBtn -= OnLeftBtn;
		popupUIManager.pushChoosePopupRightBtn -= OnRightBtn;
		popupUIManager.pushPopupCloseBtn -= OnCloseBtn;
		
		shopUIManager.shopBuyItemResult -= OnShopResult;
		shopUIManager.shopCloseButtnClicked -= ShopCloseButtonClicked;
	}

	public void OnOkBtn(int popupType)
	{
		enableClick= true;
	}
	
	public void OnLeftBtn(int popupType)
	{
		enableClick= true;
	}
	
	public void OnRightBtn(int popupType)
	{
		enableClick= true;
	}
	
	public void OnCloseBtn(int popupType)
	{
		enableClick= true;
	}
	
	private void OnShopResult()
	{
		enableClick = true;
		
		m_lbTrophyCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerStar());
	}
	
	private void ShopCloseButtonClicked()
	{
		m_lbTrophyCnt.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerStar());
		enableClick = true;
	}
	
/********************Click Event****************/	
	private void OnMainBackButtonClicked()
	{
		if (enableClick == true)
		{
			enableClick = false;
			// Touch is disabled during the pressed effect and turned back on in LoadUI.
			StartCoroutine(MainBackButtonEffect());
		}
	}
	
	private IEnumerator MainBackButtonEffect()
	{
		MainMenuManager.EnableTouch(false);
		m_spTopBackButtonMain_Pressed.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		m_spTopBackButtonMain_Pressed.gameObject.SetActive(false);
		
		StartCoroutine(LoadUI("UIMission", "Mission"));
	}

	private void OnTrophyButtonClicked()
	{
		if (enableClick == true)
		{
			enableClick = false;
			
			StartCoroutine(TrophyButtonEffect());
		}
	}
	
	private IEnumerator TrophyButtonEffect()
	{
		m_spTrophyButton_Pressed.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		m_spTrophyButton_Pressed.gameObject.SetActive(false);
		
		// Input stays locked until the shop reports a purchase result or is closed.
		shopUIManager.OpenTrophyShop();
	}

	public void OnMissionSelected(GameObject target)
	{
		if(enableClick == false)
			return;
			
		enableClick = false;
		
		StartCoroutine(MissionSelectedEffect(target));	
	}
	
	private IEnumerator MissionSelectedEffect(GameObject target)
	{
		// The clicked target is a child of the mission item, and the item's data sits on its
		// parent.
		SpecialMissionItemManager smim = target.transform.parent.GetComponent<SpecialMissionItemManager>();
		
		yield return StartCoroutine(smim.ClickedEffect());
				
		// Stored after the click effect finishes; the scroll list later compares this number with
		// m_missionNo to choose the item for the clear animation.
		StageManager.instance.selectedSpecialMissionNo = smim.m_missionNo;
		
		StartCoroutine(LoadUI("UIMission", "MissionStage"));
	}
	
	IEnumerator LoadUI(string bundleName, string assetName)
	{
		// Unsubscribing first keeps popup, shop and back-key events from reaching this menu while
		// the next one loads.
		RemovePopupDelegate();
		
		MainMenuManager.EnableTouch(true);
		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, missionAtlas));
	}
}
