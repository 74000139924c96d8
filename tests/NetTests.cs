/*
 * Tests the network's failure paths. With nothing listening, a request shows the wait sprite and
 * then a reconnect popup, whose Yes resends the request once a server runs on that port. When the
 * server has lost the user, a request sets NetState's NO_DATA error and its popup returns to the
 * title.
 */
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class NetTests
{
	/// <summary>
	/// Binds loopback port 0 so the OS picks a free port, then releases it so nothing listens there
	/// until StartServer.
	/// </summary>
	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	[Fact]
	public void ARequestWithNoServerOpensTheReconnectPopupWhoseYesSendsItAgain()
	{
		using (Play play = new Play(server: false))
		{
			int port = FreePort();
			SJNetPrc.ServerPort = port;
			play.Do("wait 1.5");
			Assert.NotNull(GameObject.Find("NetState/WaitSprite"));
			play.Do("wait 5");
			Assert.Contains("ErrorPopup1(Clone)/Errorlabel: 서버 응답이 없습니다. 다시 연결할까요?", play.Screen);
			Assert.Empty(play.Server.Users);

			play.StartServer(port);
			play.Do("click \"ErrorPopup1(Clone)/YesButton\"", "wait 0.1");
			Assert.Single(play.Server.Users);
			Assert.Equal(1, GameData_GARNEREL.Instance.UserIndex);
			play.Do("wait 0.1");
			Assert.Null(GameObject.Find("ErrorPopup1(Clone)"));
			Assert.Equal("Guest1", GameData_GARNEREL.Instance.userNick);
		}
	}

	[Fact]
	public void ARequestForAUserTheServerDoesNotHaveGetsNoDataAndSetsNetError()
	{
		using (Play play = new Play())
		{
			play.Lobby();
			lock (play.Server.Users) play.Server.Users.Clear();
			play.Do("click AttendBackButton", "click MailButton", "wait 0.1");
			Assert.True(NetState.NetError);
			Assert.Equal("NO_DATA", NetState.NetErrorString);
			Assert.Contains("NetErrorPopup/Errorlabel: 네트워크 오류입니다. 처음으로 돌아갑니다.", play.Screen);
			play.Do("click Errorpopup", "wait 0.1");
			Assert.Equal("Title", PlayerLoop.LoadedLevel);
		}
	}
}
