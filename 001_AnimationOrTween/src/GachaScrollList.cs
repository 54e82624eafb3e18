/*
 * Builds the paged scroll contents of the gacha popup: either a catalogue of cars in pages of 12
 * slots, or coin-shop cards in pages of 8. Each Show method clears earlier pages through
 * RemoveScrollList and sizes the panel from the scale of the object named Panel-Popup. It then
 * instantiates the Item prefab once per page, fills the used slots, hides the rest and repositions
 * the UIGrid. Icons load through the LoadCarIcon coroutine; each load advances curScrollItemIndex,
 * and scrollListComplete fires once that count reaches the number of entries. SetNewIcon reads the
 * slot states a coin-shop build left behind to place the new badge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tellalix.protocol;

public class GachaScrollList : MonoBehaviour
{
	public delegate void ScrollListComplete();

	public event ScrollListComplete scrollListComplete;

	public const int CatalogueScrollGroupNum = 12;
	public const int CoinshopScrollGroupNum = 8;

    public GameObject Item;
	/// <summary>
	/// Pages instantiated by the last Show call, kept so RemoveScrollList and SetNewIcon can reach
	/// them.
	/// </summary>
	List<GameObject> mScrollList = null;

	float ratioScaleX = 0;
	float ratioScaleY = 0;

    /// <summary>
    /// The number of entries to show and the number of icons loaded so far; scrollListComplete
    /// fires when the two are equal.
    /// </summary>
    int scrollItemCount = 0;
    int curScrollItemIndex = 0;
    
    private static GarageDataManager garageDataManager = null;
    
    /// <summary>
    /// Both Show methods call this first; resetting curScrollItemIndex lets the completion count
    /// start again for a new list.
    /// </summary>
    public void InitInstance()
    {
        curScrollItemIndex = 0;

        
        if(garageDataManager == null)   garageDataManager = GarageDataManager.instance;

        if(mScrollList == null)
        {
            mScrollList = new List<GameObject>();
        }
    }

	/// <summary>
	/// Clearing the static reference here makes the next instance fetch GarageDataManager.instance
	/// again in InitInstance.
	/// </summary>
	void OnDestroy()
	{
		Item = null;
		mScrollList = null;
		garageDataManager = null;
	}

	public void ShowGachaCatalogueScrollList(List <short> list)
	{
        InitInstance();

        RemoveScrollList();  
            
        scrollItemCount = list.Count;
        
        // Layout values are scaled by the popup's local scale, e.g. with scale 0.5 the clip region
        // becomes 590 by 310.
        ratioScaleX = GameObject.Find( "Panel-Popup").gameObject.transform.localScale.x;
        ratioScaleY = GameObject.Find( "Panel-Popup").gameObject.transform.localScale.y;
        
		float fOriginPosX = 0.0f;
		transform.parent.localPosition = new Vector3(fOriginPosX * ratioScaleX, -50, 0);
        
        UIPanel panel = (UIPanel)transform.parent.GetComponent< UIPanel >();
        panel.baseClipRegion = new Vector4 (0, 0, 1180 * ratioScaleX, 620 * ratioScaleY);
        transform.localScale = new Vector3(ratioScaleX, ratioScaleY,0);
        transform.localPosition = new Vector3(0.0f * ratioScaleX, 300 * ratioScaleY, 0);

		// The page count rounds up and never falls below one: 25 cars give 2 full pages plus 1 for
		// the remainder, 3 in all, and 0 cars still give one page of hidden slots.
		int totalNum = (list.Count / CatalogueScrollGroupNum);
		int remained = list.Count % CatalogueScrollGroupNum;
		if (remained != 0) totalNum += 1;
        
        if(totalNum == 0) totalNum = 1;

        int catalogueCarNoCount = 0;
		for (int i = 0; i < totalNum; ++i) {
			GameObject item = (GameObject) GameObject.Instantiate(Item, new Vector3(0, 0, 0), Quaternion.identity);
			item.transform.parent = transform;
			item.transform.localScale = new Vector3(1,1,1);	

			// Slots are looked up by the names CarItem0 to CarItem11, so the prefab must hold one
			// child for each slot number.
			for (int x = 0; x < CatalogueScrollGroupNum; ++x) {
				string carItemName = string.Format("CarItem{0}", x);
				GameObject carItem = (GameObject) item.transform.Find(carItemName).gameObject;
				GameObject carInfo = (GameObject) carItem.transform.Find("UI-CarInfo").gameObject;
                UIToggle uiToggle = carItem.transform.Find("Toggle").GetComponent<UIToggle>();
                uiToggle.value = false;
                
				CarDetailInfoScrollItemTrigger trigger = carItem.GetComponent<CarDetailInfoScrollItemTrigger>();
				UITexture carTexture = (UITexture)carItem.transform.Find("Texture_Icon").GetComponent< UITexture >();
				
				// catalogueCarNoCount keeps counting across pages, so slots are filled in list
				// order until the list runs out, and every slot after that is hidden.
				if (catalogueCarNoCount <= list.Count - 1)      // 필요 없는 것 검사하여 끄기
				{
                    NGUITools.SetActive(carInfo, true);
				    // 비동기로 변경
					short carNo = list[catalogueCarNoCount];	
                    string tempCarNo = string.Format("{0}", carNo);
					// The icon arrives later through the coroutine, while the slot's text and
					// grade are set now.
					StartCoroutine(LoadCarIcon(carTexture, tempCarNo));
                    uiToggle.group = 1;
                    UILabel label = carInfo.transform.Find("Label-CarName").GetComponent< UILabel >();
       				label.text = Localization.Localize(GarageDataManager.GetCarName(carNo));
					int grade = GarageDataManager.GetCarGrade(carNo);
			   		UISprite gradeMark = carInfo.transform.Find("Grade").GetComponent< UISprite >();
			        // The sprite index is one less than the grade, so grade 3 shows popup_c2.
			        gradeMark.spriteName = string.Format("popup_c{0}", grade - 1);
					
					trigger.carNo = list[catalogueCarNoCount];      // 현재 아이템에 차량 번호 변경
					trigger.carLv = 0;
                    trigger.type = UICarInfoPopupManager.infoType.CATALOG;
                    catalogueCarNoCount++;
				}
				else    // 필요없는 아이템은 끄기
				{
					// A zero car number marks the slot as empty for its trigger.
					trigger.carNo = 0;
					trigger.carLv = 0;
					NGUITools.SetActive(carInfo, false);
					carTexture.alpha = 0.0f;
				}
			}
			
			mScrollList.Add(item);
		}

		GetComponent<UIGrid>().Reposition();

        // Fires here when the list is empty or every icon has loaded; icons that load later fire it
        // from LoadCarIcon.
        if(scrollListComplete != null)
        {
            if(scrollItemCount == 0 || curScrollItemIndex == scrollItemCount)
            {
                scrollListComplete();
            }
        }


	}
	
	public void ShowGachaCoinShopScrollList(Dictionary <short, player_card_coin_shop_info> coinShopInfoDic)
	{
        InitInstance();
        
        RemoveScrollList(); 

		// Slots follow the order in which the dictionary enumerates its keys, and each key is
		// later stored as the trigger's index.
		List<short> list = new List<short>();
		foreach(KeyValuePair<short, player_card_coin_shop_info> coinData in coinShopInfoDic) {
			list.Add(coinData.Key); 
		}
		
		scrollItemCount = list.Count;
		
		ratioScaleX = GameObject.Find( "Panel-Popup").gameObject.transform.localScale.x;
		ratioScaleY = GameObject.Find( "Panel-Popup").gameObject.transform.localScale.y;
		
		float fOriginPosX = 0.0f;
		transform.parent.localPosition = new Vector3(fOriginPosX * ratioScaleX, -0, 0);
		
		UIPanel panel = (UIPanel)transform.parent.GetComponent< UIPanel >();
        panel.baseClipRegion = new Vector4 (0, 0, 1180 * ratioScaleX, 520 * ratioScaleY);
		transform.localScale = new Vector3(ratioScaleX, ratioScaleY,0);
		transform.localPosition = new Vector3(0.0f * ratioScaleX, 260 * ratioScaleY, 0);
        
		int totalNum = (list.Count / CoinshopScrollGroupNum);
		int remained = list.Count % CoinshopScrollGroupNum;
		if (remained != 0) totalNum += 1;

        if(totalNum == 0) totalNum = 1;
        
		int catalogueCarNoCount = 0;

        
		for (int i = 0; i < totalNum; ++i) {
			GameObject item = (GameObject) GameObject.Instantiate(Item, new Vector3(0, 0, 0), Quaternion.identity);
			item.transform.parent = transform;
			item.transform.localScale = new Vector3(1,1,1);	

			for (int x = 0; x < CoinshopScrollGroupNum; ++x) {
				string carItemName = string.Format("CardItem{0}", x);
				GameObject carItem = (GameObject) item.transform.Find(carItemName).gameObject;
				GameObject carInfo = (GameObject) carItem.transform.Find("UI-CarInfo").gameObject;
				UIToggle uiToggle = carItem.transform.Find("Toggle").GetComponent<UIToggle>();
				uiToggle.value = false;
				
				GachaTrigger trigger = carItem.GetComponent<GachaTrigger>();
				UITexture carTexture = (UITexture)carItem.transform.Find("Texture_Icon").GetComponent< UITexture >();
				UISprite newBadge = (UISprite) carInfo.transform.Find("new").GetComponent< UISprite >();
				newBadge.gameObject.SetActive(false);

				if (catalogueCarNoCount <= list.Count - 1)      // 필요 없는 것 검사하여 끄기
				{
					player_card_coin_shop_info info = coinShopInfoDic[list[catalogueCarNoCount]];

					NGUITools.SetActive(carInfo, true);
				    // 비동기로 변경
					short cardNo = (short)(info.GetPropTable(302));
					string tempCarNo = string.Format("{0}", cardNo);
					StartCoroutine(LoadCarIcon(carTexture, tempCarNo));
					uiToggle.group = 1;
					UILabel label = carInfo.transform.Find("Label-CarName").GetComponent< UILabel >();
       			
					label.text = Localization.Localize(GarageDataManager.GetCarName(cardNo));
				
					int grade = GarageDataManager.GetCarGrade(cardNo);
					UISprite dim = (UISprite) carInfo.transform.Find("Dim").GetComponent< UISprite >();
					UISprite gradeMark = carInfo.transform.Find("Grade").GetComponent< UISprite >();
			   		gradeMark.spriteName = string.Format("popup_c{0}", grade - 1);
			   		
			   		UILabel lockLabelPrice = carInfo.transform.Find("Label-Price").GetComponent< UILabel >();
			   		UISprite lockLabelCoinIcon = lockLabelPrice.gameObject.transform.Find("CoinIcon").GetComponent<UISprite>();
					UISprite checkIcon = (UISprite)carInfo.transform.Find("CheckIcon").GetComponent< UISprite >();
					lockLabelPrice.text = string.Format("{0:n0}", info.GetPropTable(366));
					
					// A slot is buyable only when the player's level meets key 841 and key 842 is
					// 0; such a slot is undimmed, drawn in full colour, and allows buying.
					UILabel lockLabelNextLv = (UILabel) carInfo.transform.Find("Label-Lock").GetComponent< UILabel >();
				
					// load new card tag
					if(PlayerDataManager.instance.GetPlayerLevel() >= info.GetPropTable(841) && info.GetPropTable(842) == 0)
					{
						NGUITools.SetActive(dim.gameObject, false);
						NGUITools.SetActive(lockLabelNextLv.gameObject, false);
						NGUITools.SetActive(checkIcon.gameObject, false);
						
						lockLabelPrice.color = new Color(1f,1f,1f);
						lockLabelCoinIcon.color = new Color(1f,1f,1f);
						
						trigger.isEnableBuy = true;
					}
					else
					{
						// Any other slot is dimmed, greyed and cannot be bought; a level below key
						// 841 also shows the required level, such as Lv.20.
						NGUITools.SetActive(dim.gameObject, true);
						lockLabelPrice.color = new Color(0.5f,0.5f,0.5f);
						lockLabelCoinIcon.color = new Color(0.5f,0.5f,0.5f);

						if( info.GetPropTable(842) == 1) // Already bought
						{
							NGUITools.SetActive(lockLabelNextLv.gameObject, false);
							NGUITools.SetActive(checkIcon.gameObject, true);
						}
						else if( PlayerDataManager.instance.GetPlayerLevel() < info.GetPropTable(841) )
						{
							NGUITools.SetActive(checkIcon.gameObject, false);
							NGUITools.SetActive(lockLabelNextLv.gameObject, true);
	       					lockLabelNextLv.text = string.Format("Lv.{0}", info.GetPropTable(841));
						}

						trigger.isEnableBuy = false;
					}
			
					// The trigger keeps the price, the dictionary key and the card number, so a
					// click can pass them to GachaUIManager.SelectCardInShop.
					trigger.cardPrice = info.GetPropTable(366);
					trigger.index = list[catalogueCarNoCount];      // 현재 아이템에 차량 번호 변경
					trigger.selectedCarNo = info.GetPropTable(302);      // 현재 아이템에 차량 번호 변경
					catalogueCarNoCount++;
				}
				else    // 필요없는 아이템은 끄기
				{
					trigger.index = 0;
					trigger.selectedCarNo = 0;      // 현재 아이템에 차량 번호 변경
					NGUITools.SetActive(carInfo, false);
					trigger.isEnableBuy = false;
					carTexture.alpha = 0.0f;
				}
			}
			mScrollList.Add(item);
		}

		GetComponent<UIGrid>().Reposition();

        if(scrollListComplete != null)
        {
            if(scrollItemCount == 0 || curScrollItemIndex == scrollItemCount)
            {
                scrollListComplete();
            }
        }
    }
	
	/// <summary>
	/// Scans each page's slots from last to first and leaves the whole method at the first slot
	/// showing the check icon, or at the first undimmed slot, which gets the new badge; at most one
	/// badge is turned on per call.
	/// </summary>
	public void SetNewIcon()
	{
		foreach(GameObject item in mScrollList) {
			for (int x = CoinshopScrollGroupNum - 1; x >= 0; --x) {

				string carItemName = string.Format("CardItem{0}", x);

				GameObject carItem = (GameObject) item.transform.Find(carItemName).gameObject;
				GameObject carInfo = (GameObject) carItem.transform.Find("UI-CarInfo").gameObject;
				   
				UISprite dim = (UISprite) carInfo.transform.Find("Dim").GetComponent< UISprite >();
				UISprite newBadge = (UISprite) carInfo.transform.Find("new").GetComponent< UISprite >();
				UISprite checkIcon = (UISprite)carInfo.transform.Find("CheckIcon").GetComponent< UISprite >();

				// Stop set new icon if already bought card found ( bought card > Next card ) 
				if( checkIcon.gameObject.activeSelf)
				{
					return;
				}
				
				if( !dim.gameObject.activeSelf )
				{
					newBadge.gameObject.SetActive(true);
					return;
				}
			}
		}
	}

    /// <summary>
    /// Waits for AssetBundleManager to load the texture from the CarIcon bundle, then gives the
    /// slot its own material and shows it. A load that arrives after the texture was destroyed does
    /// not advance the counter, so completion does not fire for that list.
    /// </summary>
    private IEnumerator LoadCarIcon(UITexture carTexture, string fileName)
    {
        yield return StartCoroutine(AssetBundleManager.instance.LoadTexture(
        	"CarIcon", fileName, 
        		(texture) => {
        			if(carTexture != null)
        			{
		                carTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                		carTexture.mainTexture = texture;
                		NGUITools.SetActive(carTexture.gameObject, true);
						if(scrollListComplete != null)
							curScrollItemIndex++;
					}
        		}
        	)
        );
        // Runs after the Show method has returned, so the list is complete.
        if(scrollListComplete != null && curScrollItemIndex == scrollItemCount)
            scrollListComplete();
    }
            
    /// <summary>
    /// Destroys every page and resets the scroll view to its start, which needs a UIScrollView on
    /// the parent.
    /// </summary>
    public void RemoveScrollList()
    {
		if(mScrollList != null)
		{
            foreach(GameObject item in mScrollList)
            {
                if(item != null)
                {
                    NGUITools.Destroy(item);
                }
            }
            mScrollList.Clear();
		}

        UIScrollView scrollViewComponent = (UIScrollView)transform.parent.GetComponent<UIScrollView>();
        scrollViewComponent.ResetPosition();
	}
}
