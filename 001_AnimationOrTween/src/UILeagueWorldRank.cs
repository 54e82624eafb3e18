/*
 * Shows a league world-ranking screen for the track chosen in LeagueManager, with a top-rank list
 * and a list around the local player. Start runs LoadAtlas, which waits for the atlas texture and
 * then builds the lists and panels. Input stays locked in enableClick until the top list raises
 * onListReady. Both the back button and the back key end in BackButtonAction, which tells
 * whichever parent screen is set that the window closed, then tears the object down and releases
 * the back-key subscription and the atlas texture.
 */
using UnityEngine;
using System.Collections;

using System.Security.Cryptography;
using System.Collections.Generic;

using tellalix.protocol;
using TellalixInterface;
using Common;
using Party;

public class UILeagueWorldRank : MonoBehaviour {
	
	public GameObject m_goPlayerRankScrollView = null;
	public GameObject m_goTopRankScrollView = null;
	public GameObject m_goBackButton = null;
	public UISprite m_spBackButton_Pressed = null;
	
	public  GameObject m_goPanelMid;
	public  GameObject m_goPanelTop;
	
	public UILabel m_lbNoRank;
		
	public UIAtlas atlasLeagueWorldRank = null;
	public UILeague		uiLeague = null;
	public UILeagueAmateur 		uiLeagueAmateur = null;
	
	/// <summary>
	/// Gates the back button and back key. It stays false from Start until OnListReady and is
	/// cleared again on the first accepted press, so the close runs only once.
	/// </summary>
	private bool enableClick = false;
	
#region Life Cycle
	// Use this for initialization
	void Start () 
	{
		enableClick = false;
		StartCoroutine(LoadAtlas());
	}
	
	void OnEnable()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// The back key closes at once, without the pressed-sprite effect and touch lock that
	/// BackButtonEffect applies.
	/// </summary>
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
		
		int selectedTrackUniqNo = LeagueManager.instance.selectTrackUniqNo;
		player_world_rank_table_info topRankInfo = new player_world_rank_table_info();
		// TryGetValue sets the out value to null when the track has no entry, so a fresh empty
		// table is made and the list gets an empty rank table instead of null.
		if(!LeagueManager.instance.leagueWorldRankTopDic.TryGetValue(selectedTrackUniqNo, out topRankInfo))
		{
			topRankInfo = new player_world_rank_table_info();
		}
		
		player_world_rank_table_info localRankInfo = new player_world_rank_table_info();
		if(!LeagueManager.instance.leagueWorldRankLocalDic.TryGetValue(selectedTrackUniqNo, out localRankInfo))
		{
			localRankInfo = new player_world_rank_table_info();
		}
		
		// Only the top list's readiness unlocks input; the player list finishes on its own.
		topRankList.onListReady += OnListReady;
		
		StartCoroutine(topRankList.ShowWorldRankingScrollList(topRankInfo.GetRankTable()));
		StartCoroutine(playerRankList.ShowPlayerRankingScrollList(localRankInfo.GetRankTable()));
		
		// The no-rank label depends on the local table alone.
		if(localRankInfo.GetRankTable().Count == 0)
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
		// The texture has to be on the atlas material before InitInstance builds the lists that
		// draw from it.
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
		// Touch stays off while the pressed sprite shows for 0.3 s, and DestorySelf turns it back
		// on.
		MainMenuManager.EnableTouch(false);
		m_spBackButton_Pressed.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		m_spBackButton_Pressed.gameObject.SetActive(false);
		
		BackButtonAction();
	}
	
	private void BackButtonAction()
	{
		if (uiLeague != null)
		{
			uiLeague.OnWorldRankClose();
		}
		if (uiLeagueAmateur != null)
		{
			uiLeagueAmateur.OnWorldRankClose();
		}
		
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
