/*
 * Starts the game with no server. The title screen holds for 0.5 seconds and gives way to the
 * lobby by 1.5, and a restart on the same preferences keeps the saved 20-character IMEINumber.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartRunsInitializationThenLoadsMainAndASecondRunKeepsTheSavedData()
	{
		using (Play play = new Play(server: false))
		{
			Assert.Equal("Title", PlayerLoop.LoadedLevel);
			play.Do("wait 0.5");
			Assert.Equal("Title", PlayerLoop.LoadedLevel);
			Assert.True(GameData_GARNEREL.Instance.TitleState);
			play.Do("wait 1");
			Assert.Equal("Main_GARNEREL", PlayerLoop.LoadedLevel);
			string imei = GameData_GARNEREL.Instance.IMEINumber;
			Assert.Equal(20, imei.Length);

			GameHost.Start();
			play.Do("wait 1.5");
			Assert.Equal("Main_GARNEREL", PlayerLoop.LoadedLevel);
			Assert.Equal(imei, GameData_GARNEREL.Instance.IMEINumber);
		}
	}
}
