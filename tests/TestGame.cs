// Starts the game as the host does, in a fresh copy of Assets/Resources and fresh prefs, and
// reaches its objects for the tests. Tests run one at a time: the game keeps state in statics,
// as a Unity player does.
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

		/// <summary>A fresh start, the tutorial finished unless asked otherwise, with these prefs saved.</summary>
		public static void Start(bool tutorial = false, params (string key, int value)[] prefs)
		{
			if (Assets != null) Directory.Delete(Path.GetDirectoryName(Assets), true);
			string dir = Path.Combine(Path.GetTempPath(), "dressup-" + Path.GetRandomFileName());
			Assets = Path.Combine(dir, "Assets");
			string source = Path.Combine(Game.FindAssets(), "Resources");
			foreach (string f in Directory.GetFiles(source, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".jpg")))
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
			Restart();
		}

		/// <summary>Starts again with the same files and prefs, as a second run of the player.</summary>
		public static void Restart()
		{
			DressGameControl.SetDressGameState(DressUpState.Init);
			DressupGlobalHuchi.bDressupGlobalHuchi = false;
			useCamera.webTex = null;
			Game.Start(Assets, Application.persistentDataPath);
		}

		/// <summary>Runs the commands, failing on one the host could not carry out.</summary>
		public static string Do(params string[] commands)
		{
			string said = string.Concat(commands.Select(Game.Execute));
			Assert.DoesNotContain("no active object", said);
			Assert.DoesNotContain("not unique", said);
			return said;
		}

		public static GameObject Find(string path)
		{
			GameObject go = Game.Find(path);
			Assert.True(go != null, path + " is not shown");
			return go;
		}

		public static bool Shown(string path) { return Game.Find(path) != null; }

		public static T Get<T>() where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }

		public static string Texture(string path) { return Find(path).GetComponent<UITexture>().mainTexture.name; }

		public static string[] Errors()
		{
			return Player.Log.Where(l => l.StartsWith("[Exception]") || l.StartsWith("[Error]")).ToArray();
		}

		public static string[] Photos()
		{
			return Directory.GetFiles(Path.Combine(Assets, "Resources", "Photo"), "*.jpg").OrderBy(f => f).ToArray();
		}

		/// <summary>Saved pictures named first to last - 1, as if taken earlier.</summary>
		public static void SeedPhotos(int first, int last)
		{
			for (int i = first; i < last; i++)
				File.Copy(Path.Combine(Assets, "Resources", "cloth", "xie0.png"), Path.Combine(Assets, "Resources", "Photo", i + ".jpg"));
		}
	}
}
