// Stand-in for the Unity engine: Application, Time, Input, Screen, PlayerPrefs, Resources, WWW, Debug and small enums.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		internal static string versionValue = "1.0";
		internal static ThreadPriority loadingPriority = ThreadPriority.Normal;

		/// <summary>Recorded in EngineHost.openedUrls; nothing is opened.</summary>
		public static void OpenURL(string url)
		{
			EngineHost.openedUrls.Add(url);
		}

		/// <summary>Ends the run: sets EngineHost.quitRequested, which the host reads.</summary>
		public static void Quit()
		{
			EngineHost.quitRequested = true;
		}

		public static string version { get { return versionValue; } }

		public static NetworkReachability internetReachability { get { return EngineHost.reachability; } }

		public static ThreadPriority backgroundLoadingPriority
		{
			get { return loadingPriority; }
			set { loadingPriority = value; }
		}

		/// <summary>Asks the host to build the scene of that index (EngineHost.RegisterScene); null when there is none.</summary>
		public static AsyncOperation LoadLevelAdditiveAsync(int index)
		{
			if (!EngineHost.HasScene(index))
			{
				Debug.LogError("Scene with build index " + index + " couldn't be loaded.");
				return null;
			}
			AsyncOperation op = new AsyncOperation();
			op.sceneIndex = index;
			Engine.loads.Add(op);
			return op;
		}
	}

	/// <summary>Frame times, advanced by EngineHost.Step (simulated, not wall-clock).</summary>
	public static class Time
	{
		internal static int frame;
		internal static float timeValue;
		internal static float deltaValue;
		internal static float unscaledDelta;
		internal static float smoothDelta;
		internal static float realtime;
		internal static float levelLoadTime;
		internal static float scale = 1f;

		internal static void Clear()
		{
			frame = 0;
			timeValue = deltaValue = unscaledDelta = smoothDelta = realtime = levelLoadTime = 0f;
			scale = 1f;
		}

		internal static void Advance(float dt)
		{
			frame++;
			unscaledDelta = dt;
			deltaValue = dt * scale;
			timeValue += deltaValue;
			realtime += dt;
			smoothDelta = frame == 1 ? deltaValue : smoothDelta * 0.8f + deltaValue * 0.2f;
		}

		public static float deltaTime { get { MainThread.Check("get_deltaTime"); return deltaValue; } }
		public static float unscaledDeltaTime { get { return unscaledDelta; } }
		public static float smoothDeltaTime { get { return smoothDelta; } }
		public static float time { get { MainThread.Check("get_time"); return timeValue; } }
		public static float realtimeSinceStartup { get { MainThread.Check("get_realtimeSinceStartup"); return realtime; } }
		public static float timeSinceLevelLoad { get { return timeValue - levelLoadTime; } }

		public static float timeScale
		{
			get { return scale; }
			set { scale = Math.Max(0f, value); }
		}
	}

	/// <summary>Pointer and keys as the host sets them (EngineHost.MouseDown/MouseMove/MouseUp/PressKey).
	/// A pointer down is "Fire1" for GetButtonDown in the frame it arrives.</summary>
	public static class Input
	{
		internal struct PointerEvent
		{
			internal bool down;
			internal Vector3 position;
		}

		internal static Vector3 mouse;
		internal static List<PointerEvent> pending = new List<PointerEvent>();
		internal static List<PointerEvent> frameEvents = new List<PointerEvent>();
		internal static HashSet<string> buttonsDown = new HashSet<string>();
		internal static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static Collider2D pressed;
		internal static bool held;
		internal static float dragDistance;
		internal static Vector2 lastDelta;

		internal static void Clear()
		{
			mouse = Vector3.zero;
			pending.Clear();
			frameEvents.Clear();
			buttonsDown.Clear();
			pendingKeys.Clear();
			keysDown.Clear();
			pressed = null;
			held = false;
			dragDistance = 0f;
			lastDelta = Vector2.zero;
		}

		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }

		/// <summary>Button 0 is the pointer: true from the frame of a down to the frame of the up.</summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }

		/// <summary>True in the frame after EngineHost.PressKey(key).</summary>
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static Vector3 mousePosition { get { return mouse; } }

		internal static void Move(Vector3 to)
		{
			lastDelta = new Vector2(to.x - mouse.x, to.y - mouse.y);
			if (held) dragDistance += (float)Math.Sqrt(lastDelta.x * lastDelta.x + lastDelta.y * lastDelta.y);
			mouse = to;
		}

		internal static void BeginFrame()
		{
			frameEvents = new List<PointerEvent>(pending);
			pending.Clear();
			buttonsDown = new HashSet<string>();
			keysDown = new HashSet<KeyCode>(pendingKeys);
			pendingKeys.Clear();
			foreach (PointerEvent e in frameEvents)
			{
				if (e.down) buttonsDown.Add("Fire1");
			}
		}

		/// <summary>OnMouseDown to the collider under a down; OnMouseUpAsButton when the up is over the same one;
		/// EndDrag to the active EventTriggers when the pointer moved 10 pixels or more while held.</summary>
		internal static void DeliverPointer()
		{
			foreach (PointerEvent e in frameEvents)
			{
				if (e.down)
				{
					held = true;
					dragDistance = 0f;
					lastDelta = Vector2.zero;
					pressed = Engine.HitCollider(e.position);
					if ((object)pressed != null) Engine.SendToLive(pressed.gameObjectRef, "OnMouseDown");
				}
				else
				{
					held = false;
					Collider2D over = Engine.HitCollider(e.position);
					if ((object)pressed != null && (object)over == (object)pressed && !pressed.destroyed)
					{
						Engine.SendToLive(pressed.gameObjectRef, "OnMouseUpAsButton");
					}
					pressed = null;
					if (dragDistance >= 10f) UnityEngine.EventSystems.EventTrigger.EndDragAll(e.position, lastDelta);
				}
			}
		}

		internal static void EndFrame()
		{
			frameEvents.Clear();
			buttonsDown.Clear();
			keysDown.Clear();
		}
	}

	/// <summary>Escape is the device's back key.</summary>
	public enum KeyCode
	{
		Escape = 27
	}

	public static class Screen
	{
		internal static int widthValue = 480;
		internal static int heightValue = 800;
		internal static bool full = true;

		public static bool fullScreen
		{
			get { return full; }
			set { full = value; }
		}
	}

	/// <summary>Typed key-value store; kept in the file the host names (EngineHost.SetPrefsFile), else in memory.
	/// Written at the end of a frame that changed it, on Save and on quit.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;
		static bool changed;

		public static int GetInt(string key, int defaultValue)
		{
			MainThread.Check("PlayerPrefs");
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }

		public static float GetFloat(string key, float defaultValue)
		{
			MainThread.Check("PlayerPrefs");
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static void SetFloat(string key, float value) { Set(key, value); }

		public static string GetString(string key, string defaultValue)
		{
			MainThread.Check("PlayerPrefs");
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static bool HasKey(string key) { MainThread.Check("PlayerPrefs"); return values.ContainsKey(key); }

		public static void Save()
		{
			changed = false;
			if (file == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string text = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			string tmp = file + ".tmp";
			File.WriteAllText(tmp, sb.ToString());
			File.Move(tmp, file, true);
		}

		static void Set(string key, object value)
		{
			MainThread.Check("PlayerPrefs");
			values[key] = value;
			changed = true;
		}

		internal static void SaveIfChanged()
		{
			if (changed) Save();
		}

		/// <summary>Forgets everything in memory and, given a file, loads what it holds.</summary>
		internal static void Open(string path)
		{
			values.Clear();
			changed = false;
			file = path;
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), text = Unescape(parts[2]);
				if (parts[0] == "i") values[key] = int.Parse(text, CultureInfo.InvariantCulture);
				else if (parts[0] == "f") values[key] = float.Parse(text, CultureInfo.InvariantCulture);
				else values[key] = text;
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}
	}

	/// <summary>Returns what the host registered under the path (EngineHost.RegisterResource), else null.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			Object found;
			return EngineHost.resources.TryGetValue(path, out found) ? found : null;
		}
	}

	public static class WWW
	{
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
		public static string UnEscapeURL(string s) { return System.Net.WebUtility.UrlDecode(s); }
	}

	/// <summary>Log lines go to EngineHost.log (errors also to EngineHost.errors) and to standard error when EngineHost.echoLog.</summary>
	public static class Debug
	{
		public static void Log(object message) { EngineHost.Log(Convert.ToString(message, CultureInfo.InvariantCulture), false); }
		public static void LogError(object message) { EngineHost.Log(Convert.ToString(message, CultureInfo.InvariantCulture), true); }
		public static void LogFormat(string format, params object[] args) { EngineHost.Log(string.Format(CultureInfo.InvariantCulture, format, args), false); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum ThreadPriority
	{
		Low = 0,
		Normal = 2
	}
}
