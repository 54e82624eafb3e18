/*
 * Shows the full world ranking for a mission stage race, with a top-rank list and a list around
 * the player, both taken from tables StageManager already holds. Start loads the UILeagueWorldRank
 * atlas texture and builds the lists, and input stays locked until the top list reports it is
 * ready. Closing by button or back key re-enables clicks on the sibling mission-stage screen. It
 * then unsubscribes, destroys the object and releases the atlas texture.
 */
using UnityEngine;
using System.Collections;

using System.Security.Cryptography;
using System.Collections.Generic;

using tellalix.protocol;
using TellalixInterface;
using Common;

public class UIMissionWorldRank : MonoBehaviour {
	
	public GameObject m_goPlayerRankScrollView = null;
	public GameObject m_goTopRankScrollView = null;
	public GameObject m_goBackButton = null;
	public UISprite m_spBackButton_Pressed = null;
	
	public GameObject m_goPanelMid = null;
	public GameObject m_goPanelTop = null;
	
	public UILabel m_lbNoRank = null;
		
	public UIAtlas atlasLeagueWorldRank = null;
	
	/// <summary>
	/// Blocks the back button and back key until OnListReady, and each accepted press clears it so
	/// the close runs once.
	/// </summary>
	private bool enableClick = false;
	
#region Life Cycle
	// Use this for initialization
	void Start () 
	{
		enableClick = false;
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
		
		BackButtonAction();
	}
	
	private void InitInstance()
	{
		//Button Event
		InitButtons();
		
		// 뒤로가기키 이벤트 연결.
		BackKeyEventHandler.instance.onBackKeyEvent += OnBackKey;
		
		// Scrollist
		WorldRankingScrollList topRankList = m_goTopRankScrollView.transform.Find("Grid").GetComponent<WorldRankingScrollList>();
		WorldRankingScrollList playerRankList = m_goPlayerRankScrollView.transform.Find("Grid").GetComponent<WorldRankingScrollList>();
		
		tellalix.protocol.player_world_rank_table_info topRankInfo = new tellalix.protocol.player_world_rank_table_info();
		// StageManager's table replaces the object made just above. A null table becomes an empty
		// one, so the lists always receive a rank table.
		topRankInfo = StageManager.instance.playerStageWorldRankInfo;
		if(topRankInfo == null)
		{
			topRankInfo = new tellalix.protocol.player_world_rank_table_info();
		}
		
		tellalix.protocol.player_world_rank_table_info playerRankInfo = new tellalix.protocol.player_world_rank_table_info();
		playerRankInfo = StageManager.instance.playerStageRaceSurroundWorldRankInfo;
		if(playerRankInfo == null)
		{
			playerRankInfo = new tellalix.protocol.player_world_rank_table_info();
		}
		
		topRankList.onListReady += OnListReady;
		
		StartCoroutine(topRankList.ShowWorldRankingScrollList(topRankInfo.GetRankTable()));
		StartCoroutine(playerRankList.ShowPlayerRankingScrollList(playerRankInfo.GetRankTable()));
		
		// The no-rank label follows only the surrounding-player table.
		if(playerRankInfo.GetRankTable().Count == 0)
		{
			m_lbNoRank.gameObject.SetActive(true);	
		}
		else
		{
			m_lbNoRank.gameObject.SetActive(false);	
		}
	}
	
	private void OnListReady()
	{
		enableClick = true;
		
	    LoadMenuManager.instance.DestroyBeforeMenu(atlasLeagueWorldRank.name);
	}
	
	private void InitButtons()
	{
		//back button
		UIButtonMessage btnBack = m_goBackButton.AddComponent<UIButtonMessage>();
		btnBack.target = gameObject;
		btnBack.functionName = "OnBackButtonClicked";
	}
	
	IEnumerator LoadAtlas()
	{	
		// The texture has to be set before InitInstance creates the list items.
		yield return StartCoroutine(LoadAtalsTexture(atlasLeagueWorldRank, "UILeagueWorldRank"));
		InitInstance();
		
		m_goPanelMid.SetActive(true);
		m_goPanelTop.SetActive(true);
		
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
	
	/********************Click Event****************/
	private void OnBackButtonClicked()
	{
		if (enableClick == true)
		{
			enableClick = false;
			
			StartCoroutine(BackButtonEffect());
		}
	}
	
	private IEnumerator BackButtonEffect()
	{
		// Touch is off while the pressed sprite shows for 0.3 s, and DestorySelf turns it back on.
		MainMenuManager.EnableTouch(false);
		
		m_spBackButton_Pressed.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		m_spBackButton_Pressed.gameObject.SetActive(false);
		
		BackButtonAction();
	}
	
	private void BackButtonAction()
	{
		// Needs a sibling named MissionStage(Clone) under the same parent, whose clicks are
		// re-enabled before this window goes away.
		UIMissionStage missionStage = transform.parent.Find("MissionStage(Clone)").GetComponent<UIMissionStage>();
		missionStage.SetEnableClicked(true);
		
		
		DestorySelf();
	}
/***********************************************/
	
	private void DestorySelf()
	{
		MainMenuManager.EnableTouch(true);
		
		StopAllCoroutines();
		
		// 뒤로가기키 이벤트 연결 끊기.
		BackKeyEventHandler.instance.onBackKeyEvent -= OnBackKey;
		NGUITools.Destroy(gameObject);
		
		//레퍼런스 해제
		Resources.UnloadAsset(atlasLeagueWorldRank.spriteMaterial.mainTexture);
		atlasLeagueWorldRank.spriteMaterial.mainTexture = (Texture2D)null;
	}
}
