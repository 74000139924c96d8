/*
 * Walks a new user, whose record does not mark the tutorial as done, through the tutorial scenes:
 * the guided steps, the first catch with its paused hint, and a round shot to its end. Afterwards
 * the server holds stage 2, Tuto 1 and the catches, and the client flags show the tutorial done. A
 * restart then goes straight to the lobby.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	[Fact]
	public void ANewUserPlaysTheTutorialRoundAndEndsInTheLobby()
	{
		using (Play play = new Play())
		{
			Assert.True(play.Until(() => PlayerLoop.LoadedLevel == "Tutorial", 10f));
			play.Do("wait 0.1");
			Assert.NotNull(GameObject.Find("TextBox0"));
			play.Do("click Step0", "click Step2", "wait 0.1");
			Assert.Contains("StageInfoPopup/StageTitle: 스테이지 1", play.Screen);
			play.Do("click Step5", "wait 0.1");
			Assert.NotNull(GameObject.Find("NewGameReady"));
			play.Do("click Step7");
			Assert.True(play.Until(() => PlayerLoop.LoadedLevel == "TutorialIngame", 5f));
			play.Do("wait 0.1", "click GameStartButton", "wait 0.1");
			Assert.False(InGameInfo.Instance.bPause);
			play.Do("touch down 360 640", "touch up 360 640");
			// The first catch pauses the round and shows the hint. TutoNextButton removes the
			// hint, and the round goes on to skying.
			Assert.True(play.Until(() => InGameInfo.Instance.bPause, 5f));
			Assert.Contains("HintLabel: 첫 물고기를 낚았습니다!", play.Screen);
			play.Do("wait 1");
			Assert.True(InGameManager.Instance.FishingUpState());
			play.Do("click TutoNextButton");
			Assert.DoesNotContain("HintLabel", play.Screen);
			Assert.True(play.Until(() => InGameManager.Instance.SkyingState(), 10f));
			Rounds.ShootAll(play);
			Assert.True(play.Until(() => GameObject.Find("TutoLoading2") != null, 10f));
			play.Do("wait 0.1");
			Assert.Equal(2, play.Server.Users[0].Stage);
			Assert.True(play.Until(() => PlayerLoop.LoadedLevel == "Main_GARNEREL", 5f));
			Assert.Equal(1, play.Server.Users[0].Tuto);
			Assert.True(play.Server.Users[0].Catches.Count > 0);
			Assert.False(GameData_GARNEREL.Instance.TutorialChecker);
			Assert.Equal(1, GameData_GARNEREL.Instance.TutorialCount);
			play.Do("wait 0.5");
			Assert.NotNull(GameObject.Find("_UIManager"));

			// The restart skips the title and the tutorial, and Errors must still be empty
			// afterwards.
			GameHost.Start();
			play.Do("wait 6");
			Assert.Equal("Main_GARNEREL", PlayerLoop.LoadedLevel);
			Assert.False(GameData_GARNEREL.Instance.TitleState);
			Assert.Empty(PlayerLoop.Errors);
		}
	}
}
