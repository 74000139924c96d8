// Stand-in game server's console: "GameServer [--port N] [--version N]", then commands on
// standard input: users, mail USER COIN [CODE], catch USER FISH COUNT, version N, quit.
using System;
using System.IO;
using System.Linq;

public static class Program
{
	public static int Main(string[] args)
	{
		int port = int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "7001");
		GameServer server = new GameServer(Path.Combine(AppContext.BaseDirectory, "Resources"));
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--port") port = int.Parse(args[i + 1]);
			else if (args[i] == "--version") server.Version = int.Parse(args[i + 1]);
		}
		server.Start(port);
		Console.WriteLine("game server on 127.0.0.1:" + server.Port + ", version " + server.Version);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0) continue;
			if (a[0] == "quit") break;
			if (a[0] == "version") { server.Version = int.Parse(a[1]); continue; }
			lock (server.Users)
			{
				if (a[0] == "users")
				{
					foreach (GameServer.User u in server.Users)
						Console.WriteLine(u.Index + " " + u.Nick + " stage " + u.Stage + " coin " + u.Coin + " rod " + u.Rod + " mails " + u.Mails.Count);
					continue;
				}
				GameServer.User user = a.Length > 1 ? server.Find(long.Parse(a[1])) : null;
				if (user == null) { Console.WriteLine("no such user"); continue; }
				if (a[0] == "mail") server.AddMail(user, int.Parse(a[2]), a.Length > 3 ? long.Parse(a[3]) : 60001, "gift");
				else if (a[0] == "catch") user.Catches[long.Parse(a[2])] = int.Parse(a[3]);
				Console.WriteLine("ok");
			}
		}
		server.Stop();
		return 0;
	}
}
