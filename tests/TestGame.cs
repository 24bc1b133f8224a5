// Starts the game as the host does, in a fresh copy of Assets/Resources and fresh prefs, and
// reaches its objects by name for the tests. Tests run one at a time: the game keeps state in
// statics, as a Unity player does.
using System.IO;
using System.Linq;
using DressUp.Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DressUp.Tests
{
	public static class TestGame
	{
		public static string Assets { get; private set; }

		/// <summary>A fresh start; the tutorial is finished unless asked otherwise. Prefs given as
		/// "key", value pairs are saved before the start.</summary>
		public static void Start(bool tutorial = false, params (string key, int value)[] prefs)
		{
			string dir = Path.Combine(Path.GetTempPath(), "dressup-" + Path.GetRandomFileName());
			Assets = Path.Combine(dir, "Assets");
			string source = Path.Combine(Game.FindAssets(), "Resources");
			foreach (string f in Directory.GetFiles(source, "*", SearchOption.AllDirectories).Where(f => !f.Contains("Photo")))
			{
				string to = Path.Combine(Assets, "Resources", Path.GetRelativePath(source, f));
				Directory.CreateDirectory(Path.GetDirectoryName(to));
				File.Copy(f, to);
			}
			Application.persistentDataPath = Path.Combine(dir, "Persistent");
			Player.Reset();
			if (!tutorial) PlayerPrefs.SetInt("syvarel.xinshoujiaoxue", 1);
			foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
			PlayerPrefs.Save();
			DressGameControl.SetDressGameState(DressUpState.Init);
			DressupGlobalHuchi.bDressupGlobalHuchi = false;
			useCamera.webTex = null;
			Game.Start(Assets, Application.persistentDataPath);
		}

		public static string Do(params string[] commands)
		{
			return string.Concat(commands.Select(Game.Execute));
		}

		public static GameObject Find(string path)
		{
			return Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Select(t => t.gameObject)
				.Single(g => (g.transform.parent == null ? "" : g.transform.parent.name + "/") .EndsWith(path.Contains("/") ? path.Substring(0, path.LastIndexOf('/') + 1) : "") && g.name == path.Split('/').Last());
		}

		public static T Get<T>() where T : Object
		{
			return (T)Object.FindObjectOfType(typeof(T));
		}

		public static string[] Errors()
		{
			return Player.Log.Where(l => l.StartsWith("[Exception]") || l.StartsWith("[Error]")).ToArray();
		}

		public static string[] Photos()
		{
			string dir = Path.Combine(Assets, "Resources", "Photo");
			return Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0];
		}
	}
}
