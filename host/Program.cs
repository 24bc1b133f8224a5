// The start: `dotnet run --project host [PREFS_FOLDER]`. Loads the game, then reads one command a
// line from standard input and prints what the screen shows and what the scripts logged.
using System;
using System.IO;
using UnityEngine;

namespace DressUp.Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string assets = Game.FindAssets();
			string prefs = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(Path.GetDirectoryName(assets), "Persistent");
			Console.OutputEncoding = System.Text.Encoding.UTF8;
			Game.Start(assets, prefs);
			Console.Write(Game.Logged());
			Console.WriteLine("DressUp started; commands: click NAME, drag NAME [DX DY], swipe NAME X, key KEY, gui TEXT, wait SECONDS, show, quit");
			string line;
			while (!Player.QuitRequested && (line = Console.ReadLine()) != null)
			{
				if (line.Trim().Length == 0) continue;
				Console.Write(Game.Execute(line));
			}
			if (Player.QuitRequested) Console.WriteLine("the game has quit");
			else Application.Quit();
			return 0;
		}
	}
}
