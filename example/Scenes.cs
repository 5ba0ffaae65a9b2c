// The example host's scenes: the objects, named children and inspector fields each scene of the game holds.
using System;
using UnityEngine;

/// <summary>
/// TO BE FILLED BY THE LEAD: the scene contents. Each builder runs inside EngineHost.Build, so
/// Awake/OnEnable come only after the whole scene is made and its fields are set (as in Unity).
/// Use EngineHost.NewObject / Child / Prefab, AddComponent, and set the public fields.
/// Scene 1 is loaded at start (Runner.Start); scene 2 is loaded by Application.LoadLevelAdditiveAsync(2).
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene(1, BuildScene1);
		EngineHost.RegisterScene(2, BuildScene2);
	}

	/// <summary>Scene 1: GeneralStart and the loading minigame (MeemoFlap).</summary>
	public static void BuildScene1()
	{
	}

	/// <summary>Scene 2: the main scene (store shell, game controller, entity pools, ...).</summary>
	public static void BuildScene2()
	{
	}
}
