/*
 * Plays story tasks through TestGame scripts: dialogue, accepting, dressing, submitting, failing,
 * giving up and awards, plus direct checks of how the task judges worn clothes and how saved
 * progress opens tasks.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static DressUp.Tests.TestGame;

namespace DressUp.Tests
{
	public class StoryTaskTests
	{
		[Fact]
		public void TakingTheFirstTaskDressingItsSetAndSubmittingRecordsItAndOpensTheNext()
		{
			Start();
			// The waits let the dialogue finish so the accept button is shown; the clicks then
			// wear the set the first task asks for.
			Do("click Button_juqing", "click Story1/Button_hot11", "wait 15", "click Button_jieshou",
				"click Button4", "click Button_fx8", "click Button7", "click Button_fx0",
				"click Texture_background", "click Texture_background", "click Button_submit");

			Assert.Equal("ui_renwu1", Find("Texture_over").GetComponent<UISprite>().spriteName);
			Assert.Equal("得体的连衣裙，君昊多看了你一眼。", Find("Texture_comment/Label").GetComponent<UILabel>().text);
			// Success is saved as a pref keyed by story and task name, which is what Restart then
			// reads to open the next task.
			Assert.Equal(1, PlayerPrefs.GetInt("JuQingNode1_juQingNodeBt1"));
			Do("click Button_reback");
			Assert.Equal(DressUpState.Drama, DressGameControl.sDressUpState);
			Assert.Equal("ui_juqing9", Find("Story1/Button_hot11").GetComponent<UIButton>().normalSprite);
			Do("click Story1/Button_hot11");
			Assert.True(Shown("Sprite_taskover"));

			Restart();
			Do("click Button_juqing");
			Assert.True(Shown("Story1/Button_hot12"));
			Assert.Empty(Errors());
		}

		[Fact]
		public void FailingATaskShowsItsFailText()
		{
			// The first task is marked done so the second can be taken; submitting without
			// dressing fails it and leaves its pref at 0.
			Start(prefs: ("JuQingNode1_juQingNodeBt1", 1));
			Do("click Button_juqing", "click Story1/Button_hot12", "wait 10", "click Button_jieshou",
				"click Texture_background", "click Button_submit");

			Assert.Equal("ui_renwu2", Find("Texture_over").GetComponent<UISprite>().spriteName);
			Assert.Equal("会议上大家都在看你的衣服。", Find("Texture_comment/Label").GetComponent<UILabel>().text);
			Assert.Equal(0, PlayerPrefs.GetInt("JuQingNode1_juQingNodeBt2"));
		}

		[Fact]
		public void ATaskButtonPlaysItsDialogueLineByLineFasterOnATapThenOffersTheTask()
		{
			Start();
			Do("click Button_juqing", "click Story1/Button_tip");
			Assert.Equal("苏妍第一天到公司上班，要给君昊留下好印象。", Find("Relation/Label").GetComponent<UILabel>().text);
			Do("click Story1/Button_tip");
			Assert.False(Shown("Relation"));

			Do("click Story1/Button_hot11");
			UILabel line = Find("Label_duibai").GetComponent<UILabel>();
			Assert.True(Shown("Relation") && Shown("TextureBottom") && Shown("Sprite_mote_women"));
			Assert.False(Shown("Sprite_mote_men"));
			Assert.StartsWith("苏妍:", line.text);
			Do("wait 4");
			Assert.StartsWith("君昊:\n你就是", line.text);
			Assert.True(Shown("Sprite_mote_men"));
			Do("click Texture_mengban");
			Assert.Equal("苏妍:\n请穿上[ff0000]连衣裙[-]和鞋子去见他吧。\n", line.text);
			// A tap on the dim overlay speeds the typewriter to 56 characters per second; key D
			// later sets it to 24.
			Assert.Equal(56, Find("Label_duibai").GetComponent<TypewriterEffect>().charsPerSecond);
			Assert.False(Shown("Button_jieshou"));
			Do("wait 3");
			Assert.True(Shown("Button_jieshou"));
			Do("key D");
			Assert.Equal(24, Find("Label_duibai").GetComponent<TypewriterEffect>().charsPerSecond);
		}

		[Fact]
		public void AcceptingTheSecondStorysTaskDressesForItWithButterfliesUntilGivenUp()
		{
			Start(prefs: ("JuQingNode1_juQingNodeBt3", 1));
			Do("click Button_juqing", "click Story2/Button_hot11", "wait 10", "click Button_jieshou");

			Assert.Equal(DressUpState.ClothesPress, DressGameControl.sDressUpState);
			Assert.Equal("bj_renwu2", Texture("Texture_background"));
			Assert.True(Shown("ButtonTask_tip"));
			string before = Find("Hudie1").GetComponent<UISprite>().spriteName;
			Do("wait 0.1");
			// Waiting a tenth of a second must change the butterfly's sprite, showing it animates
			// while the task runs.
			Assert.NotEqual(before, Find("Hudie1").GetComponent<UISprite>().spriteName);

			Do("click Button4", "click Button_fx15", "click Texture_background", "click Texture_background", "click Button_tip");
			Assert.Equal("juQingNodeBt1", Find("Button_tip/Texture_content/Label").GetComponent<UILabel>().text);
			Do("click ButtonTask_tip");
			Assert.StartsWith("苏妍:\n周末去花园走走吧。", Find("Texture_content/Sprite/Label").GetComponent<UILabel>().text);
			Do("click Button_clothesPress");
			Assert.Equal(DressUpState.ClothesPress, DressGameControl.sDressUpState);
			Do("click Texture_background", "click Button_giveup");
			Assert.Equal(DressUpState.Drama, DressGameControl.sDressUpState);
			Assert.Equal("ui_juqing0", Texture("Texture_background"));
			Assert.False(Shown("Hudie1"));
			// Giving up hides the butterflies and the model's garment at index 1, and they stay
			// hidden after leaving and opening help.
			Assert.False(Get<DressUpMote>().goMoteCloth[1].activeSelf);
			Do("click Button_back", "click Button_help");
			Assert.False(Shown("Hudie1"));
			Assert.Empty(Errors());
		}

		[Fact]
		public void ATaskTakenAgainIsJudgedOnlyOnWhatIsWornNow()
		{
			Start();
			Do("click Button_juqing", "click Story1/Button_hot11", "wait 15", "click Button_jieshou",
				"click Button4", "click Button_fx8", "click Button7", "click Button_fx0",
				"click Texture_background", "click Texture_background", "click Button_giveup",
				"click Story1/Button_hot11", "wait 15", "click Button_jieshou", "click Texture_background", "click Button_submit");

			Assert.Equal("ui_renwu2", Find("Texture_over").GetComponent<UISprite>().spriteName);
			Assert.Equal(0, PlayerPrefs.GetInt("JuQingNode1_juQingNodeBt1"));
		}

		[Fact]
		public void DramaBackFirstClosesThePreviewThenGoesHome()
		{
			Start();
			Do("click Button_juqing", "click Story1/Button_hot11", "click Button_back");
			Assert.Equal(DressUpState.Drama, DressGameControl.sDressUpState);
			Assert.False(Shown("Texture_mengban") || Shown("Relation"));

			Do("click Button_back");
			Assert.Equal(DressUpState.HomePage, DressGameControl.sDressUpState);
			Assert.Equal("bj_woshi", Texture("Texture_background"));
		}

		[Fact]
		public void ThirdTaskSuccessAwardsClothesAndFailingTheFourthStorysSecondSendsToTheMall()
		{
			Start();
			DressUpTask dut = Get<DressUpTask>();
			// Calling the task methods directly skips the dialogue, so this test reaches the
			// results without the story screens.
			dut.SetTaskButton(dut.goTaskJieShou);
			dut.SetCurrentTask("JuQingNode1", "juQingNodeBt3");
			foreach (string cloth in new[] { "lianyiqun25", "xie2" }) dut.UpdateTaskState(cloth, true);
			DelegateEvent.SendDressStateChange(DressUpState.TaskOver);
			Do("wait 0.1");
			Assert.Contains("label: 任务完成，衣服已赠送，可在衣橱查看哦", GUI.LastPass);

			Do("gui 关闭");
			dut.SetCurrentTask("JuQingNode4", "juQingNodeBt2");
			DelegateEvent.SendDressStateChange(DressUpState.TaskOver);
			Do("wait 0.1");
			Assert.Contains("label: 可以去商城购买衣服哦", GUI.LastPass);
			Assert.Equal("衣橱里没有合适的礼服，去商城看看吧。", Find("Texture_comment/Label").GetComponent<UILabel>().text);
		}

		[Theory]
		[InlineData(null, null, "", true)]
		[InlineData("JuQingNode1", "juQingNodeBt1", "lianyiqun8 xie0", true)]
		[InlineData("JuQingNode1", "juQingNodeBt1", "lianyiqun8", false)]
		[InlineData("JuQingNode1", "juQingNodeBt1", "lianyiqun8 xie0 -lianyiqun8", false)]
		[InlineData("JuQingNode1", "juQingNodeBt1", "shangyi10 xiazhuang1 xie0", true)]
		[InlineData("JuQingNode1", "juQingNodeBt1", "shangyi10 xiazhuang2 xie0", false)]
		[InlineData("JuQingNode1", "juQingNodeBt2", "shangyi13 xiazhuang2 xie1", true)]
		[InlineData("JuQingNode2", "juQingNodeBt3", "waitao1 xiazhuang1 xie0", true)]
		[InlineData("JuQingNode2", "juQingNodeBt3", "waitao1 xie0", false)]
		[InlineData("JuQingNode4", "juQingNodeBt3", "shangyi37", true)]
		public void TheTaskIsJudgedOnTheBaseOutfitThenOnAnyOfItsSets(string story, string task, string worn, bool success)
		{
			Start();
			DressUpTask dut = Get<DressUpTask>();
			dut.SetTaskButton(dut.goTaskJieShou);
			if (story != null) dut.SetCurrentTask(story, task);
			// Empty entries from splitting an empty string are dropped, so the no-task row sends
			// no garments at all.
			foreach (string cloth in worn.Split(' ').Where(c => c.Length > 0))
				dut.UpdateTaskState(cloth.TrimStart('-'), !cloth.StartsWith("-"));

			Assert.Equal(success, dut.GetTaskState());
		}

		[Theory]
		[InlineData("", "o-- --- --- ---", false)]
		[InlineData("JuQingNode1_juQingNodeBt1", "do- --- --- ---", false)]
		[InlineData("JuQingNode1_juQingNodeBt2", "ddo --- --- ---", false)]
		[InlineData("JuQingNode1_juQingNodeBt3", "ddd o-- --- ---", true)]
		[InlineData("JuQingNode2_juQingNodeBt1", "o-- --- --- ---", false)]
		[InlineData("JuQingNode1_juQingNodeBt3 JuQingNode2_juQingNodeBt3 JuQingNode3_juQingNodeBt1", "ddd ddd do- ---", true)]
		public void SavedProgressOpensTasksInOrderAndAFinishedStoryFreesItsAward(string saved, string shown, bool awardFreed)
		{
			// Each saved key is stored with the value 1, marking that task done before the game
			// starts.
			Start(prefs: saved.Split(' ').Where(k => k.Length > 0).Select(k => (k, 1)).ToArray());
			DressUpTaskRecord.DramaTask[] stories = Get<DressUpTaskRecord>().dramaTasks;

			string progress = string.Join(" ", stories.Select(s => string.Concat(new[] { s.firstTask, s.secondTask, s.thirdTask }
				.Select(b => !b.activeSelf ? '-' : b.GetComponent<UIButton>().normalSprite == "ui_juqing9" ? 'd' : 'o'))));
			Assert.Equal(shown, progress);
			// The award is the hair garment Button_fx5, expected to be shown only once a whole
			// story is finished.
			Assert.Equal(awardFreed, Get<DressUpTask>().tsFaxing.GetChild(0).Find("Button_fx5").gameObject.activeSelf);
		}
	}
}
