// The start: `dotnet run --project host [PREFS_FOLDER [WIDTHxHEIGHT]]`. Loads the game on a screen of
// that size (640x960 by default), then reads one command a line from standard input and prints
// what the screen shows and what the scripts logged.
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
			if (args.Length > 1)
			{
				string[] size = args[1].Split('x');
				Screen.SetResolution(int.Parse(size[0]), int.Parse(size[1]), true);
			}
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
