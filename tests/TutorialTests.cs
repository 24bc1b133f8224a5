/*
 * Drives the first-run tutorial through the taps a player would make. After each step it checks
 * which tip sprites are showing and which DressUpState the game is in. Tip reads the tutorial
 * object it finds by type. The second test checks that taps the current step does not expect
 * change neither the tip nor the state.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static DressUp.Tests.TestGame;

namespace DressUp.Tests
{
	public class TutorialTests
	{
		static string Tip()
		{
			DressUpXinshou duxs = Get<DressUpXinshou>();
			// Joins the names of every active tip sprite with spaces, so two tips showing at once
			// fail the comparison; once the tip flag is cleared it returns "off".
			return duxs.bxinShouJiaoXueTip ? string.Join(" ", duxs.goSprite.Where(t => t.activeInHierarchy).Select(t => t.name)) : "off";
		}

		[Fact]
		public void TheTutorialWalksFromItsFirstTipToItsEndAndIsRemembered()
		{
			Start(tutorial: true);
			var steps = new (string taps, string tip, DressUpState state)[]
			{
				("click Button_juqing", "Tip1", DressUpState.Drama),
				("click Story1/Button_hot11|wait 15", "Tip2", DressUpState.Drama),
				("click Button_jieshou", "Tip3", DressUpState.ClothesPress),
				("click ButtonTask_tip|click Texture_background", "Tip4", DressUpState.ClothesPress),
				("click Button4", "Tip5", DressUpState.ClothesMatter),
				("click Button_fx23", "Tip6", DressUpState.ClothesMatter),
				("click Texture_background", "Tip7", DressUpState.ClothesPress),
				("click Texture_background", "Tip8", DressUpState.TaskSubmit),
				("click Button_submit", "Tip9", DressUpState.TaskOver),
				("click Button_save|gui 确认", "Tip10", DressUpState.TaskOver),
				("click Button_reback", "Tip11", DressUpState.Drama),
				("click Button_back", "Tip12", DressUpState.HomePage),
				("click Button_menu", "Tip13", DressUpState.HomePage),
				("click Texture_background", "off", DressUpState.HomePage),
			};
			Assert.Equal("Tip0", Tip());
			foreach (var step in steps)
			{
				// A step can need several host commands, such as a tap and then a wait, so they
				// are written joined by '|'.
				Do(step.taps.Split('|'));
				Assert.Equal(step.tip + " " + step.state, Tip() + " " + DressGameControl.sDressUpState);
			}
			Assert.Equal("lianyiqun23", Get<DressUpMote>().goMoteCloth[1].GetComponent<UITexture>().mainTexture.name);
			// Start copies no .jpg files, so this one picture must be the one saved during the
			// walk.
			Assert.Single(Photos());
			Do("quit");
			Assert.Equal(1, PlayerPrefs.GetInt("syvarel.xinshoujiaoxue"));

			// Restart keeps the files and the prefs, so the saved pref alone has to keep the
			// tutorial off.
			Restart();
			Assert.Equal("off", Tip());
			Assert.Empty(Errors());
		}

		[Fact]
		public void ATapTheStepDoesNotExpectIsSwallowed()
		{
			Start(tutorial: true);
			Do("click Button_help", "click Button_menu", "click Texture_background");
			Assert.Equal("Tip0 Init", Tip() + " " + DressGameControl.sDressUpState);

			// Button_back and Story1/Button_tip come after Tip2 shows, and they must leave both
			// Tip2 and the Drama state in place.
			Do("click Button_juqing", "click Story1/Button_hot11", "wait 15", "click Button_back", "click Story1/Button_tip");
			Assert.Equal("Tip2 Drama", Tip() + " " + DressGameControl.sDressUpState);
			Assert.Equal("", Find("Relation/Label").GetComponent<UILabel>().text);
		}
	}
}
