// Stands in for the sign-in platform's native Android bridge, the Java class
// com.calrelor.api.CalreLorBridge that CalreLorPluginAndroid calls (its billing calls are in
// CalreLorBridge.Billing.cs). It answers as the native side does: through UnitySendMessage to the
// GameObject named at initialize ("CylarixAPICallbackMgr"), with that object's method names and a
// JSON message {"statusCode":1000,"result":{...}}. The user id is the setting CALRELOR_USER_ID
// (default 1), so a new user can be chosen. The session is kept in memory: a first start has none,
// so the game logs in. The platform's own pages (the event popup page, the board, the login guide)
// are shown as a line the host prints ("platform page: ..."); the board holds a new article until
// the board is shown. The push setting is printed as the game sets it ("platform push: on") and kept
// in the file CalreLorPush under the data folder, so a next start reads it back. Calls with no answer
// here (createEvent, the session statistics, Google Play start and stop, debug mode, dialogs) do
// nothing, as a missing stand-in does.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace com.calrelor.api
{
	public static partial class CalreLorBridge
	{
		/// <summary>The platform's success status.</summary>
		const long OK = 1000;

		static string callbackObject;
		static bool loggedIn;
		static string nickName = string.Empty;
		static string language = "en";
		static bool newArticle = true;

		static string UserId { get { return Environment.GetEnvironmentVariable("CALRELOR_USER_ID") ?? "1"; } }

		static void Answer(string target, string method, long statusCode, object result)
		{
			Dictionary<string, object> json = new Dictionary<string, object> { { "statusCode", statusCode } };
			if (result != null) json["result"] = result;
			com.unity3d.player.UnityPlayer.UnitySendMessage(target, method, JsonSerializer.Serialize(json));
		}

		public static void initialize(string callbackMethod, string clientId, string secretKey, string storeType, string appVersion, bool agreed)
		{
			callbackObject = callbackMethod;
			Answer(callbackObject, "onInitialize", OK, null);
		}

		public static void isValidSession() { Answer(callbackObject, loggedIn ? "onValidSession" : "onInvalidSession", OK, null); }

		public static void login()
		{
			loggedIn = true;
			Answer(callbackObject, "onLogin", OK, null);
		}

		public static void localUser()
		{
			if (!loggedIn) { Answer(callbackObject, "onFailedToLocalUser", -1, null); return; }
			Answer(callbackObject, "onLocalUser", OK, new Dictionary<string, object> { { "user_id", UserId }, { "nick_name", nickName } });
		}

		public static string getAccessToken() { return loggedIn ? "token-" + UserId : string.Empty; }
		public static string getCountry() { return "US"; }
		public static string getLanguage() { return language; }
		public static void setLanguage(string code) { language = code; }
		/// <summary>1: a guest account, which the game offers to link to a Google account.</summary>
		public static int getLoginType() { return 1; }

		public static void modifyNickName(string name)
		{
			nickName = name;
			Answer(callbackObject, "onModifyNickName", OK, null);
		}

		public static void logout()
		{
			loggedIn = false;
			Answer(callbackObject, "onLogout", OK, null);
		}

		public static void unRegister()
		{
			loggedIn = false;
			nickName = string.Empty;
			Answer(callbackObject, "onUnRegister", OK, null);
		}

		/// <summary>No other account to link here: the guide closes with the same user.</summary>
		public static void showLoginGuidePage()
		{
			PlayerLoop.Report("platform page: login guide");
			Answer(callbackObject, "onShowLoginGuidePage", OK, new Dictionary<string, object> { { "oldUserId", UserId }, { "newUserId", UserId } });
		}

		public static void showEventPopupPage(bool showBottom) { PlayerLoop.Report("platform page: events"); }

		public static void showArticlePage(int categoryId)
		{
			PlayerLoop.Report("platform page: board " + categoryId);
			newArticle = false;
			Answer(callbackObject, "onShowArticlePage", OK, null);
		}
		public static void showClanArticlePage(string clanId) { Answer(callbackObject, "onShowClanArticlePage", OK, null); }
		public static void hasNewArticle() { Answer(callbackObject, "onHasNewArticle", OK, new Dictionary<string, object> { { "isExist", newArticle } }); }
		public static void hasNewClanArticle(string clanId) { Answer(callbackObject, "onHasNewClanArticle", OK, new Dictionary<string, object> { { "isExist", false } }); }

		static string PushFile { get { return System.IO.Path.Combine(Application.persistentDataPath, "CalreLorPush"); } }

		public static void setPushEnabled(bool enabled)
		{
			PlayerLoop.Report("platform push: " + (enabled ? "on" : "off"));
			System.IO.Directory.CreateDirectory(Application.persistentDataPath);
			System.IO.File.WriteAllText(PushFile, enabled ? "on" : "off");
		}
		public static bool isPushEnabled() { return !System.IO.File.Exists(PushFile) || System.IO.File.ReadAllText(PushFile) == "on"; }
	}
}
