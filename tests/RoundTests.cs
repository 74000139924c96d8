/*
 * Holds the round steps several tests share, and tests what happens inside a round: rod upgrades,
 * item prices, diving and steering, hooking, shooting, the drill, shrimp, shield and fever, plus
 * FishManager's mission counters. Rounds chains host commands from the lobby into GameBase, picks
 * items, starts the round and taps fish until the game state is End. Between commands the tests
 * read the singletons InGameInfo, InGameManager, NeedleManager and GameData_GARNEREL, so the waits
 * between steps decide which state is seen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Steps of a round that several tests take.</summary>
public static class Rounds
{
	/// <summary>From the lobby through the mission info, the game-ready popup and RodPush into the round.</summary>
	public static void EnterStage(Play play, int stage = 1)
	{
		// The stage number is padded to three digits, so stage 1 clicks Stage001. RodPush is
		// answered No before GameBase loads.
		play.Do("click AttendBackButton", "click Stage" + stage.ToString("000"), "wait 0.1", "click GameReadyButton", "wait 0.1", "click StartButton", "click RodPush/NoButton");
		Assert.True(play.Until(() => PlayerLoop.LoadedLevel == "GameBase", 5f));
		play.Do("wait 0.1");
	}

	/// <summary>Picks the items, starts, and waits out the mission popup.</summary>
	public static void StartRound(Play play, params string[] items)
	{
		foreach (string item in items) play.Do("click " + item);
		// The 2.2-second wait outlasts the mission popup: the item test below finds the round
		// paused 0.1 seconds after the start and running 2.1 seconds later.
		play.Do("click GameStartButton", "wait 2.2");
		Assert.False(InGameInfo.Instance.bPause);
	}

	/// <summary>
	/// With 999 catches saved, dives to the rod's depth under a drill and reels up until a catch
	/// starts the fever.
	/// </summary>
	public static void Fever(Play play, params string[] items)
	{
		// With 999 catches saved, the next catch is the 1000th, which starts the fever. DrillItem
		// is added after any items given.
		GameData_GARNEREL.Instance.FeverCount = 999;
		StartRound(play, items.Append("DrillItem").ToArray());
		// The tap starts the dive and DrillButton fires the drill. The fever flag must come within
		// five seconds, and by then the state is already reeling up.
		play.Do("touch down 360 640", "touch up 360 640", "click DrillButton");
		Assert.True(play.Until(() => InGameInfo.Instance.bFeverStart, 5f));
		Assert.True(InGameManager.Instance.FishingUpState());
	}

	/// <summary>Taps every fish on the screen until the round ends.</summary>
	public static void ShootAll(Play play)
	{
		// The loop makes at most 400 passes of 0.1 seconds each, about 40 seconds of game time,
		// and stops as soon as the state is End.
		for (int i = 0; i < 400 && InGameManager.Instance.GetGameState() != GAMESTATE.End; i++)
		{
			// GameHost.Fish lists one fish per line. Words 3 and 4 of each line are used as the x
			// and y to tap, and empty lines are skipped.
			foreach (string line in GameHost.Fish().Split('\n').Where(l => l != ""))
			{
				string[] w = line.Split(' ');
				play.Do("touch down " + w[3] + " " + w[4], "touch up " + w[3] + " " + w[4]);
			}
			play.Do("wait 0.1");
		}
		// The test fails if 400 passes did not end the round.
		Assert.Equal(GAMESTATE.End, InGameManager.Instance.GetGameState());
	}
}

public class RoundTests
{
	static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

	[Fact]
	public void RodLevelUpTakesItsPriceAndTooFewCoinsAreRefused()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			play.Do("click AttendBackButton", "click Stage001", "wait 0.1", "click GameReadyButton", "wait 0.1");
			// At level 1 the upgrade costs 300. One click takes 1100 to 800 on the server and on
			// the label, and raises the rod to level 2.
			Assert.Equal("Lv.1", Text("NewGameReady/RodLevelLabel"));
			Assert.Equal("300", Text("NewGameReady/RodPayLabel"));
			play.Do("click RodButton", "wait 0.1");
			Assert.Equal(2, GameData_GARNEREL.Instance.myRodLevel);
			Assert.Equal(2, play.Server.Users[0].Rod);
			Assert.Equal(800, play.Server.Users[0].Coin);
			Assert.Equal("800", Text("CoinLabel"));
			Assert.Equal("Lv.2", Text("NewGameReady/RodLevelLabel"));

			// With 100 coins set on both sides, the next upgrade is refused with the
			// not-enough-coins error and nothing changes.
			play.Server.Users[0].Coin = 100;
			GameData_GARNEREL.Instance.Coin = 100;
			play.Do("click RodButton", "wait 0.1");
			Assert.Contains("ErrorLabel: 코인이 부족합니다.", play.Screen);
			Assert.Equal(2, GameData_GARNEREL.Instance.myRodLevel);
			Assert.Equal(100, play.Server.Users[0].Coin);
			Assert.Equal(100, GameData_GARNEREL.Instance.Coin);
		}
	}

	[Fact]
	public void StartingAStageWithItemsTakesTheirPricesAndStartsTheRound()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			Rounds.EnterStage(play);
			Assert.Equal("1100", Text("UI Root (2D)/CoinLabel"));
			// Two clicks on the shrimp leave 1100, while the drill and shield take 180 together
			// and the two super items take 800 more, leaving 120.
			play.Do("click ShrimpItem", "click ShrimpItem");
			Assert.Equal("1100", Text("UI Root (2D)/CoinLabel"));
			play.Do("click DrillItem", "click ShieldItem");
			Assert.Equal("920", Text("UI Root (2D)/CoinLabel"));
			play.Do("click Super1Item", "click Super3Item");
			Assert.Equal("120", Text("UI Root (2D)/CoinLabel"));
			// The server holds 120 once the round starts. The mission popup keeps the round paused
			// until 2.2 seconds, and the drill sprite shows fishkill_3.
			play.Do("click GameStartButton", "wait 0.1");
			Assert.Equal(120, play.Server.Users[0].Coin);
			Assert.Null(GameObject.Find("ItemShop"));
			Assert.Contains("MissionInfoPopup/MissionInfoLabel: 고등어를 낚으세요", play.Screen);
			Assert.True(InGameInfo.Instance.bPause);
			play.Do("wait 2.1");
			Assert.False(InGameInfo.Instance.bPause);
			Assert.Null(GameObject.Find("MissionInfoPopup"));
			Assert.Contains("DrillButton/DrillCountSprite: [fishkill_3]", play.Screen);
		}
	}

	[Fact]
	public void ARoundDivesSteersHooksReelsUpAndEndsWhenTheShotFishAreGone()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			Rounds.EnterStage(play);
			Rounds.StartRound(play);
			play.Do("touch down 360 640");
			Assert.True(InGameManager.Instance.FishingDownState());
			// After 0.35 seconds, dragging from x 360 to 0 puts the needle top at -1.5, and from
			// 360 to 720 at 1.5. Ending the drag at 453 brings it back to about 0, checked to one
			// decimal place.
			play.Do("wait 0.35", "touch move 360 640", "touch move 0 640");
			Assert.Equal(-1.5f, NeedleManager.Instance.VecNeedleTop.x);
			play.Do("touch move 360 640", "touch move 720 640");
			Assert.Equal(1.5f, NeedleManager.Instance.VecNeedleTop.x);
			play.Do("touch move 453 640", "touch up 453 640");
			Assert.Equal(0f, NeedleManager.Instance.VecNeedleTop.x, 1);
			// Reeling up starts once fish are hooked, with the camera below y 0, and skying
			// follows.
			Assert.True(play.Until(() => InGameManager.Instance.FishingUpState(), 5f));
			Assert.True(InGameManager.Instance.nTotalFishingCount > 0);
			Assert.True(Camera.main.transform.position.y < 0);
			Assert.True(play.Until(() => InGameManager.Instance.SkyingState(), 5f));
			Rounds.ShootAll(play);
			// nGetCoin equals Get_Coin and the +coins label. Catches reach BookData1, a combo
			// sprite shows, and a tenth of a second later every dead fish sits at y 1000.
			int coins = InGameInfo.Instance.nGetCoin;
			Assert.True(coins > 0);
			Assert.Equal(coins, GameData_GARNEREL.Instance.Get_Coin);
			Assert.Equal("+" + coins, Text("UI Root (2D)/GetCoinLabel"));
			Assert.NotNull(GameObject.Find("GameResultPopup"));
			Assert.True(Book_Info.BookData1.Sum(b => b.Catch) > 0);
			Assert.Contains("ComboObj/Combo1: [Combo_", play.Screen);
			play.Do("wait 0.1");
			Assert.All(GameObject.Find("Fish").GetComponentsInChildren<FishAnimation>().Where(f => f.DieChecker), f => Assert.Equal(1000f, f.transform.position.y));
			// Each Play clears PlayerLoop.Errors, and the list must still be empty after the
			// round.
			Assert.Empty(PlayerLoop.Errors);
		}
	}

	[Fact]
	public void TheDrillKillsFishForTheirCoinsInsteadOfHookingThemAndUsesACharge()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			Rounds.EnterStage(play);
			Rounds.StartRound(play, "DrillItem");
			// The drill fires right after the dive starts, using one of three charges, so nDrill
			// and the sprite read 2.
			play.Do("touch down 360 640", "touch up 360 640", "click DrillButton");
			Assert.True(InGameInfo.Instance.bDrill);
			Assert.Equal(2, InGameInfo.Instance.nDrill);
			Assert.Contains("DrillCountSprite: [fishkill_2]", play.Screen);
			// After 0.6 seconds the needle is still diving with nothing hooked, while at least 10
			// coins have come from the fish the drill killed.
			play.Do("wait 0.6");
			Assert.True(InGameManager.Instance.FishingDownState());
			Assert.Equal(0, InGameManager.Instance.nTotalFishingCount);
			Assert.True(InGameInfo.Instance.nGetCoin >= 10);
		}
	}

	[Fact]
	public void TheShrimpPullsFishToTheHookAndADeepThousandthCatchStartsAFeverThatTheRoundOutlasts()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			Rounds.EnterStage(play);
			Rounds.Fever(play, "ShrimpItem");
			// The fever starts below fFeverHeight and plays its sound. Reeling up then hooks more
			// than one fish, and the fever fish above y 0 are the hooked ones.
			Assert.True(NeedleManager.Instance.NeedleObject.transform.position.y < -InGameInfo.fFeverHeight);
			Assert.Contains("EffectSound/FeverSound: playing", play.Screen);
			Assert.True(play.Until(() => InGameManager.Instance.SkyingState(), 10f));
			Assert.True(InGameManager.Instance.nTotalFishingCount > 1);
			FishManager[] hooked = GameObject.Find("Fish").GetComponentsInChildren<FishManager>().Where(f => f.FeverFish && f.transform.position.y > 0).ToArray();
			Assert.NotEmpty(hooked);
			Rounds.ShootAll(play);
			// Sums final_coin over the hooked fever fish that were shot, and Get_Coin must hold at
			// least that sum.
			int shot = hooked.Where(f => f.GetComponent<FishAnimation>().DieChecker).Sum(f => FishsInfo.FishDic[f.GetFishIndex()].final_coin);
			Assert.True(shot > 0);
			Assert.True(GameData_GARNEREL.Instance.Get_Coin >= shot);
			// A tenth of a second after the round no fever fish remain. After 10.5 seconds more
			// the fever flag is off and FeverCount is back at 0.
			play.Do("wait 0.1");
			Assert.DoesNotContain(GameObject.Find("Fish").GetComponentsInChildren<FishManager>(), f => f.FeverFish);
			play.Do("wait 10.5");
			Assert.False(InGameInfo.Instance.bFeverStart);
			Assert.Equal(0, GameData_GARNEREL.Instance.FeverCount);
		}
	}

	[Fact]
	public void TheShrimpStopsPullingAFishTheShieldKeptOff()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			Rounds.EnterStage(play);
			Rounds.StartRound(play, "ShieldItem", "ShrimpItem", "DrillItem");
			play.Do("touch down 360 640", "touch up 360 640", "click DrillButton");
			// The shield is spent within ten seconds while reeling up. The fish nearest the needle
			// at that point is the one the shield kept off.
			Assert.True(play.Until(() => InGameInfo.Instance.nShield == 0, 10f));
			Assert.True(InGameManager.Instance.FishingUpState());
			Vector3 needle = NeedleManager.Instance.NeedleObject.transform.position;
			FishManager kept = GameObject.Find("Fish").GetComponentsInChildren<FishManager>().OrderBy(f => Vector3.Distance(f.transform.position, needle)).First();
			float y = kept.transform.position.y;
			// Over 0.05 seconds that fish keeps its collider on and its y unchanged, so the shrimp
			// is not pulling it.
			play.Do("wait 0.05");
			Assert.True(kept.GetComponent<BoxCollider>().enabled);
			Assert.Equal(y, kept.transform.position.y);
		}
	}

	[Fact]
	public void TheShieldKeepsTheFirstFishTouchedFromBeingHooked()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			Rounds.EnterStage(play);
			Rounds.StartRound(play, "ShieldItem");
			// One shield item gives one charge.
			Assert.Equal(1, InGameInfo.Instance.nShield);
			// Only the fish right under the needle stays in the sea.
			foreach (FishManager fish in GameObject.Find("Fish").GetComponentsInChildren<FishManager>())
				if (Mathf.Abs(fish.transform.position.x + 0.5f) > 0.1f || fish.transform.position.y != -0.75f) fish.gameObject.SetActive(false);
			// With one fish left under the needle, the dive spends the shield within three
			// seconds, nothing is hooked, and the needle keeps diving.
			play.Do("touch down 360 640", "touch up 360 640");
			Assert.True(play.Until(() => InGameInfo.Instance.nShield == 0, 3f));
			Assert.Equal(0, InGameManager.Instance.nTotalFishingCount);
			Assert.True(InGameManager.Instance.FishingDownState());
		}
	}
}

public class MissionCounterTests
{
	[Fact]
	public void EachMissionTypeCountsOnlyItsTargetFishAndOnlyItsOwnKind()
	{
		// No server is started. The mission and fish tables load straight from the resource files,
		// and two FishManager objects get the indexes 40001 and 40002.
		using (Play play = new Play(server: false))
		{
			new XmlLoader().MissionLoad("Xml/XML_PF_kr/XML_PF_mission");
			new XmlLoader().FishLoad("Xml/XML_PF_kr/XML_PF_fishlist");
			FishManager target = new GameObject("a").AddComponent<FishManager>();
			target.SetFishIndex("40001");
			FishManager other = new GameObject("b").AddComponent<FishManager>();
			other.SetFishIndex("40002");

			// At stage 1 only hooking the target 40001 counts: SetShotKill and SetDrill leave
			// their counters at 0, and hooking 40002 counts nothing.
			GameData_GARNEREL.Instance.playStage = 1;
			target.SetFishing(); target.SetShotKill(); target.SetDrill(); other.SetFishing();
			Assert.Equal(1, FishsInfo.FishDic["40001"].FishingCount);
			Assert.Equal(0, FishsInfo.FishDic["40001"].ShotCount);
			Assert.Equal(0, FishsInfo.FishDic["40001"].DrillCount);
			Assert.Equal(0, FishsInfo.FishDic["40002"].FishingCount);

			// At stage 3 only the shot kill counts. At stage 5 only drills count, and only on
			// 40002, not on 40001.
			GameData_GARNEREL.Instance.playStage = 3;
			target.SetShotKill(); target.SetDrill();
			Assert.Equal(1, FishsInfo.FishDic["40001"].ShotCount);
			Assert.Equal(0, FishsInfo.FishDic["40001"].DrillCount);

			GameData_GARNEREL.Instance.playStage = 5;
			target.SetDrill(); other.SetDrill();
			Assert.Equal(0, FishsInfo.FishDic["40001"].DrillCount);
			Assert.Equal(1, FishsInfo.FishDic["40002"].DrillCount);

			// ClearData sets the target's hook and shot counts back to 0.
			target.ClearData();
			Assert.Equal(0, FishsInfo.FishDic["40001"].FishingCount + FishsInfo.FishDic["40001"].ShotCount);
		}
	}
}
