/*
 * Screen for a player without a clan, with buttons to create a clan, open recommended clans or
 * return to the main menu. Clicks are ignored until the clan atlas has loaded and Start2 turns the
 * panels on. Start2 also shows first-visit help and registers the back key. Each button blocks
 * further clicks and loads the next menu through LoadPanel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using JsonFx.Json;
using ICSharpCode.SharpZipLib.Zip;

using Party;

using Cross;
using tellalix.protocol;
using Protoimpl.revol.packet;

public class UINonClanner : MonoBehaviour
{
	public Transform trPanel;
	public Transform trTop;

	private bool enableClick = false;
	public UIAtlas atlasClan;

	void Start() 
	{
		StartCoroutine( UIClanAtlasLoader.instance.LoadAtlas( Start2, atlasClan ) );
	}

	void Start2()
	{
		// 패널들을 켜주자.
		trPanel.gameObject.SetActive( true );
		trTop.gameObject.SetActive( true );
		enableClick = true;

		// 클랜아틀라스 Multi 파일 메모리에서 날려주자.
		LoadMenuManager.instance.DestroyBeforeMenu(atlasClan.name);

		// 파티트랙
		PartytrackPlugIn.SendEvent(PartytrackData.Activity.FIRST_CLAN_ENTER);

		// 만약 만난적이 없는 클랜마스터라면 만나게 해주자.
		if (RankData.instance.IsToolTipShow(RankData.ToolTipShow.TIP.CLAN_CREATE) == false)
		{
			// Shown only while RankData's CLAN_CREATE flag is unset, and the flag is set right
			// after.
			GameObject.Find("UI Root").GetComponent<MainMenuManager>().uiHelp.Show(UIHelp.HELP_TITLE.CLAN_START);	// 최초 1회용 도움말
			RankData.instance.SetToolTipShow(RankData.ToolTipShow.TIP.CLAN_CREATE);
		}

		// BackKey 처리 세팅
		BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
	}

	void BackEvent()
	{
		OnBack();
	}

	/// <summary>
	/// Every navigation passes through here, so the back key handler added in Start2 is removed
	/// before any other menu is loaded.
	/// </summary>
	IEnumerator LoadPanel(string bundleName, string assetName)
	{
		// BackKey 이벤트 해제
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;

		yield return StartCoroutine(
		LoadMenuManager.instance.LoadUI(
			bundleName,
			assetName,
			gameObject,
			atlasClan,
			null,
			true,
			null
		));
	}

	IEnumerator ChangeBackButton()
	{
		// TopMenu 로딩
		yield return StartCoroutine(LoadPanel("UIMain", "Main"));
	}

	public void OnBack()
	{
		if (enableClick == false)
			return;

		// Cleared before loading so repeated taps are ignored; nothing in this class sets it back
		// to true.
		enableClick = false;
		StartCoroutine(ChangeBackButton());
	}

	public void OnClanCreate()
	{
		if (enableClick == false)
			return;

		enableClick = false;
		StartCoroutine( LoadPanel( "UIClan", "ClanCreate" ) );
	}
	
	public void OnClanRecommend()
	{
		if (enableClick == false)
			return;
		
		enableClick = false;
		StartCoroutine( LoadPanel( "UIClan", "ClanRecommend" ) );
	}
}
