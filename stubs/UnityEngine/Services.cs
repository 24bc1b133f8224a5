// Stand-in for Unity's services the scripts call: Application, PlayerPrefs (kept in a file),
// Resources (files under Application.dataPath/Resources), textures (no renderer: pixels are
// blank), the webcam (one stand-in device), immediate-mode GUI (recorded, not drawn), a few
// plain components, and the Android bridge, whose billing always answers unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public enum UserAuthorization { WebCam, Microphone }

	public static class Application
	{
		public static string dataPath { get; set; } = "Assets";
		public static string persistentDataPath { get; set; } = ".";

		public static AsyncOperation LoadLevelAsync(string name)
		{
			if (Player.Known(name)) return Player.RequestLoad(name);
			Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return new AsyncOperation();
		}

		public static void LoadLevel(string name) { LoadLevelAsync(name); }

		public static void Quit()
		{
			PlayerPrefs.Save();
			Player.QuitRequested = true;
		}

		/// <summary>
		/// Granted at once here without asking the user; Unity shows a permission request on
		/// platforms that need one.
		/// </summary>
		public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
		{
			return new AsyncOperation { progress = 1, isDone = true };
		}

		public static bool HasUserAuthorization(UserAuthorization mode) { return true; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int eq = line.LastIndexOf('=');
							if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
						}
				}
				return values;
			}
		}

		internal static void Reload() { values = null; }

		public static int GetInt(string key) { return Values.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Resources
	{
		static string Root { get { return Path.Combine(Application.dataPath, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type)
		{
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
				.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
			Object asset = file == null ? null : FromFile(file);
			return asset != null && type.IsInstanceOfType(asset) ? asset : null;
		}

		public static Object[] LoadAll(string path)
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return new Object[0];
			return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).Select(FromFile).Where(a => a != null).ToArray();
		}

		/// <summary>
		/// Does nothing and returns nothing here; Unity's version unloads unreferenced assets and
		/// returns an AsyncOperation to wait on.
		/// </summary>
		public static void UnloadUnusedAssets() { }

		static Object FromFile(string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".xml": case ".csv": case ".txt":
					return new TextAsset(File.ReadAllText(file)) { name = name };
				case ".png": case ".jpg":
					byte[] head = new byte[24];
					using (FileStream fs = File.OpenRead(file)) fs.ReadAtLeast(head, 24, false);
					return new Texture2D(BigEndian(head, 16), BigEndian(head, 20)) { name = name };
			}
			return null;
		}

		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
		public override string ToString() { return text; }
	}

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// There is no renderer: the pixels read stay blank.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
		/// <summary>
		/// Empty here; Unity uploads the pixels changed since the last Apply to the graphics card.
		/// </summary>
		public void Apply() { }

		/// <summary>A valid PNG of the texture's size, all pixels blank.</summary>
		public byte[] EncodeToPNG()
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			PutInt(ihdr, 0, width); PutInt(ihdr, 4, height);
			ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr);
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[width * 4 + 1];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void PutInt(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4];
			PutInt(len, 0, data.Length);
			s.Write(len, 0, 4);
			byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			s.Write(body, 0, body.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] c = new byte[4];
			PutInt(c, 0, (int)~crc);
			s.Write(c, 0, 4);
		}
	}

	public struct WebCamDevice
	{
		public string name { get; internal set; }
	}

	/// <summary>The one stand-in camera: its feed is a blank texture of the asked size.</summary>
	public class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "StandInCamera" } }; } }

		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
		{
			this.deviceName = deviceName;
			name = deviceName;
			width = requestedWidth;
			height = requestedHeight;
		}

		public string deviceName { get; private set; }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	public class GUIStyle { public int fontSize; }

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	/// <summary>Immediate-mode GUI, recorded instead of drawn. A button pressed by the host
	/// answers true in the next pass.</summary>
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static List<(int id, string line)> pass = new List<(int, string)>();
		static int window = -1;
		static string pressed;

		public static GUISkin skin { get; private set; } = new GUISkin();

		/// <summary>What the last OnGUI pass drew: "window", "label: …" and "button: …" lines.</summary>
		public static List<string> LastPass { get; private set; } = new List<string>();

		public static void Press(string text) { pressed = text; }

		internal static void Reset() { pass.Clear(); LastPass = new List<string>(); pressed = null; }
		internal static void BeginPass() { pass = new List<(int, string)>(); }

		internal static void EndPass()
		{
			LastPass = pass.Select(p => p.line).ToList();
			pressed = null;
		}

		// Windows sharing an id are one window: the last one drawn in a pass is the one shown.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			pass.RemoveAll(p => p.id == id);
			pass.Add((id, "window " + clientRect.width + "x" + clientRect.height + " at " + clientRect.x + "," + clientRect.y));
			window = id;
			func(id);
			window = -1;
			return clientRect;
		}

		public static void Label(Rect position, string text) { pass.Add((window, "label: " + text)); }

		public static bool Button(Rect position, string text)
		{
			pass.Add((window, "button: " + text));
			if (pressed != text) return false;
			pressed = null;
			return true;
		}
	}

	public class Camera : Behaviour { }

	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Nothing plays, and isPlaying stays true until Stop; in Unity it turns false once a
		/// non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Collider : Component
	{
		/// <summary>
		/// Only stored here; in Unity a disabled collider stops taking part in physics.
		/// </summary>
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size;
	}

	/// <summary>The Android side. Its billing never takes money: InitSMS answers InitFinish("true");
	/// every Order and Query is answered with a code that is no pay code.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public const string Unpaid = "unpaid";
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public T GetStatic<T>(string fieldName)
		{
			// Any static field that is not an object reads as the type's default here; Unity reads
			// the Java field's value.
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default(T);
		}

		public void Call(string methodName, params object[] args)
		{
			// Method names other than these three do nothing here; Unity calls the Java method of
			// that name.
			if (methodName == "InitSMS") Player.Broadcast("InitFinish", "true");
			else if (methodName == "Order") Player.Broadcast("BillingFinish", Unpaid);
			else if (methodName == "Query") Player.Broadcast("QueryFinish", Unpaid);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
