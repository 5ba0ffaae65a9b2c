// The example host's scene 2, run part: Control, Flow, LevelSystem, the entity pools and the in-run effects.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void BuildRun()
	{
	}
}
