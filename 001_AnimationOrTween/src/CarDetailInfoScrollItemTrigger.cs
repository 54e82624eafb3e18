/*
 * Opens the car detail popup for this item's carNo, carLv and type, through the
 * UICarInfoPopupManager on the object named Panel-CarInfoPopup.
 */
using UnityEngine;

public class CarDetailInfoScrollItemTrigger : MonoBehaviour 
{
	public short carNo = 0;
	public short carLv = 0;
	public UICarInfoPopupManager.infoType type;
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}

	public void OnCarIconClicked()
	{
		// A carNo of 0 opens nothing.
		if(carNo == 0)
		{
			return;
		}
		UICarInfoPopupManager mgr = null;
		UIPanel panelMgr = GameObject.Find("Panel-CarInfoPopup").GetComponent<UIPanel>();
		if(mgr==null)
		{
			mgr = panelMgr.GetComponent<UICarInfoPopupManager>();
		}
		mgr.OpenCarDetailInfoPopup(carNo,carLv,type);
	}
}
