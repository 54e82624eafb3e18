/*
 * Drives the garage screen from race setup to race start. Each Init*Stage method loads the
 * race-info record for the current race mode into its own field, then SetTrackInfo turns that
 * record's weather and lap props into mTrackTypeList. The race item shop opens through a server
 * request whose answer reaches ShowSelectCarShopInfo. Selecting and removing items keeps
 * mRaceItemList, mCost and the toggles in step through RefreshSelectRaceItem. StartRace runs a
 * ping test, and PingTestComplete sends the start request for the current mode. The shared flag
 * mIsEnableKey blocks a second input while a request, popup or effect is still pending.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tellalix;
using tellalix.mock;
using tellalix.protocol;
using PopupType = Common.PopupType;

public partial class GarageUIManager : MonoBehaviour
{
	/// <summary>
	/// Rebuilds mTrackTypeList from the race-info record of the current mode; each branch applies
	/// the same mapping. Weather option 3 adds two entries and lap count 2 selects the pair 1,3,
	/// any other lap count 0,2. Weather 1 adds only 1 or 0, and weather 2 adds only 3 or 2. Any
	/// other weather value leaves the list empty. For example, weather 1 with lap count 2 gives
	/// [1], and weather 3 with lap count 5 gives [0,2].
	/// </summary>
	private void SetTrackInfo()
	{
		// Cleared first so that calling it again for a new stage does not add to the previous
		// entries.
		mTrackTypeList.Clear();
		if (GameManager.raceMode == GameManager.RaceMode.RACE_MISSION)
		{
			if (mRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 3)
			{
				if (mRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(1);
					mTrackTypeList.Add(3);
				}
				else
				{
					mTrackTypeList.Add(0);
					mTrackTypeList.Add(2);
				}
			}
			else if (mRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 1)
			{
				if (mRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(1);
				}
				else
				{
					mTrackTypeList.Add(0);
				}
			}
			else if (mRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 2)
			{
				if (mRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(3);
				}
				else
				{
					mTrackTypeList.Add(2);
				}
			}
		}
		else if (GameManager.raceMode == GameManager.RaceMode.RACE_SPECIAL_MISSION)
		{
			if (mSpecialMissionRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 3)
			{
				if (mSpecialMissionRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(1);
					mTrackTypeList.Add(3);
				}
				else
				{
					mTrackTypeList.Add(0);
					mTrackTypeList.Add(2);
				}
			}
			else if (mSpecialMissionRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 1)
			{
				if (mSpecialMissionRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(1);
				}
				else
				{
					mTrackTypeList.Add(0);
				}
			}
			else if (mSpecialMissionRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 2)
			{
				if (mSpecialMissionRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(3);
				}
				else
				{
					mTrackTypeList.Add(2);
				}
			}
		}
		else if (GameManager.raceMode == GameManager.RaceMode.RACE_CLAN_MISSION)
		{
			if (mClanMissionRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 3)
			{
				if (mClanMissionRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(1);
					mTrackTypeList.Add(3);
				}
				else
				{
					mTrackTypeList.Add(0);
					mTrackTypeList.Add(2);
				}
			}
			else if (mClanMissionRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 1)
			{
				if (mClanMissionRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(1);
				}
				else
				{
					mTrackTypeList.Add(0);
				}
			}
			else if (mClanMissionRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 2)
			{
				if (mClanMissionRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(3);
				}
				else
				{
					mTrackTypeList.Add(2);
				}
			}
		}
		else if (GameManager.raceMode == GameManager.RaceMode.RACE_CHALLENGE)
		{
			// Only the challenge branch stores the cup's minimum grade limit; PingTestComplete
			// later compares it with the grade taken from the selected car number.
			mChallengeLimitCarGrade = mCupInfo.GetPropTable((short)CupInfoPropType._CPROP_MIN_CAR_GRADE_LIMIT);

			if (mCupInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 3)
			{
				if (mCupInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(1);
					mTrackTypeList.Add(3);
				}
				else
				{
					mTrackTypeList.Add(0);
					mTrackTypeList.Add(2);
				}
			}
			else if (mCupInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 1)
			{
				if (mCupInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(1);
				}
				else
				{
					mTrackTypeList.Add(0);
				}
			}
			else if (mCupInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 2)
			{
				if (mCupInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(3);
				}
				else
				{
					mTrackTypeList.Add(2);
				}
			}
		}
		else if (GameManager.raceMode == GameManager.RaceMode.RACE_LEAGUE)
		{
			if (mLeagueRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 3)
			{
				if (mLeagueRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(1);
					mTrackTypeList.Add(3);
				}
				else
				{
					mTrackTypeList.Add(0);
					mTrackTypeList.Add(2);
				}
			}
			else if (mLeagueRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 1)
			{
				if (mLeagueRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(1);
				}
				else
				{
					mTrackTypeList.Add(0);
				}
			}
			else if (mLeagueRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 2)
			{
				if (mLeagueRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(3);
				}
				else
				{
					mTrackTypeList.Add(2);
				}
			}
		}
		else
		{
			// Any mode not matched above, such as the three clan match modes, reads
			// mClanMatchRaceInfo, so that field must be set by InitClanMatchStage before this runs
			// in those modes.
			if (mClanMatchRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 3)
			{
				if (mClanMatchRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(1);
					mTrackTypeList.Add(3);
				}
				else
				{
					mTrackTypeList.Add(0);
					mTrackTypeList.Add(2);
				}
			}
			else if (mClanMatchRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 1)
			{
				if (mClanMatchRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(1);
				}
				else
				{
					mTrackTypeList.Add(0);
				}
			}
			else if (mClanMatchRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_WEATHER_OPTION) == 2)
			{
				if (mClanMatchRaceInfo.GetPropTable((short)RaceInfoPropType._CPROP_LAP_COUNT) == 2)
				{
					mTrackTypeList.Add(3);
				}
				else
				{
					mTrackTypeList.Add(2);
				}
			}
		}
	}

	private void InitClanMatchStage()
	{
		ClanManager clanMgr = ClanManager.instance;
		// Takes the match record held by ClanManager as it is, with no lookup, before the track
		// list is built from it.
		mClanMatchRaceInfo = clanMgr.mMatchRaceInfo;
		SetTrackInfo();
	}

	private void InitMissionStage()
	{
		// Works on a copy of the stage table; indexing by raceNo throws KeyNotFoundException if
		// that race number has no entry.
		Dictionary<short, game_stage_race_info> dic = new Dictionary<short, game_stage_race_info>(stageMgrInstance.raceTable.GetStageRaceTable());
		mRaceInfo = dic[(short)stageMgrInstance.raceNo];
		SetTrackInfo();
	}

	private void InitSpecialMissionStage()
	{
		short missionNo = (short)StageManager.instance.selectedSpecialMissionNo;
		// Two lookups in turn: the selected special mission first, then the race within that
		// mission's table by raceNo. A missing key at either step throws.
		Dictionary<short, game_mission_info> missionDic = new Dictionary<short, game_mission_info>(stageMgrInstance.specialMissionTable.GetMissionTable());
		Dictionary<short, game_mission_race_info> dic = new Dictionary<short, game_mission_race_info>(missionDic[missionNo].GetRaceTableInfo().GetMissionRaceTable());
		mSpecialMissionRaceInfo = dic[(short)stageMgrInstance.raceNo];
		SetTrackInfo();
	}

	private void InitClanMissionStage()
	{
		ClanMissionManager clanMissionMgr = ClanMissionManager.instance;
		// Uses the race record already held by ClanMissionManager, then builds the track list from
		// it.
		mClanMissionRaceInfo = clanMissionMgr.mRaceInfo;
		SetTrackInfo();
	}

	private void InitChallengeStage()
	{
		game_cup_class_info classInfo = null;
		// If the selected class has no table entry, the method returns before SetTrackInfo, so
		// mCupInfo and mTrackTypeList keep whatever an earlier call left in them.
		bool isFound = cupMgrInstance.CupClassInfo.GetClassTable((short)cupMgrInstance.SelectClassNo, out classInfo);
		if (!isFound) {
			return;
		}

		Dictionary<short, game_cup_info> dic = new Dictionary<short, game_cup_info>(classInfo.GetCupTable());
		// Takes the first cup the dictionary enumerates and stops.
		foreach (KeyValuePair<short, game_cup_info> pair in dic) {
			mCupInfo = pair.Value;
			break;
		}
		SetTrackInfo();
	}

	private void InitLeagueStage()
	{
		Dictionary<short, game_league_race_info> dic = new Dictionary<short, game_league_race_info> (leagueMgrInstance.leagueRaceInfo);
		// The league record keyed by the selected track number supplies a track info object, and
		// that object is what SetTrackInfo reads.
		mLeagueRaceInfo = dic[(short)leagueMgrInstance.selectTrackNo].GetTrackInfo();
		SetTrackInfo();
	}

	/// <summary>
	/// Returns the shop to a blank state before a new item list arrives: no cost, no slots, no
	/// selection, every slot lock shown, and no item rows. It also creates the two GameObject lists
	/// again, which CloseItemShop sets to null, so it has to run before ShowSelectCarShopInfo adds
	/// to them.
	/// </summary>
	private void InitShopInfo()
	{
		mCost = 0;
		mSlotCount = 0;
		mRaceItemList.Clear();

		focusIcon.transform.localPosition = new Vector3 (-400, -10, 0);
		// The n0 format adds group separators and no decimals, so a cost of 12500 appears as
		// 12,500 in cultures that use commas.
		labelPlayerItemCoin.text = string.Format("{0:n0}", mCost);

		mItemTableList = new List<GameObject>();
		mItemSelectTableList = new List<GameObject>();
		labelItemShopCurCoin.text = string.Format("{0:n0}", playerMgrInstance.GetPlayerCoin());
		foreach (GameObject obj in lockedObj) {
			NGUITools.SetActive(obj, true);
		}

		foreach (Transform child in tableItemList.children)
		{
			if(child != null) 
				NGUITools.Destroy(child.gameObject);
		}
		// The table's child list is cleared as well, so later loops over tableItemList.children do
		// not find the destroyed rows.
		tableItemList.children.Clear();
	}

	/// <summary>
	/// Plays only the lock sound and is not gated by mIsEnableKey.
	/// </summary>
	public void EffectLock1 ()
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip (WrtSoundEffect.EffectName.LOCK);
	}

	public void EffectLock2 ()
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip (WrtSoundEffect.EffectName.LOCK);
	}

	/// <summary>
	/// When input is enabled, opens the buy-slot popup. The popup shows the player's star count and
	/// the slot cost, and its type tells the popup handler that this is a slot purchase.
	/// </summary>
	public void EffectLock3 ()
	{
		if (mIsEnableKey == false) return;

		WrtSoundEffect.UISoundEffectPlayer.PlayClip (WrtSoundEffect.EffectName.LOCK);
		popupUIManager.OpenSinglePopup(Localization.Localize ("POPUP_BUY_SLOT_TITLE"), string.Format(Localization.Localize ("POPUP_BUY_SLOT_DESC"), playerMgrInstance.GetPlayerStar()), string.Format ("{0:n0}", DataManager.instance.slotCost), (int)PopupType.POPUP_BUY_SLOT);
	}

	public void EffectLock4 ()
	{
		if (mIsEnableKey == false) return;

		WrtSoundEffect.UISoundEffectPlayer.PlayClip (WrtSoundEffect.EffectName.LOCK);
		popupUIManager.OpenSinglePopup(Localization.Localize ("POPUP_BUY_SLOT_TITLE"), string.Format(Localization.Localize ("POPUP_BUY_SLOT_DESC"), playerMgrInstance.GetPlayerStar()), string.Format ("{0:n0}", DataManager.instance.slotCost), (int)PopupType.POPUP_BUY_SLOT);
	}

	private void RequestBuySlot()
	{
		// Sends the current slot count, and the server answer reaches ShowBuySlotResultSuccess.
		shopDataManager.RequestBuySlot (mSlotCount);
	}

	/// <summary>
	/// Hides the lock overlays of the first slotCount slots. For example, slotCount 2 unlocks
	/// indexes 0 and 1, and the later slots stay locked.
	/// </summary>
	private void ShowBuySlotResultSuccess(int slotCount)
	{
		mSlotCount = slotCount;
		for (int i = 0; i < mSlotCount; i++) 
		{
			NGUITools.SetActive (lockedObj [i], false);
		}
	}

	/// <summary>
	/// Entry point of the item shop. It refuses while input is locked or when no car, or no rental
	/// owner in rent mode, is selected. An owned car whose expected gas use is more than its
	/// remaining gas opens the gasoline charge instead. Otherwise it resets the shop and asks the
	/// server for the car's shop items.
	/// </summary>
	public void OpenItemShop()
	{
		if (mIsEnableKey == false) return;
		mIsEnableKey = false;

		if (mSelectCarNo <= 0 || (mIsRentMode == true && mSelectRentUserNo == 0)) 
		{
			popupUIManager.OpenSinglePopup (Localization.Localize ("POPUP_SELECT_CAR_ERROR_TITLE"), Localization.Localize ("POPUP_SELECT_CAR_ERROR_NO_CHOISE_DESC"), Localization.Localize ("OK"), 1);
			return;
		}

		if (mIsRentMode == false) {
			player_car_info carInfo = garageDataManager.GetPlayerCarInfo (mSelectCarNo);
			mCurRemainGas = carInfo.GetPropTable ((short)PlayerCarInfoPropType._CPROP_CAR_CUR_GASOLINE);
			int consumeGas = garageDataManager.GetExpectConsumeGas (mSelectCarNo);
			if (consumeGas > mCurRemainGas) {
				// Input is enabled again before the gas charge opens, because the shop request is
				// not sent on this path.
				mIsEnableKey = true;
				isForceOpenGas = true;
				ChargeGasoline ();
				return;
			}
		}

		InitShopInfo ();

		// The screen stays disabled until the shop answer arrives.
		RequestErrorHandler.instance.SetDisableScreen (true);
		shopDataManager.SelectCarShopItemRequest ();
	}

	/// <summary>
	/// Toggles an item into the race selection. An item that is already selected is refreshed and
	/// not added again. When every slot is used, the new item is shown unchecked. Coins are charged
	/// only for items the player owns none of, at the price after the crew discount.
	/// RefreshSelectRaceItem re-enables input on the paths that call it.
	/// </summary>
	public void SelectItem(int itemNo)
	{
		if (mIsEnableKey == false) return;
		mIsEnableKey = false;

		game_shop_item_info itemInfo = shopDataManager.GetSelectCarShopItemInfo((short)itemNo);
		// The early return for an unknown item enables input again, since no refresh follows on
		// this path.
		if (itemInfo == null) {
			mIsEnableKey = true;
			return;
		}

		int itemPrice = itemInfo.GetPropTable((short)ShopItemInfoPropType._CPROP_SHOP_ITEM_PRICE);

		// 이미 있으면 활성화 비활성화 하고 패스
		foreach (short selectItemNo in mRaceItemList) 
		{
			if (selectItemNo == (short)itemNo) {
				RefreshSelectRaceItem (itemNo, true);
				return;
			}
		}

		// 선택된 아이템 개수가 슬롯개수보다 많을 땐 비활성화해주고 리턴
		if (mRaceItemList.Count >= mSlotCount) {
			RefreshSelectRaceItem (itemNo, false);
			return;
		}

		// 부족한 수량을 체크해서 부족한 수량만큼만 비용에 더해줌
		int ownCount = playerMgrInstance.GetPlayerItemCount((short)itemNo);
		if (ownCount == 0) {
			if (mManagerStateInfo != null) {
				// The discount prop is in hundredths of a percent. A rate of 1500 on a price of
				// 1000 gives 1000 - 1000 * 0.15 = 850, and the int cast drops any fraction.
				itemPrice = (int)(itemPrice - (itemPrice * (mManagerStateInfo.GetPropTable((short)CrewLevelStatInfoPropType._CPROP_IM019_SHOP_DISCOUNT_RATE) / 10000.0f)));
			}
			mCost += itemPrice;

			// The cost is added first and checked after. If the total is more than the player's
			// coins, the price is taken back out so mCost stays equal to the sum of the charged
			// selections.
			if (playerMgrInstance.GetPlayerCoin() - mCost < 0) {
				mCost -= itemPrice;

				// 엄한 패널에 체크한 토글들 초기화해줌
				foreach (Transform child in tableItemList.children)
				{
					ItemTrigger itemTrigger = child.gameObject.GetComponent<ItemTrigger>();
					if (itemTrigger.selectedItemNo == itemNo) {
						UIToggle itemToggle = child.Find("Toggle").GetComponent<UIToggle> ();
						itemToggle.value = false;
						break;
					}
				}
				popupUIManager.OpenSinglePopup (Localization.Localize ("POPUP_INSUFFICIENT_COIN_TITLE"), Localization.Localize ("POPUP_INSUFFICIENT_COIN_DESC"), Localization.Localize ("OK"), 1);
				return;
			}
			labelPlayerItemCoin.text = string.Format ("{0:n0}", mCost);
		}

		WrtSoundEffect.UISoundEffectPlayer.PlayClip (WrtSoundEffect.EffectName.ITEM_BUY);
		mRaceItemList.Add((short)itemNo);
		RefreshSelectRaceItem (itemNo, true);
	}

	/// <summary>
	/// Brings one row's look in line with a select or deselect, then rebuilds the whole strip of
	/// selected items from mRaceItemList. Whatever the list holds decides the icons shown,
	/// whichever item was passed in.
	/// </summary>
	private void RefreshSelectRaceItem(int itemNo, bool isAdd)
	{
		NGUITools.SetActive (focusIcon.gameObject, true);

		// The owned count comes from the player data; this method does not change it. The label
		// shows the count minus one while the item is selected. Owning 3 shows x2, and owning 1
		// shows an empty label.
		int ownCount = playerMgrInstance.GetPlayerItemCount((short)itemNo);
		foreach (Transform child in tableItemList.children) 
		{
			ItemTrigger itemTrigger = child.gameObject.GetComponent<ItemTrigger>();
			if (itemTrigger.selectedItemNo == itemNo) {
				UIToggle itemToggle = child.Find ("Toggle").GetComponent<UIToggle> ();
				UILabel itemLabel = child.transform.Find ("Label-Count").GetComponent<UILabel> ();
				if (isAdd) {
					if (ownCount > 0) {
						--ownCount;
						if (ownCount > 0) {
							itemLabel.text = string.Format ("x{0}", ownCount);
						} else {
							itemLabel.text = string.Empty;
						}
						// Orange marks an owned item whose stock a selection uses. A deselect sets
						// white again and shows the full count.
						itemLabel.color = new Color (0.8f, 0.32f, 0.05f);
					}
					itemToggle.value = true;
				} else {
					if (ownCount > 0) {
						itemLabel.text = string.Format ("x{0}", ownCount);
						itemLabel.color = new Color (1,1,1);
					}
					itemToggle.value = false;
				}

				// The focus marker follows the row horizontally with a fixed offset of -470, the
				// same vertical -10 that InitShopInfo uses.
				focusIcon.transform.localPosition = new Vector3 (child.localPosition.x - 470, -10, 0);
				game_shop_item_info itemInfo = shopDataManager.GetSelectCarShopItemInfo((short)itemNo);
				// A missing shop entry returns at once, so the strip is not rebuilt and
				// mIsEnableKey is not set on this path.
				if (itemInfo == null) {
					return;
				}
				int itemPrice = itemInfo.GetPropTable((short)ShopItemInfoPropType._CPROP_SHOP_ITEM_PRICE);

				// Same discount formula as SelectItem, so the shown price matches what is added to
				// mCost.
				if (mManagerStateInfo != null) {
					itemPrice = (int)(itemPrice - (itemPrice * (mManagerStateInfo.GetPropTable((short)CrewLevelStatInfoPropType._CPROP_IM019_SHOP_DISCOUNT_RATE) / 10000.0f)));
				}

				string itemName = string.Format ("item_title_{0}", itemNo);
				string itemDesc = string.Format ("item_desc_{0}", itemNo);
				labelItemName.text = string.Format ("{0} | Price : {1}", Localization.Localize (itemName), itemPrice);
				labelItemDesc.text = Localization.Localize (itemDesc);
				break;
			}
		}

		// Every previous strip icon is destroyed and the strip is built again, so the icons always
		// match mRaceItemList in count and order.
		foreach (GameObject obj in mItemSelectTableList) {
			if(obj != null) 
				NGUITools.Destroy(obj);
		}
		mItemSelectTableList.Clear();

		foreach (short _itemNo in mRaceItemList) 
		{
			// The remainder picks a 1-based prefab slot. Item 22603 gives remainder 3 and uses
			// selectRaceItemObj[2]. A remainder of 0 would index -1.
			int selectedItemNo = _itemNo % 22600;
			GameObject newObj = Instantiate (selectRaceItemObj[selectedItemNo-1], new Vector3(0,0,0), Quaternion.identity) as GameObject;
			newObj.transform.parent = tableSelectItemList.transform;
			newObj.transform.localScale = new Vector3(1,1,1);
			mItemSelectTableList.Add (newObj);
		}

		tableSelectItemList.Reposition ();

		// Releases the lock taken by SelectItem or OpenItemShop once the view is current.
		mIsEnableKey = true;
	}

	/// <summary>
	/// Undoes SelectItem. It removes the item and refunds the discounted price only when the player
	/// owns none of it, which is the same case in which SelectItem charged it. It then refreshes
	/// the row as deselected. It is not gated by mIsEnableKey.
	/// </summary>
	public void RemoveItem(int itemNo)
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip (WrtSoundEffect.EffectName.ITEM_CANCEL);

		// List.Remove drops only the first match and does nothing if the item was not selected.
		mRaceItemList.Remove ((short)itemNo);

		game_shop_item_info itemInfo = shopDataManager.GetSelectCarShopItemInfo((short)itemNo);
		// Returns when the item is not found, which skips the refund and the refresh, although the
		// list entry has already been removed.
		if (itemInfo == null) {
			return;
		}

		int ownCount = playerMgrInstance.GetPlayerItemCount((short)itemNo);
		if (ownCount == 0) {
			int itemPrice = itemInfo.GetPropTable((short)ShopItemInfoPropType._CPROP_SHOP_ITEM_PRICE);
			if (mManagerStateInfo != null) {
				itemPrice = (int)(itemPrice - (itemPrice * (mManagerStateInfo.GetPropTable((short)CrewLevelStatInfoPropType._CPROP_IM019_SHOP_DISCOUNT_RATE) / 10000.0f)));
			}
			mCost -= itemPrice;
			labelPlayerItemCoin.text = string.Format ("{0:n0}", mCost);
		}
		RefreshSelectRaceItem (itemNo, false);
	}

	/// <summary>
	/// Destroys the shop and strip rows, sets both lists to null and hides the panel, so
	/// InitShopInfo must run again before the shop is reused. mRaceItemList and mCost are not reset
	/// here, so the selection stays in place for the race request.
	/// </summary>
	public void CloseItemShop()
	{
		if (mIsEnableKey == false) return;
		mIsEnableKey = false;

		foreach (GameObject obj in mItemSelectTableList) {
			if(obj != null) 
				NGUITools.Destroy(obj);
		}
		mItemSelectTableList.Clear();
		mItemSelectTableList = null;

		foreach (GameObject obj in mItemTableList) {
			if(obj != null) 
				NGUITools.Destroy(obj);
		}
		mItemTableList.Clear();
		mItemTableList = null;

		NGUITools.SetActive (panelBuyItem.gameObject, false);

		// 다음 선택을 위해 이펙트 효과 끝날때까지 기다려줌
		Invoke ("SetEnableKey", 0.5f);
	}

	/// <summary>
	/// Handles the shop answer with the slot count and the item numbers for the selected car. An
	/// empty or missing list closes the shop at once. Otherwise it unlocks the slots, shows the
	/// first item's name and discounted price, and adds one row per item with the player's owned
	/// count.
	/// </summary>
	private void ShowSelectCarShopInfo(int slotCount, List<short> itemList)
	{
		if (itemList == null || itemList.Count == 0) {
			// CloseItemShop returns at once while input is locked, so the lock is lifted first to
			// let it run.
			mIsEnableKey = true;
			CloseItemShop ();
			return;
		}

		// During these two tutorial steps the shop opens only while the tutorial input flag is
		// set. It then hides the tutorial pointer, marks the tutorial complete and shows the next
		// comment. With the flag cleared, the method returns and the panel stays hidden.
		if (DataManager.instance.tutorial == (int)TutorialStep.STEP_RETURN) {
			if (mIsTutorialEnableKey == false) {
				return;
			}
			mIsTutorialEnableKey = false;

			NGUITools.SetActive (tutorialObject [1], false);
			mIsTutorialEnableKey = false;
			mIsTutorialComplete = true;
			ShowTutorialComment ();
		}

		if (DataManager.instance.tutorial == (int)TutorialStep.STEP_DISTANCERACE_END) {
			if (mIsTutorialEnableKey == false) {
				return;
			}
			mIsTutorialEnableKey = false;

			NGUITools.SetActive (tutorialObject [1], false);
			mIsTutorialEnableKey = false;
			mIsTutorialComplete = true;
			ShowTutorialComment ();
		}

		NGUITools.SetActive (panelBuyItem.gameObject, true);

		mSlotCount = slotCount;
		// The slot count from the server decides how many lock overlays are hidden. A count larger
		// than lockedObj would go past the array.
		for (int i = 0; i < slotCount; i++) 
		{
			NGUITools.SetActive (lockedObj [i], false);
		}

		// The list is known to be non-empty here, so the first item supplies the initial name,
		// price and description.
		short itemNo = itemList [0];
		game_shop_item_info itemInfo = shopDataManager.GetSelectCarShopItemInfo (itemNo);
		if (itemInfo == null) {
			mIsEnableKey = true;
			CloseItemShop ();
			return;
		}
		int itemPrice = itemInfo.GetPropTable ((short)ShopItemInfoPropType._CPROP_SHOP_ITEM_PRICE);

		if (mManagerStateInfo != null) {
			itemPrice = (int)(itemPrice - (itemPrice * (mManagerStateInfo.GetPropTable ((short)CrewLevelStatInfoPropType._CPROP_IM019_SHOP_DISCOUNT_RATE) / 10000.0f)));
		}

		string itemName = string.Format ("item_title_{0}", itemNo);
		string itemDesc = string.Format ("item_desc_{0}", itemNo);
		labelItemName.text = string.Format ("{0} | Price : {1}", Localization.Localize (itemName), itemPrice);
		labelItemDesc.text = Localization.Localize (itemDesc);

		foreach (short _itemNo in itemList) 
		{
			int selectedItemNo = _itemNo % 22600;
			// Uses the same remainder mapping as the selected strip, but into raceItemObj for the
			// shop rows.
			GameObject newObj = Instantiate (raceItemObj[selectedItemNo-1], new Vector3(0,0,0), Quaternion.identity) as GameObject;
			newObj.transform.parent = tableItemList.transform;
			newObj.transform.localScale = new Vector3(1,1,1);

			UILabel itemLabel = newObj.transform.Find ("Label-Count").GetComponent<UILabel> ();
			int ownCount = playerMgrInstance.GetPlayerItemCount(_itemNo);
			if (ownCount > 0) {
				itemLabel.text = string.Format("x{0}", ownCount);
			}
			else {
				itemLabel.text = string.Empty;
			}

			mItemTableList.Add (newObj);
		}

		tableItemList.Reposition ();

		// 튜토리얼 끝난 후 이펙트 보고 선택하지 못하도록 대기타임 만듬
		Invoke ("SetEnableKey", 0.5f);
	}

	private void SetEnableKey()
	{
		mIsEnableKey = true;
	}

	public void StartRace()
	{
		// Starts a race once input is enabled. A forced-race state shows a system error popup with
		// refresh. During the two tutorial steps the tutorial flag must be set, and the tutorial
		// panel is hidden. Rent mode with no rentals left shows an error. Otherwise input and the
		// screen are locked and a ping test runs before the mode-specific start.
		if (mIsEnableKey == false) return;

		if (isForceRace) {
			popupUIManager.OpenSinglePopup (Localization.Localize ("ERROR_POPUP_TITLE"),
				Localization.Localize ("ERROR_SYSTEM_ERROR"),
				Localization.Localize ("OK"), (int)PopupType.POPUP_REFRESH);
			return;
		}

		if (DataManager.instance.tutorial == (int)TutorialStep.STEP_RETURN) 
		{
			if (mIsTutorialEnableKey == false) {
				return;
			}
			mIsTutorialEnableKey = false;
			NGUITools.SetActive (panelTutorial.gameObject, false);
		}

		if (DataManager.instance.tutorial == (int)TutorialStep.STEP_DISTANCERACE_END) 
		{
			if (mIsTutorialEnableKey == false) {
				return;
			}
			mIsTutorialEnableKey = false;
			NGUITools.SetActive (panelTutorial.gameObject, false);
		}

		if (mIsRentMode == true && mEnableRentCount == 0) 
		{
			popupUIManager.OpenSinglePopup (string.Empty, Localization.Localize ("POPUP_SELECT_CAR_RENTAL_ERROR"), Localization.Localize ("OK"), 1);
			return;
		}

		mIsEnableKey = false;

		RequestErrorHandler.instance.SetDisableScreen (true);

		// The race start request is sent only after the ping test completes, through
		// PingTestComplete.
		garageDataManager.RequestPingTest (new Action (PingTestComplete));
	}

	/// <summary>
	/// Sends the start request for GameManager.raceMode; a mode not listed here sends nothing.
	/// Challenge races also check the car grade and the remaining chances on the client first.
	/// </summary>
	private void PingTestComplete()
	{				
		WrtSoundEffect.UISoundEffectPlayer.PlayClip (WrtSoundEffect.EffectName.RACE_START);

		if (GameManager.raceMode == GameManager.RaceMode.RACE_MISSION) {
			StartMissionRace();
		} else if (GameManager.raceMode == GameManager.RaceMode.RACE_CLAN_MISSION) {
			StartClanMissionRace();
		} else if (GameManager.raceMode == GameManager.RaceMode.RACE_SPECIAL_MISSION) {
			StartSpecialMissionRace();
		}
		else if(GameManager.raceMode == GameManager.RaceMode.RACE_CHALLENGE)
		{
			// The car grade is the thousands part of the car number. Car 3042 has grade 3 and may
			// enter only while mChallengeLimitCarGrade is 3 or more.
			int carGrade = mSelectCarNo/1000;
			if(mChallengeLimitCarGrade >= carGrade)
			{
				// A class with no chances left shows a popup with type 24, and no request is sent.
				if (CupManager.instance.RemainChance[CupManager.instance.SelectClassNo] <= 0) 
				{
					popupUIManager.OpenSinglePopup (Localization.Localize ("CUI_POPUP_TITLE"), Localization.Localize ("CUI_POPUP_NO_MORE_CHANCE"), Localization.Localize ("OK"), 24);
				} 
				else 
				{
					StartCupRace();
				}
			}
			else
			{
				popupUIManager.OpenSinglePopup (Localization.Localize ("POPUP_SELECT_CAR_ERROR_TITLE"), Localization.Localize ("POPUP_SELECT_CAR_ERROR_CUP_LIMIT_DESC"), Localization.Localize ("OK"), 1);
			}
		}
		else if(GameManager.raceMode == GameManager.RaceMode.RACE_LEAGUE)
		{
			StartLeagueRace();
		}
		else if(GameManager.raceMode == GameManager.RaceMode.RACE_CLAN_MATCH_RECORD)
		{
			StartClanMatchRace ();
		}
		else if(GameManager.raceMode == GameManager.RaceMode.RACE_CLAN_MATCH_ATTACK)
		{
			StartClanMatchAttack ();
		}
		else if(GameManager.raceMode == GameManager.RaceMode.RACE_CLAN_MATCH_DEFENCE)
		{
			StartClanMatchDefence ();
		}
	}

	/// <summary>
	/// Builds the cup race start request with the money info, class and cup numbers, selected car,
	/// gas, grade limit, remaining chances and selected items. The answer first updates the stored
	/// chance count and then goes to CupRaceStartAnswer with this screen and the class.
	/// </summary>
	private void StartCupRace()
	{
		NetSender<gc_ls_player_cup_race_start_req, gc_ls_player_cup_race_start_ans> sender = new NetSender<gc_ls_player_cup_race_start_req, gc_ls_player_cup_race_start_ans> ();
		sender.GetReq ().SetMoneyInfo (PlayerDataManager.instance.Get_player_money_info ());
		player_request_info info = sender.GetReq().GetRequestInfo();

		int classNo = CupManager.instance.SelectClassNo;
		int cupNo = 0;
		int minCarGradeLimit = 0;
		game_cup_class_info classInfo = null;
		// A missing class or an empty cup table returns before anything is sent.
		if (CupManager.instance.CupClassInfo.GetClassTable ((short)classNo, out classInfo)) {
			if (classInfo.GetCupTable ().Count == 0) {
				return;
			}
			// The loop has no break, so the last enumerated cup supplies cupNo and the limit.
			// InitChallengeStage takes the first cup instead.
			foreach (KeyValuePair<short, game_cup_info> pair in classInfo.GetCupTable()) {
				cupNo = pair.Key;
				minCarGradeLimit = pair.Value.GetPropTable((short)CupInfoPropType._CPROP_MIN_CAR_GRADE_LIMIT);
			}
		} else {
			return;
		}

		player_car_info carInfo = null;
		if (DataManager.instance.playerCarDictionary.ContainsKey (mSelectCarNo)) {
			carInfo = DataManager.instance.playerCarDictionary [mSelectCarNo];
		}
		// The value read with _CPROP_CAR_CUR_BAT1 is what the request sends as the selected car
		// grade.
		int carNo = carInfo.GetPropTable((short)PlayerCarInfoPropType._CPROP_CAR_CUR_BAT1);
		int gas = carInfo.GetPropTable((short)PlayerCarInfoPropType._CPROP_CAR_CUR_GASOLINE);

		info.SetPropTable ((short)PlayerRequestInfoPropType._CPROP_CHANGED_CAR_GASOLINE, gas);

		info.SetPropTable ((short)PlayerRequestInfoPropType._CPROP_REQ_PLAYER_CHALLENGE_CLASS_NO, classNo);
		info.SetPropTable ((short)PlayerRequestInfoPropType._CPROP_REQ_PLAYER_CHALLENGE_CUP_NO, cupNo);

		info.SetPropTable ((short)PlayerRequestInfoPropType._CPROP_SELECTED_CAR_NO, (int)mSelectCarNo);
		info.SetPropTable ((short)PlayerRequestInfoPropType._CPROP_SELECTED_CAR_GRADE, carNo);

		info.SetPropTable ((short)PlayerRequestInfoPropType._CPROP_MIN_CAR_GRADE_LIMIT, minCarGradeLimit);

		int curLeftChance = CupManager.instance.RemainChance [CupManager.instance.SelectClassNo];
		// Sends the remaining free chance count the client holds for this class.
		info.SetPropTable ((short)PlayerRequestInfoPropType._CPROP_REQ_PLAYER_CHALLENGE_CUP_RACE_FREE_CHANCE, curLeftChance);	//챌린지 남은 기회 수

		sender.GetReq ().SetRequestInfo (info);
		// The selected item numbers go with the request as an array copy, so later edits to
		// mRaceItemList do not change it.
		sender.GetReq ().SetGameItems (mRaceItemList.ToArray ());
		sender.Send (answer => {
			// Runs on every answer, before the result is checked.
			CupManager.instance.UpdateChallengeChance(classNo, cupNo);
			
			log("Start Race Gasolin2 : " + answer.GetResult());

			new CupRaceStartAnswer { garage = this, classNo = classNo }.OnAnswer (answer);
		});
	}

	/// <summary>
	/// Builds and sends the league race start request. The answer has three outcomes: success
	/// unpacks the race data and starts InitLeagueRace, an already-finished league shows a popup
	/// and updates the progress, and any other result goes to ShowErrorResult.
	/// </summary>
	private void StartLeagueRace()
	{
		NetSender<gc_ls_player_league_race_start_req, gc_ls_player_league_race_start_ans> sender = new NetSender<gc_ls_player_league_race_start_req, gc_ls_player_league_race_start_ans> ();
		sender.GetReq ().SetMoneyInfo (PlayerDataManager.instance.Get_player_money_info ());

		tellalix.protocol.player_request_info info = sender.GetReq ().GetRequestInfo ();

		// The league number is added only while league progress is 1; otherwise the request
		// carries only the track, car and gas.
		if (LeagueManager.instance.LeagueProgress == 1)
		{
			int leagueNo = LeagueManager.instance.leagueInfo.GetPropTable((short)PlayerLeagueInfoPropType._CPROP_LEAGUE_NO);
			info.SetPropTable((short)PlayerRequestInfoPropType._CPROP_REQ_LEAGUE_NO, leagueNo);
		}
        
		info.SetPropTable((short)PlayerRequestInfoPropType._CPROP_REQ_LEAGUE_RACE_TRACK_NO, LeagueManager.instance.selectTrackNo);
		info.SetPropTable ((short)PlayerRequestInfoPropType._CPROP_SELECTED_CAR_NO, (int)mSelectCarNo);

		player_car_info carInfo = null;
		if (DataManager.instance.playerCarDictionary.ContainsKey (mSelectCarNo)) {
			carInfo = DataManager.instance.playerCarDictionary [mSelectCarNo];
		}
		int gas = carInfo.GetPropTable ((short)PlayerCarInfoPropType._CPROP_CAR_CUR_GASOLINE);
		info.SetPropTable ((short)PlayerRequestInfoPropType._CPROP_CHANGED_CAR_GASOLINE, gas);
		
		sender.GetReq ().SetRequestInfo (info);
		sender.GetReq ().SetGameItems (mRaceItemList.ToArray ());
		sender.Send (answer => {
			int result = answer.GetResult();
			if(result == (int)ActionResult.RESULT_SUCCESS)
			{
                int achieveToken = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_LEAGUE_START_ACHIVE_EVENT_TOKEN);
				if(achieveToken > 0)
				{
					GoogleAchieveManager.SendAchievement(achieveToken);
				}

                // The server's random key is stored on RaceManager for the race that follows.
                RaceManager.raceServerKey = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_RANDOM_TICK_KEY);

				// Money and car data are updated before the coroutine starts, so the coin label
				// and the car dictionary show the cost of entry.
				DataManager.instance.UpdatePlayerMoneyInfo (answer.GetMoneyInfo ().GetPropTable ());
				ShowPlayerCoin ();
				DataManager.instance.UpdatePlayerCarInfoDic (answer.GetCarTableInfo ().GetCarTable ());

				Dictionary<short, player_league_position_car_info> dic = new Dictionary<short, player_league_position_car_info>(answer.GetPositionTableInfo ().GetPositionTable());

				player_league_race_rank_table_info rankInfo = new player_league_race_rank_table_info (answer.GetRaceRankTableInfo ());

				// 고스트 데이터 압축해제
				player_ghost_play_table_info ghostInfo = new player_ghost_play_table_info (answer.GetGhostTableInfo ());
				// Ghost data is decompressed only when present. An empty ghost is passed on
				// unchanged.
				if (ghostInfo.GetGhostInfo().Length > 0) {
					byte[] unzipGhost = Decompress (ghostInfo.GetGhostInfo ());
					ghostInfo.SetGhostInfo (unzipGhost);
				}

				int result1 = answer.GetAnswerInfo ().GetPropTable ((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT1);
				int result2 = answer.GetAnswerInfo ().GetPropTable ((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT2);
				int result3 = answer.GetAnswerInfo ().GetPropTable ((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT3);

				// The answer's item array is copied before it goes to the coroutine.
				short[] gameItems = new short[answer.GetGameItems().Length];
				Array.Copy(answer.GetGameItems(), gameItems, answer.GetGameItems().Length);

				game_car_level_stat_info carLevelStat = new game_car_level_stat_info(answer.GetCarLevelStatInfo());

				StartCoroutine(InitLeagueRace(dic, rankInfo, ghostInfo, result1, result2, result3, gameItems, carLevelStat));
			}
			else if(result == (int)ActionResult.RESULT_LEAGUE_ALREADY_FINISHED) 
			{
				string desc = Localization.Localize ("LUI_LEAGUE_END");
				string title = Localization.Localize ("TITLE_LEAGUE");
				popupUIManager.OpenSinglePopup (title, desc, Localization.Localize("OK"), (int)PopupType.POPUP_LEAGUE_PROGRESS_CHANGED);
				// The progress is updated with the last completed league number from the answer.
				// The popup type lets its handler react to the change in league progress.
				LeagueManager.instance.UpdateLeagueProgress (answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_LAST_COMPLTED_LEAGUE_NO));
			}
			else 
			{
				ShowErrorResult (result);
			}
		});
	}
}
