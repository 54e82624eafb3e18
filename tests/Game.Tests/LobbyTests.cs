/*
 * Drives the main menu through the test host: locked buttons, daily attendance and quest, event
 * codes, the board page, logout and unregister, and the options screen. Start runs the start-up
 * until the middle panel shows, and TapStart waits for the Initial level and the login hub state
 * before it taps start. LogOutAndIn chains a confirmed logout with TapStart. Tests read the
 * player's server record by AuthConnector.playerID and check screens through log lines and
 * Host.Shown, and each server is disposed by its using block.
 */
using com.calrelor.api;
using UnityEngine;
using Xunit;

public class LobbyTests
{
	const string Main = "UI Root/Camera/Main(Clone)";

	/// <summary>The start-up to the main menu, until the event poll has answered (the middle panel shows).</summary>
	static UIMain Start()
	{
		UIMain main = Host.StartToMainMenu("racer");
		Assert.True(Host.Shown(Main + "/PanelMid"));
		return main;
	}

	static PopupUIManager Popup() { return GameObject.Find("UI Root/Camera/Panel-Popup").GetComponent<PopupUIManager>(); }

	/// <summary>The start button, once the platform is initialised again and the button is offered.</summary>
	static void TapStart()
	{
		// The RunUntil result is asserted so that a start-up that never reaches the login state
		// fails here, not at the tap.
		Assert.True(PlayerLoop.RunUntil(() => Application.loadedLevelName == "Initial" && GameManager.instance != null
			&& GameManager.instance.hubState == GameManager.GameManagerState.CalreLorLogin, 20));
		// The start screen's objects sit under "UI", not "UI Root".
		Host.Tap("UI/Camera/Panel/Btn-Start");
	}

	/// <summary>The main menu's logout, confirmed; then the start button again, to the main menu.</summary>
	static UIMain LogOutAndIn(UIMain main)
	{
		main.OnGoogleLogOutButtonClicked();
		Popup().ClickChooseRightBtn();
		TapStart();
		Assert.True(Host.Shown(Main + "/PanelMid"));
		// The main menu is rebuilt after logging in again, so callers must use the returned UIMain
		// rather than the old reference.
		return GameObject.Find(Main).GetComponent<UIMain>();
	}

	[Fact]
	public void MainMenuShowsTheLockedButtonsAndAButtonOpensItsScreen()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIMain main = Start();
			Assert.Contains("label " + Main + "/League_lock/m_goLeagueLockButton/Label_openLv: LV.5", log);
			Assert.Contains("label " + Main + "/Cup_lock/m_goChallengeCupLockButton/Label_openLv: LV.3", log);
			Assert.Contains("label " + Main + "/Clan_lock/m_goClanButtonLock/Label_openLv: LV.7", log);
			// A locked button shows a single popup with its opening level, and that popup is
			// closed before the next button is pressed.
			main.LockedButtonClicked(GameObject.Find(Main + "/Cup_lock/m_goChallengeCupLockButton"));
			Assert.Contains("label UI Root/Camera/Panel-Popup/singlePopup/Label-Desc: The cup opens at level 3.", log);
			Popup().ClickSingleBtn();
			PlayerLoop.Run(0.5f);
			// The friend button has no screen of its own and leaves the menu usable.
			main.OnFriendButtonClicked();
			// The message screen opening right after the friend button shows the menu still takes
			// input.
			main.onMessageButtonClicked();
			Assert.True(Host.Shown("UI Root/Camera/Message(Clone)"));
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	[Fact]
	public void AttendanceIsStampedOnceADayAndTheDailyQuestPaysItsCoinsOnceDone()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIMain main = Start();
			Player player = server.Players[AuthConnector.playerID];
			Assert.True(Host.Shown(Main + "/m_goDailyRewardPopup"));
			Assert.Contains("label " + Main + "/m_lbDailyRewardPopupDesc: Today's reward: Coin x300", log);
			main.OnDailyRewardPopupButton();
			// The stamped attendance reward of 300 raises the coin label from 5,000 to 5,300.
			Assert.Contains("label " + Main + "/labelPlayerCoin: 5,300", log);
			Assert.Equal(1, player.AttendanceCount);

			// Progress is counted on the server record, then a logout and login make the client
			// load it as 3/3.
			for (int race = 0; race < 3; race++) player.CountDailyQuest(1);
			main = LogOutAndIn(main);
			main.SendMessage("OnDailyQuestButtonClicked");
			Assert.True(Host.Shown(Main + "/m_plDailyQuest"));
			Assert.Contains("label " + Main + "/m_lbQuestInfo: Run 3 mission races (3/3)", log);
			Assert.Contains("label " + Main + "/m_lbQuestOkButton: Get reward", log);
			main.SendMessage("OnDailyQuestOkButtonClicked", main.gameObject);

			// The claim is answered over later frames, so this waits for the label; 5,300 to 5,600
			// is the quest's 300 coins.
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + Main + "/labelPlayerCoin: 5,600"), 10));
			Assert.True(player.DailyQuestClaimed);
			// Logging in again on the same day leaves attendance at 1.
			Assert.Equal(1, player.AttendanceCount);
			Assert.Equal(5600, player.Money.GetPropTable((short)ItemId.COIN));
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	[Fact]
	public void EventCodesGiveTheirRewardOnceAndTheRefusedOnesSayWhy()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIMain main = Start();
			Player player = server.Players[AuthConnector.playerID];
			// Opens the code popup, fills the four inputs from the '-'-split code, presses OK and
			// waits until the text leaves "Loading..." or the popup closes. A refusal keeps the
			// popup open and returns its text; a closed popup returns "accepted". A code needs
			// four parts, otherwise part[3] throws.
			string Enter(string code)
			{
				main.OnEventCodeButtonClicked();
				string[] part = code.Split('-');
				main.m_ipCodeInput_1.value = part[0];
				main.m_ipCodeInput_2.value = part[1];
				main.m_ipCodeInput_3.value = part[2];
				main.m_ipCodeInput_4.value = part[3];
				main.OnEventCodeOkButtonClicked();
				Assert.True(PlayerLoop.RunUntil(() => main.m_lbEventDesc.text != "Loading..." || !main.m_plEventCodePopup.gameObject.activeSelf, 10));
				return main.m_plEventCodePopup.gameObject.activeSelf ? main.m_lbEventDesc.text : "accepted";
			}

			Assert.Equal("No such event code.", Enter("ABCD-EFGH-IJKL-MNOP"));
			Assert.Equal("The event code is already used.", Enter("GEMS-GIFT-2014-0002"));
			Assert.Equal("accepted", Enter("GOLD-RUSH-2014-0001"));
			Assert.Contains("label UI Root/Camera/Panel-Popup/singlePopup/Label-Desc: The event code is accepted.", log);
			// The accepted popup is closed before the next code is entered.
			Popup().ClickSingleBtn();
			PlayerLoop.Run(0.5f);
			// A code accepted once is refused on a second entry.
			Assert.Equal("The reward is already taken.", Enter("GOLD-RUSH-2014-0001"));
			Assert.Equal("accepted", Enter("GEMS-GIFT-2014-0001"));

			Assert.Equal(5000 + 300 + 1000, player.Money.GetPropTable((short)ItemId.COIN));
			Assert.Equal(30 + 10, player.Money.GetPropTable((short)ItemId.GEM));
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	[Fact]
	public void TheEventPageOpensOnceAndTheBoardClearsItsBadgeAndLeavesTheMenuUsable()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIMain main = Start();
			// The event page opens exactly once during start-up.
			Assert.Single(log.FindAll(l => l == "platform page: events"));
			Assert.True(main.m_goBoardBtnBadge.activeSelf);

			main.ShowArticlePage();
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("platform page: board 0"), 5));
			// Opening the board clears both its badge and GameManager.isNewArticle.
			Assert.False(main.m_goBoardBtnBadge.activeSelf);
			Assert.False(GameManager.isNewArticle);
			PlayerLoop.Run(0.2f);
			main.OnMoreButtonClicked();
			Assert.True(main.m_goMoreButtonGroup.activeSelf);
		}
	}

	[Fact]
	public void LogoutSignsInAgainAsTheSamePlayerAndUnregisterStartsOverAsANewOne()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIMain main = Start();
			main.OnGoogleLogInButtonClicked();
			Assert.Contains("platform page: login guide", log);
			// The id is kept so the same server record can be checked after logging in again.
			long id = AuthConnector.playerID;

			main = LogOutAndIn(main);
			// Logging out loads the Initial level once more and initialises the platform once
			// more, so each count rises from 1 to 2.
			Assert.Equal(2, log.FindAll(l => l == "LoadLevel Initial").Count);
			Assert.Equal(2, log.FindAll(l => l == "log: onInitialize").Count);
			Assert.Equal("RACER", server.Players[id].NickName);

			main.onOptionButtonClicked();
			Assert.True(Host.Shown("UI Root/Camera/GameOptions"));
			GameObject.Find("UI Root/Camera/GameOptions").GetComponent<GameOptionsUIManager>().Unregister();
			Popup().ClickChooseRightBtn();
			// A third load of Initial marks the end of the unregister.
			Assert.True(PlayerLoop.RunUntil(() => log.FindAll(l => l == "LoadLevel Initial").Count == 3, 10));
			Assert.Equal(0, AuthConnector.playerID);
			Assert.False(server.Players.ContainsKey(id));
			// Unregistering clears the player id, removes the server record and deletes the local
			// save file.
			Assert.False(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "CrewData.se")));

			TapStart();
			// After unregistering, the start button leads to the new-player info panel instead of
			// the main menu.
			Assert.True(Host.Shown("UI/Camera/Panel-PlayerInfo(Clone)"));
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	[Fact]
	public void OptionsSaveTheirTabsToPrefsAndClosingSendsAChangedLanguageOnly()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIMain main = Start();
			Player player = server.Players[AuthConnector.playerID];
			const string Options = "UI Root/Camera/GameOptions";
			main.onOptionButtonClicked();
			Assert.True(Host.Shown(Options));
			GameOptionsUIManager options = GameObject.Find(Options).GetComponent<GameOptionsUIManager>();
			// Closes the options, waits until the language code equals the expected one, lets a
			// second pass, and reopens the screen for the next step.
			void Close(int language)
			{
				options.OnClose();
				Assert.True(PlayerLoop.RunUntil(() => AuthConnector.languageCode == language, 10));
				PlayerLoop.Run(1f);
				main.onOptionButtonClicked();
				Assert.True(Host.Shown(Options));
			}

			Assert.Equal(AuthConnector.playerID.ToString(), options.labelPlayerID.text);
			// Closing with nothing changed keeps code 15301.
			Close(15301);
			Host.Tap(Options + "/toggleLanguage/4");
			Host.Tap(Options + "/togglePush");
			Host.Tap(Options + "/toggleControl");
			Host.Tap(Options + "/toggleFlip");
			options.OnControlNext();
			Host.Tap(Options + "/toggleSound");
			PlayerLoop.Run(0.5f);
			options.bgmSlider.value = 0.3f;
			Host.Tap(Options + "/trToggleBgmMute");
			options.OnBGMMute();
			// Language toggle 4 is expected to send 15305, and toggle 5 then sends 15306.
			Close(15305);
			Host.Tap(Options + "/toggleLanguage/5");
			Close(15306);

			// Each tooltip is drawn exactly once, only after its language is chosen, and no Korean
			// one is drawn.
			Assert.Single(log.FindAll(l => l.EndsWith("labelToolTip: [French] Race the missions to open the league.")));
			Assert.Single(log.FindAll(l => l.EndsWith("labelToolTip: [German] Race the missions to open the league.")));
			Assert.DoesNotContain(log, l => l.Contains("[Korean]"));
			Assert.Equal(15306, player.Locale);
			Assert.Equal("de", CalreLorBridge.getLanguage());
			Assert.False(CalreLorBridge.isPushEnabled());
			Assert.Equal(0.3f, PlayerPrefs.GetFloat("MusicVolume"));
			Assert.Equal(1, PlayerPrefs.GetInt("Flip"));
			// Control, flip, volume and mute are read back from PlayerPrefs, so the options screen
			// writes each of them there.
			Assert.Equal((int)GameSettings.ControlMode.ARROW, PlayerPrefs.GetInt("ControlMode"));
			Assert.Equal(1, PlayerPrefs.GetInt("BgmMute"));
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
