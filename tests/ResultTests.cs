/*
 * Plays stage 1 to its end and checks what the result, fever roulette and pause screens do to the
 * coins, both on the client and in the server's user record. PlayRound and the Rounds helpers
 * carry each test from the lobby into a round, and the tests then read GameData_GARNEREL and the
 * server record step by step. The round's coins are read from Get_Coin before the result screen,
 * because they reach Coin only after the player confirms.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ResultTests
{
	static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

	/// <summary>Plays stage 1 to its end, shooting every fish.</summary>
	static void PlayRound(Play play, params string[] items)
	{
		// Tapping the screen starts the dive. Once the state reaches skying, ShootAll taps fish
		// until the round ends.
		Rounds.StartRound(play, items);
		play.Do("touch down 360 640", "touch up 360 640");
		Assert.True(play.Until(() => InGameManager.Instance.SkyingState(), 10f));
		Rounds.ShootAll(play);
	}

	[Fact]
	public void AClearedRoundReportsTheNextStageAndTheLobbyOpensIt()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			Rounds.EnterStage(play);
			PlayRound(play);
			int earned = GameData_GARNEREL.Instance.Get_Coin;
			Assert.True(GameData_GARNEREL.Instance.StageClearState);
			// The six-second wait lets the coin count finish, which shows as GetCoinNum0's scale
			// tween being disabled.
			play.Do("wait 6");
			Assert.False(GameObject.Find("GetCoinNum0").GetComponent<TweenScale>().enabled);
			play.Do("click 5YesButton", "wait 0.1");
			Assert.Equal("미션 성공", Text("1MissionResultUI2/MissionResultInfoTitleLabel"));
			// Coin is now the starting 1100 plus the round's coins. The server record gets the
			// same sum once the next-stage button is clicked.
			Assert.Equal(1100 + earned, GameData_GARNEREL.Instance.Coin);
			play.Do("click 1MissionResultUI2/1NextStageStartButton", "wait 0.1");
			Assert.Equal(2, play.Server.Users[0].Stage);
			Assert.Equal(1100 + earned, play.Server.Users[0].Coin);
			Assert.NotNull(GameObject.Find("LoadingPage1"));
			Assert.True(play.Until(() => PlayerLoop.LoadedLevel == "Main_GARNEREL", 5f));
			Assert.True(play.Server.Users[0].Catches[40001] > 0);
			play.Do("wait 0.5");
			// Back in the lobby the max stage is 2, and stage 2 shows its clear sprite at alpha
			// 255 and its non-clear sprite at 0.
			Assert.Equal(2, GameData_GARNEREL.Instance.myMaxStage);
			Assert.Equal(255f, GameObject.Find("Stage001/FlagSprite").GetComponent<UISprite>().alpha);
			Assert.Equal(255f, GameObject.Find("Stage002/ClearSprite").GetComponent<UISprite>().alpha);
			Assert.Equal(0f, GameObject.Find("Stage002/NonClearSprite").GetComponent<UISprite>().alpha);
		}
	}

	[Fact]
	public void AMissedRoundIsNotClearedAndRestartGoesBackToTheItemShop()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			Rounds.EnterStage(play);
			string[] target = StageInfo.MissionData[0].target;
			// MissionData is static, so the target is swapped for 40008, which makes this round
			// end not cleared, and the old target is restored in the finally block.
			StageInfo.MissionData[0].target = new[] { "40008" };
			try
			{
				// Coins are set on both the server and the client. The drill and shield cost 180
				// together, so 1000180 leaves 1000000.
				play.Server.Users[0].Coin = GameData_GARNEREL.Instance.Coin = 1000180;
				PlayRound(play, "DrillItem", "ShieldItem");
				Assert.False(GameData_GARNEREL.Instance.StageClearState);
				play.Do("click 5YesButton", "wait 2", "click 5YesButton", "wait 0.1");
				Assert.Equal("미션 실패", Text("1MissionResultUI2/MissionResultInfoTitleLabel"));
				// Restart keeps stage 1 and reloads GameBase at its item shop in free fishing. It
				// drops the items bought for the failed round: after the next start no item flag
				// is set, there is no drill button and the shield count is 0.
				play.Do("click 1MissionResultUI2/0ReStageButton", "wait 0.1");
				Assert.Equal(1, play.Server.Users[0].Stage);
				Assert.NotNull(GameObject.Find("ItemShop"));
				Assert.Null(GameObject.Find("1MissionResultUI2"));
				Assert.Equal(GAMESTATE.FreeFishing, InGameManager.Instance.GetGameState());
				Assert.Equal(1, GameData_GARNEREL.Instance.playStage);
				Assert.Equal("GameBase", PlayerLoop.LoadedLevel);
				Assert.False(InGameUIManager.Instance.ItemBuyChecker);
				play.Do("click GameStartButton", "wait 2.2");
				Assert.DoesNotContain(true, InGameInfo.itemChecker);
				Assert.Null(GameObject.Find("DrillButton"));
				Assert.Equal(0, InGameInfo.Instance.nShield);

				// The second round runs with 100000 coins, and its end screen shows the finish_0_1
				// sprite for the coin sum.
				play.Server.Users[0].Coin = GameData_GARNEREL.Instance.Coin = 100000;
				play.Do("touch down 360 640", "touch up 360 640");
				Assert.True(play.Until(() => InGameManager.Instance.SkyingState(), 10f));
				Rounds.ShootAll(play);
				play.Do("wait 6");
				Assert.Contains("SumCoinNum0: [finish_0_1]", play.Screen);
				Assert.Empty(PlayerLoop.Errors);
			}
			finally
			{
				StageInfo.MissionData[0].target = target;
			}
		}
	}

	/// <summary>
	/// Runs twice: with spin false the test answers No to the fever popup, and with spin true it
	/// plays the roulette.
	/// </summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AfterAFeverRoundTheRouletteAddsItsPrizeAndNoAddsTheRoundsCoins(bool spin)
	{
		using (Play play = new Play())
		{
			play.Lobby();
			Rounds.EnterStage(play);
			Rounds.Fever(play);
			Assert.True(play.Until(() => InGameManager.Instance.SkyingState(), 10f));
			Rounds.ShootAll(play);
			int earned = GameData_GARNEREL.Instance.Get_Coin;
			// The fever popup appears only after the eight-second wait. Until then Coin holds
			// 1000, the 1100 start less the drill that Rounds.Fever picks, and the round's coins
			// are not yet added.
			Assert.DoesNotContain("피버 보너스", play.Screen);
			play.Do("wait 8");
			Assert.Contains("FeverPopup/PopupTitleLabel: 피버 보너스", play.Screen);
			Assert.Equal(1000, GameData_GARNEREL.Instance.Coin);
			if (!spin)
			{
				play.Do("click FeverPopup/NoButton", "wait 0.1");
				Assert.NotNull(GameObject.Find("1MissionResultUI2"));
				Assert.Equal(1000 + earned, GameData_GARNEREL.Instance.Coin);
				Assert.Equal(0, GameData_GARNEREL.Instance.roulletChecker);
				play.Do("click 1MissionResultUI2/1NextStageStartButton", "wait 0.1");
				Assert.Equal(1000 + earned, play.Server.Users[0].Coin);
				return;
			}
			play.Do("click FeverPopup/YesButton", "wait 2.1");
			// roulletType indexes the roulette entry that was won. Its Reward, cast to int, is
			// what the labels show and what is added to Coin.
			int entry = GameData_GARNEREL.Instance.roulletType;
			int reward = (int)RouletteTableInfo.RouletteTableData[entry].Reward;
			Assert.Equal(reward.ToString(), Text("Roulette/_sum_coin"));
			Assert.Contains("RoulettePopupInfoLabel: " + reward + " 코인을 얻었습니다.", play.Screen);
			// OK closes the roulette and two clicks on 0CoinSumUI move on. Coin is then 1000 plus
			// earned plus reward, and the next-stage button saves that sum to the server.
			play.Do("click RouletteOkButton", "wait 0.1", "click 0CoinSumUI", "click 0CoinSumUI", "wait 0.1");
			Assert.Equal(1000 + earned + reward, GameData_GARNEREL.Instance.Coin);
			play.Do("click 1MissionResultUI2/1NextStageStartButton", "wait 0.1");
			Assert.Equal(1000 + earned + reward, play.Server.Users[0].Coin);
		}
	}

	[Fact]
	public void PauseStopsTheRoundNoResumesAndYesBeforeTheStartRefundsTheItems()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			Rounds.EnterStage(play);
			Rounds.StartRound(play);
			// Pausing just after the dive starts shows the exit popup. The needle's y does not
			// change for half a second, and after No the needle keeps sinking.
			play.Do("touch down 360 640", "touch up 360 640", "click PauseButton", "wait 0.1");
			Assert.True(InGameInfo.Instance.bPause);
			Assert.Contains("ExitPopup2/TitleLabel: 게임을 그만둘까요?", play.Screen);
			float y = NeedleManager.Instance.Needle.transform.position.y;
			play.Do("wait 0.5");
			Assert.Equal(y, NeedleManager.Instance.Needle.transform.position.y);
			play.Do("click ExitPopup2/NoButton", "wait 0.2");
			Assert.False(InGameInfo.Instance.bPause);
			Assert.True(NeedleManager.Instance.Needle.transform.position.y < y);

			// Reloading GameBase returns to the item shop, where the drill and shield take 180.
			// Yes on the pause popup before the round starts gives the 180 back and returns to the
			// lobby with 1100 saved.
			play.Do("scene GameBase", "wait 0.1", "click DrillItem", "click ShieldItem");
			Assert.Equal(1100 - 180, GameData_GARNEREL.Instance.Coin);
			play.Do("click PauseButton", "wait 0.1", "click ExitPopup2/YesButton");
			Assert.Equal(1100, GameData_GARNEREL.Instance.Coin);
			Assert.True(play.Until(() => PlayerLoop.LoadedLevel == "Main_GARNEREL", 5f));
			Assert.Equal(1100, play.Server.Users[0].Coin);
		}
	}
}
