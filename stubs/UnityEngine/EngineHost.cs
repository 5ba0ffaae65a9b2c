// Stand-in for the Unity engine: EngineHost, the hook through which the host program (example/, tests) drives the engine.
//
// HOST HOOK. Not part of the engine's own API: the example and the tests use it to do what Unity does for a game.
//   Reset            empty world, time 0, memory prefs, seeded Random, 480x800 screen
//   SetPrefsFile     keep PlayerPrefs in that file (loads what it holds)
//   RegisterScene    a builder for a scene index (LoadScene and Application.LoadLevelAdditiveAsync call it)
//   LoadScene        build a scene now (the first one), Awake/OnEnable after the builder is done
//   Build            run any builder with Awake/OnEnable held until it is done (so fields are set first)
//   NewObject/Child/Prefab   create scene objects, children, and prefab assets (never live, only cloned)
//   RegisterResource what Resources.Load(path) returns
//   Step / Frames    run frames (tasks queued to the main thread run at the start of each)
//   Call             run host code that calls into the game (a button's method) on the main thread
//   MouseDown/MouseMove/MouseUp/PressKey   input for the next frame
//   SendApplicationMessage / Quit             OnApplicationPause/Focus/Quit to every behaviour
//   Find / Roots / PathOf                     look objects up from the scene roots
//   uiRaycast        which UI objects cover a screen point (the layout the host knows)
//   openedUrls, quitRequested, log, errors, reportedScores, reportedProgress, leaderboardShown: what the game did
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();

		/// <summary>URLs passed to Application.OpenURL, in order.</summary>
		public static List<string> openedUrls = new List<string>();
		/// <summary>Set by Application.Quit (and by EngineHost.Quit).</summary>
		public static bool quitRequested;
		/// <summary>Every Debug line; errors (LogError, exceptions in messages and coroutines) also in errors.</summary>
		public static List<string> log = new List<string>();
		public static List<string> errors = new List<string>();
		/// <summary>Debug lines are also written to standard error when true.</summary>
		public static bool echoLog = true;
		/// <summary>Social.ReportScore (board, score) and Social.ReportProgress (achievement, progress) calls.</summary>
		public static List<Tuple<string, long>> reportedScores = new List<Tuple<string, long>>();
		public static List<Tuple<string, double>> reportedProgress = new List<Tuple<string, double>>();
		public static int leaderboardShown;
		/// <summary>The id of the local player once Social.localUser has authenticated.</summary>
		public static string localPlayerId = "local-player-1";
		/// <summary>What Application.internetReachability answers.</summary>
		public static NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>The UI objects that cover a screen point, topmost first (EventSystem.RaycastAll): the
		/// host knows the layout.</summary>
		public static Func<Vector2, List<GameObject>> uiRaycast;
		/// <summary>How fast an additive load's progress rises to 0.9 (per frame); the scene is built the frame after.</summary>
		public static float loadProgressPerFrame = 0.3f;

		/// <summary>An empty world: no objects, time 0, prefs in memory, Random seeded, records cleared. Scene builders and resources are forgotten too.</summary>
		public static void Reset(int seed = 0)
		{
			Engine.Clear();
			Time.Clear();
			Input.Clear();
			PlayerPrefs.Open(null);
			Random.generator = new System.Random(seed);
			scenes.Clear();
			resources.Clear();
			openedUrls.Clear();
			quitRequested = false;
			log.Clear();
			errors.Clear();
			reportedScores.Clear();
			reportedProgress.Clear();
			leaderboardShown = 0;
			Social.user = new Social.LocalUser();
			Screen.widthValue = 480;
			Screen.heightValue = 800;
			Screen.full = true;
			Application.versionValue = "1.0";
		}

		public static int screenWidth { get { return Screen.widthValue; } }
		public static int screenHeight { get { return Screen.heightValue; } }

		/// <summary>PlayerPrefs are kept in this file (loaded now if it exists); null keeps them in memory.</summary>
		public static void SetPrefsFile(string path) { PlayerPrefs.Open(path); }

		public static void RegisterScene(int index, Action builder) { scenes[index] = builder; }

		public static bool HasScene(int index) { return scenes.ContainsKey(index); }

		/// <summary>Builds the scene at once (Awake/OnEnable after the builder); Start runs in the next frame.</summary>
		public static void LoadScene(int index) { BuildScene(index); }

		internal static void BuildScene(int index)
		{
			Action builder;
			if (!scenes.TryGetValue(index, out builder)) throw new ArgumentException("No scene registered for index " + index);
			Build(builder);
			Time.levelLoadTime = Time.timeValue;
		}

		/// <summary>Runs the builder with Awake/OnEnable held, then wakes every active object.</summary>
		public static void Build(Action builder)
		{
			MainThread.Run(() => BuildHeld(builder));
		}

		static void BuildHeld(Action builder)
		{
			Engine.hold++;
			try
			{
				builder();
			}
			finally
			{
				Engine.hold--;
			}
			if (Engine.hold == 0) Engine.WakeAll();
		}

		/// <summary>A new scene object at the root.</summary>
		public static GameObject NewObject(string name) { return new GameObject(name); }

		/// <summary>A new object under parent, at the parent's origin (local position 0, no rotation, scale 1).</summary>
		public static GameObject Child(GameObject parent, string name)
		{
			return new GameObject(name, parent.transform, false);
		}

		/// <summary>A prefab (asset): not in the scene, never awoken or updated; Instantiate makes live copies.
		/// Build its children with Child.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, null, true); }

		public static void RegisterResource(string path, Object asset) { resources[path] = asset; }

		/// <summary>A sprite of a blank texture (w × h pixels of the colour, 100 pixels a unit, pivot in the centre).</summary>
		public static Sprite BlankSprite(string name, int width, int height, Color color)
		{
			Texture2D tex = new Texture2D(width, height, TextureFormat.ARGB32, false);
			for (int i = 0; i < tex.pixels.Length; i++) tex.pixels[i] = color;
			tex.name = name;
			return Sprite.Create(tex, new Rect(0f, 0f, width, height), new Vector2(0.5f, 0.5f), 100f);
		}

		/// <summary>One frame of dt seconds (unscaled).</summary>
		public static void Step(float dt) { MainThread.Run(() => Engine.Step(dt)); }

		public static void Frames(int count, float dt = 1f / 60f)
		{
			for (int i = 0; i < count && !quitRequested; i++) Step(dt);
		}

		/// <summary>Runs host code that calls into the game (a button's method) on the main thread, as the
		/// engine runs game code.</summary>
		public static void Call(Action action) { MainThread.Run(action); }

		/// <summary>Pointer down at a screen point (pixels, origin bottom-left): Fire1 and OnMouseDown in the next frame.</summary>
		public static void MouseDown(float x, float y)
		{
			Input.Move(new Vector3(x, y, 0f));
			Input.pending.Add(new Input.PointerEvent { down = true, position = new Vector3(x, y, 0f) });
		}

		public static void MouseMove(float x, float y) { Input.Move(new Vector3(x, y, 0f)); }

		/// <summary>Pointer up where it is: OnMouseUpAsButton (same collider as the down) and EndDrag in the next frame.</summary>
		public static void MouseUp()
		{
			Input.pending.Add(new Input.PointerEvent { down = false, position = Input.mouse });
		}

		/// <summary>Input.GetKeyDown(key) is true in the next frame (KeyCode.Escape: the device back key).</summary>
		public static void PressKey(KeyCode key) { Input.pendingKeys.Add(key); }

		/// <summary>OnApplicationPause(bool), OnApplicationFocus(bool) or OnApplicationQuit() to every behaviour on an active object.</summary>
		public static void SendApplicationMessage(string message, bool value)
		{
			MainThread.Run(() => Engine.Broadcast(message, value, true));
		}

		/// <summary>The app is closed: OnApplicationQuit to all, prefs saved, quitRequested set.</summary>
		public static void Quit()
		{
			MainThread.Run(() =>
			{
				Engine.Broadcast("OnApplicationQuit", null, false);
				PlayerPrefs.Save();
			});
			quitRequested = true;
		}

		/// <summary>Runs the objects' pending Destroy calls now (the frame loop does it at the end of each frame).</summary>
		public static void FlushDestroys() { MainThread.Run(Engine.ProcessDestroys); }

		/// <summary>Scene root objects, active or not, in order.</summary>
		public static List<GameObject> Roots() { return new List<GameObject>(Engine.roots); }

		/// <summary>"root/child/..." from a scene root (inactive objects too); null when absent.</summary>
		public static GameObject Find(string path)
		{
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject root in Engine.roots)
			{
				if (root.destroyed || root.name != first) continue;
				if (slash < 0) return root;
				Transform t = root.transform.Find(path.Substring(slash + 1));
				if ((object)t != null) return t.gameObject;
			}
			return null;
		}

		/// <summary>The path of names from the scene root.</summary>
		public static string PathOf(GameObject go)
		{
			string path = go.name;
			for (Transform t = go.transform.parentRef; (object)t != null; t = t.parentRef) path = t.gameObjectRef.name + "/" + path;
			return path;
		}

		internal static void Log(string line, bool error)
		{
			log.Add(line);
			if (error) errors.Add(line);
			if (echoLog) Console.Error.WriteLine((error ? "[error] " : "[log] ") + line);
		}
	}
}
