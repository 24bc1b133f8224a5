// Unity's part for the typed commands: starts the player on the Loading scene, turns each
// command into a tap, drag, swipe, key or popup press, runs frames, and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

namespace DressUp.Host
{
	/// <summary>
	/// Start resets logShown, registers the scenes and loads Loading, so it has to run before
	/// Execute, Show or Find can reach any objects of the DressUp scene.
	/// </summary>
	public static class Game
	{
		/// <summary>
		/// Index of the first Player.Log entry that Logged has not yet returned; Start zeroes it,
		/// and Logged moves it up to Log.Count, so each log line is printed once.
		/// </summary>
		static int logShown;

		/// <summary>The repo's Assets folder, found upwards from the program or the working folder.</summary>
		public static string FindAssets()
		{
			// Tries the program's folder first, then the working folder, and walks each one up to
			// the root; the first folder with Assets/Resources inside it gives its Assets path, so
			// a build several folders deep under the repo still finds it.
			foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "Assets", "Resources"))) return Path.Combine(d.FullName, "Assets");
			// Reached only when neither walk found Assets/Resources; the message names only the
			// program's folder.
			throw new DirectoryNotFoundException("no Assets/Resources above " + AppContext.BaseDirectory);
		}

		/// <summary>Loads Loading, which loads DressUp, and runs the first seconds of frames.</summary>
		public static void Start(string assets, string persistent)
		{
			// The paths are set before the scenes are registered and loaded, so the scripts of the
			// first scene already see them.
			Application.dataPath = assets;
			Application.persistentDataPath = persistent;
			Scenes.Register();
			Player.Reset();
			// Zeroed with the restart, so the first Logged after Start returns the log from its
			// first line.
			logShown = 0;
			Player.LoadScene("Loading");
			Player.Run(2f);
		}

		/// <summary>Carries out one typed command and returns what it printed.</summary>
		public static string Execute(string line)
		{
			// Splits at the first space only: "drag Button1 10 -5" gives the command "drag" and
			// the arg "Button1 10 -5", and further spaces stay in the arg.
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			string said = "";
			// Every command that leaves the switch runs one second of frames, except wait, which
			// sets its own length; show, quit and unknown words return before any frames run.
			float seconds = 1f;
			switch (words[0])
			{
				case "click":
				case "drag":
					// Only the first word of arg names the target, so drag's numbers don't change
					// the lookup; on no match or several, said holds Target's message, nothing is
					// sent, and frames still run.
					said = Target(arg.Split(' ')[0], out GameObject go);
					if (go == null) break;
					BoxCollider bc = go.GetComponent<BoxCollider>();
					// A drag always sends OnDrag, while a click on an object whose BoxCollider is
					// disabled is refused with a message; an object with no collider at all still
					// gets OnClick.
					if (words[0] == "drag")
					{
						string[] d = arg.Split(' ');
						// Needs exactly NAME DX DY, e.g. "drag Mote 0 -40" sends (0, -40); any
						// other word count sends the default (20, 0).
						go.SendMessage("OnDrag", d.Length == 3 ? new Vector2(Num(d[1]), Num(d[2])) : new Vector2(20, 0));
					}
					else if (bc != null && !bc.enabled) said = arg + ": its collider is off, the tap is not taken\n";
					else go.SendMessage("OnClick");
					break;
				case "swipe":
					// sw[1] is the x to spring to; y is kept and z set to 0, e.g. "swipe
					// ScrollView_Aid -350" moves the help pages one cell (their grid's cellWidth
					// is 350) at strength 8.
					string[] sw = arg.Split(' ');
					said = Target(sw[0], out GameObject panel);
					if (panel != null)
						SpringPanel.Begin(panel, new Vector3(Num(sw[1]), panel.transform.localPosition.y, 0), 8f);
					break;
				case "key":
					// ignoreCase is true, so "space" and "Space" give the same KeyCode.
					if (Enum.TryParse(arg, true, out KeyCode key)) Player.Press(key);
					else said = "no key " + arg + "\n";
					break;
				case "gui":
					GUI.Press(arg);
					break;
				case "wait":
					// Only changes how long the frames run after the switch: "wait 0.5" runs half
					// a second.
					seconds = Num(arg);
					break;
				case "show":
					// Runs no frames, so the screen shown is what the previous command left.
					return Show() + Logged();
				case "quit":
					// Main's loop stops reading once Player.QuitRequested is set; the log written
					// so far is still returned.
					Application.Quit();
					return Logged();
				default:
					// Also reached for an empty first word.
					return "commands: click NAME, drag NAME [DX DY], swipe NAME X, key KEY, gui TEXT, wait SECONDS, show, quit\n";
			}
			// Frames run after the action, so its effects and the log lines they write are
			// included in what this command returns.
			Player.Run(seconds);
			return said + Logged();
		}

		/// <summary>
		/// Invariant culture, so "0.5" parses as one half whatever the machine's locale.
		/// </summary>
		static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		/// <summary>The one active object of that name or path, else null.</summary>
		public static GameObject Find(string path)
		{
			// Target's message is dropped; the caller only sees null for no match or for several.
			Target(path, out GameObject go);
			return go;
		}

		static string Target(string path, out GameObject go)
		{
			// Scans every Transform each call; Matches compares the path from its end, so
			// "Story2/Button_tip" picks only the Button_tip whose parent is Story2.
			List<GameObject> found = Objects().Where(g => Matches(g, path)).ToList();
			go = found.Count == 1 ? found[0] : null;
			if (found.Count == 0) return "no active object " + path + "\n";
			// Lists each match as parent/name, e.g. "click Button_back" names the Drama, Mall,
			// Photo, Library and Aid ones, so the command can be retried with a parent.
			if (found.Count > 1) return path + " is not unique, give its parent: " + string.Join(", ", found.Select(g => g.transform.parent.name + "/" + g.name)) + "\n";
			return "";
		}

		static bool Matches(GameObject g, string path)
		{
			Transform t = g.transform;
			// Walks the path's parts from last to first up the parent chain; a shorter path is not
			// anchored at the root, so "Grid/Page0" matches ScrollView_Aid/Grid/Page0, but a path
			// longer than the chain fails once t becomes null.
			foreach (string part in path.Split('/').Reverse())
			{
				if (t == null || t.name != part) return false;
				t = t.parent;
			}
			return true;
		}

		static IEnumerable<GameObject> Objects()
		{
			// Goes through Transform because every GameObject has exactly one.
			return ((UnityEngine.Object[])UnityEngine.Object.FindObjectsOfType(typeof(Transform))).Select(t => ((Transform)t).gameObject);
		}

		/// <summary>The log lines the scripts wrote since the last call.</summary>
		public static string Logged()
		{
			StringBuilder sb = new StringBuilder();
			// logShown advances with each line appended, so a second call with no new log returns
			// "".
			for (; logShown < Player.Log.Count; logShown++) sb.Append("log: ").Append(Player.Log[logShown]).Append('\n');
			return sb.ToString();
		}

		/// <summary>The screen: state, visible panels, the screen size and the adapters' scales, what
		/// can be tapped, labels, what the model wears, the popup and the tutorial step.</summary>
		public static string Show()
		{
			StringBuilder sb = new StringBuilder();
			DressGameControl dgc = UnityEngine.Object.FindObjectOfType(typeof(DressGameControl)) as DressGameControl;
			// Before DressGameControl exists, e.g. while Loading is still up, only the scene name
			// is printed.
			if (dgc == null) return "scene: " + Player.SceneName + "\n";
			sb.Append("state: ").Append(DressGameControl.sDressUpState).Append('\n');
			GameObject[] panels = { dgc.goHomePage, dgc.goMainMenu, dgc.goClothesPress, dgc.goClothesMatter, dgc.goDrama, dgc.goTaskTip, dgc.goTaskSubmit,
				dgc.goTaskOver, dgc.goMall, dgc.goPhoto, dgc.goFingerGesture, dgc.goDressLibrary, dgc.goAid };
			// Uses each panel's own activeSelf, not activeInHierarchy.
			sb.Append("panels: ").Append(string.Join(" ", panels.Where(p => p.activeSelf).Select(p => p.name))).Append('\n');
			GameObject bg = GameObject.Find("Texture_background");
			sb.Append("background: ").Append(bg.GetComponent<UITexture>().mainTexture.name).Append('\n');
			GameObject kuang = GameObject.Find("Sprite_kuang");
			sb.Append("screen: ").Append(Screen.width).Append('x').Append(Screen.height).Append(", scales: Texture_background ").Append(bg.transform.localScale)
				.Append(" Mall ").Append(dgc.goMall.transform.localScale).Append(" Library ").Append(dgc.goDressLibrary.transform.localScale)
				.Append(" Page0 ").Append(dgc.goAid.transform.Find("ScrollView_Aid/Grid/Page0").localScale)
				.Append(kuang != null ? " Sprite_kuang " + kuang.transform.localScale : "").Append('\n');
			// Tappable means active in the hierarchy, with a BoxCollider and some MonoBehaviour on
			// the same object; the background, the model and the model body's children are left
			// out by name.
			List<GameObject> tappable = Objects().Where(g => g.activeInHierarchy && g.GetComponent<BoxCollider>() != null
				&& g.GetComponent<MonoBehaviour>() != null && g.name != "Texture_background" && g.name != "mote" && g.transform.parent.name != "Mote").ToList();
			sb.Append("buttons: ").Append(string.Join(" ", tappable.Select(g => Describe(g, tappable)))).Append('\n');
			// Only non-empty labels, as parent/name, with line breaks turned into " / " so each
			// label stays on one output line.
			foreach (UILabel l in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)).Cast<UILabel>().Where(l => l.text.Length > 0))
				sb.Append("label ").Append(l.transform.parent.name).Append('/').Append(l.name).Append(": ").Append(l.text.Replace("\n", " / ")).Append('\n');
			string[] shown = { "Relation", "TextureBottom", "Sprite_mote_men", "Sprite_mote_women", "Sprite_taskover", "Texture_pingfen",
				"Texture_content", "Texture_video", "Share", "MallBack", "Hudie1", "Hudie2" };
			// The listed names are printed while active in the hierarchy; a Hudie also shows its
			// current sprite, e.g. "Hudie1[hudie2]".
			sb.Append("shown: ").Append(string.Join(" ", Objects().Where(g => g.activeInHierarchy && shown.Contains(g.name))
				.Select(g => g.GetComponent<Hudie>() != null ? g.name + "[" + g.GetComponent<UISprite>().spriteName + "]" : g.name))).Append('\n');
			// The result sprite is read only while TaskOver itself is active.
			UISprite over = dgc.goTaskOver.activeSelf ? dgc.goTaskOver.transform.Find("Texture_over").GetComponent<UISprite>() : null;
			if (over != null) sb.Append("result: ").Append(over.spriteName).Append('\n');
			GameObject mote = GameObject.Find("mote");
			if (mote != null)
			{
				// Child 0 of mote is the body built in Scenes; hidden slots are skipped, and
				// children without a UITexture (the Sprite_shangyi parts) print by name alone.
				Transform body = mote.transform.GetChild(0);
				sb.Append("model at ").Append(body.localPosition).Append(":");
				foreach (Transform t in body)
				{
					if (!t.gameObject.activeSelf) continue;
					UITexture ut = t.GetComponent<UITexture>();
					if (ut != null) sb.Append(' ').Append(ut.mainTexture.name).Append(' ').Append(t.localPosition).Append(' ').Append(ut.width).Append('x').Append(ut.height).Append(" depth ").Append(ut.depth).Append(';');
					else sb.Append(' ').Append(t.name).Append(';');
				}
				sb.Append('\n');
			}
			DressUpAidProgress aid = UnityEngine.Object.FindObjectOfType(typeof(DressUpAidProgress)) as DressUpAidProgress;
			if (aid != null) sb.Append("help page at ").Append(aid.transform.localPosition.x).Append(", dots: ").Append(string.Join(" ", aid.sps.Select(d => d.spriteName))).Append('\n');
			AudioListener al = UnityEngine.Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;
			sb.Append("sound: ").Append(al.enabled ? "on" : "off").Append('\n');
			if (GUI.LastPass.Count > 0) sb.Append("popup: ").Append(string.Join(" | ", GUI.LastPass)).Append('\n');
			DressUpXinshou duxs = UnityEngine.Object.FindObjectOfType(typeof(DressUpXinshou)) as DressUpXinshou;
			// Printed only while bxinShouJiaoXueTip is set; the active tip names give the step's
			// visible hints.
			if (duxs != null && duxs.bxinShouJiaoXueTip)
				sb.Append("tutorial: step ").Append(duxs.icurrentIndex).Append(", tips shown: ")
					.Append(string.Join(" ", duxs.goSprite.Where(t => t.activeInHierarchy).Select(t => t.name)))
					.Append(duxs.GetMengbanActiveState() ? ", mask on" : "").Append('\n');
			else sb.Append("tutorial: off\n");
			return sb.ToString();
		}

		static string Describe(GameObject g, List<GameObject> all)
		{
			// Qualified with the parent only when another tappable shares the name: the four
			// stories' Button_hot11 print as "Story1/Button_hot11[ui_juqing1]" and so on.
			string name = all.Count(o => o.name == g.name) > 1 ? g.transform.parent.name + "/" + g.name : g.name;
			UIButton button = g.GetComponent<UIButton>();
			if (button != null) return name + "[" + button.normalSprite + "]";
			// For a grid cell, the first child's texture name is shown, else that child's name: a
			// wardrobe button Button_fx3 shows "(faxing3)" from its sprite child, and a library
			// slot shows its photo's texture name.
			if (g.transform.parent.GetComponent<UIGrid>() != null && g.transform.childCount > 0)
			{
				UITexture photo = g.transform.GetChild(0).GetComponent<UITexture>();
				return name + "(" + (photo != null ? photo.mainTexture?.name : g.transform.GetChild(0).name) + ")";
			}
			return name;
		}
	}
}
