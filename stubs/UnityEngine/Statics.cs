// Stand-in for the Unity engine's static services that the scripts call: Application, Input,
// Screen, Time, Resources, PlayerPrefs, Debug, Physics and the coroutine yield instructions.
// Their state is set and read by the host side (Host).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11 }
	public enum KeyCode { None = 0, Escape = 27 }

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public class AsyncOperation : YieldInstruction { }

	public static class Application
	{
		internal static string levelName = "", pendingLevel, openedURL;
		internal static bool quitCalled;
		internal static RuntimePlatform runtimePlatform = RuntimePlatform.WindowsEditor;
		public static string loadedLevelName { get { return levelName; } }
		public static RuntimePlatform platform { get { return runtimePlatform; } }
		// Loads at the end of the frame.
		public static AsyncOperation LoadLevelAsync(string levelName) { pendingLevel = levelName; return new AsyncOperation(); }
		// Recorded for the host; there is no browser here.
		public static void OpenURL(string url) { openedURL = url; }
		public static void Quit() { quitCalled = true; }
	}

	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool held, down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 is ever reported, unlike Unity, where 1 and 2 give the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public static class Screen
	{
		internal static int w = 1024, h = 768;
		public static int width { get { return w; } }
		public static int height { get { return h; } }
	}

	public static class Time
	{
		internal static float dt, now;
		public static float deltaTime { get { return dt; } }
		public static float time { get { return now; } }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, unlike Unity, which writes the prefs to disk.
		/// </summary>
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static float GetFloat(string key) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
	}

	public static class Debug
	{
		internal static readonly List<string> logs = new List<string>();
		static void Write(string kind, object message)
		{
			logs.Add(kind + ": " + message);
			Console.WriteLine(kind == "Log" ? "" + message : kind + ": " + message);
		}
		public static void Log(object message) { Write("Log", message); }
		public static void LogWarning(object message) { Write("Warning", message); }
		public static void LogError(object message) { Write("Error", message); }
		public static void LogException(Exception exception) { Write("Exception", exception); }
	}

	public static class Physics
	{
		/// <summary>
		/// The mask -1 covers every layer, unlike Unity, whose default skips the Ignore Raycast
		/// layer.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, -1); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, -1); }
		// The nearest enabled collider of an active object on a layer in the mask.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>())
			{
				float d;
				if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out d) && d <= distance && d < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d };
			}
			return hitInfo.collider != null;
		}
	}
}
