/*
 * Shows one car's detail popup: a grade badge, level, speed, nitro, cornering and acceleration
 * figures with sliders, road-type attributes and an icon loaded by car number.
 * OpenCarDetailInfoPopup records the view type and car, Init sets up tabs, ShowPopup fills the
 * stat widgets, and the popup appears only when the icon load calls back. clickEnable blocks
 * reopening and back-key handling from the open call until that callback or a close. The level
 * stat table is kept so the max-level and my-car tabs can redraw stats through ChangeCarLv without
 * reloading the car.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;
using System.Collections.Generic;
using tellalix.protocol;

public class UICarInfoPopupManager : MonoBehaviour {

	public GameObject goCarInfo;
	public UITexture textureCarIcon;
	public UILabel labelCarLv;
	public UISprite[] spriteGrade;
	public UILabel labelCarAttrib;
	public UISprite spriteCarAttribLeft;
	public UISprite spriteCarAttribRight;
	public UILabel labelCarName;
	public UILabel[] labelCarSpec;
	public UILabel labelAccelerateType;
	
	public UISlider sliderAccelerate;
	public UISlider sliderCornering;
	public UISlider[] sliderCarInfo;

	// 왼쪽 닫기버튼에 대한 참조
	public GameObject m_goCloseBtnPressed;
	// 오른쪽 왼쪽 확인버튼에 대한 참조
	public GameObject m_goOkBtnPressed;

	public GameObject m_lbMaxLvCatalog;

	public GameObject m_goTabButtons;

	public GameObject m_goMaxLv;
	public GameObject m_goMyCar;

	/// <summary>
	/// View type chosen by the caller. COLLECTION shows the max-level and my-car tabs, CATALOG
	/// shows the max-level label, and the others show neither.
	/// </summary>
	private infoType m_currentType;
	private short m_carNo;
	/// <summary>
	/// Level-to-stats table of the shown car, stored by ShowPopup; ChangeCarLv reads it, so
	/// ShowPopup must have run first.
	/// </summary>
	private Dictionary<short, game_car_level_stat_info> m_levelStatTableDic;
	private GarageDataManager garageDataManager;

	public enum infoType {
		DEFAULT,
		COLLECTION,
		CATALOG
	}

	void Start () {
	}
	
	void Update () {
	}

	/// <summary>
	/// Cleared when a popup is requested and set again when the icon arrives or the popup closes,
	/// so a second open or a back key in between is ignored.
	/// </summary>
	bool clickEnable = true;

	public bool IsActivated()
	{
		if(!goCarInfo.activeInHierarchy)
			return false;
		
		return true;
	}
	
	public void OnBackKey()
	{
		// The back key acts only while the popup is shown and not mid-open, and closes it without
		// the button animation.
		if(!goCarInfo.activeInHierarchy)
			return;

		if(!clickEnable)
			return;

		clickEnable = false;
		CloseButtonAction();
	}
	
	IEnumerator LoadAtlas(short carNo, short carLv)
	{
		// Returns at once if the popup is already on screen.
		if(goCarInfo.activeSelf){
			yield break;
		}

		Init(carNo, carLv);
		ShowPopup(carNo, carLv);

		yield return null;
	}

	private void Init(short carNo, short carLv)
	{
		if (garageDataManager == null) {
			garageDataManager = GarageDataManager.instance;
		}

		// Hides every grade badge; ShowPopup then turns on only the one for this car.
		for (int i = 0; i < spriteGrade.Length; i++) {
			spriteGrade[i].gameObject.SetActive(false);
		}

		switch(m_currentType){
		case infoType.DEFAULT:
			m_goTabButtons.SetActive(false);
			m_lbMaxLvCatalog.gameObject.SetActive(false);
			break;
		case infoType.COLLECTION:
			m_goTabButtons.SetActive(true);
			m_lbMaxLvCatalog.gameObject.SetActive(false);
			// In COLLECTION the my-car tab can be tapped only if the player owns the car.
			if (garageDataManager.IsExistCar(carNo)) {
				m_goMyCar.GetComponent<BoxCollider>().enabled = true;
			}else{
				m_goMyCar.GetComponent<BoxCollider>().enabled = false;
			}
			break;
		case infoType.CATALOG:
			m_goTabButtons.SetActive(false);
			m_lbMaxLvCatalog.gameObject.SetActive(true);
			break;
		default:
			m_goTabButtons.SetActive(false);
			m_lbMaxLvCatalog.gameObject.SetActive(false);
			break;
		}

	}

	public void OpenCarDetailInfoPopup(short carNo, short carLv, infoType type = infoType.DEFAULT)
	{
		if(!clickEnable)
			return;

		clickEnable = false;
		m_currentType = type;
		m_carNo = carNo;
		StartCoroutine(LoadAtlas(carNo, carLv));
	}
	
	private void ShowPopup(short carNo, short carLv)
	{
		// Grade is the thousands part of the car number, and badges are indexed from grade 1, e.g.
		// car 3021 gives grade 3 and spriteGrade[2].
		int carGrade = carNo / 1000;
		spriteGrade[carGrade - 1].gameObject.SetActive(true);

		game_car_info carinfo = garageDataManager.GetGameCarInfo((short)carNo);

		int carMaxLv = 0;

		Dictionary<short, game_car_level_limit_info> limitDic = carinfo.GetLevelLimitTableInfo().GetLevelLimitTable();
		game_car_level_limit_info limitInfo = null;
		
		// Each limit entry is visited and the last one's CAR_LEVEL_LIMIT is kept as the max level;
		// with an empty table it stays 0 and limitInfo stays null.
		foreach(KeyValuePair<short, game_car_level_limit_info> kv in limitDic)
		{
			limitInfo = kv.Value;
			carMaxLv = (int)limitInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_LEVEL_LIMIT);
		}

		// Level 0 means the car is shown at its max level.
		if (carLv == 0)
		{
			carLv = (short)carMaxLv;
		}

		labelCarLv.text = carLv.ToString();

		Dictionary<short, game_car_level_stat_info> levelStatDic = carinfo.GetLevelStatTableInfo().GetLevelStatTable();
		m_levelStatTableDic = levelStatDic;

		// The indexer throws KeyNotFoundException if the table has no row for this level.
		game_car_level_stat_info statInfo = levelStatDic[carLv];

		if (limitInfo != null)
		{
			labelCarSpec[0].text = string.Format("{0:n0}", carMaxLv);
		}else{
			labelCarSpec[0].text = string.Empty;
		}

		float fUnit = 1.0f;

		// 0.62137 converts kilometres to miles when the MPH setting is on.
		if(GameSettings.instance.MPH)
			fUnit = 0.62137f;

		// The speed label is CAR_SPEED_LIMIT times the unit factor divided by 12, truncated. For
		// example, 2400 gives 200, or in miles 2400 * 0.62137 / 12 = 124.27, shown as 124.
		labelCarSpec[1].text = string.Format("{0:n0}", (int)((float)statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_SPEED_LIMIT) * fUnit / 12));
		labelCarSpec[2].text = string.Format("{0:n0}", statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_NITRO_SPEED_LIMIT));

		// The level slider is level over max level, e.g. level 15 of 30 gives 0.5.
		sliderCarInfo[0].value = (float)carLv / (float)carMaxLv;
		sliderCarInfo[1].value = ((float)statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_SPEED_LIMIT)) / 12.0f / 291.66666f;
		sliderCarInfo[2].value = (float)statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_NITRO_SPEED_LIMIT) / 100.0f;

		// Cornering is the integer average of the three grip values, shown minus 100 and scaled to
		// the slider by 120. For example, grips 160, 170 and 180 average 170, giving label 70 and
		// slider about 0.58. Acceleration below works the same way with a divisor of 150.
		int cornering = (statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_GRIP_1)
		                 + statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_GRIP_2)
		                 + statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_GRIP_3)) / 3;

		labelCarSpec[3].text = string.Format("{0:n0}", cornering - 100);
		sliderCornering.value = (float)(cornering - 100) / 120.0f;

		int accel = (statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_ACCELERATION_1)
		             + statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_ACCELERATION_2)
		             + statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_ACCELERATION_3)) / 3;

		labelCarSpec[4].text = string.Format("{0:n0}", accel - 100);
		sliderAccelerate.value = (float)(accel - 100) / 150.0f;

		SetAccelType(statInfo);

		labelCarName.text = GarageDataManager.GetCardName((short)carNo);
		
		labelCarAttrib.text = string.Empty;

		// Road attributes are collected in a fixed order: on-road, on-road rain, off-road,
		// off-road rain.
		List<int> attribList = new List<int>();
		if(carinfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_SPEC_ONROAD) == 1)
			attribList.Add((int)GarageDataManager.CarAttrib.CARATTRIB_ONROAD);
		
		if(carinfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_SPEC_ONROAD_RAIN) == 1)
			attribList.Add((int)GarageDataManager.CarAttrib.CARATTRIB_ONROAD_RAIN);
		
		if(carinfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_SPEC_OFFROAD) == 1)
			attribList.Add((int)GarageDataManager.CarAttrib.CARATTRIB_OFFROAD);
		
		if(carinfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_SPEC_OFFROAD_RAIN) == 1)
			attribList.Add((int)GarageDataManager.CarAttrib.CARATTRIB_OFFROAD_RAIN);
	
		// The first attribute sets the left icon and a single label with a fixed right icon. Each
		// further attribute overwrites both with a combined on/off-road pair, the rain pair if
		// that attribute is a rain one, so the last attribute decides. For example, ONROAD plus
		// OFFROAD ends as ON_OFF_ROAD. With no attributes the label stays empty.
		for(int i = 0; i < attribList.Count; i++)
		{
			if(i == 0)
			{
				spriteCarAttribRight.gameObject.SetActive(true);
				spriteCarAttribLeft.gameObject.SetActive(true);
				switch(attribList[i])
				{
				case (int)GarageDataManager.CarAttrib.CARATTRIB_ONROAD:
					spriteCarAttribLeft.spriteName = "comm_trac_m_info3";
					labelCarAttrib.text = Localization.Localize("ONROAD");
					break;
				case (int)GarageDataManager.CarAttrib.CARATTRIB_ONROAD_RAIN:
					spriteCarAttribLeft.spriteName = "comm_trac_m_info1";
					labelCarAttrib.text = Localization.Localize("ONROAD_RAIN");
					break;
				case (int)GarageDataManager.CarAttrib.CARATTRIB_OFFROAD:
					spriteCarAttribLeft.spriteName = "comm_trac_m_info2";
					labelCarAttrib.text = Localization.Localize("OFFROAD");
					break;
				case (int)GarageDataManager.CarAttrib.CARATTRIB_OFFROAD_RAIN:
					spriteCarAttribLeft.spriteName = "comm_trac_m_info0";
					labelCarAttrib.text = Localization.Localize("OFFROAD_RAIN");
					break;
				}
				spriteCarAttribRight.spriteName = "comm_trac_m_info6";
			}else
			{
				spriteCarAttribRight.gameObject.SetActive(true);
				spriteCarAttribLeft.gameObject.SetActive(true);
				
				if(attribList[i] == (int)GarageDataManager.CarAttrib.CARATTRIB_ONROAD_RAIN || attribList[i] == (int)GarageDataManager.CarAttrib.CARATTRIB_OFFROAD_RAIN)
				{
					labelCarAttrib.text = Localization.Localize("ON_OFF_ROAD_RAIN");
					spriteCarAttribLeft.spriteName = "comm_trac_m_info1";
					spriteCarAttribRight.spriteName = "comm_trac_m_info0";
				}else
				{
					labelCarAttrib.text = Localization.Localize("ON_OFF_ROAD");
					spriteCarAttribLeft.spriteName = "comm_trac_m_info3";
					spriteCarAttribRight.spriteName = "comm_trac_m_info2";
				}
			}
		}

		// The popup becomes visible and clickEnable returns to true only inside this callback,
		// after the icon has loaded; the icon gets a new material before its texture is set.
		StartCoroutine(
			AssetBundleManager.instance.LoadTexture("CarIcon", carNo.ToString(),
				(Texture2D texture)=>
				{
					if(textureCarIcon != null)
					{
						textureCarIcon.material = new Material(Shader.Find("Unlit/Transparent Colored"));
						textureCarIcon.mainTexture = texture;
					}
					goCarInfo.SetActive(true);
					StartCoroutine("SetToggleButtonState");
					clickEnable = true;

				}
			)
		);
	}

	IEnumerator SetToggleButtonState()
	{
		// After 0.1 seconds, in COLLECTION view this selects the my-car tab if the car is owned,
		// else the max-level tab, and sets the my-car collider to match.
		yield return new WaitForSeconds(0.1f);
				
		if(m_currentType == infoType.COLLECTION)
		{
			if(garageDataManager.IsExistCar(m_carNo))
			{
				m_goMyCar.GetComponent<UIToggle>().value = true;
				m_goMyCar.GetComponent<BoxCollider>().enabled = true;
			}else
			{
				m_goMaxLv.GetComponent<UIToggle>().value = true;
				m_goMyCar.GetComponent<BoxCollider>().enabled = false;
			}
		}
	}

	public void OnToggleButtonChange()
	{
		// Greys the label of the toggle that just turned off and whitens it when on.
		if(UIToggle.current.value == false){
			UIToggle.current.gameObject.transform.Find("Label").GetComponent<UILabel>().color = new Color(0.5f, 0.5f, 0.5f);
		}else{
			UIToggle.current.gameObject.transform.Find("Label").GetComponent<UILabel>().color = new Color(1.0f, 1.0f, 1.0f);
		}
	}

	void SetAccelType(game_car_level_stat_info info)
	{
		List<int> accelValue = new List<int>();
		
		int cornering_1 = (int)info.GetPropTable((int)tellalix.protocol.CarProp.CAR_ACCELERATION_1);
		int cornering_2 = (int)info.GetPropTable((int)tellalix.protocol.CarProp.CAR_ACCELERATION_2);
		int cornering_3 = (int)info.GetPropTable((int)tellalix.protocol.CarProp.CAR_ACCELERATION_3);

		accelValue.Add(cornering_1);
		accelValue.Add(cornering_2);
		accelValue.Add(cornering_3);

		// After sorting, the largest value is at index 2. Ties pick value 2 first, then 1, then 3;
		// for example, 120, 130, 130 gives ACCELTYPE_INFO2.
		accelValue.Sort();

		int max = accelValue[2];

		string labelID = string.Empty;

		if(max == cornering_2)
			labelID = "ACCELTYPE_INFO2";
		else if(max == cornering_1)
			labelID = "ACCELTYPE_INFO1";
		else
			labelID = "ACCELTYPE_INFO3";

		labelAccelerateType.text = Localization.Localize(labelID);
	}

	void ChangeCarLv(short carLv)
	{
		// Redraws only the level-dependent figures, using the same formulas as ShowPopup; the
		// level slider, max level, name and attributes keep their values.
		game_car_level_stat_info statInfo = m_levelStatTableDic[carLv];
		
		labelCarLv.text = carLv.ToString();

		float fUnit = 1.0f;

		if(GameSettings.instance.MPH)
			fUnit = 0.62137f;

		labelCarSpec[1].text = string.Format("{0:n0}", (int)((float)statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_SPEED_LIMIT) * fUnit / 12));
		labelCarSpec[2].text = string.Format("{0:n0}", statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_NITRO_SPEED_LIMIT));

		sliderCarInfo[1].value = ((float)statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_SPEED_LIMIT)) / 12.0f / 291.66666f;
		sliderCarInfo[2].value = (float)statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_NITRO_SPEED_LIMIT) / 100.0f;

		int cornering = (int)(statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_GRIP_1)
		                      + statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_GRIP_2)
		                      + statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_GRIP_3)) / 3;
		
		labelCarSpec[3].text = string.Format("{0:n0}", cornering - 100);
		sliderCornering.value = (float)(cornering - 100) / 120.0f;
		
		int accel = (int)(statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_ACCELERATION_1)
		                  + statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_ACCELERATION_2)
		                  + statInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_ACCELERATION_3)) / 3;
		
		labelCarSpec[4].text = string.Format("{0:n0}", accel - 100);
		sliderAccelerate.value = (float)(accel - 100) / 150.0f;
	}

	
	public void OnClickOKButton() {
		StartCoroutine(OkButtonEffect());
	}

	/// <summary>
	/// Shows the pressed state for 0.3 seconds and waits 0.3 more, then hides the popup and clears
	/// the icon the same way CloseButtonAction does.
	/// </summary>
	IEnumerator OkButtonEffect()
	{
		m_goOkBtnPressed.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		m_goOkBtnPressed.SetActive(false);
		
		yield return new WaitForSeconds(0.3f);
		
		textureCarIcon.mainTexture = null;
		goCarInfo.SetActive(false);

		clickEnable = true;
	}

	public void OnClickCloseButton()
	{
		StartCoroutine(CloseButtonEffect());		
	}
	
	IEnumerator CloseButtonEffect()
	{
		m_goCloseBtnPressed.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		m_goCloseBtnPressed.SetActive(false);
		
		yield return new WaitForSeconds(0.3f);

		CloseButtonAction();
	}

	void CloseButtonAction()
	{
		textureCarIcon.mainTexture = null;
		goCarInfo.SetActive(false);
		
		clickEnable = true;
	}

	public void OnMaxCarButton()
	{
		game_car_info carinfo = garageDataManager.GetGameCarInfo((short)m_carNo);
		short carMaxLv = 0;
		Dictionary<short, game_car_level_limit_info> limitDic = carinfo.GetLevelLimitTableInfo().GetLevelLimitTable();
		game_car_level_limit_info limitInfo = null;
		// Max level is found as in ShowPopup, with the last entry winning.
		foreach(KeyValuePair<short, game_car_level_limit_info> kv in limitDic)
		{
			limitInfo = kv.Value;
			carMaxLv = (short)limitInfo.GetPropTable((int)tellalix.protocol.CarProp.CAR_LEVEL_LIMIT);
		}

		ChangeCarLv(carMaxLv);
	}

	public void OnMyCarButton()
	{
		player_car_info playerInfo = garageDataManager.GetPlayerCarInfo((short)m_carNo);

		// Nothing changes if the player has no record of this car.
		if(playerInfo == null)
			return;

		short myCarLv = (short)playerInfo.GetPropTable((int)tellalix.protocol.PlayerCarProp.LEVEL);

		ChangeCarLv(myCarLv);
	}
}
