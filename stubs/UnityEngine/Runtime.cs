// Stand-in for the Unity engine: time, input, screen, application, log, saved preferences,
// resources, audio, camera, colliders and the store's billing bridge, as the game calls them.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float fixedTime;
		public static int frameCount;
		/// <summary>
		/// Unity's deltaTime is the measured time of the last frame; here it is always the fixed
		/// FrameStep.
		/// </summary>
		public static float deltaTime { get { return PlayerLoop.FrameStep; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Space, Escape, LeftArrow, RightArrow, UpArrow, DownArrow }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>One finger, which is also the mouse, and keys; the host feeds them.</summary>
	public static class Input
	{
		static bool touching;
		static TouchPhase phase;
		static Vector2 pos;
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static int touchCount { get { return touching ? 1 : 0; } }
		public static Touch GetTouch(int i) { return new Touch { phase = phase, position = pos }; }
		public static Vector3 mousePosition { get { return pos; } }
		/// <summary>
		/// Unity tells mouse buttons apart; this stub ignores the button number, so every button
		/// reads as the one finger.
		/// </summary>
		public static bool GetMouseButton(int button) { return touching && phase != TouchPhase.Ended && phase != TouchPhase.Canceled; }
		public static bool GetMouseButtonUp(int button) { return touching && phase == TouchPhase.Ended; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		/// <summary>The host's touch: Began and Moved last one frame, then the finger rests; Ended lifts it.</summary>
		public static void SetTouch(TouchPhase p, float x, float y) { touching = true; phase = p; pos = new Vector2(x, y); }
		public static void PressKey(KeyCode key) { keys.Add(key); }

		internal static void EndFrame()
		{
			if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled) touching = false;
			else if (touching) phase = TouchPhase.Stationary;
			keys.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Application
	{
		public static void LoadLevel(string name) { PlayerLoop.PendingLevel = name; }
		public static void Quit() { PlayerLoop.QuitRequested = true; }
	}

	public static class Debug
	{
		/// <summary>Where the log goes; the host prints it.</summary>
		public static Action<string> Output = Console.WriteLine;
		public static void Log(object message) { Output(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { PlayerLoop.Errors.Add(message + ""); Output("ERROR: " + message); }
		public static void LogException(Exception e) { LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
	}

	/// <summary>Saved settings, kept in a text file (one "key=value" a line).</summary>
	public static class PlayerPrefs
	{
		public static string FilePath = Environment.GetEnvironmentVariable("GAME_PREFS") ??
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FishGame", "PlayerPrefs.txt");
		static Dictionary<string, string> values;
		static string loadedFrom;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null && loadedFrom == FilePath) return values;
				values = new Dictionary<string, string>();
				loadedFrom = FilePath;
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int i = line.IndexOf('=');
						if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1).Replace("\\n", "\n");
					}
				return values;
			}
		}

		public static string GetString(string key, string def = "") { string v; return Values.TryGetValue(key, out v) ? v : def; }
		public static int GetInt(string key, int def = 0) { int v; return int.TryParse(GetString(key), out v) ? v : def; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			List<string> lines = new List<string>();
			foreach (var kv in Values) lines.Add(kv.Key + "=" + kv.Value.Replace("\n", "\\n"));
			File.WriteAllLines(FilePath, lines);
		}
	}

	public class TextAsset : Object { public string text; }

	public class AudioClip : Object { public float length = 1f; }

	/// <summary>Reads files under the Resources folder; prefabs the host registered; else a blank placeholder (missing art).</summary>
	public static class Resources
	{
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>Makes the object tree an asset that Load returns; it leaves the scene.</summary>
		public static void Register(string path, GameObject prefab)
		{
			prefab.transform.SetParentLocal(null);
			PlayerLoop.roots.Remove(prefab.transform);
			MarkAsset(prefab);
			assets[path] = prefab;
		}

		static void MarkAsset(GameObject go)
		{
			go.isAsset = true;
			foreach (Transform t in go.transform.children) MarkAsset(t.gameObject);
		}

		/// <summary>
		/// Unity's Load(path) asks for any Object; this overload asks for AudioClip for paths under
		/// Sound/ and for GameObject for every other path.
		/// </summary>
		public static Object Load(string path) { return Load(path, path.StartsWith("Sound/") ? typeof(AudioClip) : typeof(GameObject)); }

		public static Object Load(string path, Type type)
		{
			Object found;
			if (assets.TryGetValue(path, out found) && type.IsInstanceOfType(found)) return found;
			// Unity returns null when the asset found is not of the requested type; here a .xml,
			// .csv or .txt file under Root comes back as a new TextAsset whatever type was asked
			// for.
			foreach (string ext in new[] { ".xml", ".csv", ".txt" })
				if (File.Exists(Path.Combine(Root, path + ext)))
					return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(Path.Combine(Root, path + ext)) };
			// Unity's Resources.Load gives null for a path it can't find; this stub does so only
			// for TextAsset, and otherwise makes and caches a blank AudioClip or an empty
			// GameObject asset.
			if (type == typeof(TextAsset)) return null;
			Object blank;
			if (type == typeof(AudioClip)) blank = new AudioClip();
			else
			{
				GameObject go = new GameObject();
				Register(path, go);
				blank = go;
			}
			blank.name = Path.GetFileName(path);
			assets[path] = blank;
			return blank;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		bool playing, paused;
		float start;

		public bool isPlaying { get { return playing && !paused && clip != null && (loop || Time.fixedTime - start < clip.length); } }
		public void Play() { playing = true; paused = false; start = Time.fixedTime; }
		public void Stop() { playing = false; paused = false; }
		public void Pause() { paused = true; }
	}

	/// <summary>An orthographic camera over the whole screen.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 3.6f;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				foreach (GameObject go in PlayerLoop.ActiveObjects())
					if (go.tag == "MainCamera") { Camera c = go.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
				return null;
			}
		}

		public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
		public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
		float WorldHeight { get { return 2 * orthographicSize; } }
		float WorldWidth { get { return WorldHeight * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * WorldWidth, c.y + (p.y / Screen.height - 0.5f) * WorldHeight, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / WorldWidth + 0.5f) * Screen.width, ((w.y - c.y) / WorldHeight + 0.5f) * Screen.height, w.z - c.z);
		}
	}

	public class Collider : Behaviour
	{
		internal virtual bool Overlaps(Collider other) { return false; }
	}

	/// <summary>Boxes meet when they overlap on the screen's plane (x and y).</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal Vector3 Center { get { return transform.position + Vector3.Scale(center, transform.lossyScale); } }
		internal Vector3 Half { get { Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }

		internal override bool Overlaps(Collider other)
		{
			BoxCollider b = other as BoxCollider;
			if (b == null) return false;
			Vector3 d = Center - b.Center, h = Half + b.Half;
			return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y;
		}
	}

	/// <summary>The level loader's download branch, which its own flag keeps off; it fetches nothing.</summary>
	public class WWW
	{
		public string text = string.Empty;
		public WWW(string url) { }
	}

	public class AndroidJavaClass
	{
		string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public T GetStatic<T>(string field) where T : class
		{
			return className == "com.unity3d.player.UnityPlayer" && field == "currentActivity" ? new AndroidJavaObject() as T : null;
		}
	}

	/// <summary>The store's billing stand-in. It answers unpaid; only a test's own call may set it paid.</summary>
	public class AndroidJavaObject
	{
		static bool paid;
		static int transaction;

		/// <summary>For tests only: makes the store answer paid.</summary>
		public static void SetStorePaid(bool value) { paid = value; }

		public void Call(string method, params object[] args)
		{
			string target = method == "VIPBuy" ? "VIPBuyPopup" : "NewCoinShop";
			string product = (method == "VIPBuy" ? "vip_" : "coin_") + args[0];
			GameObject go = GameObject.Find(target);
			if (go == null) return;
			if (!paid) go.SendMessage(method == "VIPBuy" ? "VIPNo" : "BuyNo");
			else go.SendMessage(method == "VIPBuy" ? "VIPSendNet" : "BuySendNet", "T" + (++transaction) + "," + product);
		}
	}
}
