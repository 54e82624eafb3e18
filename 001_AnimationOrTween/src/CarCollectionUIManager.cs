/*
 * Runs a car collection screen. On start it loads the atlas texture, wires back-key and popup
 * events, requests the collection list, and once the data arrives shows one brand's cars filtered
 * by grade and type. mIsEnableKey is an input lock shared by the back key, the brand buttons and
 * the sort menu. It is cleared while a list is built and set again in AttachCar, after the scroll
 * list reports completion and a 0.1 second delay. Leaving returns to a suspended gacha screen if
 * one was found, else loads the main menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarCollectionUIManager : MonoBehaviour {

	/// <summary>
	/// Static fields outlive this component, so a later instance reuses managers found by an
	/// earlier one; gachaUIManager alone is reset to null, in ResumeGachaUI.
	/// </summary>
	private static PopupUIManager popupUIManager;	
	private static GachaUIManager gachaUIManager = null;
	private static GarageDataManager garageDataManager = null;

	private CollectionScrollList collectionScrollList;
	/// <summary>
	/// Current brand, or -1 before a list is shown; toggle index i stands for brand value i + 1.
	/// </summary>
	private short mBrandType = (short)GarageDataManager.Brand.BRAND_CYLARIX;
	private bool mIsEnableKey = false;

	/// <summary>
	/// Grade and type filters for GetCollectionCarList, holding the numbers (1-5 and 1-4) of the
	/// checked sort toggles.
	/// </summary>
	private List<int> filterList = new List<int>();
	private List<int> specList = new List<int>();

	public UIAtlas AtlasCollection;

	public GameObject uiDefault;

	public UIPanel panelCollectionScrollView;
	public UIPanel panelSort;

	public UIToggle[] toggleBrand;

	// Use this for initialization
	void Start () {
		StartCoroutine(LoadAtlas());
	}
	
	IEnumerator LoadAtlas()
	{
		// Init waits for the texture load so the atlas is ready before any list is built.
		yield return StartCoroutine(
			LoadAtalsTexture(AtlasCollection, "DualGarageV2Atlas")
			);

		InitCarCollectionUIManager();

		yield return null;
	}

	IEnumerator LoadAtalsTexture(UIAtlas atlas, string fileName)
	{
		yield return StartCoroutine(
			AssetBundleManager.instance.LoadAtlasTexture("UIAtlasTexture", fileName,
				(Texture2D texture)=>{
					atlas.spriteMaterial.mainTexture = texture;
				}
			)
		);
	}
	
	void InitInstance(){

		// A gacha screen present at open time is suspended here, and the back key resumes it
		// instead of going to the main menu.
		if(gachaUIManager == null && GameObject.Find("Gacha(Clone)") != null){
			gachaUIManager = GameObject.Find("Gacha(Clone)").GetComponent<GachaUIManager>();
			gachaUIManager.SuspendView();
		}

		// Starts with every grade and type selected; these loops append, so they rely on
		// InitInstance running once per instance.
		for(int i = 0; i < 5; i++)
		{
			filterList.Add(i + 1);
		}

		for(int i = 0; i < 4; i++)
		{
			specList.Add(i + 1);
		}
		
		if (garageDataManager == null) {
			garageDataManager = GarageDataManager.instance;
		}

		if(collectionScrollList == null){
			UIGrid collectionGrid = panelCollectionScrollView.transform.Find("Grid").GetComponent<UIGrid>();
			collectionScrollList = collectionGrid.GetComponent<CollectionScrollList>();
		}

		UIPanel panelUIPopup = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
		
		if(popupUIManager == null)
		{
			popupUIManager = panelUIPopup.GetComponent<PopupUIManager>();
		}

		// Each += is matched in RemoveDelegate; removing a handler that is not attached does
		// nothing for C# events, so both BackEvent and OnDestroy can call RemoveDelegate.
		BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
		popupUIManager.pushSinglePopupBtn += PushSinglePopupBtn;
		popupUIManager.pushChoosePopupLeftBtn += PushChoosePopupLeftBtn;
		popupUIManager.pushChoosePopupRightBtn += PushChoosePopupRightBtn;
		popupUIManager.pushPopupCloseBtn += PushPopupCloseBtn;

	}

	void RemoveDelegate()
	{
		BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
		popupUIManager.pushSinglePopupBtn -= PushSinglePopupBtn;
		popupUIManager.pushChoosePopupLeftBtn -= PushChoosePopupLeftBtn;
		popupUIManager.pushChoosePopupRightBtn -= PushChoosePopupRightBtn;
		popupUIManager.pushPopupCloseBtn -= PushPopupCloseBtn;
	}
	
	void OnDestroy()
	{
		RemoveDelegate();		
	}

	public void BackEvent()
	{
		// Back key order: ignored while locked, then closes an open sort panel, then returns to
		// gacha, and only otherwise leaves for the main menu.
		if(!mIsEnableKey)
			return;

		if(panelSort.gameObject.activeSelf){
			CloseSortingMenu();
			return;
		}

		if(gachaUIManager != null){
			ResumeGachaUI();
			return;
		}
		
		RemoveDelegate();
		StartCoroutine(CloseUI());
	}

	void ResumeGachaUI()
	{
		garageDataManager.mCollectionCarFromGacha = 0;

		gachaUIManager.ResumeView();
		gachaUIManager = null;
		
		NGUITools.Destroy(gameObject);

		// The atlas texture is unloaded only when the screen was not opened from the garage.
		if(GarageDataManager.isCollectionFromGarage == false){
			Resources.UnloadAsset(AtlasCollection.spriteMaterial.mainTexture);
			AtlasCollection.spriteMaterial.mainTexture = null;
		}
	}
	
	IEnumerator CloseUI()
	{
		string bundleName = "UIMain";
		string assetName = "Main";
		
		yield return StartCoroutine(LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, AtlasCollection, null, true));

		yield return null;
	}

	void PushSinglePopupBtn(int popupType)
	{
	}
	
	void PushChoosePopupLeftBtn(int popupType)
	{	
	}
	
	void PushChoosePopupRightBtn(int popupType)
	{	
	}
	
	void PushPopupCloseBtn(int popupType)
	{	
	}

	void InitCarCollectionUIManager()
	{
		InitInstance();
		mIsEnableKey = false;

		garageDataManager.RequestCollectionList(ShowCollectionList);
	}
	
	void ShowCollectionList(int result)
	{
		NGUITools.SetActive(uiDefault, true);
		mIsEnableKey = true;

		if(garageDataManager.mCollectionCarFromGacha != 0){
			switch(GarageDataManager.GetCarBrand((short)garageDataManager.mCollectionCarFromGacha))
			{
			case (int)GarageDataManager.Brand.BRAND_NONE:
			case (int)GarageDataManager.Brand.BRAND_CYLARIX:
				mBrandType = (short)GarageDataManager.Brand.BRAND_CYLARIX;
				break;
			case (int)GarageDataManager.Brand.BRAND_KIA:
				mBrandType = (short)GarageDataManager.Brand.BRAND_CHOROQ;
				break;
			case (int)GarageDataManager.Brand.BRAND_CHOROQ:
				mBrandType = (short)GarageDataManager.Brand.BRAND_KIA;
				break;
			}
		}

		// mBrandType is set to -1 before each Show call so its same-brand check does not return
		// early; the default BRAND_CYLARIX would otherwise match and no list would be built.
		switch(mBrandType)
		{
		case (short)GarageDataManager.Brand.BRAND_CYLARIX:
			mBrandType = -1;
			ShowCylarixCarList();
			break;
		case (short)GarageDataManager.Brand.BRAND_CHOROQ:
			mBrandType = -1;
			ShowChoroqCarList();
			break;
		case (short)GarageDataManager.Brand.BRAND_KIA:
			mBrandType = -1;
			ShowKiaCarList();
			break;
		}
	}

	public void ChangeToggleState()
	{
		for(int i = 0; i < toggleBrand.Length; i++)
		{
			UILabel label = toggleBrand[i].gameObject.transform.Find("Label").GetComponent<UILabel>();

			if(i == mBrandType-1)
			{
				toggleBrand[i].startsActive = true;
				label.color = new Color(1.0f, 1.0f, 1.0f);
			}else{
				toggleBrand[i].startsActive = false;
				label.color = new Color(0.5f, 0.5f, 0.5f);
			}
		}
	}
	
	void InitToggleState()
	{
		for(int i = 0; i < toggleBrand.Length; i++)
		{
			// Forces toggle values back to the current brand, undoing a click that the Show
			// methods refused.
			if(mBrandType - 1 == i){
				toggleBrand[i].value = true;
			}else{
				toggleBrand[i].value = false;
			}
		}
	}

	public void ShowCylarixCarList()
	{
		// Refuses while locked or when this brand is already shown; otherwise it takes the lock,
		// and AttachCar releases it once the list is built.
		if(!mIsEnableKey || mBrandType == (int)GarageDataManager.Brand.BRAND_CYLARIX)
		{
			InitToggleState();
			return;
		}

		mBrandType = (int)GarageDataManager.Brand.BRAND_CYLARIX;
		mIsEnableKey = false;
		ChangeToggleState();
		ShowList();
	}

	public void ShowChoroqCarList()
	{
		if(!mIsEnableKey || mBrandType == (int)GarageDataManager.Brand.BRAND_CHOROQ)
		{
			InitToggleState();
			return;
		}

		mBrandType = (int)GarageDataManager.Brand.BRAND_CHOROQ;
		mIsEnableKey = false;
		ChangeToggleState();
		ShowList();
	}

	public void ShowKiaCarList()
	{
		if(!mIsEnableKey || mBrandType == (int)GarageDataManager.Brand.BRAND_KIA)
		{
			InitToggleState();
			return;
		}

		mBrandType = (int)GarageDataManager.Brand.BRAND_KIA;
		mIsEnableKey = false;
		ChangeToggleState();
		ShowList();
	}

	void ShowList()
	{
		// Old items are removed before the filtered dictionary is built. The handler is attached
		// before ShowCarCollectionScrollList, so it still catches a completion raised during that
		// call.
		collectionScrollList.RemoveScrollList();

		Dictionary<short, int> collectionCarList = garageDataManager.GetCollectionCarList(mBrandType, filterList, specList);

		collectionScrollList.scrollListComplete += ShowScrollComplete;
		collectionScrollList.ShowCarCollectionScrollList(collectionCarList);
	}
	
	void ShowScrollComplete()
	{
		// Detached at once so repeated ShowList calls do not stack handlers.
		collectionScrollList.scrollListComplete -= ShowScrollComplete;
		Invoke("AttachCar", 0.1f);
	}

	void AttachCar()
	{
		CancelInvoke("AttachCar");
		
		if(garageDataManager.mCollectionCarFromGacha != 0){
			// Rounds the gacha car number down to its tens and adds 1 using integer division, e.g.
			// 2347 / 10 * 10 + 1 = 2341.
			int carNo = garageDataManager.mCollectionCarFromGacha / 10 * 10 + 1;
			collectionScrollList.AttachCarItemFromGacha((short)carNo);
			garageDataManager.mCollectionCarFromGacha = 0;
		}

		RequestErrorHandler.instance.SetDisableScreen(false);

		LoadMenuManager.instance.DestroyBeforeMenu(AtlasCollection.name);

		mIsEnableKey = true;
	}

	public void OpenSortingMenu()
	{
		if(!mIsEnableKey)
			return;

		mIsEnableKey = false;

		NGUITools.SetActive(panelSort.gameObject, true);

		// Checks each grade toggle whose number is in filterList and unchecks the rest; type
		// toggles follow specList the same way.
		for(int i = 0; i < 5; i++)
		{
			string gradePath = string.Format("CarSorting/Toggle-Grade{0}", i+1);
			UIToggle toggle = panelSort.gameObject.transform.Find(gradePath).GetComponent<UIToggle>();
			toggle.value = false;

			foreach(int i2 in filterList)
			{
				if(i2 == i + 1)
				{
					toggle.value = true;
					break;
				}
			}
		}

		for(int i = 0; i < 4; i++)
		{
			string gradePath = string.Format("CarSorting/Toggle-Type{0}", i+1);
			UIToggle toggle = panelSort.gameObject.transform.Find(gradePath).GetComponent<UIToggle>();
			toggle.value = false;
			
			foreach(int i2 in specList)
			{
				if(i2 == i + 1)
				{
					toggle.value = true;
					break;
				}
			}
		}

		mIsEnableKey = true;
	}

	public void SaveCarSorting()
	{
		// Rebuilds both lists from the checked toggles; if none are checked, a list stays empty
		// and is passed on as it is.
		filterList.Clear();
		specList.Clear();

		for(int i = 0; i < 5; i++)
		{
			string gradePath = string.Format("CarSorting/Toggle-Grade{0}", i+1);
			UIToggle toggle = panelSort.gameObject.transform.Find(gradePath).GetComponent<UIToggle>();
			
			if(toggle.value == true)
			{
				filterList.Add(i + 1);
			}
		}
		
		for(int i = 0; i < 4; i++)
		{
			string gradePath = string.Format("CarSorting/Toggle-Type{0}", i+1);
			UIToggle toggle = panelSort.gameObject.transform.Find(gradePath).GetComponent<UIToggle>();
			if(toggle.value == true)
			{
				specList.Add(i + 1);
			}
		}

		CloseSortingMenu();
		// Locked until AttachCar; the list is rebuilt for the same brand with the new filters.
		mIsEnableKey = false;

		ShowList();
	}

	public void CloseSortingMenu()
	{
		NGUITools.SetActive(panelSort.gameObject, false);
	}
}
