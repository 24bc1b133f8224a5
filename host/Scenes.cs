// The game's two scenes, built in code as Unity's scene files would hold them: every object the
// scripts reach by type, name, tag, child index, path or inspector field, wired as they expect.
// Components start in the order they are added, so ReadConfig comes before the scripts that read
// it and DressGameControl, which hides the screens, comes last.
using System;
using System.Linq;
using UnityEngine;

namespace DressUp.Host
{
	/// <summary>
	/// Register maps each scene name to its builder; the builders create the objects and set the
	/// inspector fields the scripts read.
	/// </summary>
	public static class Scenes
	{
		// The model's clothing slots, in the order DressUpShowLevel and DressUpMote number them.
		public static readonly string[] Slots = { "faxing", "lianyiqun", "shangyi", "shipin", "waitao", "wazi", "xiazhuang", "xie" };
		// The wardrobe tabs Button1..Button8 open these lists.
		public static readonly string[] Tabs = { "faxing", "shangyi", "xiazhuang", "lianyiqun", "waitao", "wazi", "xie", "shipin" };

		public static void Register()
		{
			Player.RegisterScene("Loading", BuildLoading);
			Player.RegisterScene("DressUp", BuildDressUp);
		}

		/// <summary>
		/// The parent is set before the active flag, so a child built with active false stays
		/// hidden even under an active parent.
		/// </summary>
		static GameObject Go(string name, GameObject parent, bool active = true)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent.transform;
			go.SetActive(active);
			return go;
		}

		static T Widget<T>(string name, GameObject parent, bool active = true) where T : Component
		{
			return Go(name, parent, active).AddComponent<T>();
		}

		// A tappable object with its collider and, as child 0, its sprite.
		static GameObject Button(string name, GameObject parent, string sprite = null)
		{
			// Child 0 is a Background sprite named after the button unless given;
			// UIButton.normalSprite later finds this first UISprite child and renames its sprite.
			GameObject go = Go(name, parent);
			go.AddComponent<BoxCollider>();
			Widget<UISprite>("Background", go).spriteName = sprite ?? name;
			return go;
		}

		/// <summary>
		/// The script is added after the collider and the sprite child already exist.
		/// </summary>
		static T Button<T>(string name, GameObject parent) where T : Component
		{
			return Button(name, parent).AddComponent<T>();
		}

		static void BuildLoading()
		{
			// The slider is added before LoadScene on the same object.
			GameObject go = Go("Loading", null);
			go.AddComponent<UISlider>();
			go.AddComponent<LoadScene>();
		}

		static void BuildDressUp()
		{
			GameObject camera = Go("Camera", null);
			camera.AddComponent<Camera>();
			camera.AddComponent<AudioListener>();
			camera.AddComponent<UICameraControl>();
			GameObject audio = Go("Audio", null);
			// Music starts playing as soon as the scene is built.
			audio.AddComponent<AudioSource>().Play();
			audio.AddComponent<DressupMusicControl>();

			GameObject config = Go("Config", null);
			ReadConfig rc = config.AddComponent<ReadConfig>();
			config.AddComponent<DelegateEvent>();
			DressUpShowLevel dusl = config.AddComponent<DressUpShowLevel>();
			WindowPopup wp = config.AddComponent<WindowPopup>();
			wp.windowrect = new Rect(43, 220, 340, 180);
			wp.laelRect = new Rect(20, 40, 300, 60);
			wp.buttonRect = new Rect(130, 120, 80, 40);
			config.AddComponent<SMS>();
			config.AddComponent<Demo>();
			config.AddComponent<DressupGlobalHuchi>();
			// This Config-side useCamera becomes cams[0] further down and receives the same
			// photo-screen references as the photo buttons.
			useCamera cam = config.AddComponent<useCamera>();
			DressUpTask dut = config.AddComponent<DressUpTask>();
			DressUpTaskRecord dutr = config.AddComponent<DressUpTaskRecord>();

			GameObject root = Go("UI Root", null);
			GameObject background = Go("Texture_background", root);
			background.AddComponent<BoxCollider>();
			// Show prints this texture's name as the background.
			background.AddComponent<UITexture>().mainTexture = Resources.Load("ui_scene/bj_woshi") as Texture;
			background.AddComponent<DressUpBackground>();
			Adjust(background, UIAdjust.UIAdjustType.Background);
			dut.goTaskSceneBackImage = background;

			// The model: slots for each kind of garment, the underwear beside them.
			GameObject mote = Go("mote", root);
			mote.AddComponent<BoxCollider>();
			mote.AddComponent<Fingertest>();
			// DressUpMote goes on Config, not on the model, and reaches the model only through the
			// fields set below.
			DressUpMote dum = config.AddComponent<DressUpMote>();
			GameObject body = Go("Mote", mote);
			GameObject[] slot = new GameObject[Slots.Length];
			for (int i = 0; i < Slots.Length; i++)
			{
				// Only slot 0, the hair, starts active, with cloth/faxing0; the other slots get
				// 1x1 textures named "none", which Show prints, and each slot is sized to its
				// texture.
				slot[i] = Go("Texture_" + Slots[i], body, i == 0);
				UITexture ut = slot[i].AddComponent<UITexture>();
				ut.mainTexture = i == 0 ? Resources.Load("cloth/faxing0") as Texture : new Texture2D(1, 1) { name = "none" };
				ut.SetDimensions(ut.mainTexture.width, ut.mainTexture.height);
			}
			// The hair is offset and drawn at depth 1, above the other slots left at the default
			// depth 0.
			slot[0].transform.localPosition = new Vector3(-43.2f, 21.15f, 0);
			slot[0].GetComponent<UITexture>().depth = 1;
			dum.goMoteCloth = slot;
			dum.goMoteShangYi = Widget<UISprite>("Sprite_shangyi", body).gameObject;
			dum.goMoteXiayi = Widget<UISprite>("Sprite_xiayi", body).gameObject;
			dum.goMoteShangyi1 = Widget<UISprite>("Sprite_shangyi1", body).gameObject;
			dum.goMoteXiayi1 = Widget<UISprite>("Sprite_xiayi1", body).gameObject;
			// ilevel is the slot's index in Slots, e.g. xie gets 7.
			dusl.csl = slot.Select((s, i) => new DressUpShowLevel.ClothShowLevel { go = s, ilevel = i }).ToArray();

			// The wardrobe: tabs in the clothes press, a list of garment buttons per kind.
			GameObject press = Go("ClothesPress", root);
			DressUpClothesPressMove ducpm = press.AddComponent<DressUpClothesPressMove>();
			GameObject tabs = Go("Tabs", press);
			// One movable part per move script, each with fxoffset -200.
			ducpm.xgs = new[] { new DressUpClothesPressMove.XG { trans = tabs.transform, fxoffset = -200 } };
			GameObject matter = Go("ClothesMatter", root);
			DressUpClothesMatterMove ducmm = matter.AddComponent<DressUpClothesMatterMove>();
			GameObject matters = Go("Matters", matter);
			ducmm.xgs = new[] { new DressUpClothesMatterMove.XG { trans = matters.transform, fxoffset = -200 } };
			DressUpChange duc = matters.AddComponent<DressUpChange>();
			duc.goMatters = new GameObject[Tabs.Length];
			rc.sclothTypeName = Slots;
			// Sized by Slots and filled by Slots index, so entry i matches sclothTypeName[i].
			rc.ugClothOperateList = new ReadConfig.ClothGridOperate[Slots.Length];
			for (int i = 0; i < Tabs.Length; i++)
			{
				// Each tab's sbtnName equals its object name, Button1 to Button8, and Button(i+1)
				// opens List_Tabs[i].
				DressUpClothesPress ducp = Button<DressUpClothesPress>("Button" + (i + 1), tabs);
				ducp.sbtnName = ducp.name;
				ducp.goTargetParent = matters;
				duc.goMatters[i] = Go("List_" + Tabs[i], matters);
				UIGrid ug = Widget<UIGrid>("Grid", duc.goMatters[i]);
				ug.cellWidth = 100;
				ug.cellHeight = 120;
				// Tabs and Slots differ in order, so Tabs[1] "shangyi" is stored at Slots index 2.
				rc.ugClothOperateList[Array.IndexOf(Slots, Tabs[i])] = new ReadConfig.ClothGridOperate { name = Tabs[i], ug = ug };
			}
			// Maps a kind to its List_ object through Tabs: "xie" gives index 6, List_xie.
			Func<string, Transform> list = kind => duc.goMatters[Array.IndexOf(Tabs, kind)].transform;
			dut.tsFaxing = list("faxing");
			dut.tsLianyiqun = list("lianyiqun");
			dut.tsShangyi = list("shangyi");
			dut.tsShipin = list("shipin");
			dut.tsWaitao = list("waitao");
			dut.tsWazi = list("wazi");
			dut.tsXiazhuang = list("xiazhuang");
			dut.tsXiezi = list("xie");
			// The first line of the test resource is skipped as a header; each row's first comma
			// field is a cloth name.
			foreach (string row in Resources.Load("test").ToString().Split('\n').Skip(1))
			{
				string cloth = row.Split(',')[0].Trim();
				// The longest kind that starts the cloth name wins; rows starting with no kind,
				// such as an empty last line, are skipped.
				string kind = Slots.Where(k => cloth.StartsWith(k)).OrderByDescending(k => k.Length).FirstOrDefault();
				if (kind == null) continue;
				// The button is named Button_fx plus the rest of the cloth name ("shangyi12" gives
				// Button_fx12) under that list's Grid; the same suffix in two kinds gives equal
				// names under equal parents, so commands need List_kind/Grid/Button_fxN.
				GameObject b = Go("Button_fx" + cloth.Substring(kind.Length), list(kind).GetChild(0).gameObject);
				b.AddComponent<BoxCollider>();
				UISprite icon = Widget<UISprite>(cloth, b);
				icon.spriteName = cloth;
				icon.SetDimensions(80, 100);
				// The script type comes from its name, with xie spelled xiezi; its public field
				// usp is set to the garment's model slot.
				Type script = Type.GetType("DressUpClothesMatter_" + (kind == "xie" ? "xiezi" : kind) + ", Assembly-CSharp");
				script.GetField("usp").SetValue(b.AddComponent(script), slot[Array.IndexOf(Slots, kind)]);
			}

			// The task tip shown while dressing for a task, with the task's dialogue behind it.
			GameObject taskTip = Go("TaskTip", root);
			GameObject taskTipButton = Button("ButtonTask_tip", taskTip);
			taskTipButton.AddComponent<DressUpTaskSubmit>();
			// Starts hidden; it becomes DressGameControl's goTaskContent, and its label sits one
			// level down, under Sprite.
			GameObject taskContent = Go("Texture_content", taskTipButton, false);
			Widget<UILabel>("Label", Go("Sprite", taskContent));

			GameObject submit = Go("TaskSubmit", root);
			DressUpSubmitMove dusm = submit.AddComponent<DressUpSubmitMove>();
			// Four buttons, each with DressUpTaskSubmit; only Button_tip gets a hidden
			// Texture_content with a label.
			GameObject[] submitButtons = new[] { "Button_submit", "Button_giveup", "Button_clothesPress", "Button_tip" }
				.Select(n => Button<DressUpTaskSubmit>(n, submit).gameObject).ToArray();
			Widget<UILabel>("Label", Go("Texture_content", submitButtons[3], false));
			// These parts use fxoffset 200, the opposite sign of the wardrobe's -200.
			dusm.xgs = submitButtons.Select(g => new DressUpSubmitMove.XG { trans = g.transform, fxoffset = 200 }).ToArray();

			GameObject over = Go("TaskOver", root);
			Widget<UISprite>("Texture_over", over);
			Widget<UILabel>("Label", Go("Texture_comment", over));
			Button<DressUpTaskOver>("Button_save", over);
			Button<DressUpTaskOver>("Button_reback", over);
			dut.goPingFenMengBan = Go("Texture_pingfen", root);

			// The story screen: four stories of three tasks, the dialogue behind its mask.
			GameObject drama = Go("Drama", root);
			// Tells this panel's ReceiveDelegate which state it belongs to; the library does the
			// same below.
			drama.AddComponent<ReceiveDelegate>().duState = DressUpState.Drama;
			GameObject bottom = Go("TextureBottom1", drama);
			GameObject figure = Widget<UITexture>("TextureBottom", Go("Scroll View_TextureBottom", bottom)).gameObject;
			GameObject leads = Go("Scroll ViewBottom", bottom);
			dut.goMen = Widget<UISprite>("Sprite_mote_men", leads).gameObject;
			dut.goWomen = Widget<UISprite>("Sprite_mote_women", leads).gameObject;
			GameObject relation = Go("Relation", drama);
			relation.tag = "TitleTip";
			Widget<UILabel>("Label", relation);
			GameObject taskDone = Widget<UISprite>("Sprite_taskover", drama, false).gameObject;
			GameObject mask = Go("Texture_mengban", drama);
			mask.AddComponent<BoxCollider>();
			mask.AddComponent<DressUpJuqingMengBan>();
			UILabel dialogue = Widget<UILabel>("Label_duibai", mask);
			// TypewriterEffect starts with mReset set, so the label's text is taken again and
			// typed at 20 characters a second: a 60-character line needs three seconds of frames.
			dialogue.gameObject.AddComponent<TypewriterEffect>();
			dut.goJuqingMengBan = mask;
			dut.goTaskJuqingText = dialogue.gameObject;
			DressUpDrama accept = Button<DressUpDrama>("Button_jieshou", mask);
			dut.goTaskJieShou = accept.gameObject;
			DressUpDrama dramaBack = Button<DressUpDrama>("Button_back", drama);
			dramaBack.goRelation = relation;
			dutr.dramaTasks = new DressUpTaskRecord.DramaTask[4];
			// Four stories, each with a Button_tip and tasks Button_hot11, Button_hot12 and
			// Button_hot13; each story is JuQingNode1 to 4 and each task juQingNodeBt1 to 3.
			for (int s = 1; s <= 4; s++)
			{
				GameObject story = Go("Story" + s, drama);
				DressUpDrama tip = Button<DressUpDrama>("Button_tip", story);
				tip.goRelation = relation;
				tip.sJuqingName = "JuQingNode" + s;
				DressUpDrama[] task = new DressUpDrama[3];
				for (int t = 1; t <= 3; t++)
				{
					GameObject b = Button("Button_hot1" + t, story, "ui_juqing1");
					// Setting normalSprite also renames the Background child's sprite, here to the
					// same ui_juqing1.
					b.AddComponent<UIButton>().normalSprite = "ui_juqing1";
					task[t - 1] = b.AddComponent<DressUpDrama>();
					task[t - 1].goRelation = relation;
					task[t - 1].goBanshenxiang = figure;
					task[t - 1].ul = dialogue;
					task[t - 1].sJuqingName = "JuQingNode" + s;
					task[t - 1].sTaskName = "juQingNodeBt" + t;
					task[t - 1].gotaskover = taskDone;
				}
				// dramaTasks[s - 1] holds story s's three tasks in order.
				dutr.dramaTasks[s - 1] = new DressUpTaskRecord.DramaTask { firstTask = task[0].gameObject, secondTask = task[1].gameObject, thirdTask = task[2].gameObject };
			}

			GameObject menu = Go("MainMenu", root);
			ChekUIXG2 cu2 = menu.AddComponent<ChekUIXG2>();
			GameObject menuEnd = Go("MenuEnd", menu);
			// MenuEnd and Button_menu share y -400, below the items.
			menuEnd.transform.localPosition = new Vector3(0, -400, 0);
			GameObject menuButton = Button<MainMenu>("Button_menu", menu).gameObject;
			menuButton.transform.localPosition = new Vector3(0, -400, 0);
			string[] items = { "Button1_zhuangbanku", "Button2_zhaoxiang", "Button3_shangcheng", "Button4_baocun", "Button5_shengyin", "Button6_bangzhu" };
			cu2.xgs = items.Select((n, i) =>
			{
				GameObject b = Button<MainMenu>(n, menu).gameObject;
				// The six items stand at y -330, -270, -210, -150, -90 and -30.
				b.transform.localPosition = new Vector3(0, -330 + 60 * i, 0);
				return new ChekUIXG2.XG { trans = b.transform };
			}).ToArray();
			cu2.endPosition = menuEnd.transform;
			cu2.fspeed = 2;
			// GameObject.Find is used after the items exist; the new UIButton renames
			// Button5_shengyin's Background sprite to ui_zhucaidan11.
			GameObject.Find("Button5_shengyin").AddComponent<UIButton>().normalSprite = "ui_zhucaidan11";

			GameObject home = Go("HomePage", root);
			DressUpHomePageMove duhpm = home.AddComponent<DressUpHomePageMove>();
			GameObject juqing = Button<DressUpHomePage>("Button_juqing", home).gameObject;
			GameObject help = Button<DressUpHomePage>("Button_help", home).gameObject;
			juqing.transform.localPosition = new Vector3(150, 200, 0);
			help.transform.localPosition = new Vector3(150, 100, 0);
			// Button_menu, built under MainMenu, also moves with the home page, with fxoffset 150
			// like the two home buttons.
			duhpm.xgs = new[] { juqing, help, menuButton }.Select(g => new DressUpHomePageMove.XG { trans = g.transform, fxoffset = 150 }).ToArray();
			duhpm.goMainMenu = menu;
			dusm.goMainMenu = menu;

			GameObject mall = Go("Mall", root);
			foreach (string pack in new[] { "Button_zhiye", "Button_xiuxian", "Button_tonghua", "Button_quwei", "Button_shishang", "Button_hunsha", "Button_back" })
				Button<DressUpMall>(pack, mall);
			Adjust(mall, UIAdjust.UIAdjustType.NormalUI);
			// MallBack hangs off UI Root, not Mall, so it is shown or hidden apart from the mall
			// panel.
			GameObject mallBack = Widget<UITexture>("MallBack", root).gameObject;

			// The photo screen, with the camera's own buttons.
			GameObject photo = Go("Photo", root);
			GameObject video = Widget<UITexture>("Texture_video", photo, false).gameObject;
			GameObject photoButton = Button<DressUpPhoto>("Button_photo", photo).gameObject;
			GameObject photoBack = Button<DressUpPhoto>("Button_back", photo).gameObject;
			GameObject ui1 = Go("UI1", photo);
			GameObject frame = Go("xiangKuang", photo);
			GameObject still = Widget<UITexture>("xiangPian", photo).gameObject;
			GameObject qiu = Go("qiu", photo);
			// Order matters: [0] is Config's, [1] paizhao, [2] xiangJiFanHui, [3] baoCun, [4]
			// fangQi; the array is built before the loop because every camera gets cams[1] and
			// cams[2].
			useCamera[] cams = new[] { cam }.Concat(new[] { "paizhao", "xiangJiFanHui" }.Select(n => Button<useCamera>(n, photo)))
				.Concat(new[] { "baoCun", "fangQi" }.Select(n => Button<useCamera>(n, photo))).ToArray();
			foreach (useCamera c in cams)
			{
				c.goVideo = video;
				c.goPhoto = photoButton;
				c.goReback = photoBack;
				c.UI1 = ui1;
				c.paizhao = cams[1].gameObject;
				c.fanHui = cams[2].gameObject;
				c.xiangKuang = frame;
				c.xiangPian = still;
				c.qiu = qiu;
			}
			GameObject finger = Go("FingerGesture", root);

			// The photo library: 20 slots, the share panel.
			GameObject library = Go("Library", root);
			library.AddComponent<ReceiveDelegate>().duState = DressUpState.DressUpLibrary;
			GameObject scroll = Go("Scroll View_Library", library);
			// UIPanel.GetViewSize reports this 400x200 region instead of the screen size.
			scroll.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 400, 200);
			HandleLibraryScrollview hls = scroll.AddComponent<HandleLibraryScrollview>();
			UIGrid libraryGrid = Widget<UIGrid>("Grid", scroll);
			libraryGrid.cellWidth = 120;
			libraryGrid.cellHeight = 180;
			// Twenty slots, Library0 to Library19, start hidden, so UIGrid.Reposition skips them;
			// with three shown they sit at x 0, 120 and 240.
			hls.utLibrarys = Enumerable.Range(0, 20).Select(i =>
			{
				GameObject s = Go("Library" + i, libraryGrid.gameObject, false);
				s.AddComponent<BoxCollider>();
				s.AddComponent<DressUpLibrary>();
				return Widget<UITexture>("Texture_Photo", s);
			}).ToArray();
			HandleScrollDrawResize hsdr = scroll.AddComponent<HandleScrollDrawResize>();
			hsdr.target = root.transform;
			hsdr.target2 = library.transform;
			GameObject libraryBack = Button<DressUpLibrary>("Button_back", library).gameObject;
			GameObject share = Go("Share", library, false);
			UITexture shareContent = Widget<UITexture>("Texture_share", share);
			shareContent.gameObject.AddComponent<HandlePhotoShareKuang>().biskuang = true;
			// Show prints this frame's scale as Sprite_kuang.
			Widget<UISprite>("Sprite_kuang", share).gameObject.AddComponent<HandlePhotoShareKuang>().trans = library.transform;
			foreach (string n in new[] { "Button_delete", "Button_share", "Button_backShare" }) Button<DressUpLibrary>(n, share);
			// Added after the share panel and grid exist; goBack is the library's own back button,
			// not the share panel's Button_backShare.
			DressupLibraryShare dls = library.AddComponent<DressupLibraryShare>();
			dls.goShare = share;
			dls.goShareContent = shareContent.gameObject;
			dls.ug = libraryGrid;
			dls.goBack = libraryBack;
			library.AddComponent<DressUpLibraryLoadImage>().goGrid = libraryGrid.gameObject;
			Adjust(library, UIAdjust.UIAdjustType.Parent);

			// The help pages and their dots.
			GameObject aid = Go("Aid", root);
			GameObject pages = Go("ScrollView_Aid", aid);
			pages.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 350, 500);
			// Added disabled, so it does not pull the pages toward its default zero target before
			// a swipe; SpringPanel.Begin reuses and re-enables it.
			pages.AddComponent<SpringPanel>().enabled = false;
			ScrollViewAdjust sva = pages.AddComponent<ScrollViewAdjust>();
			// 426x639 is the same fixed size that Adjust gives every UIAdjust.
			sva.fFixedWidth = 426;
			sva.fFixedHeight = 639;
			UIGrid pageGrid = Widget<UIGrid>("Grid", pages);
			pageGrid.cellWidth = 350;
			// Three pages at cellWidth 350, so Reposition places them at x 0, 350 and 700, one
			// page per 350-wide clip region.
			for (int i = 0; i < 3; i++)
			{
				DressUpAid page = Go("Page" + i, pageGrid.gameObject).AddComponent<DressUpAid>();
				page.gameObject.AddComponent<BoxCollider>();
				page.iIndex = i;
				Adjust(page.gameObject, UIAdjust.UIAdjustType.SpecificUI);
			}
			pageGrid.Reposition();
			GameObject dots = Go("Dots", aid);
			UISprite[] dot = Enumerable.Range(0, 3).Select(i => Widget<UISprite>("Dot" + i, dots)).ToArray();
			// One dot array is shared by both scripts.
			pages.AddComponent<HandleScrollDrawPosition>().sps = dot;
			pages.AddComponent<DressUpAidProgress>().sps = dot;
			Button<DressUpAid>("Button_back", aid);

			GameObject[] hudie = Enumerable.Range(1, 2).Select(i =>
			{
				// Both butterflies start hidden and step through four sprite names every 0.2
				// seconds.
				Hudie h = Widget<UISprite>("Hudie" + i, root, false).gameObject.AddComponent<Hudie>();
				h.shudieSpriteName = new[] { "hudie1", "hudie2", "hudie3", "hudie4" };
				h.frepeateTime = 0.2f;
				return h.gameObject;
			}).ToArray();

			// The first-run tutorial: its tips (the first one showing), mask and hidden parts.
			GameObject xinshou = Go("Xinshou", root);
			GameObject tips = Go("Tips", xinshou);
			DressUpXinshou duxs = xinshou.AddComponent<DressUpXinshou>();
			// Fourteen tips, with only Tip0 active; the mask starts hidden, and there are eleven
			// holders for hidden parts.
			duxs.goSprite = Enumerable.Range(0, 14).Select(i => Widget<UISprite>("Tip" + i, tips, i == 0).gameObject).ToArray();
			duxs.goMengBan = Go("MengBan", tips, false);
			GameObject hidden = Go("YinCang", xinshou);
			duxs.goXinShouYinCang = Enumerable.Range(0, 11).Select(i => Go("YinCang" + i, hidden)).ToArray();

			// GameControl is its own root object; its fields name the screens that Show lists as
			// panels.
			DressGameControl dgc = Go("GameControl", null).AddComponent<DressGameControl>();
			dgc.goAid = aid;
			dgc.goClothesMatter = matter;
			dgc.goClothesPress = press;
			dgc.goDrama = drama;
			dgc.goDressLibrary = library;
			dgc.goHomePage = home;
			dgc.goMainMenu = menu;
			dgc.goMall = mall;
			dgc.goTaskOver = over;
			dgc.goPhoto = photo;
			dgc.goTaskSubmit = submit;
			dgc.goFingerGesture = finger;
			dgc.goMoto = mote;
			dgc.goMallBackPicture = mallBack;
			dgc.goTaskTip = taskTip;
			dgc.goTaskContent = taskContent;
			dgc.goHudie = hudie;
		}

		static void Adjust(GameObject go, UIAdjust.UIAdjustType type)
		{
			// Every UIAdjust gets the same 426x639 fixed size with bCanHandle set; only the adjust
			// type differs.
			UIAdjust a = go.AddComponent<UIAdjust>();
			a.UIAT = type;
			a.fFixedWidth = 426;
			a.fFixedHeight = 639;
			a.bCanHandle = true;
		}
	}
}
