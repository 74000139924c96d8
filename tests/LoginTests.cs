/*
 * Checks the title flow from a fresh start: a new guest lands in the tutorial with the server's
 * starting coins, rod, gun, character and shop data; a user with Tuto set lands in the lobby; and
 * a server version above Net.Ver stops at a popup whose button quits.
 */
using UnityEngine;
using Xunit;

public class LoginTests
{
	[Fact]
	public void NewUserLogsInAndGoesToTheTutorialThenAReturningUserToTheLobby()
	{
		using (Play play = new Play())
		{
			play.Do("wait 6");
			Assert.Equal("Tutorial", PlayerLoop.LoadedLevel);
			GameServer.User user = play.Server.Users[0];
			Assert.Equal((int)user.Index, GameData_GARNEREL.Instance.UserIndex);
			Assert.Equal("Guest1", GameData_GARNEREL.Instance.userNick);
			Assert.Equal(1000, GameData_GARNEREL.Instance.Coin);
			Assert.Equal(1, GameData_GARNEREL.Instance.myRodLevel);
			Assert.Equal(2, Gun_Info.GunData[0].BuyType);
			Assert.Equal(0, Gun_Info.GunData[1].BuyType);
			Assert.Equal(2, Character_Info.CharacterData[0].BuyType);
			Assert.Equal(6, CoinShopInfo.CoinShopData.Count);

			user.Tuto = 1;
			// GameHost.Start runs the title again against the same server user, so no second user
			// may appear.
			GameHost.Start();
			play.Do("wait 6");
			Assert.Equal("Main_GARNEREL", PlayerLoop.LoadedLevel);
			Assert.False(GameData_GARNEREL.Instance.TitleState);
			Assert.Single(play.Server.Users);
			Assert.Empty(PlayerLoop.Errors);
		}
	}

	[Fact]
	public void AnOldVersionStopsAtTheVersionPopupWhoseButtonQuits()
	{
		using (Play play = new Play())
		{
			play.Server.Version = Net.Ver + 1;
			play.Do("wait 6");
			Assert.Contains("NoVerPopup/infolabel: 버전이 낮습니다", play.Screen);
			Assert.Equal("Main_GARNEREL", PlayerLoop.LoadedLevel);
			play.Do("click NoVerPopup/Button");
			Assert.True(GameHost.Quit);
		}
	}
}
