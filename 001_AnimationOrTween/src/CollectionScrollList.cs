/*
 * Builds a paged grid of car collection entries from a dictionary that maps car numbers to a state
 * value, placing twelve entries on each instantiated page. ShowCarCollectionScrollList clears the
 * old pages, scales and clips the parent panel, fills each slot, and starts one coroutine per car
 * to load its icon. LoadCarIcon counts finished loads in shared fields, and scrollListComplete is
 * raised once that count reaches the car total. AttachCarItemFromGacha later finds a slot by car
 * number, marks it as new and centers the grid on its page.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using WrtSoundEffect;
using tellalix.protocol;

public class CollectionScrollList : MonoBehaviour {

	public delegate void ScrollListComplete();
	public event ScrollListComplete scrollListComplete;

	/// <summary>
	/// Slots per page; the Item prefab must contain children named CarItem0 through CarItem11.
	/// </summary>
	public const int CollectionScrollGroupNum = 12;

	public GameObject Item;

	private List<GameObject> mScrollList;

	private float ratioScaleX;
	private float ratioScaleY;

	/// <summary>
	/// scrollItemCount is the number of cars shown; curScrollItemIndex counts icons loaded while a
	/// listener is subscribed, and equality of the two triggers the completion event.
	/// </summary>
	private int scrollItemCount;
	private int curScrollItemIndex;

	/// <summary>
	/// Static, so every instance shares it; OnDestroy clears it and InitInstance fetches it again.
	/// </summary>
	private static GarageDataManager garageDataManager = null;

	public void InitInstance()
	{
		if ( garageDataManager == null )
		{
			garageDataManager = GarageDataManager.instance;
		}
		if ( mScrollList == null )
		{
			mScrollList = new List<GameObject>();
		}
	}

	/// <summary>
	/// Clearing the static here makes the next instance pick up the current manager instance.
	/// </summary>
	void OnDestroy()
	{
		Item = null;
		mScrollList = null;
		garageDataManager = null;
	}

	public void ShowCarCollectionScrollList( Dictionary<Int16, int> carDic )
	{
		InitInstance();

		RemoveScrollList();

		curScrollItemIndex = 0;
		scrollItemCount = 0;

		// Slot order follows the dictionary's enumeration order.
		List<Int16> carList = new List<Int16>();
		foreach ( KeyValuePair<Int16, int> carAllList in carDic )
		{
			carList.Add(carAllList.Key);
			scrollItemCount++;
		}

		// Layout values are multiplied by the popup panel's scale, so the 1180x560 clip region and
		// the offsets follow that panel's size.
		ratioScaleX = GameObject.Find("Panel-Popup").gameObject.transform.localScale.x;
		ratioScaleY = GameObject.Find("Panel-Popup").gameObject.transform.localScale.y;

		float posX = 0.0f * ratioScaleX;
		transform.parent.localPosition = new Vector3(posX, -68.0f, 0);
		UIPanel panel = transform.parent.GetComponent<UIPanel>();
		panel.baseClipRegion = new Vector4(0, 0, 1180.0f*ratioScaleX, 560.0f*ratioScaleY);
		transform.localScale = new Vector3(ratioScaleX, ratioScaleY, 0.0f);
		transform.localPosition = new Vector3(0.0f * ratioScaleX, 280.0f * ratioScaleY, 0);

		// Pages are rounded up, with at least one: 25 cars gives 2 remainder 1, so 3 pages; 0 cars
		// still gives 1 page of empty slots.
		int cnt = carList.Count / CollectionScrollGroupNum;
		int work = carList.Count % CollectionScrollGroupNum;
		if ( work != 0 )
		{
			cnt++;
		}
		if ( cnt == 0 )
		{
			cnt = 1;
		}

		// Running index into carList across all pages; it advances only when a slot is filled.
		int cnt2 = 0;
		for ( int i=0 ; i<cnt ; i++ )
		{
			GameObject obj;
			obj = Instantiate(Item, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			obj.transform.parent = transform;
			obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

			for (int j = 0; j < CollectionScrollGroupNum; j++)
			{
				string	carItem = string.Format("CarItem{0}", j);
				GameObject carItemObject = obj.transform.Find(carItem).gameObject as GameObject;
				
				UISprite iconNew = carItemObject.transform.Find("NewIcon").GetComponent<UISprite>() as UISprite;
				NGUITools.SetActive(iconNew.gameObject, false);

				GameObject carInfo = carItemObject.transform.Find("UI-CarInfo").gameObject as GameObject;
				GameObject carExisted = carInfo.transform.Find("UI-Existed").gameObject;
				UIToggle toggle = carItemObject.transform.Find("Toggle").GetComponent<UIToggle>() as UIToggle;
				toggle.value = false;

				CarDetailInfoScrollItemTrigger carTrigger = carItemObject.GetComponent<CarDetailInfoScrollItemTrigger>() as
					CarDetailInfoScrollItemTrigger;

				UITexture carTexture = carItemObject.transform.Find("Texture_Icon").GetComponent<UITexture>() as UITexture;

				UISprite dim = carItemObject.transform.Find("Dim").GetComponent<UISprite>() as UISprite;
				NGUITools.SetActive(dim.gameObject, false);

				// Fills slots while cars remain; with 25 cars, page three fills only CarItem0
				// (index 24) and empties the other eleven.
				if (cnt2 <= carList.Count-1)
				{
					NGUITools.SetActive(carInfo, true);

					Int16 carNo = carList[cnt2];
					string	fileName = string.Format("{0}", carNo);

					StartCoroutine(LoadCarIcon(carTexture, fileName));

					GameObject overLimit = carExisted.transform.Find("UI-OverLimit").gameObject as GameObject;
					UISprite wingIcon = carExisted.transform.Find("UniqueCarIcon").GetComponent<UISprite>() as UISprite;

					// State 2 stores car number plus one in the trigger, and that number drives
					// the level and player lookups, while icon, grade and name use the key itself;
					// any state other than 1 or 2 is dimmed and hides its owned info.
					if ( carDic[carNo] == 2 )
					{
						carTrigger.carNo = (short)( carList[cnt2] + 1 );
						wingIcon.spriteName = "grge_sell_count_wing_sp";
					}
					else if ( carDic[carNo] == 1 )
					{
						carTrigger.carNo = carList[cnt2];
						wingIcon.spriteName = "grge_sell_count_wing_nm";
					}
					else
					{
						carTrigger.carNo = carList[cnt2];
						NGUITools.SetActive(dim.gameObject, true);
						NGUITools.SetActive(carExisted, false);

						wingIcon.spriteName = string.Empty;
					}

					toggle.group = 1;

					int gradeValue = GarageDataManager.GetCarGrade(carNo);
			        UISprite grade = carInfo.transform.Find("Grade").GetComponent<UISprite>() as UISprite;
					// Grade sprites are zero-based, so grade 3 shows "popup_c2".
					grade.spriteName = string.Format("popup_c{0}", gradeValue-1);

			        UILabel carName = carInfo.transform.Find("Label-CarName").GetComponent<UILabel>() as UILabel;
					carName.text = Localization.Localize( (string)GarageDataManager.GetCarName(carNo) );

			        int carLevel = garageDataManager.GetCarLevel(carTrigger.carNo);
					carTrigger.carLv = (short)carLevel;
					carTrigger.type = UICarInfoPopupManager.infoType.COLLECTION;

					player_car_info playerCarInfo = garageDataManager.GetPlayerCarInfo(carTrigger.carNo);

			        UILabel carLv = carExisted.transform.Find("Label-Level").GetComponent<UILabel>() as UILabel;
			        UILabel carLvTitle = carExisted.transform.Find("Label-LvTitle").GetComponent<UILabel>() as UILabel;

					// Without player data, the level labels are blanked and the over-limit row is
					// hidden.
					if ( playerCarInfo == null )
					{
						carLv.text = string.Empty;
						carLvTitle.text = string.Empty;
						NGUITools.SetActive(overLimit, false);
					}
					else
					{
						carLv.text = string.Format("{0}", carLevel);

						int maxOverLimitCount = garageDataManager.GetCarMaxOverLimitCount(carTrigger.carNo);
						int overLimitCount = garageDataManager.GetCarOverLimitCount(carTrigger.carNo);

						// Each of three icons is blank past the maximum, blue up to the current
						// count and "non" between them: max 2 and count 1 gives blue, non, blank.
						for ( int k = 0 ; k < 3 ; k++ )
						{
							string overLimitIcon = string.Format("Icon{0}", (k+1));
					        UISprite icon = overLimit.transform.Find(overLimitIcon).GetComponent<UISprite>() as UISprite;

							if ( maxOverLimitCount >= (k+1) )
							{
								icon.spriteName = "grge_sell_count_non";

								if ( overLimitCount >= (k+1) )
								{
									icon.spriteName = "grge_sell_count_blue";
								}
							}
							else
							{
								icon.spriteName = string.Empty;
							}
						}
					}
					cnt2++;
				}
				else
				{
					// Unused slots get zeroed trigger data, hidden info and a fully transparent
					// icon.
					carTrigger.carNo = 0;
					carTrigger.carLv = 0;
					NGUITools.SetActive(carInfo, false);
					carTexture.alpha = 0.0f;
				}
			}
			mScrollList.Add(obj);
		}
		// Runs after every page is parented, so the grid lays them all out at once.
		GetComponent<UIGrid>().Reposition();

		if ( scrollListComplete != null )
		{
			// Icons of an open bundle have loaded by now; icons that load later fire it from
			// LoadCarIcon.
			if ( scrollItemCount == 0 || curScrollItemIndex == scrollItemCount )
			{
				scrollListComplete();
			}
		}
	}

	/// <summary>
	/// Needs ShowCarCollectionScrollList or InitInstance to have run first, so that mScrollList and
	/// garageDataManager are set. Matching uses the trigger's car number, which for state 2 slots
	/// is the key plus one. Only the first match is marked.
	/// </summary>
	public void AttachCarItemFromGacha(Int16 carNo)
	{
		const int groupCnt = CollectionScrollGroupNum;
		foreach ( GameObject list in mScrollList )
		{
			for ( int j = 0 ; j < groupCnt ; j++ )
			{
				string	carItem = string.Format("CarItem{0}", j);
				GameObject carItemObject = list.transform.Find(carItem).gameObject as GameObject;
				UISprite iconNew = carItemObject.transform.Find("NewIcon").GetComponent<UISprite>() as UISprite;
				UISprite dim = carItemObject.transform.Find("Dim").GetComponent<UISprite>() as UISprite;
				UIToggle toggle = carItemObject.transform.Find("Toggle").GetComponent<UIToggle>() as UIToggle;
				CarDetailInfoScrollItemTrigger carTrigger = carItemObject.GetComponent<CarDetailInfoScrollItemTrigger>() as
					CarDetailInfoScrollItemTrigger;
				if ( carNo == carTrigger.carNo )
				{
					if ( garageDataManager.GetPlayerCarInfo(carNo) == null )
					{
						NGUITools.SetActive(dim.gameObject, true);
					}
					else
					{
						NGUITools.SetActive(dim.gameObject, false);
					}
					NGUITools.SetActive(iconNew.gameObject, true);
					toggle.value = true;

					UIGrid grid = GetComponent<UIGrid>() as UIGrid;
			        UICenterOnChild trigger = grid.GetComponent<UICenterOnChild>() as UICenterOnChild;
			        trigger.CenterOn(list.transform);

					return;
				}
			}
		}
	}

	/// <summary>
	/// Waits for the bundle texture load; the callback gives the icon a fresh transparent material
	/// and counts the load only if the texture object still exists and a listener is subscribed.
	/// </summary>
	private System.Collections.IEnumerator LoadCarIcon(UITexture carTexture, string fileName)
    {
		yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("CarIcon", fileName, delegate(Texture2D texture)
		{
			if ( carTexture != null )
			{
				carTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				carTexture.mainTexture = texture;
				NGUITools.SetActive(carTexture.gameObject, true);

				if ( scrollListComplete != null )
				{
					curScrollItemIndex++;
				}
			}
		}));
		// Runs after ShowCarCollectionScrollList has returned, so the list is complete.
		if ( scrollListComplete != null && curScrollItemIndex == scrollItemCount )
		{
			scrollListComplete();
		}
    }

	/// <summary>
	/// ShowCarCollectionScrollList calls this first, so repeated shows replace the pages instead of
	/// adding to them, and the scroll view returns to its start.
	/// </summary>
	public void RemoveScrollList()
	{
		if ( mScrollList != null )
		{
			foreach ( GameObject list in mScrollList )
			{
				if ( list != null )
				{
					NGUITools.Destroy(list);
				}
			}
			mScrollList.Clear();
		}

		UIScrollView scrollView = transform.parent.GetComponent<UIScrollView>() as UIScrollView;
		scrollView.ResetPosition();
	}
}
