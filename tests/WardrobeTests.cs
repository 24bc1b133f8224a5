/*
 * Tests dressing the model by tapping the tab and list buttons, then reading back what each slot
 * of goMoteCloth shows. They also check which underwear sprites appear, how conflicting garments
 * are hidden, what the current task records and which list buttons are hidden. Every test starts
 * fresh with the tutorial done and taps Button_help before dressing. Wear taps in the given order,
 * so each garment acts on what the earlier ones left.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static DressUp.Tests.TestGame;

namespace DressUp.Tests
{
	public class WardrobeTests
	{
		static string Worn()
		{
			// Lists only active slots, in goMoteCloth order rather than tap order, each by its
			// texture name.
			return string.Join(" ", Get<DressUpMote>().goMoteCloth.Where(s => s.activeSelf).Select(s => s.GetComponent<UITexture>().mainTexture.name));
		}

		// "tab:n" taps tab Button<tab>, then its list's Button_fx<n>.
		static void Wear(string garments)
		{
			foreach (string g in garments.Split(' ')) Do("click Button" + g.Split(':')[0], "click Button_fx" + g.Split(':')[1]);
		}

		[Fact]
		public void DressingPutsEachGarmentOnItsSlotWhereTheListSaysAndTakesItOffAgain()
		{
			Start();
			Do("click Button_help");
			Wear("4:8");
			UITexture dress = Get<DressUpMote>().goMoteCloth[1].GetComponent<UITexture>();
			// Checks the texture, place, size and depth of slot 1 together, since the list entry
			// sets each of them.
			Assert.Equal("lianyiqun8 (-19.8, -102.15, 0) 200x420 depth 4",
				dress.mainTexture.name + " " + dress.transform.localPosition + " " + dress.width + "x" + dress.height + " depth " + dress.depth);

			Wear("1:1 7:1 6:1 8:1 5:1");
			// The taps went 1, 7, 6, 8, 5, yet the result reads in slot order.
			Assert.Equal("faxing1 shipin1 waitao1 wazi1 xie1", Worn());
			Wear("5:2 7:1 1:1");
			// Repeating 7:1 drops xie1, and repeating 1:1 turns faxing1 back into faxing0, while
			// 5:2 replaces waitao1 with waitao2.
			Assert.Equal("faxing0 shipin1 waitao2 wazi1", Worn());
			// Compares the ToString forms so the check does not rest on exact float equality.
			Assert.Equal(new Vector3(-43.2f, 21.15f, 0).ToString(), Get<DressUpMote>().goMoteCloth[0].transform.localPosition.ToString());
			Assert.Empty(Errors());
		}

		[Fact]
		public void BackgroundTapsGoBackToTheTabsThenHomeAndTheModelDragsOnlyInTheWardrobe()
		{
			Start();
			Do("click Button_help", "click Button4", "drag Mote 30 -10");
			Assert.Equal(DressUpState.ClothesMatter, DressGameControl.sDressUpState);
			Assert.Equal("(30, -10, 0)", Find("Mote").transform.localPosition.ToString());

			Do("click Texture_background");
			Assert.Equal(DressUpState.ClothesPress, DressGameControl.sDressUpState);
			Do("click Texture_background");
			Assert.Equal(DressUpState.HomePage, DressGameControl.sDressUpState);
			// Back on the home page the model has no UIDragObject, so it cannot be dragged outside
			// the wardrobe.
			Assert.Null(Find("Mote").GetComponent<UIDragObject>());
		}

		[Fact]
		public void ASwappedGarmentIsReportedOffToTheTask()
		{
			Start();
			DressUpTask dut = Get<DressUpTask>();
			// Sets the task before dressing, so the taps below are recorded against it.
			dut.SetCurrentTask("JuQingNode1", "juQingNodeBt1");
			Do("click Button_help");
			Wear("4:8 4:15");

			// Wearing 4:15 over 4:8 clears the first selection state of the first series and sets
			// the first selection state of csLianyiqun.
			Assert.False(dut.currentTask.ClothSeriess[0].ClothSelectStates[0].bselect);
			Assert.True(dut.currentTask.clothBaseCombination.csLianyiqun.ClothSelectStates[0].bselect);
		}

		[Theory]
		[InlineData("4:8", "")]
		[InlineData("4:8 4:8", "Sprite_shangyi Sprite_xiayi Sprite_shangyi1 Sprite_xiayi1")]
		[InlineData("4:23", "Sprite_shangyi Sprite_xiayi Sprite_xiayi1")]
		[InlineData("4:32", "Sprite_shangyi Sprite_xiayi")]
		[InlineData("2:22", "")]
		[InlineData("2:22 3:3 3:3", "Sprite_xiayi1")]
		[InlineData("2:10", "Sprite_xiayi Sprite_xiayi1")]
		[InlineData("2:40", "Sprite_shangyi Sprite_xiayi Sprite_xiayi1")]
		[InlineData("3:1", "Sprite_shangyi Sprite_xiayi Sprite_shangyi1")]
		public void TheUnderwearShowsWhereTheGarmentLeavesItBare(string garments, string underwear)
		{
			Start(prefs: ("JuQingNode3_juQingNodeBt3", 1));
			Do("click Button_help");
			Wear(garments);

			// GetComponentsInChildren skips inactive objects, so the expected string lists only
			// the underwear sprites that are shown and is empty when none are. Tapping the same
			// garment twice, as in "4:8 4:8", takes it off again.
			Assert.Equal(underwear, string.Join(" ", Find("Mote").GetComponentsInChildren<UISprite>().Select(s => s.name)));
		}

		[Theory]
		[InlineData("4:8 2:10", "faxing0 shangyi10")]
		[InlineData("2:10 3:1 4:8", "faxing0 lianyiqun8")]
		[InlineData("4:8 5:1", "faxing0 waitao1")]
		[InlineData("4:8 7:0 6:1", "faxing0 lianyiqun8 wazi1 xie0")]
		public void ANewGarmentHidesTheGarmentsItConflictsWith(string garments, string worn)
		{
			Start();
			Do("click Button_help");
			Wear(garments);

			// Any garment the new one conflicts with drops out of Worn; for example, "4:8 5:1"
			// leaves waitao1 and no lianyiqun8.
			Assert.Equal(worn, Worn());
		}

		[Theory]
		[InlineData("", "lianyiqun8", true)]
		[InlineData("", "lianyiqun41", false)]
		[InlineData("", "lianyiqun40", false)]
		[InlineData("dressupmall_shishang", "lianyiqun41", true)]
		[InlineData("dressupmall_shishang", "lianyiqun42", false)]
		public void LockedPacksAndUnearnedAwardsHaveNoButton(string bought, string garment, bool shown)
		{
			// An empty bought string saves no prefs; otherwise that key is saved as 1 before the
			// start.
			Start(prefs: bought.Length > 0 ? new[] { (bought, 1) } : new (string, int)[0]);
			Transform grid = Get<DressUpTask>().tsLianyiqun.GetChild(0);

			// The button is in the list either way, and only its activeSelf tells whether the
			// garment is offered; for example, Button_fx41 stays hidden until dressupmall_shishang
			// is set.
			Assert.Equal(shown, grid.Find("Button_fx" + garment.Substring("lianyiqun".Length)).gameObject.activeSelf);
		}
	}
}
