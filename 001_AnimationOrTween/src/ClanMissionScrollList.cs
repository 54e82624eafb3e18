/*
 * Builds the rows of a clan mission popup's scrolling grid from data held by ClanMissionManager,
 * either as the mission list or as the history of the selected mission. Each mode first destroys
 * the previous rows. It then scales and moves itself and its parent panel by the scale of
 * Panel-Popup, instantiates one Item prefab per entry and fills its labels and sprites. Textures
 * load from asset bundles in coroutines, and the UIGrid is repositioned at the end. Created rows
 * are kept in mScrollList so the next rebuild can destroy them. In mission mode,
 * scrollListComplete fires once every track thumbnail has loaded, or at once when there are no
 * missions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tellalix.protocol;

public class ClanMissionScrollList : MonoBehaviour 
{
	public GameObject 								Item;

	/// <summary>
	/// Rows created by the last Show call; RemoveScrollList destroys them and empties the list.
	/// </summary>
	List<GameObject> 								mScrollList;									//스크롤 아이템 리스트

	/// <summary>
	/// Read from Panel-Popup's local scale on each Show call and applied to the parent position,
	/// the clip size and this transform.
	/// </summary>
	float ratioScaleX;
	float ratioScaleY;

	public delegate void ScrollListComplete();
	public event ScrollListComplete scrollListComplete;

	/// <summary>
	/// scrollItemCount is the number of mission rows built in the last pass; curScrollItemIndex
	/// counts thumbnails loaded since then, and the two are compared to raise scrollListComplete.
	/// </summary>
	int scrollItemCount;
	int curScrollItemIndex;

	/// <summary>
	/// Resets the thumbnail counter so completion is counted afresh for each pass, and creates the
	/// row list on first use.
	/// </summary>
	public void InitInstance()
	{
		curScrollItemIndex = 0;

		if(mScrollList == null)
			mScrollList = new List<GameObject>();
	}

	void OnDestroy()
	{
		Item = null;
		mScrollList = null;

		NGUITools.Destroy(gameObject);
	}

	public void ShowMissionHistoryList()
	{
		InitInstance();
		RemoveScrollList();

		ratioScaleX = GameObject.Find("Panel-Popup").gameObject.transform.localScale.x;
		ratioScaleY = GameObject.Find("Panel-Popup").gameObject.transform.localScale.y;

		//ScrollList의 시작좌표값을 바꿔서 조정한다.
		float moveX = 10 * ratioScaleX;
		transform.parent.localPosition = new Vector3(moveX, -172f, 0);
		
		UIPanel panel = transform.parent.GetComponent<UIPanel>();
		panel.baseClipRegion = new Vector4
			(
				0f,
				0f,
				(1140f*ratioScaleX),
				(360f*ratioScaleY)
			);
		
		transform.localScale = new Vector3(ratioScaleX, ratioScaleY, 0);		
		transform.localPosition = new Vector3(0f*ratioScaleX, 120f*ratioScaleY, 0);


		// One row per entry of the manager's history list; that list is assigned only by
		// RequestClanMissionDetail.
		foreach(player_clan_mission_history_info info in ClanMissionManager.instance.mMissionHistoryList.GetListInfo())
		{
			GameObject obj = Instantiate(Item, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

			int playerLevel = info.GetPropTable((short)Stat.PLAYER_LEVEL); //레벨
			long playerUno = info.GetPlayerNo(); //플레이어 Uno
			int carNo = info.GetPropTable((short)Stat.PLAYER_CAR_NO); //캐릭터 No
			int carLv = info.GetPropTable((short)Stat.CAR_LEVEL); //캐릭터 레벨
			int time = info.GetPropTable((short)Stat.RACE_RECORD_TIME); //완주 기록
			int authorityCode = info.GetPropTable((short)Stat.CLAN_JOB_CODE); //직급
			int result = info.GetPropTable((short)Stat.PLAYER_RESULT_CODE); //성공 ? 실패
			string country = info.GetTextTable((short)Stat.PLAYER_COUNTRY); //국적
			string userName = info.GetTextTable((short)Stat.PLAYER_NAME); //유저명

			//UI
			UISprite bgUI = obj.transform.Find("PositionBG").GetComponent<UISprite>();
			// Code 0 gets the gold background, and every other code gets silver.
			if (authorityCode == 0) //마스터 계급
				bgUI.spriteName = "add_clan_member_gold";
			else //매니져 계급
				bgUI.spriteName = "add_clan_member_silver";


			UILabel  userNameLabel = obj.transform.Find("Label-UserName").GetComponent<UILabel>();
			UILabel  levelLabel = obj.transform.Find("Label-Lv").GetComponent<UILabel>();
			UILabel  authorityLabel = obj.transform.Find("Label-Position").GetComponent<UILabel>();
			UILabel  finishTimeLabel = obj.transform.Find("Label-RecordTime").GetComponent<UILabel>();

			UITexture flagTexture = obj.transform.Find("Texture-Flag").GetComponent<UITexture>();
			// The flag arrives asynchronously and is looked up by the country text, so a row can
			// appear before its flag does.
			StartCoroutine(AssetBundleManager.instance.LoadTexture("NationalFlag", country, (Texture2D texture) => 
			{
				flagTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				flagTexture.mainTexture = texture;
			}));
			
			UISprite resultUI = obj.transform.Find("ResultIcon").GetComponent<UISprite>();


			userNameLabel.text = userName;
			levelLabel.text = playerLevel.ToString();
			
			authorityLabel.text = ClanManager.instance.GetClanAuthorityString(authorityCode);
			finishTimeLabel.text = Common.Util.RaceTimeToString(time);

			// Only result code 1 shows the success icon; any other value shows the lost icon.
			if (result == 1) //성공
				resultUI.spriteName = "cn_battle_succ";
			else	//실패
				resultUI.spriteName = "add_clan_icon_lost";


			GameObject UI_CarInfo = obj.transform.Find("UI-CarInfo").gameObject;
			UITexture carTexture = UI_CarInfo.transform.Find("Texture-CarIcon").GetComponent<UITexture>();

			string carIconFilename = string.Format("parts_car_{0}", carNo);
			StartCoroutine(AssetBundleManager.instance.LoadTexture("PartsCar", carIconFilename, (Texture2D texture) => 
			{
				// The row may have been destroyed by a rebuild before the texture arrives. The car
				// number and level reach the row's CarDetailInfoScrollItemTrigger only here, after
				// a successful load.
				if(carTexture != null)
				{
					carTexture.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>().carLv = (short)carLv;
					carTexture.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>().carNo = (short)carNo;

					carTexture.material = new Material(Shader.Find("Unlit/Transparent Colored")); 
					carTexture.mainTexture = texture;
				}
			}));

			
			UILabel carLvLabel = UI_CarInfo.transform.Find("Label-CarLvl").GetComponent<UILabel>();
			carLvLabel.text = carLv.ToString();
			
			
			int gradeCode = GarageDataManager.GetCarGrade((short)carNo);
			UISprite gradeUI = UI_CarInfo.transform.Find ("Grade").GetComponent <UISprite> ();
			// The sprite index is one below the grade, so grade 3 selects cup_list_car_c2.
			gradeUI.spriteName = string.Format("cup_list_car_c{0}", gradeCode - 1);

			mScrollList.Add(obj);
		}

		// Lays out all rows at once after they have been added.
		GetComponent<UIGrid>().Reposition();
	}

	public void ShowMissionScrollList()
	{
		InitInstance();
		RemoveScrollList();

		ratioScaleX = GameObject.Find("Panel-Popup").gameObject.transform.localScale.x;
		ratioScaleY = GameObject.Find("Panel-Popup").gameObject.transform.localScale.y;

		//ScrollList의 시작좌표값을 바꿔서 조정한다.
		float moveX = 10 * ratioScaleX;
		transform.parent.localPosition = new Vector3(moveX, -82f, 0);

		UIPanel panel = transform.parent.GetComponent<UIPanel>();
		panel.baseClipRegion = new Vector4
			(
				0f,
				0f,
				(1140f*ratioScaleX),
				(540f*ratioScaleY)
			);
		
		transform.localScale = new Vector3(ratioScaleX, ratioScaleY, 0);
		transform.localPosition = new Vector3(0f*ratioScaleX, 212f*ratioScaleY, 0);

		// Keys number the missions consecutively, available ones first. With 3 available and 2
		// disabled missions, the keys run 0 to 4 and scrollItemCount becomes 5.
		Dictionary<int, game_clan_mission_summary_info> scrollList = new Dictionary<int, game_clan_mission_summary_info>();

		int intKey = 0;
		foreach(game_clan_mission_summary_info info in ClanMissionManager.instance.mClanMissionAvailableList.GetListInfo())
		{
			scrollList.Add(intKey, info);

			intKey++;
		}

		foreach(game_clan_mission_summary_info info in ClanMissionManager.instance.mClanMissionDisableList.GetListInfo())
		{
			scrollList.Add(intKey, info);

			intKey++;
		}

		// This count is the target that the thumbnail callbacks in LoadTrack compare against.
		scrollItemCount = intKey;

		foreach(KeyValuePair<int, game_clan_mission_summary_info> kvp in scrollList)
		{
			GameObject obj = Instantiate(Item, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

			ClanMissionItemTrigger itemTrigger = obj.GetComponent<ClanMissionItemTrigger>();

			game_clan_mission_summary_info info = kvp.Value;
			int missionNo = info.GetPropTable((short)Stat.MISSION_NO);
			
			itemTrigger.itemNo = missionNo; //ClanMissionItemTrigger.cs에서 선택된 번호 확인 할때 사용된다.
			
			
			int clanMissionLevel = info.GetPropTable((short)Stat.CLAN_MISSION_LEVEL);
			int clanMissionValidTargetCount = info.GetPropTable((short)Stat.CLAN_MISSION_VALID_TARGET_COUNT);
			int missionState = info.GetPropTable((short)Stat.MISSION_STATE);
			int missionInterval = info.GetPropTable((short)Stat.NEXT_MISSION_APPEAR_INTERVAL);
			int missionReward = info.GetPropTable((short)Stat.REWARD_CLAN_BADGE);
			int trackNo = info.GetPropTable((short)Stat.STAGE_NO);
			string trackName = info.GetTextTable((short)Stat.MISSION_SLOT_NAME);
			
			GameObject UI_Time = obj.transform.Find("UI-Time").gameObject;
			UILabel levelLabel = obj.transform.Find("Label-Level").GetComponent<UILabel>();
			UILabel subCountLabel = obj.transform.Find("Label-Count").GetComponent<UILabel>();
			UILabel trackNameLabel = obj.transform.Find("Label-Name").GetComponent<UILabel>();
			UILabel rewardBadgeLabel = obj.transform.Find("Label-KeyCount").GetComponent<UILabel>();
			UILabel timeHour = UI_Time.transform.Find("Label-Hours").GetComponent<UILabel>();
			UILabel timeMinute = UI_Time.transform.Find("Label-Minute").GetComponent<UILabel>();
			UITexture trackTexture = obj.transform.Find("Texture-Track").GetComponent<UITexture>();

			// Each thumbnail that loads into a live row advances the completion counter.
			StartCoroutine(LoadTrack(trackTexture, trackNo));
			
			levelLabel.text = string.Format("Lv {0}", clanMissionLevel);
			subCountLabel.text = string.Format("{0}", clanMissionValidTargetCount);
			trackNameLabel.text = trackName;
			// n0 adds digit grouping without decimals, so 1500 shows as " x1,500" under an English
			// culture.
			rewardBadgeLabel.text = string.Format(" x{0:n0}", missionReward);
			
			UILabel resultLabel = obj.transform.Find("Label-Result").GetComponent<UILabel>();
			// States 1 and 2 both count as done and hide the timer. State 0 with no interval left
			// shows a timeout, and state 0 with time left shows the remaining time. Any other
			// combination leaves the prefab's label and timer unchanged.
			if (missionState == 1 || missionState == 2) //완료
			{
				resultLabel.text = Localization.Localize("RUI_SUCCESS");
				NGUITools.SetActive(UI_Time, false);
			}
			else if (missionState == 0 && missionInterval == 0) //실패 (시간초과)
			{
				resultLabel.text = Localization.Localize("BTN_COMISSION_TIMEOUT");
				NGUITools.SetActive(UI_Time, false);
			}
			else if (missionInterval > 0 && missionState == 0) //시간이 남은 경우
			{
				resultLabel.text = string.Empty;
				// The interval is split as seconds. 5400 gives hour 1 and minute (5400 % 3600) /
				// 60 = 30; 1800 gives hour 0 and minute 1800 / 60 = 30.
				int hour = missionInterval / 60 / 60;
				int minute = 0;
				if (hour == 0) //1시간 미만
					minute = missionInterval / 60;
				else
					minute = (missionInterval % 3600) / 60;
				
				timeHour.text = string.Format("{0}h", hour);
				timeMinute.text = string.Format("{0}m",minute);
			}

			mScrollList.Add(obj);
		}

		GetComponent<UIGrid>().Reposition();

		// With no missions no thumbnail load will ever count up, so the event is raised here
		// instead.
		if(scrollItemCount == 0 && scrollListComplete != null)
		{
			scrollListComplete();
		}
	}

	/// <summary>
	/// Loads the thumbnail named after the stage number. The load is counted only if the row still
	/// exists and the event has a listener. The event fires when the count equals the rows built in
	/// this pass.
	/// </summary>
	IEnumerator LoadTrack(UITexture trackTexture, int trackNo)
	{
		string trackFileName = string.Format("league_stage_{0}_s", trackNo);
		
		yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("TrackThumbnail", trackFileName, (Texture2D texture) => 
		{
			if(trackTexture != null)
			{
				trackTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				trackTexture.mainTexture = texture;
				
				if(scrollListComplete != null)
				{
					curScrollItemIndex++;
					if(curScrollItemIndex == scrollItemCount)
					{
						scrollListComplete();
					}
				}
			}
		}));
	}
	
	/// <summary>
	/// Destroys the previous pass's rows and empties the list, then resets the parent UIScrollView
	/// to its start position for the new rows.
	/// </summary>
	public void RemoveScrollList()
	{
		if(mScrollList != null)
		{
			foreach(GameObject obj in mScrollList)
			{
				NGUITools.Destroy(obj);
			}
			mScrollList.Clear();
		}
		
		UIScrollView uiScrollView = transform.parent.GetComponent<UIScrollView>();
		uiScrollView.ResetPosition();
	}
}
