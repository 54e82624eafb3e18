/*
 * Builds and updates NGUI grids of card and car cells inside a popup, and reports when the car
 * icons for a list have finished loading. Each Show method first calls InitInstance and
 * RemoveScrollList. It then scales and clips the parent panel from the Panel-Popup scale, creates
 * one row from the Item prefab per eight entries, and fills each CardItem or CarItem child from
 * GarageDataManager data. Each cell stores its entry number in a SelectPartsItemTrigger or
 * CardListItemTrigger, and the Attach, Detach, Change, SetTitleCar and SpendGasBar methods find
 * cells again by scanning mScrollList for that number. LoadCarIcon coroutines count finished icons
 * in curScrollItemIndex against scrollItemCount to raise scrollListComplete, and RunGasolineTimer
 * animates one gas slider before raising spendGasSuccess.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tellalix.protocol;

public class GarageScrollList : MonoBehaviour {
	/// <summary>
	/// Cells per row. The row prefab in Item must hold children named CardItem0 to CardItem7 or
	/// CarItem0 to CarItem7, and every loop here walks exactly this many per row. The row count is
	/// the entry count divided by this number, rounded up, with a minimum of one.
	/// </summary>
	public const int GarageScrollGroupNum = 8;
	/// <summary>
	/// Row prefab, cloned once per row by the Show methods. Its children and components are looked
	/// up by name strings, so renaming a child in the prefab makes the Find calls here return
	/// nothing.
	/// </summary>
	public GameObject Item;
	/// <summary>
	/// Rows built by the last Show call, in row order. Every lookup method scans it, so
	/// RemoveScrollList must empty it before a rebuild; otherwise stale rows would still be
	/// matched.
	/// </summary>
	private List<GameObject> mScrollList;
	public delegate void SpendGasSuccess();
	/// <summary>
	/// Raised by RunGasolineTimer once the animated gas slider reaches its target value.
	/// </summary>
	public event SpendGasSuccess spendGasSuccess;
	public delegate void ScrollListComplete();
	/// <summary>
	/// Raised when the count of loaded car icons equals scrollItemCount, either right after a Show
	/// method builds the grid or from LoadCarIcon. Icons are counted only while a listener is
	/// attached.
	/// </summary>
	public event ScrollListComplete scrollListComplete;
	/// <summary>
	/// Static, so all instances share it. InitInstance fetches it lazily, and OnDestroy on any
	/// instance clears it for all of them.
	/// </summary>
	static GarageDataManager garageDataManager = null;
	
	/// <summary>
	/// Local scale of Panel-Popup, read again on every Show call and applied to this grid's scale
	/// and position and to the parent panel's clip size.
	/// </summary>
	private float ratioScaleX;
	private float ratioScaleY;
	/// <summary>
	/// Number of icon loads the current list waits for, compared with curScrollItemIndex. The dummy
	/// card list sets -1, which a counter starting at 0 never equals, so that list never reports
	/// completion.
	/// </summary>
	private int scrollItemCount;
	/// <summary>
	/// Icons loaded so far for the current list. InitInstance resets it to 0, and the LoadCarIcon
	/// callback increments it.
	/// </summary>
	private int curScrollItemIndex;

	/// <summary>
	/// State for the gas animation: the slider of the matched cell, the maximum, the displayed
	/// value counting down, and the target. SpendGasBar sets all four before RunGasolineTimer reads
	/// them.
	/// </summary>
	private UISlider changeSlider;
	private int mMaxGas;
	private int mBeforeCurGas;
	private int mTargetGas;
	
	
	/// <summary>
	/// Prepares shared state for a new build. It resets the loaded-icon counter, fetches the
	/// manager if it is missing, and creates the row list on first use. Every Show method calls
	/// this first.
	/// </summary>
	public void InitInstance() {
		curScrollItemIndex = 0;
		
		if( garageDataManager == null) {
			garageDataManager = GarageDataManager.instance;
		}
		if( mScrollList == null) {
			mScrollList = new List<GameObject>();
			
		}
	}
	
	/// <summary>
	/// Drops references to the prefab, the rows and the shared manager. Because garageDataManager
	/// is static, the next InitInstance on any instance has to fetch it again.
	/// </summary>
	void OnDestroy() {
		Item = null;
		mScrollList = null;
		garageDataManager = null;
	}

	/// <summary>
	/// Builds a placeholder card list. Only the first cell shows a card, built from list[0] with a
	/// count of 1. Every later cell becomes an empty buy cell with part number 1000, even when the
	/// list has more entries. The first cell reads list[0], so the list needs at least one entry;
	/// the row count still follows list.Count. scrollItemCount is set to -1, so completion is never
	/// reported.
	/// </summary>
	public void ShowDummyCardScrollList(List<short> list) {
		InitInstance();
		RemoveScrollList();

		//カードのアイテムアイコン数
		scrollItemCount = -1;


		//この画面専用の拡縮率の取得
		ratioScaleX = GameObject.Find("Panel-Popup").gameObject.transform.localScale.x;
		ratioScaleY = GameObject.Find("Panel-Popup").gameObject.transform.localScale.y;
		
		//親オブジェクトの描画位置調整
		float afterscalepos;
		//すべてのUIのセンタリング右から 1180/2=590、クリッピングによる左から 1900-180*2= 1540 差分 1540-590=950x2=1900、さらに左からの再クリッピングで左余白150として1900-150=1750 左端から1180+75付近を基準Centerとする = 250 = 0
		afterscalepos = 0 * ratioScaleX;	//修正X座標値

		// Moves the parent to a fixed offset and sizes its UIPanel clip region to 1180 by 400
		// units times the popup ratio. The grid is scaled by the same ratio and placed 198 scaled
		// units up. Every Show method repeats this block.
		this.transform.parent.localPosition = new Vector3(afterscalepos, 70f, 0);
		UIPanel myitempanel = this.transform.parent.GetComponent<UIPanel>();
		myitempanel.baseClipRegion = new Vector4(0, 0, 1180*ratioScaleX, 400*ratioScaleY); 
		this.transform.localScale = new Vector3(ratioScaleX,ratioScaleY, 0);	//拡縮率も調整しないとアンカー変更してもだめらしい
		this.transform.localPosition = new Vector3(0*ratioScaleX,198*ratioScaleY,0);
		
		
		//リストの必要行数
		int numofrow = list.Count/GarageScrollGroupNum;
		// Rounds the row count up. Example: 19 entries give 19/8 = 2 with remainder 3, so 3 rows;
		// 16 entries give exactly 2 rows; 0 entries give 0, which is raised to 1 below so an empty
		// list still shows one row of empty cells.
		int lastnumofrow = list.Count%GarageScrollGroupNum;
		if(lastnumofrow != 0){
			numofrow +=1;
		}
		if(numofrow == 0)
		{
			numofrow = 1;
		}
		
		int cardItemIndex = 0;
		for(int row = 0; row<numofrow; row++){
			//横1行のアイテム追加
			GameObject rowlist = Object.Instantiate(Item,new Vector3(0,0,0),Quaternion.identity) as GameObject;
			// Parenting the row under this grid lets UIGrid.Reposition lay it out, and a unit
			// local scale keeps it at the grid's scale.
			rowlist.transform.parent = transform;
			rowlist.transform.localScale = new Vector3(1, 1, 1);
			
			//１つあたりの必要個数分、アイテムを1つずつ扱う
			for(int n=0; n< GarageScrollGroupNum; n++){
				//アイテム非表示
				string itemname = string.Format("CardItem{0}", n);
				GameObject moveditem = rowlist.transform.Find(itemname).gameObject;
				GameObject cardInfo=moveditem.transform.Find("UI-CardInfo").gameObject;
				UISprite[] buy = new UISprite[3];
				for(int i=0;i<2;i++) {
					string objname = string.Format("BG{0}",i );
					buy[i] = moveditem.transform.Find(objname).GetComponent<UISprite>();
					// Hides the background sprites BG0 and BG1 before the branch below decides
					// what this cell shows.
					NGUITools.SetActive(buy[i].gameObject, false);
				}
				
				UIToggle itemSelectToggle = moveditem.transform.Find("Toggle-Select").GetComponent<UIToggle>();
				// Clears any selection the cloned row carries from the prefab.
				itemSelectToggle.value = false;
				
				UIButton buyBtn = moveditem.transform.Find ("Btn-Buy").GetComponent<UIButton>();
				NGUITools.SetActive(cardInfo.gameObject, false);
				SelectPartsItemTrigger itemtrigger=moveditem.GetComponent<SelectPartsItemTrigger>();
				UILabel itemcountLabel= moveditem.transform.Find("Label-Count").GetComponent<UILabel>();
				//購入状況に応じたアイテムの背景やラベルの表示
				if(cardItemIndex == 0) {
					itemtrigger.selectedPartNo = list[cardItemIndex];
					NGUITools.SetActive(buyBtn.gameObject, false);
					NGUITools.SetActive(buy[0].gameObject, true);
					NGUITools.SetActive(cardInfo.gameObject, true);
					UISprite CardType= cardInfo.transform.Find("CardType").GetComponent<UISprite>();
					CardType.spriteName = "card_normal";
					
					UISprite EnableBuild= cardInfo.transform.Find("EnableBuild").GetComponent<UISprite>();
					UISprite EnableOverLimit= cardInfo.transform.Find("EnableOverLimit").GetComponent<UISprite>();
					UISprite NewIcon= cardInfo.transform.Find("NewIcon").GetComponent<UISprite>();
					
					NGUITools.SetActive(EnableBuild.gameObject, false);
					NGUITools.SetActive(EnableOverLimit.gameObject, false);
					NGUITools.SetActive(NewIcon.gameObject, false);

					UITexture thumb = cardInfo.gameObject.transform.Find("Texture_Icon").GetComponent<UITexture>() as UITexture;
					NGUITools.SetActive(thumb.gameObject, false);
					// Base car number: drop the last digit and add 1. Example: part 1234 gives
					// 123*10+1 = 1231. The grade and the icon file name both come from this base
					// number.
					short carNo = (short)((list[cardItemIndex]/10)*10+1);
					int cargrade = GarageDataManager.GetCarGrade(carNo);
					
					UISprite star = cardInfo.transform.Find("Grade").GetComponent<UISprite>();
					// The grade sprite index is the grade minus one, so grade 1 uses popup_c0.
					star.spriteName = string.Format("popup_c{0}",(cargrade - 1) );
					string loadFileName = string.Format("{0}",carNo);
					StartCoroutine(LoadCarIcon(thumb,loadFileName));
					if(cargrade == 1 ) {
						NGUITools.SetActive(EnableOverLimit.gameObject, false);
					}
					itemcountLabel.text = string.Format("{0:n0}", 1);
					
					cardItemIndex ++;
					
				} else {
					NGUITools.SetActive(cardInfo,false);
					NGUITools.SetActive(buyBtn.gameObject, true);
					// Empty cells get part number 1000, so lookups by part number pass over them
					// unless 1000 itself is searched.
					itemtrigger.selectedPartNo=1000;
				}
			}
			mScrollList.Add(rowlist);
			
		}
		
		// Lays out all new rows once every child has been added.
		GetComponent<UIGrid>().Reposition();	//Gridの再配置
	}
	
	//カードの残量の変更
	public void ChangeDummuCount() {
		// Sets the count label of the first cell whose part number is 1111 to 0 and returns at
		// once, leaving any later match unchanged. If no cell matches, nothing changes.
		foreach (GameObject clone in mScrollList) {
			for (int n = 0; n < GarageScrollGroupNum; n++) {
				string itemname = string.Format("CardItem{0}", n);
				GameObject changeitem = clone.transform.Find(itemname).gameObject;
				SelectPartsItemTrigger itemtrigger = changeitem.GetComponent<SelectPartsItemTrigger>();
				if(itemtrigger.selectedPartNo == 1111) {
					UILabel changecountLabel= changeitem.transform.Find("Label-Count").GetComponent<UILabel>();
					changecountLabel.text = string.Format("{0}", 0);
					return;
				} 
			}
		}
	}
	
	
	/// <summary>
	/// Builds the card list from part numbers. spendParts gives per-part amounts that are
	/// subtracted from the count shown in each cell. There are three kinds of cell: the five
	/// numbers 1998 to 5998 show background BG1 with a fixed label value; the six numbers 1999 to
	/// 6999 show BG2 with one grade sprite; every other number is a car card that loads an icon.
	/// </summary>
	public void ShowCardScrollList(List<short> list, Dictionary<int, int> spendParts) {
		InitInstance();

		RemoveScrollList();
		
		curScrollItemIndex = 0;
		//カードのアイテムアイコン数
		scrollItemCount = 0;
		
		//この画面専用の拡縮率の取得
		ratioScaleX = GameObject.Find("Panel-Popup").gameObject.transform.localScale.x;
		ratioScaleY = GameObject.Find("Panel-Popup").gameObject.transform.localScale.y;
		
		//親オブジェクトの描画位置調整
		float afterscalepos;
		//すべてのUIのセンタリング右から 1180/2=590、クリッピングによる左から 1900-180*2= 1540 差分 1540-590=950x2=1900、さらに左からの再クリッピングで左余白150として1900-150=1750 左端から1180+75付近を基準Centerとする = 250 = 0
		afterscalepos = 0 * ratioScaleX;	//修正X座標値

		this.transform.parent.localPosition = new Vector3(afterscalepos, 70f, 0);
		UIPanel myitempanel = this.transform.parent.GetComponent<UIPanel>();
		myitempanel.baseClipRegion = new Vector4(0, 0, 1180*ratioScaleX, 400*ratioScaleY); 
		this.transform.localScale = new Vector3(ratioScaleX,ratioScaleY, 0);	//拡縮率も調整しないとアンカー変更してもだめらしい
		this.transform.localPosition = new Vector3(0*ratioScaleX,198*ratioScaleY,0);
		
		
		//リストの必要行数
		int numofrow = list.Count/GarageScrollGroupNum;
		int lastnumofrow = list.Count%GarageScrollGroupNum;
		if(lastnumofrow != 0){
			numofrow +=1;
		}
		if(numofrow == 0)
		{
			numofrow = 1;
		}
		
		// Counts only the entries that will start an icon load. The eleven numbers excluded here
		// take the BG1 or BG2 branches and never call LoadCarIcon; counting them would keep
		// curScrollItemIndex from ever reaching scrollItemCount. Example: the list {1231, 1998,
		// 2999, 1441} gives scrollItemCount 2.
		foreach(short itemNo in list) {
			if(itemNo != 4998 &&
			   itemNo != 3998 &&
			   itemNo != 2998 &&
			   itemNo != 1998 &&
			   itemNo != 5998 &&
			   itemNo != 1999 &&
			   itemNo != 2999 &&
			   itemNo != 3999 &&
			   itemNo != 4999 &&
			   itemNo != 5999 &&
			   itemNo != 6999) {
				scrollItemCount ++;
			}
		}
	
		int cardItemIndex = 0;
		for(int row=0; row<numofrow; row++){
			//横1行のアイテム追加
			GameObject rowlist = Object.Instantiate(Item,new Vector3(0,0,0),Quaternion.identity) as GameObject;
			rowlist.transform.parent = transform;
			rowlist.transform.localScale = new Vector3(1f, 1f, 1f);
			
			//１つあたりの必要個数分、アイテムを1つずつ扱う
			for(int n=0; n< GarageScrollGroupNum; n++){
				//アイテム非表示
				string itemname = string.Format("CardItem{0}", n);
				GameObject moveditem = rowlist.transform.Find(itemname).gameObject;
				GameObject cardInfo=moveditem.transform.Find("UI-CardInfo").gameObject;
				UISprite[] buy = new UISprite[3];
				// All three backgrounds, BG0 to BG2, start hidden. For a filled cell, the branch
				// below turns on exactly one of them.
				for(int i=0;i<3;i++) {
					string objname = string.Format("BG{0}",i );
					buy[i] = moveditem.transform.Find(objname).GetComponent<UISprite>();
					NGUITools.SetActive(buy[i].gameObject,false);
				}
				
				UIToggle itemSelectToggle = moveditem.transform.Find("Toggle-Select").GetComponent<UIToggle>();
				itemSelectToggle.value = false;
				
				UIButton buyBtn = moveditem.transform.Find ("Btn-Buy").GetComponent<UIButton>();
				NGUITools.SetActive(cardInfo.gameObject, false);
				SelectPartsItemTrigger itemtrigger=moveditem.GetComponent<SelectPartsItemTrigger>();
				UILabel itemcountLabel= moveditem.transform.Find("Label-Count").GetComponent<UILabel>();
				// The label starts empty, so empty buy cells show no count.
				itemcountLabel.text = string.Empty;
				//購入状況に応じたアイテムの背景やラベルの表示
				if(cardItemIndex <= list.Count - 1) {
					// ChangeItemCount and AttachCardItem match against this stored part number.
					itemtrigger.selectedPartNo = list[cardItemIndex];
					NGUITools.SetActive(buyBtn.gameObject, false);
					if(list[cardItemIndex] == 4998 ||
					   list[cardItemIndex] == 3998 ||
					   list[cardItemIndex] == 2998 ||
					   list[cardItemIndex] == 1998 ||
					   list[cardItemIndex] == 5998) {
						NGUITools.SetActive(buy[1].gameObject, true);
						UILabel gasLabel = buy[1].gameObject.transform.Find("Label").GetComponent<UILabel>();
						// Picks a label value for each number, formatted with group separators.
						// Example: 4998 shows "10,000" under a culture that uses commas.
						if(list[cardItemIndex] == 5998){
							gasLabel.text = string.Format("{0:n0}", 100);
						}else if(list[cardItemIndex] == 2998){
							gasLabel.text = string.Format("{0:n0}", 1000);
						}else if(list[cardItemIndex] == 3998){
							gasLabel.text = string.Format("{0:n0}", 5000);
						}else if(list[cardItemIndex] == 1998){
							gasLabel.text = string.Format("{0:n0}", 500);
						}else if(list[cardItemIndex] == 4998){
							gasLabel.text = string.Format("{0:n0}", 10000);
						}
						
					} else if(list[cardItemIndex] == 1999 ||
					          list[cardItemIndex] == 2999 ||
					          list[cardItemIndex] == 3999 ||
					          list[cardItemIndex] == 4999 ||
					          list[cardItemIndex] == 5999 ||
					          list[cardItemIndex] == 6999) {
						NGUITools.SetActive(buy[2].gameObject, true);
						// Visits 1999, 2999, 3999, 4999 and 5999, shows the JGrade sprite whose
						// suffix equals this entry, and hides the other four.
						for( int tempgardno = 1999; tempgardno < 6999; tempgardno += 1000) {
							string jgradename = string.Format("JGrade{0}", tempgardno);
							UISprite jgradesprite = buy[2].gameObject.transform.Find(jgradename).GetComponent<UISprite>();
							if(list[cardItemIndex] == tempgardno) {
								NGUITools.SetActive(jgradesprite.gameObject, true);
							} else {
								NGUITools.SetActive(jgradesprite.gameObject, false);
							}
						}
					}else {
						NGUITools.SetActive(buy[0].gameObject, true);
						NGUITools.SetActive(cardInfo.gameObject, true);
						UISprite CardType= cardInfo.transform.Find("CardType").GetComponent<UISprite>();
						// GarageDataManager chooses the card background sprite from the full part
						// number.
						CardType.spriteName = GarageDataManager.GetCardBGName(list[cardItemIndex]);
						
						
						
						UISprite EnableBuild= cardInfo.transform.Find("EnableBuild").GetComponent<UISprite>();
						UISprite EnableOverLimit= cardInfo.transform.Find("EnableOverLimit").GetComponent<UISprite>();
						UISprite NewIcon= cardInfo.transform.Find("NewIcon").GetComponent<UISprite>();
						
						
						NGUITools.SetActive(NewIcon.gameObject, false);
						NGUITools.SetActive(EnableBuild.gameObject, false);
						NGUITools.SetActive(EnableOverLimit.gameObject, false);
						
						UITexture thumb = cardInfo.gameObject.transform.Find("Texture_Icon").GetComponent<UITexture>() as UITexture;
						NGUITools.SetActive(thumb.gameObject, false);
						// carNo is the base version ending in 1 and nextCarNo the following
						// version ending in 2 of the same car. Example: 1235 gives 1231 and 1232.
						short carNo = (short)((list[cardItemIndex]/10)*10+1);
						short nextCarNo = (short)((list[cardItemIndex]/10)*10+2);
						int cargrade = GarageDataManager.GetCarGrade(carNo);
						
						UISprite star = cardInfo.transform.Find("Grade").GetComponent<UISprite>() as UISprite;
						star.spriteName = string.Format("popup_c{0}",(cargrade - 1));
						
						string loadFileName = string.Format("{0}",carNo);
						StartCoroutine(LoadCarIcon(thumb, loadFileName));
						
						// If either version exists for the player, EnableBuild is hidden and
						// EnableOverLimit shows while overlimits remain. If neither exists,
						// EnableBuild shows instead. Counts come from carNo when it exists,
						// otherwise from nextCarNo. Example: 1231 exists with limit 1 and maximum
						// 3; 1 < 3, so EnableOverLimit is turned on.
						if(garageDataManager.IsExistCar(carNo) || garageDataManager.IsExistCar(nextCarNo)) {
							int carmaxoverlimit = 0;
							int carlimit = 0;
							if(garageDataManager.IsExistCar(carNo)) {
								carmaxoverlimit = garageDataManager.GetCarMaxOverLimitCount(carNo);
								carlimit = garageDataManager.GetCarOverLimitCount(carNo);
							} else if(garageDataManager.IsExistCar(nextCarNo)) {
								carmaxoverlimit = garageDataManager.GetCarMaxOverLimitCount(nextCarNo);
								carlimit = garageDataManager.GetCarOverLimitCount(nextCarNo);
							}
							if( carlimit < carmaxoverlimit) {
								NGUITools.SetActive(EnableOverLimit.gameObject, true);
							}else if(garageDataManager.IsExistCar(carNo) && nextCarNo == list[cardItemIndex]) {
								//次のオーバーリミットのとき、チェック入ったたまま
								NGUITools.SetActive(EnableOverLimit.gameObject, true);
							} else {
								NGUITools.SetActive(EnableOverLimit.gameObject, false);
							}
							NGUITools.SetActive(EnableBuild.gameObject, false);
						} else {
							NGUITools.SetActive(EnableBuild.gameObject, true);
						}
						
						// Runs after the existence checks, so a grade 1 card never shows the
						// overlimit mark, whatever was set above.
						if(cargrade == 1) {
							NGUITools.SetActive(EnableOverLimit.gameObject, false);
						}
						
					}
					
					// The count shown is property 651 of the player's card info minus this part's
					// entry in spendParts, or minus 0 when there is no entry. Example: 5 and 2
					// give "3". This applies to all three kinds of cell.
					player_card_info playerCardInfo = garageDataManager.GetPlayerCardInfo(list[cardItemIndex]);
					int spCount = 0;
					if(spendParts.ContainsKey(list[cardItemIndex])) {
						spCount = spendParts[list[cardItemIndex]];
					}
					int cardRestCount = playerCardInfo.GetPropTable(651) - spCount;
					itemcountLabel.text = string.Format("{0:n0}", cardRestCount);
					
					cardItemIndex ++;
					
				} else {
					NGUITools.SetActive(cardInfo,false);
					NGUITools.SetActive(buyBtn.gameObject, true);
					itemtrigger.selectedPartNo=1000;
				}
			}
			mScrollList.Add(rowlist);
			
		}
		
		GetComponent<UIGrid>().Reposition();	//Gridの再配置
		
		// Fires at once when no entry loads an icon, or when every icon was already counted while
		// the grid was built.
		if(scrollListComplete != null) {
			if(scrollItemCount == 0 || curScrollItemIndex == scrollItemCount) {
				scrollListComplete();
				
			}
		}
	}
	
	
	//カードの残量の変更
	public void ChangeItemCount(int cardNo, int count) {
		// Writes count into the label of the first cell holding cardNo, then returns. Empty cells
		// hold 1000, so a cardNo of 1000 would hit the first empty cell.
		foreach (GameObject clone in mScrollList) {
			for (int n = 0; n < GarageScrollGroupNum; n++) {
				string itemname = string.Format("CardItem{0}", n);
				GameObject changeitem = clone.transform.Find(itemname).gameObject;
				SelectPartsItemTrigger itemtrigger = changeitem.GetComponent<SelectPartsItemTrigger>();
				if(cardNo == itemtrigger.selectedPartNo) {
					UILabel changecountLabel= changeitem.transform.Find("Label-Count").GetComponent<UILabel>();
					changecountLabel.text = string.Format("{0}", count);
					return;
				} 
			}
		}
	}
	
	/// <summary>
	/// Moves the crown to carNo. Every other cell has its crown hidden. The matching cell shows the
	/// crown only while its deco sprite is still grge_sell_deco; with any other deco sprite it
	/// keeps its current crown state. It looks up CarItem children, so it only works on car rows.
	/// </summary>
	public void SetTitleCar(short carNo) {
		foreach (GameObject clone in mScrollList) {
			for (int n = 0; n < GarageScrollGroupNum; n++) {
				string itemname = string.Format("CarItem{0}", n);
				GameObject subobj = clone.transform.Find(itemname).gameObject;
				GameObject moveditem = subobj.transform.Find("UI-CarInfo").gameObject;
				CardListItemTrigger itemtrigger=subobj.GetComponent<CardListItemTrigger>();
				UISprite crown = moveditem.transform.Find("Crown").GetComponent<UISprite>();
				UISprite car = moveditem.transform.Find("CarDecoIcon").GetComponent<UISprite>();
				if(carNo == itemtrigger.selectedCarNo) {
					if( car.spriteName == "grge_sell_deco") {
						NGUITools.SetActive(crown.gameObject, true);
					}
				} else {
					NGUITools.SetActive(crown.gameObject, false);
				}
			}
		}
	}
	
	/// <summary>
	/// Builds the garage car list. Each filled cell shows the car icon, level, grade stars, gas bar
	/// and three overlimit slots. The car equal to DataManager.instance.titleCarNo gets a crown.
	/// The cell's CardListItemTrigger records the car number and whether an overlimit action is
	/// available.
	/// </summary>
	public void ShowCarScrollList(List<short> list) {
		InitInstance();
		
		RemoveScrollList();
		
		curScrollItemIndex = 0;
		//카드의 아이템 아이콘 수
		scrollItemCount = list.Count;
		
		//구 화면 전용 확축률의 취득
		ratioScaleX = GameObject.Find("Panel-Popup").gameObject.transform.localScale.x;
		ratioScaleY = GameObject.Find("Panel-Popup").gameObject.transform.localScale.y;
		
		//부모 오브젝트의 묘화 위치 조정
		float afterscalepos;
		//모든 UI 센터링 오른쪽에서 1180/2=590, 클리핑에 의해 왼쪽에서 1900-180*2= 1540 차이 1540-590=950x2=1900, 더 왼쪽에서 재클리핑으로 왼쪽 여백 150으로 1900-150=1750 왼쪽 끝에서 1180+75 무렵을 기준 =250 = 0
		afterscalepos = 0 * ratioScaleX;	//수정 X 좌표 값
		
		this.transform.parent.localPosition = new Vector3(afterscalepos, 70f, 0);
		UIPanel myitempanel = this.transform.parent.GetComponent<UIPanel>();
		myitempanel.baseClipRegion = new Vector4(0, 0, 1180*ratioScaleX, 400*ratioScaleY); 
		this.transform.localScale = new Vector3(ratioScaleX,ratioScaleY, 0);	//확축률도 조정하지 않으면 앵커 변경해도 안 되는 모양
		this.transform.localPosition = new Vector3(0*ratioScaleX,198*ratioScaleY,0);
		
		
		//리스트의 필요 행수
		int numofrow = list.Count/GarageScrollGroupNum;
		int lastnumofrow = list.Count%GarageScrollGroupNum;
		if(lastnumofrow != 0){
			numofrow +=1;
		}
		if(numofrow == 0)
		{
			numofrow = 1;
		}
		
		int carItemIndex = 0;
		for(int row=0; row<numofrow; row++){
			//가로 1행의 아이템 추가
			GameObject rowlist = Object.Instantiate(Item,new Vector3(0,0,0),Quaternion.identity) as GameObject;
			rowlist.transform.parent = transform;
			rowlist.transform.localScale = new Vector3(1, 1, 1);
			
			//１개 당 필요한 개수 분, 아이템을 1개씩 취급한다
			for(int n = 0; n < GarageScrollGroupNum; n++){
				//아이템 비표시
				string itemname = string.Format("CarItem{0}", n);
				GameObject moveditem = rowlist.transform.Find(itemname).gameObject;
				GameObject cardInfo = moveditem.transform.Find("UI-CarInfo").gameObject;
				UIToggle itemSelectToggle = moveditem.transform.Find("Toggle").GetComponent<UIToggle>();
				itemSelectToggle.value = false;
				CardListItemTrigger itemtrigger = moveditem.GetComponent<CardListItemTrigger>();
				// Set to -1 on every cell, so AttachRentItem matches here only when asked for -1,
				// and DetachRentItem clears every toggle of this list.
				itemtrigger.userNo = -1;
				itemtrigger.isEnableOverLimit = false;
				UIButton buyBtn = moveditem.transform.Find ("Btn-Buy").GetComponent<UIButton>();
				UITexture thumb = moveditem.transform.Find("Texture_Icon").GetComponent<UITexture>() as UITexture;
				if(carItemIndex <= list.Count - 1) {
					NGUITools.SetActive(buyBtn.gameObject, false);
					NGUITools.SetActive(cardInfo, true);
					
					short carNo = (short)((list[carItemIndex]/10)*10+1);
					//現在表示されているカードの中の車の写真を読み込み
					string loadFileName = string.Format("{0}",carNo);
					StartCoroutine(LoadCarIcon(thumb, loadFileName));
					
					UISprite carIcon = cardInfo.transform.Find("CarDecoIcon").GetComponent<UISprite>();
					UISprite crown = cardInfo.transform.Find("Crown").GetComponent<UISprite>();
					GameObject overlimitObj = cardInfo.transform.Find("UI-OverLimit").gameObject;
					
					UISprite carUnique = cardInfo.transform.Find("UniqueCarIcon").GetComponent<UISprite>();
					carUnique.spriteName = GarageDataManager.GetScrollCardIconName(list[carItemIndex]);
					//初期状態はスクロールのオーバーリミットは表示しない
					GameObject carUniqueEx = cardInfo.transform.Find("UniqueCarIconEx").gameObject;
					NGUITools.SetActive(carUniqueEx, false);
					
					UILabel crownLabel = cardInfo.transform.Find("Label-Match").GetComponent<UILabel>();
					
					carIcon.spriteName = "grge_sell_deco";
					NGUITools.SetActive(crownLabel.gameObject, false);
					//　選択時に背景色を変える為にToggleのグループを指定
					itemSelectToggle.group = 1;
					
					int carGrade = GarageDataManager.GetCarGrade(carNo);
					
					// Compares the full entry number, not the base number, with the title car.
					if(list[carItemIndex] == DataManager.instance.titleCarNo) {
						NGUITools.SetActive(crown.gameObject, true);
					} else {
						NGUITools.SetActive(crown.gameObject, false);
					}
					
					// AttachCarItem, SetTitleCar, SpendGasBar and ChangeOverLimitCount find this
					// cell by this stored full entry number.
					itemtrigger.selectedCarNo= list[carItemIndex];
					int carLevel = garageDataManager.GetCarLevel(list[carItemIndex]);
					int carMaxOverLimit = garageDataManager.GetCarMaxOverLimitCount(list[carItemIndex]);
					int carOverLimit = garageDataManager.GetCarOverLimitCount(list[carItemIndex]);
					int carEnableOverLimit = garageDataManager.GetCarEnableOverLimit(list[carItemIndex]);
					//現在カードで表示されているCARの所持枚数取得
					int nextCarNoCount = garageDataManager.GetCarCardCount(carNo);
					
					//次のオーバーリミットのカード枚数のカード情報取得
					int nextCarNo =  (carNo/10 * 10) +2;
					int nextCarNoCardCount = garageDataManager.GetCarCardCount((short)nextCarNo);
					
					
					//現在のカードのプレイヤー車情報取得(ガソリンの現在値確認)
					player_car_info playerCarInfo = garageDataManager.GetPlayerCarInfo(list[carItemIndex]);
					// Properties 724 and 722 of the player car info give the current and maximum
					// values for the gas bar.
					int curGas = playerCarInfo.GetPropTable(724);
					int maxGas = playerCarInfo.GetPropTable(722);
					
					UISlider gasSlider = cardInfo.transform.Find("Gas-Bar").GetComponent<UISlider>();
					UILabel levelLabel = cardInfo.transform.Find("Label-Level").GetComponent<UILabel>();
					
					//ガソリンのゲージを変更
					gasSlider.value = (float)curGas/maxGas;
					levelLabel.text = string.Format("{0}", carLevel);
					thumb.alpha = 1f;
					UISprite star = cardInfo.transform.Find("Grade").GetComponent<UISprite>();
					star.spriteName = string.Format("popup_c{0}",(carGrade-1) );
					
					//オーバーリミット判別
					bool isOverLimitFlag = false;
					// There are three slots, OverLimit1 to OverLimit3. Slot idx is hidden when the
					// maximum is below idx+1. Otherwise its background shows, and its checkmark
					// turns blue if that overlimit is already done. Only the first not-done slot,
					// while the enable value is above 0, turns orange (cards of the version ending
					// in 2 held) or blue (base cards held). Example: maximum 3, done 1, enable 2,
					// count for the version ending in 2 is 0, base count 4. Slot 1 is blue, slot 2
					// is blue and sets isEnableOverLimit, slot 3 shows only its background.
					for(int idx = 0;idx < 3;idx++) {
						string checkmarkobjectname = string.Format("OverLimit{0}", idx+1);
						GameObject objlimit = overlimitObj.transform.Find(checkmarkobjectname).gameObject;
						UISprite spback = objlimit.gameObject.transform.Find("Background").GetComponent<UISprite>() as UISprite;
						UISprite sp = objlimit.gameObject.transform.Find("Checkmark").GetComponent<UISprite>() as UISprite;
						if(carMaxOverLimit >= idx+1) {
							NGUITools.SetActive(spback.gameObject, true);
							sp.spriteName = string.Empty;
							//オーバーリミットしている
							if(carOverLimit >= idx+1) {
								//青
								sp.spriteName = "grge_sell_count_blue";
								(sp.gameObject.GetComponent<TweenAlpha>() as TweenAlpha).Play(false);
								//戦力アップウインチボタン表示ON処理
								if(carMaxOverLimit == carOverLimit && carOverLimit == idx+1 && carUnique.spriteName == "grge_sell_count_wing_nm" &&
									nextCarNoCardCount > 0) {
									// The extra unique icon appears only on the last done slot. It
									// needs all overlimits done, a unique icon of
									// grge_sell_count_wing_nm, and cards of the version ending in
									// 2. The cell then also reports an available overlimit.
									NGUITools.SetActive(carUniqueEx, true);
									itemtrigger.isEnableOverLimit = true;
								}
							}
							//まだのこり
							else if(carEnableOverLimit > 0 && !isOverLimitFlag) {
								if(nextCarNoCardCount > 0)	{
									itemtrigger.isEnableOverLimit = true;
									sp.spriteName = "grge_sell_count_orange";
								} else if(nextCarNoCount > 0) {
									//つけられる
									itemtrigger.isEnableOverLimit = true;
									sp.spriteName = "grge_sell_count_blue";
								}
								// Set even when neither card count is positive, so at most one
								// slot is ever checked for the open mark.
								isOverLimitFlag = true;
							}
						} else {
							NGUITools.SetActive(objlimit, false);
						}
					}
					
					carItemIndex += 1;
				} else {
					// Empty cell: the buy button shows, the car number 1000 makes car lookups pass
					// over it, and alpha 0 hides the icon.
					NGUITools.SetActive(buyBtn.gameObject, true);
					itemtrigger.selectedCarNo = 1000;
					NGUITools.SetActive(cardInfo,false);
					thumb.alpha = 0f;
				}
			}
			mScrollList.Add(rowlist);
		}
		GetComponent<UIGrid>().Reposition();	//Gridの再配置
		
		if(scrollListComplete != null) {
			if(scrollItemCount == 0 || curScrollItemIndex == scrollItemCount) {
				scrollListComplete();
				
			}
		}
	}
	
	//オーバーリミットボタンの表示処理
	public bool ChangeOverLimitCount(short carNo) {
		// Redraws the overlimit slots of cells holding the base version or the version ending in 2
		// of carNo. It returns isEnableOverLimit of the last matched cell, or false when no cell
		// matched. All counts are read once for carNo before the scan, so every matched cell is
		// drawn from the same values.
		bool isOverLimitFlag = false;
		
		// Example: carNo 1232 gives curCarNo 1231 and nextCarNo 1231/10*10+2 = 1232.
		int curCarNo = (carNo/10)*10 +1;
		int carMaxOverLimit = garageDataManager.GetCarMaxOverLimitCount(carNo);
		int carOverLimit = garageDataManager.GetCarOverLimitCount(carNo);
		int carEnableOverLimit = garageDataManager.GetCarEnableOverLimit(carNo);
		
		int nextCarNo =  (curCarNo/10 * 10) +2;
		int nextCarNoCardCount = garageDataManager.GetCarCardCount((short)nextCarNo);
		// Card count for the base version, used the way ShowCarScrollList uses nextCarNoCount.
		int carNoCardCount =  garageDataManager.GetCarCardCount((short)curCarNo);	//	現在カードで表示されているCARの所持枚数取得
		
		foreach (GameObject clone in mScrollList) {
			for (int n = 0; n < GarageScrollGroupNum; n++){
				string itemname = string.Format("CarItem{0}", n);
				GameObject subobj = clone.transform.Find(itemname).gameObject;
				GameObject cardInfo=subobj.transform.Find("UI-CarInfo").gameObject;
				GameObject overlimitObj = cardInfo.transform.Find("UI-OverLimit").gameObject;
				CardListItemTrigger itemtrigger=subobj.GetComponent<CardListItemTrigger>();
				// Matches cells holding either version. Only the matched cell has
				// isEnableOverLimit cleared. The break then leaves only the inner loop, so later
				// rows are also scanned.
				if( curCarNo == itemtrigger.selectedCarNo || nextCarNo == itemtrigger.selectedCarNo) {
					itemtrigger.isEnableOverLimit = false;
					
					// When the version ending in 2 is requested and the cell still holds the base
					// version, the cell switches to carNo, so later lookups by the new number find
					// it.
					if(curCarNo == itemtrigger.selectedCarNo && carNo == nextCarNo) {
						itemtrigger.selectedCarNo = carNo;
					}
					
					UISprite carUnique = cardInfo.transform.Find("UniqueCarIcon").GetComponent<UISprite>();
					// The unique icon is redrawn for carNo, so the grge_sell_count_wing_nm check
					// below uses the new version's icon name.
					carUnique.spriteName = GarageDataManager.GetScrollCardIconName(carNo);
					//戦力アップウインチボタン表示ON処理を最低レベルに戻して
					GameObject carUniqueEx = cardInfo.transform.Find("UniqueCarIconEx").gameObject;
					NGUITools.SetActive(carUniqueEx, false);
					
					
					bool isOverLimitFlag2 = false;
					// Uses the same slot rules as ShowCarScrollList, except that slots beyond the
					// maximum are left as they were instead of being hidden.
					for(int idx = 0;idx < 3;idx++) {
						string checkmarkobjectname = string.Format("OverLimit{0}", idx+1);
						GameObject objlimit = overlimitObj.transform.Find(checkmarkobjectname).gameObject;
						UISprite spback = objlimit.gameObject.transform.Find("Background").GetComponent<UISprite>() as UISprite;
						UISprite sp = objlimit.gameObject.transform.Find("Checkmark").GetComponent<UISprite>() as UISprite;
						if(carMaxOverLimit >= idx+1) {
							NGUITools.SetActive(spback.gameObject, true);
							sp.spriteName = string.Empty;
							if(carOverLimit >= idx+1) {
								sp.spriteName = "grge_sell_count_blue";
								(sp.gameObject.GetComponent<TweenAlpha>() as TweenAlpha).Play(false);
								//戦力アップウインチボタン表示ON処理
								if(carMaxOverLimit == carOverLimit && carOverLimit == idx+1 && carUnique.spriteName == "grge_sell_count_wing_nm" &&
									nextCarNoCardCount > 0) {
									itemtrigger.isEnableOverLimit = true;
									NGUITools.SetActive(carUniqueEx, true);
								}
							}
							//まだのこり
							else if(carEnableOverLimit > 0 && !isOverLimitFlag2) {
								if(nextCarNoCardCount > 0) {
									itemtrigger.isEnableOverLimit = true;
									sp.spriteName = "grge_sell_count_orange";
								} else if(carNoCardCount > 0) {
									//つけられる
									itemtrigger.isEnableOverLimit = true;
									sp.spriteName = "grge_sell_count_blue";
								}
								isOverLimitFlag2 = true;
							}
						}
					}
					
					// Later matches overwrite this, so the result comes from the last matching
					// cell scanned.
					isOverLimitFlag = itemtrigger.isEnableOverLimit;
					break;
				}
			}
		}
		return isOverLimitFlag;	
	}
	
	/// <summary>
	/// Builds a one-row preview of race cars. The first cell starts selected. Each filled cell
	/// shows a fixed level 1, grade 1 stars, a full gas bar and no overlimit slots. A cell gets
	/// grge_sell_ok and the match label when the car supports any track type in trackTypeList.
	/// Entries past the eighth are not shown, and the method has no completion check of its own.
	/// </summary>
	public void ShowRaceCarDummyScollList(List<short> list, List<int> trackTypeList) {
		InitInstance();
		
		RemoveScrollList();
		
		//この画面専用の拡縮率の取得
		ratioScaleX = GameObject.Find("Panel-Popup").gameObject.transform.localScale.x;
		ratioScaleY = GameObject.Find("Panel-Popup").gameObject.transform.localScale.y;
		
		//親オブジェクトの描画位置調整
		float afterscalepos;
		//すべてのUIのセンタリング右から 1180/2=590、クリッピングによる左から 1900-180*2= 1540 差分 1540-590=950x2=1900、さらに左からの再クリッピングで左余白150として1900-150=1750 左端から1180+75付近を基準Centerとする = 250 = 0
		afterscalepos = 0 * ratioScaleX;	//修正X座標値
		
		this.transform.parent.localPosition = new Vector3(afterscalepos, 70f, 0);
		UIPanel myitempanel = this.transform.parent.GetComponent<UIPanel>();
		myitempanel.baseClipRegion = new Vector4(0, 0, 1180*ratioScaleX, 400*ratioScaleY); 
		this.transform.localScale = new Vector3(ratioScaleX,ratioScaleY, 0);	//拡縮率も調整しないとアンカー変更してもだめらしい
		this.transform.localPosition = new Vector3(0*ratioScaleX,198*ratioScaleY,0);
		
		//リストの必要行数
		int numofrow = 1;
		
		int carItemIndex = 0;
		for(int row = 0; row < numofrow; row++){
			//横1行のアイテム追加
			GameObject rowlist = Object.Instantiate(Item,new Vector3(0,0,0),Quaternion.identity) as GameObject;
			rowlist.transform.parent = transform;
			rowlist.transform.localScale = new Vector3(1, 1, 1);
			
			//１つあたりの必要個数分、アイテムを1つずつ扱う
			for(int n=0; n< GarageScrollGroupNum; n++){
				//アイテム非表示
				string itemname = string.Format("CarItem{0}", n);
				GameObject moveditem = rowlist.transform.Find(itemname).gameObject;
				GameObject cardInfo=moveditem.transform.Find("UI-CarInfo").gameObject;
				UIToggle itemSelectToggle = moveditem.transform.Find("Toggle").GetComponent<UIToggle>();
				// Only the first cell is preselected.
				if(n == 0) {
					itemSelectToggle.value = true;
				} else {
					itemSelectToggle.value = false;
				}
				UIButton buyBtn = moveditem.transform.Find ("Btn-Buy").GetComponent<UIButton>();
				UITexture thumb = moveditem.transform.Find("Texture_Icon").GetComponent<UITexture>() as UITexture;
				
				//購入状況に応じたアイテムの背景やラベルの表示
				if(carItemIndex <= list.Count - 1) {
					NGUITools.SetActive(buyBtn.gameObject, false);
					NGUITools.SetActive(cardInfo, true);
					
					UISprite carIcon = cardInfo.transform.Find("CarDecoIcon").GetComponent<UISprite>();
					UISprite crown = cardInfo.transform.Find("Crown").GetComponent<UISprite>();
					GameObject overlimitObj = cardInfo.transform.Find("UI-OverLimit").gameObject;
					UISprite carUnique = cardInfo.transform.Find("UniqueCarIcon").GetComponent<UISprite>();
					UILabel crownLabel = cardInfo.transform.Find("Label-Match").GetComponent<UILabel>();
					
					carUnique.spriteName = "grge_sell_count_wing_nm";
					
					carIcon.spriteName = "grge_sell_deco";
					NGUITools.SetActive(crown.gameObject, false);
					NGUITools.SetActive(crownLabel.gameObject, false);
					//　選択時に背景色を変える為にToggleのグループを指定
					itemSelectToggle.group = 1;
					
					short carNo = (short)((list[carItemIndex]/10)*10+1);
					
					//現在表示されているカードの中の車の写真を読み込み
					string loadFileName = string.Format("{0}",carNo);
					StartCoroutine(LoadCarIcon(thumb, loadFileName));
					
					int ownerCarLevel = 1;
					int carGrade = 1;
					
					UISlider gasSlider = cardInfo.transform.Find("Gas-Bar").GetComponent<UISlider>();
					UILabel levelLabel = cardInfo.transform.Find("Label-Level").GetComponent<UILabel>();
					gasSlider.value = 1f;
					levelLabel.text = string.Format("{0}", ownerCarLevel);
					
					UISprite star = cardInfo.transform.Find("Grade").GetComponent<UISprite>();
					star.spriteName = string.Format("popup_c{0}",(carGrade-1) );
					
					//オーバーリミット判別
					for(int idx = 0;idx < 3;idx++){
						string checkmarkobjectname = string.Format("OverLimit{0}", idx+1);
						GameObject objlimit = overlimitObj.transform.Find(checkmarkobjectname).gameObject;
						NGUITools.SetActive(objlimit, false);
					}
					
					// Builds the track support list. Each of four game data properties that equals
					// 1 adds a track index: 472 gives 0, 474 gives 1, 473 gives 2, 475 gives 3.
					game_car_info gameData = garageDataManager.GetGameCarInfo(carNo);
					List<int> trackTypes = new List<int>();
					if(gameData.GetPropTable(472) == 1) {
						trackTypes.Add(0);
					}
					if(gameData.GetPropTable(474) == 1) {
						trackTypes.Add(1);
					}
					if(gameData.GetPropTable(473) == 1) {
						trackTypes.Add(2);
					}
					if(gameData.GetPropTable(475) == 1) {
						trackTypes.Add(3);
					}
					
					// Marks the cell if any requested type is supported. The break leaves only the
					// inner foreach, and later matches set the same state again. Example:
					// trackTypeList {2} with car flags giving {0,2} marks the cell.
					for(int lp = 0; lp < trackTypeList.Count; lp++) {
						foreach(int trackType in trackTypes) {
							if( trackTypeList[lp] == trackType) {
								carIcon.spriteName = "grge_sell_ok";
								NGUITools.SetActive(crownLabel.gameObject, true);
								break;
							}
						}
					}
					
					
					carItemIndex += 1;
				} else {
					// Empty cells show the buy button and hide the icon; their trigger is left
					// unchanged here.
					NGUITools.SetActive(buyBtn.gameObject, true);
					NGUITools.SetActive(cardInfo,false);
					thumb.alpha = 0f;
				}
			}
			mScrollList.Add(rowlist);
		}
		GetComponent<UIGrid>().Reposition();	//Gridの再配置
		
	}
	
	/// <summary>
	/// Works like ShowCarScrollList, except that the crown is always hidden, level 0 cars are
	/// dimmed with a blank level, and cells get the track match mark as in
	/// ShowRaceCarDummyScollList.
	/// </summary>
	public void ShowRaceCarScrollList(List<short> list, List<int> trackTypeList) {
		InitInstance();
		
		RemoveScrollList();
		
		curScrollItemIndex = 0;
		//カードのアイテムアイコン数
		scrollItemCount = list.Count;
		
		//この画面専用の拡縮率の取得
		ratioScaleX = GameObject.Find("Panel-Popup").gameObject.transform.localScale.x;
		ratioScaleY = GameObject.Find("Panel-Popup").gameObject.transform.localScale.y;
		
		//親オブジェクトの描画位置調整
		float afterscalepos;
		//すべてのUIのセンタリング右から 1180/2=590、クリッピングによる左から 1900-180*2= 1540 差分 1540-590=950x2=1900、さらに左からの再クリッピングで左余白150として1900-150=1750 左端から1180+75付近を基準Centerとする = 250 = 0
		afterscalepos = 0 * ratioScaleX;	//修正X座標値
		
		this.transform.parent.localPosition = new Vector3(afterscalepos, 70f, 0);
		UIPanel myitempanel = this.transform.parent.GetComponent<UIPanel>();
		myitempanel.baseClipRegion = new Vector4(0, 0, 1180*ratioScaleX, 400*ratioScaleY); 
		this.transform.localScale = new Vector3(ratioScaleX,ratioScaleY, 0);	//拡縮率も調整しないとアンカー変更してもだめらしい
		this.transform.localPosition = new Vector3(0*ratioScaleX,198*ratioScaleY,0);
		
		
		//リストの必要行数
		int numofrow = list.Count/GarageScrollGroupNum;
		int lastnumofrow = list.Count%GarageScrollGroupNum;
		if(lastnumofrow != 0){
			numofrow +=1;
		}
		if(numofrow == 0)
		{
			numofrow = 1;
		}
		int carItemIndex = 0;
		for(int row=0; row<numofrow; row++){
			//横1行のアイテム追加
			GameObject rowlist = Object.Instantiate(Item,new Vector3(0,0,0),Quaternion.identity) as GameObject;
			rowlist.transform.parent = transform;
			rowlist.transform.localScale = new Vector3(1, 1, 1);
			
			//１つあたりの必要個数分、アイテムを1つずつ扱う
			for(int n = 0; n < GarageScrollGroupNum; n++){
				//アイテム非表示
				string itemname = string.Format("CarItem{0}", n);
				GameObject moveditem = rowlist.transform.Find(itemname).gameObject;
				GameObject cardInfo=moveditem.transform.Find("UI-CarInfo").gameObject;
				UIToggle itemSelectToggle = moveditem.transform.Find("Toggle").GetComponent<UIToggle>();
				itemSelectToggle.value = false;
				CardListItemTrigger itemtrigger=moveditem.GetComponent<CardListItemTrigger>();
				itemtrigger.userNo = -1;
				itemtrigger.isEnableOverLimit = false;
				UIButton buyBtn = moveditem.transform.Find ("Btn-Buy").GetComponent<UIButton>();
				UITexture thumb = moveditem.transform.Find("Texture_Icon").GetComponent<UITexture>() as UITexture;
				
				//購入状況に応じたアイテムの背景やラベルの表示
				if(carItemIndex <= list.Count - 1) {
					NGUITools.SetActive(buyBtn.gameObject, false);
					NGUITools.SetActive(cardInfo, true);
					
					short carNo = (short)((list[carItemIndex]/10)*10+1);
					//現在表示されているカードの中の車の写真を読み込み
					string loadFileName = string.Format("{0}",carNo);
					StartCoroutine(LoadCarIcon(thumb, loadFileName));
					
					
					UISprite carIcon = cardInfo.transform.Find("CarDecoIcon").GetComponent<UISprite>();
					UISprite crown = cardInfo.transform.Find("Crown").GetComponent<UISprite>();
					GameObject overlimitObj = cardInfo.transform.Find("UI-OverLimit").gameObject;
					
					UISprite carUnique = cardInfo.transform.Find("UniqueCarIcon").GetComponent<UISprite>();
					carUnique.spriteName = GarageDataManager.GetScrollCardIconName(list[carItemIndex]);
					//初期状態はスクロールのオーバーリミットは表示しない
					GameObject carUniqueEx = cardInfo.transform.Find("UniqueCarIconEx").gameObject;
					NGUITools.SetActive(carUniqueEx, false);
					
					UILabel crownLabel = cardInfo.transform.Find("Label-Match").GetComponent<UILabel>();
					
					carIcon.spriteName = "grge_sell_deco";
					NGUITools.SetActive(crownLabel.gameObject, false);
					//　選択時に背景色を変える為にToggleのグループを指定
					itemSelectToggle.group = 1;
					
					int carGrade = GarageDataManager.GetCarGrade(carNo);
					NGUITools.SetActive(crown.gameObject, false);
					itemtrigger.selectedCarNo= list[carItemIndex];
					int carLevel = garageDataManager.GetCarLevel(list[carItemIndex]);
					player_car_info playerCarInfo = garageDataManager.GetPlayerCarInfo(list[carItemIndex]);
					int curGas = playerCarInfo.GetPropTable(724);
					int maxGas = playerCarInfo.GetPropTable(722);
					UISlider gasSlider = cardInfo.transform.Find("Gas-Bar").GetComponent<UISlider>();
					UILabel levelLabel = cardInfo.transform.Find("Label-Level").GetComponent<UILabel>();
					
					gasSlider.value = (float)curGas/maxGas;
					
					// Level 0 gives a blank label and an icon at 0.3 alpha. LoadCarIcon sets the
					// texture but not the alpha, so the dimming stays after the icon loads.
					if(carLevel == 0) {
						levelLabel.text = string.Empty;
						thumb.alpha = 0.3f;
					} else {
						levelLabel.text = string.Format("{0}", carLevel);
						thumb.alpha = 1f;
					}
					
					int carMaxOverLimit = garageDataManager.GetCarMaxOverLimitCount(list[carItemIndex]);
					int carOverLimit = garageDataManager.GetCarOverLimitCount(list[carItemIndex]);
					int carEnableOverLimit = garageDataManager.GetCarEnableOverLimit(list[carItemIndex]);
					// Like ShowCarScrollList, this holds the card count for the base carNo.
					int nextCarNoCount = garageDataManager.GetCarCardCount(carNo);
					
					int nextCarNo =  (carNo/10 * 10) +2;
					int nextCarNoCardCount = garageDataManager.GetCarCardCount((short)nextCarNo);
					UISprite star = cardInfo.transform.Find("Grade").GetComponent<UISprite>();
					star.spriteName = string.Format("popup_c{0}",(carGrade-1) );
					
					bool isOverLimitFlag = false;
					for(int idx = 0;idx < 3;idx++) {
						string checkmarkobjectname = string.Format("OverLimit{0}", idx+1);
						GameObject objlimit = overlimitObj.transform.Find(checkmarkobjectname).gameObject;
						UISprite spback = objlimit.gameObject.transform.Find("Background").GetComponent<UISprite>() as UISprite;
						UISprite sp = objlimit.gameObject.transform.Find("Checkmark").GetComponent<UISprite>() as UISprite;
						if(carMaxOverLimit >= idx+1) {
							NGUITools.SetActive(spback.gameObject, true);
							sp.spriteName = string.Empty;
							//オーバーリミットしている
							if(carOverLimit >= idx+1) {
								//青
								sp.spriteName = "grge_sell_count_blue";
								(sp.gameObject.GetComponent<TweenAlpha>() as TweenAlpha).Play(false);
								//戦力アップウインチボタン表示ON処理
								if(carMaxOverLimit == carOverLimit && carOverLimit == idx+1 && carUnique.spriteName == "grge_sell_count_wing_nm" &&
									nextCarNoCardCount > 0) {
									
									itemtrigger.isEnableOverLimit = true;
									NGUITools.SetActive(carUniqueEx, true);
								}
							}
							//まだのこり
							else if(carEnableOverLimit > 0 && !isOverLimitFlag) {
								if(nextCarNoCardCount > 0) {
									itemtrigger.isEnableOverLimit = true;
									sp.spriteName = "grge_sell_count_orange";
								} else if(nextCarNoCount > 0) {
									//つけられる
									itemtrigger.isEnableOverLimit = true;
									sp.spriteName = "grge_sell_count_blue";
								}
								isOverLimitFlag = true;
							}
						} else {
							NGUITools.SetActive(objlimit, false);
						}
					}
					
					game_car_info gameData = garageDataManager.GetGameCarInfo(carNo);
					List<int> trackTypes = new List<int>();
					if(gameData.GetPropTable(472) == 1) {
						trackTypes.Add(0);
					}
					if(gameData.GetPropTable(474) == 1) {
						trackTypes.Add(1);
					}
					if(gameData.GetPropTable(473) == 1) {
						trackTypes.Add(2);
					}
					if(gameData.GetPropTable(475) == 1) {
						trackTypes.Add(3);
					}
					
					for(int lp = 0; lp < trackTypeList.Count; lp++) {
						foreach(int trackType in trackTypes) {
							if( trackTypeList[lp] == trackType) {
								carIcon.spriteName = "grge_sell_ok";
								NGUITools.SetActive(crownLabel.gameObject, true);
								break;
							}
						}
					}
					
					
					carItemIndex += 1;
				} else {
					NGUITools.SetActive(buyBtn.gameObject, true);
					itemtrigger.selectedCarNo= 1000;
					NGUITools.SetActive(cardInfo,false);
					thumb.alpha = 0f;
				}
			}
			mScrollList.Add(rowlist);
		}
		
		GetComponent<UIGrid>().Reposition();	//Gridの再配置
		
		if(scrollListComplete != null) {
			if(scrollItemCount == 0 || curScrollItemIndex == scrollItemCount) {
				scrollListComplete();
				
			}
		}
	}
	
	
	/// <summary>
	/// Starts the gas bar animation on the first cell whose car number equals carNo. If no cell
	/// matches, nothing animates and spendGasSuccess is never raised. The values go into fields
	/// because RunGasolineTimer is invoked again by name and takes no arguments.
	/// </summary>
	public void SpendGasBar(int maxGas, int targetGas, int beforeGas, short carNo) {
		mMaxGas = maxGas;
		mBeforeCurGas = beforeGas;
		mTargetGas = targetGas;
		
		foreach (GameObject clone in mScrollList){
			for (int n=0; n< GarageScrollGroupNum; n++){
				string itemname = string.Format("CarItem{0}", n);
				GameObject subobj = clone.transform.Find(itemname).gameObject;
				GameObject changeitem = subobj.transform.Find("UI-CarInfo").gameObject;
				CardListItemTrigger itemtrigger=subobj.GetComponent<CardListItemTrigger>();
				if(carNo == itemtrigger.selectedCarNo){
					// Keeps the matched slider in a field for RunGasolineTimer.
					changeSlider = changeitem.transform.Find("Gas-Bar").GetComponent<UISlider>();
					
					RunGasolineTimer();
					
					//ここでガソリンのゲージをへらす
					return;
				}
			}
		}
	}
	
	/// <summary>
	/// Moves the slider down one unit per call. Each step is scheduled again through Invoke with
	/// zero delay instead of a loop, so the steps happen on later calls rather than all at once.
	/// Example: before 50, target 47, maximum 100 gives 0.50, 0.49, 0.48, 0.47, then the final set
	/// and the event. If before is already at or below target, the slider jumps straight to the
	/// target. spendGasSuccess is called without a null check, so a subscriber must be attached
	/// first.
	/// </summary>
	private void RunGasolineTimer() {
		changeSlider.value = (float)mBeforeCurGas/(float)mMaxGas;
		
		if(mBeforeCurGas > mTargetGas) {
			mBeforeCurGas -= 1;
			Invoke("RunGasolineTimer", 0f);
		} else {
			// CancelInvoke stops every pending Invoke on this component, not only this timer.
			CancelInvoke();
			changeSlider.value = (float)mTargetGas/(float)mMaxGas;
			spendGasSuccess();
		}
	}
	
	/// <summary>
	/// Builds the rental car list from a dictionary whose keys are stored as userNo, the value
	/// AttachRentItem matches against playerNo. Property 555 gives the car number and 324 the
	/// level. The overlimit count comes from GetRentCarOverLimitCount with property 325. The gas
	/// bar is hidden, and the buy button is hidden on every cell, including empty ones.
	/// </summary>
	public void ShowRentCarScrollList(Dictionary<long, player_clan_rent_car_info> dic, List<int> trackTypeList) {
		InitInstance();
		
		RemoveScrollList();

		//この画面専用の拡縮率の取得
		ratioScaleX = GameObject.Find("Panel-Popup").gameObject.transform.localScale.x;
		ratioScaleY = GameObject.Find("Panel-Popup").gameObject.transform.localScale.y;
		
		//親オブジェクトの描画位置調整
		float afterscalepos;
		//すべてのUIのセンタリング右から 1180/2=590、クリッピングによる左から 1900-180*2= 1540 差分 1540-590=950x2=1900、さらに左からの再クリッピングで左余白150として1900-150=1750 左端から1180+75付近を基準Centerとする = 250 = 0
		afterscalepos = 0 * ratioScaleX;	//修正X座標値
		
		this.transform.parent.localPosition = new Vector3(afterscalepos, 70f, 0);
		UIPanel myitempanel = this.transform.parent.GetComponent<UIPanel>();
		myitempanel.baseClipRegion = new Vector4(0, 0, 1180*ratioScaleX, 400*ratioScaleY); 
		this.transform.localScale = new Vector3(ratioScaleX, ratioScaleY ,0);	//拡縮率も調整しないとアンカー変更してもだめらしい
		this.transform.localPosition = new Vector3(0*ratioScaleX, 198*ratioScaleY ,0);
		
		// Keys are copied in dictionary enumeration order, which sets the cell order.
		// scrollItemCount is the key count because each filled cell loads one icon.
		List<long> list = new List<long>();
		
		foreach(var pair in dic) {
			list.Add(pair.Key);
		}
		
		scrollItemCount = list.Count;
		//リストの必要行数
		int numofrow = list.Count/GarageScrollGroupNum;
		int lastnumofrow = list.Count%GarageScrollGroupNum;
		if(lastnumofrow != 0){
			numofrow +=1;
		}
		if(numofrow == 0)
		{
			numofrow = 1;
		}
		
		int carItemIndex = 0;
		for(int row=0; row < numofrow; row++){
			//横1行のアイテム追加
			GameObject rowlist = Object.Instantiate(Item,new Vector3(0,0,0),Quaternion.identity) as GameObject;
			rowlist.transform.parent = transform;
			rowlist.transform.localScale = new Vector3(1, 1, 1);
			
			//１つあたりの必要個数分、アイテムを1つずつ扱う
			for(int n=0; n < GarageScrollGroupNum; n++){
				//アイテム非表示
				string itemname = string.Format("CarItem{0}", n);
				GameObject moveditem = rowlist.transform.Find(itemname).gameObject;
				GameObject cardInfo=moveditem.transform.Find("UI-CarInfo").gameObject;
				UIToggle itemSelectToggle = moveditem.transform.Find("Toggle").GetComponent<UIToggle>();
				itemSelectToggle.value = false;
				CardListItemTrigger itemtrigger=moveditem.GetComponent<CardListItemTrigger>();
				UITexture thumb = moveditem.transform.Find("Texture_Icon").GetComponent<UITexture>() as UITexture;
				UIButton buyBtn = moveditem.transform.Find("Btn-Buy").GetComponent<UIButton>();
				NGUITools.SetActive(buyBtn.gameObject, false);
				//購入状況に応じたアイテムの背景やラベルの表示
				if(carItemIndex <= list.Count - 1) {
					NGUITools.SetActive(cardInfo, true);
					
					UISprite carIcon = cardInfo.transform.Find("CarDecoIcon").GetComponent<UISprite>();
					UISprite crown = cardInfo.transform.Find("Crown").GetComponent<UISprite>();
					GameObject overlimitObj = cardInfo.transform.Find("UI-OverLimit").gameObject;
					
					UISprite carUnique = cardInfo.transform.Find("UniqueCarIcon").GetComponent<UISprite>();
					carUnique.spriteName = GarageDataManager.GetScrollCardIconName((short)list[carItemIndex]);
					UILabel crownLabel = cardInfo.transform.Find("Label-Match").GetComponent<UILabel>();
					
					NGUITools.SetActive(crownLabel.gameObject, false);
					
					carIcon.spriteName = "grge_sell_deco";
					NGUITools.SetActive(crown.gameObject, false);
					//　選択時に背景色を変える為にToggleのグループを指定
					itemSelectToggle.group = 1;
					
					// The value is looked up by a key taken from the same dictionary, so it is
					// always present.
					player_clan_rent_car_info clan = dic[list[carItemIndex]];
					int carno = clan.GetPropTable(555);
					itemtrigger.userNo = list[carItemIndex];
					//現在表示されているカードの中の車の写真を読み込み
					string loadFileName = string.Format("{0}",carno);
					StartCoroutine(LoadCarIcon(thumb, loadFileName));
					
					int ownerCarLevel = clan.GetPropTable(324);
					// The grade and the overlimit maximum come from the rented car's number.
					int carGrade = GarageDataManager.GetCarGrade((short)carno);
					
					int carMaxOverLimit = garageDataManager.GetCarMaxOverLimitCount((short)carno);
					int carOverLimit = garageDataManager.GetRentCarOverLimitCount((short)carno, clan.GetPropTable(325));
					
					UILabel levelLabel = cardInfo.transform.Find("Label-Level").GetComponent<UILabel>();
					UISlider gasSlider =  cardInfo.transform.Find("Gas-Bar").GetComponent<UISlider>();
					NGUITools.SetActive(gasSlider.gameObject, false);
					
					// Level 0 gives a blank label and an icon at 0.3 alpha, the same as in the
					// race list.
					if(ownerCarLevel == 0) {
						levelLabel.text = string.Empty;
						thumb.alpha = 0.3f;
					} else {
						levelLabel.text = string.Format("{0}", ownerCarLevel);
						thumb.alpha = 1f;
					}
					
					UISprite star = cardInfo.transform.Find("Grade").GetComponent<UISprite>();
					star.spriteName = string.Format("popup_c{0}",(carGrade-1) );
					
					// Only done overlimits are drawn. This list has no open-slot mark and no extra
					// unique icon.
					for(int idx = 0;idx < 3;idx++){
						string checkmarkobjectname = string.Format("OverLimit{0}", idx+1);
						GameObject objlimit = overlimitObj.transform.Find(checkmarkobjectname).gameObject;
						UISprite spback = objlimit.gameObject.transform.Find("Background").GetComponent<UISprite>() as UISprite;
						UISprite sp = objlimit.gameObject.transform.Find("Checkmark").GetComponent<UISprite>() as UISprite;
						if(carMaxOverLimit >= idx+1) {
							NGUITools.SetActive(spback.gameObject, true);
							sp.spriteName = string.Empty;
							//オーバーリミットしている
							if(carOverLimit >= idx+1) {
								//青
								sp.spriteName = "grge_sell_count_blue";
								(sp.gameObject.GetComponent<TweenAlpha>() as TweenAlpha).Play(false);
							}
						} else {
							NGUITools.SetActive(objlimit, false);
						}
					}
					
					List<int> trackTypes = new List<int>();
					game_car_info gameData = garageDataManager.GetGameCarInfo((short)carno);
					if(gameData.GetPropTable(472) == 1) {
						trackTypes.Add(0);
					}
					if(gameData.GetPropTable(474) == 1) {
						trackTypes.Add(1);
					}
					if(gameData.GetPropTable(473) == 1) {
						trackTypes.Add(2);
					}
					if(gameData.GetPropTable(475) == 1) {
						trackTypes.Add(3);
					}
					
					for(int lp = 0; lp < trackTypeList.Count; lp++) {
						foreach(int trackType in trackTypes) {
							if( trackTypeList[lp] == trackType) {
								carIcon.spriteName = "grge_sell_ok";
								NGUITools.SetActive(crownLabel.gameObject, true);
								break;
							}
						}
					}
					
					carItemIndex += 1;
				} else {
					// Empty cells get -1, so DetachCarItem clears their toggles. isEnableOverLimit
					// and userNo are not reset here.
					itemtrigger.selectedCarNo = -1;
					NGUITools.SetActive(cardInfo,false);
					thumb.alpha = 0f;
				}
			}
			mScrollList.Add(rowlist);
		}
		GetComponent<UIGrid>().Reposition();	//Gridの再配置
		
		if(scrollListComplete != null) {
			if(scrollItemCount == 0 || curScrollItemIndex == scrollItemCount) {
				scrollListComplete();
				
			}
		}
	}
	
	/// <summary>
	/// Loads the texture named fileName from the "CarIcon" group through AssetBundleManager and
	/// waits for that coroutine to finish. The callback gives the texture a new Unlit/Transparent
	/// Colored material, assigns it and shows the object. A texture destroyed before loading ends
	/// compares equal to null, so it is skipped and not counted.
	/// </summary>
	IEnumerator LoadCarIcon(UITexture carTexture, string fileName) {
		yield return StartCoroutine(AssetBundleManager.instance.LoadTexture(
			"CarIcon",fileName,
			(Texture2D texture) => {
				//現在表示されているカードの中の車の写真を読み込み
				if(carTexture != null) {
					carTexture.material = new Material(Shader.Find ("Unlit/Transparent Colored"));
					carTexture.mainTexture = texture;
					NGUITools.SetActive(carTexture.gameObject, true);
					//スクロールの完了判定追加した
					
					if(scrollListComplete != null) {
						// This counts loaded icons only while a listener is attached. The
						// completion check in the Show methods compares this count with
						// scrollItemCount right after building the grid. Icons that finish loading
						// later bump the count, which is compared again below.
						curScrollItemIndex += 1;
					}
				}
			}));
		// Runs after the Show method has returned, so icons that finished after its check complete
		// the list here.
		if(scrollListComplete != null && curScrollItemIndex == scrollItemCount) {
			scrollListComplete();
		}
	}
	
	
	/// <summary>
	/// Selects the cell whose userNo equals playerNo, centres the grid on its row with
	/// UICenterOnChild, and stops at the first match. Only the rent list stores real player
	/// numbers; the car lists store -1.
	/// </summary>
	public void AttachRentItem(long playerNo) {
		int groupnum = GarageScrollGroupNum;
		
		foreach (GameObject clone in mScrollList) {
			for (int n = 0; n < groupnum; n++) {
				string itemname = string.Format("CarItem{0}", n);
				GameObject subobj = clone.transform.Find(itemname).gameObject;
				UIToggle itemSelectToggle = subobj.transform.Find("Toggle").GetComponent<UIToggle>();
				CardListItemTrigger itemtrigger = subobj.GetComponent<CardListItemTrigger>();
				
				if(playerNo == itemtrigger.userNo) {
					itemSelectToggle.value = true;
					UIGrid grid = this.GetComponent<UIGrid>();
					UICenterOnChild centerOnChild = grid.GetComponent<UICenterOnChild>();
					centerOnChild.CenterOn(clone.transform); //Make sure to add a collider with height and width
					return;
				} 
			}
		}
	}
	
	/// <summary>
	/// Clears the toggle of every cell whose userNo is -1. In the car and race lists, that is every
	/// cell.
	/// </summary>
	public void DetachRentItem() {
		int groupnum = GarageScrollGroupNum;
		
		foreach (GameObject clone in mScrollList) {
			for (int n = 0; n < groupnum; n++) {
				string itemname = string.Format("CarItem{0}", n);
				GameObject subobj = clone.transform.Find(itemname).gameObject;
				UIToggle itemSelectToggle = subobj.transform.Find("Toggle").GetComponent<UIToggle>();
				CardListItemTrigger itemtrigger = subobj.GetComponent<CardListItemTrigger>();
				
				if(itemtrigger.userNo == -1) {
					itemSelectToggle.value = false;
				} 
			}
		}
	}
	
	/// <summary>
	/// Selects the first card cell holding cardNo, shows or hides its NewIcon according to isNew,
	/// and centres the grid on its row. It looks up CardItem children, so it only works on card
	/// rows.
	/// </summary>
	public void AttachCardItem(short cardNo, bool isNew) {
		int groupnum = GarageScrollGroupNum;
		
		foreach (GameObject clone in mScrollList) {
			for (int n = 0; n < groupnum; n++){
				string itemname = string.Format("CardItem{0}", n);
				GameObject subobj = clone.transform.Find(itemname).gameObject;
				UIToggle itemSelectToggle = subobj.transform.Find("Toggle-Select").GetComponent<UIToggle>();
				SelectPartsItemTrigger itemtrigger=subobj.GetComponent<SelectPartsItemTrigger>();
				if(cardNo == itemtrigger.selectedPartNo) {
					GameObject cardInfo = subobj.transform.Find("UI-CardInfo").gameObject;
					UISprite NewIcon= cardInfo.transform.Find("NewIcon").GetComponent<UISprite>();
					NGUITools.SetActive(NewIcon.gameObject, isNew);
					itemSelectToggle.value = true;
					UIGrid grid = this.GetComponent<UIGrid>();
					UICenterOnChild centerOnChild = grid.GetComponent<UICenterOnChild>();
					centerOnChild.CenterOn(clone.transform); //Make sure to add a collider with height and width
					return;
				} 
			}
		}
	}
	
	/// <summary>
	/// Selects the first car cell holding carNo, centres its row, and returns that cell's
	/// isEnableOverLimit as left by the last build or ChangeOverLimitCount. Returns false when no
	/// cell matches.
	/// </summary>
	public bool AttachCarItem(short carNo) {
		int groupnum = GarageScrollGroupNum;
		
		foreach (GameObject clone in mScrollList) {
			for (int n = 0; n < groupnum; n++) {
				string itemname = string.Format("CarItem{0}", n);
				GameObject subobj = clone.transform.Find(itemname).gameObject;
				UIToggle itemSelectToggle = subobj.transform.Find("Toggle").GetComponent<UIToggle>();
				CardListItemTrigger itemtrigger=subobj.GetComponent<CardListItemTrigger>();
				if(carNo == itemtrigger.selectedCarNo) {
					itemSelectToggle.value = true;
					UIGrid grid = this.GetComponent<UIGrid>();
					UICenterOnChild centerOnChild = grid.GetComponent<UICenterOnChild>();
					centerOnChild.CenterOn(clone.transform); //Make sure to add a collider with height and width
					return itemtrigger.isEnableOverLimit;
				} 
			}
		}
		return false;
	}
	
	/// <summary>
	/// Clears the toggle of cells whose selectedCarNo is -1, the value the rent list gives its
	/// empty cells.
	/// </summary>
	public void DetachCarItem(bool isGarage) {
		int groupnum = GarageScrollGroupNum;
		
		foreach (GameObject clone in mScrollList) {
			for (int n = 0; n < groupnum; n++) {
				string itemname = string.Format("CarItem{0}", n);
				GameObject subobj = clone.transform.Find(itemname).gameObject;
				UIToggle itemSelectToggle = subobj.transform.Find("Toggle").GetComponent<UIToggle>();
				CardListItemTrigger itemtrigger=subobj.GetComponent<CardListItemTrigger>();
				if(itemtrigger.selectedCarNo == -1) {
					itemSelectToggle.value = false;
				} 
			}
		}
	}
	
	/// <summary>
	/// Destroys every row that is not already destroyed, empties the list, then resets the position
	/// of the parent's UIScrollView. The parent must carry a UIScrollView.
	/// </summary>
	public void RemoveScrollList() {
		if(mScrollList != null) {
			foreach (GameObject clone in mScrollList) {
				if(clone != null) {
					NGUITools.Destroy(clone);
				}
			}
			mScrollList.Clear();
		}
		UIScrollView scrollView = this.transform.parent.GetComponent<UIScrollView>();
		scrollView.ResetPosition();
	}
}
