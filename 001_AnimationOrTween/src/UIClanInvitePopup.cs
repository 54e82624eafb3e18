/*
 * Popup where the player types a nickname to invite into their clan. The Invite button's collider
 * stays off until the input has text. OnInvite sends one request through ClanManager, and
 * OnInviteComplete passes the result and nickname to the owning UIClanMember before closing.
 */
using UnityEngine;

public class UIClanInvitePopup : MonoBehaviour
{
    public Transform trPanel;
    public UIClanMember clanMember;
    
    ClanManager clanMgr;

    public UIInput inputNickname;
    
    bool enableClick = false;
    
    void Start()
    {           
        clanMgr = ClanManager.instance;

        trPanel.gameObject.SetActive(true);

        EventDelegate.Add(inputNickname.onChange, OnInputChange);

        enableClick = true;

        // Starts disabled so an empty nickname cannot be sent; OnInputChange toggles it as the
        // text changes.
        trPanel.Find("Invite").GetComponent<BoxCollider>().enabled = false;

        BackKeyEventHandler.instance.onBackKeyEvent += BackEvent;
    }

    void BackEvent()
    {
        this.OnClose();
    }

    void Update()
    {
        
    }
    
    public void OnInputChange()
    {
        if (inputNickname.value.Length > 0)
        {
            trPanel.Find("Invite").GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            trPanel.Find("Invite").GetComponent<BoxCollider>().enabled = false;
        }
    }

    public void OnClose()
    {
        if(clanMember != null)
        {
            clanMember.OnInvitePopupClose();
        }

        BackKeyEventHandler.instance.onBackKeyEvent -= BackEvent;

        Destroy(gameObject);
    }

    public void OnInvite()
    {
        if (!enableClick)
            return;
        
        // Never reset, because the popup closes when the reply arrives.
        enableClick = false;
        clanMgr.RequestPlayerClanInvite(OnInviteComplete, inputNickname.value);
    }
    
    public void OnInviteComplete(int result)
    {
        if(clanMember != null)
        {
            clanMember.OnInvitePopupResult(result, inputNickname.value);
        }

        OnClose();
    }
}
