/*
 * Shows the result of the player's clan's latest clan battle beside its opponent. After
 * UIClanAtlasLoader loads the clan atlas, Start2 reads both clans' clan_simple_info snapshots and
 * the match result from ClanManager. It fills the own-clan side, the result text and the scores.
 * The enemy side is filled only when the enemy's name entry exists; otherwise an unknown-clan
 * label is shown. Back loads Clanner and the detail button loads ClanDetail; enableClick stops
 * either button firing twice and stays false once loading starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIClanLastResult : MonoBehaviour
{
    /// <summary>
    /// Holds the season-ago header.
    /// </summary>
    public Transform trPanelTop;
    /// <summary>
    /// Holds the body. Both panels are switched on only at the end of Start2, after every label is
    /// set.
    /// </summary>
    public Transform trPanel;
	
	ClanManager clanMgr;

    bool enableClick = false;

    public UIAtlas atlasClan;
    
    void Start()
    {
        StartCoroutine(UIClanAtlasLoader.instance.LoadAtlas(Start2, atlasClan));
    }

    public void Start2()
    {
        clanMgr = ClanManager.instance;
		// ClanManager must already hold both snapshots and mLastestMatchResultInfo, because Start2
		// reads them directly.
		tellalix.protocol.clan_simple_info myClanSimpleInfo = clanMgr.mLastestClanSimpleInfo1;
		tellalix.protocol.clan_simple_info enemyClanSimpleInfo = clanMgr.mLastestClanSimpleInfo2;

        int myclanOpenType = myClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_OPEN_TYPE);
        int myclanRanking = myClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_RANKING);
        int myclanScore = myClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_SCORE);
        
		int myclanBattleScore = myClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_BATTLE_SCORE);
        int myclanWinCount = myClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_WIN_CNT);
        int myclanLoseCount = myClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_LOSE_CNT);
        int myclanWinStreak = myClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_WIN_STREAK);
        int myclanDiff = myClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_RANK_CHANGE);
        int myclanDiffPoint = myClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_INCREASE_SCORE);
		string myclanName = myClanSimpleInfo.GetTextTable((short)RevolTextKey.CLAN_NAME);
        
        int tempclanOpenType = enemyClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_OPEN_TYPE);
        int tempclanRanking = enemyClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_RANKING);
        int tempclanScore = enemyClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_SCORE);

        int tempclanBattleScore = enemyClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_BATTLE_SCORE);
        int tempclanWinCount = enemyClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_WIN_CNT);
        int tempclanLoseCount = enemyClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_LOSE_CNT);
        int tempclanWinStreak = enemyClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_WIN_STREAK);
        int tempclanDiff = enemyClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_RANK_CHANGE);
        int tempclanDiffPoint = enemyClanSimpleInfo.GetPropTable((short)RevolPropertyKey.CLAN_INCREASE_SCORE);
        string tempclanName = null;
        bool tempclanNameCheck = false;
        // The out overload reports whether the name entry exists. That result alone decides
        // between the enemy panel and the unknown-clan label.
        tempclanNameCheck = enemyClanSimpleInfo.GetTextTable((short)RevolTextKey.CLAN_NAME, out tempclanName);

        int clanBattleResult = clanMgr.mClanLastestMatchResult;

        // Shown as the open type plus one, so 0 displays "1".
        trPanel.Find("MyClan/MyClanGrade/Value").GetComponent<UILabel>().text = (myclanOpenType + 1).ToString();        
		trPanel.Find("MyClan/ClanName").GetComponent<UILabel>().text = myclanName;

        // Score suffix: +15 gives "(+15)" in [d34f22], -8 gives "(-8)" in [1677d8], and 0 leaves
        // the suffix empty inside a [ffffff] tag.
        string popIcon = string.Empty;
        string popColor = "[ffffff]";
        if(myclanBattleScore > 0)
        {
            popIcon = "(+" + myclanBattleScore.ToString() + ")";
            popColor = "[d34f22]";
        }
        else if(myclanBattleScore < 0)
        {
            popIcon = "(-" + Mathf.Abs(myclanBattleScore) + ")";
            popColor = "[1677d8]";
        }
        trPanel.Find("MyClan/ClanPoint/Value").GetComponent<UILabel>().text = "[ffbc00]" + myclanScore.ToString() + "[-]" + popColor + popIcon + "[-]";
        trPanel.Find("MyClan/ClanRanking/Value").GetComponent<UILabel>().text = myclanRanking == 0 ? "-" : myclanRanking.ToString();
        // A positive change uses [1677d8] and the dec sprite, a negative one [d34f22] and the inc
        // sprite. Both show the absolute value, so -3 displays "3".
        if(myclanDiff > 0)
        {
            trPanel.Find("MyClan/ClanRanking/Diff/Value").GetComponent<UILabel>().text = "[1677d8]" + Mathf.Abs(myclanDiff) + "[-]";
            trPanel.Find("MyClan/ClanRanking/Diff/Sprite").GetComponent<UISprite>().spriteName = "comm_24p_dec";
        }
        else if(myclanDiff < 0)
        {
            trPanel.Find("MyClan/ClanRanking/Diff/Value").GetComponent<UILabel>().text = "[d34f22]" + Mathf.Abs(myclanDiff) + "[-]";
            trPanel.Find("MyClan/ClanRanking/Diff/Sprite").GetComponent<UISprite>().spriteName = "comm_24p_inc";
        }
        else
        {
            // A change of 0 hides the whole Diff group.
            trPanel.Find("MyClan/ClanRanking/Diff").gameObject.SetActive(false);
        }
		trPanel.Find("MyClan/ClanRecord/Value").GetComponent<UILabel>().text = "[ffbc00]"+ myclanWinCount.ToString() + "[-][ffffff]" + Localization.Localize("CLAN_WIN") + "[-] [ffbc00]" + myclanLoseCount.ToString() + "[-][ffffff]" + Localization.Localize("CLAN_LOST") + "[-]";
        trPanel.Find("MyClan/WinStreak/Value").GetComponent<UILabel>().text = myclanWinStreak.ToString();
        
        int matchResult = clanMgr.mClanLastestMatchResult; // 승1패2승리3패배4무승부5
        string matchStrResult = string.Empty;
        if(matchResult == 1)
            matchStrResult = Localization.Localize("CLAN_UNEARNED_WIN");
        else if(matchResult == 2)
            matchStrResult = Localization.Localize("CLAN_UNEARNED_LOST");

        // Codes 1 and 2 are matched by the chain above and 3 to 5 here. Any other code leaves the
        // result label empty but still visible.
        if(matchResult == 3)
            matchStrResult = Localization.Localize("CLAN_WINNING");
        else if(matchResult == 4)
            matchStrResult = Localization.Localize("CLAN_LOSING");
        else if(matchResult == 5)
            matchStrResult = Localization.Localize("CLAN_DRAW");
        
        trPanel.Find("Result").GetComponent<UILabel>().text = matchStrResult;
        trPanel.Find("Result").gameObject.SetActive(true);

        trPanel.Find("MatchScore/MyScore").GetComponent<UILabel>().text = myclanBattleScore.ToString();
        trPanel.Find("MatchScore/EnemyScore").GetComponent<UILabel>().text = tempclanBattleScore.ToString();

        // Codes 1 and 2 hide the score row; the scores above are still written to it.
        if (matchResult == 1 || matchResult == 2)
        {
            trPanel.Find("MatchScore").gameObject.SetActive(false);
        }
        else
        {
            trPanel.Find("MatchScore").gameObject.SetActive(true);
        }
        
        // The enemy side repeats the own-clan formatting rules with the enemy's values.
        if(tempclanNameCheck)
        {
            trPanel.Find("EnemyClan/EnemyClanGrade/Value").GetComponent<UILabel>().text = (tempclanOpenType + 1).ToString();        
            trPanel.Find("EnemyClan/ClanName").GetComponent<UILabel>().text = tempclanName;

            // Reset so the own-clan suffix and color do not carry over when the enemy score is 0.
            popIcon = string.Empty;
            popColor = "[ffffff]";
            if(tempclanBattleScore > 0)
            {
                popIcon = "(+" + tempclanBattleScore.ToString() + ")";
                popColor = "[d34f22]";
            }
            else if(tempclanBattleScore < 0)
            {
                popIcon = "(-" + Mathf.Abs(tempclanBattleScore) + ")";
                popColor = "[1677d8]";
            }
            trPanel.Find("EnemyClan/ClanPoint/Value").GetComponent<UILabel>().text = "[ffbc00]" + tempclanScore.ToString() + "[-]" + popColor + popIcon + "[-]";
            
            trPanel.Find("EnemyClan/ClanRanking/Value").GetComponent<UILabel>().text = tempclanRanking == 0 ? "-" : tempclanRanking.ToString();
            if(tempclanDiff > 0)
            {
                trPanel.Find("EnemyClan/ClanRanking/Diff/Value").GetComponent<UILabel>().text = "[1677d8]" + Mathf.Abs(tempclanDiff) + "[-]";
                trPanel.Find("EnemyClan/ClanRanking/Diff/Sprite").GetComponent<UISprite>().spriteName = "comm_24p_dec";
            }
            else if(tempclanDiff < 0)
            {
                trPanel.Find("EnemyClan/ClanRanking/Diff/Value").GetComponent<UILabel>().text = "[d34f22]" + Mathf.Abs(tempclanDiff) + "[-]";
                trPanel.Find("EnemyClan/ClanRanking/Diff/Sprite").GetComponent<UISprite>().spriteName = "comm_24p_inc";
            }  
            else
            {
                trPanel.Find("EnemyClan/ClanRanking/Diff").gameObject.SetActive(false);
            }
            trPanel.Find("EnemyClan/ClanRecord/Value").GetComponent<UILabel>().text = "[ffbc00]"+ tempclanWinCount.ToString() + "[-][ffffff]" + Localization.Localize("CLAN_WIN") + "[-] [ffbc00]" + tempclanLoseCount.ToString() + "[-][ffffff]" + Localization.Localize("CLAN_LOST") + "[-]";

            trPanel.Find("EnemyClan/WinStreak/Value").GetComponent<UILabel>().text = tempclanWinStreak.ToString();
        }
        else
        {
            // Only code 1 replaces the unknown-clan text; for other codes the label keeps the text
            // it already has.
            trPanel.Find("EnemyClan").gameObject.SetActive(false);
            if(matchResult == 1) //CLAN_SIMPLEINFO_SYS_WIN
            {
                trPanel.Find("UnknownClan").GetComponent<UILabel>().text = Localization.Localize("CLAN_PASTCLANBATTLE_UNEARNEDWIN2");
            }
            trPanel.Find("UnknownClan").gameObject.SetActive(true);
        }
		// A value above 0 is formatted into CLANBATTLE_SEASONAGO, e.g. 2 fills the placeholder
		// with 2. Zero or below hides the whole SeasonAgo group.
		int seasonagomonth = clanMgr.mLastestMatchResultInfo.GetPropTable((short)RevolPropertyKey.CLAN_MATCH_BEFORE_SEASON);
		if(seasonagomonth > 0)
		{
			trPanelTop.Find("SeasonAgo/Ago").GetComponent<UILabel>().text = string.Format(Localization.Localize("CLANBATTLE_SEASONAGO"), seasonagomonth);
			trPanelTop.Find("SeasonAgo/Ago").gameObject.SetActive(true);
		}
		else
		{
            trPanelTop.Find("SeasonAgo").gameObject.SetActive(false);
		}
		
        trPanel.gameObject.SetActive(true);
        trPanelTop.gameObject.SetActive(true);

        // Buttons respond only after both panels are filled and shown.
        enableClick = true;

        LoadMenuManager.instance.DestroyBeforeMenu(atlasClan.name);

        // Removed in LoadPanel before the Clanner panel loads.
        BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
    }

    void BackEvent()
    {
        this.OnBack();
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Unsubscribes the back key first, so it stops reaching this screen while the next UI loads in
    /// its place.
    /// </summary>
    IEnumerator LoadPanel(string bundleName, string assetName)
    {
        BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;

        yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, this.gameObject, atlasClan));
    }

    IEnumerator ChangeBackButton()
    {
        yield return StartCoroutine(LoadPanel("UIClan", "Clanner"));
    }

    public void OnBack()
    {
        if (!enableClick)
            return;

        enableClick = false;
        StartCoroutine(ChangeBackButton());
    }

	/// <summary>
	/// Stores "ClanLastResult" in ClanManager.mBackAssetName before ClanDetail loads. Unlike
	/// LoadPanel, it leaves the back key subscription in place.
	/// </summary>
	IEnumerator ChangeClanDetailButton()
	{	
        clanMgr.mBackAssetName = "ClanLastResult";
        yield return StartCoroutine(LoadMenuManager.instance.LoadUI("UIClan", "ClanDetail", this.gameObject, atlasClan));
	}

    public void OnClanDetail()
    {
        if (!enableClick)
            return;

        enableClick = false;
        StartCoroutine(ChangeClanDetailButton());
    }
}
