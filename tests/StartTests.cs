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
	}
}
