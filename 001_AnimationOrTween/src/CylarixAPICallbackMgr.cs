/*
 * Acts as one persistent Unity receiver for callback messages, each arriving as a string at a
 * public method named after its event. Most handlers pass the raw string unchanged to whichever
 * CylarixAPIInterface listener is on top of a shared stack, which screens push and pop around
 * their own lifetimes. onWebApi, onStatusChanged, onUpload and onShowYesNoDialog instead parse or
 * test the message and call delegates fetched from CalreLorPlugin. Instance must be read before
 * the first PushListener, because the getter's call to init() is what creates the stack. Every
 * handler reads that stack through the static instance rather than its own field.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using MiniJSON;


/// <summary>
/// Receives string messages from the native side and routes each one either to the listener on top
/// of a stack or to a single callback held by CalreLorPlugin. Listeners must be pushed before the
/// first stack-routed message arrives, because Stack.Peek throws InvalidOperationException on an
/// empty stack and none of the handlers check Count first.
/// </summary>
public class CylarixAPICallbackMgr : MonoBehaviour
{
  /// <summary>
  /// Null until Instance is first read. Awake does not set it, so a manager placed in a scene
  /// becomes the shared instance only when some caller reads Instance.
  /// </summary>
  private static CylarixAPICallbackMgr instance = null;
  
  /// <summary>
  /// The first access creates the manager. It reuses an instance already in the scene if one
  /// exists, and otherwise builds a new GameObject named "CylarixAPICallbackMgr". Either way init()
  /// runs, so the listener stack exists before PushListener is called through this property.
  /// </summary>
  public static CylarixAPICallbackMgr Instance
  {
    get
    {
      if(instance == null)
      {
        // Picks up a manager already in a scene. If several exist, one is returned and becomes the
        // instance; init() never runs on the others, so their own stack fields stay null.
        instance = FindObjectOfType(typeof(CylarixAPICallbackMgr)) as CylarixAPICallbackMgr;

        // Uses UnityEngine.Object's bool conversion, so a destroyed component also counts as
        // absent and the else branch builds a fresh manager.
        if(instance)
        {
          instance.init();
        }
        else
        {
          GameObject go = new GameObject("CylarixAPICallbackMgr");
          // AddComponent runs Awake at once, so DontDestroyOnLoad is applied before init() creates
          // the stack on the next line.
          instance = go.AddComponent(typeof(CylarixAPICallbackMgr)) as CylarixAPICallbackMgr;
          instance.init();
        }
      }
      // Every later read returns the same object without calling init() again, so pushed listeners
      // are kept.
      return instance;
    }
  }

  /// <summary>
  /// Holds CylarixAPIInterface listeners. Only the top one receives events, so a screen that pushes
  /// its own listener hides the earlier ones until it pops. It is created only in init(), never in
  /// Awake.
  /// </summary>
  private Stack callbackStack = null;

  void Awake()
  {
    print("CylarixAPICallbackMgr | Awake() ");
    // Keeps the manager alive across scene loads, so a listener pushed in one scene is still on
    // the stack after the next scene loads.
    DontDestroyOnLoad(this);
  }

  private void init()
  {
    // A new empty stack. This runs only from the Instance getter while instance is null, so it
    // never wipes listeners pushed on the live instance.
    callbackStack = new Stack();
  }

  public void PushListener(CylarixAPIInterface listener)
  {
    // Needs init() to have run on this component, which holds only for the object returned by
    // Instance. A null listener may be pushed; while it is on top, the null checks in the handlers
    // make messages routed through the stack do nothing.
    callbackStack.Push(listener);
  }

  public void PopListener()
  {
    // Removes only the top entry and exposes the one pushed before it. Pushes and pops must pair
    // in last-in, first-out order. Popping an empty non-generic Stack throws
    // InvalidOperationException.
    callbackStack.Pop();
  }

  public void onInitialize(string msg)
  {
    print("onInitialize");
    // Reads the stack through the static instance rather than this component. A duplicate
    // CylarixAPICallbackMgr receiving the message still dispatches to the shared stack.
    object ret = instance.callbackStack.Peek();

    // ret is null only when a null listener was pushed. In that case the message is dropped and
    // nothing is logged.
    if (ret != null)
    {
      // This cast cannot fail, because PushListener accepts only CylarixAPIInterface, and null has
      // already been filtered out.
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onInitialize(msg);
    }
  }//onInitialize

  public void onFailedToInitialize(string msg)
  {
    // Logs the failure text before dispatch, so it appears in the log even when the top listener
    // is null.
    print ("onFailedToInit:" + msg);
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToInitialize(msg);
    }
  }//onFailedToInitialize

  public void onValidSession(string msg)
  {
    // Same peek, check and cast steps as onInitialize. msg is not parsed, so the listener gets
    // exactly the string that arrived, including an empty one.
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onValidSession(msg);
    }
  }//onValidSession

  public void onInvalidSession(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onInvalidSession(msg);
    }
  }//onInvalidSession

  public void onLogin(string msg)
  {
    // Login results go only to the current top listener. A listener that sent the request but has
    // since been covered by a newer push does not hear the result.
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onLogin(msg);
    }
  }//onLogin

  public void onFailedToLogin(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToLogin(msg);
    }
  }//onFailedToLogin

  public void onLogout(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onLogout(msg);
    }
  }//onLogout

  public void onFailedToLogout(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToLogout(msg);
    }
  }//onFailedToLogout

  public void onUnRegister(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onUnRegister(msg);
    }
  }//onUnRegister

  public void onFailedToUnRegister(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToUnRegister(msg);
    }
  }//onFailedToUnRegister

  public void onLocalUser(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onLocalUser(msg);
    }
  }//onLocalUser

  public void onFailedToLocalUser(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToLocalUser(msg);
    }
  }//onFailedToLocalUser

  public void onSendMessage(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onSendMessage(msg);
    }
  }//onSendMessage

  public void onFailedToSendMessage(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToSendMessage(msg);
    }
  }//onFailedToSendMessage

  public void onFriends(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      // The listener receives the raw text and does its own parsing.
      listener.onFriends(msg);
    }
    else
    {
      // The only stack-routed handler that logs when the top listener is null. All the others drop
      // such a message silently.
      print("listener item is null");
    }
  }//onFriends

  public void onFailedToFriends(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToFriends(msg);
    }
  }//onFailedToFriends

  public void onInviteBySms(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onInviteBySms(msg);
    }
  }//onInviteBySms

  public void onFailedToInviteBySms(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToInviteBySms(msg);
    }
  }//onFailedToInviteBySms

  public void onShowProfilePage(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onShowProfilePage(msg);
    }
  }//onShowProfilePage

  public void onShowLoginGuidePage(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onShowLoginGuidePage(msg);
    }
  }//onShowLoginGuidePage

  public void onShowAccountSettingPage(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onShowAccountSettingPage(msg);
    }
  }//onShowAccountSettingPage

  public void onAndroidPushMessage(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onAndroidPushMessage(msg);
    }
  }//onAndroidPushMessage

  public void onIOSPushMessage(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onIOSPushMessage(msg);
    }
  }//onIOSPushMessage

    public void onShowArticlePage(string msg)
    {
        // Forwards in the same way as the other stack-routed handlers; only the indentation
        // differs.
        object ret = instance.callbackStack.Peek();

        if (ret != null)
        {
            CylarixAPIInterface listener = (CylarixAPIInterface)ret;
            listener.onShowArticlePage(msg);
        }
    }

    private void onShowArticleContentPage(string msg)
    {
        object ret = instance.callbackStack.Peek();

        if (ret != null)
        {
            CylarixAPIInterface listener = (CylarixAPIInterface)ret;
            listener.onShowArticleContentPage(msg);
        }
    }

    private void onShowClanArticlePage(string msg)
    {
        object ret = instance.callbackStack.Peek();

        if (ret != null)
        {
            CylarixAPIInterface listener = (CylarixAPIInterface)ret;
            listener.onShowClanArticlePage(msg);
        }
    }

    public void onRequestGameFriend(string msg)
  {
    // The request and failure pairs from here down each forward to the same-named listener method.
    // Success and failure arrive as separate calls, never as one call with a flag.
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onRequestGameFriend(msg);
    }
  }//onRequestGameFriend

  public void onFailedToRequestGameFriend(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToRequestGameFriend(msg);
    }
  }//onFailedToRequestGameFriend

  public void onAcceptFriend(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onAcceptFriend(msg);
    }
  }//onAcceptFriend

  public void onFailedToAcceptFriend(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToAcceptFriend(msg);
    }
  }//onFailedToAcceptFriend

  public void onRefuseFriend(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onRefuseFriend(msg);
    }
  }//onRefuseFriend

  public void onFailedToRefuseFriend(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToRefuseFriend(msg);
    }
  }//onFailedToRefuseFriend

  public void onGetFriendRequestList(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onGetFriendRequestList(msg);
    }
  }//onGetFriendRequestList

  public void onFailedToGetFriendRequestList(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToGetFriendRequestList(msg);
    }
  }//onFailedToGetFriendRequestList

  public void onRandomGameUserList(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onRandomGameUserList(msg);
    }
  }//onRandomGameUserList

  public void onFailedToRandomGameUserList(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToRandomGameUserList(msg);
    }
  }//onFailedToRandomGameUserList

  public void onStoreLinkUrl(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onStoreLinkUrl(msg);
    }
  }//onStoreLinkUrl

  public void onFailedToStoreLinkUrl(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToStoreLinkUrl(msg);
    }
  }//onFailedToStoreLinkUrl

  public void onSendSms(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onSendSms(msg);
    }
  }//onSendSms

  public void onFailedToSendSms(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToSendSms(msg);
    }
  }//onFailedToSendSms

  public void onModifyNickName(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onModifyNickName(msg);
    }
  }//onModifyNickName

  public void onFailedToModifyNickName(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToModifyNickName(msg);
    }
  }//onFailedToModifyNickName

  public void onGetSmsAuthCode(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onGetSmsAuthCode(msg);
    }
  }//onGetSmsAuthCode

  public void onFailedToGetSmsAuthCode(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToGetSmsAuthCode(msg);
    }
  }//onFailedToGetSmsAuthCode

  public void onVerifySmsCode(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onVerifySmsCode(msg);
    }
  }//onVerifySmsCode

  public void onFailedToVerifySmsCode(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToVerifySmsCode(msg);
    }
  }//onFailedToVerifySmsCode

  public void onQueryUserForReward(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onQueryUserForReward(msg);
    }
  }//onQueryUserForReward

  public void onFailedToQueryUserForReward(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToQueryUserForReward(msg);
    }
  }//onFailedToQueryUserForReward

  public void onWebApi(string msg)
  {
    // The cast needs a JSON object at the top level. An array or a bare value throws
    // InvalidCastException, and text that does not parse leaves dict null for ContainsKey.
    Dictionary<string, object> dict = (Dictionary<string, object>)Json.Deserialize(msg);

    // A reply without "requestId" cannot be matched to a caller, so it is dropped without a log
    // line.
    if (dict.ContainsKey("requestId"))
    {
      // MiniJSON returns integral numbers as long, so the cast works for a value such as 7. A
      // fractional value such as 7.5 comes back as double and throws here.
      long reqId = (long)dict["requestId"];
      // The delegate comes from CalreLorPlugin's table under this id rather than from the listener
      // stack. This lets each web request carry its own continuation.
      CalreLorPlugin.WebApiDelegate callback = CalreLorPlugin.popCallbackFunction(reqId);

      // The id is stripped before reserializing, so the callback sees only the payload. For
      // example, {"requestId":7,"data":"x"} reaches the delegate for 7 as {"data":"x"}.
      dict.Remove("requestId");

      // When no delegate is registered under the id, the rest of the reply is discarded.
      if (callback != null)
        callback(Json.Serialize(dict));
    }
  }//onWebApi

  /// <summary>
  /// Sends the profile picker status to the single delegate held by CalreLorPlugin, bypassing the
  /// listener stack. "status" must be present and integral, or the indexer or the long cast throws.
  /// </summary>
  public void onStatusChanged(string msg)
  {
    // Logs the raw text before parsing, so a badly formed status message is still visible in the
    // log even if the lines below throw.
    print("onStatusChanged msg:" + msg);
    Dictionary<string, object> dict = (Dictionary<string, object>)Json.Deserialize(msg);
    // Fetched on each message, so whichever delegate CalreLorPlugin holds at that moment receives
    // the status.
    CalreLorPlugin.ProfilePickerStatusChangeDelegate callback = CalreLorPlugin.getProfilePickerDelegate();

    // A missing delegate skips the callback, but the JSON has already been parsed by then. The
    // "status" lookup itself happens only when a delegate exists.
    if (callback != null)
      callback((long)dict[ "status"]);
  }//onStatusChanged

  public void onUpload(string msg)
  {
    // Bypasses the listener stack like onStatusChanged and expects a JSON object carrying
    // "errorCode" and "profile_image".
    Dictionary<string, object> dict = (Dictionary<string, object>)Json.Deserialize(msg);
    CalreLorPlugin.OnUploadDelegate callback = CalreLorPlugin.getOnUploadDelegate();

    // "errorCode" must be an integral number (long) and "profile_image" a string or JSON null. A
    // missing key throws KeyNotFoundException, and a wrong type throws InvalidCastException,
    // before the delegate runs.
    if (callback != null)
      callback((long)dict["errorCode"], (string)dict["profile_image"]);
  }//onUpload

  public void onOldUser(string msg)
  {
    // From here to the end, except onShowYesNoDialog, the stack-routed pattern resumes unchanged.
    // Each method calls the listener method of the same name with the raw string.
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onOldUser(msg);
    }
  }//onOldUser

  public void onFailedToOldUser(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToOldUser(msg);
    }
  }//onFailedToOldUser

  public void onGetRecommendCodeFromSMSMMS(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onGetRecommendCodeFromSMSMMS(msg);
    }
  }

  public void onFailedToGetRecommendCodeFromSMSMMS(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToGetRecommendCodeFromSMSMMS(msg);
    }
  }

  public void onGetRejoinTimestamp(string msg)
  {
    // The timestamp is passed on as text; no conversion happens here.
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onGetRejoinTimestamp(msg);
    }
  }

  public void onFailedToGetRejoinTimestamp(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToGetRejoinTimestamp(msg);
    }
  }

  public void onHasNewArticle(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onHasNewArticle(msg);
    }
  }

    public void onHasNewClanArticle(string msg)
    {
        object ret = instance.callbackStack.Peek();

        if (ret != null)
        {
            CylarixAPIInterface listener = (CylarixAPIInterface)ret;
            listener.onHasNewClanArticle(msg);
        }
    }

    public void onRegistPhoneNumber(string msg)
    {
        // Success and failure for phone registration reach separate listener methods, so a
        // listener must implement both to learn the outcome.
        object ret = instance.callbackStack.Peek();

        if (ret != null)
        {
            CylarixAPIInterface listener = (CylarixAPIInterface)ret;
            listener.onRegistPhoneNumber(msg);
        }
    }

    public void onFailedToRegistPhoneNumber(string msg)
    {
        object ret = instance.callbackStack.Peek();

        if (ret != null)
        {
            CylarixAPIInterface listener = (CylarixAPIInterface)ret;
            listener.onFailedToRegistPhoneNumber(msg);
        }
    }

    public void onQueryRegistedPhoneInfo(string msg)
    {
        object ret = instance.callbackStack.Peek();

        if (ret != null)
        {
            CylarixAPIInterface listener = (CylarixAPIInterface)ret;
            listener.onQueryRegistedPhoneInfo(msg);
        }
    }

    public void onFailedToQueryRegistedPhoneInfo(string msg)
    {
        object ret = instance.callbackStack.Peek();

        if (ret != null)
        {
            CylarixAPIInterface listener = (CylarixAPIInterface)ret;
            listener.onFailedToQueryRegistedPhoneInfo(msg);
        }
    }

    public void onGetFriendsEx(string msg)
    {
        object ret = instance.callbackStack.Peek();

        if (ret != null)
        {
            CylarixAPIInterface listener = (CylarixAPIInterface)ret;
            listener.onGetFriendsEx(msg);
        }
    }//onGetFriendsEx

    public void onFailedToGetFriendsEx(string msg)
    {
        object ret = instance.callbackStack.Peek();

        if (ret != null)
        {
            CylarixAPIInterface listener = (CylarixAPIInterface)ret;
            listener.onFailedToGetFriendsEx(msg);
        }
    }//onFailedToGetFriendsEx

    public void onInitTimeline(string msg)
    {
        // The timeline handlers have no failure twin for init, new, refresh or list. Only sending
        // a timeline message has onFailedToSendTimelineMessage.
        object ret = instance.callbackStack.Peek();

        if (ret != null)
        {
            CylarixAPIInterface listener = (CylarixAPIInterface)ret;
            listener.onInitTimeline(msg);
        }
    }//onInitTimeline

    public void onNewTimeline(string msg)
    {
        object ret = instance.callbackStack.Peek();

        if (ret != null)
        {
            CylarixAPIInterface listener = (CylarixAPIInterface)ret;
            listener.onNewTimeline(msg);
        }
    }//onNewTimeline

    public void onRefreshTimeline(string msg)
    {
        object ret = instance.callbackStack.Peek();

        if (ret != null)
        {
            CylarixAPIInterface listener = (CylarixAPIInterface)ret;
            listener.onRefreshTimeline(msg);
        }
    }//onRefreshTimeline

    public void onGetTimelineList(string msg)
    {
        object ret = instance.callbackStack.Peek();

        if (ret != null)
        {
            CylarixAPIInterface listener = (CylarixAPIInterface)ret;
            listener.onGetTimelineList(msg);
        }
    }

  public void onSendTimelineMessage(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onSendTimelineMessage(msg);
    }
  }//onSendTimelineMessage

  public void onFailedToSendTimelineMessage(string msg)
  {
    object ret = instance.callbackStack.Peek();

    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onFailedToSendTimelineMessage(msg);
    }
  }//onFailedToSendTimelineMessage

  public void onSystemPopup(string msg)
  {
    // System popups also go only to the top listener, so a screen that pushed a listener and
    // ignores this event suppresses them for every listener beneath it.
    object ret = instance.callbackStack.Peek();
    if (ret != null)
    {
      CylarixAPIInterface listener = (CylarixAPIInterface)ret;
      listener.onSystemPopup(msg);
    }
  }//onSystemPopup

  public void onShowYesNoDialog(string selection)
  {
    // The dialog answer goes to the single delegate CalreLorPlugin holds, not to the listener
    // stack. When none is set, the selection is dropped.
    CalreLorPlugin.YesNoDialogDelegate del = CalreLorPlugin.getYesNoDialogDelegate();

    if (del != null)
    {
      // The comparison is exact and case-sensitive, and calling Equals on the literal is safe for
      // a null selection. Only "yes" gives true; "Yes", "", "no" or null all give false.
      if ("yes".Equals(selection))
      {
        del(true);
      }
      else
      {
        // Any text other than exactly "yes" lands here, so an unexpected message reads as a
        // refusal rather than raising an error.
        del(false);
      }
    }
  }//onShowYesNoDialog
}
