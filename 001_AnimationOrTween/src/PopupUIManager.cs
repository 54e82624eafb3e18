/*
 * Shows one shared popup at a time: either a single-button popup or a two-button choose popup.
 * Screens pass an int popup type when opening it and get that type back through the button events,
 * which they compare to decide what to do. Each press plays a sound and waits in a coroutine, with
 * some buttons first showing a pressed sprite. The coroutine then hides the popup and raises the
 * event. m_enableClick blocks further presses until that coroutine finishes, and while a popup is
 * visible the back key acts as its close button.
 */
using UnityEngine;
using System.Collections;

public class PopupUIManager : MonoBehaviour {
	/// <summary>
	/// Base delay in seconds: the single button and the back key wait one unit, 0.1 s, and the
	/// close and choose buttons wait three units, 0.3 s.
	/// </summary>
	const float WAIT_CALLBACK = 0.1f;

	public GameObject singlePopup;
    public GameObject choosePopup;
    
    public UISprite m_spSingleCloseButton_Pressed;
    public UISprite m_spChooseCloseButton_Pressed;
    public UISprite m_spSingleOkButton_Pressed;
    public UISprite m_spChooseCancleButton_Pressed;
    public UISprite m_spChooseOkButton_Pressed;
    
    private UILabel popupLeftBtnName;
    private UILabel popupRightBtnName;
    private UILabel popupBtnName;
    
	/// <summary>
	/// Listeners receive these values as plain ints. A number that appears in more than one enum
	/// here, such as 1, 15 or 52, is therefore the same popup type to a listener.
	/// </summary>
	public enum TYPE {
		NONE = 0,
		MESSAGE_EMPTY = 21,
		MESSAGE_READALL_ITEM = 43,
		MESSAGE_GET_ITEM = 2,
		MESSAGE_CLANINVITE_CHOOSE = 41,
		MESSAGE_ERROR = 1,
		MISSION_MAINQUEST_NO_CAR_ERROR = 52,
		GARAGE_GOTO_GARAGE_FIRST = 17,
		GET_REWARD = 34,
        GARAGE_TROPHY_EFFECT = 40,
		USE_UNION_CARD = 11
	};

	/// <summary>
	/// The other popup type names the screens pass as ints. Where Common.PopupType has the same
	/// popup, the value is its number.
	/// </summary>
	public enum PopupType {
		NONE = 0,
		BACKKEY_POPUP_TYPE = 15,
		POPUP_TYPE_INSUFFICIENT_GEM = 4,
		POPUP_TYPE_OVERLIMIT_ENABLE_DESC = 58,
		POPUP_TYPE_GACHA_NO_EVENT_DESC = 59,
		POPUP_TYPE_GACHA_EVENT_EXPIRED_DESC = 60
	};

	public enum Button {
		NONE = 0
	};

	public enum POPUP_TYPE {
		POPUP_ERR_NORMAL = 1,
		POPUP_ERR_BACK_SCENE = 15,
		POPUP_ERR_CHALLENGE_CLAN_MISSION = 31
	};

	public enum SinglePopupButtonCase {
		CASE_CLOSE = 0,
		CASE_NORMAL = 1,
		CASE_BACK = 15,
		CASE_REWARD = 52,
		CASE_SINGLE_PRIMIUM = 63
	};

	public enum ChoosePopupLeftButtonCase {
		CASE_COMMENT_NOT = 0
	};

	public enum ChoosePopupRightButtonCase {
		CASE_OPEN_CHALLENGE_CUP = 26,
		CASE_OPEN_UICLAN_NOT_JOIN = 45,
		CASE_PLAYER_STAGE_OPEN = 64
	};

	public enum DefaultPopup {
		ERROR_POPUP = 1
	};

	public enum TutorialPopup {
		TUTORIAL_TUNING = 49
	};
    
	/// <summary>
	/// The type of the most recently opened popup, reported by every event; opening another popup
	/// overwrites it.
	/// </summary>
	private int mCurPopupType;

	/// <summary>
	/// Cleared when a press is accepted and restored at the end of its coroutine, so double taps or
	/// a tap during the delay are ignored.
	/// </summary>
	private bool m_enableClick = true;

    #region delegate
    public delegate void PushSinglePopupBtn(int popupType);
    public event PushSinglePopupBtn pushSinglePopupBtn;

    public delegate void PushChoosePopupLeftBtn(int popupType);
    public event PushChoosePopupLeftBtn pushChoosePopupLeftBtn;

    public delegate void PushChoosePopupRightBtn(int popupType);
    public event PushChoosePopupRightBtn pushChoosePopupRightBtn;

    public delegate void PushPopupCloseBtn(int popupType);
    public event PushPopupCloseBtn pushPopupCloseBtn;
    #endregion delegate

    // Use this for initialization
	private void Start () {
        // Subscribed for this object's lifetime; OnDestroy removes it.
        BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
	}

	private void OnDestroy(){
        BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;
	}

	/// <summary>
	/// Acts only when either popup is visible. It goes through CloseBackButton, which raises the
	/// close event as the X button does but without a sound or pressed sprite.
	/// </summary>
	private void BackEvent()
	{
		if ((singlePopup.gameObject != null && singlePopup.gameObject.activeSelf == true) ||
			(choosePopup.gameObject != null && choosePopup.gameObject.activeSelf == true))	{
			StartCoroutine (CloseBackButton ());
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	#region outValue
	/// <summary>
	/// Shows the single popup and hides the choose popup. It sets the title, text and button label,
	/// chooses the close button, icon and button group by popupType, and plays the error sound for
	/// MESSAGE_ERROR.
	/// </summary>
	public void OpenSinglePopup( string title, string desc, string btn, int popupType = (int)TYPE.NONE ) {
        if (popupType == (int)TYPE.MESSAGE_ERROR)
            WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.ERROR);

		mCurPopupType = popupType;

        NGUITools.SetActive(singlePopup, true);
        NGUITools.SetActive(choosePopup, false);
        
		UILabel labelTitle = singlePopup.transform.Find("Label-Title").GetComponent<UILabel>();
		UILabel labelDesc = singlePopup.transform.Find("Label-Desc").GetComponent<UILabel>();
        UISprite popupGiftBoxSpr = singlePopup.transform.Find ("Sprite_gift_box").GetComponent<UISprite> ();
        UISprite popupSpr = singlePopup.transform.Find ("Sprite_exclamation_mark").GetComponent<UISprite> ();
        
		GameObject goTrophyBtn = singlePopup.transform.Find("TrophyBtn").gameObject;
		GameObject goGeneralBtn = singlePopup.transform.Find("NormalBtn").gameObject;
        
        GameObject goCloseBtn = singlePopup.transform.Find("Button-Close").gameObject;
        GameObject goCloseBtn_Non = singlePopup.transform.Find("Button-Close-Non").gameObject;
        NGUITools.SetActive(goCloseBtn_Non, false);
        // These four types get no X button, so they can only be dismissed with the main button or
        // the back key.
        if (popupType == (int)TYPE.MESSAGE_EMPTY
            || popupType == (int)TYPE.MESSAGE_GET_ITEM
            || popupType == (int)TYPE.MESSAGE_READALL_ITEM
            || popupType == (int)TYPE.MISSION_MAINQUEST_NO_CAR_ERROR)
        {
            NGUITools.SetActive(goCloseBtn, false);
        }
        else
        {
            NGUITools.SetActive(goCloseBtn, true);
        }
        
        // Both branches hide the gift box; only the icon differs, with comm_popup_non for
        // GET_REWARD and comm_popup_notice otherwise.
        if (popupType == (int)TYPE.GET_REWARD)
        {
            popupGiftBoxSpr.gameObject.SetActive (false);
        	popupSpr.spriteName = "comm_popup_non";
        }
        else
        {
        	popupSpr.spriteName = "comm_popup_notice";
            popupGiftBoxSpr.gameObject.SetActive (false);
        }

		UIButton btnPopup;
		// The trophy type swaps in the trophy button group; every other type uses the normal
		// button. The chosen button's label receives btn.
		if (popupType == (int)TYPE.GARAGE_TROPHY_EFFECT) {
			NGUITools.SetActive(goGeneralBtn, false);
			NGUITools.SetActive(goTrophyBtn, true);

			btnPopup	= goTrophyBtn.transform.Find("Button-Trophy").GetComponent<UIButton>();
		}
		else {
			NGUITools.SetActive(goTrophyBtn, false);
			NGUITools.SetActive(goGeneralBtn, true);
			
			btnPopup	= goGeneralBtn.transform.Find("Button").GetComponent<UIButton>();
		}
        
        popupBtnName = btnPopup.transform.Find ("Label").GetComponent<UILabel> ();
        
		labelTitle.text = title;
		labelDesc.text = desc;
		popupBtnName.text = btn;
	}

	/// <summary>
	/// Unlike OpenSinglePopup, this plays no sound and requires a popup type, which the left and
	/// right events report back.
	/// </summary>
	public void OpenChoosePopup(string title, string desc, string leftBtn, string rightBtn, int popupType ) {
		mCurPopupType = popupType;

        NGUITools.SetActive(singlePopup, false);
        NGUITools.SetActive(choosePopup, true);

        UILabel labelTitle = choosePopup.transform.Find("Label-Title").GetComponent<UILabel>();
        UILabel labelDesc = choosePopup.transform.Find("Label-Desc").GetComponent<UILabel>();
		
		UIButton btnLeftPopup	= choosePopup.transform.Find ("Button-Left").GetComponent<UIButton>();
		UIButton btnRightPopup	= choosePopup.transform.Find("Button-Right").GetComponent<UIButton>();
        
        popupLeftBtnName = btnLeftPopup.transform.Find ("Label").GetComponent<UILabel> ();
        popupRightBtnName = btnRightPopup.transform.Find ("Label").GetComponent<UILabel> ();
		labelTitle.text = title;
		labelDesc.text = desc;
        popupLeftBtnName.text = leftBtn;
        popupRightBtnName.text = rightBtn;
	}

	/// <summary>
	/// Handler for the X button on either popup; it raises pushPopupCloseBtn after the
	/// pressed-sprite delay.
	/// </summary>
	public void ClosePopupBtn() {
        if (m_enableClick == false)
            return;
        m_enableClick = false;
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.BASIC);
        StartCoroutine(CloseButtonEffect());
	}

    IEnumerator CloseButtonEffect()
    {
        // Both pressed sprites are shown whichever popup is open, since only one popup is visible
        // at a time.
        m_spChooseCloseButton_Pressed.gameObject.SetActive(true);
        m_spSingleCloseButton_Pressed.gameObject.SetActive(true);
        yield return new WaitForSeconds(WAIT_CALLBACK * 3);
        m_spChooseCloseButton_Pressed.gameObject.SetActive(false);
        m_spSingleCloseButton_Pressed.gameObject.SetActive(false);
        
        NGUITools.SetActive(singlePopup, false);
        NGUITools.SetActive(choosePopup, false);

        // Listeners run while m_enableClick is still false. Opening a new popup from a listener
        // still works, because neither Open method checks the flag.
        if (pushPopupCloseBtn != null)
            pushPopupCloseBtn(mCurPopupType);
        m_enableClick = true;
    }

	IEnumerator CloseBackButton()
	{
		// The flag is checked inside the coroutine, so a back press during another press's delay
		// is ignored.
		if (m_enableClick == false)
			yield break;
		m_enableClick = false;

		yield return new WaitForSeconds(WAIT_CALLBACK );
			
		NGUITools.SetActive(singlePopup, false);
		NGUITools.SetActive(choosePopup, false);

		if (pushPopupCloseBtn != null)
			pushPopupCloseBtn(mCurPopupType);

		m_enableClick = true;
	}

	/// <summary>
	/// The sound depends on the current type: the reward sound for received items, read-all and
	/// GET_REWARD, the pay sound for GARAGE_GOTO_GARAGE_FIRST, and the basic sound otherwise.
	/// </summary>
	public void ClickSingleBtn() {
        if (m_enableClick == false)
            return;
        m_enableClick = false;
        if ((mCurPopupType == (int)PopupUIManager.TYPE.MESSAGE_GET_ITEM)
            || (mCurPopupType == (int)PopupUIManager.TYPE.MESSAGE_READALL_ITEM)
            || (mCurPopupType == (int)PopupUIManager.TYPE.GET_REWARD))
        {
            WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.REWARD);
        }
        else if (mCurPopupType == (int)PopupUIManager.TYPE.GARAGE_GOTO_GARAGE_FIRST)
        {
            WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.PAY);
        }
        else
        {
            WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.BASIC);
        }
        StartCoroutine(SingleBtnEffect());
	}
    
    /// <summary>
    /// Shows no pressed sprite and hides only the single popup before raising pushSinglePopupBtn.
    /// </summary>
    IEnumerator SingleBtnEffect()
    {
        yield return new WaitForSeconds(WAIT_CALLBACK );
        
        NGUITools.SetActive(singlePopup, false);
        
        if( pushSinglePopupBtn != null )
            pushSinglePopupBtn(mCurPopupType);
        m_enableClick = true;
    }

	// Click left button
	public void ClickChooseLeftBtn() {
        if (m_enableClick == false)
            return;
        m_enableClick = false;
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.BASIC);
        StartCoroutine(ChooseLeftButtonEffect());
	}

    /// <summary>
    /// The left button shows the cancel pressed sprite and raises pushChoosePopupLeftBtn after 0.3
    /// s.
    /// </summary>
    IEnumerator ChooseLeftButtonEffect()
    {
        m_spChooseCancleButton_Pressed.gameObject.SetActive(true);
        yield return new WaitForSeconds(WAIT_CALLBACK * 3);
        m_spChooseCancleButton_Pressed.gameObject.SetActive(false);
        
        NGUITools.SetActive(choosePopup, false);
        if (pushChoosePopupLeftBtn != null)
            pushChoosePopupLeftBtn(mCurPopupType);
        m_enableClick = true;
    }

	// Click right button
	public void ClickChooseRightBtn() {
        if (m_enableClick == false)
            return;
        m_enableClick = false;
        WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.BASIC);
        StartCoroutine(ChooseRightButtonEffect());
	}
    /// <summary>
    /// The right button shows the OK pressed sprite and raises pushChoosePopupRightBtn after 0.3 s.
    /// </summary>
    IEnumerator ChooseRightButtonEffect()
    {
        m_spChooseOkButton_Pressed.gameObject.SetActive(true);
        yield return new WaitForSeconds(WAIT_CALLBACK * 3);
        m_spChooseOkButton_Pressed.gameObject.SetActive(false);
        
        NGUITools.SetActive(choosePopup, false);
        if (pushChoosePopupRightBtn != null)
            pushChoosePopupRightBtn(mCurPopupType);
        m_enableClick = true;
    }
	#endregion
}
