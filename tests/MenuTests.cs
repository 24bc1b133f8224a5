/*
 * Covers the main menu through whole-game scripts: opening and closing it, its screen buttons,
 * sound, saving pictures, the mall and billing answers, the exit prompt and popup scaling. Popup
 * state is read from the last GUI pass, and pictures from the saved-photo folder via TestGame.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static DressUp.Tests.TestGame;

namespace DressUp.Tests
{
	public class MenuTests
	{
		/// <summary>
		/// Window lines are skipped so that only labels and buttons remain; an empty result means
		/// no popup was drawn in the last pass.
		/// </summary>
		static string Popup() { return string.Join(" | ", GUI.LastPass.Where(l => !l.StartsWith("window"))); }

		[Fact]
		public void TheMenuSlidesOpenAndShutOnTheHomePageAndOnTheSubmitScreen()
		{
			Start();
			Do("click Button_menu");
			Assert.True(Shown("Button1_zhuangbanku"));
			// The opened menu button's collider is expected at 100 by 100, so it can take clicks
			// once shown.
			Assert.Equal("(100, 100, 0)", Find("Button1_zhuangbanku").GetComponent<BoxCollider>().size.ToString());
			Do("click Button_menu");
			Assert.False(Shown("Button1_zhuangbanku"));

			Get<DressUpTask>().SetCurrentTask("JuQingNode1", "juQingNodeBt1");
			Do("click Button_help", "click Texture_background", "click Button_menu");
			Assert.Equal(DressUpState.TaskSubmit, DressGameControl.sDressUpState);
			Assert.True(Shown("Button1_zhuangbanku"));
			// On the submit screen, opening the menu is expected to slide the submit button away
			// from its initial position.
			Assert.NotEqual(Get<DressUpSubmitMove>().xgs[0].vinitPos.ToString(), Find("Button_submit").transform.localPosition.ToString());
		}

		[Theory]
		[InlineData("Button1_zhuangbanku", DressUpState.DressUpLibrary, "Library/Button_back")]
		[InlineData("Button2_zhaoxiang", DressUpState.Photo, "Photo/Button_back")]
		[InlineData("Button3_shangcheng", DressUpState.Mall, "Mall/Button_back")]
		[InlineData("Button6_bangzhu", DressUpState.Aid, "Aid/Button_back")]
		public void EachMenuScreenOpensClosingTheMenuAndThePopupAndComesBackHome(string item, DressUpState screen, string back)
		{
			Start();
			Do("click Button_menu");
			// A save popup is opened before choosing the screen, so the test checks each menu
			// screen also closes that popup.
			Get<WindowPopup>().ShowSaveMessage(true);
			Do("click " + item);

			Assert.Equal(screen, DressGameControl.sDressUpState);
			Assert.Equal("", Popup());
			Do("click " + back);
			Assert.Equal(DressUpState.HomePage, DressGameControl.sDressUpState);
			Assert.False(Shown("Button1_zhuangbanku"));
			Assert.Empty(Errors());
		}

		[Fact]
		public void TheSoundButtonTurnsTheSoundOffAndOnAgain()
		{
			Start();
			Do("click Button_menu", "click Button5_shengyin");
			// Both the listener and the music source must be off; the OR inside Assert.False fails
			// if either is still running.
			Assert.False(Get<AudioListener>().enabled || Find("Audio").GetComponent<AudioSource>().isPlaying);
			Assert.Equal("ui_zhucaidan13", Find("Button5_shengyin").GetComponent<UIButton>().normalSprite);

			Do("click Button5_shengyin");
			Assert.True(Get<AudioListener>().enabled && Find("Audio").GetComponent<AudioSource>().isPlaying);
			Assert.Equal("ui_zhucaidan11", Find("Button5_shengyin").GetComponent<UIButton>().normalSprite);
		}

		[Fact]
		public void SavingShowsTheSavedPopupWhichASecondSaveHidesAndConfirmCloses()
		{
			Start();
			Do("click Button_menu", "click Button4_baocun");
			Assert.Single(Photos());
			Assert.Equal("label: 图片已保存至装扮库 | button: 确认", Popup());
			Do("gui 确认");
			Assert.Equal("", Popup());
			// A second save shows the message again after confirm had closed it, and the folder
			// then holds two pictures.
			Do("click Button4_baocun");
			Assert.Equal(2, Photos().Length);
			Assert.Contains("图片已保存至装扮库", Popup());

			Do("gui 确认");
			Get<DressUpTask>().SetCurrentTask("JuQingNode1", "juQingNodeBt1");
			DelegateEvent.SendDressStateChange(DressUpState.TaskOver);
			// In the task-over screen a second save click hides the popup that the first showed;
			// the third shows it again, giving five pictures in all: two from the menu and three
			// from these clicks.
			Do("click Button_save", "click Button_save");
			Assert.Equal("", Popup());
			Do("click Button_save");
			Assert.Contains("图片已保存至装扮库", Popup());
			Assert.Equal(5, Photos().Length);
		}

		[Fact]
		public void WithTheLibraryFullSavingShowsTheFullPopupAndWritesNothing()
		{
			Start();
			// SeedPhotos(10, 30) leaves twenty pictures, the library limit, so the save must show
			// the full message and leave the count at 20.
			SeedPhotos(10, 30);
			Do("click Button_menu", "click Button4_baocun");

			Assert.Equal("label: 装扮库已满，请清理 | button: 关闭", Popup());
			Assert.Equal(20, Photos().Length);
		}

		[Fact]
		public void AnUnboughtPackIsOrderedAndNothingIsBought()
		{
			Start();
			Do("click Button_menu", "click Button3_shangcheng", "click Button_tonghua");

			// Without payment the SMS component receives the unpaid answer, the pack's pref stays
			// 0 and its garment remains hidden.
			Assert.Equal(AndroidJavaObject.Unpaid, Get<SMS>().receiveMessage);
			Assert.Equal(0, PlayerPrefs.GetInt("dressupmall_tonghua"));
			Assert.False(Get<DressUpTask>().tsLianyiqun.GetChild(0).Find("Button_fx42").gameObject.activeSelf);
			Assert.True(Find("Button_tonghua").GetComponent<BoxCollider>().enabled);
			Assert.False(DressupGlobalHuchi.GetDressupGlobalHuchi());
		}

		[Fact]
		public void ABoughtPackSaysSoAndFreesItsGarments()
		{
			Start(prefs: ("dressupmall_tonghua", 1));
			Transform grid = Get<DressUpTask>().tsLianyiqun.GetChild(0);
			Assert.True(grid.Find("Button_fx42").gameObject.activeSelf);
			// The garment is hidden by hand so that the mall click is what shows it again for a
			// bought pack.
			grid.Find("Button_fx42").gameObject.SetActive(false);
			Do("click Button_menu", "click Button3_shangcheng", "click Button_tonghua");

			Assert.Equal("label:             已购买 | button: 关闭", Popup());
			Assert.True(grid.Find("Button_fx42").gameObject.activeSelf);
			Do("gui 关闭");
			Assert.Equal("", Popup());
			Assert.True(Find("Button_tonghua").GetComponent<BoxCollider>().enabled);
		}

		[Theory]
		[InlineData("BillingFinish", SMS.sms_1, "dressupmall_xiuxian", "shangyi", "Button_fx41")]
		[InlineData("QueryFinish", SMS.sms_6, "dressupmall_zhiye", "waitao", "Button_fx9")]
		public void BillingAnswersUnlockThePackTheyName(string answer, string code, string pref, string kind, string garment)
		{
			Start();
			Transform grid = Get<ReadConfig>().ugClothOperateList.First(o => o.name == kind).ug.transform;
			Assert.False(grid.Find(garment).gameObject.activeSelf);

			// Each billing answer is sent by name to the Config object with the pack's code, as
			// the platform would send it.
			Find("Config").SendMessage(answer, code);

			Assert.Equal(1, PlayerPrefs.GetInt(pref));
			Assert.True(grid.Find(garment).gameObject.activeSelf);
		}

		[Fact]
		public void TheMallGoesBackToTheSubmitScreenInsideATask()
		{
			Start();
			Get<DressUpTask>().SetCurrentTask("JuQingNode1", "juQingNodeBt1");
			Do("click Button_help", "click Texture_background", "click Button_menu", "click Button3_shangcheng", "click Mall/Button_back");

			Assert.Equal(DressUpState.TaskSubmit, DressGameControl.sDressUpState);
		}

		[Fact]
		public void TheExitPromptOpensOnItsKeysClosesOnCancelAndQuitsOnConfirm()
		{
			Start();
			// Escape right after start draws no prompt; after a visit to the story screen and
			// back, the same key opens it.
			Do("key Escape");
			Assert.Equal("", Popup());
			Do("click Button_juqing", "click Button_back", "key Escape");
			Assert.Equal("label: 确认退出程序吗？ | button: 取消 | button: 确定", Popup());
			// P is expected to close the prompt, Home opens it and the cancel button closes it,
			// and O opens it again.
			Do("key P");
			Assert.Equal("", Popup());
			Do("key Home", "gui 取消");
			Assert.Equal("", Popup());
			Do("key O");
			Assert.Contains("确认退出程序吗？", Popup());
			Assert.False(Player.QuitRequested);

			Do("gui 确定");
			Assert.True(Player.QuitRequested);
		}

		[Theory]
		[InlineData(426, 639, "43,220 340x180 font 16")]
		[InlineData(852, 1278, "86,440 680x360 font 32")]
		public void PopupWindowsScaleFromTheLayoutToTheScreen(int width, int height, string window)
		{
			Screen.SetResolution(width, height, true);
			try
			{
				Start();
				// Rect is a struct, so r holds the window as laid out by Start; the key press only
				// brings up the popup whose label font size is then read.
				Rect r = Get<WindowPopup>().windowrect;
				Do("key O");
				Assert.Equal(window, r.x + "," + r.y + " " + r.width + "x" + r.height + " font " + GUI.skin.label.fontSize);
			}
			finally { Screen.SetResolution(640, 960, true); }
		}
	}
}
