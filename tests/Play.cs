using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the game, as the host plays it, against a fresh server stand-in on a free loopback
/// port, with its own saved preferences.
/// </summary>
public class Play : IDisposable
{
	public readonly GameServer Server;
	public readonly StringBuilder Log = new StringBuilder();
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	public Play(bool server = true)
	{
		PlayerPrefs.FilePath = prefs;
		Debug.Output = s => { lock (Log) Log.AppendLine(s); };
		PlayerLoop.Errors.Clear();
		UnityEngine.Random.InitState(1);
		Book_Info.BookData1.Clear();
		for (int i = 0; i < 6; i++) InGameInfo.itemChecker[i] = false;
		lock (SJNetPrc.Instance.m_SyncPacket) SJNetPrc.Instance.m_RecvPacket.Clear();
		Server = new GameServer(Path.Combine(AppContext.BaseDirectory, "Resources"));
		if (server) StartServer();
		GameHost.Start();
	}

	public void StartServer(int port = 0)
	{
		Server.Start(port);
		SJNetPrc.ServerPort = Server.Port;
	}

	/// <summary>Runs host commands.</summary>
	public Play Do(params string[] commands)
	{
		foreach (string c in commands) GameHost.Command(c);
		return this;
	}

	/// <summary>Runs frames until the condition holds, for at most the given game time.</summary>
	public bool Until(Func<bool> condition, float seconds = 10f)
	{
		for (float t = 0; t < seconds; t += PlayerLoop.FrameStep)
		{
			if (condition()) return true;
			GameHost.Frame();
			System.Threading.Thread.Sleep(0);
		}
		return condition();
	}

	public string Screen { get { return GameHost.Screen(); } }

	public static GameObject Find(string name) { return GameObject.Find(name); }

	/// <summary>Logs in a new user who has finished the tutorial, and waits for the lobby.</summary>
	public Play Lobby()
	{
		Until(() => Server.Users.Count > 0);
		lock (Server.Users) Server.Users[0].Tuto = 1;
		Assert.True(Until(() => PlayerLoop.LoadedLevel == "Main_GARNEREL" && !GameData_GARNEREL.Instance.TitleState && Find("_UIManager") != null && UIManager_GARNEREL.Instance.DayLink > 0, 20f), Log.ToString());
		return this;
	}

	public void Dispose()
	{
		Server.Stop();
		File.Delete(prefs);
	}
}
