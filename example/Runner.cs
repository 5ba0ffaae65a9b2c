// The example host's command interpreter: the engine's part (frames, touches, buttons, screen) for a game run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using UnityEngine;

/// <summary>
/// Runs the game in-process. new Runner(prefsFile) resets the engine and registers the scenes; Start() loads
/// scene 1; Execute(line) runs one command and returns what it printed. Commands:
///   frames N            N frames of 1/60 s
///   tap X Y             pointer down at screen pixel (X, Y) (origin bottom-left), a frame, up, a frame
///   down X Y / move X Y / up    a held touch, one frame each
///   press PATH METHOD [ARG]     call the public METHOD on a component of the object at PATH (ARG converted)
///   back                the device back key (Escape), and a frame
///   leave / return      the player leaves the app (focus lost, paused) or comes back, and a frame
///   screen              the active canvases and sections, and each active Text with its path and text
///   quit                OnApplicationQuit to all, prefs saved, the run ends
/// Blank lines and lines starting with # are skipped. URLs the game opens are printed as "open URL".
/// </summary>
public class Runner
{
	public const float FrameTime = 1f / 60f;
	int urlsPrinted;
	bool quitPrinted;

	public Runner(string prefsFile = null, int seed = 0)
	{
		// The prefs of this start are in place before the game's static initializers run again, as
		// they are when a fresh process first touches a type.
		EngineHost.Reset(seed);
		EngineHost.SetPrefsFile(prefsFile);
		ResetStatics(typeof(StoreGeneral).Assembly);
		ResetPluginClients(typeof(Supersonic).Assembly);
		Scenes.Register();
	}

	/// <summary>A start is a fresh process: every static field of the game goes back to its start value
	/// (default, then the type's static initializer again). Read-only tables are left as they are.</summary>
	static void ResetStatics(Assembly game)
	{
		// The pref registry first: the other types' initializers register their prefs in it.
		List<Type> types = new List<Type>(game.GetTypes());
		types.Remove(typeof(SaveCentral));
		types.Insert(0, typeof(SaveCentral));
		foreach (Type type in types)
		{
			if (type.IsGenericTypeDefinition || type.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false)) continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (field.IsLiteral || field.IsInitOnly) continue;
				field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			}
			if (type.TypeInitializer == null) continue;
			// Reflection will not run a type initializer twice; a call from IL does.
			DynamicMethod rerun = new DynamicMethod("rerun", null, null, type.Module, true);
			ILGenerator il = rerun.GetILGenerator();
			il.Emit(OpCodes.Call, type.TypeInitializer);
			il.Emit(OpCodes.Ret);
			rerun.Invoke(null, null);
		}
	}

	/// <summary>The plug-ins' side in the app goes with the process too: their event subscribers and the
	/// client objects they hold (billing, ads, promo codes, game services). What lives outside the device
	/// (the store's purchases, the servers' data and folders) stays.</summary>
	static void ResetPluginClients(Assembly stubs)
	{
		foreach (Type type in stubs.GetTypes())
		{
			if (type.Namespace != null && type.Namespace.StartsWith("UnityEngine")) continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (field.IsLiteral || field.IsInitOnly) continue;
				Type t = field.FieldType;
				if (typeof(Delegate).IsAssignableFrom(t) || (t.Assembly == stubs && !t.IsValueType)) field.SetValue(null, null);
			}
		}
	}

	/// <summary>True once the game or a quit command closed the app.</summary>
	public bool Finished { get { return EngineHost.quitRequested; } }

	/// <summary>Loads the first scene, as Unity does at launch.</summary>
	public string Start()
	{
		EngineHost.LoadScene(1);
		return Report(new StringBuilder());
	}

	public string Execute(string line)
	{
		StringBuilder output = new StringBuilder();
		string[] words = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return "";
		try
		{
			switch (words[0])
			{
				case "frames":
					EngineHost.Frames(int.Parse(words[1], CultureInfo.InvariantCulture), FrameTime);
					break;
				case "tap":
					EngineHost.MouseDown(Number(words[1]), Number(words[2]));
					EngineHost.Step(FrameTime);
					EngineHost.MouseUp();
					EngineHost.Call(() => Scenes.Click(Number(words[1]), Number(words[2])));
					EngineHost.Step(FrameTime);
					break;
				case "down":
					EngineHost.MouseDown(Number(words[1]), Number(words[2]));
					EngineHost.Step(FrameTime);
					break;
				case "move":
					EngineHost.MouseMove(Number(words[1]), Number(words[2]));
					EngineHost.Step(FrameTime);
					break;
				case "up":
					EngineHost.MouseUp();
					EngineHost.Call(() => Scenes.Click(Input.mousePosition.x, Input.mousePosition.y));
					EngineHost.Step(FrameTime);
					break;
				case "press":
					Press(words, output);
					break;
				case "back":
					EngineHost.PressKey(KeyCode.Escape);
					EngineHost.Step(FrameTime);
					break;
				case "leave":
					EngineHost.SendApplicationMessage("OnApplicationFocus", false);
					EngineHost.SendApplicationMessage("OnApplicationPause", true);
					EngineHost.Step(FrameTime);
					break;
				case "return":
					EngineHost.SendApplicationMessage("OnApplicationPause", false);
					EngineHost.SendApplicationMessage("OnApplicationFocus", true);
					EngineHost.Step(FrameTime);
					break;
				case "screen":
					PrintScreen(output);
					break;
				case "quit":
					EngineHost.Quit();
					quitPrinted = true;
					output.AppendLine("quit");
					break;
				default:
					output.AppendLine("unknown command: " + words[0]);
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			output.AppendLine("bad command: " + line.Trim());
		}
		return Report(output);
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>What a UI button does: the public method on the first component of the object that has it.</summary>
	void Press(string[] words, StringBuilder output)
	{
		GameObject go = EngineHost.Find(words[1]);
		if (go == null)
		{
			output.AppendLine("no object " + words[1]);
			return;
		}
		string arg = words.Length > 3 ? string.Join(" ", words, 3, words.Length - 3) : null;
		foreach (Component c in go.GetComponents<Component>())
		{
			foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
			{
				if (m.Name != words[2] || m.GetParameters().Length != (arg == null ? 0 : 1)) continue;
				object[] args = arg == null ? new object[0] : new object[] { Convert(arg, m.GetParameters()[0].ParameterType) };
				try
				{
					EngineHost.Call(() => m.Invoke(c, args));
				}
				catch (TargetInvocationException e)
				{
					Exception inner = e.InnerException ?? e;
					output.AppendLine("error: " + inner.GetType().Name + ": " + inner.Message);
					EngineHost.errors.Add(inner.ToString());
				}
				EngineHost.FlushDestroys();
				return;
			}
		}
		output.AppendLine("no method " + words[2] + " on " + words[1]);
	}

	static object Convert(string arg, Type type)
	{
		if (type == typeof(string)) return arg;
		if (type.IsEnum) return Enum.Parse(type, arg, true);
		return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	/// <summary>What is showing: each active top-level canvas and section as "== path", then each active Text as
	/// path: "text".</summary>
	public static string Screen()
	{
		StringBuilder output = new StringBuilder();
		PrintScreen(output);
		return output.ToString();
	}

	static void PrintScreen(StringBuilder output)
	{
		List<GameObject> roots = EngineHost.Roots();
		foreach (GameObject root in roots) PrintSections(root.transform, false, output);
		foreach (GameObject root in roots) PrintTexts(root.transform, output);
	}

	static void PrintSections(Transform t, bool inCanvas, StringBuilder output)
	{
		if (!t.gameObject.activeInHierarchy) return;
		bool canvas = t.GetComponent<Canvas>() != null;
		if ((canvas && !inCanvas) || t.GetComponent<Section>() != null) output.AppendLine("== " + EngineHost.PathOf(t.gameObject));
		for (int i = 0; i < t.childCount; i++) PrintSections(t.GetChild(i), inCanvas || canvas, output);
	}

	static void PrintTexts(Transform t, StringBuilder output)
	{
		if (!t.gameObject.activeInHierarchy) return;
		UnityEngine.UI.Text text = t.GetComponent<UnityEngine.UI.Text>();
		if (text != null && text.enabled) output.AppendLine(EngineHost.PathOf(t.gameObject) + ": \"" + text.text.Replace("\n", "\\n") + "\"");
		for (int i = 0; i < t.childCount; i++) PrintTexts(t.GetChild(i), output);
	}

	/// <summary>Adds what the game did since the last command: URLs opened, the app quitting.</summary>
	string Report(StringBuilder output)
	{
		while (urlsPrinted < EngineHost.openedUrls.Count)
		{
			output.AppendLine("open " + EngineHost.openedUrls[urlsPrinted++]);
		}
		if (EngineHost.quitRequested && !quitPrinted)
		{
			quitPrinted = true;
			output.AppendLine("quit");
		}
		return output.ToString();
	}
}
