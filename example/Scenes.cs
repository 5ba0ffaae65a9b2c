// The example host's scenes: the objects, named children and inspector fields each scene of the game holds.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene contents. Each builder runs inside EngineHost.Build, so
/// Awake/OnEnable come only after the whole scene is made and its fields are set (as in Unity).
/// Use EngineHost.NewObject / Child / Prefab, AddComponent, and set the public fields.
/// Scene 1 is loaded at start (Runner.Start); scene 2 is loaded by Application.LoadLevelAdditiveAsync(2).
/// </summary>
public static partial class Scenes
{
	public static void Register()
	{
		clickables.Clear();
		EngineHost.uiRaycast = Hits;
		EngineHost.RegisterScene(1, BuildScene1);
		EngineHost.RegisterScene(2, BuildScene2);
	}

	/// <summary>Scene 1: GeneralStart and the loading minigame (MeemoFlap).</summary>
	public static void BuildScene1()
	{
		EngineHost.NewObject("GeneralStart").AddComponent<GeneralStart>();

		GameObject loading = EngineHost.NewObject("loading");
		Camera camera = EngineHost.Child(loading, "camera").AddComponent<Camera>();
		camera.gameObject.tag = "MainCamera";
		camera.transform.localPosition = new Vector3(0f, 0f, -10f);

		GameObject game = EngineHost.Child(loading, "meemoflap");
		MeemoFlap flap = game.AddComponent<MeemoFlap>();
		flap.meemo = EngineHost.Child(game, "meemo");
		flap.meemo.AddComponent<SpriteRenderer>().sprite = EngineHost.BlankSprite("meemo", 8, 8, Color.white);
		flap.firewalls = new Firewall[3];
		for (int i = 0; i < flap.firewalls.Length; i++)
		{
			flap.firewalls[i] = EngineHost.Child(game, "firewall" + i).AddComponent<Firewall>();
		}

		GameObject canvas = EngineHost.Child(loading, "canvas");
		canvas.AddComponent<Canvas>();
		flap.label = EngineHost.Child(canvas, "label").AddComponent<Text>();
		flap.gameOverTitle = EngineHost.Child(canvas, "title").AddComponent<Text>();
		flap.gameOver = EngineHost.Child(canvas, "gameover").AddComponent<Text>();
		flap.loadText = EngineHost.Child(canvas, "loadtext").AddComponent<Text>();
		flap.fade = EngineHost.Child(canvas, "fade").AddComponent<Image>();
		flap.fade.color = Color.clear;
		Clickable(EngineHost.Child(canvas, "tap").AddComponent<Button>(), new Rect(0f, 0f, 1f, 1f), flap.Tap);
	}

	/// <summary>A screen made from Resources: a prefab named NAME carrying T, registered as "ifc/NAME".</summary>
	static GameObject Screen<T>(string name) where T : Component
	{
		GameObject prefab = EngineHost.Prefab(name);
		prefab.AddComponent<T>();
		EngineHost.RegisterResource("ifc/" + name, prefab);
		return prefab;
	}

	/// <summary>The object at PATH under PARENT ("a/b/c"), made where missing.</summary>
	static GameObject Node(GameObject parent, string path)
	{
		GameObject at = parent;
		foreach (string name in path.Split('/'))
		{
			Transform child = at.transform.Find(name);
			at = child != null ? child.gameObject : EngineHost.Child(at, name);
		}
		return at;
	}

	/// <summary>A component of type T on the object at PATH under PARENT (made where missing).</summary>
	static T Add<T>(GameObject parent, string path) where T : Component
	{
		GameObject go = Node(parent, path);
		T component = go.GetComponent<T>();
		return component != null ? component : go.AddComponent<T>();
	}

	/// <summary>Texts at each of the paths under PARENT.</summary>
	static void Texts(GameObject parent, params string[] paths)
	{
		foreach (string path in paths) Add<Text>(parent, path);
	}

	/// <summary>Buttons whose click the scene wires to a method (onClick in the engine's editor), and images
	/// that catch touches, with the part of the screen they cover (0..1 of width and height).</summary>
	static List<Tuple<Func<Behaviour>, Rect, Action>> clickables = new List<Tuple<Func<Behaviour>, Rect, Action>>();

	static void Clickable(Behaviour button, Rect area, Action onClick)
	{
		clickables.Add(Tuple.Create<Func<Behaviour>, Rect, Action>(() => button, area, onClick));
	}

	/// <summary>A button of a screen the menus make from its prefab, found by its path once made.</summary>
	static void Clickable(string path, Rect area, Action onClick)
	{
		clickables.Add(Tuple.Create<Func<Behaviour>, Rect, Action>(() => EngineHost.Find(path) == null ? null : EngineHost.Find(path).GetComponent<Button>(), area, onClick));
	}

	/// <summary>A tap released at a screen point clicks the last-made active button that covers it.</summary>
	public static void Click(float x, float y)
	{
		int i = Top(x, y);
		if (i >= 0) clickables[i].Item3();
	}

	/// <summary>What the UI raycast hits at a screen point: the last-made active one that covers it.</summary>
	static List<GameObject> Hits(Vector2 position)
	{
		List<GameObject> hits = new List<GameObject>();
		int i = Top(position.x, position.y);
		if (i >= 0) hits.Add(clickables[i].Item1().gameObject);
		return hits;
	}

	static int Top(float x, float y)
	{
		Vector3 point = new Vector3(x / EngineHost.screenWidth, y / EngineHost.screenHeight, 0f);
		for (int i = clickables.Count - 1; i >= 0; i--)
		{
			Behaviour button = clickables[i].Item1();
			if (button != null && button.gameObject.activeInHierarchy && button.enabled && Raycastable(button.transform) && clickables[i].Item2.Contains(point))
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>False under a CanvasGroup that lets touches through or is not interactable (as the
	/// engine's raycaster and Selectable see it).</summary>
	static bool Raycastable(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			CanvasGroup group = t.GetComponent<CanvasGroup>();
			if (group != null && (!group.blocksRaycasts || !group.interactable)) return false;
		}
		return true;
	}

	/// <summary>Scene 2: the main scene (store shell, game controller, entity pools, ...).</summary>
	public static void BuildScene2()
	{
		BuildMenus();
		BuildScreens();
		BuildRun();
		LinkRun();
	}
}
