// The example host's scene 2, menu part: the StoreGeneral canvas, its sections and the shell singletons.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void BuildMenus()
	{
	}
}
