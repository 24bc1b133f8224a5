/*
 * Checks that starting the game lands on the home page with the tutorial at its first step, and
 * that the console program can start at another resolution and report the scaled background and
 * mall.
 */
using System;
using System.IO;
using DressUp.Host;
using UnityEngine;
using Xunit;

namespace DressUp.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartLoadsTheGameOnTheHomePageWithTheTutorialOnItsFirstStep()
		{
			TestGame.Start(tutorial: true);

			Assert.Equal("DressUp", Player.SceneName);
			string screen = Game.Show();
			Assert.Contains("panels: HomePage MainMenu\n", screen);
			Assert.Contains("tutorial: step 0, tips shown: Tip0\n", screen);
			Assert.Empty(TestGame.Errors());
		}

		[Fact]
		public void StartOnAScreenOfAnotherShapeShowsTheBackgroundAndTheMallScaledToIt()
		{
			TextReader input = Console.In;
			TextWriter output = Console.Out;
			StringWriter printed = new StringWriter();
			// The console is swapped for a script of "show" then "quit", and the finally block
			// restores it and the resolution even if Main throws.
			Console.SetIn(new StringReader("show\nquit\n"));
			Console.SetOut(printed);
			try { Program.Main(new[] { Path.Combine(Path.GetTempPath(), "dressup-" + Path.GetRandomFileName()), "720x1280" }); }
			finally { Console.SetIn(input); Console.SetOut(output); Screen.SetResolution(640, 960, true); }

			Assert.Contains("screen: 720x1280, scales: Texture_background (1.69, 2, 1) Mall (1, 0.84, 1) ", printed.ToString());
		}
	}
}
