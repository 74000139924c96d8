using System;
using System.IO;

public static class Program
{
	/// <summary>Commands come one a line from a file named on the command line, or from standard input.</summary>
	public static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		GameHost.Start();
		string line;
		while (!GameHost.Quit && (line = input.ReadLine()) != null)
			GameHost.Command(line);
		UnityEngine.Debug.Output("host: quit");
		return 0;
	}
}
