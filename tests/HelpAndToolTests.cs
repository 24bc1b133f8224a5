/*
 * Drives the help screen and a set of layout and animation components against the test host. The
 * first two tests go through the whole game via TestGame's Start and Do scripts. The rest build a
 * bare bench of new objects, run one or more frames and read the resulting transforms or widgets.
 * Each test may change the screen size, so Dispose puts it back to 640x960 after every test.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static DressUp.Tests.TestGame;

namespace DressUp.Tests
{
	public class HelpAndToolTests : IDisposable
	{
		/// <summary>
		/// xUnit disposes the class instance after each test, so this undoes the resolution set by
		/// Bench or by a test itself and keeps the next test at the default size.
		/// </summary>
		public void Dispose() { Screen.SetResolution(640, 960, true); }

		/// <summary>
		/// Maps each page indicator to "o" when it shows the marked sprite and "." otherwise, so "o
		/// . ." means the first of three pages is marked.
		/// </summary>
		static string Dots() { return string.Join(" ", Get<DressUpAidProgress>().sps.Select(s => s.spriteName == "ui_bangzhu2" ? "o" : ".")); }

		// A bare scene of new objects at this screen size, as a tool's own test bench.
		static void Bench(int width, int height)
		{
			// The player is reset before the resolution is set, so components added afterwards see
			// only this screen size.
			Player.Reset();
			Screen.SetResolution(width, height, true);
		}

		static GameObject Child(string name, GameObject parent, Vector3 scale)
		{
			GameObject go = new GameObject(name);
			// A null parent leaves the object at the scene root, which the benches use for their
			// top objects.
			if (parent != null) go.transform.parent = parent.transform;
			go.transform.localScale = scale;
			return go;
		}

		/// <summary>
		/// Scales are compared as printed strings, so expectations such as 0.67 or 1.33 match at
		/// the host's printed precision rather than as exact floats.
		/// </summary>
		static string Scale(Component c) { return c.transform.localScale.ToString(); }

		[Fact]
		public void SwipingTheHelpPagesMovesTheDotsAndBackGoesHome()
		{
			Start();
			Do("click Button_menu", "click Button6_bangzhu");
			Assert.Equal("ui_tongyong0", Texture("Texture_background"));
			Assert.Equal("o . .", Dots());
			// A swipe of -350 moves the scroll view one page, and -700 two pages, so each help
			// page is 350 units wide.
			Do("swipe ScrollView_Aid -350");
			Assert.Equal("(-350, 0, 0)", Find("ScrollView_Aid").transform.localPosition.ToString());
			Assert.Equal(". o .", Dots());
			// Dragging a single page resets the marker to the first dot, whichever page is
			// dragged.
			Do("drag Page0");
			Assert.Equal("o . .", Dots());
			Do("drag Page2");
			Assert.Equal("o . .", Dots());
			Do("swipe ScrollView_Aid -700");
			Assert.Equal(". . o", Dots());

			// Outside a task, back from help returns to the home page and its bedroom background.
			Do("click Aid/Button_back");
			Assert.Equal(DressUpState.HomePage, DressGameControl.sDressUpState);
			Assert.Equal("bj_woshi", Texture("Texture_background"));
		}

		[Fact]
		public void InsideATaskHelpGoesBackToTheSubmitScreenOnTheTasksBackground()
		{
			Start();
			// With a current task set, the chain of clicks reaches the submit screen before the
			// menu opens help, so back must return there instead of home.
			Get<DressUpTask>().SetCurrentTask("JuQingNode1", "juQingNodeBt1");
			Do("click Button_help", "click Texture_background", "click Button_menu", "click Button6_bangzhu", "click Aid/Button_back");

			Assert.Equal(DressUpState.TaskSubmit, DressGameControl.sDressUpState);
			Assert.Equal("bj_renwu1", Texture("Texture_background"));
		}

		[Theory]
		[InlineData(UIAdjust.UIAdjustType.Background, 852, 639, "(2, 1, 1)", "(1, 2, 1)")]
		[InlineData(UIAdjust.UIAdjustType.NormalUI, 852, 639, "(0.5, 1, 1)", "(1, 2, 1)")]
		[InlineData(UIAdjust.UIAdjustType.NormalUI, 426, 1278, "(1, 0.5, 1)", "(1, 2, 1)")]
		[InlineData(UIAdjust.UIAdjustType.SpecificUI, 852, 639, "(1, 1.33, 1)", "(1, 2, 1)")]
		[InlineData(UIAdjust.UIAdjustType.SpecificUI, 426, 1278, "(1.5, 1, 1)", "(1, 2, 1)")]
		[InlineData(UIAdjust.UIAdjustType.Parent, 852, 639, "(2, 1, 1)", "(0.5, 2, 1)")]
		[InlineData(UIAdjust.UIAdjustType.Parent, 426, 1278, "(1, 2, 1)", "(1, 1, 1)")]
		public void UIAdjustScalesByItsTypeFromTheLayoutToTheScreen(UIAdjust.UIAdjustType type, int width, int height, string scale, string childScale)
		{
			Bench(width, height);
			GameObject go = Child("Panel", null, Vector3.one);
			GameObject child = Child("Child", go, new Vector3(1, 2, 1));
			UIAdjust a = go.AddComponent<UIAdjust>();
			a.UIAT = type;
			a.fFixedWidth = 426;
			a.fFixedHeight = 639;
			// The component only acts once bCanHandle is set, so the test sets it before running
			// the frame.
			a.bCanHandle = true;
			Player.Frame();

			Assert.Equal(scale + " " + childScale, Scale(go.transform) + " " + Scale(child.transform));
		}

		[Theory]
		[InlineData(true, 400, 900, "(1.5, 1, 1)")]
		[InlineData(true, 900, 900, "(1, 1.5, 1)")]
		[InlineData(false, 400, 900, "(1, 1.5, 1)")]
		[InlineData(false, 900, 900, "(1.5, 1, 1)")]
		public void ThePhotoShareFrameStretchesAgainstTheScreensShape(bool inner, int width, int height, string scale)
		{
			Bench(width, height);
			GameObject root = Child("Root", null, new Vector3(2, 3, 1));
			// The frame component sits three levels under the scaled root, so the test checks it
			// reads the root's scale through intermediate unit-scale parents.
			GameObject kuang = Child("Kuang", Child("B", Child("A", root, Vector3.one), Vector3.one), Vector3.one);
			kuang.AddComponent<HandlePhotoShareKuang>().biskuang = inner;
			Player.Frame();

			Assert.Equal(scale, Scale(kuang.transform));
		}

		[Fact]
		public void TheLibraryBarTakesItsParentsShapeAndRescalesItsGridOnce()
		{
			Bench(640, 960);
			GameObject bar = Child("Bar", null, new Vector3(2, 4, 1));
			UIGrid grid = Child("Grid", bar, Vector3.one).AddComponent<UIGrid>();
			grid.cellHeight = 100;
			HandleScrollDrawResize r = bar.AddComponent<HandleScrollDrawResize>();
			// target stands for the root whose scale shape the bar takes; the expected bar scale
			// comes out as (2, 0.67, 2).
			r.target = Child("Root", null, new Vector3(2, 3, 1)).transform;
			r.target2 = Child("Window", null, Vector3.one).transform;
			r.mt = HandleScrollDrawResize.MoveType.vertical;
			r.bCanUseMoveType = true;
			Player.Frame();
			// Two frames run so that a rescale repeated on every frame would show: the grid's
			// cellHeight of 100 is expected halved once to 50, not to 25.
			Player.Frame();

			Assert.Equal("(2, 0.67, 2)", Scale(bar.transform));
			Assert.Equal(50, grid.cellHeight);
		}

		[Fact]
		public void ScrollViewAdjustKeepsItsPanelsViewSize()
		{
			Bench(640, 960);
			GameObject go = Child("ScrollView", null, Vector3.one);
			// NGUI's baseClipRegion holds centre in x and y and size in z and w, so the view size
			// here is 350 by 500.
			go.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 350, 500);
			ScrollViewAdjust sva = go.AddComponent<ScrollViewAdjust>();
			Player.Frame();

			// The stored size sits in a private field named ss, read by reflection since the
			// component exposes no accessor for it.
			ScrollViewAdjust.size ss = (ScrollViewAdjust.size)typeof(ScrollViewAdjust).GetField("ss", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sva);
			Assert.Equal("350 500", ss.x + " " + ss.y);
		}

		[Fact]
		public void ChekUIXGSlidesAMenuOpenByItsFlagAndHidesItWhenShut()
		{
			Bench(640, 960);
			new GameObject("Camera").AddComponent<Camera>();
			ChekUIXG c = new GameObject("Menus").AddComponent<ChekUIXG>();
			Func<Transform[]> menu = () =>
			{
				GameObject parent = new GameObject("Menu");
				// Every menu item starts at world y 0.19, so the positions after sliding show how
				// far the open animation moved each item.
				return Enumerable.Range(0, 2).Select(i => { GameObject item = Child("Item" + i, parent, Vector3.one); item.transform.position = new Vector3(0, 0.19f, 0); return item.transform; }).ToArray();
			};
			c.zhuCaiDan = menu(); c.fuCaiDanTransform = menu(); c.daGongTransform = menu(); c.jiJiuTransform = menu();
			c.weiShiTransform = menu(); c.yuLeTransform = menu(); c.yunDongTransform = menu();
			try
			{
				// isZCDShou is static and shared by every instance, so the finally block clears it
				// even when an assertion fails, keeping later tests from starting with the menu
				// open.
				ChekUIXG.isZCDShou = true;
				Player.Run(3);
				// After three frames the two main-menu items are expected at 1.25 and 1.08, and
				// only the main menu's parent is active.
				Assert.Equal("1.25 1.08", string.Join(" ", c.zhuCaiDan.Select(t => Math.Round(t.position.y, 2))));
				Assert.True(c.zhuCaiDan[0].parent.gameObject.activeSelf);
				Assert.False(c.daGongTransform[0].parent.gameObject.activeSelf);

				ChekUIXG.isZCDShou = false;
				// Clearing the flag and running one frame is enough to deactivate the main menu's
				// parent.
				Player.Run(1);
				Assert.False(c.zhuCaiDan[0].parent.gameObject.activeSelf);
			}
			finally { ChekUIXG.isZCDShou = false; }
		}

		[Fact]
		public void ThePanelSlidesSnapToTheirHiddenEndInTheirParentsSpace()
		{
			Bench(640, 960);
			GameObject panels = new GameObject("Panels");
			// The parent is moved off the origin so that local and world positions differ, which
			// makes the local-position check meaningful.
			panels.transform.position = new Vector3(100, 50, 0);
			Func<Transform> item = () => Child("Item", panels, Vector3.one).transform;
			DressUpClothesPressMove press = panels.AddComponent<DressUpClothesPressMove>();
			press.xgs = new[] { new DressUpClothesPressMove.XG { trans = item(), fxoffset = 10 } };
			DressUpClothesMatterMove matter = panels.AddComponent<DressUpClothesMatterMove>();
			matter.xgs = new[] { new DressUpClothesMatterMove.XG { trans = item(), fxoffset = 10 } };
			DressUpSubmitMove submit = panels.AddComponent<DressUpSubmitMove>();
			submit.xgs = Enumerable.Range(0, 2).Select(i => new DressUpSubmitMove.XG { trans = item(), fxoffset = 10 }).ToArray();
			DressUpHomePageMove home = panels.AddComponent<DressUpHomePageMove>();
			home.xgs = Enumerable.Range(0, 3).Select(i => new DressUpHomePageMove.XG { trans = item(), fxoffset = 10 }).ToArray();
			Player.Frame();
			// The press component gets no explicit call here; its single item is expected at its
			// end after the first frame alone.
			matter.SetToEndPosition();
			submit.SetToEndPosition();
			// The home-page slide is checked on its last item, index 2, so every item up to the
			// end of the array must be handled.
			home.ShowXG(false);

			foreach (var (trans, end) in new[] { (press.xgs[0].trans, press.xgs[0].vendPos), (matter.xgs[0].trans, matter.xgs[0].vendPos),
				(submit.xgs[0].trans, submit.xgs[0].vendPos), (home.xgs[2].trans, home.xgs[2].vendPos) })
			{
				// An end position of zero would mean it was never computed, in which case the
				// equality check below would pass trivially.
				Assert.NotEqual(Vector3.zero.ToString(), end.ToString());
				Assert.Equal(end.ToString(), trans.localPosition.ToString());
			}
		}

		[Fact]
		public void GUIUIControlSwapsToTheAtlasSpriteOfItsKeyAtThatSpritesSize()
		{
			Bench(640, 960);
			GameObject go = new GameObject("Sprite");
			UISprite sp = go.AddComponent<UISprite>();
			sp.atlas = go.AddComponent<UIAtlas>();
			// Sprites s0 to s2 get widths 10 to 12 and heights 20 to 22, so the expected size also
			// shows which sprite was chosen.
			sp.atlas.spriteList = Enumerable.Range(0, 3).Select(i => new UISpriteData { name = "s" + i, width = 10 + i, height = 20 + i }).ToList();
			go.AddComponent<GUIUIControl>();
			Player.Frame();

			// Keys A, B and C select the sprites in reverse order: A gives s2 at 12x22 and C gives
			// s0 at 10x20.
			foreach (var (key, expected) in new[] { (KeyCode.A, "s2 12x22"), (KeyCode.B, "s1 11x21"), (KeyCode.C, "s0 10x20") })
			{
				Player.Press(key);
				Player.Frame();
				Assert.Equal(expected, sp.spriteName + " " + sp.width + "x" + sp.height);
			}
		}

		[Fact]
		public void TheDebugToolsLogAndDrawTheScreenSizeAndScales()
		{
			Bench(640, 960);
			UICameraControl ucc = new GameObject("Camera").AddComponent<UICameraControl>();
			// Root is scaled (4, 5, 1) and Parent (2, 3, 1), so the drawn label lists the parent's
			// scale, then the root's, then the 640x960 screen.
			GameObject parent = Child("Parent", Child("Root", null, new Vector3(4, 5, 1)), new Vector3(2, 3, 1));
			Child("Size", parent, Vector3.one).AddComponent<cameraSize>();
			Player.Frame();
			// Without bCanPrint the screen size appears in the drawn label but not in the log;
			// setting the flag and running another frame adds it to the log.
			Assert.DoesNotContain("640  960", Player.Log);
			Assert.Contains("label: 2  3  4  5   640 960", GUI.LastPass);

			ucc.bCanPrint = true;
			Player.Frame();
			Assert.Contains("640  960", Player.Log);
		}

		[Fact]
		public void AidUIControlMovesAndResizesItsWidgetToAStoredRegion()
		{
			Bench(640, 960);
			GameObject go = new GameObject("Aid");
			UITexture ut = go.AddComponent<UITexture>();
			AidUIControl a = go.AddComponent<AidUIControl>();
			// Region 0 is left at defaults; region 1 carries distinct values so the check shows
			// the widget took its size and position from that index.
			a.uirs = new[] { new AidUIControl.UIRegionCon(), new AidUIControl.UIRegionCon { x = 10, y = 20, width = 30, height = 40 } };
			Player.Frame();

			a.UpdateUISprite(1);
			Assert.Equal("30x40 (10, 20, 0)", ut.width + "x" + ut.height + " " + go.transform.localPosition);
		}
	}
}
