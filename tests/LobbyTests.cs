/*
 * Drives the lobby through a Play session, whose server holds the user records. Each test sets
 * fields on the server's user, reaches the lobby and sends click, wait, key and scene commands. It
 * then checks sprite alphas, label text in the screen dump, GameData values and the server's own
 * records. The stage map, the attendance reward, the mail list and the Escape key's order of
 * closing menus are covered in turn.
 */
using System;
using UnityEngine;
using Xunit;

public class LobbyTests
{
	/// <summary>
	/// Finds a UISprite by a name path; GameObject.Find gives null for an absent object, as the
	/// Assert.Null checks below rely on, so a missing sprite fails here with a
	/// NullReferenceException instead of an assertion.
	/// </summary>
	static UISprite Sprite(string path) { return GameObject.Find(path).GetComponent<UISprite>(); }

	[Fact]
	public void StageMapShowsClearedStagesSelectsOnlyOpenOnesAndAClearedChapterLiftsItsClouds()
	{
		using (Play play = new Play())
		{
			play.Until(() => play.Server.Users.Count > 0);
			play.Server.Users[0].Stage = 5;
			play.Lobby();
			// Attendance is closed first so that the clicks below reach the map; the short wait
			// lets the map's sprites take their state.
			play.Do("click AttendBackButton", "wait 0.1");
			Assert.Equal(255f, Sprite("Stage004/FlagSprite").alpha);
			Assert.Equal(0f, Sprite("Stage005/FlagSprite").alpha);
			Assert.Equal(255f, Sprite("Stage005/ClearSprite").alpha);
			Assert.Equal(255f, Sprite("Stage006/NonClearSprite").alpha);
			Assert.Contains("Stage005/StageNumLabel: 5", play.Screen);
			Assert.NotNull(GameObject.Find("Chapter2Cloud"));

			// Stage 6 lies beyond the user's stage 5, so clicking it must not open the mission
			// popup, while the cleared stage 3 does and becomes playStage.
			play.Do("click Stage006");
			Assert.Null(GameObject.Find("MissionInfoPopup"));
			play.Do("click Stage003", "wait 0.1");
			Assert.Equal(3, GameData_GARNEREL.Instance.playStage);
			Assert.Contains("MissionInfoPopup/MissionNameLabel: 스테이지 3", play.Screen);

			// Stage 5, the chapter's last, cleared: the lobby opens stage 6 and the second chapter.
			GameData_GARNEREL.Instance.playStage = 5;
			GameData_GARNEREL.Instance.StageClearState = true;
			play.Do("scene Main_GARNEREL", "wait 0.5");
			Assert.Equal(6, GameData_GARNEREL.Instance.myMaxStage);
			Assert.Contains("ChapterPopup/ChapterInfo: 두 번째 바다가 열렸습니다.", play.Screen);
			Assert.Equal(255f, Sprite("Stage005/FlagSprite").alpha);
			// After 2.2 seconds of game time the player marker must stand on stage 6's position.
			play.Do("wait 2.2");
			Assert.Equal(GameObject.Find("Stage006").transform.position, GameObject.Find("Map/Player").transform.position);
			play.Do("click ClearYesButton");
			Assert.Null(GameObject.Find("ChapterPopup"));
			Assert.Null(GameObject.Find("Chapter2Cloud"));
		}
	}

	[Fact]
	public void AttendanceOpensOnTheDaysFirstVisitAndGivesTheDaysReward()
	{
		using (Play play = new Play())
		{
			play.Until(() => play.Server.Users.Count > 0);
			play.Server.Users[0].AttendDay = 2;
			// A last attendance yesterday with two days recorded makes today day 3: DayLink 3,
			// marks on days 1 to 3, and day 3's 300 coins added to the starting 1000 give 1300 on
			// screen and on the server.
			play.Server.Users[0].LastAttend = DateTime.Today.AddDays(-1);
			play.Lobby();
			play.Do("wait 0.5");
			Assert.Equal(3, UIManager_GARNEREL.Instance.DayLink);
			Assert.Equal(1f, Sprite("Day01/AttendMarkSprite").alpha);
			Assert.Equal(1f, Sprite("Day02/AttendMarkSprite").alpha);
			Assert.Equal(1f, Sprite("Day03/AttendMarkSprite").alpha);
			Assert.Equal(0f, Sprite("Day04/AttendMarkSprite").alpha);
			Assert.Contains("Day03/DayCoinLabel: 300Coin", play.Screen);
			Assert.Contains("CoinLabel: 1300", play.Screen);
			Assert.Equal(1300, play.Server.Users[0].Coin);
			play.Do("click AttendBackButton");
			Assert.Null(GameObject.Find("AttendPopup"));

			// A second visit on the same day must neither reopen attendance nor pay its reward
			// again.
			play.Do("scene Main_GARNEREL", "wait 0.5");
			Assert.Null(GameObject.Find("AttendPopup"));
			Assert.Contains("CoinLabel: 1300", play.Screen);
		}
	}

	[Fact]
	public void MailListsTheServersMailsAndTakingOneAddsItsCoins()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			play.Do("click AttendBackButton");
			GameServer.User user = play.Server.Users[0];
			play.Server.AddMail(user, 100, 60001, "a");
			play.Server.AddMail(user, 200, 60002, "b");
			play.Server.AddMail(user, 300, 60001, "c");
			// The third mail is backdated by 25 hours, so its time left shows 1Day 23Hour against
			// 3Day 0Hour for a fresh one.
			user.Mails[2].Given = System.DateTime.UtcNow.AddHours(-25);
			play.Do("click MailButton", "wait 0.5");
			string screen = play.Screen;
			Assert.Contains("MailPopup/MasCount: 우편 3/99", screen);
			Assert.Contains("MailTable/1/TitleLabel: 코인 선물", screen);
			Assert.Contains("MailTable/2/TitleLabel: 이벤트 보상", screen);
			Assert.Contains("MailTable/3/CoinLabel: 300", screen);
			Assert.Contains("MailTable/1/TimeLabel: 3Day 0Hour", screen);
			Assert.Contains("MailTable/3/TimeLabel: 1Day 23Hour", screen);
			int coin = GameData_GARNEREL.Instance.Coin;
			// The take button is clicked twice; only one credit of 200 coins and one removed mail
			// may result.
			play.Do("click MailTable/2/MailYesButton", "click MailTable/2/MailYesButton", "wait 0.2");
			Assert.Contains("CoinLabel: " + (coin + 200), play.Screen);
			Assert.Contains("MailPopup/MasCount: 우편 2/99", play.Screen);
			Assert.Null(GameObject.Find("MailTable/2"));
			Assert.Contains("PushLabel: 우편을 받았습니다.", play.Screen);
			Assert.Equal(2, user.Mails.Count);
			Assert.Equal(user.Coin, GameData_GARNEREL.Instance.Coin);
		}
	}

	[Fact]
	public void BackClosesTheTopMenuAndWithNoneOpensTheExitPopup()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			// With only the attendance popup open, the first Escape closes it; each later Escape
			// closes only the topmost of the stacked menus.
			play.Do("key Escape");
			Assert.Null(GameObject.Find("AttendPopup"));
			play.Do("click OptionButton", "click LanguageButton");
			play.Do("key Escape");
			Assert.Null(GameObject.Find("LanguagePopup"));
			Assert.NotNull(GameObject.Find("OptionPopup"));
			play.Do("key Escape");
			Assert.Null(GameObject.Find("OptionPopup"));
			play.Do("click CoinShopButton", "wait 0.1", "click VIPButton", "key Escape");
			Assert.Null(GameObject.Find("VIPBuyPopup"));
			play.Do("key Escape");
			Assert.Null(GameObject.Find("NewCoinShop"));
			// With no menu left, Escape opens the exit popup; NoButton just closes it, and only
			// YesButton sets GameHost.Quit.
			play.Do("key Escape", "wait 0.1");
			Assert.Contains("MainExitPopup/MainLabel: 게임을 종료할까요?", play.Screen);
			play.Do("click MainExitPopup/NoButton");
			Assert.Null(GameObject.Find("MainExitPopup"));
			Assert.False(GameHost.Quit);
			play.Do("key Escape", "click MainExitPopup/YesButton");
			Assert.True(GameHost.Quit);
		}
	}
}
