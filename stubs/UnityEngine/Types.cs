// Stand-in for Unity's value types and small static classes (Vector2/3/4, Rect, Mathf, Time,
// Screen, Input, Debug, yield instructions): only what the game's scripts use.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		/// <summary>
		/// Trims to at most two decimals here, where Unity prints a fixed number of decimals.
		/// </summary>
		public override string ToString() { return "(" + Fmt(x) + ", " + Fmt(y) + ")"; }
		internal static string Fmt(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public void Set(float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		public override string ToString() { return "(" + Vector2.Fmt(x) + ", " + Vector2.Fmt(y) + ", " + Vector2.Fmt(z) + ")"; }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Clamp01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
	}

	/// <summary>
	/// Set only by Player.Frame, which adds the fixed Player.FrameTime each frame, where Unity
	/// measures real elapsed time.
	/// </summary>
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 640;
		public static int height { get; private set; } = 960;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public enum KeyCode { None, A, B, C, D, O, P, Escape, Home }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Player.keys.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Log.Add(message + ""); }
		public static void LogWarning(object message) { Player.Log.Add("[Warning] " + message); }
		public static void LogError(object message) { Player.Log.Add("[Error] " + message); }
		public static void LogException(Exception e) { Player.LogException(e); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}
}
